using System;
using System.Threading;
using System.Collections;

namespace com.selraren
{
    /// <summary>
    /// Runs one database operation at a time: every public operation first calls abort(), which
    /// stops the previous worker thread. The connection is opened on first use and kept for later
    /// calls, and the downloading flag is read and written by both the caller and the worker
    /// thread.
    /// </summary>
    class fileDownloader : IDisposable
   {
      /// <summary>
      /// Represents the delegate that is called in case a database goes offline.
      /// </summary>
      public delegate void brokenDatabaseDelegate();

      /// <summary>
      /// Represents the delegate that is called in context of a download operation
      /// </summary>
      /// <param name="filename">The downloaded file, or null if nothing was fetched.</param>
      /// <param name="md5Hash">The hash of the file, or null if nothing was fetched.</param>
      /// <param name="args">The arguments passed when the download was started.</param>
      public delegate void onFileOperation(string filename, byte[] md5Hash, object[] args );

      /// <summary>
      /// The name of the database server.
      /// </summary>
      string hostname;

      /// <summary>
      /// The port the database is listening on.
      /// </summary>
      int port;

      /// <summary>
      /// The database to use.
      /// </summary>
      string database;


      /// <summary>
      /// Database object.
      /// </summary>
      private dbConnection db;

      /// <summary>
      /// Download thread parked here.
      /// </summary>
      private Thread thread;

      /// <summary>
      /// Event structure for callback.
      /// </summary>
      private onFileOperation fileOp;

      /// <summary>
      /// Represents the delegate to be called in case of a database
      /// crash.
      /// </summary>
      private brokenDatabaseDelegate brokenOp;

      /// <summary>
      /// Arguments for callback.
      /// </summary>
      private object[] args;

      /// <summary>
      /// The passphrase to use when asyncronously getting a file.
      /// </summary>
      private string passphrase;

      /// <summary>
      /// The filename to use when asyncronously getting a file by its filename.
      /// </summary>
      private string filename;

      /// <summary>
      /// The UID to use when asyncronously getting a file by its uid.
      /// </summary>
      private ulong uid;

      /// <summary>
      /// If we are downloading something, this variable is set.
      /// </summary>
      private bool downloading;

      /// <summary>
      /// The root path to download files to.
      /// </summary>
      private string downloadPath;

      

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="hostname">The name of the database server.</param>
      /// <param name="port">The port the database is listening on.</param>
      /// <param name="database">The database to use.</param>
      /// <param name="downloadPath">The root path to download files to.</param>
      public fileDownloader(string hostname, int port, string database, string downloadPath)
      {
         // No connection is opened here; openDb() opens one on the first operation.
         this.hostname = hostname;
         this.port = port;
         this.database = database;
         this.downloadPath = downloadPath;

         this.downloading = false;

      }

      /// <summary>
      /// Aborts any running download and closes the database connection.
      /// </summary>
      public void Dispose()
      {
         // abort() closes the connection only while a transfer runs, so closeDb() is still needed
         // to release an idle one.
         abort();
         closeDb();
      }

      /// <summary>
      /// This is the get thread. Made to fetch a file
      /// by composing the arguments of the object before calling.
      /// </summary>
      private void doGetByFilename()
      {
         ArrayList selectRv = null;

         try
         {
            openDb();

            selectRv = db.getFile(filename, passphrase);
         }
         catch (BrokenDatabaseConnectionException)
         {
            // If abort() has already cleared the flag, the failure is not reported and neither
            // callback runs.
            if (downloading)
            {
               downloading = false;

               if (brokenOp != null)
               {
                  brokenOp();
               }
            }
         }
         catch { }

         // A failure other than a broken connection leaves selectRv null, so the caller gets
         // fileOp(null, null, args). A transfer cancelled by abort() gets no callback.
         if (downloading)
         {
            if (selectRv != null && selectRv.Count > 0)
            {
               // The first element is the stored file name and the second is the MD5 hash.
               fileOp(selectRv[0].ToString(), (byte[])selectRv[1], args);
            }
            else
            {
               fileOp(null, null, args);
            }
         }

         // Cleared only after the callback returns, so active() still returns true while fileOp
         // runs.
         downloading = false;
      }


