/*
 * Drives an asynchronous login from a Windows Forms dialog. BeginConnect starts a LoginWorkItem,
 * whose PerformWork calls the subclass's CreateConnection, and the outcome reaches the subclass
 * through LoginWorkItemResult. When the AuthenticationManager needs credentials, it calls
 * UserAuthenticationRequestHandler, which keeps the request pending and raises
 * AuthenticationRequired. The dialog later answers through PostCredential. Events are marshalled
 * to the UI thread with Invoke on the login form, or on the parent form when there is no login
 * form, and they are dropped when neither exists.
 */
using com.selraren.ServiceAPI;
using com.selraren.login;
using System;
using System.Windows.Forms;

namespace com.selraren
{
  public abstract class LoginDialogWorkerBase<T> : ILoginDialogWorker, IDisposable where T : class, ILoginConnection
  {
    private readonly AuthenticationManager authenticationManager;
    /// <summary>
    /// Holds the single in-flight connection attempt; BeginConnect replaces it and AbortConnect
    /// clears it.
    /// </summary>
    private LoginWorkItem workItem;
    /// <summary>
    /// At most one credential request waits at a time; a newer one aborts the older.
    /// </summary>
    private UserAuthenticationRequestArgs pendingAuthenticationRequest;
    private LoginFormBase loginForm;
    private Form parentForm;
    /// <summary>
    /// Forwarded unchanged through LoginWorkItem to CreateConnection as its params list.
    /// </summary>
    private readonly object[] connectionParameters;

    /// <summary>
    /// Carries the connection built in PerformWork to LoginWorkItemResult.
    /// </summary>
    protected class LoginResult
    {
      public LoginResult(T connection)
      {
        this.Connection = connection;
      }

      public T Connection { get; private set; }
    }

    public LoginDialogWorkerBase(LoginFormBase loginForm, Form parentForm, string extension, params object[] connectionParameters)
    {
      this.AttachForm(loginForm, parentForm);
      this.connectionParameters = connectionParameters;
      // The private handler is registered here, so every credential prompt from the manager passes
      // through this class.
      this.authenticationManager = new AuthenticationManager(UserAuthenticationRequestHandler, extension);
    }
    #region IDisposable Support

    /// <summary>
    /// A second call does nothing because of disposedValue. Disposing only aborts any pending
    /// request and work item.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          this.AbortConnect();
        }

        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    private bool disposedValue = false;

    #endregion

    /// <summary>
    /// Runs when BeginConnect is given no certificate handler. Invoke blocks the connecting thread
    /// until the certificate form returns, and the error is ignored when no form is attached.
    /// </summary>
    private void DefaultCertificateErrorHandler(CertificateErrorArgs e)
    {
      Form form = this.loginForm ?? this.parentForm;
      if (form != null)
      {
        form.Invoke(new MethodInvoker(() => CertificateErrorForm.CertificateErrorHandler(form, e)));
      }
    }

    private void UserAuthenticationRequestHandler(UserAuthenticationRequestArgs e)
    {
      // The older request is aborted so that only the newest one can receive a credential.
      if (pendingAuthenticationRequest != null)
      {
        pendingAuthenticationRequest.Abort();
      }
      pendingAuthenticationRequest = e;
      pendingAuthenticationRequest.DelayingPostCredentials();
      OnAuthenticationRequired(e.Hostname);
    }

    public void AttachForm(LoginFormBase loginForm, Form parentForm)
    {
      this.loginForm = loginForm;
      this.parentForm = parentForm;
      if (loginForm != null)
      {
        loginForm.Worker = this;
      }
    }

    public T ShowLoginDialog()
    {
      T connection = default(T);

      // Returns null unless the dialog closes with OK and the form's Connection is a T; the as
      // cast yields null for other types.
      if (this.loginForm != null && this.loginForm.ShowDialog(this.parentForm) == DialogResult.OK)
      {
        connection = this.loginForm.Connection as T;
      }

      return connection;
    }

    public void AbortConnect()
    {
      // Locking on this serializes aborting with BeginConnect's replacement of the work item.
      lock (this)
      {
        if (this.pendingAuthenticationRequest != null)
        {
          this.pendingAuthenticationRequest.Abort();
          this.pendingAuthenticationRequest = null;
        }
        if (this.workItem != null)
        {
          this.workItem.Abort();
          this.workItem = null;
        }
      }
    }

    public void BeginConnect(string hostname, int port, CertificateErrorHandler certificateErrorHandler = null, bool checkLocalHostSslCertificate = false)
    {
      lock (this)
      {
        // The previous attempt is aborted and disposed before the new one replaces it, so at most
        // one runs.
        if (this.workItem != null)
        {
          this.workItem.Abort();
          this.workItem.Dispose();
        }
        // A negative port selects DefaultPort; for example, -1 becomes the subclass's default,
        // while 0 is passed through as 0.
        this.workItem = new LoginWorkItem(hostname, (port >= 0 ? port : this.DefaultPort), certificateErrorHandler ?? DefaultCertificateErrorHandler, checkLocalHostSslCertificate, this.authenticationManager.AuthenticationRequestHandler, this, connectionParameters);
        this.workItem.DoWork();
      }
    }

