using System;
using System.Security.Cryptography;
using System.Text;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Log-in with an RSA key ("rsapubkey"): the server sends a challenge, and the reply is the
    /// base64 of the challenge's SHA-256 signature (PKCS#1 v1.5) made with the private key.
    /// </summary>
    public class RsaPubKeyCredential : ICredential
    {
        private readonly RSACryptoServiceProvider rsa;

        public RsaPubKeyCredential(string user, RSACryptoServiceProvider rsa)
        {
            User = user;
            this.rsa = rsa;
        }

        public CredentialType Type
        {
            get { return CredentialType.RsaPubKey; }
        }

        public string User { get; }

        public void Authenticate(SendCredentialDataDelegate sendAuthenticateParameterDelegate,
                                 ReceiveCredentialDataDelegate receivePubKeyChallengeDelegate,
                                 SendCredentialDataDelegate sendPubKeyResponseDelegate)
        {
            if (rsa == null)
                throw new AuthenticationFailedException("No key");
            sendAuthenticateParameterDelegate(new string[] { "rsapubkey", User });
            string challenge = receivePubKeyChallengeDelegate();
            sendPubKeyResponseDelegate(new string[] { SignChallenge(rsa, challenge) });
        }

        /// <summary>
        /// A new random challenge: 32 random bytes in base64.
        /// </summary>
        public static string GenChallenge()
        {
            byte[] bytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Checks a reply against the challenge with the user's public key (the server side).
        /// </summary>
        public static bool VerifyReply(RSA publicKey, string challenge, string reply)
        {
            try
            {
                return publicKey.VerifyData(Encoding.UTF8.GetBytes(challenge), Convert.FromBase64String(reply), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch
            {
                return false;
            }
        }

        private static string SignChallenge(RSA key, string challenge)
        {
            return Convert.ToBase64String(key.SignData(Encoding.UTF8.GetBytes(challenge), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        /// <summary>
        /// The key belongs to the caller and stays usable.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
