/*
 * Builds the "updateUser" request that changes an existing user. It uses the same nested user/info
 * shape as addUser, but the flags can be null and the password is optional. The password is
 * converted from its SecureString only when one is given.
 */
using System.Security;
using System.Runtime.Serialization;

namespace com.selraren.ServiceAPI.Rel5
{
    [DataContract(Name = "updateUserReq")]
    internal class UpdateUserRequest : RpcRequest
    {
        public UpdateUserRequest(string userName, string displayName, string groupName, string phoneNumber, string emailAddress, SecureString password, bool? changePassword, bool? enabled)
            : base("updateUser")
        {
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
                    Password = password != null ? SecureStringHelper.CreateString(password) : null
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
