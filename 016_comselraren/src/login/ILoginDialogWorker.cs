/*
 * Contract for the worker behind a login dialog. It attaches to a login form and its parent,
 * starts or aborts a connection to a host and port, suggests, posts, saves and removes credentials
 * per host, and exposes a default port. It raises events when authentication is required and when
 * the connection attempt completes, and the two delegates below define those handler signatures.
 */
using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.login
{
    public interface ILoginDialogWorker : IDisposable
    {
        void AttachForm(LoginFormBase loginForm, Form parentForm);


        void BeginConnect(string hostname, int port, CertificateErrorHandler certificateErrorHandler = null, bool checkLocalHostSslCertificate = false);


        void AbortConnect();


        ICredential SuggestCredential(string hostname, string user);


        void PostCredential(ICredential credential);


        void SaveCredential(string hostname, ICredential credential, bool persistent);


        void RemoveCredential(string hostname, ICredential credential);


        int DefaultPort { get; }


        event AuthenticationRequiredEventHandler AuthenticationRequired;


        event ConnectionCompletedEventHandler ConnectionCompleted;
    }


    public delegate void AuthenticationRequiredEventHandler(object sender, AuthenticationRequiredEventArgs args);


    public delegate void ConnectionCompletedEventHandler(object sender, ConnectionCompletedEventArgs args);
}
