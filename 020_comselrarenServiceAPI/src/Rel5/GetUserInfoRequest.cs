/*
 * Request named getUserInfo with no parameters. Its data member is an unassigned
 * EmptyDataContainer.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "getUserInfoReq")]
    class GetUserInfoRequest : RpcRequest
    {
        public GetUserInfoRequest()
            : base("getUserInfo")
        {
        }

        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
}
