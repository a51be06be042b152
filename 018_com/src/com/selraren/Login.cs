/*
 * Shows a dialog that lets the user pick a server host and port, fetches that server's database
 * list on a worker thread, and opens the chosen database on a dbConnection that the caller reads
 * back through DbConnection. Both constructors go through init, which loads the saved hosts into
 * the host combo and a parallel ports array; command-line arguments or the saved setting can
 * switch on auto login. ShowDialog first tries auto login under a modal progress bar and returns
 * OK without showing the form if the remembered database opens. Otherwise it enables background
 * queries and starts one. Every later host or port edit stops the running query thread, clears the
 * list and starts a new query, whose result is marshalled back with BeginInvoke and applied under
 * databasesLock.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace com.selraren
{
    public partial class Login : SheetForm, ILocalizableComponent
    {
        mainParams settings;
        /// <summary>
        /// Port for each host entry, indexed like the hosts list given to doUpdatePortsArray;
        /// adjustPortNumber reads it by the host combo's SelectedIndex.
        /// </summary>
        int[] ports;
        dbConnection dbConn;
        HelpBrowser helpBrowser;

        /// <summary>
        /// Stays false until ShowDialog reaches the interactive path, so queryDatabases does
        /// nothing while init and the constructors are still setting control values.
        /// </summary>
        bool backgroundQueryEnabled;
        Thread queryThread;
        /// <summary>
        /// Guards dbConn, the database combo and the OK button between invalidateDatabasesList and
        /// applyDatabaseQueryResults. Monitor locks are reentrant, so databasesLockRecursion makes
        /// a nested call on the same thread skip its work instead of running twice.
        /// </summary>
        object databasesLock;
        bool databasesLockRecursion;

        /// <summary>
        /// Runs doQueryDatabases for ModalProgressBar during auto login. No abort delegate is
        /// supplied.
        /// </summary>
        private class AutoLoginOperation : BackgroundOperation
        {
            public delegate dbConnection AutoLoginDelegate(string host, int port, string downloadPath);

            public AutoLoginOperation(AutoLoginDelegate d, string host, int port, string downloadPath)
                : base(null, null)
            {
                // The lambda captures the arguments and stores the connection in result, which the
                // caller reads through Result after the progress bar closes.
                operationDelegate = () => { result = d(host, port, downloadPath); };
                abortDelegate = null;
                MainTitle = L.sOf("Connecting to server ...");
                SubTitle = "";
            }

            dbConnection result;
            public dbConnection Result { get { return result; } }
        }
        // Autoconnect to host
        bool autoLogin;
        /// <summary>
        /// Database name to preselect. It comes from settings in init, is replaced by a third
        /// command-line argument, and is rewritten when OK is clicked.
        /// </summary>
        string autoLoginDatabase;

        /// <summary>
        /// Host and port of the query last started; the change checks compare against them, and
        /// invalidateDatabasesList resets them to null and 0.
        /// </summary>
        string selectedHostname;
        int selectedPort;
        /// <summary>
        /// True between the host combo's DropDown and DropDownClosed events; read by
        /// comboBoxHostname_Click.
        /// </summary>
        bool comboBoxHostnameDropDown;

        string downloadPath;

        L.AutoUpdater localizationUpdater;

        /// <summary>
        /// args[0] is the host, args[1] the port and args[2] the database; any arguments force auto
        /// login.
        /// </summary>
        public Login(string[] args, mainParams settings, HelpBrowser helpBrowser, string downloadPath)
        {
            init(settings, helpBrowser, downloadPath);

            autoLogin = this.settings.autoLogin;
            if (args != null && args.Length >= 1)
            {
                // Used when only a host is given.
                int port = 20001;

                if (args.Length >= 2)
                {
                    // int.TryParse sets port to 0 when args[1] is not a number.
                    int.TryParse(args[1], out port);
                    // The database is taken only with exactly three arguments; four or more leave
                    // the saved one.
                    if (args.Length == 3)
                    {
                        autoLoginDatabase = args[2];
                    }
                }

                // Auto connect is always enabled if command-line arguments are present
                autoLogin = true;
                // Puts "host:port" ahead of the saved hosts, so it becomes item 0 and the combo's
                // initial text.
                updatePortsArray(args[0], port);
            }
        }

        /// <summary>
        /// Never auto logs in; showError reveals the connection error label when the form opens.
        /// </summary>
        public Login(mainParams settings, bool showError, HelpBrowser helpBrowser, string downloadPath)
        {
            init(settings, helpBrowser, downloadPath);

            autoLogin = false;
            if (showError) {
              labelError.Show();
            }
        }

        public override DialogResult ShowDialog(Form owner)
        {
            if (autoLogin)
            {
                // Uses the host text and port the controls hold after init. Setting the combo text
                // there raises TextChanged, and the handler calls adjustPortNumber even while
                // background queries are disabled.
                AutoLoginOperation operation = new AutoLoginOperation(doQueryDatabases, comboBoxHostname.Text, (int)numericUpDownPort.Value, downloadPath);
                using (ModalProgressBar progressBar = new ModalProgressBar(operation))
                {
                    // OK applies the fetched list here on the UI thread, Cancel ends without
                    // showing the form, and any other result falls through to the interactive
                    // dialog.
                    switch (progressBar.ShowDialog(owner))
                    {
                        case DialogResult.OK:
                            applyDatabaseQueryResults(operation.Result);
                            break;
                        case DialogResult.Cancel:
                            return DialogResult.Cancel;
                    }
                }

                lock (databasesLock)
                {
                    // Short-circuit order matters: the OK button is enabled only once
                    // applyDatabaseQueryResults has stored a non-null dbConn, which
                    // useSelectedDatabase then relies on.
                    if (buttonLoginOK.Enabled && preSelectLastDatabase() && useSelectedDatabase())
                    {
                        return DialogResult.OK;
                    }
                }
            }

            // Auto login was off or failed, so enable queries and start one before the form is
            // shown.
            backgroundQueryEnabled = true;
            queryDatabases();
            return base.ShowDialog(owner);
        }

        void init(mainParams settings, HelpBrowser helpBrowser, string downloadPath)
        {
            this.settings = settings;
            this.helpBrowser = helpBrowser;
            this.downloadPath = downloadPath;

            databasesLock = new object();
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            setVendorIcon();

            bool showImageButtons = false;
            // The theme value arrives through the callback; if it is never called the flag stays
            // false and the buttons stay text only.
            Theming.setProperty(v => { showImageButtons = v; }, DefaultResources.themeLoginShowImageButtons);
            if (showImageButtons) {
                buttonLoginOK.Image = DefaultResources.login_ok_32x32;
                buttonLoginOK.TextImageRelation = TextImageRelation.ImageAboveText;
                buttonLoginOK.Text = "Login";
                buttonLoginCancel.Image = DefaultResources.login_cancel_32x32;
                buttonLoginCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            }

            // The command-line constructor calls the two-argument overload afterwards, which
            // rebuilds this list.
            updatePortsArray();

            checkBoxAutoLogin.Checked = this.settings.autoLogin;
            autoLoginDatabase = this.settings.database;
        }

        public dbConnection DbConnection
        {
            get { return dbConn; }
        }

        /// <summary>
        /// Scans the list for an entry equal to autoLoginDatabase and selects the first match. It
        /// returns false on an empty list, and also when autoLoginDatabase is null, because
        /// string.CompareTo(null) is positive.
        /// </summary>
        bool preSelectLastDatabase()
        {
            bool lastDatabaseFound = false;
            foreach (string db in comboBoxDatabases.Items)
            {
                if (db.CompareTo(autoLoginDatabase) == 0)
                {
                    comboBoxDatabases.Text = autoLoginDatabase;
                    lastDatabaseFound = true;
                    break;
                }
            }
            return lastDatabaseFound;
        }

        void setVendorIcon()
        {
            pictureBoxPhone.Image = VersionInfo.VendorIcon;
        }


        void updatePortsArray(String firstHostname, int firstPort)
        {
            ArrayList hosts = settings.getHosts();
            // For example, "srv" and 20001 give "srv:20001" as the first entry.
            hosts.Insert(0, firstHostname + ":" + firstPort.ToString());
            doUpdatePortsArray(hosts);
        }

        void updatePortsArray()
        {
            doUpdatePortsArray(settings.getHosts());
        }

        /// <summary>
        /// Splits each entry at its last colon, so "db.local:20001" adds item "db.local" with port
        /// 20001. Entries without a colon are not added, and int.Parse throws on a non-numeric
        /// port.
        /// </summary>
        void doUpdatePortsArray(ArrayList hosts)
        {
            ports = new int[hosts.Count];

            comboBoxHostname.Items.Clear();
            for (int i = 0; i < hosts.Count; i++) {
                string host = (string)hosts[i];
                int iPort = host.LastIndexOf(':');
                if (iPort >= 0) {
                    comboBoxHostname.Items.Add(host.Substring(0, iPort));
                    ports[i] = int.Parse(host.Substring(iPort + 1));
                }
            }

            // Selecting the first item's text raises the host combo's change handlers.
            if (comboBoxHostname.Items.Count > 0) {
                comboBoxHostname.Text = (string)comboBoxHostname.Items[0];
            }
        }

        public void LocalizeComponent()
        {
            // A non-empty resource title overrides the localized default.
            if (string.IsNullOrEmpty(DefaultResources.formTitleCallBrowserLogin)) {
                Text = L.sOf("CallBrowser Login");
            } else {
                Text = DefaultResources.formTitleCallBrowserLogin;
            }
            labelHosts.Text = L.sOf("Hostname");
            labelPort.Text = L.sOf("Port number");
            labelDatabases.Text = L.sOf("Available databases:");
            buttonQuery.Text = L.sOf("Query");
            buttonLoginOK.Text = L.sOf("OK");
            buttonLoginCancel.Text = L.sOf("Cancel");
            labelError.Text = L.sOf("Could not connect to host");
            checkBoxAutoLogin.Text = L.sOf("automatic login at next start");
        }

        /// <summary>
        /// Saves the host and port of the query that produced the list, not the current control
        /// text, and stores the settings before the database is opened.
        /// </summary>
        private void buttonLoginOK_Click(object sender, EventArgs e)
        {
            string hostname = selectedHostname;
            hostname += ":" + selectedPort.ToString();
            settings.database = autoLoginDatabase = comboBoxDatabases.Text;
            settings.addHost(hostname);
            settings.autoLogin = autoLogin = checkBoxAutoLogin.Checked;
            settings.saveParams();

            if (!useSelectedDatabase())
            {
                // The button's DialogResult would close the form; None keeps it open after a
                // failed open.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Disables OK, makes Enter run Query again, forgets the selection and empties the database
        /// list.
        /// </summary>
        void invalidateDatabasesList()
        {
            lock (databasesLock)
            {
                if (!databasesLockRecursion)
                {
                    databasesLockRecursion = true;

                    buttonLoginOK.Enabled = false;
                    AcceptButton = buttonQuery;
                    selectedHostname = null;
                    selectedPort = 0;
                    comboBoxDatabases.Items.Clear();

                    databasesLockRecursion = false;
                }
            }
        }

        /// <summary>
        /// Opens the chosen database on the connection stored by applyDatabaseQueryResults. Both
        /// failure paths clear the list, so the user must query again before OK is enabled.
        /// </summary>
        bool useSelectedDatabase()
        {
            try
            {
                dbConn.useDatabase(comboBoxDatabases.Text);
            }
            catch (DatabaseBusyException exc)
            {
                invalidateDatabasesList();
                MessageSheet.Show(this, L.sOf("The database is currently not accessible due to maintenance work. This may take up to several hours. Please try again later to connect to it."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch
            {
                invalidateDatabasesList();
                labelError.Show();
                return false;
            }

            return true;
        }

        private void buttonQuery_Click(object sender, EventArgs e)
        {
            queryDatabases();
        }

        /// <summary>
        /// Reads the control values first, then stops any running query and clears the list before
        /// recording and querying the new target. The AppStarting cursor stays until
        /// applyDatabaseQueryResults resets it.
        /// </summary>
        void queryDatabases()
        {
            if (backgroundQueryEnabled)
            {
                string hostname = comboBoxHostname.Text;
                int port = (int)numericUpDownPort.Value;

                stopQueryDatabasesThread();
                invalidateDatabasesList();

                selectedHostname = hostname;
                selectedPort = port;
                Cursor = Cursors.AppStarting;
                startQueryDatabasesThread(hostname, port, this.downloadPath);
            }
        }

        void startQueryDatabasesThread(String hostname, int port, string downloadPath)
        {
            // The lambda captures the parameters, so the thread works with the values passed at
            // call time.
            ThreadStart ts = () => { queryDatabasesThread(hostname, port, downloadPath); };
            queryThread = new Thread(ts);
            queryThread.Start();
        }

        /// <summary>
        /// Aborts the running query thread so its result is never applied, then restores the cursor
        /// and hides the error label.
        /// </summary>
        void stopQueryDatabasesThread()
        {
            if (queryThread != null)
            {
                queryThread.Abort();
                queryThread = null;
                Cursor.Current = Cursors.Default;
                labelError.Hide();
            }
        }

        /// <summary>
        /// Connects off the UI thread, then posts applyDatabaseQueryResults to the UI thread.
        /// </summary>
        void queryDatabasesThread(String hostname, int port, string downloadPath)
        {
            MethodInvoker mi = null;

            dbConnection dbConnTmp = doQueryDatabases(hostname, port, downloadPath);

            // BeginInvoke throws while the form has no window handle, so it retries every 100 ms
            // until it succeeds or an abort takes the thread out of the Running state.
            while (Thread.CurrentThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    if (mi == null)
                    {
                        mi = () => { applyDatabaseQueryResults(dbConnTmp); };
                    }

                    BeginInvoke(mi);
                    break;
                }
                catch
                {
                    Thread.Sleep(100);
                    continue;
                }
            }
        }

        // NOTE: Called in background thread, do not invoke anything here!
        dbConnection doQueryDatabases(String hostname, int port, string downloadPath)
        {
            // Returns the connection only if it was built, its databases list is non-null and the
            // thread is not being aborted; otherwise any partly built connection is disposed and
            // null is returned. The local dbConn hides the field.
            dbConnection dbConnSuccess = null;
            dbConnection dbConn = null;
            try
            {
                dbConn = new dbConnection(downloadPath, hostname, port);
                if ((Thread.CurrentThread.ThreadState == ThreadState.Running) && (dbConn.databases != null))
                {
                    dbConnSuccess = dbConn;
                }
            }
            catch
            {
                // Do not show any message, ignore silently
            }

            if ((dbConnSuccess == null) && (dbConn != null))
            {
                dbConn.Dispose();
                dbConn = null;
            }

            return (dbConnSuccess);
        }

        /// <summary>
        /// Runs on the UI thread. A null connection only shows the error label; otherwise the
        /// connection is stored, the list is filled, the remembered database or the first entry (or
        /// an empty text) is selected, and Enter now triggers OK.
        /// </summary>
        void applyDatabaseQueryResults(dbConnection dbConn)
        {
            if (dbConn == null)
            {
                labelError.Show();
            }
            else
            {
                lock (databasesLock)
                {
                    if (!databasesLockRecursion)
                    {
                        databasesLockRecursion = true;

                        this.dbConn = dbConn;
                        foreach (String s in dbConn.databases)
                        {
                            comboBoxDatabases.Items.Add(s);
                        }

                        if (!preSelectLastDatabase())
                        {
                            // Select the first database by default as usual
                            if (comboBoxDatabases.Items.Count > 0)
                            {
                                comboBoxDatabases.Text = comboBoxDatabases.Items[0].ToString();
                            } else {
                                comboBoxDatabases.Text = "";
                            }
                        }

                        labelError.Hide();
                        buttonLoginOK.Enabled = true;
                        AcceptButton = buttonLoginOK;

                        databasesLockRecursion = false;
                    }
                }
            }

            Cursor = Cursors.Default;
        }

        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            stopQueryDatabasesThread();
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            stopQueryDatabasesThread();
        }

        private void Login_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpBrowser.Navigate("index.html");
        }

        void adjustPortNumber()
        {
            // Detached so that setting the value here does not start a second query through the
            // port handler; the host-change path queries once itself.
            numericUpDownPort.ValueChanged -= numericUpDownPort_ValueChanged;
            if ((comboBoxHostname.SelectedIndex >= 0) && (comboBoxHostname.SelectedIndex < comboBoxHostname.Items.Count))
            {
                // For example, selecting item 1 sets the port to ports[1], while typed text that
                // matches no item (index -1) falls back to 20001.
                numericUpDownPort.Value = ports[comboBoxHostname.SelectedIndex];
            }
            else
            {
                // No predefined port numbers known -> set default value
                numericUpDownPort.Value = 20001;
            }
            numericUpDownPort.ValueChanged += numericUpDownPort_ValueChanged;
        }

        void checkHostnameChangeAndUpdateDatabases()
        {
            // Equals is case-sensitive, so changing only the case of the host starts a new query.
            if ((comboBoxHostname.Text != null) && (!comboBoxHostname.Text.Equals(selectedHostname)))
            {
                adjustPortNumber();
                queryDatabases();
            }
        }

        void checkPortChangeAndUpdateDatabases()
        {
            // Any port that differs from the one last queried starts a new query.
            if ((int)numericUpDownPort.Value != selectedPort)
            {
                queryDatabases();
            }
        }

        private void comboBoxHostname_SelectedValueChanged(object sender, EventArgs e)
        {
          checkHostnameChangeAndUpdateDatabases();
        }

        /// <summary>
        /// Also wired to TextChanged, so typing and programmatic text changes both come here.
        /// </summary>
        private void comboBoxHostname_TextUpdate(object sender, EventArgs e)
        {
            checkHostnameChangeAndUpdateDatabases();
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            checkPortChangeAndUpdateDatabases();
        }

        private void comboBoxHostname_DropDown(object sender, EventArgs e)
        {
            comboBoxHostnameDropDown = true;
        }

        private void comboBoxHostname_DropDownClosed(object sender, EventArgs e)
        {
            comboBoxHostnameDropDown = false;
        }

        private void comboBoxHostname_Click(object sender, EventArgs e)
        {
            // Gives the host combo focus on a click that did not open its list.
            if (!comboBoxHostnameDropDown && !comboBoxHostname.Focused)
            {
                comboBoxHostname.Focus();
            }
        }
    }
}