      /// <summary>
      /// This is the get thread. Made to fetch a file
      /// by composing the arguments of the object before calling.
      /// </summary>
      private void doGetByUid()
      {
         ArrayList selectRv = null;
         try
         {
            openDb();
             selectRv = db.getFile(uid, passphrase);
         }
         catch (BrokenDatabaseConnectionException)
         {
            if (downloading)
            {
               downloading = false;

               if (brokenOp != null)
               {
                  brokenOp();
               }
            }
         }
         catch { }
         if (downloading)
         {
            // Unlike the filename lookup, this requires exactly two elements (name and hash). Any
            // other count is reported as nothing fetched.
            if (selectRv != null && 2 == selectRv.Count)
            {
               fileOp(selectRv[0].ToString(), (byte[])selectRv[1], args);
            }
            else
            {
               fileOp(null, null, args);
            }
         }
         downloading = false;
      }

      /// <summary>
      /// Opens a database connection, but checks if it already is open before opening
      /// a new one.
      /// </summary>
      private void openDb()
      {
         // Reuses the open connection. Any failure while connecting becomes
         // BrokenDatabaseConnectionException, which the worker threads turn into a brokenOp call.
         // Synchronous callers get it thrown.
         if (null == db)
         {
            try
            {
               db = new dbConnection(downloadPath, hostname, port, database);
            }
            catch
            {
               throw new BrokenDatabaseConnectionException();
            }


         }
      }

      /// <summary>
      /// Closes the database connection, but checks that it actually is open
      /// before trying to close it.
      /// </summary>
      private void closeDb()
      {

         if (null != db)
         {

            db.Close();
            db = null;


         }
      }

      /// <summary>
      /// Asyncronously fetch the file.
      /// </summary>
      /// <param name="filename">The file to fetch.</param>
      /// <param name="passphrase">The passphrase needed to extract the file.</param>
      public void asyncGetByFilename(string filename, string passphrase, onFileOperation fileOp, object[] args, brokenDatabaseDelegate brokenOp)
      {
         // Save the arguments
         this.filename = filename;
         this.passphrase = passphrase;

         // Abort the current transaction
         abort();

         // Set after abort(), because abort() clears it, and set before Start(), because the
         // worker calls fileOp only while the flag is true.
         this.downloading = true;

         this.fileOp = fileOp;
         this.args = args;
         this.brokenOp = brokenOp;

         // Create, configure and fire off the thread
         thread = new Thread(new ThreadStart(doGetByFilename));
         // Returns at once. The result comes back through fileOp or brokenOp on the worker thread,
         // not on the caller's thread.
         thread.Start();

      }

      /// <summary>
      /// Asyncronously fetch the file.
      /// </summary>
      /// <param name="uid">The unique ID of the file to fetch.</param>
      /// <param name="passphrase">The passphrase needed to extract the file.</param>
      public void asyncGetByUid(ulong uid, string passphrase, onFileOperation fileOp, object[] args, brokenDatabaseDelegate brokenOp)
      {
         // Save the arguments
         this.uid = uid;
         this.passphrase = passphrase;

         // Abort the current transaction
         abort();

         this.downloading = true;

         this.fileOp = fileOp;
         this.args = args;
         this.brokenOp = brokenOp;

         // Create, configure and fire off the thread
         thread = new Thread(new ThreadStart(doGetByUid));
         thread.Start();

      }

