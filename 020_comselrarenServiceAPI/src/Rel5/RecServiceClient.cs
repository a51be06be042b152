using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text.RegularExpressions;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// Client for the "recS" service. Configuration, license and device commands are sent as text
    /// lines through a single RPC, while users, groups, keys, certificates and recording control
    /// use dedicated requests. Line-state events reach at most one registered listener.
    /// </summary>
    internal class RecServiceClient : CommonServiceClient, IConfigurationServiceClient, ICommonServiceClient, ILoginConnection, IDisposable, ILicenseServiceClient, IRecordingControlServiceClient, IStatusServiceClient
    {
        /// <summary>
        /// Null when no listener is registered. It is set and cleared only by
        /// RegisterLineStateNotification and UnregisterLineStateNotification.
        /// </summary>
        private ILineStateNotification lineStateNotification = null;
        private bool disposedValue = false;

        /// <summary>
        /// Construct client with default parameters.
        /// Can be used to call static functions.
        /// </summary>
        public RecServiceClient()
            : base(null, 0, null, null, null, null)
        {
        }

        /// <summary>
        /// Construct and connect to recording service
        /// </summary>
        /// <param name="host">Hostname or IP address of the host running the recording service</param>
        /// <param name="baseTcpPort">The presentation layer TCP port for the recording service</param>
        /// <param name="remoteCertificateValidationCallback">
        /// Instead of <see cref="RemoteCertificateValidationCallback"/> for authentication choose <see cref="CertificateAnyMatch"/>
        /// <see cref="CertificateMatch"/> or <see cref="TrustLocalAuthority"/>
        /// </param>
        /// <param name="authenticationRequestHandler">Callback to decide when/how to submit authentication information</param>
        /// <param name="credential">Autentication information</param>
        public RecServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            : base(host, baseTcpPort, "recS", remoteCertificateValidationCallback, authenticationRequestHandler, credential)
        {
        }

        /// <summary>
        /// Disconnect runs at most once and only on an explicit dispose. The base class is still
        /// called every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Release managed ressources
                    Disconnect();
                }

                disposedValue = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a new group
        /// </summary>
        /// <param name="groupName">the name of the group to add</param>
        /// <param name="permissions">the permissions, the new group should have</param>
        public void AddGroup(string groupName, ServiceAPI.GroupPermissions permissions)
        {
            AddGroupResponse response = SendRpcRequestAndWaitForResponse<AddGroupRequest, AddGroupResponse>(new AddGroupRequest(groupName, permissions), 10000);
        }

        /// <summary>
        /// Deletes a group
        /// </summary>
        /// <param name="groupName">the name of the group to delete</param>
        public void DeleteGroup(string groupName)
        {
            DeleteGroupResponse response = SendRpcRequestAndWaitForResponse<DeleteGroupRequest, DeleteGroupResponse>(new DeleteGroupRequest(groupName), 10000);
        }

        /// <summary>
        /// Gets permissions of group
        /// </summary>
        /// <param name="groupName">the name of the group to retrieve the permissions from</param>
        /// <returns>the permissions</returns>
        public ServiceAPI.GroupPermissions GetGroupPermissions(string groupName)
        {
            GetGroupResponse response = SendRpcRequestAndWaitForResponse<GetGroupRequest, GetGroupResponse>(new GetGroupRequest(groupName), 10000);
            return response.Data.Info;
        }

        /// <summary>
        /// Sets permissions of group
        /// </summary>
        /// <param name="groupName">the name of the group to change the permissions for</param>
        /// <param name="permissions">the new permissions</param>
        public void SetGroupPermissions(string groupName, ServiceAPI.GroupPermissions permissions)
        {
            UpdateGroupResponse response = SendRpcRequestAndWaitForResponse<UpdateGroupRequest, UpdateGroupResponse>(new UpdateGroupRequest(groupName, permissions), 10000);
        }

        /// <summary>
        /// List all groups
        /// </summary>
        /// <returns>list of group names</returns>
        public IEnumerable<string> ListGroups()
        {
            ListGroupsResponse response = SendRpcRequestAndWaitForResponse<ListGroupsRequest, ListGroupsResponse>(new ListGroupsRequest(), 10000);
            return response.Data.Groups;
        }

        public void RegisterSystemKey(string hostName, int port, string adminName, System.Security.SecureString adminPassword, string forUser)
        {
            // The secure password is converted to a plain string to build the request.
            RegisterPublicRsaSystemKeyResponse response = SendRpcRequestAndWaitForResponse<RegisterPublicRsaSystemKeyRequest, RegisterPublicRsaSystemKeyResponse>(new RegisterPublicRsaSystemKeyRequest(hostName, port, adminName, SecureStringHelper.CreateString(adminPassword), forUser), 10000);
        }

        /// <summary>
        /// Adds a new user
        /// </summary>
        /// <param name="userName">the name of the new user</param>
        /// <param name="userSettings">the user settings for the new user</param>
        /// <param name="password">the password of the new user</param>
        public void AddUser(string userName, UserSettings userSettings, System.Security.SecureString password)
        {
            // An unset ChangePassword is sent as false and an unset Enabled as true.
            AddUserResponse response = SendRpcRequestAndWaitForResponse<AddUserRequest, AddUserResponse>(new AddUserRequest(userName, userSettings.DisplayName, userSettings.Group, userSettings.Phone, userSettings.EMail, password, userSettings.ChangePassword.GetValueOrDefault(false), userSettings.Enabled.GetValueOrDefault(true)), 10000);
        }

        /// <summary>
        /// Adds a new key to a given user
        /// </summary>
        /// <param name="userName">the name of the user to add the key to</param>
        /// <param name="pubkey">the new key (e.g. an SSH RSA public key)</param>
        public void AddPublicRsaUserKey(string userName, string pubkey)
        {
            // The key is registered under the local machine's host name.
            AddPublicRsaUserKeyResponse response = SendRpcRequestAndWaitForResponse<AddPublicRsaUserKeyRequest, AddPublicRsaUserKeyResponse>(new AddPublicRsaUserKeyRequest(userName, Dns.GetHostName(), pubkey), 10000);
        }

        /// <summary>
        /// Deletes a user
        /// </summary>
        /// <param name="userName">the name of the user to delete</param>
        public void DeleteUser(string userName)
        {
            DeleteUserResponse response = SendRpcRequestAndWaitForResponse<DeleteUserRequest, DeleteUserResponse>(new DeleteUserRequest(userName), 10000);
        }

        /// <summary>
        /// Sets settings of user
        /// </summary>
        /// <param name="userName">the name of the user to change the settings for</param>
        /// <param name="userSettings">the new settings</param>
        public void SetUserSettings(string userName, UserSettings userSettings)
        {
            // Unset optional fields and the password are passed through as null.
            UpdateUserResponse response = SendRpcRequestAndWaitForResponse<UpdateUserRequest, UpdateUserResponse>(new UpdateUserRequest(userName, userSettings.DisplayName, userSettings.Group, userSettings.Phone, userSettings.EMail, null, userSettings.ChangePassword, userSettings.Enabled), 10000);
        }

        /// <summary>
        /// List all users
        /// </summary>
        public IEnumerable<string> ListUsers()
        {
            ListUsersResponse response = SendRpcRequestAndWaitForResponse<ListUsersRequest, ListUsersResponse>(new ListUsersRequest(), 10000);
            return response.Data.Users;
        }

        /// <summary>
        /// Changes the password of a user
        /// </summary>
        /// <param name="userName">the name of the user to change the password for</param>
        /// <param name="password">the new password</param>
        public void ChangeUserPassword(string userName, System.Security.SecureString password)
        {
            // Only the password is filled in; every other user field is sent as null.
            UpdateUserResponse response = SendRpcRequestAndWaitForResponse<UpdateUserRequest, UpdateUserResponse>(new UpdateUserRequest(userName, null, null, null, null, password, null, null), 10000);
        }

        /// <summary>
        /// Gets settings of user
        /// </summary>
        /// <param name="userName">the name of the user to retrieve the settings from</param>
        /// <returns>the user settings</returns>
        public UserSettings GetUserSettings(string userName)
        {
            GetUserResponse response = SendRpcRequestAndWaitForResponse<GetUserRequest, GetUserResponse>(new GetUserRequest(userName), 10000);
            return response.Data.Info;
        }

        /// <summary>
        /// Deletes an object given its fully qualified key
        /// </summary>
        /// <param name="key">Configuration key</param>
        public void DeleteSubKey(string key)
        {
            LegacyConfig("!k" + key);
        }

        /// <summary>
        /// Deletes an object given its fully qualified name
        /// </summary>
        /// <param name="name">Configuration value name</param>
        public void DeleteValue(string name)
        {
            LegacyConfig("!k" + name);
        }

        /// <summary>
        /// Get an integer given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <returns>Signed integer value</returns>
        public int GetInt(string name)
        {
            string value = LegacyConfig("?d" + name);
            try
            {
                // A value above Int32.MaxValue is parsed as unsigned and wrapped into the signed
                // range. For example, "4294967295" gives -1 and "3000000000" gives -1294967296. A
                // negative reply makes UInt32.Parse overflow, so it falls back to Int32.Parse. A
                // FormatException on a non-numeric reply is not caught.
                return (int)UInt32.Parse(value);
            }
            catch (System.OverflowException)
            {
                // allow both for unsigned 32-bit integers and for signed integers
                return Int32.Parse(value);
            }
        }

        /// <summary>
        /// Get a string given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <returns>ASCII string where 0x0D (\r) and 0x0A (\n) are mapped to special characters (0xA6 and 0xA4)</returns>
        public string GetString(string name)
        {
            return LegacyConfig("?s" + name);
        }

        /// <summary>
        /// Get a text given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <returns>ASCII string</returns>
        public string GetText(string name)
        {
            // Undoes the CR/LF escaping applied by SetText.
            return CharacterEscape.Unescape(LegacyConfig("?t" + name), CharacterEscape.CrLfUnescapeMap);
        }

        /// <summary>
        /// Set an integer given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <param name="val">New signed integer value</param>
        public void SetInt(string name, int val)
        {
            // Any reply other than exactly "OK" after trimming is raised as
            // IllegalConfigurationRequest.
            if (LegacyConfig("!d" + name + "=" + val.ToString()).CompareTo("OK") != 0)
            {
                throw new IllegalConfigurationRequest();
            }
        }

        /// <summary>
        /// Set a string given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <param name="val">New ASCII string value where 0x0D (\r) and 0x0A (\n) are mapped to special characters (0xA6 and 0xA4)</param>
        public void SetString(string name, string val)
        {
            if (LegacyConfig("!s" + name + "=" + val).CompareTo("OK") != 0)
            {
                throw new IllegalConfigurationRequest();
            }
        }

        /// <summary>
        /// Set a text given its fully qualified key.
        /// </summary>
        /// <param name="name">Configuration value name</param>
        /// <param name="val">New ASCII string value</param>
        public void SetText(string name, string val)
        {
            // Line breaks in the value are escaped before sending, and GetText reverses the
            // escaping. SetString and GetString send and return the text unchanged.
            if (LegacyConfig("!t" + name + "=" + CharacterEscape.Escape(val, CharacterEscape.CrLfEscapeMap)).CompareTo("OK") != 0)
            {
                throw new IllegalConfigurationRequest();
            }
        }

        /// <summary>
        /// Get the fully qualified key names under a given key.
        /// </summary>
        /// <param name="key">Configuration key</param>
        /// <returns>Names of the sub-keys</returns>
        public IEnumerable<string> SubKeyNames(string key)
        {
            string value = LegacyConfig("?k" + key);
            if (value == null)
            {
                throw new IllegalConfigurationRequest();
            }
            string[] names = value.Split(new char[] { ',' });
            string[] relativeNames = new string[names.Length];
            // Strips the queried key plus one '/' or '\' from the front of each name. With key
            // "A/B", the entry "A/B\C" becomes "C". Names without that prefix are returned
            // unchanged. A null key strips only a leading separator. An empty reply yields a
            // single empty name.
            Regex regex = new Regex("^" + Regex.Escape(key ?? "") + @"[/\\]");
            for (int i = 0; i < names.Length; i++)
            {
                relativeNames[i] = regex.Replace(names[i], "");
            }
            return relativeNames;
        }

        /// <summary>
        /// Get the fully qualified value names under a given key.
        /// </summary>
        /// <param name="key">Configuration key</param>
        /// <returns>Names of the values</returns>
        public IEnumerable<string> ValueNames(string key)
        {
            string value = LegacyConfig("?e" + key);
            if (value == null)
            {
                throw new IllegalConfigurationRequest();
            }
            return value.Split(new char[] { ',' });
        }

        public IEnumerable<string> DirectoryNames(string path)
        {
            // Local directory separators are sent as backslashes, which changes nothing on
            // Windows. The reply is split on ';' with empty entries kept, so an empty reply gives
            // one empty name.
            return LegacyConfig("?p" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar)).Split(new char[] { ';' });
        }

        public IEnumerable<string> FileNames(string path)
        {
            return LegacyConfig("?f" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar)).Split(new char[] { ';' });
        }

        public IEnumerable<string> VolumeNames()
        {
            // The reply is split on ';' with empty entries kept, so an empty reply gives one empty
            // name.
            return LegacyConfig("?v").Split(new char[] { ';' });
        }

        public void MakeDirectory(string path)
        {
            LegacyConfig("!p" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar));
        }

        /// <summary>
        /// Get channel limit on a per-device basis
        /// </summary>
        /// <param name="serial">Hardware serial number of the given device</param>
        /// <param name="port">Port number</param>
        /// <returns>Channel limit</returns>
        public int GetChannelLimit(string serial, int port)
        {
            int val;
            // A non-numeric reply gives 0 rather than an exception.
            if (!Int32.TryParse(LegacyConfig("?c" + serial + Delimiter + port.ToString()), out val))
                val = 0;
            return val;
        }

        public IEnumerable<string> GetInterfaces()
        {
            // Empty entries are removed, so an empty reply gives an empty sequence.
            return LegacyConfig("?i").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string GetMacAddress(string interfaceName)
        {
            return LegacyConfig("?m" + interfaceName);
        }

        public string GetSystemId()
        {
            return LegacyConfig("?j");
        }

        /// <summary>
        /// Get voltage on a per-device basis
        /// </summary>
        /// <param name="serial">Hardware serial number of the given device</param>
        /// <param name="port">Port number</param>
        /// <returns>Voltage level</returns>
        public int GetVoltage(string serial, int port)
        {
            int val;
            // A non-numeric reply gives 0 rather than an exception.
            if (!Int32.TryParse(LegacyConfig("?y" + serial + Delimiter + port.ToString()), out val))
                val = 0;
            return val;
        }

        public IEnumerable<string> GetDevices()
        {
            // Includes serial numbers of both active and inactive devices.
            return GetDeviceStatus().Select(x => x.Serial);
        }

        /// <summary>
        /// List the names of all active end points.
        /// </summary>
        /// <returns>The list of active end points.</returns>
        public IEnumerable<string> GetOperatingDevices()
        {
            // Names may be separated by commas, spaces or both; empty entries are dropped.
            return LegacyConfig("?o").Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Restart service
        /// </summary>
        public void GlobalRestart()
        {
            LegacyConfig("!g");
        }

        public void NewDevice(string serial, string dataSource, string hash = null)
        {
            // A non-empty hash is trimmed and appended after '|'. Serial "S", data source " src "
            // and hash "H" give "!nS=src|H".
            string license = String.IsNullOrEmpty(hash) ? "" : "|" + hash.Trim();
            LegacyConfig("!n" + serial + "=" + dataSource.Trim() + license);
        }

        public void RemoveDevice(string name)
        {
            LegacyConfig("!x" + name);
        }

        public void RestartDevice(string name)
        {
            LegacyConfig("!r" + name);
        }

        /// <summary>
        /// Using bitmaps: 0x01 audio rx, 0x02 audio tx, 0x18 bonding mode, 0x20 1+0, 0x400 nominal sample rate, 0x100000 300 Ohm line impedance
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetDeviceArgs(string name)
        {
            // Unlike GetChannelLimit, a non-numeric reply throws FormatException.
            return int.Parse(LegacyConfig("?a" + name));
        }

        /// <summary>
        /// Using bitmaps: 0x01 audio rx, 0x02 audio tx, 0x18 bonding mode, 0x20 1+0, 0x400 nominal sample rate, 0x100000 300 Ohm line impedance
        /// </summary>
        /// <param name="name"></param>
        /// <param name="args"></param>
        public void SetDeviceArgs(string name, int args)
        {
            LegacyConfig("!a" + name + "=" + args.ToString());
        }

        /// <summary>
        /// Allocate resource. Receive a unique handle referencing the newly allocated resource. If no more resources are available 
        /// until the allocate timeout set time elapses the function will return a zero handle. If no timeout is set the
        /// function will return immediately.
        /// At least one resource per port is always available.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <param name="tag">Unique resource tag.</param>
        /// <param name="identifier">User, Language, ChannelLimit, UniqueId.</param>
        /// <returns>Resource handle.</returns>
        public System.UInt64 AllocResource(int type, string tag, LicenseAllocatorIdentifier identifier)
        {
            string id;
            if (identifier == null)
                id = "";
            else
                id = identifier.ToString();
            System.UInt64 handle;
            // The tag and identifier are escaped with the CR/LF/delimiter map before being joined
            // with '/'. Type 3, tag "t" and a null identifier give "alloc resource 3/t/". A reply
            // that is not a UInt64 gives handle 0, the same value as when no resource is
            // available.
            if (!UInt64.TryParse(LegacyConfig("alloc resource " + type.ToString() + Delimiter + CharacterEscape.Escape(tag, CharacterEscape.CrLfDelimiterEscapeMap) + Delimiter + CharacterEscape.Escape(id, CharacterEscape.CrLfDelimiterEscapeMap)), out handle))
                handle = 0;
            return handle;
        }

        /// <summary>
        /// Check if resource handle is valid.
        /// </summary>
        /// <param name="handle">Resource handle.</param>
        /// <returns>True if the handle is valid.</returns>
        public bool CheckResourceHandle(System.UInt64 handle)
        {
            bool retval = true;
            try
            {
                LegacyConfig("check resource handle " + handle.ToString());
            }
            catch (IllegalConfigurationRequest e)
            {
                // Only this exact, case-sensitive message is read as an invalid handle. Every
                // other configuration error propagates.
                if (e.Message == "invalid resource handle")
                    retval = false;
                else
                    throw e;
            }
            return retval;
        }

        /// <summary>
        /// Deregister license file.
        /// The license file corresponding to the given serial number is removed.
        /// </summary>
        /// <param name="serial">Hardware serial number of the port containing that license.</param>
        public void DeregisterLicense(string serial)
        {
            LegacyConfig("deregister license " + serial);
        }

        /// <summary>
        /// Disable timeout for resource allocation.
        /// </summary>
        public void DisableAllocTimeout()
        {
            LegacyConfig("disable alloc timeout");
        }

        /// <summary>
        /// Free a resource.
        /// </summary>
        /// <param name="handle">Resource handle.</param>
        public void FreeResource(System.UInt64 handle)
        {
            LegacyConfig("free resource " + handle.ToString());
        }

        /// <summary>
        /// Free a resource.
        /// </summary>
        /// <param name="type">Resource type.</param>
        /// <param name="tag">Unique resource tag.</param>
        public void FreeResourceTag(int type, string tag)
        {
            LegacyConfig("free resource tag " + type.ToString() + Delimiter + CharacterEscape.Escape(tag, CharacterEscape.CrLfDelimiterEscapeMap));
        }

        /// <summary>
        /// Get time out when requesting a resource in milliseconds.
        /// </summary>
        /// <returns>Time out in milliseconds.</returns>
        public int GetAllocTimeout()
        {
            int val;
            // A non-numeric reply gives 0 rather than an exception.
            if (!Int32.TryParse(LegacyConfig("get alloc timeout"), out val))
                val = 0;
            return val;
        }

        /// <summary>
        /// Get license file information.
        /// The license file information contains general information about the license
        /// physical locations and logical users.
        /// </summary>
        /// <param name="serial"></param>
        /// <param name="language"></param>
        /// <returns>License file information.</returns>
        public ILicenseFileInformation GetLicenseInfo(string serial, string language)
        {
            if (language == null)
                language = "";
            // A null language is sent as an empty field. A reply that LicenseFileInformation
            // cannot parse gives null.
            string response = LegacyConfig("get license info " + serial + Delimiter + language);
            LicenseFileInformation retval;
            retval = new LicenseFileInformation();
            if (!retval.Parse(response))
                retval = null;
            return retval;
        }

        public string LicenseDecode(string hash)
        {
            return LegacyConfig("?l" + hash.Trim());
        }

        /// <summary>
        /// List hardware ids.
        /// </summary>
        /// <returns>List of hardware ids.</returns>
        public IEnumerable<string> ListHardwareIds()
        {
            string[] tokens = LegacyConfig("list hardware ids").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Empty tokens are dropped, and each remaining id is unescaped with the
            // semicolon-aware map because ';' separates the entries.
            return Array.ConvertAll(tokens, s => CharacterEscape.Unescape(s, CharacterEscape.CrLfSCUnescapeMap));
        }

        /// <summary>
        /// List all licenses on the system.
        /// </summary>
        /// <returns>Licenses on the system.</returns>
        public IEnumerable<string> ListLicenses()
        {
            return LegacyConfig("list licenses").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Gets the license information from the given license file content.
        /// This function does not register the content.
        /// </summary>
        /// <param name="language"></param>
        /// <param name="content"></param>
        /// <returns>License file information according to the given content.</returns>
        public ILicenseFileInformation ProbeLicense(string language, string content)
        {
            if (language == null)
            {
                language = "";
            }
            // Content longer than 20000 characters returns null without contacting the server, the
            // same result as an unparsable reply. Null content throws NullReferenceException here.
            if (content.Length > 20000)
            {
                return null;
            }
            string response = LegacyConfig("probe license " + language + Delimiter + CharacterEscape.Escape(content, CharacterEscape.CrLfDelimiterEscapeMap));
            LicenseFileInformation retval;
            retval = new LicenseFileInformation();
            if (!retval.Parse(response))
                retval = null;
            return retval;
        }

        /// <summary>
        /// Get license file content.
        /// </summary>
        /// <param name="serial">Hardware serial number of the port containing that license.</param>
        /// <returns>License file content.</returns>
        public string ReadLicense(string serial)
        {
            return LegacyConfig("read license " + serial);
        }

        /// <summary>
        /// Register license file information.
        /// </summary>
        /// <param name="content">The license file content to add or update to the list of available licenses.</param>
        /// <returns>A string containing the hardware serial number of the port associated by the license file information or an empty string 
        /// if the given license information could not be associated with any port.</returns>
        public string RegisterLicense(string content)
        {
            return LegacyConfig("register license " + CharacterEscape.Escape(content, CharacterEscape.CrLfDelimiterEscapeMap));
        }

        /// <summary>
        /// Separates the fields of text commands, for example serial and port, or resource type,
        /// tag and identifier.
        /// </summary>
        private static string Delimiter = "/";
        private static char NetDirectorySeparatorChar = '\\';

        /// <summary>
        /// Receives every message on the connection because it is subscribed for any message. Only
        /// eventLineState events and identifyCall, addInfo and addComment responses are handled;
        /// every other name is ignored. A null message is taken as loss of the connection. Nothing
        /// is reported while no listener is registered.
        /// </summary>
        private void HandleLineStateNotification(object sender, RpcMessage rpcMessage, string json)
        {
            if (lineStateNotification != null)
            {
                if (rpcMessage != null)
                {
                    switch (rpcMessage.MessageType)
                    {
                        case RpcMessage.MessageTypeEnum.Event:
                            switch (rpcMessage.MessageName)
                            {
                                case "eventLineState":
                                    EventLineState eventLineState = JsonSerializerHelper.JsonDeserialize<EventLineState>(json);
                                    ProcessLineStateEvent(lineStateNotification, eventLineState.Data, json);
                                    break;
                            }
                            break;
                        case RpcMessage.MessageTypeEnum.Response:
                            switch (rpcMessage.MessageName)
                            {
                                case "identifyCall":
                                    IdentifyCallResponse identifyCallResponse = JsonSerializerHelper.JsonDeserialize<IdentifyCallResponse>(json);
                                    ProcessIdentifyCallResponse(lineStateNotification, identifyCallResponse, json);
                                    break;
                                case "addInfo":
                                    AddInfoResponse addInfoResponse = JsonSerializerHelper.JsonDeserialize<AddInfoResponse>(json);
                                    ProcessAddInfoResponse(lineStateNotification, addInfoResponse, json);
                                    break;
                                case "addComment":
                                    AddCommentResponse addCommentResponse = JsonSerializerHelper.JsonDeserialize<AddCommentResponse>(json);
                                    ProcessAddCommentResponse(lineStateNotification, addCommentResponse, json);
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    lineStateNotification.ServiceConnectionStateChange(false);
                }
            }
        }

        /// <summary>
        /// The previous listener is removed first, so at most one handler and one subscription
        /// exist. The handler is subscribed before events are enabled on the server, so events sent
        /// right after enabling are not missed.
        /// </summary>
        public void RegisterLineStateNotification(ILineStateNotification lineStateNotification)
        {
            UnregisterLineStateNotification();

            this.lineStateNotification = lineStateNotification;

            SubscribeForAnyMessage(HandleLineStateNotification);

            EnableLineStateEventsResponse response = SendRpcRequestAndWaitForResponse<EnableLineStateEventsRequest, EnableLineStateEventsResponse>(new EnableLineStateEventsRequest(true), 10000);
        }

        /// <summary>
        /// Events are disabled on the server before the handler is unsubscribed. If that request
        /// throws, the subscription and the listener field stay in place. When no listener is
        /// registered, this does nothing and sends nothing.
        /// </summary>
        public void UnregisterLineStateNotification()
        {
            if (lineStateNotification != null)
            {
                EnableLineStateEventsResponse response = SendRpcRequestAndWaitForResponse<EnableLineStateEventsRequest, EnableLineStateEventsResponse>(new EnableLineStateEventsRequest(false), 10000);
                Unsubscribe(HandleLineStateNotification);
                lineStateNotification = null;
            }
        }

        public CallState? KeepRecording(string serial, string portName, UInt64 uid)
        {
            ControlRecordingResponse response = SendRpcRequestAndWaitForResponse<ControlRecordingRequest, ControlRecordingResponse>(new ControlRecordingRequest(uid, "keep"), 10000);
            string state = response?.Data?.State;
            // A missing response, data block or empty state gives null; otherwise the state string
            // is mapped to a CallState.
            return !String.IsNullOrEmpty(state) ? new CallState?(LineStateString.ToCallState(state)) : null;
        }

        public CallState? DropRecording(string serial, string portName, UInt64 uid)
        {
            ControlRecordingResponse response = SendRpcRequestAndWaitForResponse<ControlRecordingRequest, ControlRecordingResponse>(new ControlRecordingRequest(uid, "drop"), 10000);
            string state = response?.Data?.State;
            return !String.IsNullOrEmpty(state) ? new CallState?(LineStateString.ToCallState(state)) : null;
        }

        public CallState? StartRecording(string serial, string portName, UInt64 uid)
        {
            ControlRecordingResponse response = SendRpcRequestAndWaitForResponse<ControlRecordingRequest, ControlRecordingResponse>(new ControlRecordingRequest(uid, "record"), 10000);
            string state = response?.Data?.State;
            return !String.IsNullOrEmpty(state) ? new CallState?(LineStateString.ToCallState(state)) : null;
        }

        public CallState? StopRecording(string serial, string portName, UInt64 uid)
        {
            ControlRecordingResponse response = SendRpcRequestAndWaitForResponse<ControlRecordingRequest, ControlRecordingResponse>(new ControlRecordingRequest(uid, "stop"), 10000);
            string state = response?.Data?.State;
            return !String.IsNullOrEmpty(state) ? new CallState?(LineStateString.ToCallState(state)) : null;
        }

        public CallState? MuteRecording(string serial, string portName, UInt64 uid)
        {
            ControlRecordingResponse response = SendRpcRequestAndWaitForResponse<ControlRecordingRequest, ControlRecordingResponse>(new ControlRecordingRequest(uid, "mute"), 10000);
            string state = response?.Data?.State;
            return !String.IsNullOrEmpty(state) ? new CallState?(LineStateString.ToCallState(state)) : null;
        }

        public string IdentifyCall
            (
            EventTimeType eventTimeType,
            DateTime? eventTime,
            string serial,
            string portName,
            UInt64? uid,
            int? channel,
            string callingPartyNumber,
            string callingPartyName,
            string calledPartyNumber,
            string calledPartyName,
            string redirectPartyNumber,
            string redirectPartyName,
            string connectPartyNumber,
            string connectPartyName,
            TeleService? teleService,
            Origination? origination
            )
        {
            // Serial and port name are joined with no separator, so "S1" and "A" give "S1A". If
            // either one is missing, the source is null.
            string source = String.IsNullOrEmpty(serial) || String.IsNullOrEmpty(portName) ? null : serial + portName;
            // Only the time slot selected by eventTimeType receives eventTime; the other four are
            // sent as null. The first timestamp is always the local send time.
            IdentifyCallRequest request = new IdentifyCallRequest
            (
                uid,
                source,
                channel,
                EncodeTimestamp(DateTime.Now),
                eventTimeType == EventTimeType.Setup ? EncodeTimestamp(eventTime) : null,
                eventTimeType == EventTimeType.Ring ? EncodeTimestamp(eventTime) : null,
                eventTimeType == EventTimeType.Connect ? EncodeTimestamp(eventTime) : null,
                eventTimeType == EventTimeType.Disconnect ? EncodeTimestamp(eventTime) : null,
                eventTimeType == EventTimeType.Transfer ? EncodeTimestamp(eventTime) : null,
                callingPartyNumber,
                calledPartyNumber,
                redirectPartyNumber,
                connectPartyNumber,
                callingPartyName,
                calledPartyName,
                redirectPartyName,
                connectPartyName,
                EncodeTeleService(teleService),
                EncodeOrigination(origination)
            );
            // The request is sent without waiting. The returned id is the same one later passed to
            // CallIdentificationReply, so callers can match the reply to this call.
            SendRpcMessage<IdentifyCallRequest>(request);
            return request.Id.ToString();
        }

        public void AddInfo(UInt64 uid, string[] ext)
        {
            SendRpcMessage(new AddInfoRequest(uid, ext));
        }

        public void AddNote(UInt64 uid, string note)
        {
            SendRpcMessage(new AddCommentRequest(uid, note));
        }

        private static string EncodeSource(string serial, string portName, int? channel)
        {
            // Serial "S1", port "A" and channel 2 give "S1/A.B2". If any of the three is missing,
            // the result is null.
            return !String.IsNullOrEmpty(serial) && !String.IsNullOrEmpty(portName) && channel.HasValue ? String.Format("{0}/{1}.B{2}", serial, portName, channel.Value) : null;
        }

        /// <summary>
        /// Converts to UTC and writes DD.MM.YYYY-hh:mm:ss followed by milliseconds padded to six
        /// digits. For example, 7 ms becomes ".007000". Local and Unspecified values are shifted by
        /// the local offset, and Utc values pass through unchanged. A null input gives null, so
        /// that time slot is left out of the request.
        /// </summary>
        private static string EncodeTimestamp(DateTime? timestamp)
        {
            string retval = null;
            if (timestamp.HasValue)
            {
                DateTime utc = timestamp.Value.ToUniversalTime();
                retval = "";
                retval += utc.Day.ToString("D2") + "." + utc.Month.ToString("D2") + "." + utc.Year.ToString("D4") + "-";
                retval += utc.Hour.ToString("D2") + ":" + utc.Minute.ToString("D2") + ":" + utc.Second.ToString("D2") + ".";
                retval += utc.Millisecond.ToString("D3") + "000";
            }
            return retval;
        }

        private static int? EncodeTeleService(TeleService? teleService)
        {
            int? retval = null;
            if (teleService.HasValue)
            {
                retval = (int)teleService.Value;
            }
            return retval;
        }

        /// <summary>
        /// Values other than TE and NT give null.
        /// </summary>
        private static string EncodeOrigination(Origination? origination)
        {
            string retval = null;
            if (origination.HasValue)
            {
                switch (origination.Value)
                {
                    case Origination.TE:
                        retval = "TE";
                        break;
                    case Origination.NT:
                        retval = "NT";
                        break;
                }
            }
            return retval;
        }

        private void ProcessIdentifyCallResponse(ILineStateNotification lineStateNotification, IdentifyCallResponse identifyCallResponse, string json)
        {
            DateTime now = DateTime.Now;
            LogMessage(lineStateNotification, now, MessageOrigination.Server, json);

            if (lineStateNotification != null)
            {
                // A response carrying an error or lacking data is reported with UID 0 and a false
                // success flag rather than being dropped.
                CallIdentificationParameter identificationParameter =
                    identifyCallResponse.Error.HasValue || identifyCallResponse.Data == null ?
                        new CallIdentificationParameter(identifyCallResponse.Id.ToString(), 0UL, false)
                        :
                        new CallIdentificationParameter(identifyCallResponse.Id.ToString(), identifyCallResponse.Data.UID, true);
                lineStateNotification.CallIdentificationReply(identificationParameter);
            }
        }

        private void ProcessAddInfoResponse(ILineStateNotification lineStateNotification, AddInfoResponse addInfoResponse, string json)
        {
            // Error responses and responses without data produce no log entry and no error
            // indication.
            if (!addInfoResponse.Error.HasValue && addInfoResponse.Data != null)
            {
                ProcessLineStateEvent(lineStateNotification, addInfoResponse.Data, json);
            }
        }

        private void ProcessAddCommentResponse(ILineStateNotification lineStateNotification, AddCommentResponse addCommentResponse, string json)
        {
            if (!addCommentResponse.Error.HasValue && addCommentResponse.Data != null)
            {
                ProcessLineStateEvent(lineStateNotification, addCommentResponse.Data, json);
            }
        }

        /// <summary>
        /// Every event is logged before dispatch. Unknown event names, and known ones whose
        /// timestamps fail to decode, are reported to the listener as client-side parse errors
        /// carrying the raw JSON.
        /// </summary>
        private void ProcessLineStateEvent(ILineStateNotification lineStateNotification, LineStateDataContainer eventData, string json)
        {
            DateTime now = DateTime.Now;
            LogMessage(lineStateNotification, now, MessageOrigination.Server, json);
            switch (eventData.EventName)
            {
                case "initiated":
                case "alerting":
                case "connectedAutomaticallyRecording":
                case "connectedTaggedForDeletion":
                case "connectedManuallyRecording":
                case "connectedPaused":
                case "connectedDeleted":
                case "connectedMuted":
                case "connectedLocked":
                case "connectedFilteredOut":
                case "connectedFax":
                case "disconnected":
                case "released":
                case "parked":
                case "retrievedAutomaticallyRecording":
                case "retrievedTaggedForDeletion":
                case "retrievedLocked":
                case "retrievedFilteredOut":
                    if (!ProcessCallStateChange(lineStateNotification, now, eventData))
                        ProcessClientParseError(lineStateNotification, now, json);
                    break;

                case "extInfo":
                    if (!ProcessExtendedCallInformationReply(lineStateNotification, now, eventData, true))
                        ProcessClientParseError(lineStateNotification, now, json);
                    break;

                case "comment":
                    if (!ProcessCommentReply(lineStateNotification, now, eventData, true))
                        ProcessClientParseError(lineStateNotification, now, json);
                    break;

                case "l1Deactivated":
                case "l1Activated":
                    if (!ProcessL1StateChange(lineStateNotification, now, eventData))
                        ProcessClientParseError(lineStateNotification, now, json);
                    break;

                case "invalid":
                    if (!ProcessServerParseError(lineStateNotification, now, eventData, json))
                        ProcessClientParseError(lineStateNotification, now, json);
                    break;

                default:
                    ProcessClientParseError(lineStateNotification, now, json);
                    break;
            }
        }

        /// <summary>
        /// Reverses the stamp format: splitting on '.', '-' and ':' gives day, month, year, hour,
        /// minute, second and microseconds, in that order. The microseconds are multiplied by 10 to
        /// get ticks of 100 ns, so ".007000" adds 70000 ticks, which is 7 ms. The result has Kind
        /// Unspecified and is not converted back from UTC. Any missing or non-numeric part yields
        /// false and DateTime.MinValue instead of an exception.
        /// </summary>
        private static bool DecodeTimeStamp(string messagePart, out DateTime timestamp)
        {
            bool retval = false;
            try
            {
                string[] parts = messagePart.Split(new char[] { '.', '-', ':' });
                timestamp = new System.DateTime(new DateTime(Int32.Parse(parts[2]), Int32.Parse(parts[1]), Int32.Parse(parts[0]), Int32.Parse(parts[3]), Int32.Parse(parts[4]), Int32.Parse(parts[5])).Ticks + Int32.Parse(parts[6]) * 10);
                retval = true;
            }
            catch
            {
                timestamp = DateTime.MinValue;
            }
            return retval;
        }

        /// <summary>
        /// Accepts only sources with exactly one '.' and exactly one '/' after it. It returns the
        /// text before the dot plus the upper-cased text between the dot and the slash. For
        /// example, "S1.a/3" gives "S1A". Null, empty or otherwise shaped sources give null.
        /// </summary>
        private static string SerialPortFromSource(string source)
        {
            if (!String.IsNullOrEmpty(source))
            {
                string[] parts1 = source.Split(new char[] { '.' });
                if (parts1.Length == 2)
                {
                    string[] parts2 = parts1[1].Split(new char[] { '/' });
                    if (parts2.Length == 2)
                    {
                        return parts1[0] + parts2[0].ToUpper();
                    }
                }
            }
            return null;
        }

        private static string QueueNameFromSource(string source)
        {
            return source;
        }

        private static bool ProcessCallStateChange(ILineStateNotification lineStateNotification, DateTime now, LineStateDataContainer eventData)
        {
            bool retval = true;
            if (lineStateNotification != null)
            {
                // Both the message time and the event timestamp must decode. Otherwise false is
                // returned and the caller reports a parse error. Without a listener this returns
                // true and nothing is decoded.
                if (!DecodeTimeStamp(eventData.MessageTime, out DateTime messageTime)
                    || !DecodeTimeStamp(eventData.Timestamp, out DateTime timestamp)
                    )
                {
                    retval = false;
                }
                else
                {
                    CallStateChangeParameter callStateChangeParameter = new CallStateChangeParameter
                    (
                        now,
                        messageTime,
                        timestamp,
                        SerialPortFromSource(eventData.Source),
                        QueueNameFromSource(eventData.Source),
                        eventData.EventName,
                        new UInt64?(eventData.UID),
                        eventData.CallingParty,
                        eventData.CallingPartyName,
                        eventData.CalledParty,
                        eventData.CalledPartyName,
                        eventData.RedirectParty,
                        eventData.RedirectPartyName,
                        eventData.ConnectedParty,
                        eventData.ConnectedPartyName,
                        eventData.TeleService,
                        eventData.Origination,
                        eventData.Cause
                    );
                    lineStateNotification.CallStateChange(callStateChangeParameter);
                }
            }
            return retval;
        }

        private static bool ProcessExtendedCallInformationReply(ILineStateNotification lineStateNotification, DateTime now, LineStateDataContainer eventData, bool success)
        {
            bool retval = true;
            if (lineStateNotification != null)
            {
                if (!DecodeTimeStamp(eventData.MessageTime, out DateTime messageTime)
                    || !DecodeTimeStamp(eventData.Timestamp, out DateTime timestamp)
                    )
                {
                    retval = false;
                }
                else
                {
                    ExtendedCallInformationParameter extendedCallInformationParameter = new ExtendedCallInformationParameter
                    (
                        now,
                        messageTime,
                        timestamp,
                        SerialPortFromSource(eventData.Source),
                        QueueNameFromSource(eventData.Source),
                        eventData.CallingParty,
                        eventData.CallingPartyName,
                        eventData.CalledParty,
                        eventData.CalledPartyName,
                        eventData.RedirectParty,
                        eventData.RedirectPartyName,
                        eventData.ConnectedParty,
                        eventData.ConnectedPartyName,
                        eventData.TeleService,
                        eventData.Origination,
                        eventData.Cause,
                        new UInt64?(eventData.UID),
                        eventData.Ext,
                        success
                    );
                    lineStateNotification.ExtendedCallInformationReply(extendedCallInformationParameter);
                }
            }
            return retval;
        }

        private static bool ProcessCommentReply(ILineStateNotification lineStateNotification, DateTime now, LineStateDataContainer eventData, bool success)
        {
            bool retval = true;
            if (lineStateNotification != null)
            {
                if (!DecodeTimeStamp(eventData.MessageTime, out DateTime messageTime)
                    || !DecodeTimeStamp(eventData.Timestamp, out DateTime timestamp)
                    )
                {
                    retval = false;
                }
                else
                {
                    CommentParameter commentParameter = new CommentParameter
                    (
                        now,
                        messageTime,
                        timestamp,
                        SerialPortFromSource(eventData.Source),
                        QueueNameFromSource(eventData.Source),
                        eventData.CallingParty,
                        eventData.CallingPartyName,
                        eventData.CalledParty,
                        eventData.CalledPartyName,
                        eventData.RedirectParty,
                        eventData.RedirectPartyName,
                        eventData.ConnectedParty,
                        eventData.ConnectedPartyName,
                        eventData.TeleService,
                        eventData.Origination,
                        eventData.Cause,
                        new UInt64?(eventData.UID),
                        eventData.Comment,
                        success
                    );
                    lineStateNotification.CommentReply(commentParameter);
                }
            }
            return retval;
        }

        private static bool ProcessL1StateChange(ILineStateNotification lineStateNotification, DateTime now, LineStateDataContainer eventData)
        {
            bool retval = true;
            if (lineStateNotification != null)
            {
                if (!DecodeTimeStamp(eventData.MessageTime, out DateTime messageTime)
                    || !DecodeTimeStamp(eventData.Timestamp, out DateTime timestamp)
                    )
                {
                    retval = false;
                }
                else
                {
                    L1StateChangeParameter l1StateChangeParameter = new L1StateChangeParameter
                    (
                        now,
                        messageTime,
                        timestamp,
                        SerialPortFromSource(eventData.Source),
                        eventData.EventName
                    );
                    lineStateNotification.L1StateChange(l1StateChangeParameter);
                }
            }
            return retval;
        }

        private static bool ProcessServerParseError(ILineStateNotification lineStateNotification, DateTime now, LineStateDataContainer eventData, string json)
        {
            bool retval = true;
            if (lineStateNotification != null)
            {
                if (!DecodeTimeStamp(eventData.MessageTime, out DateTime messageTime)
                    || !DecodeTimeStamp(eventData.Timestamp, out DateTime timestamp)
                    )
                {
                    retval = false;
                }
                else
                {
                    ErrorIndicationParameter errorIndicationParameter = new ErrorIndicationParameter
                    (
                        MessageOrigination.Server,
                        ParameterBase.AdjustTimestamp(now, messageTime, messageTime),
                        json
                    );
                    lineStateNotification.ErrorIndication(errorIndicationParameter);
                }
            }
            return retval;
        }

        /// <summary>
        /// The timestamp is the local receive time because the message could not be decoded.
        /// </summary>
        private static void ProcessClientParseError(ILineStateNotification lineStateNotification, DateTime now, string message)
        {
            if (lineStateNotification != null)
            {
                ErrorIndicationParameter errorIndicationParameter = new ErrorIndicationParameter
                (
                    MessageOrigination.Client,
                    now,
                    message
                );
                lineStateNotification.ErrorIndication(errorIndicationParameter);
            }
        }

        /// <summary>
        /// Returns the message unchanged. The log entry is written only when a listener exists.
        /// </summary>
        private static string LogMessage(ILineStateNotification lineStateNotification, DateTime now, MessageOrigination origination, string message)
        {
            if (lineStateNotification != null)
            {
                LogParameter logParameter = new LogParameter
                {
                    Origination = origination,
                    Timestamp = now,
                    Message = message
                };
                lineStateNotification.Log(logParameter);
            }
            return message;
        }

        /// <summary>
        /// Active devices are added before inactive ones. Ports from both lists are merged under
        /// one DeviceStatus per serial number. The order of the returned devices follows the
        /// dictionary and is not sorted.
        /// </summary>
        public IEnumerable<DeviceStatus> GetDeviceStatus()
        {
            ListDevicesResponse response = SendRpcRequestAndWaitForResponse<ListDevicesRequest, ListDevicesResponse>(new ListDevicesRequest(), 10000);
            Dictionary<string, DeviceStatus> deviceStates = new Dictionary<string, DeviceStatus>();
            foreach (ListDevicesResponse.DataContainer.DeviceContainer deviceInfo in response.Data.ActiveDevices)
            {
                AddPort(deviceStates, deviceInfo, true);
            }
            foreach (ListDevicesResponse.DataContainer.DeviceContainer deviceInfo in response.Data.InactiveDevices)
            {
                AddPort(deviceStates, deviceInfo, false);
            }
            return deviceStates.Values;
        }

        private static void AddPort(Dictionary<string, DeviceStatus> deviceStates, ListDevicesResponse.DataContainer.DeviceContainer deviceInfo, bool active)
        {
            // The first port seen for a serial number creates its entry, with the serial passed
            // for both constructor arguments.
            if (!deviceStates.TryGetValue(deviceInfo.Serial, out var deviceStatus))
            {
                deviceStatus = new DeviceStatus(deviceInfo.Serial, deviceInfo.Serial);
                deviceStates[deviceInfo.Serial] = deviceStatus;
            }
            // The port letter is 'A' plus the port number, so port 0 is "A" and port 2 is "C".
            deviceStatus.AddPort(new PortStatus(deviceInfo.Port, ((char)(65 + deviceInfo.Port)).ToString(), deviceInfo.Name, deviceInfo.Channels, active));
        }

        private string LegacyConfig(string cmdLine)
        {
            // Every text command shares this one RPC and its 10-second timeout. The output is
            // trimmed, so the "OK" comparisons and numeric parses never see surrounding whitespace
            // or line breaks.
            LegacyConfigResponse response = SendRpcRequestAndWaitForResponse<LegacyConfigRequest, LegacyConfigResponse>(new LegacyConfigRequest(cmdLine), 10000);
            return response.Data.Output.Trim();
        }

        public void EnableRtpMedia(bool enable, ulong uid, string inboundSdp, string outboundSdp)
        {
            EnableRtpMediaResponse response = SendRpcRequestAndWaitForResponse<EnableRtpMediaRequest, EnableRtpMediaResponse>(new EnableRtpMediaRequest(enable, uid, inboundSdp, outboundSdp), 10000);
        }

        public string GetSslCertificateSigningRequest()
        {
            GetSslCertificateSigningRequestResponse response = SendRpcRequestAndWaitForResponse<GetSslCertificateSigningRequestRequest, GetSslCertificateSigningRequestResponse>(new GetSslCertificateSigningRequestRequest(), 10000);
            return response.Data.Csr;
        }

        public void GeneratePrivateSslKey(string commonName, string eMailAddress, string country, string province, string locality, string organization, string organizationalUnit, List<string> dnsNames, List<string> ipAddresses)
        {
            // Allows 60 seconds instead of the 10 used by the other requests.
            GeneratePrivateSslKeyResponse response = SendRpcRequestAndWaitForResponse<GeneratePrivateSslKeyRequest, GeneratePrivateSslKeyResponse>(new GeneratePrivateSslKeyRequest(commonName, eMailAddress, country, province, locality, organization, organizationalUnit, dnsNames, ipAddresses), 60000);
        }

        public void SetSslCertificate(string crt, string key = null)
        {
            SetSslCertificateResponse response = SendRpcRequestAndWaitForResponse<SetSslCertificateRequest, SetSslCertificateResponse>(new SetSslCertificateRequest(crt, key), 10000);
        }

        /// <summary>
        /// The recording server connects to the Speech AI server and returns its license.
        /// </summary>
        public SpeechAiLicenseInfo CheckSpeechAiConnection(string host, int port, bool tls, bool strictCertificateCheck, string apiKey)
        {
            return SendRpcRequestAndWaitForResponse<intern.Rel5.CheckSpeechAiConnectionRequest, intern.Rel5.CheckSpeechAiConnectionResponse>(new intern.Rel5.CheckSpeechAiConnectionRequest(host, port, tls, strictCertificateCheck, apiKey), 60000).Data;
        }
    }
}
