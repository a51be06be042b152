/*
 * Reply to a challenge: it echoes the challenge's version and id, moves its "chlng" name to
 * "rply", and adds an error code with its description text.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "reply")]
    internal class RpcReply : RpcMessage
    {
        public RpcReply()
        {
        }

        public RpcReply(RpcChallenge challenge, ErrorEnum error = ErrorEnum.NO_ERROR)
            : base(challenge.Version, challenge.Id)
        {
            Rply = challenge.Chlng;
            Error = (int)error;
            Result = error.ToDescriptionString();
        }

        /// <summary>
        /// Nullable, so a reply can hold no error value at all; the constructor here always fills
        /// it.
        /// </summary>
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
