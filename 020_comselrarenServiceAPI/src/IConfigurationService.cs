/*
 * Extends ICommonService with administrative operations. These include a key/value store addressed
 * by key paths holding int, string and text values, device registration and restarts, and volume
 * and directory browsing. It also covers network interfaces and system identity, users and groups,
 * and SSL key, signing-request and certificate setup.
 */
using System.Collections.Generic;
using System.Security;

namespace com.selraren.ServiceAPI
{
    public interface IConfigurationService : ICommonService
    {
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

        IEnumerable<string> GetDevices();

        void RestartDevice(string name);

        void GlobalRestart();

        int GetDeviceArgs(string name);

        void SetDeviceArgs(string name, int args);

        void RemoveDevice(string name);

        IEnumerable<string> VolumeNames();
        IEnumerable<string> DirectoryNames(string path);
        void MakeDirectory(string path);
        IEnumerable<string> FileNames(string path);

        IEnumerable<string> GetInterfaces();
        string GetMacAddress(string interfaceName);
        string GetSystemId();
        /// <summary>
        /// hash defaults to null, so a device can be added with only its serial and data source.
        /// </summary>
        void NewDevice(string serial, string dataSource, string hash = null);
        IEnumerable<string> GetOperatingDevices();
        /// <summary>
        /// Both readings take a device serial plus a port number, so values are per port rather
        /// than per device.
        /// </summary>
        int GetVoltage(string serial, int port);
        int GetChannelLimit(string serial, int port);

        IEnumerable<string> ListUsers();
        UserSettings GetUserSettings(string username);
        void SetUserSettings(string userName, UserSettings userSettings);
        /// <summary>
        /// Unlike SetUserSettings, creating a user also requires the initial password, passed as a
        /// SecureString.
        /// </summary>
        void AddUser(string userName, UserSettings userSettings, SecureString password);
        void DeleteUser(string userName);
        void ChangeUserPassword(string userName, SecureString password);
        void AddPublicRsaUserKey(string userName, string pubkey);

        IEnumerable<string> ListGroups();
        GroupPermissions GetGroupPermissions(string groupname);
        void SetGroupPermissions(string groupname, GroupPermissions permissions);
        void AddGroup(string groupname, GroupPermissions permissions);
        void DeleteGroup(string groupname);

        /// <summary>
        /// Takes the remote host and port, admin credentials for that host, and the user the key is
        /// registered for.
        /// </summary>
        void RegisterSystemKey(string hostname, int port, string adminName,
            SecureString adminPassword, string forUser);
        string GetSslCertificateSigningRequest();
        /// <summary>
        /// Subject fields are passed one by one. dnsNames and ipAddresses are lists, so several
        /// names or addresses can be supplied at once.
        /// </summary>
        void GeneratePrivateSslKey(string commonName, string eMailAddress,
            string country, string province, string locality, string organization,
            string organizationalUnit, List<string> dnsNames, List<string> ipAddresses);
        /// <summary>
        /// key defaults to null, so a certificate can be set without supplying a key.
        /// </summary>
        void SetSslCertificate(string crt, string key = null);

    }
}
