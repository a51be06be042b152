/*
 * Declares an Exception subclass that adds no members of its own, so callers can catch this case
 * apart from other exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
    public class WrongDatabaseVersionException : Exception
    {
        public WrongDatabaseVersionException()
        {
        }

        public WrongDatabaseVersionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps inner reachable through InnerException when this error wraps a lower-level
        /// failure.
        /// </summary>
        public WrongDatabaseVersionException(string message, Exception inner) : base(message, inner)
        {
        }

        protected WrongDatabaseVersionException(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
