/*
 * Reads and writes a recording server's configuration through an IRegistry key store, and forwards
 * user, group, device and certificate operations to an IRecordingServiceControl. Most settings
 * properties build a fresh model on get by reading single keys, and on set write each field back
 * to its key. Several of them gate on serverVersion's Release and ParamsSchema so that only the
 * keys the server's schema knows are touched. Device state combines per-port registry keys with a
 * bit mask of runtime features held by the service, and the shared MemoryCache briefly keeps port
 * names and the operating-device list. Last-used folders are kept apart as a JSON file in a
 * per-user data folder, and Dispose disposes the registry passed in at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Text;
using System.IO;
using com.selraren.ServiceAPI;
using com.selraren.registry;

namespace com.selraren
{
    public class Persistence : IConfigPersistence, IDisposable, IFolderRememberingPersistence
    {
        /// <summary>
        /// Upper bound for collector slots, so slot names run from "000" to "999". The "d3" format
        /// gives each of them exactly three digits.
        /// </summary>
        const int maxCollectors = 1000;

        private readonly IRegistry registry;
        private readonly IRecordingServiceControl recordingServiceControl;
        /// <summary>
        /// Every version gate below reads this value, which is fixed for the life of the object.
        /// </summary>
        private readonly ServerVersionModel serverVersion;
        private bool disposedValue;

        /// <summary>
        /// Used only for the JSON user config files, never for registry keys, and recomputed on
        /// each access.
        /// </summary>
        private static string ConfToolDataFolder => Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "ConfTool");

        public Persistence(IRegistry registry, IRecordingServiceControl recordingServiceControl, ServerVersionModel serverVersion)
        {
            this.registry = registry;
            this.recordingServiceControl = recordingServiceControl;
            this.serverVersion = serverVersion;
        }

        /// <summary>
        /// Builds a new model on every access; nothing is cached.
        /// </summary>
        public ServerInformationModel ServerInformation => new ServerInformationModel()
        {
            Location = registry.Location,
            Version = serverVersion
        };

        public MailSettingsModel MailSettings
        {
            get
            {
                MailSettingsModel result = null;
                // Mail settings exist only from Rel4 on. For older releases the getter returns
                // null and the setter writes nothing, so callers must handle a null model.
                if (serverVersion.Release >= Release.Rel4)
                {
                    result = new MailSettingsModel()
                    {
                        SmtpHost = registry.GetString("smtpHost"),
                        SmtpPort = registry.GetInt("smtpPort"),
                        SmtpUser = registry.GetString("smtpUser"),
                        SmtpPass = registry.GetString("smtpPass"),
                        SmtpTls = registry.GetInt("smtpTls")
                    };

                    // Below schema 12 the sender is an address string under smtpFrom; from 12 on
                    // it is an index under smtpFromIdx. Only one of From and FromIdx is filled,
                    // and the other keeps the model's default.
                    if (serverVersion.ParamsSchema < 12)
                    {
                        result.From = registry.GetString("smtpFrom");
                    }
                    else
                    {
                        result.FromIdx = registry.GetInt("smtpFromIdx");
                    }

                    result.RecordingMailSubjectTemplate = registry.GetText("smtpSubject");
                    result.RecordingMailMsgTemplate = registry.GetText("smtpMsg");

                    if (serverVersion.ParamsSchema < 12)
                    {
                        result.AdminAddress = registry.GetString("smtpAdminAddress");
                    }
                    else
                    {
                        result.AdminAddressIdx = registry.GetInt("smtpAdminAddressIdx");
                    }

                    result.AdminAlertMinInterval = registry.GetInt("smtpMinInterval");
                }

                return result;
            }

            set
            {
                // Mirrors the getter's gates key for key, so a model read and written back under
                // the same schema round-trips. value must be non-null once the release gate
                // passes.
                if (serverVersion.Release >= Release.Rel4)
                {
                    registry.SetString("smtpHost", value.SmtpHost);
                    registry.SetInt("smtpPort", value.SmtpPort);
                    registry.SetString("smtpUser", value.SmtpUser);
                    registry.SetString("smtpPass", value.SmtpPass);
                    registry.SetInt("smtpTls", value.SmtpTls);

                    if (serverVersion.ParamsSchema < 12)
                    {
                        registry.SetString("smtpFrom", value.From);
                    }
                    else
                    {
                        registry.SetInt("smtpFromIdx", value.FromIdx);
                    }

                    registry.SetText("smtpSubject", value.RecordingMailSubjectTemplate);
                    registry.SetText("smtpMsg", value.RecordingMailMsgTemplate);

                    if (serverVersion.ParamsSchema < 12)
                    {
                        registry.SetString("smtpAdminAddress", value.AdminAddress);
                    }
                    else
                    {
                        registry.SetInt("smtpAdminAddressIdx", value.AdminAddressIdx);
                    }

                    registry.SetInt("smtpMinInterval", value.AdminAlertMinInterval);
                }
            }
        }

        public TapiConfigModel TapiSettings
        {
            get
            {
                TapiConfigModel result = null;
                if (serverVersion.Release >= Release.Rel4)
                {
                    result = new TapiConfigModel(serverVersion)
                    {
                        TapiEnabled = registry.GetInt("TapiEnabled") != 0,
                        OutboundDialPrefix = registry.GetString("TapiOutboundDialPrefix")
                    };

                    // Schema gates for TAPI keys: Host and Port below 23, the number modifiers
                    // from 28, and OverwriteAgentInfo from 32. For example, schema 30 reads both
                    // modifiers but neither Host, Port nor the agent flag.
                    if (serverVersion.ParamsSchema < 23)
                    {
                        result.Host = registry.GetString("TapiRecsHost");
                        result.Port = registry.GetInt("TapiRecsPort");
                    }

                    if (serverVersion.ParamsSchema >= 28)
                    {
                        // The same JSON helpers serve the per-port modifiers; an unreadable value
                        // leaves the property null.
                        result.LocalNumberPrefixModifiers = GetPartyNumberModifier("TapiLocalPartyNumberModifier");
                        result.RemoteNumberPrefixModifiers = GetPartyNumberModifier("TapiRemotePartyNumberModifier");
                    }

                    if (serverVersion.ParamsSchema >= 32)
                    {
                        result.OverwriteAgentInfo = registry.GetInt("TapiOverwriteAgentInfo") != 0;
                    }
                }

                return result;
            }

            set
            {
                // Unlike the getter, this also writes when the release is Unknown, a case for
                // which the getter returns null.
                if (serverVersion.Release >= Release.Rel4
                    || serverVersion.Release == Release.Unknown)
                {
                    if (serverVersion.ParamsSchema < 23)
                    {
                        registry.SetString("TapiRecsHost", value.Host);
                        registry.SetInt("TapiRecsPort", value.Port);
                    }

                    registry.SetString("TapiOutboundDialPrefix", value.OutboundDialPrefix);
                    registry.SetInt("TapiEnabled", value.TapiEnabled ? 1 : 0);

                    if (serverVersion.ParamsSchema >= 28)
                    {
                        SetPartyNumberModifier("TapiLocalPartyNumberModifier", value.LocalNumberPrefixModifiers);
                        SetPartyNumberModifier("TapiRemotePartyNumberModifier", value.RemoteNumberPrefixModifiers);
                    }

                    if (serverVersion.ParamsSchema >= 32)
                    {
                        registry.SetInt("TapiOverwriteAgentInfo", value.OverwriteAgentInfo ? 1 : 0);
                    }
                }
            }
        }

        public ComPortConfigModel ComPortSettings
        {
            get
            {
                ComPortConfigModel result = null;
                if (serverVersion.Release >= Release.Rel4)
                {
                    // The whole serial port setup lives in one string key that ComPortConfigModel
                    // parses; the setter writes back its ConfigString.
                    result = new ComPortConfigModel(registry.GetString("ComPorts"));
                }

                return result;
            }

            set
            {
                if (serverVersion.Release >= Release.Rel4)
                {
                    registry.SetString("ComPorts", value.ConfigString);
                }
            }
        }

        public LoggingConfigModel LoggingSettings
        {
            get
            {
                // Each key falls back to its default when its query throws IllegalQuery. For
                // example, logLevelMail gives 4, and enableEventLog gives 1, which reads as true.
                return new LoggingConfigModel()
                {
                    LogLevelSyslog = GetRegistryIntOrDefault("logLevelSyslog", 6),
                    LogLevelConsole = GetRegistryIntOrDefault("logLevelConsole", 6),
                    LogLevelEMail = GetRegistryIntOrDefault("logLevelMail", 4),
                    DebugMask = GetRegistryIntOrDefault("logDebugMask", 0),

                    EnableEventLog = GetRegistryIntOrDefault("enableEventLog", 1) != 0,
                    MaxSyslogSizeKB = GetRegistryIntOrDefault("maxSyslogSizeKB", 1024),
                    MaxSyslogAgeDays = GetRegistryIntOrDefault("maxSyslogAgeDays", 100),
                    MaxEventLogAgeDays = GetRegistryIntOrDefault("maxEventLogAgeDays", 3650)
                };
            }

            set
            {
                // All eight keys are written without any version gate, unlike the mail and TAPI
                // setters.
                registry.SetInt("logLevelSyslog", value.LogLevelSyslog);
                registry.SetInt("logLevelConsole", value.LogLevelConsole);
                registry.SetInt("logLevelMail", value.LogLevelEMail);
                registry.SetInt("logDebugMask", value.DebugMask);

                registry.SetInt("enableEventLog", value.EnableEventLog ? 1 : 0);
                registry.SetInt("maxSyslogSizeKB", value.MaxSyslogSizeKB);
                registry.SetInt("maxSyslogAgeDays", value.MaxSyslogAgeDays);
                registry.SetInt("maxEventLogAgeDays", value.MaxEventLogAgeDays);
            }
        }

        /// <summary>
        /// Only IllegalQuery is turned into the default; any other exception from the registry
        /// reaches the caller.
        /// </summary>
        private int GetRegistryIntOrDefault(string registryPath, int defaultValue)
        {
            try
            {
                return registry.GetInt(registryPath);
            }
            catch (IllegalQuery)
            {
                return defaultValue;
            }
        }

        private string GetRegistryStringOrDefault(string registryPath, string defaultValue)
        {
            try
            {
                return registry.GetString(registryPath);
            }
            catch (IllegalQuery)
            {
                return defaultValue;
            }
        }

        public SpeechToTextConfigModel SpeechToTextSettings
        {
            get
            {
                // Defaults when a key throws IllegalQuery: port 443, TLS and strict certificate
                // check on, language "auto", 600 seconds, and summary off.
                return new SpeechToTextConfigModel()
                {
                    Host = GetRegistryStringOrDefault("speechAiHost", ""),
                    Port = GetRegistryIntOrDefault("speechAiPort", 443),
                    Tls = GetRegistryIntOrDefault("speechAiTls", 1) != 0,
                    StrictCertificateCheck = GetRegistryIntOrDefault("speechAiStrictCertificateCheck", 1) != 0,
                    ApiKey = GetRegistryStringOrDefault("speechAiApiKey", ""),
                    Language = GetRegistryStringOrDefault("speechToTextLanguage", "auto"),
                    MaxSeconds = GetRegistryIntOrDefault("speechToTextMaxSeconds", 600),
                    Summary = GetRegistryIntOrDefault("speechToTextSummary", 0) != 0
                };
            }

            set
            {
                registry.SetString("speechAiHost", value.Host);
                registry.SetInt("speechAiPort", value.Port);
                // Booleans are stored as 1 or 0, matching the getter's != 0 tests.
                registry.SetInt("speechAiTls", value.Tls ? 1 : 0);
                registry.SetInt("speechAiStrictCertificateCheck", value.StrictCertificateCheck ? 1 : 0);
                registry.SetString("speechAiApiKey", value.ApiKey);
                registry.SetString("speechToTextLanguage", value.Language);
                registry.SetInt("speechToTextMaxSeconds", value.MaxSeconds);
                registry.SetInt("speechToTextSummary", value.Summary ? 1 : 0);
            }
        }

        public CollectorConfigModel CollectorSettings
        {
            get
            {
                var settings = new CollectorConfigModel();
                // Read once and passed to every transfer set parsed below.
                var dirIdx = registry.GetInt("DirIdx");
                var keysOfCurrentPath = registry.SubKeyNames("");
                IEnumerable<string> collectorParameter = null;

                // ParameterNames is queried only when a root subkey named collector exists. If
                // that query throws IllegalQuery, the list stays null and the model has no
                // transfer sets.
                if (keysOfCurrentPath.Contains("collector"))
                {
                    try
                    {
                        collectorParameter = registry.ParameterNames("collector");
                    }
                    catch (IllegalQuery)
                    {
                    }
                }

                if (collectorParameter != null)
                {
                    // Slots are read as a contiguous run from "000". The scan stops at the first
                    // name that is missing, the first empty value, or the first IllegalQuery. For
                    // example, if 000 and 002 exist but 001 does not, only 000 is returned.
                    for (int i = 0; i < maxCollectors; i++)
                    {
                        // "d3" pads with zeros, so 7 becomes "007".
                        if (!collectorParameter.Contains(i.ToString("d3")))
                        {
                            break;
                        }

                        try
                        {
                            var transferSetString = registry.GetString("collector/" + i.ToString("d3"));
                            if (transferSetString == null || transferSetString.Length == 0)
                            {
                                break;
                            }

                            var transferSet = new CollectorTransferSetModel(transferSetString, dirIdx);

                            settings.TransferSets.Add(transferSet);
                        }
                        catch (IllegalQuery)
                        {
                            break;
                        }
                    }
                }

                return settings;
            }

            set
            {
                // Writes the sets to slots 0..n-1 in list order, then deletes slots from n upward
                // so that stale entries from a longer earlier list do not reach the getter's
                // contiguous scan. For example, going from 5 sets to 2 writes 000 and 001, then
                // deletes 002, 003, 004 and onward.
                int i = 0;
                foreach (var transferSet in value.TransferSets)
                {
                    registry.SetString("collector/" + i.ToString("d3"), transferSet.ToClientInfoString());
                    i++;
                }

                for (; i < maxCollectors; i++)
                {
                    try
                    {
                        // The loop ends at the first deletion that throws IllegalQuery, or after
                        // slot 999.
                        registry.DeleteValue("collector/" + i.ToString("d3"));
                    }
                    catch (IllegalQuery)
                    {
                        break;
                    }
                }
            }
        }

        public DevicesStatusModel DevicesStatus
        {
            get
            {
                var result = new DevicesStatusModel();

                // Every root subkey is tried as a serial. Names whose type is None, or whose type
                // has no ports, are skipped.
                foreach (var serial in registry.SubKeyNames(""))
                {
                    var type = Interface.TypeFromSerial(serial);
                    if (type != Interface.Type.None)
                    {
                        int portCount = Interface.PortsFromType(type);
                        if (portCount > 0)
                        {
                            var deviceStatus = new DevicesStatusModel.DeviceStatusModel(serial)
                            {
                                Status = GetDeviceStatus(serial)
                            };

                            // Port indexes run from 0 to portCount-1, and each one's keys sit
                            // under GetRegistryPathOfDevice(serial, i).
                            for (int i = 0; i < portCount; ++i)
                            {
                                // Names are cached for 10 seconds under "portName {serial}-{i}". A
                                // null name is not cached, so a port without a name is read from
                                // the registry on every call.
                                var portName = deviceStatusCache.Get($"portName {serial}-{i}") as string;

                                if (portName == null)
                                {
                                    portName = registry.GetString(GetRegistryPathOfDevice(serial, i) + "Name");

                                    if (portName != null)
                                    {
                                        deviceStatusCache.Set($"portName {serial}-{i}", portName, DateTimeOffset.Now + TimeSpan.FromSeconds(10));
                                    }
                                }

                                var portStatus = new DevicesStatusModel.PortStatusModel(deviceStatus, serial, i, portName)
                                {
                                    Enabled = IsPortEnabled(serial, i)
                                };

                                deviceStatus.Ports.Add(portStatus);
                            }

                            result.Devices.Add(deviceStatus);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// MemoryCache.Default is the process-wide default instance, so these keys share it with
        /// any other code that uses the default cache.
        /// </summary>
        private ObjectCache deviceStatusCache = MemoryCache.Default;

        public DevicesStatusModel.StatusEnum GetDeviceStatus(string serial)
        {
            // The list is cached for 2 seconds, so one DevicesStatus pass over many devices asks
            // the service about once rather than once per device.
            var operatingDevices = deviceStatusCache.Get("operatingDevices") as IEnumerable<string>;

            if (operatingDevices == null)
            {
                operatingDevices = recordingServiceControl.GetOperatingDevices();
                if (operatingDevices != null)
                {
                    deviceStatusCache.Set("operatingDevices", operatingDevices, DateTimeOffset.Now + TimeSpan.FromSeconds(2));
                }
            }

            if (operatingDevices != null)
            {
                // Walks the list in order and stops at the first entry that matches either way. An
                // exact, case-sensitive match means Running, and a match only when ignoring case
                // means Starting. For example, serial "ab12" against an entry "AB12" gives
                // Starting.
                foreach (var s in operatingDevices)
                {
                    // serial? -> Running
                    if (serial == s)
                    {
                        return DevicesStatusModel.StatusEnum.Running;
                    }
                    if (serial.Equals(s, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return DevicesStatusModel.StatusEnum.Starting;
                    }
                }
            }

            // Reached when the serial is not in the list or the service returned null: Stopped if
            // the DontStart bit is set, otherwise StartInitiated.
            return IsRuntimeFeatureEnabled(serial, RuntimeFeature.DontStart) ? DevicesStatusModel.StatusEnum.Stopped : DevicesStatusModel.StatusEnum.StartInitiated;
        }

        public LocationResourceModel DefaultStorageLocation
        {
            get
            {
                // DirIdx selects an entry in folderList; the result is null when that entry is
                // empty or malformed. The setter writes only the index and leaves the folder entry
                // unchanged.
                return GetLocation(registry.GetInt("DirIdx"));
            }
            set
            {
                registry.SetInt("DirIdx", value.Index);
            }
        }

        public UserListModel Users
        {
            get
            {
                var result = new UserListModel();
                foreach (var user in recordingServiceControl.ListUsers())
                {
                    result.Users.Add(user);
                }

                return result;
            }
        }

        public GroupListModel Groups
        {
            get
            {
                var result = new GroupListModel();
                foreach (var group in recordingServiceControl.ListGroups())
                {
                    result.Groups.Add(group);
                }

                return result;
            }
        }

        public void AddUser(UserSettingsModel userSettings, PasswordModel passwordModel)
        {
            // The login name is taken from the settings model and passed on as its own argument.
            recordingServiceControl.AddUser(userSettings.LoginName, userSettings, passwordModel.Password);
        }

        public void DeleteUser(string user)
        {
            recordingServiceControl.DeleteUser(user);
        }

        public UserSettingsModel GetUserSettings(string username)
        {
            var userSettings = recordingServiceControl.GetUserSettings(username);

            // Null display name, phone and email become empty strings, while Group and the flags
            // are copied as returned.
            return new UserSettingsModel()
            {
                LoginName = username,
                DisplayName = userSettings.DisplayName ?? "",
                Group = userSettings.Group,
                Phone = userSettings.Phone ?? "",
                EMail = userSettings.EMail ?? "",
                Enabled = userSettings.Enabled,
                ChangePassword = userSettings.ChangePassword
            };
        }

        public void ChangeUserSettings(UserSettingsModel userSettings)
        {
            recordingServiceControl.SetUserSettings(userSettings.LoginName, userSettings);
        }

        public void ChangeUserPassword(PasswordModel passwordModel)
        {
            recordingServiceControl.ChangeUserPassword(passwordModel.User, passwordModel.Password);
        }

        public void AddGroup(GroupSettingsModel groupSettings)
        {
            recordingServiceControl.AddGroup(groupSettings.Name, groupSettings.Permissions);
        }

        public void DeleteGroup(string group)
        {
            recordingServiceControl.DeleteGroup(group);
        }

        public GroupSettingsModel GetGroupSettings(string groupName)
        {
            var groupConfig = recordingServiceControl.GetGroupSettings(groupName);

            return new GroupSettingsModel(groupName, groupConfig);
        }

        public void ChangeGroupSettings(GroupSettingsModel groupSettings)
        {
            recordingServiceControl.SetGroupSettings(groupSettings.Name, groupSettings.Permissions);
        }

        public LdapConfigModel LdapSettings
        {
            get
            {
                LdapConfigModel result = new LdapConfigModel();

                // An IllegalQuery leaves the domain as string.Empty instead of failing the read;
                // the hostExtensionTableFile getter below works the same way.
                try
                {
                    result.LdapDomain = registry.GetString("ldapDomain");
                }
                catch (IllegalQuery)
                {
                    result.LdapDomain = string.Empty;
                }

                return result;
            }

            set
            {
                registry.SetString("ldapDomain", value.LdapDomain);
            }
        }

        public HostExtensionConfigModel HostExtensionSettings
        {
            get
            {
                HostExtensionConfigModel result = new HostExtensionConfigModel();

                try
                {
                    result.HostExtensionTableFile = registry.GetString("hostExtensionTableFile");
                }
                catch (IllegalQuery)
                {
                    result.HostExtensionTableFile = string.Empty;
                }

                return result;
            }

            set
            {
                registry.SetString("hostExtensionTableFile", value.HostExtensionTableFile);
            }
        }

        /// <summary>
        /// Parses a '|'-separated folder entry: field 0 is the path, field 1 the space limit and
        /// field 2 the limit factor. Entries with fewer than 4 fields give null, and a number that
        /// does not parse becomes 0. For example, "D:\rec|500|3|x" gives a local directory D:\rec
        /// with limit 500 and factor 3.
        /// </summary>
        private LocationResourceModel ParseFolderEntry(string folder, int dirIdx)
        {
            var split = folder.Split('|');
            if (split.Length >= 4)
            {
                if (!int.TryParse(split[1], out int spaceLimit))
                {
                    spaceLimit = 0;
                }
                if (!int.TryParse(split[2], out int spaceLimitFactor))
                {
                    spaceLimitFactor = 0;
                }

                StoragePathModel path;

                // Exactly 6 fields mean a network share, built from fields 0 and 4 plus field 5
                // passed through Hash.GetKeyOf and ASCII-decoded. Any other count of at least 4
                // fields is a local directory, or EmptyStoragePathModel when field 0 is empty.
                if (split.Length != 6)
                {
                    if (!string.IsNullOrEmpty(split[0]))
                    {
                        path = new LocalDirectoryModel(split[0]);
                    }
                    else
                    {
                        path = new EmptyStoragePathModel();
                    }
                }
                else
                {
                    path = new NetworkShareModel(
                        split[0],
                        split[4],
                        Encoding.ASCII.GetString(
                            Hash.GetKeyOf(split[5])
                        )
                    );
                }

                // The name argument is always null here; only the index, path and limits come from
                // the entry.
                return new LocationResourceModel(dirIdx, null, path, spaceLimit, spaceLimitFactor);
            }

            return null;
        }

        public LocationResourceModel GetLocation(int locationIdx)
        {
            LocationResourceModel result = null;

            // The key is "folderList", then the registry delimiter, then the index; with a
            // delimiter of "/", index 2 reads "folderList/2".
            var folder = registry.GetString("folderList" + registry.Delimiter + locationIdx);
            if (!string.IsNullOrEmpty(folder))
            {
                result = ParseFolderEntry(folder, locationIdx);
            }

            return result;
        }

        /// <summary>
        /// A port counts as enabled only when disablePort reads exactly 0. Any other value, or any
        /// exception at all, gives false.
        /// </summary>
        public bool IsPortEnabled(string serial, int portIdx)
        {
            var result = false;

            try
            {
                if (registry.GetInt(GetRegistryPathOfDevice(serial, portIdx) + "disablePort") == 0)
                {
                    result = true;
                }
            }
            catch
            {
            }

            return result;
        }

        public void EnablePort(string serial, int portIdx)
        {
            // Writes 0 to enable and 1 to disable, the values IsPortEnabled tests.
            registry.SetInt(GetRegistryPathOfDevice(serial, portIdx) + "disablePort", 0);
        }

        public void DisablePort(string serial, int portIdx)
        {
            registry.SetInt(GetRegistryPathOfDevice(serial, portIdx) + "disablePort", 1);
        }

        public void RestartDevice(string serial)
        {
            recordingServiceControl.RestartDevice(serial);
        }

        public void DeleteDevice(string serial)
        {
            // Sets DontStart, removes the device, restarts it, then clears DontStart. If a step
            // throws, the later steps do not run, and the DontStart bit may stay set.
            BlockDevice(serial);
            RemoveDeviceFromRegistry(serial);
            RestartDevice(serial);
            UnblockDevice(serial);
        }

        public bool IsDeviceBlocked(string serial)
        {
            return IsRuntimeFeatureEnabled(serial, RuntimeFeature.DontStart);
        }

        public void BlockDevice(string serial)
        {
            EnableRuntimeFeature(serial, RuntimeFeature.DontStart);
        }

        public void UnblockDevice(string serial)
        {
            DisableRuntimeFeature(serial, RuntimeFeature.DontStart);
        }

        public bool IsCreatingDumpFile(string serial)
        {
            return IsRuntimeFeatureEnabled(serial, RuntimeFeature.DumpFile);
        }

        public void DumpFileOn(string serial)
        {
            EnableRuntimeFeature(serial, RuntimeFeature.DumpFile);
        }

        public void DumpFileOff(string serial)
        {
            DisableRuntimeFeature(serial, RuntimeFeature.DumpFile);
        }

        public bool IsCreatingRawDumpFile(string serial)
        {
            return IsRuntimeFeatureEnabled(serial, RuntimeFeature.RawFile);
        }

        public void RawDumpFileOn(string serial)
        {
            EnableRuntimeFeature(serial, RuntimeFeature.RawFile);
        }

        public void RawDumpFileOff(string serial)
        {
            DisableRuntimeFeature(serial, RuntimeFeature.RawFile);
        }

        public bool IsCreatingSipDumpFile(string serial)
        {
            return IsRuntimeFeatureEnabled(serial, RuntimeFeature.SipDumpFile);
        }

        public void SipDumpFileOn(string serial)
        {
            EnableRuntimeFeature(serial, RuntimeFeature.SipDumpFile);
        }

        public void SipDumpFileOff(string serial)
        {
            DisableRuntimeFeature(serial, RuntimeFeature.SipDumpFile);
        }

        public string GetDataSource(string serial)
        {
            // Always read from port 0's key path, whatever the device's port count.
            return registry.GetString(GetRegistryPathOfDevice(serial, 0) + "dataSource");
        }

        public PartyNumberPrefixModifierListModel GetLocalPartyNumberModifier(string serial, int portIdx)
        {
            return GetPartyNumberModifier(GetRegistryPathOfDevice(serial, portIdx) + "localPartyNumberModifier");
        }

        public void SetLocalPartyNumberModifier(string serial, int portIdx, PartyNumberPrefixModifierListModel model)
        {
            SetPartyNumberModifier(GetRegistryPathOfDevice(serial, portIdx) + "localPartyNumberModifier", model);
        }

        public PartyNumberPrefixModifierListModel GetRemotePartyNumberModifier(string serial, int portIdx)
        {
            return GetPartyNumberModifier(GetRegistryPathOfDevice(serial, portIdx) + "remotePartyNumberModifier");
        }

        public void SetRemotePartyNumberModifier(string serial, int portIdx, PartyNumberPrefixModifierListModel model)
        {
            SetPartyNumberModifier(GetRegistryPathOfDevice(serial, portIdx) + "remotePartyNumberModifier", model);
        }

        private PartyNumberPrefixModifierListModel GetPartyNumberModifier(string registryPath)
        {
            try
            {
                // Any exception, whether from the registry read or from deserializing, yields
                // null.
                return JsonSerializerHelper.JsonDeserialize<PartyNumberPrefixModifierListModel>(registry.GetString(registryPath));
            }
            catch
            {
                return null;
            }
        }

        private void SetPartyNumberModifier(string registryPath, PartyNumberPrefixModifierListModel model)
        {
            // A null model is stored as an empty string rather than as serialized JSON.
            var value = model == null ? "" : JsonSerializerHelper.JsonSerialize(model);

            registry.SetString(registryPath, value);
        }

        public string PrefilterRuleKeyName(int i)
        {
            // Numbers below 100 get two digits and the rest three or more: 7 gives "rule07", 123
            // gives "rule123", and 1000 gives "rule1000".
            var j = i < 100 ? string.Format("{0:00}", i) : string.Format("{0:000}", i);
            return "rule" + j;
        }

        public string GetLastUsedFolder(string topic)
        {
            // A missing, unreadable or unparsable file gives null before the topic is checked, so
            // an unknown topic throws ArgumentException only when the file was read.
            var model = ReadJsonUserConfig<LastUsedFoldersModel>("folders.json");
            if (model != null)
            {
                switch (topic)
                {
                    case "licenseFile":
                        return model.LicenseFile;
                    case "licenseFileSubmissionRequest":
                        return model.LicenseFileSubmissionRequest;
                    case "preFilter":
                        return model.PreFilter;
                    default:
                        throw new ArgumentException("invalid topic");
                }
            }
            return null;
        }

        public void SetLastUsedFolder(string topic, string folder)
        {
            // Read-modify-write: the folders for the other topics are kept. An unknown topic
            // throws before anything is written.
            var model = ReadJsonUserConfig<LastUsedFoldersModel>("folders.json");
            if (model == null)
            {
                model = new LastUsedFoldersModel();
            }

            switch (topic)
            {
                case "licenseFile":
                    model.LicenseFile = folder;
                    break;
                case "licenseFileSubmissionRequest":
                    model.LicenseFileSubmissionRequest = folder;
                    break;
                case "preFilter":
                    model.PreFilter = folder;
                    break;
                default:
                    throw new ArgumentException("invalid topic");
            }

            WriteJsonUserConfig("folders.json", model);
        }

        private string GetRegistryPathOfDevice(string serial, int portIdx)
        {
            // Builds serial, delimiter, "port", index, delimiter. For example, "S1", port 0 and
            // "/" give "S1/port0/", to which names such as "disablePort" are appended.
            return string.Format("{0}{1}port{2}{1}", serial, registry.Delimiter, portIdx);
        }

        private void RemoveDeviceFromRegistry(string serial)
        {
            recordingServiceControl.RemoveDevice(serial);
        }

        /// <summary>
        /// The values are bit positions, not masks: DumpFile is bit 1, so its mask is 2, and
        /// SipDumpFile's mask is 16.
        /// </summary>
        private enum RuntimeFeature
        {
            DontStart = 0,
            DumpFile = 1,
            RawFile = 2,
            DontStartUntilConfigChange = 3,
            SipDumpFile = 4,
        }

        private bool IsRuntimeFeatureEnabled(string serial, RuntimeFeature flagPosition)
        {
            var deviceArgs = recordingServiceControl.GetDeviceArgs(serial);
            // A value of -1 from the service counts as no flags set. For example, args 5 (binary
            // 101) have DontStart and RawFile set but not DumpFile.
            return deviceArgs != -1 && (deviceArgs & (1 << (int)flagPosition)) != 0;
        }

        private void EnableRuntimeFeature(string serial, RuntimeFeature flagPosition)
        {
            var deviceArgs = recordingServiceControl.GetDeviceArgs(serial);
            if (deviceArgs == -1)
            {
                // -1 is replaced by 0 before OR-ing, so enabling DumpFile from -1 writes 2.
                deviceArgs = 0;
            }
            recordingServiceControl.SetDeviceArgs(serial, deviceArgs | (1 << (int)flagPosition));
        }

        private void DisableRuntimeFeature(string serial, RuntimeFeature flagPosition)
        {
            var deviceArgs = recordingServiceControl.GetDeviceArgs(serial);
            // Negative args are left untouched, since no flag can be cleared. Otherwise only the
            // one bit is cleared: 5 with DontStart cleared becomes 4.
            if (deviceArgs >= 0)
            {
                recordingServiceControl.SetDeviceArgs(serial, deviceArgs & ~(1 << (int)flagPosition));
            }
        }

        public void GeneratePrivateSslKey(CsrAttributesModel csrAttributes)
        {
            // The fields are passed by position, so their order must match the service method's
            // parameter order.
            recordingServiceControl.GeneratePrivateSslKey(
                csrAttributes.CommonName,
                csrAttributes.EMailAddress,
                csrAttributes.Country,
                csrAttributes.Province,
                csrAttributes.Locality,
                csrAttributes.Organization,
                csrAttributes.OrganizationalUnit,
                csrAttributes.DNSNames,
                csrAttributes.IPAddresses
                );
        }

        public string GetSslCertificateSigningRequest()
        {
            return recordingServiceControl.GetSslCertificateSigningRequest();
        }

        public void SetSslCertificate(string crt, string key = null)
        {
            // The key is optional, and its default null is passed on unchanged.
            recordingServiceControl.SetSslCertificate(crt, key);
        }

        public IRegistry Registry => registry;

        /// <summary>
        /// disposedValue makes a second Dispose a no-op, so the registry is disposed at most once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    registry.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private T ReadJsonUserConfig<T>(string fileName) where T : class
        {
            string configText = null;
            try
            {
                // Any failure to read, including a missing folder or file, leaves configText null.
                configText = File.ReadAllText(Path.Combine(ConfToolDataFolder, fileName));
            }
            catch
            {
            }

            T model;
            try
            {
                // Parse failures are swallowed too, so callers cannot tell a missing file from a
                // corrupt one: both give null.
                model = JsonSerializerHelper.JsonDeserialize<T>(configText);
            }
            catch
            {
                model = null;
            }

            return model;
        }

        private void WriteJsonUserConfig<T>(string fileName, T model) where T : class
        {
            var modelJson = JsonSerializerHelper.JsonSerialize(model);

            // Creates the folder if needed so that the first write succeeds; serialization and
            // write errors reach the caller.
            Directory.CreateDirectory(ConfToolDataFolder);
            File.WriteAllText(Path.Combine(ConfToolDataFolder, fileName), modelJson);
        }
    }
}
