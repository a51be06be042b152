/*
 * Reply carrying a single uid in its data. The uid is not nullable, so a missing value is read as
 * 0.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "matchCallResp")]
    class IdentifyCallResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }
    
        [DataContract(Name ="data")]
        internal class DataContainer
        {
            [DataMember(Name = "uid")]
            public ulong UID { get; set; }
        }
    }
}
