/*
 * Opens key-based login with an authRsaKey request that carries user and host in its data.
 * ServiceInstance answers it with an AuthRsaKeyChallenge, not a plain response.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "authRsaKeyReq")]
    class AuthRsaKeyRequest : RpcRequest
    {
        public AuthRsaKeyRequest(string user, string host) : base("authRsaKey")
        {
            Data = new DataContainer { User = user, Host = host };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }
    
        [DataContract(Name ="data")]
        internal class DataContainer
        {
            [DataMember(Name = "user")]
            public string User { get; set; }
            [DataMember(Name = "host")]
            public string Host { get; set; }
        }
    }
}
