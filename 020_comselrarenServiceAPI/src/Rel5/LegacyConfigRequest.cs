/*
 * Request named legacyConfig that sends one command-line string unchanged under data.cmdLine.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "legacyConfigReq")]
    class LegacyConfigRequest : RpcRequest
    {
        public LegacyConfigRequest( string cmdLine) : base("legacyConfig")
        {
            Data = new DataContainer { CmdLine = cmdLine };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "cmdLine")]
            public string CmdLine { get; set; }
        }
    }
}
