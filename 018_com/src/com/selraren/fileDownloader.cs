using System;
using System.Threading;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using com.selraren.CallBrowser;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Runs one database operation at a time: every public operation first calls abort(), which
    /// stops the previous worker thread. The connection is opened on first use and kept for later
    /// calls, and the downloading flag is read and written by both the caller and the worker
    /// thread.
    /// Recordings are fetched by uid over the session's database connection instead: encrypted ones
    /// are decrypted with the passphrase of their port, which is asked for when it is not
    /// remembered, and checked against the recording's fingerprint.
    /// </summary>
    class FileDownloader : IDisposable
   {
      /// <summary>
      /// Represents the delegate that is called in case a database goes offline.
      /// </summary>
      public delegate void brokenDatabaseDelegate();

      /// <summary>
      /// Represents the delegate that is called in context of a download operation
      /// </summary>
      /// <param name="filename">The downloaded file, or null if nothing was fetched.</param>
      /// <param name="fileExtension">The extension asked for: "wav" decrypted, "vaw" as stored.</param>
      /// <param name="handledErrors">The user has already been told why nothing or a doubtful file came.</param>
      /// <param name="md5Hash">The hash of the file, or null if nothing was fetched.</param>
      /// <param name="args">The arguments passed when the download was started.</param>
      public delegate void onFileOperation(string filename, string fileExtension, bool handledErrors, byte[] md5Hash, object[] args );

      /// <summary>
      /// Asks for the passphrase; null cancels. rememberPassphrase tells whether it is kept for
      /// the port during the session.
      /// </summary>
      public delegate string AskPassphraseDelegate(string message, ref bool rememberPassphrase);

      /// <summary>
      /// Asks what to do when the decrypted audio does not match its fingerprint: Retry, Ignore or
      /// Abort.
      /// </summary>
      public delegate DialogResult DecryptErrorDelegate();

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
      /// The database connection of the session, through which recordings are fetched by uid.
      /// </summary>
      private readonly IDatabaseServiceClient sessionDb;

      /// <summary>
      /// The passphrases remembered per port during the session.
      /// </summary>
      private readonly PassphraseCache passphraseCache;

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
      /// The port whose passphrase decrypts the file, the fingerprint it must match and the
      /// extension asked for.
      /// </summary>
      private string serialPort;
      private string expectedMd5;
      private string fileExtension;

      /// <summary>
      /// The questions for the passphrase and for a passphrase that does not match, or null.
      /// </summary>
      private AskPassphraseDelegate askPassphrase;
      private DecryptErrorDelegate decryptError;

      /// <summary>
      /// If we are downloading something, this variable is set.
      /// </summary>
      private volatile bool downloading;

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
      public FileDownloader(string hostname, int port, string database, string downloadPath)
      {
         // No connection is opened here; openDb() opens one on the first operation.
         this.hostname = hostname;
         this.port = port;
         this.database = database;
         this.downloadPath = downloadPath;

         this.downloading = false;

      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="db">The database connection of the session.</param>
      /// <param name="downloadPath">The root path to download files to.</param>
      /// <param name="passphraseCache">The passphrases remembered per port.</param>
      public FileDownloader(IDatabaseServiceClient db, string downloadPath, PassphraseCache passphraseCache)
      {
         this.sessionDb = db;
         this.passphraseCache = passphraseCache;
         db.SetDownloadPath(downloadPath);

         this.downloading = false;

      }

      /// <summary>
      /// Aborts any running download and closes the database connection.
      /// The session's connection stays open.
      /// </summary>
      public void Dispose()
      {
         // abort() closes the connection only while a transfer runs, so closeDb() is still needed
         // to release an idle one.
         Abort();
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
               fileOp(selectRv[0].ToString(), null, false, (byte[])selectRv[1], args);
            }
            else
            {
               fileOp(null, null, false, null, args);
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
         string file = null;
         byte[] md5Hash = null;
         bool handledErrors = false;
         try
         {
            file = download(uid, serialPort, expectedMd5, askPassphrase, decryptError, out md5Hash, out handledErrors);
         }
         catch (ThreadAbortException)
         {
            return;
         }
         catch (Exception x) when (x is BrokenConnectionException || x is ConnectionClosedException)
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
         // A transfer cancelled by Abort() gets no callback.
         if (downloading)
         {
            fileOp(file, fileExtension, handledErrors, md5Hash, args);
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
         Abort();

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
      /// <param name="serialPort">The port the recording was made on, whose passphrase decrypts it.</param>
      /// <param name="expectedMd5">The fingerprint of the audio, or empty.</param>
      /// <param name="fileExtension">"wav" to decrypt, "vaw" to get the file as stored.</param>
      public void AsyncGetByUid(ulong uid, string serialPort, string expectedMd5, string fileExtension, AskPassphraseDelegate askPassphrase,
         DecryptErrorDelegate decryptError, onFileOperation fileOp, object[] args, brokenDatabaseDelegate brokenOp)
      {
         // Abort the current transaction
         Abort();

         // Save the arguments
         this.uid = uid;
         this.serialPort = serialPort;
         this.expectedMd5 = expectedMd5;
         this.fileExtension = fileExtension;
         this.askPassphrase = askPassphrase;
         this.decryptError = decryptError;

         this.downloading = true;

         this.fileOp = fileOp;
         this.args = args;
         this.brokenOp = brokenOp;

         // Create, configure and fire off the thread
         thread = new Thread(new ThreadStart(doGetByUid));
         thread.IsBackground = true;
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
         Abort();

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
      /// <returns>The path to the file which has been stored in the download path.</returns>
      public string GetByUid(ulong uid, string serialPort, string expectedMd5, string fileExtension, AskPassphraseDelegate askPassphrase, DecryptErrorDelegate decryptError)
      {
         // Abort any running transaction
         Abort();

         // Marks the connection as busy, so a concurrent Abort() or Progress treats this call as
         // a running transfer.
         this.downloading = true;
         try
         {
            return download(uid, serialPort, expectedMd5, askPassphrase, decryptError, out _, out _);
         }
         finally
         {
            this.downloading = false;
         }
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
         Abort();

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
            rv = int.Parse((string)deleteRv[0]);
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
         Abort();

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
         Abort();

         this.downloading = true;

         // Open the database
         openDb();

         // Issue the getFileList command
         ArrayList filelist = db.getFileList(subpath);

         this.downloading = false;

         return filelist;
      }

      /// <summary>
      /// Without askPassphrase the recording is fetched as it is stored. Otherwise the remembered
      /// passphrase of the port is tried first; a passphrase whose audio does not match the
      /// fingerprint leads to decryptError, where Retry asks for another one.
      /// </summary>
      private string download(ulong uid, string serialPort, string expectedMd5, AskPassphraseDelegate askPassphrase, DecryptErrorDelegate decryptError, out byte[] md5Hash, out bool handledErrors)
      {
         handledErrors = false;
         if (askPassphrase == null)
         {
            return sessionDb.GetFile(uid, null, out md5Hash);
         }

         string passphrase = passphraseCache.Get(serialPort);
         while (true)
         {
            bool remember = false;
            if (passphrase == null)
            {
               remember = true;
               passphrase = askPassphrase(string.Format(L.SOf("Enter the passphrase of the recordings of {0}"), serialPort), ref remember);
               if (passphrase == null)
               {
                  md5Hash = null;
                  handledErrors = true;
                  return null;
               }
            }

            string file = sessionDb.GetFile(uid, passphrase, out md5Hash);
            if (file == null || Fingerprint.Check(md5Hash, expectedMd5))
            {
               if (remember)
               {
                  passphraseCache.Add(serialPort, passphrase);
               }
               return file;
            }

            switch (decryptError != null ? decryptError() : DialogResult.Ignore)
            {
               case DialogResult.Retry:
                  File.Delete(file);
                  passphrase = null;
                  break;

               case DialogResult.Ignore:
                  handledErrors = true;
                  return file;

               default:
                  File.Delete(file);
                  handledErrors = true;
                  md5Hash = null;
                  return null;
            }
         }
      }


      /// <summary>
      /// Aborts any running download activity. Also closes the
      /// database connection if there is any open.
      /// </summary>
      public void Abort()
      {
         // The connection is closed only when an operation is running. An idle connection stays
         // open for the next call.
         if (this.downloading)
         {
            this.downloading = false;
            closeDb();
         }

         // The thread field is never cleared, so this also runs for a worker that has already
         // finished. A worker that calls Abort() itself is not aborted.
         if ( null != thread && thread != Thread.CurrentThread )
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
      public int Progress
      {
         get
         {
            // Returns -1 when idle or before any connection has been opened.
            if (downloading && null != db )
            {
               return db.fileProgress();
            }

            return downloading && null != sessionDb ? sessionDb.FileProgress : -1;
         }
      }

   }
}
