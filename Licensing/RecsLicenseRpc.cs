using System;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;

namespace com.selraren.Licensing
{
    /// <summary>
    /// The licence commands of a recording service (alloc/check/free resource, licence files),
    /// reached through the service API. The connection is made by LicenseManagement.Init.
    /// </summary>
    public class RecsLicenseRpc : IDisposable
    {
        private readonly ICredential credential;
        private readonly int timeoutSec;

        /// <param name="host">Host of the recording service.</param>
        /// <param name="port">Its base TCP port.</param>
        /// <param name="credential">Who logs in; the server's licence commands answer according to it.</param>
        /// <param name="timeoutSec">How long connecting may take.</param>
        public RecsLicenseRpc(string host, int port, ICredential credential, int timeoutSec)
        {
            Host = host;
            Port = port;
            this.credential = credential;
            this.timeoutSec = timeoutSec;
        }

        public string Host { get; }

        public int Port { get; }

        internal ILicenseServiceClient Client { get; private set; }

        /// <summary>
        /// Connects to the recording service; false when it cannot be reached in time, refuses the
        /// login or offers no licence commands. The server certificate is checked as for every
        /// connection of the application (CertificateValidator), with no one to ask.
        /// </summary>
        internal bool Connect()
        {
            if (Client == null)
            {
                var connecting = Task.Run(() => ConfigurationServiceClientFactory.Create(Host, Port, new CertificateValidator(Host, null, false).RemoteCertificateValidationCallback, null, credential));
                try
                {
                    if (connecting.Wait(TimeSpan.FromSeconds(timeoutSec)))
                    {
                        Client = connecting.Result as ILicenseServiceClient;
                        if (Client == null)
                        {
                            connecting.Result.Dispose();
                        }
                    }
                    else
                    {
                        connecting.ContinueWith(t => t.Result.Dispose(), TaskContinuationOptions.OnlyOnRanToCompletion);
                    }
                }
                catch (AggregateException)
                {
                    Client = null;
                }
            }
            return Client != null;
        }

        public void Dispose()
        {
            Client?.Dispose();
            Client = null;
        }
    }

    /// <summary>
    /// The licence commands of a recording service older than parameter schema 22, which logs in
    /// no user.
    /// </summary>
    public class LegacyRecsLicenseRpc : RecsLicenseRpc
    {
        public LegacyRecsLicenseRpc(string host, int port, int paramsSchema)
            : base(host, port, null, 60)
        {
            ParamsSchema = paramsSchema;
        }

        public int ParamsSchema { get; }
    }
}
