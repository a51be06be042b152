/*
 * Base JSON envelope shared by all RPC messages: a version "v", a numeric "id", and a message name
 * placed under one of five keys that depends on the kind. All five key properties read and write
 * one shared pair, MessageName and MessageType. Setting one key therefore switches the kind, and
 * the getters of the other four then return null. ServiceClient deserializes every incoming text
 * frame as this base type only to read Id, before any handler parses it as its concrete type.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "message")]
    internal class RpcMessage
    {
        /// <summary>
        /// Numeric codes carried in the "error" field of responses and replies. The fixed numbers
        /// are the wire values. When a response or reply is built here, the Description text
        /// becomes its Result through ToDescriptionString.
        /// </summary>
        public enum ErrorEnum
        {
            [Description("no error")]
            NO_ERROR = 0,
            [Description("illegal argument count")]
            ILLEGAL_ARGC = 1,
            [Description("no database in use")]
            NO_DATABASE = 2,
            [Description("UID not in table")]
            NO_UID = 3,
            [Description("file not found")]
            FILE_NOT_FOUND = 4,
            [Description("can not open database")]
            DB_OPEN_FAILED = 5,
            [Description("illegal SHOW command")]
            ILLEGAL_SHOW = 6,
            [Description("illegal SQL command")]
            EXEC_FAILED = 7,
            [Description("illegal FILE command")]
            ILLEGAL_FILE = 8,
            [Description("socket closed")]
            SOCKET_CLOSED = 9,
            [Description("out of memory")]
            OUT_OF_MEM = 10,
            [Description("illegal number")]
            ILLEGAL_NUMBER = 11,
            [Description("operation not valid in this mode")]
            WRONG_MODE = 12,
            [Description("SQL command to long")]
            LINE_SIZE = 13,
            [Description("database busy")]
            DB_BUSY = 14,
            [Description("illegal argument")]
            ILLEGAL_ARGUMENT = 15,
            [Description("internal error")]
            INTERNAL_ERROR = 16,
            [Description("login failed")]
            LOGIN_FAILURE = 17,
            [Description("not authenticated")]
            NOT_AUTHENTICATED = 18,
            [Description("could not connect to recS")]
            RECS_CONNECTION_FAILED = 19,
            [Description("not implemented")]
            NOT_IMPLEMENTED = 20,
            [Description("request not a JSON object")]
            REQ_NOT_A_JSON_OBJECT = 21,
            [Description("request ID not a number")]
            REQ_ID_NOT_A_NUMBER = 22,
            [Description("request type not a string")]
            REQ_TYPE_NOT_A_STRING = 23,
            [Description("request data not an object")]
            REQ_DATA_NOT_AN_OBJECT = 24,
            [Description("request version mismatch")]
            REQ_VERSION_MISMATCH = 25,
            [Description("request version not a string")]
            REQ_VERSION_NOT_A_STRING = 26,
            [Description("call not found")]
            CALL_NOT_FOUND = 27,
            [Description("many calls found")]
            MANY_CALLS_FOUND = 28,
            [Description("invalid user")]
            INVALID_USER = 29,
            [Description("invalid group")]
            INVALID_GROUP = 30,
            [Description("operation not supported")]
            OPERATION_NOT_SUPPORTED = 31,
            [Description("invalid SSL certificate")]
            INVALID_SSL_CERTIFICATE = 32,
            [Description("invalid private SSL key")]
            INVALID_PRIVATE_SSL_KEY = 33,
            [Description("permission denied")]
            PERMISSION_DENIED = 34,
        }

        /// <summary>
        /// Invalid is the starting kind, and the kind again after any key property is set to null.
        /// </summary>
        public enum MessageTypeEnum
        {
            Invalid,
            Request,
            Response,
            Challenge,
            Reply,
            Event
        }

        /// <summary>
        /// Version stays empty and Id zero until a derived constructor or a property assignment
        /// sets them.
        /// </summary>
        public RpcMessage()
        {
            Version = "";
            Id = 0;
        }

        public RpcMessage(string version, uint id)
        {
            Version = version;
            Id = id;
        }

        [DataMember(Name = "v")]
        public string Version
        {
            get;
            set;
        }

        [DataMember(Name = "id")]
        public uint Id
        {
            get;
            set;
        }

        /// <summary>
        /// The getter returns the name only while the kind is Request, and null otherwise. With
        /// EmitDefaultValue false, the null keys are marked to be left out. For example, after Req
        /// = "addUser" only "req" holds a value, and Rsp returns null.
        /// </summary>
        [DataMember(Name = "req", EmitDefaultValue = false)]
        public string Req
        {
            get 
            {
                if (MessageType != MessageTypeEnum.Request)
                {
                    return null;
                }
                return MessageName;
            }
            // Any assignment replaces the shared name. A null value also resets the kind to
            // Invalid, even when another kind was set: after Rsp = "x" then Req = null,
            // MessageType is Invalid and Rsp returns null.
            set 
            {
                MessageName = value;
                MessageType = value == null ? MessageTypeEnum.Invalid : MessageTypeEnum.Request;
            }
        }

        /// <summary>
        /// Same pattern for challenges; RpcChallenge fills it from the request's Req.
        /// </summary>
        [DataMember(Name = "chlng", EmitDefaultValue = false)]
        public string Chlng
        {
            get
            {
                if (MessageType != MessageTypeEnum.Challenge)
                {
                    return null;
                }
                return MessageName;
            }
            set
            {
                MessageName = value;
                MessageType = value == null ? MessageTypeEnum.Invalid : MessageTypeEnum.Challenge;
            }
        }

        /// <summary>
        /// Same pattern for responses; RpcResponse sets it from the answered request or reply, or
        /// to "responseError".
        /// </summary>
        [DataMember(Name = "rsp", EmitDefaultValue = false)]
        public string Rsp
        {
            get
            {
                if (MessageType != MessageTypeEnum.Response)
                {
                    return null;
                }
                return MessageName;
            }
            set
            {
                MessageName = value;
                MessageType = value == null ? MessageTypeEnum.Invalid : MessageTypeEnum.Response;
            }
        }


        /// <summary>
        /// Same pattern for replies; RpcReply copies it from the challenge's Chlng.
        /// </summary>
        [DataMember(Name = "rply", EmitDefaultValue = false)]
        public string Rply
        {
            get
            {
                if (MessageType != MessageTypeEnum.Reply)
                {
                    return null;
                }
                return MessageName;
            }
            set
            {
                MessageName = value;
                MessageType = value == null ? MessageTypeEnum.Invalid : MessageTypeEnum.Reply;
            }
        }


        /// <summary>
        /// Same pattern for events.
        /// </summary>
        [DataMember(Name = "evt", EmitDefaultValue = false)]
        public string Evt
        {
            get
            {
                if (MessageType != MessageTypeEnum.Event)
                {
                    return null;
                }
                return MessageName;
            }
            set
            {
                MessageName = value;
                MessageType = value == null ? MessageTypeEnum.Invalid : MessageTypeEnum.Event;
            }
        }

        /// <summary>
        /// Not a DataMember, so it is never serialized. Outside code changes it only through the
        /// five key properties.
        /// </summary>
        public MessageTypeEnum MessageType
        {
            get;
            protected set;
        }

        /// <summary>
        /// The shared name behind all five keys; it is meaningful only together with MessageType.
        /// </summary>
        public string MessageName
        {
            get;
            protected set;
        }

    }
}
