using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// The client's answer to an AuthRsaKeyChallenge: same name and id as the challenge, with the
    /// user and host it named and the signed challenge.
    /// </summary>
    [DataContract(Name = "authRsaKeyRply")]
    class AuthRsaKeyReply : RpcReply
    {
        public AuthRsaKeyReply()
        {
        }

        public AuthRsaKeyReply(AuthRsaKeyChallenge challenge, string reply)
            : base(challenge)
        {
            Data = new DataContainer { User = challenge.Data?.User, Host = challenge.Data?.Host, Reply = reply };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "user")]
            public string User { get; set; }
            [DataMember(Name = "host")]
            public string Host { get; set; }
            [DataMember(Name = "reply")]
            public string Reply { get; set; }
        }
    }
}
