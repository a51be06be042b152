/*
 * Supplies AutoLoginBase with a database service client. It builds a certificate validator that
 * forwards certificate errors to the given handler, creates the client, and sets the client's
 * download path from the first extra parameter, which the constructor fills with downloadPath.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using static com.selraren.LoginHistory;

namespace com.selraren
{
    public class DatabaseAutoLogin : AutoLoginBase<IDatabaseServiceClient>
    {
        public DatabaseAutoLogin(Form parentForm, HistoryItem loginParams, string downloadPath, string extension) :
            base(parentForm, loginParams, extension, new object[] { downloadPath })
        { }

        protected override IDatabaseServiceClient CreateConnection(string hostname, int port,
            CertificateErrorHandler certificateErrorHandler, AuthenticationRequestHandler authenticationRequestHandler,
            params object[] parameters)
        {
            try
            {
                ICertificateValidator validator =
                    new CertificateValidator(hostname, e => certificateErrorHandler?.Invoke(e), false);

                // The client connects to the port one below the port passed in. Any exception
                // while the client is being built is caught, and null is returned instead.
                IDatabaseServiceClient databaseServiceClient = DatabaseServiceClientFactory.Create(hostname,
                    port - 1, validator.RemoteCertificateValidationCallback,
                    authenticationRequestHandler, null);

                databaseServiceClient.SetDownloadPath(parameters[0] as string);

                return databaseServiceClient;
            }
            catch
            {
            }

            return null;
        }
    }
}
