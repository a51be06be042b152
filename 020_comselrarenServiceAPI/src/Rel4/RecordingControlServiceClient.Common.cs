using System;
using System.Security;

namespace com.selraren.ServiceAPI.Rel4
{
    /// <summary>
    /// The user data and password part of the rel4 recording control client: the rel4 queues have
    /// none, as in ConfigurationServiceClient, and the LineState queue carries no RTP media.
    /// </summary>
    partial class RecordingControlServiceClient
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

        public void EnableRtpMedia(bool enable, ulong uid, string inboundSdp, string outboundSdp)
        {
            throw new NotImplementedException("rel4 service has no RTP media support");
        }
    }
}
