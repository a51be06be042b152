/*
 * Exception type for audio player failures, offering the usual empty, message and
 * message-with-inner-exception constructors plus a protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren
{
    public class AudioPlayerException : Exception
    {
        public AudioPlayerException() { }
        public AudioPlayerException(string message) : base(message) { }
        public AudioPlayerException(string message, Exception inner) : base(message, inner) { }
        protected AudioPlayerException(
          SerializationInfo info,
          StreamingContext context) { }
    }
}
