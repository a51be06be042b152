/*
 * Declares the exception types the service API uses to report authentication, connection, protocol
 * and database failures. Each type derives directly from Exception and offers the usual
 * constructors: none, a message, a message with an inner exception, and a protected serialization
 * constructor. Two types carry extra data for the code that catches them.
 * IllegalConfigurationRequest may hold a protocol error code, and DatabaseSqlException always
 * holds an integer code and can repeat its message as ErrorText. ServiceClientFactory treats
 * AuthenticationFailedException specially so that its release fallback does not swallow it.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Denotes a failure to authenticate when interacting with the server.
    /// </summary>
    public class AuthenticationFailedException : Exception
    {
        public AuthenticationFailedException()
        {
        }

        public AuthenticationFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The inner exception becomes InnerException, so the lower-level failure that led to this
        /// one stays reachable by the caller.
        /// </summary>
        public AuthenticationFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected AuthenticationFailedException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes a connection failure.
    /// </summary>
    public class BrokenConnectionException : Exception
    {
        public BrokenConnectionException()
        {
        }

        public BrokenConnectionException(string message)
            : base(message)
        {
        }

        public BrokenConnectionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected BrokenConnectionException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes an operation on an already closed data stream.
    /// </summary>
    public class ConnectionClosedException : Exception
    {
        public ConnectionClosedException()
        {
        }

        public ConnectionClosedException(string message)
            : base(message)
        {
        }

        public ConnectionClosedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ConnectionClosedException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes a non-fatal error in the configuration service protocol for malformed requests.
    /// </summary>
    public class IllegalConfigurationRequest : Exception
    {
        /// <summary>
        /// Unlike its sibling exceptions, this type can carry a numeric code. The parameterless and
        /// message-only forms leave Error null.
        /// </summary>
        public IllegalConfigurationRequest()
        {
        }

        public IllegalConfigurationRequest(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Only this constructor sets Error, so callers should check HasValue before reading it.
        /// For example, new IllegalConfigurationRequest("bad key", 5) gives Message "bad key" and
        /// Error 5.
        /// </summary>
        public IllegalConfigurationRequest(string message, int error)
            : base(message)
        {
            Error = error;
        }

        public IllegalConfigurationRequest(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected IllegalConfigurationRequest(SerializationInfo info, StreamingContext context)
        {
        }


        /// <summary>
        /// Formation protocol specific error code, if any. Otherwise null.
        /// </summary>
        public int? Error { get; private set; }
    }

    /// <summary>
    /// Denotes an error in the network protocol for missing response.
    /// </summary>
    public class MissingDataException : Exception
    {
        public MissingDataException()
        {
        }

        public MissingDataException(string message)
            : base(message)
        {
        }

        public MissingDataException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected MissingDataException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes an invalid database.
    /// </summary>
    public class InvalidDatabaseException : Exception
    {
        public InvalidDatabaseException()
        {
        }

        public InvalidDatabaseException(string message)
            : base(message)
        {
        }

        public InvalidDatabaseException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidDatabaseException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes a busy database.
    /// </summary>
    public class DatabaseBusyException : Exception
    {
        public DatabaseBusyException()
        {
        }

        public DatabaseBusyException(string message)
            : base(message)
        {
        }

        public DatabaseBusyException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DatabaseBusyException(SerializationInfo info, StreamingContext context)
        {
        }
    }

    /// <summary>
    /// Denotes a SQL failure.
    /// </summary>
    public class DatabaseSqlException : Exception
    {
        /// <summary>
        /// With only a code, Message falls back to the default text that Exception supplies, and
        /// ErrorText stays null.
        /// </summary>
        public DatabaseSqlException(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public DatabaseSqlException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
            // ErrorText is a copy of the message, so it equals Message whenever a message was
            // given.
            ErrorText = message;
        }

        /// <summary>
        /// Works like the two-argument form and also keeps the causing exception as InnerException.
        /// </summary>
        public DatabaseSqlException(int errorCode, string message, Exception inner)
            : base(message, inner)
        {
            ErrorCode = errorCode;
            ErrorText = message;
        }

        protected DatabaseSqlException(SerializationInfo info, StreamingContext context)
        {
        }



        /// <summary>
        /// Every public constructor sets ErrorCode, so it is meaningful on any instance built
        /// through them.
        /// </summary>
        public int ErrorCode { get; private set; }
        /// <summary>
        /// Null when the instance was built from a code alone; otherwise it is the same string as
        /// Message.
        /// </summary>
        public string ErrorText { get; private set; }

    }
}
