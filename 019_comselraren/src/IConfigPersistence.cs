/*
 * Defines TraceFmt, one enum whose numeric ranges hold dump formats, embedded formats, signal
 * types and line layers, with channel and board values above bit 16. Also defines
 * IConfigPersistence, the contract for reading and changing server, user, group, device, port and
 * certificate settings, where device calls take a serial string and port calls add an integer port
 * index.
 */
namespace com.selraren
{
    using System;

    /// <summary>
    /// Each group starts at its own base, so a group can grow up to the next base without
    /// renumbering later groups: dump formats at 1, embedded formats at 256, 512 and 768, signal
    /// types at 1024 and 1280, layers at 1536.
    /// </summary>
    public enum TraceFmt
    {
        /// <summary>
        /// STEREO shares this value 0, so the two names cannot be told apart by value.
        /// </summary>
        None = 0,

        // Dump file formats
        EyeSDN_Q931 = 1,
        PCAP,
        Toshiba,
        TRM,
        TRN,
        Actris,
        RF5,
        EYELOG,
        EyeSDN_PPP,
        EyeSDN_SS7,
        EyeSDN_SS7_FISU,
        EyeSDN_BACNET,
        EyeSDN_ATM,
        /// <summary>
        /// Implicit numbering from EyeSDN_Q931 = 1 puts this member at 14.
        /// </summary>
        EyeSDN_V5_EF,

        // Embedded file description formats
        RAW = 256,
        /// <summary>
        /// Counts on from RAW, so WAV_G711 is 257 and DTMF is 262.
        /// </summary>
        WAV_G711,
        WAV_PCM,
        WAV_MP3,
        WAV_GSM,
        WAV_MP3HQ,
        DTMF,

        T4 = 512,
        PDF,
        CSV = 768,

        // SignalType
        DSS1 = 1024,
        /// <summary>
        /// Counts on from DSS1 = 1024, ending with ISDN_VOX_ULAW at 1033.
        /// </summary>
        DASS2,
        DPNSS,
        CAS_MFC_R2,
        SS7,
        DSS1_EARLY_MEDIA,
        MCDN,
        ISDN_VOX,
        ISDN_ATIS,
        ISDN_VOX_ULAW,
        POTS_PUBLIC = 1280,
        /// <summary>
        /// An alias of POTS_PUBLIC, so both are 1280 and VOX_MODE after it continues at 1281.
        /// </summary>
        POTS = POTS_PUBLIC,
        VOX_MODE,
        SOHO_PBX_50HZ,
        POTS_50HZ,
        SOHO_PBX,
        HIVOLT,
        ATIS_MODE,

        // Layer
        E1 = 1536,
        /// <summary>
        /// E1 is 1536, so T1 is 1537, the highest value below the shifted channel and board values.
        /// </summary>
        T1,

        // Channels
        STEREO = 0x0000,
        MONO = 0x1 <<  16,

        // Board
        TE = 0x2 << 16,
        /// <summary>
        /// MONO is 0x10000, TE is 0x20000 and NT is 0x30000, which equals MONO | TE numerically.
        /// </summary>
        NT = 0x3 << 16
    }

    /// <summary>
    /// Disposable, so the holder of an instance must dispose it; it also carries the members of
    /// IFolderRememberingPersistence.
    /// </summary>
    public interface IConfigPersistence : IFolderRememberingPersistence, IDisposable
    {
        ServerInformationModel ServerInformation { get; }

        MailSettingsModel MailSettings { get; set; }

        TapiConfigModel TapiSettings { get; set; }

        ComPortConfigModel ComPortSettings { get; set; }

        LoggingConfigModel LoggingSettings { get; set; }

        CollectorConfigModel CollectorSettings { get; set; }

        SpeechToTextConfigModel SpeechToTextSettings { get; set; }

        DevicesStatusModel DevicesStatus { get; }

        DevicesStatusModel.StatusEnum GetDeviceStatus(string serial);

        LocationResourceModel DefaultStorageLocation { get; set; }

        LocationResourceModel GetLocation(int locationIdx);

        UserListModel Users { get; }

        GroupListModel Groups { get; }

        LdapConfigModel LdapSettings { get; set; }

        HostExtensionConfigModel HostExtensionSettings { get; set; }

        void AddUser(UserSettingsModel userSettings, PasswordModel passwordModel);

        void DeleteUser(string user);

        UserSettingsModel GetUserSettings(string userName);

        void ChangeUserSettings(UserSettingsModel userSettings);

        void ChangeUserPassword(PasswordModel password);

        void AddGroup(GroupSettingsModel groupSettings);

        void DeleteGroup(string group);

        GroupSettingsModel GetGroupSettings(string groupName);

        void ChangeGroupSettings(GroupSettingsModel groupSettings);

        bool IsPortEnabled(string serial, int portIdx);

        void EnablePort(string serial, int portIdx);

        void DisablePort(string serial, int portIdx);

        void RestartDevice(string serial);

        void DeleteDevice(string serial);

        bool IsDeviceBlocked(string serial);

        void BlockDevice(string serial);

        void UnblockDevice(string serial);

        bool IsCreatingDumpFile(string serial);

        void DumpFileOn(string serial);

        void DumpFileOff(string serial);

        bool IsCreatingRawDumpFile(string serial);

        void RawDumpFileOn(string serial);

        void RawDumpFileOff(string serial);

        bool IsCreatingSipDumpFile(string serial);

        void SipDumpFileOn(string serial);

        void SipDumpFileOff(string serial);

        string GetDataSource(string serial);

        PartyNumberPrefixModifierListModel GetLocalPartyNumberModifier(string serial, int portIdx);

        void SetLocalPartyNumberModifier(string serial, int portIdx, PartyNumberPrefixModifierListModel model);

        PartyNumberPrefixModifierListModel GetRemotePartyNumberModifier(string serial, int portIdx);

        void SetRemotePartyNumberModifier(string serial, int portIdx, PartyNumberPrefixModifierListModel model);

        string PrefilterRuleKeyName(int i);

        void GeneratePrivateSslKey(CsrAttributesModel csrAttributes);

        string GetSslCertificateSigningRequest();

        /// <summary>
        /// The key defaults to null, so a caller may pass only the certificate text.
        /// </summary>
        void SetSslCertificate(string crt, string key = null);

        IRegistry Registry { get; }
    }
}
