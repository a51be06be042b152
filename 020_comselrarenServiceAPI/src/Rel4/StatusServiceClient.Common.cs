using System;
using System.Security;

namespace com.selraren.ServiceAPI.Rel4
{
    /// <summary>
    /// The user data and password part of the rel4 status client: the rel4 queues have none, as in
    /// ConfigurationServiceClient.
    /// </summary>
    partial class StatusServiceClient
    {
        public string GetUserData(string topic)
        {
            throw new NotImplementedException();
        }

        public void SetUserData(string topic, string content)
        {
            throw new NotImplementedException();
        }

        public void ChangePassword(SecureString oldPassword, SecureString newPassword)
        {
            throw new NotImplementedException();
        }

        public UserInfo GetUserInfo()
        {
            return null;
        }
    }
}
