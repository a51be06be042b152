/*
 * An exception type with the usual constructors (none, a message, or a message with an inner
 * exception), which pass their arguments to Exception, plus a protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
    public class AudioPlayerException : Exception
    {
        public AudioPlayerException()
        {
        }

        public AudioPlayerException(string message) : base(message)
        {
        }

        public AudioPlayerException(string message, Exception inner) : base(message, inner)
        {
        }

        protected AudioPlayerException(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
