using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Downloads recordings from the database, one at a time: every operation first aborts the one
  /// before. Encrypted recordings are decrypted with the passphrase of their port, which is asked
  /// for when it is not remembered, and checked against the recording's fingerprint.
  /// </summary>
  public class FileDownloader : IDisposable
  {
    /// <summary>
    /// Asks for the passphrase; null cancels. rememberPassphrase tells whether it is kept for the
    /// port during the session.
    /// </summary>
    public delegate string AskPassphraseDelegate(string message, ref bool rememberPassphrase);

    /// <summary>
    /// Asks what to do when the decrypted audio does not match its fingerprint: Retry, Ignore or
    /// Abort.
    /// </summary>
    public delegate DialogResult DecryptErrorDelegate();

    /// <summary>
    /// Called on the download thread when an asynchronous download ends. filename is null when
    /// nothing was fetched; handledErrors tells that the user has already been told why.
    /// </summary>
    public delegate void FileOperationDelegate(string filename, string fileExtension, bool handledErrors, byte[] md5Hash, object[] args);

    /// <summary>
    /// Called on the download thread when the connection to the database is lost.
    /// </summary>
    public delegate void BrokenDatabaseDelegate();

    private readonly IDatabaseServiceClient db;
    private readonly PassphraseCache passphraseCache;
    private Thread thread;
    private volatile bool downloading;

    public FileDownloader(IDatabaseServiceClient db, string downloadPath, PassphraseCache passphraseCache)
    {
      this.db = db;
      this.passphraseCache = passphraseCache;
      db.SetDownloadPath(downloadPath);
    }

    public void Dispose()
    {
      Abort();
    }

    /// <summary>
    /// The progress of the running download in percent, or -1 if nothing is downloaded.
    /// </summary>
    public int Progress
    {
      get { return downloading ? db.FileProgress : -1; }
    }

    /// <summary>
    /// Starts the download on a thread of its own and returns at once. The result comes back
    /// through fileOp, a lost connection through brokenOp, both on that thread.
    /// </summary>
    public void AsyncGetByUid(ulong uid, string serialPort, string expectedMd5, string fileExtension, AskPassphraseDelegate askPassphrase,
      DecryptErrorDelegate decryptError, FileOperationDelegate fileOp, object[] args, BrokenDatabaseDelegate brokenOp)
    {
      Abort();
      downloading = true;
      thread = new Thread(() =>
      {
        string file = null;
        bool handledErrors = false;
        byte[] md5Hash = null;
        try
        {
          file = Download(uid, serialPort, expectedMd5, askPassphrase, decryptError, out md5Hash, out handledErrors);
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
            brokenOp?.Invoke();
          }
          return;
        }
        catch
        {
          file = null;
        }

        // A download aborted in between is not reported.
        if (downloading)
        {
          fileOp(file, fileExtension, handledErrors, md5Hash, args);
        }
        downloading = false;
      });
      thread.IsBackground = true;
      thread.Start();
    }

    /// <summary>
    /// Downloads the recording and returns the local file, or null if there is none or the user
    /// aborted.
    /// </summary>
    public string GetByUid(ulong uid, string serialPort, string expectedMd5, string fileExtension, AskPassphraseDelegate askPassphrase, DecryptErrorDelegate decryptError)
    {
      Abort();
      downloading = true;
      try
      {
        return Download(uid, serialPort, expectedMd5, askPassphrase, decryptError, out _, out _);
      }
      finally
      {
        downloading = false;
      }
    }

    public void Abort()
    {
      if (downloading)
      {
        downloading = false;
        if (thread != null && thread != Thread.CurrentThread)
        {
          thread.Abort();
          thread.Join(1000);
        }
      }
    }

    /// <summary>
    /// Without askPassphrase the recording is fetched as it is stored. Otherwise the remembered
    /// passphrase of the port is tried first; a passphrase whose audio does not match the
    /// fingerprint leads to decryptError, where Retry asks for another one.
    /// </summary>
    private string Download(ulong uid, string serialPort, string expectedMd5, AskPassphraseDelegate askPassphrase, DecryptErrorDelegate decryptError, out byte[] md5Hash, out bool handledErrors)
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
          passphrase = askPassphrase(string.Format(Localization.SOf("Enter the passphrase of the recordings of {0}"), serialPort), ref remember);
          if (passphrase == null)
          {
            md5Hash = null;
            handledErrors = true;
            return null;
          }
        }

        var file = db.GetFile(uid, passphrase, out md5Hash);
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
  }
}
