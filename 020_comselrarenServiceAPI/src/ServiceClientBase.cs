/*
 * Holds the connection settings shared by the Rel4 and Rel5 service clients, and wraps the
 * caller's certificate check so that the server certificate is captured during validation. The
 * constructor keeps the caller's callback private and exposes a trampoline as
 * RemoteCertificateValidationCallback. Code that hands that property to the TLS layer therefore
 * records ServerCertificate before the caller's decision is taken. Subclasses implement Connect
 * and Disconnect, and ServiceClientFactory calls Connect immediately after construction.
 */
using System.IO;
using System.Net.Security;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

namespace com.selraren.ServiceAPI
{
    internal abstract class ServiceClientBase
    {
        private RemoteCertificateValidationCallback remoteCertificateValidationCallback;


        public ServiceClientBase(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
        {
            Host = host;
            BaseTcpPort = baseTcpPort;
            this.remoteCertificateValidationCallback = remoteCertificateValidationCallback;
            // The trampoline reads the private field on every call, so the field must be assigned
            // first. The public property is get-only, so this constructor is the only place it is
            // set.
            RemoteCertificateValidationCallback = RemoteCertificationCallbackTrampoline;
            AuthenticationRequestHandler = authenticationRequestHandler;
            GivenCredential = credential;
        }


        public string Host { get; }
        public int BaseTcpPort { get; }
        public RemoteCertificateValidationCallback RemoteCertificateValidationCallback { get; }
        public X509Certificate ServerCertificate { get; private set; }
        public AuthenticationRequestHandler AuthenticationRequestHandler { get; }
        protected ICredential GivenCredential { get; }


        public abstract void Connect();
        public abstract void Disconnect();

        /// <summary>
        /// Unless path names an existing file, this tries Directory.CreateDirectory up to ten
        /// times. It sleeps 100 ms after each failed attempt and stops at the first success. When
        /// all ten attempts fail, it returns without throwing.
        /// </summary>
        protected static void MkdirIfNotExist(string path)
        {
            FileInfo fileInfo = new FileInfo(path);

            if (!fileInfo.Exists)
            {
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        Directory.CreateDirectory(path);
                    }
                    catch
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    break;
                }
            }
        }


        private bool RemoteCertificationCallbackTrampoline(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // ServerCertificate is rebuilt from the raw bytes as a new object. An X509Certificate2
            // input is rebuilt as the same type, so its extended members remain available.
            X509Certificate2 certificate2 = certificate as X509Certificate2;

            if (certificate2 != null)
                ServerCertificate = new X509Certificate2(certificate2.RawData);
            else
                ServerCertificate = new X509Certificate(certificate.GetRawCertData());

            // With no caller callback, only a certificate with no policy errors at all is
            // accepted.
            if (remoteCertificateValidationCallback == null)
                return sslPolicyErrors == SslPolicyErrors.None;

            return remoteCertificateValidationCallback(sender, certificate, chain, sslPolicyErrors);
        }
    }
}
