/*
 * Event data carrying the host name for which authentication is required.
 */
using System;

namespace com.selraren.login
{
    public class AuthenticationRequiredEventArgs : EventArgs
    {
        public AuthenticationRequiredEventArgs(string hostname)
        {
            Hostname = hostname;
        }

        public string Hostname { get; private set; }
    }
}
