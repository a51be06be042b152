using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.CallBrowser
{
    /// <summary>
    /// Runs one download at a time: every public operation first calls Abort(), which stops the
    /// previous worker thread. It uses the session's database connection, and the downloading
    /// flag is read and written by both the caller and the worker thread. Encrypted recordings are
    /// decrypted with the passphrase of their port, which is asked for when it is not remembered,
    /// and checked against the recording's fingerprint.
    /// </summary>
    public class FileDownloader : IDisposable
   {
      /// <summary>
      /// Represents the delegate that is called in case a database goes offline.
      /// </summary>
      public delegate void brokenDatabaseDelegate();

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
      /// Represents the delegate that is called in context of a download operation
      /// </summary>
      /// <param name="filename">The downloaded file, or null if nothing was fetched.</param>
      /// <param name="fileExtension">The extension asked for: "wav" decrypted, "vaw" as stored.</param>
      /// <param name="handledErrors">The user has already been told why nothing or a doubtful file came.</param>
      /// <param name="md5Hash">The hash of the file, or null if nothing was fetched.</param>
      /// <param name="args">The arguments passed when the download was started.</param>
      public delegate void onFileOperation(string filename, string fileExtension, bool handledErrors, byte[] md5Hash, object[] args );

      /// <summary>
      /// Database object.
      /// </summary>
      private readonly IDatabaseServiceClient db;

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
      /// The UID to use when asyncronously getting a file by its uid, with the port whose
      /// passphrase decrypts it, the fingerprint it must match and the extension asked for.
      /// </summary>
      private ulong uid;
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
      /// Constructor.
      /// </summary>
      /// <param name="db">The database connection of the session.</param>
      /// <param name="downloadPath">The root path to download files to.</param>
      /// <param name="passphraseCache">The passphrases remembered per port.</param>
      public FileDownloader(IDatabaseServiceClient db, string downloadPath, PassphraseCache passphraseCache)
      {
         this.db = db;
         this.passphraseCache = passphraseCache;
         db.SetDownloadPath(downloadPath);

         this.downloading = false;

      }

      /// <summary>
      /// Aborts any running download. The connection belongs to the session and stays open.
      /// </summary>
      public void Dispose()
      {
         Abort();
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
      /// Fetches a file by its unique ID.
      /// </summary>
      /// <param name="uid">The unique ID of the file to fetch.</param>
      /// <returns>The path to the file which has been stored in the download path, or null.</returns>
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
      /// Without askPassphrase the recording is fetched as it is stored. Otherwise the remembered
      /// passphrase of the port is tried first; a passphrase whose audio does not match the
      /// fingerprint leads to decryptError, where Retry asks for another one.
      /// </summary>
      private string download(ulong uid, string serialPort, string expectedMd5, AskPassphraseDelegate askPassphrase, DecryptErrorDelegate decryptError, out byte[] md5Hash, out bool handledErrors)
      {
         handledErrors = false;
         if (askPassphrase == null)
         {
            return db.GetFile(uid, null, out md5Hash);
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

            string file = db.GetFile(uid, passphrase, out md5Hash);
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
      /// Aborts any running download activity.
      /// </summary>
      public void Abort()
      {
         this.downloading = false;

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
      /// The progress of the current file in percent, or -1 if nothing is being downloaded.
      /// </summary>
      public int Progress
      {
         get
         {
            return downloading ? db.FileProgress : -1;
         }
      }

   }
}
