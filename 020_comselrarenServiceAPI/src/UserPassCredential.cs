using System.Security;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Log-in with user name and password ("userpass"): the parameters are the user, the password,
    /// the workplace extension (none unless set) and whether this is the primary log-in.
    /// </summary>
    public class UserPassCredential : ICredential
    {
        public UserPassCredential(string user, SecureString securePassword)
        {
            User = user;
            SecurePassword = securePassword;
        }

        public CredentialType Type
        {
            get { return CredentialType.UserPass; }
        }

        public string User { get; }

        public SecureString SecurePassword { get; }

        public string Extension { get; set; }

        public void Authenticate(SendCredentialDataDelegate sendAuthenticateParameterDelegate,
                                 ReceiveCredentialDataDelegate receivePubKeyChallengeDelegate,
                                 SendCredentialDataDelegate sendPubKeyResponseDelegate)
        {
            sendAuthenticateParameterDelegate(new string[] { "userpass", User, SecureStringHelper.CreateString(SecurePassword) ?? "", Extension ?? "", bool.TrueString });
        }

        /// <summary>
        /// The password belongs to the caller and stays usable.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
