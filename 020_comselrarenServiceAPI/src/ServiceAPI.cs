/*
 * Declares the public contracts of the service API: callback delegates, shared constants, enums
 * for telephony and license data, and interfaces for clients, server handlers and listeners. The
 * configuration, database, recording-control and status clients all build on ICommonServiceClient,
 * which brings in ILoginConnection and IDisposable. Line and call events reach an
 * ILineStateNotification registered on IRecordingControlServiceClient as parameter objects. The
 * call-related parameter objects extend ICallParameter and, through it, IStateParameter. No
 * behavior is defined here.
 */
namespace com.selraren.ServiceAPI
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Record handler taken by IDatabaseServiceClient.ExecSqlGetRecords. Each record is a
    /// string-keyed dictionary of object values, so callers cast each value themselves.
    /// </summary>
    public delegate void HandleDatabaseRecordDelegate(int number, Dictionary<string, object> record);

    /// <summary>
    /// Carries three collections of UInt64 uids (inserted, updated and deleted) and is registered
    /// through IDatabaseServiceClient.RegisterDatabaseChangeNotification.
    /// </summary>
    public delegate void DatabaseChangeNotficationDelegate(ICollection<UInt64> insertedUids, ICollection<UInt64> updatedUids, ICollection<UInt64> deletedUids);
    public delegate void CertificateErrorHandler(CertificateErrorArgs e);
    public delegate void AuthenticationRequestHandler(AuthenticationRequestArgs e);
    /// <summary>
    /// ICredential.Authenticate takes two delegates of this send type and one of the receive type
    /// below.
    /// </summary>
    public delegate void SendCredentialDataDelegate(string[] data);
    public delegate string ReceiveCredentialDataDelegate();

    /// <summary>
    /// These are const, so their values are copied into every assembly that uses them at compile
    /// time; changing one needs those assemblies rebuilt.
    /// </summary>
    public static class Constants
    {
        public const string ConfigurationKeyDelimiter = "/";
        public const char NetDirectorySeparatorChar = '\\';
        public const string HiddenUserGroupPrefix = "###";
    }

    /// <summary>
    /// Values are implicit and positional: Speech_ALAW is 0 and RTP is 25, so inserting a member
    /// shifts every later one. other and invalid are pinned to 99 and 255, and no names sit between
    /// them and RTP.
    /// </summary>
    public enum TeleService
    {
        Speech_ALAW,
        Audio_3__1kHz_ALAW,
        Data_UR64k,
        Fax_Group_2___3,
        Audio_7kHz,
        Telephony_3__1kHz_ALAW,
        Telephony_7kHz,
        Fax_Group_4,
        Video,
        Video_Text,
        Data_UR56K,
        Video_Text_New,
        Video_Text_64K,
        X__21_UC_19,
        X__25,
        Video_7kHz,
        Euro_File,
        FTAM_Appl__,
        Fax_Group_3C,
        Speech_ULAW,
        Audio_3__1kHz_ULAW,
        Telephony_3__1kHz_ULAW,
        Speech,
        Audio_3__1kHz,
        Telephony_3__1kHz,
        RTP,
        other = 99,
        invalid = 255
    };

    /// <summary>
    /// TE is 0, NT 1 and invalid 2, so a new member placed before invalid changes its value.
    /// </summary>
    public enum Origination
    {
        TE,
        NT,
        invalid
    };

    /// <summary>
    /// Eighteen members numbered 0 to 17 in declaration order, so reordering changes their values.
    /// </summary>
    public enum CallState
    {
        Initiated,
        Alerting,
        ConnectedRecordAutomatically,
        ConnectedTaggedForDeletion,
        ConnectedRecordManually,
        ConnectedPaused,
        ConnectedDeleted,
        ConnectedMuted,
        ConnectedLocked,
        ConnectedFilteredOut,
        ConnectedFax,
        DisconnectedWaitingForCallMatch,
        Released,
        RetrievedRecordAutomatically,
        RetrievedTaggedForDeletion,
        RetrievedLocked,
        RetrievedFilteredOut,
        Parked
    }
    /// <summary>
    /// None is 0, so a default EventTimeType is None. IdentifyCall pairs this type with a nullable
    /// event time.
    /// </summary>
    public enum EventTimeType
    {
        None,
        Setup,
        Ring,
        Connect,
        Transfer,
        Disconnect
    }

    /// <summary>
    /// Bit flags: Null is 2, UserPass 8 and RsaPubKey 16, and Any is their union, 2 + 8 + 16 = 26.
    /// The bits 1 and 4 have no name. None is 0, so HasFlag(None) is true for every value; test for
    /// no credential by comparing with None.
    /// </summary>
    [Flags]
    public enum CredentialType
    {
        None = 0,
        Null = 2,
        UserPass = 8,
        RsaPubKey = 16,
        Any = Null | UserPass | RsaPubKey
    }

    /// <summary>
    /// Uid is UInt64, the same type as ICallParameter.Uid and the uid arguments of
    /// IRecordingControlServiceClient.
    /// </summary>
    public interface ICallIdentificationParameter
    {
        string RequestId { get; }

        UInt64 Uid { get; }

        bool Success { get; }
    }

    /// <summary>
    /// Adds party numbers and names, tele service, origination, cause and uid on top of the time,
    /// serial and port from IStateParameter.
    /// </summary>
    public interface ICallParameter : IStateParameter
    {
        string QueueName { get; }

        string CallingParty { get; }

        string CallingPartyName { get; }

        string CalledParty { get; }

        string CalledPartyName { get; }

        string RedirectParty { get; }

        string RedirectPartyName { get; }

        string ConnectedParty { get; }

        string ConnectedPartyName { get; }

        TeleService TeleService { get; }

        Origination Origination { get; }

        int Cause { get; }

        UInt64 Uid { get; }
    }

    /// <summary>
    /// Listing IStateParameter again adds nothing, since ICallParameter already extends it; the
    /// same holds for the repeated interfaces in later declarations.
    /// </summary>
    public interface ICallStateChangeParameter : ICallParameter, IStateParameter
    {
        CallState CallState { get; }
    }

    /// <summary>
    /// Supplies a standard .NET RemoteCertificateValidationCallback, the delegate SslStream calls
    /// to accept or reject a remote certificate.
    /// </summary>
    public interface ICertificateValidator
    {
        System.Net.Security.RemoteCertificateValidationCallback RemoteCertificateValidationCallback { get; }
    }

    /// <summary>
    /// Returns bool from UpdateUserExtensionInfo, whereas ICommonServiceClient declares the same
    /// call as void.
    /// </summary>
    public interface ICollectorServiceHandler : ICommonServiceHandler, IDisposable
    {
        bool UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos);
    }
    
    public interface ICommentParameter : ICallParameter, IStateParameter
    {
        string Comment { get; }

        bool Success { get; }
    }

    /// <summary>
    /// Common client surface: connection target, server certificate and its validation callback,
    /// authentication handler and credential, Version, Disconnect, and per-user calls.
    /// </summary>
    public interface ICommonServiceClient : ILoginConnection, IDisposable
    {
        string Host { get; }

        int BaseTcpPort { get; }

        System.Net.Security.RemoteCertificateValidationCallback RemoteCertificateValidationCallback { get; }

        System.Security.Cryptography.X509Certificates.X509Certificate ServerCertificate { get; }

        AuthenticationRequestHandler AuthenticationRequestHandler { get; }

        ICredential Credential { get; }

        string Version { get; }

        void Disconnect();

        void UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos);
        UserInfo GetUserInfo();
        string GetUserData(string topic);
        void SetUserData(string topic, string content);
        /// <summary>
        /// Passwords are passed as SecureString here and in IConfigurationServiceClient.
        /// </summary>
        void ChangePassword(System.Security.SecureString oldPassword, System.Security.SecureString newPassword);
    }

    public interface ICommonServiceHandler : IDisposable
    {
        string GetVersion();

        bool AuthUserPassword(string user, string host, string password, string extension);

        bool AuthRsaKey(string user, string host, string challenge, string reply);
    }

    /// <summary>
    /// Authenticate receives no connection object, only three delegates: two send string arrays and
    /// one returns a string.
    /// </summary>
    public interface ICredential : IDisposable
    {
        CredentialType Type { get; }

        string User { get; }

        void Authenticate(SendCredentialDataDelegate sendAuthenticateParameterDelegate,
                          ReceiveCredentialDataDelegate receivePubKeyChallengeDelegate,
                          SendCredentialDataDelegate sendPubKeyResponseDelegate);
    }

    /// <summary>
    /// Groups registry, device, filesystem, system information, user, group, SSL and speech AI
    /// calls, as the inline comments mark. The optional hash and key parameters default to null.
    /// </summary>
    public interface IConfigurationServiceClient : ICommonServiceClient, ILoginConnection, IDisposable {

        // Registry interface
        void DeleteSubKey(string key);

        IEnumerable<string> SubKeyNames(string key);

        IEnumerable<string> ValueNames(string key);

        int GetInt(string name);

        void SetInt(string name, int val);

        string GetString(string name);

        void SetString(string name, string val);

        string GetText(string name);

        void SetText(string name, string val);

        void DeleteValue(string name);

        // Device management interface
        IEnumerable<string> GetDevices();

        void RestartDevice(string name);

        void GlobalRestart();
        
        
        int GetDeviceArgs(string name);

        void SetDeviceArgs(string name, int args);

        void RemoveDevice(string name);

        // Filesystem interface
        IEnumerable<string> VolumeNames();

        IEnumerable<string> DirectoryNames(string path);


        void MakeDirectory(string path);

        IEnumerable<string> FileNames(string path);


        // System information
        IEnumerable<string> GetInterfaces();


        string GetMacAddress(string interfaceName);

        string GetSystemId();

        void NewDevice(string serial, string dataSource, string hash = null);

        IEnumerable<string> GetOperatingDevices();

        int GetVoltage(string serial, int port);

        int GetChannelLimit(string serial, int port);

        // User management
        IEnumerable<string> ListUsers();

        UserSettings GetUserSettings(string username);

        void SetUserSettings(string userName, UserSettings userSettings);

        void AddUser(string userName, UserSettings userSettings, System.Security.SecureString password);

        void DeleteUser(string userName);

        void ChangeUserPassword(string userName, System.Security.SecureString password);

        void AddPublicRsaUserKey(string userName, string pubkey);

        // Group management
        IEnumerable<string> ListGroups();

        GroupPermissions GetGroupPermissions(string groupname);

        void SetGroupPermissions(string groupname, GroupPermissions permissions);

        void AddGroup(string groupname, GroupPermissions permissions);

        void DeleteGroup(string groupname);

        void RegisterSystemKey(string hostname, int port, string adminName, System.Security.SecureString adminPassword, string forUser);

        string GetSslCertificateSigningRequest();
        void GeneratePrivateSslKey(string commonName, string eMailAddress, string country, string province, string locality, string organization, string organizationalUnit, List<string> dnsNames, List<string> ipAddresses);
        void SetSslCertificate(string crt, string key = null);

        SpeechAiLicenseInfo CheckSpeechAiConnection(string host, int port, bool tls, bool strictCertificateCheck, string apiKey);
    }

    public interface IDatabaseServiceClient : ICommonServiceClient, ILoginConnection, IDisposable
    {
        void SetDownloadPath(string downloadPath);

        void Reconnect();

        string Database { get; }

        IEnumerable<string> Databases { get; }

        int SchemaVersion { get; }

        int FileProgress { get; }

        void RegisterDatabaseChangeNotification(DatabaseChangeNotficationDelegate databaseChanged);

        void UnregisterDatabaseChangeNotification();

        void ExecSqlGetRecords(string sql, HandleDatabaseRecordDelegate rh);

        void ExecSql(string sql);

        /// <summary>
        /// Returns a string and passes an MD5 hash back through the out byte array.
        /// </summary>
        string GetFile(ulong uniqueId, string password, out byte[] md5Hash);

        void UseDatabase(string databaseName);

        void OpenGlobalDatabase(string databaseName);

        ICollection<AuxDatabaseParameter> GetAuxDatabaseParameters();
        string GetDatabaseState(string databasename);
    }

    /// <summary>
    /// Location is a MessageOrigination, either Server or Client.
    /// </summary>
    public interface IErrorIndicationParameter
    {
        MessageOrigination Location { get; }

        DateTime MessageTime { get; }

        string Message { get; }
    }

    public interface IExtendedCallInformationParameter : ICallParameter, IStateParameter
    {
        string[] Ext { get; }

        bool Success { get; }
    }

    public interface IGatekeeperClient : IDisposable
    {
        int TcpPort { get; }
        void Disconnect();
        void SetChildInfo(int listenPort);

        IEnumerable<UserExtensionInfo> GetUserExtensionInfo();
    }

    public interface IL1StateChangeParameter : IStateParameter
    {
        L1State L1State { get; }
    }

    /// <summary>
    /// Expiry is nullable, so readers must handle null. Valid is a LicenseFileValidity flag set,
    /// not a bool.
    /// </summary>
    public interface ILicenseFileInformation
    {
        string Serial { get; }

        bool IsBaseLicense { get; }

        bool CanBeExported { get; }

        bool CanBeWritten { get; }

        bool CanBeDeleted { get; }

        LicenseFileValidity Valid { get; }

        DateTime Created { get; }

        DateTime? Expiry { get; }

        int MaxSoftwareRelease { get; }

        int EffectiveMaxSoftwareRelease { get; }

        string Description { get; }

        string Resources { get; }

        string Bindings { get; }

        string AllowedUsers { get; }

        IDictionary<string, string> SupplementaryData { get; }
    }

    /// <summary>
    /// AllocResource returns a ulong, the same type FreeResource and CheckResourceHandle take.
    /// </summary>
    public interface ILicenseServiceClient : IDisposable {

        int GetAllocTimeout();
        void DisableAllocTimeout();
        ulong AllocResource(int type, string tag, LicenseAllocatorIdentifier identifier);
        void FreeResource(ulong handle);
        void FreeResourceTag(int type, string tag);
        bool CheckResourceHandle(ulong handle);
        string LicenseDecode(string hash);
        ILicenseFileInformation ProbeLicense(string language, string content);
        string RegisterLicense(string content);
        void DeregisterLicense(string serial);
        string ReadLicense(string serial);
        IEnumerable<string> ListLicenses();
        ILicenseFileInformation GetLicenseInfo(string serial, string language);
        IEnumerable<string> ListHardwareIds();
    }

    /// <summary>
    /// Implementers also get ServiceConnectionStateChange from IServiceConnectionStateNotification,
    /// in addition to the seven callbacks declared here.
    /// </summary>
    public interface ILineStateNotification : IServiceConnectionStateNotification
    {
    
        void L1StateChange(IL1StateChangeParameter parameter);

        void CallStateChange(ICallStateChangeParameter parameter);

        void CallIdentificationReply(ICallIdentificationParameter parameter);

        void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter);

        void CommentReply(ICommentParameter parameter);

        void ErrorIndication(IErrorIndicationParameter parameter);

        void Log(ILogParameter parameter);
    }

    public interface ILogParameter
    {
        MessageOrigination Origination { get; }

        DateTime Timestamp { get; }

        string Message { get; }
    }

    public interface ILoginConnection : IDisposable
    {
        bool RequiresAuthentication { get; }
    }

    /// <summary>
    /// Each recording command returns a nullable CallState and names the call by serial, port name
    /// and uid.
    /// </summary>
    public interface IRecordingControlServiceClient : ICommonServiceClient, ILoginConnection, IDisposable
    {
        void RegisterLineStateNotification(ILineStateNotification lineStateNotification);

        void UnregisterLineStateNotification();

        CallState? KeepRecording(string serial, string portName, UInt64 uid);
        CallState? DropRecording(string serial, string portName, UInt64 uid);
        CallState? StartRecording(string serial, string portName, UInt64 uid);
        CallState? StopRecording(string serial, string portName, UInt64 uid);
        CallState? MuteRecording(string serial, string portName, UInt64 uid);
        /// <summary>
        /// Every optional argument is either nullable or a string. AddInfo, declared at the end of
        /// this declaration's last line, is a separate member that takes a uid and a string array.
        /// </summary>
        string IdentifyCall(EventTimeType eventTimeType, DateTime? eventTime, string serial, string portName, UInt64? uid,
            int? channel, string callingPartyNumber, string callingPartyName, string calledPartyNumber, string calledPartyName
            , string redirectPartyNumber, string redirectPartyName, string connectPartyNumber, string connectPartyName, TeleService?
            teleService, Origination? origination); void AddInfo(UInt64 uid, String[] ext);

        void AddNote(UInt64 uid, string note);

        void EnableRtpMedia(bool enable, UInt64 uid, string inboundSdp, string outboundSdp);
    }

    public interface IServiceConnectionStateNotification
    {
        void ServiceConnectionStateChange(bool connected);
    }

    /// <summary>
    /// ListenAndServe returns an int, and TcpPort is exposed separately.
    /// </summary>
    public interface IServiceListener : IDisposable
    {
        int TcpPort { get; }
        int ListenAndServe();
    }

    /// <summary>
    /// MessageTime and EventTime are separate DateTime values. Serial and PortName are shared by
    /// every parameter that extends this interface.
    /// </summary>
    public interface IStateParameter
    {
        DateTime MessageTime { get; }

        DateTime EventTime { get; }

        string Serial { get; }

        string PortName { get; }
    }

    public interface IStatusServiceClient : ICommonServiceClient, ILoginConnection, IDisposable
    {
        IEnumerable<DeviceStatus> GetDeviceStatus();
    }

    /// <summary>
    /// Activated is 0, so a default L1State is Activated.
    /// </summary>
    public enum L1State
    {
        Activated,
        Deactivated
    }

    /// <summary>
    /// Valid is 0 and the rest are single bits, so problems combine; for example, Expired |
    /// BindingFailed is 5. Test for a valid license by equality with Valid, since HasFlag(Valid) is
    /// true for every value.
    /// </summary>
    [Flags]
    public enum LicenseFileValidity
    {
        Valid = 0,
        Expired = 1 << 0,
        ReleaseMissmatch = 1 << 1,
        BindingFailed = 1 << 2
    }

    /// <summary>
    /// Server is 0 and Client 1. Both error indications and log parameters use this type.
    /// </summary>
    public enum MessageOrigination 
    {
        Server,
        Client
    }
}
