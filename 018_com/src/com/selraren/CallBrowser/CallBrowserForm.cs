/*
 * Main window of the call browser. It creates a per-process download directory, runs login and
 * database selection against a database service client, and hosts tab controls whose own menu and
 * status strips it swaps in when a tab is selected. The constructor prepares the directory, the
 * tabs and a background vendor-notification check. When loading completes, ShowLogin builds a
 * nested Session that holds the connection, permissions, column layout and a 500 ms timer. Logout,
 * password changes, some settings dialogs and failed refreshes return through InvokeLogin, which
 * queues ShowLogin on the UI thread and closes the window if login is abandoned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using Newtonsoft.Json;

namespace com.selraren.CallBrowser {
    /// <summary>
    /// Summary description for CallBrowser.
    /// </summary>
    public class CallBrowserForm : BaseForm, ILocalizableComponent {
        private System.ComponentModel.IContainer components;
        private ThemedTabControl tabControl;
        private ThemedTabPage tabRecordings;
        private RecordingsControl recordingsControl;
        private ThemedMenuStrip menuStripDummy;
        private ThemedStatusStrip statusStripDummy;
        private System.Windows.Forms.Panel panelTabControl;
        /// <summary>
        /// Command-line arguments kept for ParseApplicationArguments. They are only consulted on
        /// the first login, when ShowLogin runs with applicationStarting true.
        /// </summary>
        private String[] loginArgs;
        /// <summary>
        /// Started in the constructor. Its completion callback fills VendorNotifications, and it is
        /// told about each notification the user marks as read.
        /// </summary>
        private VendorNotificationChecker vendorNotificationChecker;
        private IList<VendorNotification> vendorNotifications;
        /// <summary>
        /// Every tab the form manages, shown or not. Initialisation, deinitialisation, permission,
        /// language and notification-count updates all loop over this list in order.
        /// </summary>
        private List<TabBaseControl> tabs;
        /// <summary>
        /// Tab whose menu and status strips are installed on the form. Timer ticks and UpdateView
        /// reach only this tab. It is null before the first SwitchToTab and after
        /// SwitchToTab(null).
        /// </summary>
        private TabBaseControl selectedTab;
        /// <summary>
        /// Strips currently present in the form's Controls. SwitchToTab removes them before adding
        /// the next tab's strips, or the dummy strips when the tab has none.
        /// </summary>
        private MenuStrip currentMenuStrip;
        private StatusStrip currentStatusStrip;
        /// <summary>
        /// Re-entrancy guard. The database combo box handlers skip their work while it is true, so
        /// SelectedItem changes made by this code do not start another database switch.
        /// </summary>
        private bool modifyingDatabasesComboBoxes;
        private Localization.AutoUpdater localizationUpdater;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Only the designer container is released here. The session and the download directory
            // are released by the FormClosing handler through OnExit and DeleteDirectoryTree.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallBrowserForm));
            this.tabControl = new ThemedTabControl();
            this.tabRecordings = new ThemedTabPage();
            this.recordingsControl = new RecordingsControl();
            this.menuStripDummy = new ThemedMenuStrip();
            this.statusStripDummy = new ThemedStatusStrip();
            this.panelTabControl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabRecordings.SuspendLayout();
            this.panelTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabRecordings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.RendererName = null;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowTabAdder = false;
            this.tabControl.ShowTabCloser = false;
            this.tabControl.Size = new System.Drawing.Size(1008, 620);
            this.tabControl.TabAdderTooltipText = null;
            this.tabControl.TabAdderTooltipTitle = null;
            this.tabControl.TabCloserTooltipText = null;
            this.tabControl.TabCloserTooltipTitle = null;
            this.tabControl.TabIndex = 15;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabRecordings
            // 
            this.tabRecordings.Controls.Add(this.recordingsControl);
            this.tabRecordings.Name = "tabVoice";
            this.tabRecordings.Text = "Voice Recordings";
            this.tabRecordings.ToolTipText = "Recordings of Voice Calls";
            // 
            // recordingsControl
            // 
            this.recordingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordingsControl.Location = new System.Drawing.Point(0, 0);
            this.recordingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.recordingsControl.Name = "recordingsControl";
            this.recordingsControl.Size = new System.Drawing.Size(998, 588);
            this.recordingsControl.TabIndex = 0;
            // 
            // menuStripDummy
            // 
            this.menuStripDummy.Location = new System.Drawing.Point(0, 0);
            this.menuStripDummy.Name = "menuStripDummy";
            this.menuStripDummy.Size = new System.Drawing.Size(1008, 24);
            this.menuStripDummy.TabIndex = 26;
            this.menuStripDummy.Text = "menuStrip1";
            // 
            // statusStripDummy
            // 
            this.statusStripDummy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStripDummy.BackgroundImage")));
            this.statusStripDummy.Location = new System.Drawing.Point(0, 644);
            this.statusStripDummy.Name = "statusStripDummy";
            this.statusStripDummy.Size = new System.Drawing.Size(1008, 22);
            this.statusStripDummy.TabIndex = 26;
            this.statusStripDummy.Text = "statusStrip1";
            // 
            // panelTabControl
            // 
            this.panelTabControl.AutoSize = true;
            this.panelTabControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTabControl.Controls.Add(this.tabControl);
            this.panelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabControl.Location = new System.Drawing.Point(0, 24);
            this.panelTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelTabControl.Name = "panelTabControl";
            this.panelTabControl.Size = new System.Drawing.Size(1008, 620);
            this.panelTabControl.TabIndex = 27;
            // 
            // CallBrowserForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1008, 666);
            this.Controls.Add(this.panelTabControl);
            this.Controls.Add(this.statusStripDummy);
            this.Controls.Add(this.menuStripDummy);
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStripDummy;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "CallBrowser";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.LoadCompleted += new BaseForm.LoadCompletedEventHandler(this.CallBrowser_LoadCompleted);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CallBrowser_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CallBrowser_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabRecordings.ResumeLayout(false);
            this.panelTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Order matters here. The download path and the help browser are set up before the
        /// designer controls exist, and the tabs are wired up afterwards. Login does not happen
        /// here; it starts from the LoadCompleted handler.
        /// </summary>
        public CallBrowserForm(string[] args) {
            loginArgs = args;

            // RestrictedVersion has only a getter, so this constructor is the only place it can be
            // set. The icon, Title and HideTabControlIfOnlySingleTab all read it.
            RestrictedVersion = VersionInfo.IsRestricted;
            // Runs before any control exists, so DownloadPath is ready before the login workers
            // are given it.
            InitDownloadPath();

            // Help files are looked up in a "cb" folder next to the executable. The translation of
            // "en" is used as the help language code, and LocalizeComponent sets it again after a
            // language change.
            HelpBrowser = new HelpBrowser(Localization.SOf("Call Browser – Help"), this.Icon, Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "cb", Localization.SOf("en"));
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Icon = RestrictedVersion ? DefaultResources.app_callbrowserrestricted : DefaultResources.app_callbrowser;
            Theming.SetProperty(v => this.BackColor = v, DefaultResources.themeCallBrowserFormBackColor);

            // Only the recordings tab is registered, but the tab logic below is written for any
            // number of entries in this list.
            tabs = new List<TabBaseControl>();
            tabs.AddRange(new TabBaseControl[] { recordingsControl });

            // OwnerPage is the page that ShowTab and AddTab move the control into. Position
            // decides the order in which pages are inserted.
            recordingsControl.OwnerPage = tabRecordings;
            recordingsControl.Position = 0;
            // Start with the designer dummy strips so that the first SwitchToTab has something to
            // remove from Controls.
            currentMenuStrip = menuStripDummy;
            currentStatusStrip = statusStripDummy;

            // Availability is checked once and given to every tab, not queried again later.
            bool helpAvailable = HelpBrowser.IsAvailable();
            foreach (TabBaseControl tab in tabs) {
                tab.HelpAvailable = helpAvailable;
            }

            localizationUpdater = new Localization.AutoUpdater(this);
            // Must exist before the LoadCompleted handler runs, because ShowLogin reads login
            // history and settings from it.
            Store = new Persistence();

            // Attention: the following code makes a network access, which is made asynchronously to cool down
            //            any p2-performance problem the network connection setup might cause.
            vendorNotificationChecker = new VendorNotificationChecker(null, null, null);
            // The result arrives later through VendorNotificationCheckCompleted, which updates
            // each tab's notification count through the VendorNotifications setter.
            vendorNotificationChecker.Start(VendorNotificationCheckCompleted, false);

            // With one page and the unrestricted version, the recordings control is taken out of
            // the tab control and placed directly in the panel. The restricted version keeps the
            // tab strip.
            HideTabControlIfOnlySingleTab(recordingsControl);
            SwitchToTab(recordingsControl);
        }

        /// <summary>
        /// Localizes this window.
        /// </summary>
        public void LocalizeComponent() {
            // set titles and tooltips of tabs
            tabRecordings.Text = Localization.SOf("Voice Calls");
            tabRecordings.ToolTipText = Localization.SOf("List of voice call recordings");

            // set window title
            Text = Title;
            // The title shows the connection. For example, user "op", host "srv" and BaseTcpPort
            // 4000 give "Title  (op@srv:4001)". The port shown is always BaseTcpPort + 1, the same
            // value used to key login history entries.
            if (CurrentSession != null && !string.IsNullOrEmpty(CurrentSession.Db.Host)) {
                if (CurrentSession.Db.Credential != null) {
                    Text = Title + string.Format("  ({0}@{1}:{2})", CurrentSession.Db.Credential.User, CurrentSession.Db.Host, CurrentSession.Db.BaseTcpPort + 1);
                } else {
                    Text = Title + string.Format("  ({0}:{1})", CurrentSession.Db.Host, CurrentSession.Db.BaseTcpPort + 1);
                }
            }
            // The help language follows the current translation, using the same "en" lookup as in
            // the constructor.
            this.HelpBrowser.LanguageCode = Localization.SOf("en");
        }

        // properties

        public Persistence Store {
            get;
            private set;
        }

        public string DownloadPath {
            // The per-process folder created by InitDownloadPath. It is given to the login workers
            // and deleted recursively when the form closes.
            get;
            private set;
        }

        public Session CurrentSession {
            // Null outside a successful login. ShowLogin disposes it before reconnecting, and on
            // every failed attempt.
            get;
            private set;
        }

        public HelpBrowser HelpBrowser {
            get;
        }

        public bool RestrictedVersion {
            get;
        }

        /// <summary>
        /// A non-empty title from DefaultResources, chosen by the restricted flag, wins. Otherwise
        /// the localized "Call Browser" is used.
        /// </summary>
        private string Title {
            get {
                if (RestrictedVersion) {
                    if (!string.IsNullOrEmpty(DefaultResources.formTitleCallBrowserRestricted)) {
                        return DefaultResources.formTitleCallBrowserRestricted;
                    }
                } else {
                    if (!string.IsNullOrEmpty(DefaultResources.formTitleCallBrowser)) {
                        return DefaultResources.formTitleCallBrowser;
                    }
                }
                return Localization.SOf("Call Browser");
            }
        }

        // methods
        public void InvokeLogin() {
            // BeginInvoke queues LoginOrClose on the UI thread, so the caller (a timer tick or a
            // menu handler) finishes before the session and tabs are torn down. Exceptions from
            // BeginInvoke, for example when the window has no handle, are swallowed and no login
            // happens.
            try {
                // change invocation because we need the main window here
                BeginInvoke(new LoginOrCloseDelegate(LoginOrClose));
            }
            catch { }
        }

        /// <summary>
        /// Only the selected tab is refreshed. With no tab selected the result is true, so callers
        /// treat that case as success.
        /// </summary>
        public bool UpdateView(bool force) {
            bool success = true;
            if (selectedTab != null) {
                success = selectedTab.UpdateView(force);
            }
            return success;
        }

        /// <summary>
        /// Snapshots the current session's column setup into the store. CurrentSession must not be
        /// null here.
        /// </summary>
        public void SaveColumnDefinitions() {
            this.Store.VisibleColumns = new VisibleColumnsModel(CurrentSession.ColumnDefinitions);
        }

        /// <summary>
        /// Builds &lt;temp&gt;/selraren/CallBrowser/&lt;process id&gt;. For process 1234 the result
        /// is &lt;temp&gt;/selraren/CallBrowser/1234. Directories left by ended processes are
        /// removed before this one is created.
        /// </summary>
        private void InitDownloadPath() {
            var basepath = Path.GetTempPath();

            // create the temp directory ([basepath]/selraren) for selraren software products
            basepath = Path.Combine(basepath, "selraren");
            MkdirIfNotExist(basepath);

            // create the directory for CallBrowser data ([basepath/CallBrowser]) if not already there
            basepath = Path.Combine(basepath, "CallBrowser");
            MkdirIfNotExist(basepath);

            // delete any unused directories from CallBrowser data ([basepath]/CallBrowser-UniqueDirName)
            CleanupStaleTmpDirectories(basepath);

            // create a CallBrowser instance directory ([basepath]/CallBrowser/CallBrowser-UniqueDirName)
            var currentProcess = Process.GetCurrentProcess();
            // The folder name is only the process ID. CleanupStaleTmpDirectories depends on this
            // to recognise the folders of ended processes.
            basepath = Path.Combine(basepath, currentProcess.Id.ToString());
            MkdirIfNotExist(basepath);

            DownloadPath = basepath;
        }

        /// <summary>
        /// Assigning through the property, not the field, also pushes the new count to every tab.
        /// </summary>
        private void VendorNotificationCheckCompleted(object sender, IList<VendorNotification> result) {
            VendorNotifications = result;
        }

        /// <summary>
        /// Tries Directory.CreateDirectory up to 10 times, 100 ms apart, so about one second at
        /// most. If every attempt fails, nothing is thrown and the caller carries on with a folder
        /// that does not exist.
        /// </summary>
        private void MkdirIfNotExist(string path) {
            if (!new FileInfo(path).Exists) {
                // uncomplete retry logic but don't cause any problems in case of errors
                for (int i = 0; i < 10; i++) {
                    try {
                        // CreateDirectory also creates missing parent folders and does nothing if
                        // the folder already exists.
                        Directory.CreateDirectory(path);
                    }
                    catch {
                        Thread.Sleep(100);
                        continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Only subfolders whose whole name parses as an int are considered. Other names are left
        /// alone.
        /// </summary>
        private void CleanupStaleTmpDirectories(string dirName) {
            string[] entries = Directory.GetDirectories(dirName);
            foreach (var entry in entries) {
                int processIdFromDir;
                if (int.TryParse(Path.GetFileName(entry), out processIdFromDir)) {
                    try {
                        // GetProcessById throws when no process with that ID is running, and that
                        // exception is what marks the folder as stale. If the ID has been reused
                        // by an unrelated process, the folder is kept.
                        Process.GetProcessById(processIdFromDir);
                    }
                    catch {
                        DeleteDirectoryTree(entry);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes depth-first: files, then subfolders, then the folder itself. Each file that
        /// cannot be deleted is skipped. The final non-recursive Directory.Delete then fails on the
        /// non-empty folder, and that error is swallowed too.
        /// </summary>
        private void DeleteDirectoryTree(string dirName) {
            // never throw an exception, best-effort
            try {
                string[] files = Directory.GetFiles(dirName);
                string[] dirs = Directory.GetDirectories(dirName);
                foreach (var file in files) {
                    try {
                        // Clearing attributes such as read-only first lets File.Delete remove
                        // files that would otherwise refuse deletion.
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Delete(file);
                    }
                    catch { }
                }
                foreach (var dir in dirs) {
                    DeleteDirectoryTree(dir);
                }
                Directory.Delete(dirName);
            }
            catch { }
        }

        /// <summary>
        /// Tears down the current session, then tries auto-login once. After that it repeats the
        /// manual login dialog until a session initialises, selects a database, initialises every
        /// tab and applies permissions, or until the user cancels. Returns false only on cancel;
        /// callers then close the window.
        /// </summary>
        private bool ShowLogin(bool applicationStarting, bool showError) {
            bool loginSuccess = false;
            // Command-line presets only count at application start. A logout or a re-login has no
            // preset.
            LoginHistory.HistoryItem loginPreset = applicationStarting ? ParseApplicationArguments() : null;

            // Deactivate only if possible
            if (CurrentSession != null) {
                // The timer stops before the tabs are deinitialised, so no tick reaches a tab that
                // is being torn down.
                CurrentSession.Timer.Stop();
            }
            DeinitTabControls();

            if (CurrentSession != null) {
                CurrentSession.Dispose();
            }
            CurrentSession = null;
            // Clears the authentication manager's cache so the next login does not reuse state
            // from the previous session.
            AuthenticationManager.ClearCache();
            IDatabaseServiceClient loginService = null;
            LoginHistoryModel loginHistoryModel = this.Store.LoginHistory;
            string lastUsedDatabase = null;
            // Auto-login runs with a command-line preset, or at start-up when the stored history
            // has auto-login enabled. If it returns null, the loop below falls back to the dialog.
            if (loginPreset != null || (loginHistoryModel.AutoLogin && applicationStarting)) {
                // Try automatic login with stored credentials, if possible.
                loginService = PerformAutoLogin(loginPreset, loginHistoryModel, ref lastUsedDatabase);
            }

            // Each pass either succeeds and breaks, or disposes the failed session and clears
            // loginService so the next pass opens the dialog again.
            while (!loginSuccess) {
                if (loginService == null) {
                    lastUsedDatabase = null;
                    // lastUsedDatabase is reset first, so a database remembered for an earlier
                    // connection is not carried over to the newly entered one.
                    loginService = PerformManualLogin(loginPreset, loginHistoryModel, ref lastUsedDatabase);
                    if (loginService == null) {
                        break;
                    }
                }
                // A new Session is made on each attempt. Its constructor hooks the timer to
                // UpdateTimer, but the timer only starts once everything has succeeded.
                CurrentSession = new Session(this);
                bool databaseProblem = false;
                // Init fails when registering the connection or reading user information throws.
                // In that case no localization or password check happens, and the generic error
                // message is shown.
                if (CurrentSession.Init(loginService)) {
                    LocalizeComponent();
                    // Runs before a database is chosen, so an expired password can be changed
                    // right after connecting.
                    ChangePasswordIfRequiredByPolicy();
                    bool loginFailed = true;
                    try {
                        // allowDefault is true: if the remembered database is missing or not
                        // accessible, the first accessible one is used instead.
                        if (CurrentSession.UseDatabase(lastUsedDatabase, true)) {
                            loginFailed = false;
                        }
                        else {
                            databaseProblem = true;
                        }
                    }
                    catch { }
                    // All three steps must succeed, and they run left to right with
                    // short-circuiting. A failing InitTabControls skips
                    // ApplyPermissionsToControls.
                    if (!loginFailed && InitTabControls() && ApplyPermissionsToControls()) {
                        CurrentSession.Timer.Start();
                        loginSuccess = true;
                        break;
                    }
                }
                // databaseProblem is set only when UseDatabase returned false. Exceptions and tab
                // or permission failures fall through to the generic message.
                if (databaseProblem) {
					MessageSheet.Show(this, Localization.SOf("You don't have the permissions to access call recordings on this server."));
                }
                else {
                    MessageSheet.Show(this, Localization.SOf("There was a problem accessing the database. Please try again."));
                }
                // Disposing also removes the connection registered in Session.Init and disposes
                // the client, so each retry starts clean.
                CurrentSession.Dispose();
                CurrentSession = null;
                loginService = null;
            }
            return loginSuccess;
        }

        /// <summary>
        /// The dialog is filled from stored history. On success, the history is replaced by the
        /// dialog's possibly edited list, and the database used last with the chosen host, port and
        /// user is returned through lastUsedDatabase.
        /// </summary>
        private IDatabaseServiceClient PerformManualLogin(LoginHistory.HistoryItem loginPreset, LoginHistoryModel loginHistoryModel, ref string lastUsedDatabase) {
            IDatabaseServiceClient loginService;
            LoginForm loginForm = new LoginForm(GetLoginHistoryFromModel(loginHistoryModel), loginPreset);
            try {
                loginForm.AutoLoginEnabled = true;
                loginForm.AutoLoginChecked = loginHistoryModel.AutoLogin;
                // Any Extension in the stored workplace settings is passed on. If
                // WorkPlaceSettings is null, null is passed.
                using (DatabaseLoginDialogWorker loginDialogWorker = new DatabaseLoginDialogWorker(loginForm, this, DownloadPath, this.Store.WorkPlaceSettings?.Extension)) {
                    loginService = loginDialogWorker.ShowLoginDialog();
                }
                if (loginService != null) {
                    // History ports are BaseTcpPort + 1, so the lookup uses that value. For
                    // example, BaseTcpPort 4000 is stored as 4001.
                    lastUsedDatabase = FindLastUsedDataBaseInLoginHistoryModel(loginHistoryModel, loginService.Host, loginService.BaseTcpPort + 1, loginService.Credential?.User);
                    // Must come after the lookup above, because BuildNewLoginHistoryModel copies
                    // databases from the old model that is being replaced here.
                    this.Store.LoginHistory = BuildNewLoginHistoryModel(loginForm, loginHistoryModel);
                }
            } finally {
                loginForm?.Dispose();
            }
            return loginService;
        }

        /// <summary>
        /// Without a preset, the first (most recent) history entry is used. With an empty history
        /// the auto-login worker gets a null preset. Unlike the manual path, the stored history is
        /// not rewritten.
        /// </summary>
        private IDatabaseServiceClient PerformAutoLogin(LoginHistory.HistoryItem loginPreset, LoginHistoryModel loginHistoryModel, ref string lastUsedDatabase) {
            IDatabaseServiceClient loginService;
            if (loginPreset == null && loginHistoryModel.History.Count > 0) {
                var model = loginHistoryModel.History[0];
                loginPreset = new LoginHistory.HistoryItem(model.Host, model.Port, model.User);
            }
            using (DatabaseAutoLogin autoLogin = new DatabaseAutoLogin(this, loginPreset, DownloadPath, this.Store.WorkPlaceSettings?.Extension)) {
                loginService = autoLogin.Login();
                if (loginService != null) {
                    lastUsedDatabase = FindLastUsedDataBaseInLoginHistoryModel(loginHistoryModel, loginService.Host, loginService.BaseTcpPort + 1, loginService.Credential?.User);
                }
            }
            return loginService;
        }

        /// <summary>
        /// Rebuilds history in the dialog's order. Each entry's remembered database is carried over
        /// from the old model by exact host, port and user, and is null for entries that are new.
        /// </summary>
        private static LoginHistoryModel BuildNewLoginHistoryModel(LoginForm loginForm, LoginHistoryModel loginHistoryModel) {
            var newLoginHistoryModel = new LoginHistoryModel();
            foreach (var item in loginForm.LoginHistory.Items) {
                newLoginHistoryModel.History.Add(new LoginHistoryItemModel() {
                    Host = item.Hostname,
                    Port = item.Port,
                    User = item.User,
                    Database = FindLastUsedDataBaseInLoginHistoryModel(loginHistoryModel, item.Hostname, item.Port, item.User)
                });
            }
            newLoginHistoryModel.AutoLogin = loginForm.AutoLoginChecked;
            return newLoginHistoryModel;
        }

        /// <summary>
        /// Copies only host, port and user for the login dialog. Remembered databases stay in the
        /// model.
        /// </summary>
        private static LoginHistory GetLoginHistoryFromModel(LoginHistoryModel loginHistoryModel) {
            var loginHistory = new LoginHistory();
            foreach (var itemModel in loginHistoryModel.History) {
                loginHistory.Items.Add(new LoginHistory.HistoryItem(itemModel.Host, itemModel.Port, itemModel.User));
            }
            return loginHistory;
        }

        /// <summary>
        /// Linear search by exact string and port equality. The first match wins, and null is
        /// returned when nothing matches. A null user matches only entries whose user is also null.
        /// </summary>
        private static string FindLastUsedDataBaseInLoginHistoryModel(LoginHistoryModel loginHistoryModel, string host, int port, string user) {
            foreach (var item in loginHistoryModel.History) {
                if (item.Host == host && item.Port == port && item.User == user) {
                    return item.Database;
                }
            }
            return null;
        }

        /// <summary>
        /// Despite the name, this updates the first entry matching host, port and user, wherever it
        /// is in the list. The model is written back to Store only when a match was found.
        /// </summary>
        private void UpdateDatabaseInFirstLoginHistoryItem(string host, int port, string user, string database) {
            var loginHistoryModel = this.Store.LoginHistory;
            foreach (var item in loginHistoryModel.History) {
                if (item.Host == host && item.Port == port && item.User == user) {
                    item.Database = database;
                    this.Store.LoginHistory = loginHistoryModel;
                    break;
                }
            }
        }

        /// <summary>
        /// Argument 0 is the host, argument 1 the port and argument 3 the user name; argument 2 is
        /// not read. For example, {"srv", "4001", "x", "op"} gives (srv, 4001, op). With no
        /// arguments, null is returned and no preset applies.
        /// </summary>
        private LoginHistory.HistoryItem ParseApplicationArguments() {
            LoginHistory.HistoryItem loginPreset = null;
            if (loginArgs != null && loginArgs.Length >= 1) {
                int defaultPort = DatabaseLoginDialogWorker.DefaultTcpPort;
                string defaultUserName = "";
                if (loginArgs.Length >= 2) {
                    // If parsing fails, TryParse writes 0 into defaultPort, so {"srv", "abc"}
                    // gives port 0 rather than the default port.
                    int.TryParse(loginArgs[1], out defaultPort);
                    if (loginArgs.Length >= 3) {
                        if (loginArgs.Length >= 4) {
                            defaultUserName = loginArgs[3];
                        }
                    }
                }

                loginPreset = new LoginHistory.HistoryItem(loginArgs[0], defaultPort, defaultUserName);
            }
            return loginPreset;
        }

        /// <summary>
        /// Each tab gets Init, then InitView. The first failure stops the loop and returns false,
        /// and later tabs are left uninitialised.
        /// </summary>
        private bool InitTabControls() {
            foreach (TabBaseControl tab in tabs) {
                if (!tab.Init(this) || !tab.InitView()) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Every tab is deinitialised even if an earlier one throws. This is required on teardown
        /// paths such as OnExit and logout.
        /// </summary>
        private void DeinitTabControls() {
            foreach (TabBaseControl tab in tabs) {
                try {
                    tab.Deinit();
                }
                catch { }
            }
        }

        /// <summary>
        /// Tick handler of Session.Timer, every 500 ms once login has succeeded. The selected tab
        /// reports whether the session is still usable; if not, a re-login is queued.
        /// </summary>
        private void UpdateTimer(object sender, EventArgs args) {
            bool sessionStillValid = true;
            if (selectedTab != null) {
                sessionStillValid = selectedTab.UpdateTimer();
            }

            if (!sessionStillValid) {
                InvokeLogin();
            }
        }

        /// <summary>
        /// Only acts when the selected page holds exactly one control and that control is a
        /// TabBaseControl. Other pages leave the current tab in place.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabControl.SelectedTab != null) {
                TabBaseControl newSelectedTab = null;
                if (tabControl.SelectedTab.Controls.Count == 1) {
                    newSelectedTab = tabControl.SelectedTab.Controls[0] as TabBaseControl;
                }
                if (newSelectedTab != null) {
                    SwitchToTab(newSelectedTab);
                }
            }
        }

        /// <summary>
        /// Swaps the form's menu and status strips for those of the new tab, with the dummy strips
        /// as fallback. It then records the tab, selects its page if the tab control holds it, and
        /// activates it. A null tab installs the dummy strips and leaves no tab selected.
        /// </summary>
        private void SwitchToTab(TabBaseControl tab) {
            // deactivate current tab
            if (selectedTab != null) {
                selectedTab.Deactivate();
            }
            SuspendLayout();

            // update menu
            if (currentMenuStrip != null) {
                Controls.Remove(currentMenuStrip);
            }
            MenuStrip newMenuStrip = null;
            if (tab != null) {
                newMenuStrip = tab.MenuStrip;
            }
            // A tab without its own menu strip gets the dummy one, so the form always has exactly
            // one menu strip in Controls.
            currentMenuStrip = newMenuStrip ?? menuStripDummy;
            Controls.Add(currentMenuStrip);

            // update status bar
            if (currentStatusStrip != null) {
                Controls.Remove(currentStatusStrip);
            }
            StatusStrip newStatusBar = null;
            if (tab != null) {
                newStatusBar = tab.StatusStrip;
            }
            currentStatusStrip = newStatusBar ?? statusStripDummy;
            Controls.Add(currentStatusStrip);
            ResumeLayout();

            // set new tab
            selectedTab = tab;
            // When the tab sits directly in the panel and the tab control is detached, no page
            // contains it and the selected index is left unchanged.
            for (int i = 0; i < tabControl.TabCount; ++i) {
                if (tabControl.TabPages[i].Controls[0] == tab) {
                    tabControl.SelectedIndex = i;
                    break;
                }
            }

            // activate new tab
            if (selectedTab != null) {
                // Activation comes last, after the strips are installed and selectedTab is set,
                // while the old tab was deactivated before any change.
                selectedTab.Activate();
            }
        }

        /// <summary>
        /// The tab area has three states: empty panel, a single tab directly in the panel, or the
        /// tab control holding pages. Showing moves to the next state up and hiding moves back
        /// down, keeping pages ordered by Position.
        /// </summary>
        private void ShowTab(TabBaseControl tab, bool show) {
            if (show) {
                if (panelTabControl.Controls.Count == 0) {
                    panelTabControl.Controls.Add(tab);
                }
                else if (tabControl.TabPages.Count == 0) {
                    if (!panelTabControl.Controls.Contains(tab)) {
                        ShowTabControlAndAddTab(tab);
                    }
                }
                else if (!tabControl.TabPages.Contains(tab.OwnerPage)) {
                    AddTab(tab);
                }
            }
            else {
                // Hiding the bare tab in the panel empties the area, so SwitchToTab(null) installs
                // the dummy strips.
                if (tabControl.TabPages.Count == 0) {
                    if (panelTabControl.Controls.Contains(tab)) {
                        panelTabControl.Controls.Remove(tab);
                        SwitchToTab(null);
                    }
                }
                else if (tabControl.TabPages.Contains(tab.OwnerPage)) {
                    // The page is removed and the control is taken off the page, so a later
                    // ShowTab can put it back onto the same OwnerPage.
                    tabControl.TabPages.Remove(tab.OwnerPage);
                    tab.OwnerPage.Controls.Remove(tab);
                    HideTabControlIfOnlySingleTab(tab);
                }
            }
        }

        /// <summary>
        /// In the unrestricted version, a tab control left with one page is replaced by that page's
        /// control placed directly in the panel, which is then selected. Otherwise, if the given
        /// tab was selected, selection moves to the first remaining page.
        /// </summary>
        private void HideTabControlIfOnlySingleTab(TabBaseControl tab) {
            if (tabControl.TabPages.Count == 1 && !RestrictedVersion) {
                TabBaseControl remainingTab = tabControl.TabPages[0].Controls[0] as TabBaseControl;
                if (remainingTab != null) {
                    tabControl.TabPages.RemoveAt(0);
                    remainingTab.OwnerPage.Controls.Remove(remainingTab);
                    panelTabControl.Controls.Remove(tabControl);
                    panelTabControl.Controls.Add(remainingTab);
                    SwitchToTab(remainingTab);
                }
            }
            else {
                if (selectedTab == tab) {
                    // Expects at least one page to remain. With no pages, TabPages[0] throws.
                    SwitchToTab(tabControl.TabPages[0].Controls[0] as TabBaseControl);
                }
            }
        }

        /// <summary>
        /// Inserts the page before the first page whose tab has a higher Position, or appends it.
        /// Equal positions keep insertion order.
        /// </summary>
        private void AddTab(TabBaseControl tab) {
            int ix = 0;
            bool inserted = false;
            foreach (ThemedTabPage tabPage in tabControl.TabPages) {
                // This local variable hides the field, which is why the field is reached through
                // this.tabControl below.
                TabBaseControl tabControl = tabPage.Controls[0] as TabBaseControl;
                if (tabControl != null && tabControl.Position > tab.Position) {
                    tab.OwnerPage.Controls.Add(tab);
                    this.tabControl.TabPages.Insert(ix, tab.OwnerPage);
                    // Keeps the same page selected after an insertion in front of it. For example,
                    // with pages at positions 0 and 2, selected index 1 and a new tab at position
                    // 1, the insert goes to index 1 and the selection moves to 2.
                    if (this.tabControl.SelectedIndex >= ix) {
                        this.tabControl.SelectedIndex = this.tabControl.SelectedIndex + 1;
                    }
                    inserted = true;
                    break;
                }
                ++ix;
            }
            if (!inserted) {
                tab.OwnerPage.Controls.Add(tab);
                this.tabControl.TabPages.Add(tab.OwnerPage);
            }
        }

        /// <summary>
        /// Moves the bare tab from the panel onto its page, adds both pages ordered by Position
        /// (the existing tab first on a tie), and puts the tab control back into the panel. If the
        /// panel's control is not a TabBaseControl, nothing happens.
        /// </summary>
        private void ShowTabControlAndAddTab(TabBaseControl tab) {
            TabBaseControl existingTab = panelTabControl.Controls[0] as TabBaseControl;
            if (existingTab != null) {
                panelTabControl.Controls.Remove(existingTab);
                tab.OwnerPage.Controls.Add(tab);
                existingTab.OwnerPage.Controls.Add(existingTab);
                if (existingTab.Position > tab.Position) {
                    this.tabControl.TabPages.Add(tab.OwnerPage);
                    this.tabControl.TabPages.Add(existingTab.OwnerPage);
                }
                else {
                    this.tabControl.TabPages.Add(existingTab.OwnerPage);
                    this.tabControl.TabPages.Add(tab.OwnerPage);
                }
                panelTabControl.Controls.Add(tabControl);
            }
        }

        /// <summary>
        /// On Unix the executable is started through mono with its path quoted. Elsewhere it is
        /// started directly. A start failure only shows a message.
        /// </summary>
        internal void menuFileLiveMonitor_Click(object sender, EventArgs e) {
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                try {
                    Process.Start("mono", "\"" + Store.LiveMonitorExecutable + "\"");
                }
                catch {
                    MessageSheet.Show(this, Localization.SOf("The configuration tool could not be started.\nIs there an installation problem?"));
                }
            }
            else {
                try {
                    Process.Start(Store.LiveMonitorExecutable);
                }
                catch {
                    MessageSheet.Show(this, Localization.SOf("The configuration tool could not be started.\nIs there an installation problem?"));
                }
            }
        }

        /// <summary>
        /// Closing goes through the FormClosing handler, which tears down the session and the
        /// download directory.
        /// </summary>
        internal void menuFileExit_Click(object sender, EventArgs e) {
            if (MessageSheet.Show(this, Localization.SOf("Do you really want to quit?\n"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
				Close();
			}
		}

        /// <summary>
        /// applicationStarting is false, so no auto-login or command-line preset applies and the
        /// login dialog is always shown. Cancelling it closes the window.
        /// </summary>
        internal void menuFileLogout_Click(object sender, EventArgs e) {
            if (selectedTab != null) {
                selectedTab.Deactivate();
            }
            if (!ShowLogin(false, false)) {
                Close();
            }
        }

        /// <summary>
        /// The dialog edits a binding-list copy of the session dictionary. Only on OK is the
        /// dictionary cleared and refilled, the precedence setting written back to Store, and the
        /// recordings tab told to reapply names.
        /// </summary>
        internal void menuEditPhonebook_Click(object sender, EventArgs e) {
            using (PhoneBookManagerForm dialog = new PhoneBookManagerForm(Store)) {
                var phoneBookSettings = Store.PhoneBookSettings;

                UseWaitCursor = true;
                dialog.BindingList = CurrentSession.Dict.ExportBindingList();
                dialog.PhoneBookPrecedence = phoneBookSettings.PhoneBookPrecedesDatabase;
                UseWaitCursor = false;

                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    UseWaitCursor = true;
                    // Clearing before import replaces the dictionary's entries with the dialog's
                    // list instead of merging the two.
                    CurrentSession.Dict.Clear();
                    CurrentSession.Dict.ImportBindingList(dialog.BindingList);
                    phoneBookSettings.PhoneBookPrecedesDatabase = dialog.PhoneBookPrecedence;
                    Store.PhoneBookSettings = phoneBookSettings;
                    UseWaitCursor = false;

                    recordingsControl.ApplyPhoneBookChanges();
                }
            }
        }

        /// <summary>
        /// The configuration tool gets host, port and user as arguments. An empty host becomes
        /// "localhost", and an empty string stands in for a missing credential. The port passed is
        /// BaseTcpPort itself, not the +1 value shown in the title.
        /// </summary>
        internal void menuSettingsDevice_Click(object sender, EventArgs e) {
            string host = CurrentSession.Db.Host;
            if (host == null || host.Length == 0) {
                host = "localhost";
            }
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                try {
                    // Under mono the tool path is the first argument to mono, so it is quoted
                    // together with the host. On other platforms the host is quoted and the port
                    // and user are passed as they are.
                    Process.Start("mono", string.Format("\"{0}\" \"{1}\" {2} {3}", Store.ConfigToolExecutable, host, CurrentSession.Db.BaseTcpPort, CurrentSession.Db.Credential != null ? CurrentSession.Db.Credential.User : string.Empty));
                }
                catch {
                    MessageSheet.Show(this, Localization.SOf("The configuration tool could not be started.\nIs there an installation problem?"));
                }
            }
            else {
                try {
                    Process.Start(Store.ConfigToolExecutable, string.Format("\"{0}\" {1} {2}", host, CurrentSession.Db.BaseTcpPort, CurrentSession.Db.Credential != null ? CurrentSession.Db.Credential.User : string.Empty));
                }
                catch {
                    MessageSheet.Show(this, Localization.SOf("The configuration tool could not be started.\nIs there an installation problem?"));
                }
            }
        }

        /// <summary>
        /// Every tab is prepared first. After OK, column widths may be adjusted again, the selected
        /// tab's view is rebuilt (a failure triggers re-login), and then all tabs, selected or not,
        /// are told that the language changed.
        /// </summary>
        internal void menuSettingsLanguage_Click(object sender, EventArgs e) {
            // preparations
            foreach (TabBaseControl tab in tabs) {
                tab.PrepareLanguageChange();
            }

            // open dialog
            using (SelectLanguageForm dialog = new SelectLanguageForm(Localization.SOf("Select Language"))) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    CurrentSession.ColumnDefinitions.AllowWidthAdjustment();
                    // update currently visible controls
                    if (selectedTab != null && !selectedTab.InitView()) {
                        // Returns at once, so the other tabs are not notified. The queued login
                        // rebuilds them anyway.
                        InvokeLogin();
                        return;
                    }

                    // update non-active controls
                    foreach (TabBaseControl tab in tabs) {
                        tab.LanguageChanged();
                    }

                    Refresh();
                    Update();
                }
            }
        }

        /// <summary>
        /// On OK the new restriction model is stored, and permissions for the current database are
        /// recomputed and applied to every tab. If the refresh fails, a re-login follows.
        /// </summary>
        internal void menuSettingsRestrictedUI_Click(object sender, EventArgs e) {
            using (RestrictedUIForm dialog = new RestrictedUIForm(Store.RestrictedUI, CurrentSession.ColumnDefinitions, CurrentSession.ExtensionFields, CurrentSession.FilterHistoryItems, RestrictedVersion)) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    Store.RestrictedUI = dialog.Model; // functionality setup below

                    // GetEffectivePermissions reads Store.RestrictedUI only when the server
                    // supplies no user information, so storing the model first is what lets the
                    // new restrictions take effect.
                    CurrentSession.GetEffectivePermissions(CurrentSession.Db.Database);
                    if (!ApplyPermissionsToControls()) {
                        InvokeLogin();
                    }
                }
            }
        }

        /// <summary>
        /// A stored password must be re-entered before the restriction is lifted; with no password
        /// the prompt is skipped. Unlocking clears both the active flag and the password, then
        /// reapplies permissions.
        /// </summary>
        internal void menuSettingsUnrestrictUI_Click(object sender, EventArgs e) {
            DialogResult result;
            RestrictedUIModel restrictedUI = Store.RestrictedUI;
            if (string.IsNullOrEmpty(restrictedUI.Password)) {
                result = DialogResult.OK;
            }
            else {
                using (PasswordForm dialog = new PasswordForm(this, restrictedUI.Password, Localization.SOf("Enter the password to unlock the restricted user interface"), this.HelpBrowser, true)) {
                    result = dialog.ShowDialog(this);
                }
            }

            if (result == DialogResult.OK) {
                restrictedUI.Active = false;
                restrictedUI.Password = null;
                Store.RestrictedUI = restrictedUI;

                // Permissions are recomputed before the confirmation message, and a re-login is
                // only queued after the message is closed.
                CurrentSession.GetEffectivePermissions(CurrentSession.Db.Database);
                bool success = ApplyPermissionsToControls();
                MessageSheet.Show(this, Localization.SOf("The user interface is unlocked now."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (!success) {
                    InvokeLogin();
                }
            }
        }

        internal void menuSettingsDefinePassword_Click(object sender, EventArgs e) {
            ChangePassword();
        }

        /// <summary>
        /// All four conditions must hold: user information exists, the server demands a change,
        /// group permissions exist, and they allow changing the password. The user may still
        /// decline.
        /// </summary>
        private void ChangePasswordIfRequiredByPolicy() {
            // check for password expiry, if valid UserAndGroupInformation is present
            if (CurrentSession.UserAndGroupInfo != null && CurrentSession.UserAndGroupInfo.ChangePassword && CurrentSession.UserAndGroupInfo.GroupPermissions != null && CurrentSession.UserAndGroupInfo.GroupPermissions.CanChangePassword) {
                if (MessageSheet.Show(this, Localization.SOf("The server policy requires that you change your password now. Do you want to change the password?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    ChangePassword();
                }
            }
        }

        /// <summary>
        /// With server user information this changes the database user's password, prefilling the
        /// user and any stored secure password. Otherwise it sets a local start-up password, stored
        /// only as a hash. Success forces a re-login so the new password is used.
        /// </summary>
        private void ChangePassword() {
            string user = null;
            System.Security.SecureString passwordHash = null;
            bool isDbPassword = CurrentSession.UserAndGroupInfo != null;
            if (isDbPassword) {
                user = CurrentSession.Db.Credential.User;
                var userPassCredential = CurrentSession.Db.Credential as UserPassCredential;
                if (userPassCredential != null) {
                    passwordHash = userPassCredential.SecurePassword;
                }
            }
            using (ChangePasswordForm dialog = new ChangePasswordForm(user, passwordHash, !isDbPassword, HelpBrowser)) {
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    bool success = false;
                    try {
                        if (isDbPassword) {
                            // The database password is kept as a secure string model. The local
                            // password is converted to a plain string only to compute the hash
                            // that is stored.
                            Store.Password = new SecurePasswordModel { Password = dialog.Password };
                        }
                        else {
                            Store.LocalPassword = new PasswordHashModel { PasswordHash = PasswordHash.Hash(SecureStringHelper.CreateString(dialog.Password)) };
                        }
                        success = true;
                    }
                    catch {
                        MessageSheet.Show(this, Localization.SOf("Could not change the password."));
                    }

                    if (success) {
                        // remove any previously remembered clear-text password
                        if (!string.IsNullOrEmpty(user)) {
                            // For the local start-up password user is null, so no stored
                            // credential is removed.
                            new AuthenticationManager(null, null).RemoveStoredCredential(CurrentSession.Db.Host, user, CredentialType.UserPass, false);
                        }

                        MessageSheet.Show(this, Localization.SOf("You will be logged-out in order to make the new password effective."));
                        InvokeLogin();
                    }
                }
            }
        }

        internal void menuHelpContent_Click(object sender, EventArgs e) {
            HelpBrowser.Navigate("index.html");
        }

        internal void menuHelpAbout_Click(object sender, EventArgs e) {
            using (AboutForm dialog = new AboutForm(this, Title)) {
                dialog.ShowDialog(this);
            }
        }

        internal void menuHelpWebsite_Click(object sender, EventArgs e) {
            Process.Start(new ProcessStartInfo(VersionInfo.VendorHomePage));
        }

        /// <summary>
        /// The dialog raises NotificationRead once per notification the user reads. Each event
        /// updates the list while the dialog is still open.
        /// </summary>
        internal void menuNotificationFlag_Click(object sender, EventArgs e) {
            using (VendorNotificationForm2 dialog = new VendorNotificationForm2(VendorNotifications)) {
                dialog.NotificationRead += vendorNotificationForm_NotificationRead;
                dialog.ShowDialog(this);
            }
        }

        private void vendorNotificationForm_NotificationRead(object sender, string id) {
            // set notification state to READ
            foreach (var notification in VendorNotifications) {
                if (notification.Id == id) {
                    // Only the first notification with that ID is removed, and the loop stops at
                    // once so enumeration does not continue over the changed list.
                    VendorNotifications.Remove(notification);
                    break;
                }
            }
            vendorNotificationChecker.MarkNotificationAsRead(id);
            UpdateVendorNotificationsFlag();
        }

        /// <summary>
        /// Switches the session to the chosen database and rebuilds every tab for it. The other
        /// tabs' combo boxes are synchronized, and the choice is recorded in login history. Only
        /// exceptions lead to the restore path.
        /// </summary>
        internal void menuDatabases_SelectedIndexChanged(object sender, EventArgs e) {
            if (!modifyingDatabasesComboBoxes) {
                // The handler only runs when the flag is false, so the saved value is always
                // false. Restoring it re-opens the guard after the programmatic SelectedItem
                // changes below.
                bool savedModifyingDatabasesComboBoxes = modifyingDatabasesComboBoxes;
                modifyingDatabasesComboBoxes = true;
                ToolStripComboBox databasesComboBox = sender as ToolStripComboBox;
                if (databasesComboBox != null) {
                    string newDatabase = databasesComboBox.Text;
                    // Empty text or the already active database does nothing, which also absorbs
                    // the event fired when the selection is restored to the current database.
                    if (!string.IsNullOrEmpty(newDatabase) && newDatabase != CurrentSession.Db.Database) {
                        string oldDatabase = CurrentSession.Db?.Database;
                        if (CurrentSession.CanAccessDatabase(newDatabase)) {
                            try {
                                // Tabs are deinitialised before the switch and rebuilt after it,
                                // because columns, permissions and extension fields all change
                                // with the database.
                                DeinitTabControls();
                                CurrentSession.UseDatabase(newDatabase, false);
                                InitTabControls();
                                ApplyPermissionsToControls();
                                SynchronizeDatabasesComboBoxes(databasesComboBox);
                                // History is keyed with the displayed port BaseTcpPort + 1,
                                // matching how PerformManualLogin and PerformAutoLogin look
                                // entries up.
                                UpdateDatabaseInFirstLoginHistoryItem(CurrentSession.Db.Host, CurrentSession.Db.BaseTcpPort + 1, CurrentSession.Db.Credential?.User, newDatabase);
                            }
                            catch (DatabaseBusyException) {
                                // A failed switch resets the combo box selection and returns the
                                // session and tabs to the previous database.
                                RestoreSelectedDatabase(databasesComboBox, oldDatabase);
                                // The combo box is reset first, while the guard is still set, so
                                // its change event does not start another switch.
                                RestoreDatabaseAfterFailedSwitch(oldDatabase);
                                MessageSheet.Show(this, Localization.SOf("The database is currently not accessible due to maintenance work. This may take up to several hours. Please try again later to connect to it."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            catch {
                                RestoreSelectedDatabase(databasesComboBox, oldDatabase);
                                RestoreDatabaseAfterFailedSwitch(oldDatabase);
                                MessageSheet.Show(this, Localization.SOf("The database cannot be selected. Please try again later to connect to it."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else {
                            // No switch was attempted here, so only the combo box selection needs
                            // resetting.
                            RestoreSelectedDatabase(databasesComboBox, oldDatabase);
                            MessageSheet.Show(this, Localization.SOf("You don't have the permissions to access call recordings of that database"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                modifyingDatabasesComboBoxes = savedModifyingDatabasesComboBoxes;
            }
        }

        /// <summary>
        /// Fills the combo box with the accessible databases in the order the server lists them,
        /// then selects the active one. The guard keeps these changes from being handled as a user
        /// switch.
        /// </summary>
        internal void InitDatabasesComboBox(ToolStripComboBox databasesComboBox) {
            if (!modifyingDatabasesComboBoxes) {
                bool savedModifyingDatabasesComboBoxes = modifyingDatabasesComboBoxes;
                modifyingDatabasesComboBoxes = true;
                if (databasesComboBox != null) {
                    databasesComboBox.Items.Clear();
                    foreach (string database in CurrentSession.Db.Databases) {
                        if (CurrentSession.CanAccessDatabase(database)) {
                            databasesComboBox.Items.Add(database);
                        }
                    }
                    // If the active database is not among the items added, the selection is
                    // cleared rather than set.
                    databasesComboBox.SelectedItem = CurrentSession.Db.Database;
                }
                modifyingDatabasesComboBoxes = savedModifyingDatabasesComboBoxes;
            }
        }

        /// <summary>
        /// Every tab except the one whose combo box changed gets the same selection. It relies on
        /// the caller's guard so these assignments do not trigger further switches.
        /// </summary>
        private void SynchronizeDatabasesComboBoxes(ToolStripComboBox databasesComboBox) {
            foreach (TabBaseControl tab in tabs) {
                if (tab.DatabasesComboBox != databasesComboBox) {
                    tab.DatabasesComboBox.SelectedItem = databasesComboBox.SelectedItem;
                }
            }
        }

        /// <summary>
        /// Tries to return to the previous database and rebuild the tabs. When that fails, or
        /// oldDatabase is null (which makes UseDatabase return false), a full re-login is queued.
        /// </summary>
        private void RestoreDatabaseAfterFailedSwitch(string oldDatabase) {
            bool restored = false;
            try {
                restored = CurrentSession.UseDatabase(oldDatabase, false) && InitTabControls() && ApplyPermissionsToControls();
            }
            catch { }
            if (!restored) {
                InvokeLogin();
            }
        }

        /// <summary>
        /// An empty or null name leaves the combo box as it is.
        /// </summary>
        private void RestoreSelectedDatabase(ToolStripComboBox databasesComboBox, string database) {
            if (!string.IsNullOrEmpty(database)) {
                databasesComboBox.SelectedItem = database;
            }
        }

        /// <summary>
        /// Runs on every close: the session is torn down first, then this process's download folder
        /// is removed.
        /// </summary>
        private void CallBrowser_FormClosing(object sender, FormClosingEventArgs e) {
            OnExit();
            DeleteDirectoryTree(DownloadPath);
        }

        /// <summary>
        /// The first login runs here with applicationStarting true, so command-line presets and
        /// stored auto-login apply. Cancelling closes the window before anything else runs.
        /// </summary>
        private void CallBrowser_LoadCompleted(object sender, System.EventArgs e) {
            // show login window for the first time
            if (!ShowLogin(true, false)) {
                Close();
                return;
            }

            // request password if required
            if (!CurrentSession.Db.RequiresAuthentication) {
                // A local start-up password applies only to connections that need no server
                // authentication, and only when a hash is stored. Failing or cancelling the prompt
                // closes the window.
                PasswordHashModel passwordHashModel = Store.LocalPassword;
                if (passwordHashModel != null && !string.IsNullOrEmpty(passwordHashModel.PasswordHash)) {
                    using (PasswordForm passwordForm = new PasswordForm(this, passwordHashModel.PasswordHash, Localization.SOf("Enter the start-up password"), this.HelpBrowser, true)) {
                        if (passwordForm.ShowDialog(this) != DialogResult.OK) {
                            Close();
                        }
                    }
                }
            }
        }

        private void CallBrowser_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
            HelpBrowser.Navigate("index.html");
        }

        /// <summary>
        /// Mirrors the teardown at the start of ShowLogin. CurrentSession is disposed but not set
        /// to null.
        /// </summary>
        private void OnExit() {
            // Deactivate only if possible
            if (CurrentSession != null) {
                CurrentSession.Timer.Stop();
            }
            DeinitTabControls();
            if (CurrentSession != null) {
                CurrentSession.Dispose();
            }
        }

        /// <summary>
        /// Every tab gets the current permissions, but the return value comes only from the forced
        /// refresh of the selected tab.
        /// </summary>
        private bool ApplyPermissionsToControls() {
            foreach (TabBaseControl tab in tabs) {
                tab.ApplyPermissionsToControls();
            }
            return UpdateView(true);
        }

        /// <summary>
        /// Setting this pushes the count to all tabs. A null list counts as zero.
        /// </summary>
        private IList<VendorNotification> VendorNotifications {
            get {
                return vendorNotifications;
            }
            set {
                vendorNotifications = value;
                UpdateVendorNotificationsFlag();
            }
        }

        private void UpdateVendorNotificationsFlag() {
            int numberOfNotifications = VendorNotifications != null ? VendorNotifications.Count : 0;
            foreach (TabBaseControl tab in tabs) {
                tab.NumberOfVendorNotifications = numberOfNotifications;
            }
        }

        /// <summary>
        /// showError is passed as true, although ShowLogin shows its messages either way.
        /// </summary>
        private void LoginOrClose() {
            if (!ShowLogin(false, true)) {
                Close();
            }
        }

        /// <summary>
        /// Per-connection state: the service client, the permissions and column layout of the
        /// selected database, user information, the filter history, the phone book dictionary and
        /// the refresh timer. One instance exists per login attempt, and it is disposed whenever
        /// the connection is dropped.
        /// </summary>
        public class Session : IDisposable {
            /// <summary>
            /// The form's Store, captured at construction. Connection registration, column and
            /// filter settings, and local restrictions are read and written through it.
            /// </summary>
            readonly Persistence P;
            public EffectivePermissionsModel Permissions { get; set; }
            public ColumnDefinition ColumnDefinitions { get; set; }
            public UserInfo UserAndGroupInfo { get; set; }
            public System.Collections.Generic.ICollection<ColumnDefinition.ColumnNames> ExtensionFields { get; set; } = new List<ColumnDefinition.ColumnNames>();
            public ColoredHistoryItemCollection FilterHistoryItems { get; set; } = new ColoredHistoryItemCollection();
            public System.Windows.Forms.Timer Timer { get; set; }
            public UserDictionary Dict { get; set; }
            public IDatabaseServiceClient Db { get; set; }
            public PassphraseCache PassphraseCache { get; }

            /// <summary>
            /// The timer is set to 500 ms and wired to the form's UpdateTimer, but it is not
            /// started here. ShowLogin starts it only after a successful login.
            /// </summary>
            public Session(CallBrowserForm cb) {
                this.P = cb.Store;
                Dict = new UserDictionary();
                PassphraseCache = new PassphraseCache();
                Timer = new System.Windows.Forms.Timer();
                Timer.Tick += cb.UpdateTimer;
                Timer.Interval = 500 /*millis*/;
            }

            /// <summary>
            /// Stores the client, registers the connection with the store, and reads user
            /// information, then loads the filter history. Any exception gives false. The caller
            /// must still dispose the session, which undoes the registration.
            /// </summary>
            public bool Init(IDatabaseServiceClient databaseService) {
                Db = databaseService;
                try {
                    P.AddServerConnection(Db);
                    if (RetrieveUserAndGroupInformation()) {
                        SetupDisplayFilterHistory();
                        return true;
                    }
                }
                catch {
                }
                return false;
            }

            // IDisposable Support
            private bool disposedValue = false;
            /// <summary>
            /// Runs at most once because of disposedValue. It stops the timer, unregisters the
            /// connection and disposes the client if it implements IDisposable.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
                if (!disposedValue) {
                    if (disposing) {
                        Timer.Stop();
                        P.RemoveServerConnection();
                        (Db as IDisposable)?.Dispose();
                    }
                    disposedValue = true;
                }
            }
            public void Dispose() {
                Dispose(true);
            }

            /// <summary>
            /// Reads the "extFields" auxiliary parameter, a comma-separated list of column names.
            /// Each trimmed name is mapped through ColEnum, and names that map to _max are skipped.
            /// Only the first such parameter is used, and a null parameter list leaves the field
            /// list empty. Needs ColumnDefinitions already set.
            /// </summary>
            private bool RetrieveExtensionFields() {
                ExtensionFields.Clear();
                try {
                    var parameters = Db.GetAuxDatabaseParameters();
                    if (parameters != null) {
                        foreach (var parameter in parameters) {
                            if (parameter.Name == "extFields") {
                                var exts = parameter.Value.Split(',');
                                foreach (var e in exts) {
                                    ColumnDefinition.ColumnNames col = ColumnDefinitions.ColEnum(e.Trim());
                                    if (col != ColumnDefinition.ColumnNames._max) {
                                        ExtensionFields.Add(col);
                                    }
                                }
                                break;
                            }
                        }
                    }
                    return true;
                }
                catch { }
                // An exception gives false, which makes UseDatabase report failure even though the
                // database was already selected.
                return false;
            }

            /// <summary>
            /// Builds the column setup for the current database: the visible columns and custom
            /// captions from the chosen source, then saved widths, then the schema adjustment. The
            /// result is always true; a schema mismatch surfaces as an exception instead.
            /// </summary>
            private bool SetupColumns() {
                bool success = true;
                ColumnDefinitions = null;
                // Users allowed to configure columns get their locally stored layout. Everyone
                // else gets the layout from their permissions.
                VisibleColumnsModel visibleColumns = this.Permissions.CanConfigureColumns ? P.VisibleColumns : Permissions.VisibleColumns;
                if (visibleColumns == null || visibleColumns.Items == null) {
                    visibleColumns = new VisibleColumnsModel(null);
                }

                // The restricted build caps column visibility at User level, and the full build at
                // Admin level.
                ColumnDefinitions = new ColumnDefinition() {
                    maxVisibility = VersionInfo.IsRestricted ? ColumnDefinition.Visibility.User : ColumnDefinition.Visibility.Admin
                };
                List<ColumnDefinition.ColumnNames> colsShow = new List<ColumnDefinition.ColumnNames>();
                foreach (var item in visibleColumns.Items) {
                    colsShow.Add(item.Id);
                    if (!string.IsNullOrEmpty(item.CustomText)) {
                        ColumnDefinitions.SetCustomText(item.Id, item.CustomText);
                    }
                }
                ColumnDefinitions.ShowColumns = colsShow.ToArray();

                // Columns that already have a saved width count as known to the user.
                // SynchronizeSchema then does not put them back in front of the separator if the
                // user had hidden them.
                List<ColumnDefinition.ColumnNames> alreadyKnownColumns = new List<ColumnDefinition.ColumnNames>();

                // initially, read last saved column widths if available and keep track of their column keys
                try {
                    foreach (var item in P.ColumnLayout.ColumnWidths) {
                        alreadyKnownColumns.Add(item.ColumnId);
                        ColumnDefinitions.SetWidth(item.ColumnId, item.Width);
                    }
                }
                catch { }

                // Throws WrongDatabaseVersionException when the server's schema version is newer
                // than the column definitions cover. The exception propagates out of UseDatabase.
                SynchronizeSchema(ColumnDefinitions, Db.SchemaVersion, alreadyKnownColumns);

                return success;
            }

            /// <summary>
            /// Permissions come from one of three sources. With server user information, they
            /// combine the per-database entry with group-level flags. Otherwise an active local
            /// restricted UI gives its stored flags, and without it everything except unrestricting
            /// is allowed. Always returns true.
            /// </summary>
            public bool GetEffectivePermissions(string databaseName) {
                bool success = true;
                if (UserAndGroupInfo != null) {
                    var databaseSpecificPermissions = FindMatchingDatabasePermissions(databaseName);
                    // Password changes are only offered for file-based authentication with group
                    // permission. The display filter JSON is read with the error-tolerant
                    // serializer, and the visible columns JSON with default settings.
                    this.Permissions = new EffectivePermissionsModel() {
                        CanAccessRecordings = databaseSpecificPermissions.CanAccessRecordings,
                        CanConfigureColumns = databaseSpecificPermissions.CanConfigureColumns,
                        CanEditFilter = databaseSpecificPermissions.CanEditFilter,
                        CanConfigureDevices = UserAndGroupInfo.GroupPermissions.CanModifyConfig,
                        CanConfigurePassword = UserAndGroupInfo.GroupPermissions.CanChangePassword && UserAndGroupInfo.AuthMode == UserInfo.AuthenticationModeEnum.File,
                        CanDeleteRecordings = databaseSpecificPermissions.CanDeleteRecordings,
                        CanEmailRecordings = databaseSpecificPermissions.CanEmailRecordings,
                        CanExportRecordingsList = databaseSpecificPermissions.CanExportRecordingsList,
                        CanModifyRecordings = databaseSpecificPermissions.CanModifyRecordings,
                        CanPlayRecordings = databaseSpecificPermissions.CanPlayRecordings,
                        CanSaveRecordings = databaseSpecificPermissions.CanSaveRecordings,
                        CanUseExternalAudioPlayer = databaseSpecificPermissions.CanUseExternalAudioPlayer,
                        CanRestrictUI = false,
                        CanUnrestrictUI = false,
                        CanEditPhoneBook = UserAndGroupInfo.GroupPermissions.CanEditPhoneBook,
                        CanConnectLineState = UserAndGroupInfo.GroupPermissions.LiveMonitor.CanConnectLineState,
                        RestrictionFilter = databaseSpecificPermissions.DisplayFilterJson?.ToObject<DisplayFilterModel>(JsonSerializerHelper.ErrorTolerantSerializer),
                        VisibleColumns = databaseSpecificPermissions.VisibleColumnsJson?.ToObject<VisibleColumnsModel>()
                    };
                }
                else {
                    // Without server user information, the only source of limits is the locally
                    // stored restricted UI model.
                    RestrictedUIModel restrictedUI = P.RestrictedUI;
                    if (restrictedUI.Active) {
                        this.Permissions = new EffectivePermissionsModel() {
                            CanAccessRecordings = true,
                            CanConfigureColumns = restrictedUI.Permissions.configureColumns,
                            CanEditFilter = true,
                            CanConfigureDevices = restrictedUI.Permissions.configureDevices,
                            CanConfigurePassword = restrictedUI.Permissions.configurePassword,
                            CanDeleteRecordings = restrictedUI.Permissions.deleteRecordings,
                            CanEmailRecordings = restrictedUI.Permissions.mailRecordings,
                            CanExportRecordingsList = restrictedUI.Permissions.exportCSV,
                            CanModifyRecordings = restrictedUI.Permissions.editRecordings,
                            CanPlayRecordings = restrictedUI.Permissions.openRecordings,
                            CanSaveRecordings = restrictedUI.Permissions.saveRecordings,
                            CanUseExternalAudioPlayer = restrictedUI.Permissions.configureAudioPlayer,
                            CanRestrictUI = false,
                            CanUnrestrictUI = true,
                            CanEditPhoneBook = true,
                            RestrictionFilter = restrictedUI.Permissions.filter,
                            VisibleColumns = P.VisibleColumns
                        };
                    }
                    else {
                        // Unrestricted local mode allows everything, including turning on a
                        // restricted UI, which is why CanRestrictUI is true only here.
                        this.Permissions = new EffectivePermissionsModel() {
                            CanAccessRecordings = true,
                            CanConfigureColumns = true,
                            CanEditFilter = true,
                            CanConfigureDevices = true,
                            CanConfigurePassword = true,
                            CanDeleteRecordings = true,
                            CanEmailRecordings = true,
                            CanExportRecordingsList = true,
                            CanModifyRecordings = true,
                            CanPlayRecordings = true,
                            CanSaveRecordings = true,
                            CanUseExternalAudioPlayer = true,
                            CanRestrictUI = true,
                            CanUnrestrictUI = false,
                            CanEditPhoneBook = true,
                            RestrictionFilter = null,
                            VisibleColumns = P.VisibleColumns
                        };
                    }
                }
                return success;
            }

            /// <summary>
            /// initialShow[v] lists the columns of schema v; entries before _separator are defaults
            /// and those after are extras. For example, with initialShow[v] = [A, B, _separator,
            /// C], ShowColumns = [B, X] and A known, X is removed, giving [B], then [B,
            /// _separator], then [B, _separator, A, C].
            /// </summary>
            private void SynchronizeSchema(ColumnDefinition colDef, int schemaVersion, List<ColumnDefinition.ColumnNames> alreadyKnownColumns) {
                // Valid versions run from 0 to Count − 1. With three entries, version 3 throws.
                if (schemaVersion > colDef.initialShow.Count - 1) {
                    throw new WrongDatabaseVersionException();
                }
                List<ColumnDefinition.ColumnNames> currentShowList = new List<ColumnDefinition.ColumnNames>();
                List<ColumnDefinition.ColumnNames> removeFromShowList = new List<ColumnDefinition.ColumnNames>();

                // take col definitions
                currentShowList.AddRange(colDef.ShowColumns);

                // remove the ones not exists in schema from current proposed list and keep in a temporary list
                foreach (var show in currentShowList) {
                    if (!colDef.initialShow[schemaVersion].Contains(show)) {
                        removeFromShowList.Add(show);
                    }
                }

                // really remove the ones not exists in schema from current proposed list
                foreach (var remove in removeFromShowList) {
                    currentShowList.Remove(remove);
                }

                // add any newly-found initial shows which are not in the list yet, except COLBROW_TriBooleanIcons
                foreach (var init in colDef.initialShow[schemaVersion]) {
                    if (init == ColumnDefinition.ColumnNames._separator) {
                        break;
                    }
                    if (!currentShowList.Contains(init) && !alreadyKnownColumns.Contains(init)) {
                        currentShowList.Add(init);
                    }
                }

                // always add COLBROW_TriBooleanIcons, but at the end of the list
                if (!currentShowList.Contains(ColumnDefinition.ColumnNames._separator)) {
                    currentShowList.Add(ColumnDefinition.ColumnNames._separator);
                }

                // add any remaining initial show at the end of the list
                foreach (var init in colDef.initialShow[schemaVersion]) {
                    if (!currentShowList.Contains(init)) {
                        currentShowList.Add(init);
                    }
                }

                // persist the new list of active columns
                colDef.ShowColumns = currentShowList.ToArray();
            }

            /// <summary>
            /// User information is only fetched when the connection requires authentication.
            /// Without it, UserAndGroupInfo stays null and every permission check uses local
            /// settings.
            /// </summary>
            private bool RetrieveUserAndGroupInformation() {
                bool success = true;
                if (Db.RequiresAuthentication) {
                    try {
                        UserAndGroupInfo = Db.GetUserInfo();
                    }
                    catch {
                        success = false;
                    }
                }
                if (!success) {
                    UserAndGroupInfo = null;
                }
                return success;
            }

            /// <summary>
            /// Loads saved filters into the history list. MaxItems becomes at least 15 but never
            /// less than the number loaded, so nothing is cut off: 20 saved give 20, 3 give 15.
            /// </summary>
            private void SetupDisplayFilterHistory() {
                foreach (var item in P.DisplayFilterHistory.LastFilters) {
                    this.FilterHistoryItems.Add(new Filter(item));
                }
                this.FilterHistoryItems.ColorMember = "Color";
                this.FilterHistoryItems.DisplayMember = "Name";
                this.FilterHistoryItems.MaxItems = Math.Max(this.FilterHistoryItems.Count, 15);
            }

            /// <summary>
            /// Writes back all history entries plus the current filter, replacing the stored model.
            /// currentFilter must not be null.
            /// </summary>
            public void SaveDisplayFilterHistory(Filter currentFilter) {
                var model = new DisplayFilterHistoryModel();
                foreach (Filter item in this.FilterHistoryItems) {
                    model.LastFilters.Add(item.Model);
                }
                model.CurrentFilter = currentFilter.Model;
                P.DisplayFilterHistory = model;
            }

            /// <summary>
            /// Verifies the given database or returns a default database if allowed.
            /// </summary>
            /// <param name="allowDefault">specifies whether database is allowed to be unspecified. Otherwise, it is the default database.</param>
            /// <returns>Null, if database is not found</returns>
            private string VerifyDatabaseOrGetDefault(string database, bool allowDefault) {
                // The requested name must be accessible and must also appear in the server's list
                // exactly, compared case-sensitively.
                if (!string.IsNullOrEmpty(database) && CanAccessDatabase(database)) {
                    foreach (string existing in Db.Databases) {
                        if (database == existing) {
                            return database;
                        }
                    }
                }
                // The default is the first accessible database in server list order.
                if (allowDefault) {
                    foreach (string existing in Db.Databases) {
                        if (CanAccessDatabase(existing)) {
                            return existing;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Order matters: permissions are needed by SetupColumns, and ColumnDefinitions by
            /// RetrieveExtensionFields. The service is switched before permissions are computed, so
            /// a later false result leaves it on the new database.
            /// </summary>
            public bool UseDatabase(string databaseName, bool allowDefault) {
                var database = VerifyDatabaseOrGetDefault(databaseName, allowDefault);
                if (database != null) {
                    Db.UseDatabase(database);
                    GetEffectivePermissions(database);
                    SetupColumns();
                    if (RetrieveExtensionFields()) {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Without server user information every database counts as accessible. Otherwise a
            /// matching permission entry, or the default entry, must allow access to recordings.
            /// </summary>
            public bool CanAccessDatabase(string databaseName) {
                if (UserAndGroupInfo != null) {
                    var matchingDbPermissions = FindMatchingDatabasePermissions(databaseName);
                    return matchingDbPermissions != null && matchingDbPermissions.CanAccessRecordings;
                }
                return true;
            }

            /// <summary>
            /// Names are compared case-insensitively. An exact match anywhere in the list wins;
            /// otherwise the last entry with an empty name is the fallback. A null or empty name,
            /// or missing user information, gives null.
            /// </summary>
            public DatabasePermissions FindMatchingDatabasePermissions(string databaseName) {
                if (UserAndGroupInfo != null && !string.IsNullOrEmpty(databaseName)) {
                    DatabasePermissions defaultPermissions = null;
                    foreach (var dbPermissions in UserAndGroupInfo.GroupPermissions.CallBrowser.Databases) {
                        if (string.Compare(databaseName, dbPermissions.Name, true) == 0) {
                            return dbPermissions;
                        }
                        else if (string.IsNullOrEmpty(dbPermissions.Name)) {
                            defaultPermissions = dbPermissions;
                        }
                    }
                    return defaultPermissions;
                }
                return null;
            }
        }

        /// <summary>
        /// Signature used by InvokeLogin to queue LoginOrClose through BeginInvoke.
        /// </summary>
        private delegate void LoginOrCloseDelegate();
    }
}
