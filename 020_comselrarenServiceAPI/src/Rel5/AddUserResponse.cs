/*
 * Answer to addUser; success or failure is read from the base error and result fields.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addUserResp")]
    internal class AddUserResponse : RpcResponse
    {
        /// <summary>
        /// Private, yet still bound to "data" by its DataMember attribute.
        /// </summary>
        [DataMember(Name = "data")]
        private EmptyDataContainer Data
        {
            get;
            set;
        }
    }
}
