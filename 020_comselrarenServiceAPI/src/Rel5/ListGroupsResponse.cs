/*
 * Response to listGroups, carrying the group names as a string array under data.groups.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "listGroupsResp")]
    internal class ListGroupsResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data
        {
            get;
            set;
        }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// Names come straight from the JSON array; nothing here sorts them or removes
            /// duplicates.
            /// </summary>
            [DataMember(Name = "groups")]
            public string[] Groups
            {
                get;
                set;
            }
        }
    }
}
