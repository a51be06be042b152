/*
 * Base class for the rel5 service clients: it adds synchronous calls that every service answers,
 * on top of ServiceClient. Each public method builds a request object and sends it through
 * SendRpcRequestAndWaitForResponse, always with the same 10000 timeout argument, then unwraps the
 * typed response. Version is fetched on first read and then kept in a field.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// Base of the rel5 service clients: the requests every service answers (version, the user's
    /// own info, data and password, the user-extension table).
    /// </summary>
    internal abstract class CommonServiceClient : ServiceClient, IDisposable
    {
        private string version;

        public CommonServiceClient(string host, int baseTcpPort, string path, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            : base(host, baseTcpPort, path, remoteCertificateValidationCallback, authenticationRequestHandler, credential)
        {
        }

        /// <summary>
        /// version of the service, asked once
        /// </summary>
        public string Version
        {
            get
            {
                // A null field means the version is not yet known; if the service answers with a
                // null version, the next read asks again.
                if (version == null)
                {
                    version = SendRpcRequestAndWaitForResponse<GetVersionRequest, GetVersionResponse>(new GetVersionRequest(), 10000).Data.Version;
                }
                return version;
            }
        }

        public UserInfo GetUserInfo()
        {
            return SendRpcRequestAndWaitForResponse<GetUserInfoRequest, GetUserInfoResponse>(new GetUserInfoRequest(), 10000).Data;
        }

        public string GetUserData(string topic)
        {
            // The null-conditional gives null when the response carries no data container.
            return SendRpcRequestAndWaitForResponse<ReadUserDataRequest, ReadUserDataResponse>(new ReadUserDataRequest(topic), 10000).Data?.Data;
        }

        public void SetUserData(string topic, string content)
        {
            SendRpcRequestAndWaitForResponse<WriteUserDataRequest, WriteUserDataResponse>(new WriteUserDataRequest(topic, content), 10000);
        }

        public void ChangePassword(SecureString oldPassword, SecureString newPassword)
        {
            // Both secure strings are copied to plain strings for the request; a null password
            // becomes null through CreateString.
            SendRpcRequestAndWaitForResponse<ChangePasswordRequest, ChangePasswordResponse>(new ChangePasswordRequest(SecureStringHelper.CreateString(oldPassword), SecureStringHelper.CreateString(newPassword)), 10000);
        }

        public void UpdateUserExtensionInfo(IEnumerable<ServiceAPI.UserExtensionInfo> userExtensionInfos)
        {
            SendRpcRequestAndWaitForResponse<UpdateUserExtensionInfoRequest, UpdateUserExtensionInfoResponse>(new UpdateUserExtensionInfoRequest(userExtensionInfos), 10000);
        }

        /// <summary>
        /// Empty here; a subclass can override it to release its own resources, and Dispose() calls
        /// it with true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
