/*
 * Response to user deletion with no payload. Its data member is an unassigned EmptyDataContainer.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "deleteUserResp")]
    class DeleteUserResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
}
