/*
 * Answer to authUserPassword, which ServiceInstance creates with NO_ERROR on success or
 * LOGIN_FAILURE otherwise. Its data member stays an unassigned EmptyDataContainer.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "authUserPasswordResp")]
    class AuthUserPasswordResponse : RpcResponse
    {
        public AuthUserPasswordResponse()
        {
        }

        public AuthUserPasswordResponse(AuthUserPasswordRequest req, ErrorEnum error) 
            : base(req, error)
        {
        }

        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
}
