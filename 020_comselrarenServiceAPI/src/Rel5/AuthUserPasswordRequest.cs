/*
 * Password login request named authUserPassword. It carries user, password, host, extension and a
 * primaryLogin flag in one data object, and ServiceInstance reads the same shape on the server
 * side.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "authUserPasswordReq")]
    class AuthUserPasswordRequest : RpcRequest
    {
        public AuthUserPasswordRequest(string user, string password, string host, string extension, bool primaryLogin) 
            : base("authUserPassword")
        {
            // All five values travel in data. The handler on the server side takes host before
            // password, unlike this constructor's parameter order.
            Data = new DataContainer { User = user, Password = password, Host = host, Extension = extension, PrimaryLogin = primaryLogin };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }
    
        [DataContract(Name ="data")]
        internal class DataContainer
        {
            [DataMember(Name = "user")]
            public string User { get; set; }
            [DataMember(Name = "password")]
            public string Password { get; set; }
            [DataMember(Name = "host")]
            public string Host { get; set; }
            [DataMember(Name = "extension")]
            public string Extension { get; set; }
            [DataMember(Name = "primaryLogin")]
            public bool PrimaryLogin { get; set; }
        }
    }
}
