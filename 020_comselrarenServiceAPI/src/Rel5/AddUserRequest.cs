/*
 * Builds the "addUser" request that creates a user account. The constructor packs the name, group,
 * contact details and flags into the nested data/info object. It turns the SecureString password
 * into a plain string with SecureStringHelper, so the password can be serialized into the
 * "password" field.
 */
using System.Security;
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "addUserReq")]
    internal class AddUserRequest : RpcRequest
    {
        public AddUserRequest(string userName, string displayName, string groupName, string phoneNumber, string emailAddress, SecureString password, bool changePassword, bool enabled)
            : base("addUser")
        {
            // Both flags are plain bools here, so every addUser request sends explicit enabled and
            // changePassword values, unlike the nullable ones in UpdateUserRequest.
            Data = new UserDataContainer
            {
                Name = userName,
                Info = new UserDataContainer.UserInfoContainer
                {
                    DisplayName = displayName,
                    Group = groupName,
                    Phone = phoneNumber,
                    EMail = emailAddress,
                    Enabled = enabled,
                    ChangePassword = changePassword,
                    Password = SecureStringHelper.CreateString(password)
                }
            };
        }

        [DataMember(Name = "data")]
        public UserDataContainer Data
        {
            get;
            set;
        }
    }
}
