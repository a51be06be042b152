/*
 * Request named deleteGroup whose data object has one field, group, set from the given group name.
 * The method name is handed to the base RpcRequest.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "deleteGroupReq")]
    class DeleteGroupRequest : RpcRequest
    {
        public DeleteGroupRequest( string groupName) : base("deleteGroup")
        {
            Data = new DataContainer { Group = groupName };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "group")]
            public string Group { get; set; }
        }
    }
}
