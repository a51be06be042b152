/*
 * Challenge message sent back for an authRsaKey request. It is built from that request, and its
 * data echoes the user and host and adds the challenge string that the peer must answer in its
 * reply.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "authRsaKeyChallenge")]
    class AuthRsaKeyChallenge : RpcChallenge
    {
        public AuthRsaKeyChallenge()
        {
        }

        public AuthRsaKeyChallenge(AuthRsaKeyRequest req, string user, string host, string challenge) 
            : base(req)
        {
            // ServiceInstance passes the value it keeps in sentChallenge, so the later reply is
            // checked against this same string.
            Data = new DataContainer { User = user, Host = host, Challenge = challenge };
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
            [DataMember(Name = "challenge")]
            public string Challenge { get; set; }
        }
    }
}
