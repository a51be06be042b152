/*
 * Answer to updateUser; success or failure is read from the base error and result fields.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "updateUserResp")]
    internal class UpdateUserResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data
        {
            get;
            set;
        }
    }
}
