using System;

namespace com.selraren.registry
{
    /// <summary>
    /// The remote registry refused the credentials; it is the ServiceAPI exception, so a handler
    /// of either catches it.
    /// </summary>
    public class AuthenticationFailedException : ServiceAPI.AuthenticationFailedException
    {
        public AuthenticationFailedException() : base() { }
        public AuthenticationFailedException(string message) : base(message) { }
        public AuthenticationFailedException(string message, Exception inner) : base(message, inner) { }
    }
}
