using System;

namespace com.selraren {
    /// <summary>
    /// An exception that indicates a closed database connection.
    /// </summary>
    [global::System.Serializable]
    public class DatabaseClosedException : Exception {
        /// <summary>
        /// create a new exception
        /// </summary>
        public DatabaseClosedException() { }


        /// <summary>
        /// create a new exception with message
        /// </summary>
        /// <param name="message">message describing the exception</param>
        public DatabaseClosedException(string message) : base(message) { }


        /// <summary>
        /// create new exception copying an existing one
        /// </summary>
        /// <param name="message">message describing the exception</param>
        /// <param name="inner">copied Exception</param>
        public DatabaseClosedException(string message, Exception inner)
                : base(message, inner) { }


        /// <summary>
        /// create a new exception during deserialization
        /// </summary>
        /// <param name="info">information</param>
        /// <param name="context">streaming context</param>
        protected DatabaseClosedException(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) { }
    }
}
