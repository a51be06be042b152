/*
 * Reply to getUserInfo. Its data maps JSON keys onto overridden UserInfo properties, so callers
 * can read it through the UserInfo base type.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "getUserInfoResp")]
    class GetUserInfoResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer : UserInfo
        {
            [DataMember(Name = "user")]
            public override string User { get; set; }
            [DataMember(Name = "displayName")]
            public override string DisplayName { get; set; }
            [DataMember(Name = "changePassword")]
            public override bool ChangePassword { get; set; }
            [DataMember(Name = "group")]
            public override string Group { get; set; }
            /// <summary>
            /// groupPermissions is deserialized into this private property and exposed read-only
            /// through the public override on the next line.
            /// </summary>
            [DataMember(Name = "groupPermissions")]
            private GroupPermissions GroupPermissionsImpl { get; set; }
            public override ServiceAPI.GroupPermissions GroupPermissions { get { return GroupPermissionsImpl; } }
            [DataMember(Name = "phone")]
            public override string Phone { get; set; }
            [DataMember(Name = "email")]
            public override string EMail { get; set; }
            public override AuthenticationModeEnum AuthMode { get; set; }
            /// <summary>
            /// AuthMode itself has no DataMember, so authMode travels only through this text form.
            /// The getter lowercases the enum name. The setter uppercases the first letter and
            /// parses, so "xyz" is looked up as Xyz. An empty string fails at value[0], and an
            /// unknown name makes Enum.Parse throw.
            /// </summary>
            [DataMember(Name = "authMode")]
            private string AuthModeString
            {
                get
                {
                    return AuthMode.ToString().ToLower();
                }
                set
                {
                    AuthMode = (AuthenticationModeEnum)Enum.Parse(typeof(AuthenticationModeEnum),
                        char.ToUpperInvariant(value[0]) + value.Substring(1));
                }
            }
        }
    }
}
