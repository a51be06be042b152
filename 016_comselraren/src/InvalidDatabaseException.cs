using System;

namespace com.selraren {
    /// <summary>
    /// An exception that indicates an non existing or invalid database has been requested.
    /// </summary>
    [global::System.Serializable]
    public class InvalidDatabaseException : Exception {
        /// <summary>
        /// create a new exception
        /// </summary>
        public InvalidDatabaseException() { }


        /// <summary>
        /// create a new exception with message
        /// </summary>
        /// <param name="message">message describing the exception</param>
        public InvalidDatabaseException(string message) : base(message) { }


        /// <summary>
        /// create new exception copying an existing one
        /// </summary>
        /// <param name="message">message describing the exception</param>
        /// <param name="inner">copied Exception</param>
        public InvalidDatabaseException(string message, Exception inner)
                : base(message, inner) { }


        /// <summary>
        /// create a new exception during deserialization
        /// </summary>
        /// <param name="info">information</param>
        /// <param name="context">streaming context</param>
        protected InvalidDatabaseException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) { }
    }
}
