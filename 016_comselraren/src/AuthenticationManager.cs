using System;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// Answers the services' credential requests through a UserAuthenticationRequestHandler, and
    /// keeps credentials per host and user: for the session in memory, persistently in the
    /// credential store.
    /// </summary>
    public class AuthenticationManager
    {
        private static CredentialCache cache = new CredentialCache();
        private static readonly CredentialStore store = new CredentialStore();

        private readonly UserAuthenticationRequestHandler userAuthenticationRequestHandler;

        public AuthenticationManager(UserAuthenticationRequestHandler userAuthenticationRequestHandler = null, string extension = null)
        {
            this.userAuthenticationRequestHandler = userAuthenticationRequestHandler;
            Extension = extension;
        }

        /// <summary>
        /// The workplace extension given for the log-ins of this manager.
        /// </summary>
        public string Extension { get; }

        /// <summary>
        /// For the service clients: asks the user handler and waits for its answer.
        /// </summary>
        public AuthenticationRequestHandler AuthenticationRequestHandler => OnAuthenticationRequest;

        private void OnAuthenticationRequest(AuthenticationRequestArgs e)
        {
            if (userAuthenticationRequestHandler != null)
            {
                var request = new UserAuthenticationRequestArgs(e.Hostname);
                userAuthenticationRequestHandler(request);
                e.Credential = WithExtension(request.WaitForCredential());
            }
        }

        /// <summary>
        /// The credential kept for user at hostname: the session's, else the stored one; null when
        /// there is none.
        /// </summary>
        public ICredential SuggestCredential(string hostname, string user, CredentialType type)
        {
            if (hostname == null || user == null)
            {
                return null;
            }
            return WithExtension(cache.Get(hostname, user, type) ?? store.Get(hostname, user, type));
        }

        /// <summary>
        /// A user/password log-in carries the workplace extension of this manager.
        /// </summary>
        private ICredential WithExtension(ICredential credential)
        {
            if (credential is UserPassCredential userPass && Extension != null)
            {
                userPass.Extension = Extension;
            }
            return credential;
        }

        public void UpdateStoredCredential(string hostname, ICredential credential, bool persistent)
        {
            cache.Add(hostname, credential);
            if (persistent)
            {
                store.Add(hostname, credential);
            }
            else
            {
                store.Remove(hostname, credential.User, credential.Type);
            }
        }

        /// <summary>
        /// Removes the stored credential of user at hostname, and with fromSession also the
        /// session's.
        /// </summary>
        public void RemoveStoredCredential(string hostname, string user, CredentialType type = CredentialType.UserPass, bool fromSession = true)
        {
            store.Remove(hostname, user, type);
            if (fromSession)
            {
                cache.Remove(hostname, user, type);
            }
        }

        /// <summary>
        /// Forgets the credentials of the session.
        /// </summary>
        public static void ClearCache()
        {
            CredentialCache old = cache;
            cache = new CredentialCache();
            old.Dispose();
        }
    }
}
