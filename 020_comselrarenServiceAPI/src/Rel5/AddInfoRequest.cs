/*
 * Builds the addInfo request: the method name goes to the base RpcRequest, and a nested data
 * object carries the uid and the ext string array under the wire keys uid and ext.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addInfoReq")]
    class AddInfoRequest : RpcRequest
    {
        public AddInfoRequest(ulong uid, string[] ext)
            : base("addInfo")
        {
            Data = new DataContainer { UID = uid, Ext = ext };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }
    
        [DataContract(Name ="data")]
        internal class DataContainer
        {
            [DataMember(Name = "uid")]
            public ulong UID { get; set; }

            [DataMember(Name = "ext")]
            public string[] Ext { get; set; }
        }
    }
}