      /// <summary>
      /// Fetches a file by its filename.
      /// </summary>
      /// <param name="filename">The file to fetch.</param>
      /// <param name="passphrase">The passphrase needed to extract the file.</param>
      /// <returns>The path to the file which has been stored in the download path.</returns>
      public string getByFilename(string filename, string passphrase)
      {
         // Abort any running transaction
         abort();

         // Marks the connection as busy, so a concurrent abort() or progress() treats this call as
         // a running transfer.
         this.downloading = true;

         // Open the database
         openDb();


         // Issue the getFile command
         ArrayList selectRv = db.getFile(filename, passphrase);

         this.downloading = false;

         // Did the command return something?
         if (null != selectRv && selectRv.Count > 0)
         {
            // Return the filename
            return selectRv[0].ToString();
         }


         return null;

      }

      /// <summary>
      /// Fetches a file by its unique ID.
      /// </summary>
      /// <param name="uid">The unique ID of the file to fetch.</param>
      /// <param name="passphrase">The passphrase needed to extract the file.</param>
      /// <returns>The path to the file which has been stored in the download path.</returns>
      public string getByUid(ulong uid, string passphrase)
      {
         // Abort any running transaction
         abort();

         // Marks the connection as busy, so a concurrent abort() or progress() treats this call as
         // a running transfer.
         this.downloading = true;

         // Open the database
         openDb();


         // Issue the getFile command
         ArrayList selectRv = db.getFile(uid, passphrase);

         this.downloading = false;

         // Did the command return something?
         if (null != selectRv && selectRv.Count > 0)
         {
            // Return the filename
            return selectRv[0].ToString();
         }


         return null;

      }


      /// <summary>
      /// Deletes a file from the database.
      /// </summary>
      /// <param name="filename">The filename to delete.</param>
      /// <returns>Number of files deleted (0 or 1).</returns>
      public int deleteFile(string filename)
      {
         int rv = 0;

         // Abort any running transaction
         abort();

         this.downloading = true;

         // Open the database
         openDb();

         // Issue the deleteFile command
         ArrayList deleteRv = db.deleteFile(filename);

         this.downloading = false;

         // Did the command return something?
         if (null != deleteRv && deleteRv.Count == 1)
         {
            // Parse return value
            string tmp = ((string)deleteRv[0]);
            rv = int.Parse(tmp);
         }


         return rv;
      }


      /// <summary>
      /// Gets the directory list.
      /// </summary>
      /// <returns>The list returned by the database for the given subpath.</returns>
      public ArrayList getDirectoryList(string subpath)
      {

         // Abort any running transaction
         abort();

         this.downloading = true;

         // Open the database
         openDb();

         // Issue the getDirectoryList command
         ArrayList filelist = db.getDirectoryList(subpath);

         this.downloading = false;

         return filelist;
      }

      /// <summary>
      /// Gets the filelist.
      /// </summary>
      /// <returns>An array of files.</returns>
      public ArrayList getFileList(string subpath)
      {

         // Abort any running transaction
         abort();

         this.downloading = true;

         // Open the database
         openDb();

         // Issue the getFileList command
         ArrayList filelist = db.getFileList(subpath);

         this.downloading = false;

         return filelist;
      }


      /// <summary>
      /// Aborts any running download activity. Also closes the
      /// database connection if there is any open.
      /// </summary>
      public void abort()
      {
         // The connection is closed only when an operation is running. An idle connection stays
         // open for the next call.
         if (this.downloading)
         {
            this.downloading = false;
            closeDb();
         }

         // The thread field is never cleared, so this also runs for a worker that has already
         // finished.
         if ( null != thread )
         {
            thread.Abort();
            // Waits at most one second for the aborted worker to end, then goes on even if it is
            // still running.
            thread.Join(1000);
         }
      }

      /// <summary>
      /// Asks the downloader if it is active.
      /// </summary>
      /// <returns>True if it is active, if not false is returned.</returns>
      public bool active()
      {
         return downloading;
      }

      /// <summary>
      /// Asks the downloader for the progress of the current file.
      /// </summary>
      /// <returns>The progress of the current file, or -1 if nothing is being downloaded.</returns>
      public int progress()
      {
         // Returns -1 when idle or before any connection has been opened.
         if (downloading && null != db )
         {
            return db.fileProgress();
         }

         return -1;
      }

   }
}
