using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace com.selraren.ServiceAPI
{
    public class CertificateErrorArgs : EventArgs
    {
        /// <summary>
        /// These are the outcomes a certificate-error handler can choose, from rejecting once to
        /// trusting permanently.
        /// </summary>
        public enum Actions
        {
            Unknown,
            Reject,
            RejectThisTime,
            TrustThisTime,
            TrustThisSession,
            TrustAlways
        }


        /// <summary>
        /// Action starts as Unknown, so a handler that never sets it leaves the decision open.
        /// Every other property is read-only after construction.
        /// </summary>
        public CertificateErrorArgs(string hostName, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            Action = Actions.Unknown;
            HostName = hostName;
            Certificate = certificate;
            Chain = chain;
            SslPolicyErrors = sslPolicyErrors;
        }






        /// <summary>
        /// Name of the host.
        /// </summary>
        public string HostName { get; private set; }

        /// <summary>
        /// The certificate that could not be validated.
        /// </summary>
        public X509Certificate Certificate { get; private set; }

        /// <summary>
        /// Certificate chain information.
        /// </summary>
        public X509Chain Chain { get; private set; }

        /// <summary>
        /// Describes the different errors that occured during certificate validation.
        /// </summary>
        public SslPolicyErrors SslPolicyErrors { get; private set; }


        /// <summary>
        /// Used by the function you provide to set the certificate validation action.
        /// </summary>
        public Actions Action { get; set; }
    }
}
