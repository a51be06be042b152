/*
 * Login worker for the database service, with 20001 as its default port. It builds the service
 * client through a factory, using a certificate validator that forwards certificate errors to the
 * given handler. It then turns the login outcome or exception into a connection-completed status
 * or connection.
 */
using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren
{
  public class DatabaseLoginDialogWorker : LoginDialogWorkerBase<IDatabaseServiceClient>
  {
    public static int DefaultTcpPort { get { return 20001; } }

    public override int DefaultPort { get { return DefaultTcpPort; } }

    public DatabaseLoginDialogWorker(LoginFormBase loginForm, Form parentForm, string downloadPath, string extension = null)
      : base(loginForm, parentForm, extension, downloadPath)
    {
    }

    protected override IDatabaseServiceClient CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, bool checkLocalHostSslCertificate, AuthenticationRequestHandler authenticationRequestHandler, params object[] parameters)
    {
      // A null certificateErrorHandler makes the callback a no-op, so certificate errors are not
      // reported.
      ICertificateValidator certificateValidator = new CertificateValidator(hostname, e =>
      {
        certificateErrorHandler?.Invoke(e);
      }, false);

      // The client connects one port below the given one; with the default 20001 it uses 20000.
      var databaseServiceClient = DatabaseServiceClientFactory.Create(hostname, port - 1, certificateValidator.RemoteCertificateValidationCallback, authenticationRequestHandler, null);
      // A non-string first parameter gives a null download path, and an empty parameter array
      // throws IndexOutOfRangeException.
      databaseServiceClient.SetDownloadPath(parameters[0] as string);
      return databaseServiceClient;
    }

    protected override void LoginWorkItemResult(LoginResult result, bool isFinalResult, Exception exception)
    {
      // Authentication failure maps to AuthenticationFailed and broken or closed connections to
      // LinkFailed. Cancellation raises no completion at all, and any other exception is rethrown.
      if (exception != null)
      {
        if (exception is AuthenticationFailedException)
        {
          OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed);
        }
        else if (exception is BrokenConnectionException)
        {
          OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
        }
        else if (exception is ConnectionClosedException)
        {
          OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
        }
        else if (exception is OperationCanceledException)
        {
          // Ignore it
        }
        else
        {
          throw exception;
        }
      }
      else
      {
        // Results that are not final are ignored; a final null result counts as a link failure.
        if (isFinalResult)
        {
          if (result != null)
          {
            OnConnectionCompleted(result.Connection);
          }
          else
          {
            OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
          }
        }
      }
    }

  }
}
