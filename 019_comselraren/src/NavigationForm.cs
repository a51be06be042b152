/*
 * Runs the main window of a configuration client for a remote recording service. When the form is
 * first shown, it logs in, first from command-line arguments and then through a repeating login
 * dialog. It rejects servers whose parameter schema is out of range or whose user lacks
 * configuration rights, then builds the connection objects that every configuration page shares.
 * The start page lists configuration pages, filtered by what the server offers. Picking one swaps
 * the list out of the dialog's third row for a page control created by reflection. The back button
 * saves or discards that page and brings the list back, or logs out when the list is already
 * showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

using L = com.selraren.L;
using LManagement = com.selraren.Licensing.LicenseManagement;

namespace com.selraren
{
    public class NavigationForm : BaseForm, ILocalizableComponent, IDisposable
    {
        /// <summary>
        /// Accepted parameter schema range, inclusive at both ends: ShowLogin rejects a server
        /// reporting 10 as too old and 33 as too new, and accepts 11 through 32.
        /// </summary>
        private const int minServerParamsSchemaVersion = 11;
        private const int maxServerParamsSchemaVersion = 32;

        /// <summary>
        /// Raw command-line arguments; ParseApplicationArguments reads a host at index 0, a port at
        /// index 1 and a recording device at index 2.
        /// </summary>
        private readonly string[] loginArgs;
        private readonly HelpBrowser helpBrowser;

        /// <summary>
        /// Built by InitConfigItemList; each item's key is shared by the image list, the list view
        /// items and the page lookup.
        /// </summary>
        private IEnumerable<ConfigItem> configItems;
        /// <summary>
        /// Stays null until a login is accepted; while it is null, the capability checks that read
        /// the registry report false and the title shows no server information.
        /// </summary>
        private IConfigPersistence persistence = null;
        private ServerVersionModel serverVersion;
        private IRecordingServiceControl recordingServiceControl = null;
        private IRemoteFileAccess remoteFileAccess = null;
        private ServiceAPI.IConfigurationServiceClient configurationService = null;

        private SipDeviceCreator sipDeviceCreator = null;
        /// <summary>
        /// Null while the list page is showing; otherwise it holds the open page, whose Tag is the
        /// ConfigItem it was created from.
        /// </summary>
        private ConfigControlBase currentConfigControl;
        private L.AutoUpdater localizationUpdater;
        private LoginModel loginModel;

        /// <summary>
        /// The names of these members are stored as strings in ConfigItem.key and parsed back with
        /// Enum.Parse, so every key must match a member name exactly.
        /// </summary>
        private enum ConfigControlKey
        {
            UserManagement,
            GroupSettings,
            Language,
            MailSettings,
            TapiCallMatching,
            Logging,
            Licenses,
            ComPortSettings,
            Collector,
            Devices,
            DefaultStorageLocation,
            Archiving,
            Information,
            SslCertificateManagement,
        };

        /// <summary>
        /// Describes one configuration page. configControlType must have a public constructor
        /// taking the seven arguments that SwitchToConfigurationPage passes, in that order.
        /// </summary>
        class ConfigItem
        {
            public string key;
            public L.Key textKey;
            public Bitmap image;
            public Type configControlType;
        };

        /// <summary>
        /// Login is not done here but in the Shown handler. At this point no page is open, so
        /// SwitchBackToNavigationPage only sets up the header: the title, the vendor image and the
        /// logout icon.
        /// </summary>
        public NavigationForm(string[] args)
        {
            this.loginArgs = args;

            InitializeComponent();

            this.Icon = DefaultResources.app_configuration;

            this.localizationUpdater = new L.AutoUpdater(this);

            // Help content is looked up in a folder named ct next to the executable.
            this.helpBrowser = new HelpBrowser(
                L.SOf("Service Configuration – Help"),
                this.Icon,
                System.IO.Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "ct",
                L.SOf("en")
            );

            SwitchBackToNavigationPage();
        }

        #region ILocalizableComponent

        /// <summary>
        /// Builds the window title from the server's location and version once connected; for
        /// example, location Office and version 1.0 give "Recording Service Configuration (Office,
        /// 1.0)". It then rebuilds and refilters the page list, so a new login or a language change
        /// refreshes which pages are offered.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.SOf("Recording Service Configuration");
            if (this.persistence != null)
            {
                this.Text += " (";
                var info = this.persistence.ServerInformation;
                if (!string.IsNullOrEmpty(info.Location))
                {
                    this.Text += info.Location + ", ";
                }
                this.Text += info.Version.Version + ")";
            }
            if (this.currentConfigControl == null)
            {
                this.labelTitle.Text = L.SOf("Recording Service Configuration");
            }
            else
            {
                // The Tag is set by SwitchToConfigurationPage, so an open page keeps its localized
                // heading.
                var configItem = this.currentConfigControl.Tag as ConfigItem;
                if (configItem != null)
                {
                    this.labelTitle.Text = L.SOf(configItem.textKey);
                }
            }

            this.InitConfigItemList();
            this.ShowAvailableConfigItems();
        }

        private void InitConfigItemList()
        {
            // Replaces the images loaded by the designer with one image per page, stored under the
            // page key that list items use as their ImageKey.
            this.imageList.Images.Clear();
            // The order of this array is the order in which the pages appear in the list.
            this.configItems = new[] {
                        new ConfigItem { key = ConfigControlKey.Devices.ToString(),                textKey = L.KOf("Devices"),              image = DefaultResources.config_devices,            configControlType = typeof(DevicesConfigControl) },
                        new ConfigItem { key = ConfigControlKey.UserManagement.ToString(),         textKey = L.KOf("User Management"),      image = DefaultResources.config_users,              configControlType = typeof(UsersConfigControl) },
                        new ConfigItem { key = ConfigControlKey.GroupSettings.ToString(),          textKey = L.KOf("Group Settings"),       image = DefaultResources.config_groups,             configControlType = typeof(GroupsConfigControl) },
                        new ConfigItem { key = ConfigControlKey.MailSettings.ToString(),           textKey = L.KOf("Mail Settings"),        image = DefaultResources.config_mail,               configControlType = typeof(MailConfigControl) },
                        new ConfigItem { key = ConfigControlKey.DefaultStorageLocation.ToString(), textKey = L.KOf("Storage Location"),     image = DefaultResources.config_storage,            configControlType = typeof(StorageLocationConfigControl) },
                        new ConfigItem { key = ConfigControlKey.Collector.ToString(),              textKey = L.KOf("Collector"),            image = DefaultResources.config_collector,          configControlType = typeof(CollectorConfigControl) },
                        new ConfigItem { key = ConfigControlKey.Archiving.ToString(),              textKey = L.KOf("Archiving"),            image = DefaultResources.config_archiving,          configControlType = typeof(ArchivingConfigControl) },
                        new ConfigItem { key = ConfigControlKey.TapiCallMatching.ToString(),       textKey = L.KOf("TAPI Call Matching"),   image = DefaultResources.config_tapi_call_matching, configControlType = typeof(TapiConfigControl) },
                        new ConfigItem { key = ConfigControlKey.ComPortSettings.ToString(),        textKey = L.KOf("COM Port Settings"),    image = DefaultResources.config_com_port,           configControlType = typeof(ComPortConfigControl) },
                        new ConfigItem { key = ConfigControlKey.Licenses.ToString(),               textKey = L.KOf("Software Licenses"),    image = DefaultResources.config_licenses,           configControlType = typeof(LicenseManagerControl) },
                        new ConfigItem { key = ConfigControlKey.SslCertificateManagement.ToString(),textKey= L.KOf("SSL Certificate Management"),image = DefaultResources.config_certificate,    configControlType= typeof(SslCertificateManagementControl) },
                        new ConfigItem { key = ConfigControlKey.Logging.ToString(),                textKey = L.KOf("Logging"),              image = DefaultResources.config_logging,            configControlType = typeof(LoggingConfigControl) },
                        new ConfigItem { key = ConfigControlKey.Language.ToString(),               textKey = L.KOf("Select Language"),      image = DefaultResources.config_language,           configControlType = typeof(LanguageConfigControl) },
                        new ConfigItem { key = ConfigControlKey.Information.ToString(),            textKey = L.KOf("Information"),          image = DefaultResources.config_information,        configControlType = typeof(InformationConfigControl) },
                    };

            foreach (var configItem in this.configItems)
            {
                this.imageList.Images.Add(configItem.key, configItem.image);
            }
        }

        /// <summary>
        /// Pages not named in the switch (devices, mail, storage location, language, information)
        /// are always listed. Each list item gets the page key as its image key, which
        /// SwitchToSelectedConfigurationPage later matches to find the item.
        /// </summary>
        private void ShowAvailableConfigItems()
        {
            this.listView.Items.Clear();
            foreach (var configItem in this.configItems)
            {
                var hideConfigItem = false;
                switch ((ConfigControlKey)Enum.Parse(typeof(ConfigControlKey), configItem.key))
                {
                    case ConfigControlKey.Collector:
                        hideConfigItem = !this.HaveCollector;
                        break;
                    case ConfigControlKey.ComPortSettings:
                        hideConfigItem = !this.HaveComPortConnector;
                        break;
                    case ConfigControlKey.TapiCallMatching:
                        hideConfigItem = !this.HaveTapiConnector;
                        break;
                    case ConfigControlKey.Logging:
                        hideConfigItem = !this.HaveLoggingManager;
                        break;
                    case ConfigControlKey.Licenses:
                        hideConfigItem = !this.HaveLicenseManager;
                        break;
                    case ConfigControlKey.UserManagement:
                    case ConfigControlKey.GroupSettings:
                        hideConfigItem = !this.HaveUserManagement;
                        break;
                    case ConfigControlKey.Archiving:
                        hideConfigItem = !this.HaveArchiving;
                        break;
                    case ConfigControlKey.SslCertificateManagement:
                        hideConfigItem = !this.HaveSslConnection;
                        break;
                }
                if (!hideConfigItem)
                {
                    this.listView.Items.Add(
                        L.SOf(configItem.textKey),
                        configItem.key
                    );
                }
            }
        }

        /// <summary>
        /// True only when the root of the remote registry has a subkey named collector; any
        /// exception while reading counts as absent.
        /// </summary>
        private bool HaveCollector
        {
            get
            {
                if (this.persistence != null)
                {
                    try
                    {
                        if (this.persistence.Registry.SubKeyNames("").Contains("collector"))
                        {
                            return true;
                        }
                    }
                    catch { }
                }
                return false;
            }
        }

        /// <summary>
        /// The value read is thrown away: the connector counts as present exactly when reading
        /// ComPorts does not throw.
        /// </summary>
        private bool HaveComPortConnector
        {
            get
            {
                if (this.persistence != null)
                {
                    try
                    {
                        this.persistence.Registry.GetString("ComPorts");
                        return true;
                    }
                    catch { }
                }
                return false;
            }
        }

        /// <summary>
        /// Same probe as HaveComPortConnector, but with the TapiOutboundDialPrefix value.
        /// </summary>
        private bool HaveTapiConnector
        {
            get
            {
                if (this.persistence != null)
                {
                    try
                    {
                        this.persistence.Registry.GetString("TapiOutboundDialPrefix");
                        return true;
                    }
                    catch { }
                }
                return false;
            }
        }

        /// <summary>
        /// Schema 22 is also the point at which ReplaceCurrentRegistryConnection switches from the
        /// legacy license RPC to the current one.
        /// </summary>
        private bool HaveLicenseManager
        {
            get
            {
                return this.serverVersion != null && 22 <= this.serverVersion.ParamsSchema;
            }
        }

        /// <summary>
        /// Needs parameter schema 25 or later; before any login it is false.
        /// </summary>
        private bool HaveLoggingManager
        {
            get
            {
                return this.serverVersion != null && 25 <= this.serverVersion.ParamsSchema;
            }
        }

        /// <summary>
        /// Compares release values by order, so Rel5 and any later release qualify.
        /// </summary>
        private bool HaveUserManagement
        {
            get
            {
                if (this.serverVersion == null)
                {
                    return false;
                }
                return Release.Rel5 <= this.serverVersion.Release;
            }
        }

        /// <summary>
        /// Needs both a collector on the server and Rel5 or later, so it is false whenever
        /// HaveCollector is false.
        /// </summary>
        private bool HaveArchiving
        {
            get
            {
                if (!this.HaveCollector)
                {
                    return false;
                }
                if (this.serverVersion == null)
                {
                    return false;
                }
                return Release.Rel5 <= this.serverVersion.Release;
            }
        }

        private bool HaveSslConnection
        {
            get
            {
                if (this.serverVersion == null)
                {
                    return false;
                }
                return Release.Rel5 <= this.serverVersion.Release;
            }
        }

        // Show login dialog.
        private enum LoginPurpose
        {
            /// <summary>
            /// Only Logout changes behavior: it skips the command-line auto-login so that a logout
            /// cannot silently reconnect to the same server.
            /// </summary>
            Start,
            Logout,
            ShowCommunicationFailure,
        }
        /// <summary>
        /// Returns true only after a connection has passed the schema-range and permission checks
        /// and ReplaceCurrentRegistryConnection has succeeded. A rejected connection is disposed
        /// and the dialog opens again, while cancelling the dialog ends the loop and returns false.
        /// </summary>
        private bool ShowLogin(LoginPurpose purpose)
        {
            var done = false;

            // The arguments are parsed again on every call, so the login dialog is prefilled with
            // the command-line host even after a logout.
            var autoLoginItem = this.ParseApplicationArguments();

            RemoteRegistry newReg = null;
            if (purpose != LoginPurpose.Logout && (autoLoginItem != null))
            {
                // First, try to login using command line parameters
                using (var worker = new RemoteRegistryAutoLogin(this, autoLoginItem))
                {
                    // Auto-login is tried at most once per call, before the loop; later passes
                    // always go through the dialog.
                    newReg = worker.Login();
                }
            }

            while (!done)
            {
                if (newReg == null)
                {
                    // Auto login has failed or was aborted
                    using (var form = new LoginForm(this.LoadLoginHistory(), autoLoginItem))
                    {
                        // Auto-login is turned off in the dialog, so the user has to confirm the
                        // connection after a failed or skipped automatic attempt.
                        form.AutoLoginEnabled = false;

                        // Then show login dialog.
                        using (var worker = new RemoteRegistryLoginDialogWorker(form, this))
                        {
                            newReg = worker.ShowLoginDialog();
                        }
                        if (newReg != null)
                        {
                            // History is saved as soon as the dialog yields a connection, even if
                            // the later version or permission checks reject it.
                            this.SaveLoginHistory(form.LoginHistory);
                        }
                    }
                }

                if (newReg != null)
                {
                    // Parse the version number and replace current registry instance
                    var version = new ServerVersionModel(
                        this.GetServiceVersion(newReg),
                        this.GetParamsSchemaVersion(newReg)
                    );
                    // The version is read through the new registry before any shared state is
                    // touched, so a rejected server leaves the current connection in place.
                    if (version.ParamsSchema < minServerParamsSchemaVersion)
                    {
                        MessageSheet.Show(
                            this,
                            L.SOf("The recording software on the server is too old to work with this client. Please update the software on the server."),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );
                    }
                    else if (version.ParamsSchema > maxServerParamsSchemaVersion)
                    {
                        MessageSheet.Show(
                            this,
                            L.SOf("The recording software on the server is newer than this client. Please update this client software."),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );
                    }
                    else if (!this.HaveAdministratorPermissions(newReg.ConfigurationService))
                    {
                        MessageSheet.Show(
                            this,
                            L.SOf("You don't have sufficient permissions to configure the recording service."),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                    else
                    {
                        // By this point the shared fields already point at the new connection; the
                        // return value only reflects whether license management started.
                        done = this.ReplaceCurrentRegistryConnection(newReg, version);
                        if (done)
                        {
                            break;
                        }
                        else
                        {
                            MessageSheet.Show(
                                this,
                                L.SOf("There was a communication error with the recording software on the server."),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                            );
                        }
                    }
                    // Getting here means the connection was rejected. It is released, and the
                    // cleared newReg sends the next pass of the loop back to the login dialog.
                    purpose = LoginPurpose.ShowCommunicationFailure;
                    newReg?.Dispose();
                    newReg = null;
                }
                else
                {
                    // The user cancelled the dialog, so ShowLogin returns false with done still
                    // unset.
                    break;
                }
            }
            return done;
        }

        /// <summary>
        /// A service without authentication grants full access. Otherwise CanModifyConfig must be
        /// exactly true; missing user info or missing group permissions count as no permission.
        /// </summary>
        private bool HaveAdministratorPermissions(ServiceAPI.IConfigurationServiceClient configurationService)
        {
            if (configurationService.RequiresAuthentication)
            {
                return configurationService.GetUserInfo()?.GroupPermissions?.CanModifyConfig == true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Needs configurationService, so it may only run after ShowLogin has succeeded, as the
        /// Shown handler ensures. It prompts only if the server flags a password change and the
        /// user's group may change passwords.
        /// </summary>
        private void ChangePasswordIfRequiredByPolicy()
        {
            var userInfo = this.configurationService.GetUserInfo();
            if (userInfo != null)
            {
                if (userInfo.ChangePassword && userInfo.GroupPermissions != null && userInfo.GroupPermissions.CanChangePassword)
                {
                    if (
                        MessageSheet.Show(
                            this,
                            L.SOf("The server policy requires that you change your password now. Do you want to change the password?"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                        ) == DialogResult.Yes
                    )
                    {
                        this.ChangePassword();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a credential. The old password comes only from a user/password
        /// credential and is null otherwise. After a successful change, the stored credential for
        /// this host and user is removed and a Logout login is forced; cancelling that login closes
        /// the form. A failed change shows a message and keeps the session.
        /// </summary>
        private void ChangePassword()
        {
            string username = null;
            System.Security.SecureString oldPassword = null;
            if (this.configurationService.Credential != null)
            {
                username = this.configurationService.Credential.User;
                var credential = this.configurationService.Credential as ServiceAPI.UserPassCredential;
                if (credential != null)
                {
                    oldPassword = credential.SecurePassword;
                }
                using (var form = new ChangePasswordForm(username, oldPassword, false, null))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        var success = false;
                        try
                        {
                            this.configurationService.ChangePassword(oldPassword, form.Password);
                            success = true;
                        }
                        catch
                        {
                            MessageSheet.Show(this, L.SOf("Could not change the password."));
                        }
                        if (success)
                        {
                            if (!String.IsNullOrEmpty(username))
                            {
                                new AuthenticationManager().RemoveStoredCredential(this.configurationService.Host, username);
                            }
                            MessageSheet.Show(this, L.SOf("You will be logged-out in order to make the new password effective."));
                            if (!this.ShowLogin(LoginPurpose.Logout))
                            {
                                this.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when there are no arguments. Examples: "srv" gives host srv on the default
        /// port with no device; "srv 4000 dev1" gives all three parts. A port that is not a number
        /// gives 0, because TryParse overwrites the out value.
        /// </summary>
        private LoginHistory.HistoryItem ParseApplicationArguments()
        {

            int port = RemoteRegistryLoginDialogWorker.DefaultTcpPort;
            string recordingDevice = "";

            if (this.loginArgs != null && this.loginArgs.Length >= 1)
            {
                string hostname = this.loginArgs[0];
                if (this.loginArgs.Length >= 2)
                {
                    int.TryParse(this.loginArgs[1], out port);
                }
                if (this.loginArgs.Length >= 3)
                {
                    recordingDevice = this.loginArgs[2];
                }
                return new LoginHistory.HistoryItem(hostname, port, recordingDevice);
            }
            return null;
        }

        /// <summary>
        /// A missing value or a read error gives an empty string rather than an exception.
        /// </summary>
        private string GetServiceVersion(IRegistry reg)
        {
            var version = "";
            try
            {
                version = reg.GetString("Version");
            }
            catch { }
            return version;
        }

        /// <summary>
        /// The value is read as a long. Negative values, values above 0x80000000 and read errors
        /// all become 0, which lies below the minimum schema, so ShowLogin treats such a server as
        /// too old.
        /// </summary>
        private int GetParamsSchemaVersion(IRegistry reg)
        {
            long version;
            try
            {
                version = reg.GetInt("SchemaVersion");
                if (version < 0 || version > 0x80000000)
                {
                    version = 0;
                }
            }
            catch
            {
                version = 0;
            }
            return (int)version;
        }

        /// <summary>
        /// Kept in isolated storage for the current user and assembly, so no install-directory
        /// write access is needed.
        /// </summary>
        private const string loginHistoryFilename = "confTool.xml";
        /// <summary>
        /// Any failure, including the missing file on a first run, gives null, and the login dialog
        /// then starts with no history.
        /// </summary>
        private LoginHistory LoadLoginHistory()
        {
            try
            {
                using (var stream = new IsolatedStorageFileStream(loginHistoryFilename, FileMode.Open))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        var deserializer = new XmlSerializer(typeof(LoginHistoryModel));
                        var model = (LoginHistoryModel)deserializer.Deserialize(reader);
                        return new LoginHistory(GetHistoryItems(model.Hosts), RemoteRegistryLoginDialogWorker.DefaultTcpPort);
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Overwrites the whole file. Only hostnames are written, so ports and recording devices
        /// are not kept between runs, and write errors are ignored.
        /// </summary>
        private void SaveLoginHistory(LoginHistory history)
        {
            try
            {
                using (var stream = new IsolatedStorageFileStream(loginHistoryFilename, FileMode.Create))
                {
                    using (var writer = new StreamWriter(stream))
                    {
                        var serializer = new XmlSerializer(typeof(LoginHistoryModel));
                        serializer.Serialize(writer, GetHistoryItems(history));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Casts each entry to string while the caller enumerates it, not when this method is
        /// called.
        /// </summary>
        private static IEnumerable<string> GetHistoryItems(ArrayList hosts)
        {
            foreach (var host in hosts)
            {
                yield return (string)host;
            }
        }

        /// <summary>
        /// A null history gives an empty model, so an empty file is written rather than nothing.
        /// </summary>
        private static LoginHistoryModel GetHistoryItems(LoginHistory history)
        {
            var model = new LoginHistoryModel();
            if (history != null)
            {
                foreach (var item in history.Items)
                {
                    model.Hosts.Add(item.Hostname);
                }
            }
            return model;
        }

        /// <summary>
        /// Makes newReg the single backing object for registry access, file access, service control
        /// and configuration calls. It then starts license management with the RPC that matches the
        /// schema and refreshes the title, the page list and the start page. Returns the license
        /// start result.
        /// </summary>
        private bool ReplaceCurrentRegistryConnection(RemoteRegistry newReg, ServerVersionModel serverVersion)
        {
            var done = false;
            // The using statement reads this.persistence once, at entry, so the previous
            // connection's persistence (null on the first login) is the one disposed when the
            // block ends, after the new one has been installed.
            using (this.persistence)
            {
                this.persistence = new Persistence(newReg, newReg, serverVersion);
                this.serverVersion = serverVersion;
                this.remoteFileAccess = newReg;
                this.recordingServiceControl = newReg;
                this.configurationService = newReg.ConfigurationService;
                this.loginModel = new LoginModel()
                {
                    Hostname = newReg.Host,
                    Port = newReg.Port,
                    Credential = newReg.Credential
                };
                // Created per connection because it captures the current persistence and service
                // objects; the devices and license pages receive its methods as delegates.
                this.sipDeviceCreator = new SipDeviceCreator(
                    this,
                    this.persistence,
                    this.recordingServiceControl,
                    this.remoteFileAccess,
                    this.serverVersion
                );
                if (this.serverVersion.ParamsSchema >= 22)
                {
                    done = LManagement.Init(new Licensing.RecsLicenseRpc(
                        newReg.Host,
                        newReg.Port,
                        newReg.Credential,
                        60
                    ));
                }
                else
                {
                    done = LManagement.Init(new Licensing.LegacyRecsLicenseRpc(
                        newReg.Host,
                        newReg.Port,
                        this.serverVersion.ParamsSchema
                    ));
                }

                // Must come after the fields are set, because the title and the capability filters
                // read the new persistence and server version.
                this.LocalizeComponent();

                this.SwitchBackToNavigationPage();
            }
            return done;
        }

        /// <summary>
        /// Disposes any open page and creates the new one by reflection. If the page type has no
        /// matching constructor, Activator throws. The page goes into row 2, column 0, the slot the
        /// list panel left, and minimumSize keeps the dialog from shrinking below the list's size.
        /// </summary>
        private void SwitchToConfigurationPage(ConfigItem configItem, Size minimumSize)
        {
            if (this.currentConfigControl != null)
            {
                this.currentConfigControl.Dispose();
            }
            this.currentConfigControl = (ConfigControlBase)Activator.CreateInstance(
                    configItem.configControlType,
                    new object[] {
                        this,
                        this.helpBrowser,
                        this.persistence,
                        this.recordingServiceControl,
                        this.remoteFileAccess,
                        this.serverVersion,
                        this.loginModel
                    }
                );
            // Only the devices page and the license manager page get the SIP install hooks; every
            // other page is created without them.
            var devicesCtrl = this.currentConfigControl as DevicesConfigControl;
            if (devicesCtrl != null)
            {
                devicesCtrl.SipPreInstallCheck = new LicenseWizardForm.PreInstallCheckDelegate(sipDeviceCreator.InstallSipDevicePreCheck);
                devicesCtrl.SipPostInstaller = new LicenseWizardForm.PostInstallDelegate(sipDeviceCreator.InstallSipDevice);
            }
            else
            {
                var licenseMgr = this.currentConfigControl as LicenseManagerControl;
                if (licenseMgr != null)
                {
                    licenseMgr.SipPreInstallCheck = new LicenseWizardForm.PreInstallCheckDelegate(sipDeviceCreator.InstallSipDevicePreCheck);
                    licenseMgr.SipPostInstaller = new LicenseWizardForm.PostInstallDelegate(sipDeviceCreator.InstallSipDevice);
                }
            }
            this.tableLayoutPanelDialog.Controls.Add(this.currentConfigControl, 0, 2);
            this.currentConfigControl.Dock = DockStyle.Fill;
            this.currentConfigControl.Margin = new Padding(0);
            this.currentConfigControl.AutoSize = true;
            this.currentConfigControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.currentConfigControl.MinimumSize = minimumSize;
            // The Tag is set last; it is what LocalizeComponent and
            // SwitchToSelectedConfigurationPage use to tell which page is open.
            this.currentConfigControl.Tag = configItem;
        }

        /// <summary>
        /// Matches the selected item's ImageKey to a page key. If that page is already open,
        /// nothing is rebuilt, which lets click and activate both fire on one selection without
        /// creating the page twice. Layout is suspended so that removing the list and adding the
        /// page count as one relayout.
        /// </summary>
        private void SwitchToSelectedConfigurationPage()
        {
            if (this.listView.SelectedItems.Count > 0)
            {
                foreach (var configItem in this.configItems)
                {
                    if (configItem.key == this.listView.SelectedItems[0].ImageKey)
                    {
                        if (this.currentConfigControl == null || this.currentConfigControl.Tag != configItem)
                        {
                            this.SuspendLayout();
                            this.tableLayoutPanelDialog.SuspendLayout();
                            // The size is captured before the list panel is removed, because
                            // afterwards it no longer reflects the shown layout.
                            var minimumSize = this.panelListView.Size;
                            this.tableLayoutPanelDialog.Controls.Remove(this.panelListView);
                            this.SwitchToConfigurationPage(configItem, minimumSize);
                            this.labelTitle.Text = L.SOf(configItem.textKey);
                            this.pictureBoxTitle.Image = configItem.image;
                            this.pictureBoxTitle.Visible = true;
                            this.buttonBack.Image = DefaultResources.arrow_left;
                            this.tableLayoutPanelDialog.ResumeLayout(true);
                            this.ResumeLayout(true);
                        }
                        break;
                    }
                }
            }
            this.tableLayoutPanelDialog.Focus();
        }

        /// <summary>
        /// If the page has unsaved changes, the user is asked. No discards them, and Yes saves
        /// them; a save refused with UnauthorizedAccessException is reported, and the page still
        /// closes. Cancel, or closing the prompt, keeps the page open and leaves the header
        /// unchanged. When the page closes, the list panel goes back into row 2.
        /// </summary>
        private void SwitchBackToNavigationPage()
        {
            var configurationSaved = true;
            if (this.currentConfigControl != null)
            {
                if (this.currentConfigControl.Modified)
                {
                    switch (
                        MessageSheet.Show(
                            this,
                            L.SOf("There are unsaved settings. Do you want to save them?"),
                            MessageBoxButtons.YesNoCancel
                        )
                    )
                    {
                        case DialogResult.No:
                            // throw away unsaved changes and continue
                            break;
                        case DialogResult.Yes:
                            try
                            {
                                this.currentConfigControl.Save();
                            }
                            catch(UnauthorizedAccessException)
                            {
                                MessageSheet.Show(this,
                                        L.SOf("Could not write to Registry.\nYou need Administrator rights for that.\n"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                            }

                            break;
                        default:
                            configurationSaved = false;
                            break;
                    }
                }
                if (configurationSaved)
                {
                    // The search through the children confirms the page is still hosted before it
                    // is removed; once it is found, the loop stops, because the collection has
                    // just been changed.
                    foreach (Control ctrl in this.tableLayoutPanelDialog.Controls)
                    {
                        if (ctrl == this.currentConfigControl)
                        {
                            this.tableLayoutPanelDialog.Controls.Remove(ctrl);
                            this.currentConfigControl.Dispose();
                            this.currentConfigControl = null;

                            this.tableLayoutPanelDialog.Controls.Add(this.panelListView, 0, 2);
                            break;
                        }
                    }
                }
            }
            if (configurationSaved)
            {
                this.labelTitle.Text = L.SOf("Recording Service Configuration");
                bool showVendorImage = false;
                // showVendorImage stays false unless the theme callback sets it, so the vendor
                // image shows only when the theme enables it.
                Theming.SetProperty(v => { showVendorImage = v; }, DefaultResources.configShowVendorImage);
                this.pictureBoxTitle.Visible = showVendorImage;
                this.pictureBoxTitle.Image = DefaultResources.vendor_image;
                // On the start page the back button turns into a logout button, which matches the
                // two roles in buttonBack_Click.
                this.buttonBack.Image = DefaultResources.application_logout;
            }
            this.tableLayoutPanelDialog.Focus();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// DoEvents lets the form paint before the modal login loop blocks. A failed or cancelled
        /// login closes the form; a successful one may lead straight into a forced password change.
        /// </summary>
        private void NavigationForm_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            if (!this.ShowLogin(LoginPurpose.Start))
            {
                this.Close();
            }
            else
            {
                this.ChangePasswordIfRequiredByPolicy();
            }
        }

        /// <summary>
        /// Both this handler and ItemActivate can fire for one click; the already-open check in
        /// SwitchToSelectedConfigurationPage makes the second call do nothing.
        /// </summary>
        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            this.SwitchToSelectedConfigurationPage();
        }

        private void listView_ItemActivate(object sender, EventArgs e)
        {
            this.SwitchToSelectedConfigurationPage();
        }

        /// <summary>
        /// The back button has two roles: it closes an open page (which may be cancelled), or on
        /// the start page it logs out and asks for a new login, closing the form if that login is
        /// cancelled.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (this.currentConfigControl != null)
            {
                this.SwitchBackToNavigationPage();
            }
            else
            {
                if (!this.ShowLogin(LoginPurpose.Logout))
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// The one list item that is currently highlighted under the mouse; its colors go back to
        /// the list's own colors when the mouse moves off it.
        /// </summary>
        private ListViewItem hoverItem = null;

        /// <summary>
        /// The old highlight is cleared and the new one set between BeginUpdate and EndUpdate, so
        /// the list repaints once.
        /// </summary>
        private void listView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            if (this.hoverItem != e.Item)
            {
                this.listView.BeginUpdate();
                if (this.hoverItem != null)
                {
                    this.hoverItem.ForeColor = this.listView.ForeColor;
                    this.hoverItem.BackColor = this.listView.BackColor;
                }
                e.Item.ForeColor = SystemColors.HighlightText;
                e.Item.BackColor = SystemColors.Highlight;
                this.listView.EndUpdate();
                this.hoverItem = e.Item;
            }
        }

        /// <summary>
        /// Hit-tests on every move. Over empty space it clears the highlight; over a new item it
        /// moves the highlight there, and moving within the same item changes nothing.
        /// </summary>
        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            var item = this.listView.GetItemAt(e.Location.X, e.Location.Y);
            if (item == null)
            {
                if (this.hoverItem != null)
                {
                    this.hoverItem.ForeColor = this.listView.ForeColor;
                    this.hoverItem.BackColor = this.listView.BackColor;
                    this.hoverItem = null;
                }
            }
            else
            {
                if (this.hoverItem != item)
                {
                    if (this.hoverItem != null)
                    {
                        this.hoverItem.ForeColor = this.listView.ForeColor;
                        this.hoverItem.BackColor = this.listView.BackColor;
                    }
                    item.ForeColor = SystemColors.HighlightText;
                    item.BackColor = SystemColors.Highlight;
                    this.hoverItem = item;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes only the designer's component container before the base class; the page control
        /// is disposed when it is replaced or closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a dialog with three rows: the title row with back button, title and image; a
        /// one-pixel separator line; and the list panel, which is the slot swapped with page
        /// controls. The designer image list entries are replaced by InitConfigItemList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationForm));
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxLine = new com.selraren.ThemedPictureBox();
            this.tableLayoutPanelTitleRow = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureBoxTitle = new com.selraren.ThemedPictureBox();
            this.buttonBack = new com.selraren.ThemedButton();
            this.panelListView = new System.Windows.Forms.Panel();
            this.listView = new com.selraren.NavigationListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.tableLayoutPanelTitleRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            this.panelListView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTitleRow, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.panelListView, 0, 2);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(484, 311);
            this.tableLayoutPanelDialog.TabIndex = 3;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLine.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pictureBoxLine.Image = null;
            this.pictureBoxLine.Location = new System.Drawing.Point(0, 74);
            this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new System.Drawing.Size(484, 1);
            this.pictureBoxLine.TabIndex = 7;
            this.pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelTitleRow
            // 
            this.tableLayoutPanelTitleRow.AutoSize = true;
            this.tableLayoutPanelTitleRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTitleRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanelTitleRow.ColumnCount = 3;
            this.tableLayoutPanelTitleRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTitleRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitleRow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTitleRow.Controls.Add(this.labelTitle, 1, 0);
            this.tableLayoutPanelTitleRow.Controls.Add(this.pictureBoxTitle, 2, 0);
            this.tableLayoutPanelTitleRow.Controls.Add(this.buttonBack, 0, 0);
            this.tableLayoutPanelTitleRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTitleRow.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelTitleRow.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTitleRow.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTitleRow.Name = "tableLayoutPanelTitleRow";
            this.tableLayoutPanelTitleRow.RowCount = 1;
            this.tableLayoutPanelTitleRow.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTitleRow.Size = new System.Drawing.Size(484, 74);
            this.tableLayoutPanelTitleRow.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelTitle.Location = new System.Drawing.Point(51, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(329, 74);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Recording Service Configuration";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxTitle
            // 
            this.pictureBoxTitle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pictureBoxTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxTitle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pictureBoxTitle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTitle.Image")));
            this.pictureBoxTitle.Location = new System.Drawing.Point(400, 5);
            this.pictureBoxTitle.Margin = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.pictureBoxTitle.Name = "pictureBoxTitle";
            this.pictureBoxTitle.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxTitle.TabIndex = 2;
            this.pictureBoxTitle.TabStop = false;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonBack.AutoSize = true;
            this.buttonBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBack.FlatAppearance.BorderSize = 0;
            this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBack.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.Location = new System.Drawing.Point(12, 23);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(12);
            this.buttonBack.MaximumSize = new System.Drawing.Size(27, 27);
            this.buttonBack.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(27, 27);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelListView
            // 
            this.panelListView.AutoScroll = true;
            this.panelListView.AutoSize = true;
            this.panelListView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelListView.BackColor = System.Drawing.SystemColors.Window;
            this.panelListView.Controls.Add(this.listView);
            this.panelListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListView.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.panelListView.Location = new System.Drawing.Point(0, 75);
            this.panelListView.Margin = new System.Windows.Forms.Padding(0);
            this.panelListView.Name = "panelListView";
            this.panelListView.Padding = new System.Windows.Forms.Padding(20);
            this.panelListView.Size = new System.Drawing.Size(484, 236);
            this.panelListView.TabIndex = 0;
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.HideSelection = false;
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(20, 20);
            this.listView.Margin = new System.Windows.Forms.Padding(20);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.OwnerDraw = true;
            this.listView.Size = new System.Drawing.Size(444, 196);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.ItemActivate += new System.EventHandler(this.listView_ItemActivate);
            this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
            this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            // 
            // NavigationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(484, 311);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "NavigationForm";
            this.Text = "Navigation";
            this.Shown += new System.EventHandler(this.NavigationForm_Shown);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.tableLayoutPanelTitleRow.ResumeLayout(false);
            this.tableLayoutPanelTitleRow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).EndInit();
            this.panelListView.ResumeLayout(false);
            this.panelListView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row 2 of this panel holds either panelListView or currentConfigControl, never both.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelDialog;
        private ThemedPictureBox pictureBoxLine;
        private TableLayoutPanel tableLayoutPanelTitleRow;
        private Label labelTitle;
        private ThemedPictureBox pictureBoxTitle;
        private NavigationListView listView;
        private ImageList imageList;
        private ThemedButton buttonBack;
        private Panel panelListView;
        #endregion
    }
}
