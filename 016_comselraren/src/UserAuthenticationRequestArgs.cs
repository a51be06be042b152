using System;
using System.Threading;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    /// <summary>
    /// A host asks for credentials. A handler that answers later calls DelayingPostCredentials and
    /// then PostCredential (or Abort); the login thread waits until then.
    /// </summary>
    public class UserAuthenticationRequestArgs : EventArgs
    {
        private readonly ManualResetEvent answered = new ManualResetEvent(false);
        private bool delaying;

        public UserAuthenticationRequestArgs(string hostname)
        {
            Hostname = hostname;
        }

        public string Hostname { get; }

        public ICredential Credential { get; private set; }

        public void DelayingPostCredentials()
        {
            delaying = true;
        }

        public void PostCredential(ICredential credential)
        {
            Credential = credential;
            answered.Set();
        }

        public void Abort()
        {
            Credential = null;
            answered.Set();
        }

        /// <summary>
        /// The posted credential; waits for it when the handler delays. Null when aborted.
        /// </summary>
        internal ICredential WaitForCredential()
        {
            if (delaying)
            {
                answered.WaitOne();
            }
            return Credential;
        }
    }
}
