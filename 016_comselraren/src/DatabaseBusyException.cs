using System;

namespace com.selraren {
    /// <summary>
    /// An exception that indicates that a database is busy, indicated by error 13
    /// by the gdbserver backend
    /// </summary>
    [global::System.Serializable]
    public class DatabaseBusyException : Exception {
        /// <summary>
        /// create a new exception
        /// </summary>
        public DatabaseBusyException() { }


        /// <summary>
        /// create a new exception with message
        /// </summary>
        /// <param name="message">message describing the exception</param>
        public DatabaseBusyException(string message) : base(message) { }


        /// <summary>
        /// create new exception copying an existing one
        /// </summary>
        /// <param name="message">message describing the exception</param>
        /// <param name="inner">copied Exception</param>
        public DatabaseBusyException(string message, Exception inner)
                : base(message, inner) { }


        /// <summary>
        /// create a new exception during deserialization
        /// </summary>
        /// <param name="info">information</param>
        /// <param name="context">streaming context</param>
        protected DatabaseBusyException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) { }
    }
}
