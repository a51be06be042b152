/*
 * Presents the license service through a QueueCONFIG opened on BaseTcpPort itself. Every operation
 * forwards straight to that queue, so Connect must succeed before any call, and after Disconnect
 * the calls have no queue to use.
 */
using System.Collections.Generic;
using System.Net.Security;

namespace com.selraren.ServiceAPI.Rel4
{
    internal class LicenseServiceClient : ServiceClient, ILicenseServiceClient
    {
        private QueueCONFIG queue;
        private bool disposedValue;

        public LicenseServiceClient()
            : base(null, 0, null, null, null)
        {
        }

        public LicenseServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
		: base(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential) {
		}

        /// <summary>
        /// If construction fails, the field is left null and the original exception is rethrown
        /// unchanged.
        /// </summary>
        public override void Connect()
        {
            try
            {
                queue = new QueueCONFIG(Host, BaseTcpPort);
            }
            catch
            {
                queue = null;
                throw;
            }
        }

        /// <summary>
        /// The field is cleared before disposing, so a repeated Disconnect does nothing.
        /// </summary>
        public override void Disconnect()
        {
            var q = queue;
            queue = null;
            q?.Dispose();
        }

        /// <summary>
        /// Returns the handle the queue allocates; CheckResourceHandle, FreeResource and the other
        /// members below forward the same way.
        /// </summary>
        public ulong AllocResource(int type, string tag, LicenseAllocatorIdentifier identifier) => queue.AllocResource(type, tag, identifier);

        public bool CheckResourceHandle(ulong handle) => queue.CheckResourceHandle(handle);

        public void DeregisterLicense(string serial) => queue.DeregisterLicense(serial);

        public void DisableAllocTimeout() => queue.DisableAllocTimeout();

        public void FreeResource(ulong handle) => queue.FreeResource(handle);

        public void FreeResourceTag(int type, string tag) => queue.FreeResourceTag(type, tag);

        public int GetAllocTimeout() => queue.GetAllocTimeout();

        public ILicenseFileInformation GetLicenseInfo(string serial, string language)
            => queue.GetLicenseInfo(serial, language);

        public string LicenseDecode(string hash) => queue.LicenseDecode(hash);

        public IEnumerable<string> ListHardwareIds() => queue.ListHardwareIds();

        public IEnumerable<string> ListLicenses() => queue.ListLicenses();

        public ILicenseFileInformation ProbeLicense(string language, string content)
            => queue.ProbeLicense(language, content);
        
        public string ReadLicense(string serial) => queue.ReadLicense(serial);

        public string RegisterLicense(string content) => queue.RegisterLicense(content);

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose() => Dispose(true);
    }
}
