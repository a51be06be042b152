/*
 * Reply to addInfo. Its data field reuses the LineStateDataContainer shape that eventLineState
 * events carry.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addInfoResp")]
    class AddInfoResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public LineStateDataContainer Data{ get; set; }
    }
}
