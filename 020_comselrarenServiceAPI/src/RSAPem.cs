using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace com.selraren
{
    /// <summary>
    /// RSA keys in PEM text: private keys (PKCS#1 "RSA PRIVATE KEY", optionally encrypted with a
    /// passphrase, or PKCS#8) and public keys ("PUBLIC KEY").
    /// </summary>
    public static class RSAPem
    {
        private class PasswordFinder : IPasswordFinder
        {
            private readonly string passphrase;

            public PasswordFinder(string passphrase)
            {
                this.passphrase = passphrase;
            }

            public char[] GetPassword()
            {
                return (passphrase ?? "").ToCharArray();
            }
        }

        /// <summary>
        /// The key in the PEM text; passphrase is used when the key is encrypted. A public key
        /// gives a provider with the public part only.
        /// </summary>
        public static RSACryptoServiceProvider FromPem(string pem, string passphrase)
        {
            object pemObject;
            using (var reader = new StringReader(pem))
            {
                pemObject = new PemReader(reader, new PasswordFinder(passphrase)).ReadObject();
            }
            if (pemObject is AsymmetricCipherKeyPair keyPair)
                pemObject = keyPair.Private;

            RSAParameters parameters;
            if (pemObject is RsaPrivateCrtKeyParameters privateKey)
                parameters = DotNetUtilities.ToRSAParameters(privateKey);
            else if (pemObject is RsaKeyParameters publicKey)
                parameters = DotNetUtilities.ToRSAParameters(publicKey);
            else
                throw new CryptographicException("no RSA key in PEM");

            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(parameters);
            return rsa;
        }

        /// <summary>
        /// Writes the private key as PEM, encrypted with the passphrase (AES-256-CBC), or in clear
        /// when the passphrase is null.
        /// </summary>
        public static void ToPem(RSACryptoServiceProvider rsa, string passphrase, TextWriter writer)
        {
            var keyPair = DotNetUtilities.GetRsaKeyPair(rsa);
            var pemWriter = new PemWriter(writer);
            if (passphrase == null)
                pemWriter.WriteObject(keyPair.Private);
            else
                pemWriter.WriteObject(keyPair.Private, "AES-256-CBC", passphrase.ToCharArray(), new SecureRandom());
            pemWriter.Writer.Flush();
        }

        /// <summary>
        /// Writes the public part of the key as PEM ("PUBLIC KEY").
        /// </summary>
        public static void ToPublicPem(RSACryptoServiceProvider rsa, TextWriter writer)
        {
            var pemWriter = new PemWriter(writer);
            pemWriter.WriteObject(DotNetUtilities.GetRsaPublicKey(rsa));
            pemWriter.Writer.Flush();
        }
    }
}
