/*
 * Response to a legacy configuration call whose whole payload is one text string, nested as
 * data.output.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "legacyConfigResp")]
    internal class LegacyConfigResponse : RpcResponse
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
            /// Holds the service's text output as received, with no parsing on this side.
            /// </summary>
            [DataMember(Name = "output")]
            public string Output
            {
                get;
                set;
            }
        }
    }
}
