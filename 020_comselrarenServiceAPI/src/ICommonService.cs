/*
 * Declares the contract shared by the configuration, database, recording-control and status
 * service interfaces, which all extend it. It covers the connection endpoint, TLS validation
 * settings, credential and version, disconnecting, user info, topic-keyed user data and password
 * changes.
 */
using System;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using com.selraren.ServiceAPI;

namespace com.selraren.ServiceAPI
{
    public interface ICommonService : ILoginConnection, IDisposable
    {
        string Host { get; }
        int BaseTcpPort { get; }

        RemoteCertificateValidationCallback RemoteCertificateValidationCallback { get; }
        X509Certificate ServerCertificate { get; }
        AuthenticationRequestHandler AuthenticationRequestHandler { get; }

        ICredential Credential { get; }

        string Version { get; }

        void Disconnect();

        UserInfo GetUserInfo();

        string GetUserData(string topic);
        void SetUserData(string topic, string content);

        void ChangePassword(SecureString oldPassword, SecureString newPassword);

    }
}
