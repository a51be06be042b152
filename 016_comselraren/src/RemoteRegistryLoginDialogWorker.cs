/*
 * Login dialog worker for the remote registry, with 20000 as its default port. It opens the
 * registry connection on the port it is given and turns the login outcome into a
 * connection-completed status or connection.
 */
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using com.selraren.registry;
using System;

namespace com.selraren
{
  public class RemoteRegistryLoginDialogWorker : LoginDialogWorkerBase<RemoteRegistry>
  {
    public static int DefaultTcpPort { get { return 20000; } }

    public override int DefaultPort { get { return DefaultTcpPort; } }

    /// <summary>
    /// Null is passed to the base for the third argument.
    /// </summary>
    public RemoteRegistryLoginDialogWorker(LoginFormBase loginForm, Form parentForm) : base(loginForm, parentForm, null) { }

    protected override RemoteRegistry CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, bool checkLocalHostSslCertificate, AuthenticationRequestHandler authenticationRequestHandler, params object[] parameters)
    {
      // The port is used unchanged, unlike the database worker, which connects one port lower.
      return new RemoteRegistry(hostname, port, certificateErrorHandler, authenticationRequestHandler, null, checkLocalHostSslCertificate);
    }

    protected override void LoginWorkItemResult(LoginResult result, bool isFinalResult, Exception exception)
    {
      // Only the two registry exception types raise a completion; any other exception,
      // cancellation included, ends the attempt with no completion event.
      if (exception != null)
      {
        if (exception is registry.AuthenticationFailedException)
        {
          OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed);
        }
        else if (exception is registry.CommunicationFailureException)
        {
          OnConnectionCompleted(login.ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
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

  } // RemoteRegistryLoginDialogWorker
}
