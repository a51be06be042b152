/*
 * An exception type with no added members; its public constructors hand any message and inner
 * exception directly to the Exception base class.
 */
using System;

namespace com.selraren.registry
{
    public class IllegalQuery : Exception
    {
        public IllegalQuery() : base() { }
        public IllegalQuery(string message) : base(message) { }
        public IllegalQuery(string message, Exception inner) : base(message, inner) { }
        protected IllegalQuery(System.Runtime.Serialization.SerializationInfo info,
                               System.Runtime.Serialization.StreamingContext context) { }
    }
}
