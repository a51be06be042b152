/*
 * User payload for add and update requests: the account name under "user" and its details under
 * "info". UserInfoContainer adds a "password" field on top of the fields it inherits from
 * UserInfoDataContainer.
 */
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "data")]
    internal class UserDataContainer 
    {
        [DataMember(Name = "user")]
        public string Name
        {
            get;
            set;
        }

        [DataMember(Name = "info")]
        public UserInfoContainer Info
        {
            get;
            set;
        }


        /// <summary>
        /// The password field exists only on this subtype, so only these user requests carry it.
        /// </summary>
        [DataContract(Name = "info")]
        internal class UserInfoContainer : UserInfoDataContainer
        {
            [DataMember(Name = "password")]
            public string Password
            {
                get;
                set;
            }
        }
    }
}
