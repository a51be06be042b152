/*
 * Automatic login for the remote registry that builds a connection from stored login parameters
 * and turns any exception during construction into a null result.
 */
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using com.selraren.registry;

namespace com.selraren
{
  public class RemoteRegistryAutoLogin : AutoLoginBase<RemoteRegistry>
  {
    public RemoteRegistryAutoLogin(Form parentForm, LoginHistory.HistoryItem loginParams)
      : base(parentForm, loginParams)
    {
    }

    protected override RemoteRegistry CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler, params object[] parameters)
    {
      try
      {
        return new RemoteRegistry(hostname, port, certificateErrorHandler, authenticationRequestHandler, null, false);
      }
      catch
      {
      }

      // Null is the only sign of a failed connection; the exception itself is not kept.
      return null;
    }
  }
}
