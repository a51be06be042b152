/*
 * Response envelope with an error code and result text. Each constructor copies the Version and Id
 * of the message it answers, so the receiver can match the answer by id.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "response")]
    internal class RpcResponse : RpcMessage
    {
        public RpcResponse()
        {
        }

        /// <summary>
        /// Used for a message that is not a typed request, so the name is always fixed to
        /// "responseError".
        /// </summary>
        public RpcResponse(RpcMessage msg, ErrorEnum error = ErrorEnum.NO_ERROR)
            : base(msg.Version, msg.Id)
        {
            Rsp = "responseError";
            Error = (int)error;
            Result = error.ToDescriptionString();
        }

        /// <summary>
        /// Echoes the request's name; answering "addUser" gives rsp "addUser". Result becomes the
        /// error's Description text, or empty when it has none.
        /// </summary>
        public RpcResponse(RpcRequest req, ErrorEnum error = ErrorEnum.NO_ERROR)
            : base(req.Version, req.Id)
        {
            Rsp = req.Req;
            Error = (int)error;
            Result = error.ToDescriptionString();
        }

        /// <summary>
        /// Same as above, but the name comes from the reply's Rply.
        /// </summary>
        public RpcResponse(RpcReply rply, ErrorEnum error = ErrorEnum.NO_ERROR)
            : base(rply.Version, rply.Id)
        {
            Rsp = rply.Rply;
            Error = (int)error;
            Result = error.ToDescriptionString();
        }

        [DataMember(Name = "error")]
        public int? Error
        {
            get;
            set;
        }

        [DataMember(Name = "result")]
        public string Result
        {
            get;
            set;
        }
    }
}
