/*
 * Outgoing request envelope: the constructor fixes version "1.0", takes a new id from IdGenerator
 * and names the call through Req.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "request")]
    internal class RpcRequest : RpcMessage
    {
        public RpcRequest()
        {
        }

        public RpcRequest(string req)
            : base("1.0", IdGenerator.NewId())
        {
            Req = req;
        }
    }
}
