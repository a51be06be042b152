/*
 * Final answer of key-based login, built from the peer's AuthRsaKeyReply with NO_ERROR or
 * LOGIN_FAILURE. Its data member is an EmptyDataContainer that is never assigned here.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "authRsaKeyResp")]
    class AuthRsaKeyResponse : RpcResponse
    {
        public AuthRsaKeyResponse()
        {
        }

        public AuthRsaKeyResponse(AuthRsaKeyReply rply, ErrorEnum error)
            : base(rply, error)
        {
        }

        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
}
