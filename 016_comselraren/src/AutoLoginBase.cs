/*
 * Login passes the history item's host and port to the subclass's CreateConnection, together with
 * two handlers. One answers credential requests with the credential kept for the item's user. The
 * other shows certificate errors on the parent form's thread. A null history item, or one with no
 * hostname, gives null without calling CreateConnection.
 */
using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Logs in without a dialog, to the host of a login history item, with the credential kept for
    /// its user (AuthenticationManager); certificate errors are asked on the parent form. Login
    /// returns null when that fails.
    /// </summary>
    public abstract class AutoLoginBase<T> : IDisposable where T : class
    {
        private readonly Form parentForm;
        private readonly LoginHistory.HistoryItem loginParams;
        private readonly AuthenticationManager authenticationManager;
        private readonly object[] parameters;

        protected AutoLoginBase(Form parentForm, LoginHistory.HistoryItem loginParams, string extension = null, params object[] parameters)
        {
            this.parentForm = parentForm;
            this.loginParams = loginParams;
            this.parameters = parameters;
            // No user handler is given because the manager is used only through SuggestCredential,
            // which adds the extension to a user/password credential.
            this.authenticationManager = new AuthenticationManager(null, extension);
        }

        public T Login()
        {
            if (loginParams == null || string.IsNullOrEmpty(loginParams.Hostname))
            {
                return null;
            }
            return CreateConnection(loginParams.Hostname, loginParams.Port, CertificateErrorHandler, AuthenticationRequestHandler, parameters);
        }

        private void AuthenticationRequestHandler(AuthenticationRequestArgs e)
        {
            // If nothing is kept for the user, or the item has no user, the credential stays null.
            e.Credential = authenticationManager.SuggestCredential(loginParams.Hostname, loginParams.User, CredentialType.UserPass);
        }

        private void CertificateErrorHandler(CertificateErrorArgs e)
        {
            if (parentForm != null)
            {
                // The handler can be called off the UI thread. Invoke runs the dialog on the
                // form's thread and blocks until it returns, so e is answered before the caller
                // continues.
                if (parentForm.InvokeRequired)
                {
                    parentForm.Invoke(new MethodInvoker(() => CertificateErrorForm.CertificateErrorHandler(parentForm, e)));
                }
                else
                {
                    CertificateErrorForm.CertificateErrorHandler(parentForm, e);
                }
            }
        }

        protected abstract T CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler, params object[] parameters);

        public void Dispose()
        {
        }
    }
}
