/*
 * An exception type with no state of its own: the public constructors pass an optional message and
 * inner exception straight to Exception, and the protected constructor takes serialization info
 * and context.
 */
using System;

namespace com.selraren.registry
{
    public class CommunicationFailureException : Exception
    {
        public CommunicationFailureException() : base() { }
        public CommunicationFailureException(string message) : base(message) { }
        public CommunicationFailureException(string message, Exception inner) : base(message, inner) { }
        protected CommunicationFailureException(System.Runtime.Serialization.SerializationInfo info,
                                                System.Runtime.Serialization.StreamingContext context) { }
    }
}