    public ICredential SuggestCredential(string hostname, string user)
    {
      return this.authenticationManager.SuggestCredential(hostname, user, CredentialType.UserPass);
    }

    public void PostCredential(ICredential credential)
    {
      // With no pending request (already answered, aborted or never raised), the dialog is told
      // authentication failed instead of a credential being posted.
      if (this.pendingAuthenticationRequest == null)
      {
        this.OnConnectionCompleted(ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed);
        return;
      }
      this.pendingAuthenticationRequest.PostCredential(credential);
      // Clearing the field makes a second post for the same request report failure.
      this.pendingAuthenticationRequest = null;
    }

    public void SaveCredential(string hostname, ICredential credential, bool persistent)
    {
      this.authenticationManager.UpdateStoredCredential(hostname, credential, persistent);
    }


    public void RemoveCredential(string hostname, ICredential credential)
    {
      // The credential must be non-null; its User and Type select the stored entry.
      this.authenticationManager.RemoveStoredCredential(hostname, credential.User, credential.Type, true);
    }

    protected void OnAuthenticationRequired(string hostname)
    {
      // Exceptions from Invoke or from subscribers are swallowed, so a closed or disposed form
      // silently drops the event.
      if (AuthenticationRequired != null)
      {
        try
        {
          Form form = this.loginForm ?? this.parentForm;

          if (form != null)
          {
            form.Invoke(new MethodInvoker(() => AuthenticationRequired(this, new AuthenticationRequiredEventArgs(hostname))));
          }
        }
        catch { }
      }
    }

    protected void OnConnectionCompleted(ConnectionCompletedEventArgs.StatusEnum status)
    {
      if (ConnectionCompleted != null)
      {
        try
        {
          Form form = this.loginForm ?? this.parentForm;

          if (form != null)
          {
            form.Invoke(new MethodInvoker(() => ConnectionCompleted(this, new ConnectionCompletedEventArgs(status))));
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Reports a successful attempt carrying the new connection, using the same form choice and
    /// error handling as the status overload.
    /// </summary>
    protected void OnConnectionCompleted(T connection)
    {
      if (ConnectionCompleted != null)
      {
        try
        {
          Form form = this.loginForm ?? this.parentForm;
          if (form != null)
          {
            form.Invoke(new MethodInvoker(() => ConnectionCompleted(this, new ConnectionCompletedEventArgs(connection))));
          }
        }
        catch { }
      }
    }

    public event AuthenticationRequiredEventHandler AuthenticationRequired;
    public event ConnectionCompletedEventHandler ConnectionCompleted;

    /// <summary>
    /// Used by BeginConnect when it receives a negative port.
    /// </summary>
    public abstract int DefaultPort { get; }

    protected abstract void LoginWorkItemResult(LoginResult result, bool isFinalResult, Exception exception);
    protected abstract T CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, bool checkLocalHostSslCertificate, AuthenticationRequestHandler authenticationRequestHandler, params object[] list);

    /// <summary>
    /// Captures every connection argument at construction. The work then runs in PerformWork, which
    /// calls back into the owning worker's CreateConnection.
    /// </summary>
    private class LoginWorkItem : AsyncWorkItem<LoginResult>
    {
      private readonly string hostname;
      private readonly int port;
      private readonly object[] parameters;
      private readonly CertificateErrorHandler certificateErrorHandler;
      private readonly bool checkLocalHostSslCertificate;
      private readonly AuthenticationRequestHandler authenticationRequestHandler;
      private readonly LoginDialogWorkerBase<T> loginWorker;

      public LoginWorkItem(string hostname, int port, CertificateErrorHandler certificateErrorHandler, bool checkLocalHostSslCertificate, AuthenticationRequestHandler authenticationRequestHandler,
        LoginDialogWorkerBase<T> loginWorker, params object[] parameters)
       : base(loginWorker.LoginWorkItemResult, false, "connection to " + hostname, true)
      {
        this.hostname = hostname;
        this.port = port;
        this.certificateErrorHandler = certificateErrorHandler;
        this.checkLocalHostSslCertificate = checkLocalHostSslCertificate;
        this.authenticationRequestHandler = authenticationRequestHandler;
        this.loginWorker = loginWorker;
        this.parameters = parameters;
      }

      protected override LoginResult PerformWork()
      {
        return new LoginResult(this.loginWorker.CreateConnection(hostname, port, certificateErrorHandler, checkLocalHostSslCertificate, authenticationRequestHandler, parameters));
      }
    }
  }
}
