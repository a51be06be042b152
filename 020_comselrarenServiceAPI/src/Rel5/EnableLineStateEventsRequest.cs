/*
 * Request named enableLineStateEvents. Its data object holds a single boolean, sent under the key
 * enable, taken unchanged from the constructor argument.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "enableLineStateEventsReq")]
    class EnableLineStateEventsRequest : RpcRequest
    {
        public EnableLineStateEventsRequest(bool enable) : base("enableLineStateEvents")
        {
            Data = new DataContainer { Enable = enable };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "enable")]
            public bool Enable { get; set; }
        }
    }
}
