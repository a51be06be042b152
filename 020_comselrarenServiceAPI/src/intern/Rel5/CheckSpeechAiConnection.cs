/*
 * Defines the wire format of the "checkSpeechAiConnection" RPC. The request carries host, port,
 * TLS options and an API key inside a nested "data" object. The response's "data" object
 * deserializes into a subclass of SpeechAiLicenseInfo, so callers can read the result as plain
 * license info.
 */
using System;
using com.selraren.ServiceAPI.Rel5;

namespace com.selraren.ServiceAPI.intern.Rel5
{
    #region Rpc implementation

    class CheckSpeechAiConnection
    {
        public CheckSpeechAiConnection()
        {

        }

    }


    [System.Runtime.Serialization.DataContract(Name = "checkSpeechAiConnectionReq")]
    class CheckSpeechAiConnectionRequest : RpcRequest
    {
        /// <summary>
        /// Passes the fixed RPC name to the RpcRequest base and puts every argument into the nested
        /// container, so they are serialized under "data".
        /// </summary>
        public CheckSpeechAiConnectionRequest(string host, int port, bool tls, bool strictCertificateCheck, string apiKey) :
            base("checkSpeechAiConnection")
        {
            Data = new DataContainer()
            {
                Host = host,
                Port = port,
                Tls = tls,
                StrictCertificateCheck = strictCertificateCheck,
                ApiKey = apiKey
            };
        }

        #region data definition

        /// <summary>
        /// Although this property is private, the DataMember attribute still makes the data
        /// contract serializer write it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "data")]
        DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "host")]
            public string Host { get; set; }    
            [System.Runtime.Serialization.DataMember(Name = "port")]
            public int Port { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "tls")]
            public bool Tls { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "strictCertificateCheck")]
            public bool StrictCertificateCheck { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "apiKey")]
            public string ApiKey { get; set; }
        }
        #endregion
    }

    [System.Runtime.Serialization.DataContract(Name = "checkSpeechAiConnectionResp")]
    class CheckSpeechAiConnectionResponse : RpcResponse
    {
        #region data definition

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        /// <summary>
        /// Derives from SpeechAiLicenseInfo and overrides each property only to attach its JSON
        /// name.
        /// </summary>
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer : SpeechAiLicenseInfo
        {
            [System.Runtime.Serialization.DataMember(Name = "serial")]
            public override string Serial { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "enable")]
            public override bool Enable { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "maxThreads")]
            public override int MaxThreads { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "allowGpu")]
            public override bool AllowGpu { get; set; }
            /// <summary>
            /// Because the type is nullable, an "expiry" that is null or absent in the response
            /// leaves Expiry null rather than a default date.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Name = "expiry")]
            public override DateTime? Expiry { get; set; }
        }
        #endregion
    }



    #endregion
}
