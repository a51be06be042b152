/*
 * Request for the call "listGroups" with no payload of its own, so only the base envelope carries
 * meaning.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "listGroupsReq")]
    internal class ListGroupsRequest : RpcRequest
    {
        public ListGroupsRequest()
            : base("listGroups")
        {
        }

        [DataMember(Name = "data")]
        public EmptyDataContainer Data
        {
            get;
            set;
        }
    }
}
