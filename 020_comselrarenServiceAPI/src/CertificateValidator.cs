/*
 * Supplies a TLS validation callback for one host name and turns certificate errors into a trust
 * decision. Validate tries the cheap passes first: no policy errors, then the local host, then the
 * session set, then the user store. Only after all of these fail does it ask the handler. The
 * handler's action can record trust in the session set or the store, so the same certificate
 * passes earlier on later checks.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Checks the server certificate of one host. A certificate without errors passes; so does
    /// any certificate of the local host unless checkLocalHost is set, and one the user trusted
    /// before (this session, or always: kept in the current user's "selraren" certificate store).
    /// Otherwise the handler decides through CertificateErrorArgs.Action.
    /// </summary>
    public class CertificateValidator : ICertificateValidator
    {
        private const string TrustedStoreName = "selraren";
        /// <summary>
        /// Static, so session trust is shared by every validator in the process. It applies only to
        /// the same host name, and entries are never removed.
        /// </summary>
        private static readonly HashSet<string> trustedThisSession = new HashSet<string>();

        private readonly string hostName;
        private readonly CertificateErrorHandler certificateErrorHandler;
        private readonly bool checkLocalHost;

        public CertificateValidator(string hostName, CertificateErrorHandler certificateErrorHandler, bool checkLocalHost)
        {
            this.hostName = hostName;
            this.certificateErrorHandler = certificateErrorHandler;
            this.checkLocalHost = checkLocalHost;
        }

        public RemoteCertificateValidationCallback RemoteCertificateValidationCallback
        {
            // The delegate is bound to this instance, so the host checked is the one given to the
            // constructor; sender is ignored.
            get { return Validate; }
        }

        private bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            // With checkLocalHost false, a null or empty host name counts as local too and passes.
            if (!checkLocalHost && IsLocalHost(hostName))
                return true;
            // An error with no certificate is refused without asking the handler, since there is
            // nothing to hash or show.
            if (certificate == null)
                return false;

            // Example: host "srv" and a certificate with hash string H give the key "srv/H", so
            // the same certificate from another host name is a different key.
            string key = hostName + "/" + certificate.GetCertHashString();
            lock (trustedThisSession)
            {
                if (trustedThisSession.Contains(key))
                    return true;
            }
            if (IsTrustedAlways(certificate))
                return true;

            var e = new CertificateErrorArgs(hostName, certificate, chain, sslPolicyErrors);
            // With no handler the call is skipped, and the switch decides on the Action the
            // arguments were created with.
            certificateErrorHandler?.Invoke(e);
            switch (e.Action)
            {
                // Trusts this connection only; nothing is recorded, so the next connection asks
                // again.
                case CertificateErrorArgs.Actions.TrustThisTime:
                    return true;
                case CertificateErrorArgs.Actions.TrustThisSession:
                    lock (trustedThisSession)
                    {
                        trustedThisSession.Add(key);
                    }
                    return true;
                // TrustAlways swallows failures, so a certificate that could not be stored still
                // passes now but is asked about again later.
                case CertificateErrorArgs.Actions.TrustAlways:
                    TrustAlways(certificate);
                    return true;
                // Any other action refuses the certificate.
                default:
                    return false;
            }
        }

        private static bool IsLocalHost(string host)
        {
            // Only the literal "localhost" and loopback address literals count. No name lookup is
            // made, so a host name that resolves to a loopback address does not count.
            if (string.IsNullOrEmpty(host) || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            IPAddress address;
            return IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address);
        }

        private static bool IsTrustedAlways(X509Certificate certificate)
        {
            try
            {
                using (var store = new X509Store(TrustedStoreName, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadOnly);
                    // Matches by thumbprint alone, so a stored certificate passes for any host
                    // name, unlike the session set. validOnly false finds it even though it failed
                    // validation.
                    return store.Certificates.Find(X509FindType.FindByThumbprint, certificate.GetCertHashString(), false).Count > 0;
                }
            }
            catch
            {
                // Any failure opening or searching the store counts as not trusted.
                return false;
            }
        }

        private static void TrustAlways(X509Certificate certificate)
        {
            try
            {
                using (var store = new X509Store(TrustedStoreName, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadWrite);
                    store.Add(new X509Certificate2(certificate));
                }
            }
            catch
            {
            }
        }
    }
}
