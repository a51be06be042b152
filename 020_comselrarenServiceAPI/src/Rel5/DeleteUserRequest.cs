/*
 * Request named deleteUser whose data object has one field, user, set from the given user name.
 * The method name is handed to the base RpcRequest.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "deleteUserReq")]
    class DeleteUserRequest : RpcRequest
    {
        public DeleteUserRequest( string userName) : base("deleteUser")
        {
            Data = new DataContainer { User = userName };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "user")]
            public string User { get; set; }
        }
    }
}
