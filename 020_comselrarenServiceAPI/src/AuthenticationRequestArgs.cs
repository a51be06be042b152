using System;

namespace com.selraren.ServiceAPI
{
    public class AuthenticationRequestArgs : EventArgs
    {
        /// <summary>
        /// Hostname is fixed at construction; the handler fills Credential, which stays null unless
        /// set.
        /// </summary>
        public AuthenticationRequestArgs(string hostname)
        {
            Hostname = hostname;
        }


        /// <summary>
        /// Name of the host for which the authentication is required.
        /// </summary>
        public string Hostname { get; private set; }


        /// <summary>
        /// Provides or receives the user credential.
        /// </summary>
        public ICredential Credential { get; set; }
    }
}
