/*
 * Challenge sent back for a request: it copies the request's version and id, and puts the
 * request's name under "chlng".
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "challenge")]
    internal class RpcChallenge : RpcMessage
    {
        public RpcChallenge()
        {
        }

        public RpcChallenge(RpcRequest req)
            : base(req.Version, req.Id)
        {
            Chlng = req.Req;
        }
    }
}
