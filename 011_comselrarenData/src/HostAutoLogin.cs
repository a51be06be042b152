/*
 * Plugs host connection into the shared auto-login flow: the base class supplies the login
 * parameters and handlers, and CreateConnection hands back a connected Host or null.
 */
using com.selraren.ServiceAPI;

namespace com.selraren.Data
{
  public class HostAutoLogin : AutoLoginBase<Host>
  {
    private bool ignoreCertificateErrors;
    private Host? existingHost;
    private string extension;

    public HostAutoLogin(System.Windows.Forms.Form parentForm, Host host, LoginHistory.HistoryItem loginParams, bool ignoreCertificateErrors, string extension)
      : base(parentForm, loginParams, extension)
    {
      existingHost = host;
      this.extension = extension;
      this.ignoreCertificateErrors = ignoreCertificateErrors;
    }

    /// <summary>
    /// Stands in for the caller's certificate handler when certificate errors are to be ignored,
    /// and accepts the presented certificate for this connection only.
    /// </summary>
    private void DummyCertificateErrorHandler(CertificateErrorArgs e)
    {
      e.Action = CertificateErrorArgs.Actions.TrustThisTime;
    }

    protected override Host CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler,
      AuthenticationRequestHandler authenticationRequestHandler, params object[] parameters)
    {
      Host host = existingHost ?? new Host(hostname, port, null, extension);
      if (!host.Connect(ignoreCertificateErrors ? DummyCertificateErrorHandler : certificateErrorHandler, authenticationRequestHandler))
      {
        // A host passed in by the caller stays alive so it can be reused; only a host created here
        // is disposed when the connection fails.
        if (host != existingHost)
        {
          host.Dispose();
        }
        host = null;
      }
      return host;
    }
  }
}
