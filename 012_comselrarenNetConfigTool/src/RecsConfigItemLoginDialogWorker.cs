using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using com.selraren.registry;
using com.selraren.login;
using com.selraren.Data;


namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines the worker component that handles communication with server and
    /// provides data for the login dialog. This worker class provides login for
    /// RecsConfigItems.
    /// </summary>
    public class RecsConfigItemLoginDialogWorker : LoginDialogWorkerBase<RecsConfigItem>
    {
        /// <summary>
        /// Null means each login attempt creates its own temporary item.
        /// </summary>
        private RecsConfigItem existingRecsConfigItem;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="recsConfigItem">the existing RecsConfigItem or null to create and
        /// destroy</param>
        public RecsConfigItemLoginDialogWorker(RecsConfigItem recsConfigItem)
            : base(null, null, null)
        {
            this.existingRecsConfigItem = recsConfigItem;
        }

        /// <summary>
        /// Gets the default port. Only valid for ConfigTool.
        /// </summary>
        public override int DefaultPort
        {
            // Uses the TCP default defined by HostLoginDialogWorker.
            get { return HostLoginDialogWorker.DefaultTcpPort; }
        }

        /// <summary>
        /// Creates a service connection.
        /// </summary>
        protected override RecsConfigItem CreateConnection(string hostname, int port, CertificateErrorHandler certificateErrorHandler, bool checkLocalHostSslCertificate, AuthenticationRequestHandler authenticationRequestHandler, params object[] list)
        {
            RecsConfigItem recsConfigItem = this.existingRecsConfigItem ?? new RecsConfigItem(hostname, port, null);            
            // A temporary item logs in through a host item of its own, as it has no host in the tree.
            if (this.existingRecsConfigItem == null) new HostConfigItem(hostname, false).SubItems.Add(recsConfigItem);
            if (!recsConfigItem.Login(certificateErrorHandler, authenticationRequestHandler))
            {
                // Only a temporary item is disposed. An existing item stays owned by the
                // configuration tree.
                if (recsConfigItem != this.existingRecsConfigItem)
                { 
                    recsConfigItem.Dispose();
                }
                recsConfigItem = null;
            }
            return recsConfigItem;
        }

        /// <summary>
        /// On each API call for a Login service the API calls this function as an
        /// interim result and again as final result. The final result must be processed
        /// only once.
        /// </summary>
        /// <param name="result">the result</param>
        /// <param name="isFinalResult">the final result indicator</param>
        /// <param name="exception">the exception or null if no error occurred</param>
        protected override void LoginWorkItemResult(LoginDialogWorkerBase<RecsConfigItem>.LoginResult result, bool isFinalResult, Exception exception)
        {
            //Remark: The condition exception != null && isFinalResult must be met
            //exactly once because it leads to connected event, which decides whether
            //the connection is opened or the workflow is retried. Exceptions here are:
            //AuthenticationFailedException and CommunicationFailureException. With .NET
            //said exceptions are only returned as final result. So the processing of
            //the final result type is sufficient in this case. However, there is more
            //than one AuthenticationFailedException and CommunicationFailureException
            //and in case the used service changes, may also be returned as interim
            //results now or later. This, however, would lead to a exception != null &&
            //! isFinalResult case, which must be handled appropriately then.
            if (exception != null)
            {
                // Only these two exception types raise a completion event; any other exception
                // raises none.
                if (exception is com.selraren.ServiceAPI.AuthenticationFailedException)
                {
                    this.OnConnectionCompleted(ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed);
                }
                else if (exception is CommunicationFailureException)
                {
                    this.OnConnectionCompleted(ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
                }
            }
            else if (isFinalResult)
            {
                if (result != null)
                {
                    this.OnConnectionCompleted(result.Connection);
                }
                else
                {
                    // A final result without data is reported as a failure.
                    this.OnConnectionCompleted(ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
                }
            }
        }
    }
}
