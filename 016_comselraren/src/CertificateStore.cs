using System;
using System.Security.Cryptography.X509Certificates;

namespace com.selraren
{
    /// <summary>
    /// The server certificates the user chose to trust always (kept by the ServiceAPI's
    /// CertificateValidator in the current user's "selraren" certificate store).
    /// </summary>
    public static class CertificateStore
    {
        private const string TrustedStoreName = "selraren";

        public static void Clear()
        {
            using (var store = new X509Store(TrustedStoreName, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.RemoveRange(store.Certificates);
            }
        }
    }
}
