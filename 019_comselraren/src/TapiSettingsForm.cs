/*
 * Edits the TAPI call matching settings (enabled flag, recording service host and port, outbound
 * dial prefix) and gates them behind a licence check. Committed values live in backing fields
 * apart from the controls: Apply copies the controls into the fields, and Cancel copies the fields
 * back. A licence resource handle from LicenseManagement decides whether the parameter panel or
 * the unlock panel is shown, and whether Apply is enabled. Below server schema version 23, host or
 * port edits restart a 500 ms debounce timer. Its tick connects to the remote registry on a
 * background thread and hands the result to the UI thread through BeginInvoke, where the licence
 * is rechecked.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using com.selraren;
using com.selraren.Licensing;
using Licensing;
using L = Localization;

namespace com.selraren
{
    //==========================================================================
    public class TapiSettingsForm : SheetForm, ILocalizableComponent
    {
        private IRegistry reg;
        private IRecordingServiceControl recordingServiceControl;
        /// <summary>
        /// Remote registry connection, used only below schema version 23; it stays null until a
        /// background connect succeeds, and haveValidTapiLicense treats null as unlicensed in that
        /// mode.
        /// </summary>
        private registry remoteRegistry;
        /// <summary>
        /// Last host text seen by the change handler, so a TextChanged with an unchanged value does
        /// not restart the debounce.
        /// </summary>
        private string lastRemoteHost;
        private int lastRemotePort;
        /// <summary>
        /// Committed settings, changed only by the property setters or Apply; the controls can hold
        /// uncommitted edits that differ from these.
        /// </summary>
        private bool tapiEnabled;
        private string host = "";
        private int port = 20000;
        private string outboundDialPrefix = "";
        private HelpBrowser helpBrowser;
        private int serverParamsSchemaVersion;
        private Release rel;
        /// <summary>
        /// Created only below schema version 23 and null otherwise, which is why every use is
        /// null-checked.
        /// </summary>
        private System.Windows.Forms.Timer debounceTimer;
        private Thread connectThread;
        private L.AutoUpdater localizationUpdater;
        private Licensing.LicenseManagement licensing = Licensing.LicenseManagement.Instance;
        /// <summary>
        /// Licence resource handle; 0 means none is held. It is allocated lazily by
        /// haveValidTapiLicense and released in Dispose.
        /// </summary>
        private ulong tapiResourceHandle;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUnlockButton;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Label labelUnlockCode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameters;
        private System.Windows.Forms.Label labelOutboundDialPrefix;
        private System.Windows.Forms.TextBox textBoxOutboundDialPrefix;
        private ThemedCheckBox checkBoxEnabled;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;

        //==========================================================================
        public TapiSettingsForm(Form parent, HelpBrowser helpBrowser, IRegistry reg, IRecordingServiceControl recordingServiceControl, int serverParamsSchemaVersion, Release rel)
        {
            this.reg = reg;
            this.recordingServiceControl = recordingServiceControl;
            this.helpBrowser = helpBrowser;
            this.serverParamsSchemaVersion = serverParamsSchemaVersion;
            this.rel = rel;
            InitializeComponent();
            this.Icon = parent.Icon;
            this.localizationUpdater = new L.AutoUpdater(this);

            // From schema version 23 the host and port controls are hidden and no debounce timer
            // exists, so no remote registry connection is ever made.
            if (this.serverParamsSchemaVersion >= 23)
            {
                labelHost.Visible = textBoxHost.Visible = labelPort.Visible = numericUpDownPort.Visible = false;
            }
            else
            {
                this.debounceTimer = new System.Windows.Forms.Timer();
                debounceTimer.Interval = 500;
                debounceTimer.Tick += debounceTimer_Tick;
            }
        }

        //==========================================================================
        public void LocalizeComponent()
        {
            Text = L.sOf("TAPI Call Matching Settings");
            checkBoxEnabled.Text = L.sOf("Enable TAPI call matching");
            labelHost.Text = L.sOf("Recording service host");
            labelPort.Text = L.sOf("Recording service port");
            labelUnlockCode.Text = L.sOf("A license is required to enable the TAPI call matching feature.");
            buttonApply.Text = L.sOf("Apply");
            buttonCancel.Text = L.sOf("Cancel");
            buttonUnlock.Text = L.sOf("Install License");
        }

        //==========================================================================
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (debounceTimer != null)
                {
                    debounceTimer.Stop();
                }
                // Stops any background connect before the base class tears down the window that
                // the thread would BeginInvoke onto.
                stopRemoteRegistryConnectThread();
                if (licensing != null)
                {
                    ((global::Licensing.LicenseManagement)licensing).FreeResource(tapiResourceHandle);
                }
            }
            base.Dispose(disposing);
        }

        //==========================================================================
        public string Summary
        {
            get
            {
                // The word is "enabled" only when the flag is set and a licence is held, but the
                // detail in brackets depends on the flag alone. Below version 23, Host "", Port
                // 20000 and prefix "9" give "enabled (localhost:20000: '9')"; from 23 the same
                // values give "enabled ('9')".
                string tmp = TapiEnabled && haveValidTapiLicense() ? L.sOf("enabled") : L.sOf("disabled");
                if (TapiEnabled)
                {
                    if (serverParamsSchemaVersion < 23)
                    {
                        tmp += " (";
                        if (Host == "")
                        {
                            tmp += "localhost";
                        }
                        else
                        {
                            tmp += Host;
                        }
                        tmp += ":" + Port;
                        if (OutboundDialPrefix != "")
                        {
                            tmp += ": '" + OutboundDialPrefix + "'";
                        }
                        tmp += ")";
                    }
                    else
                    {
                        if (OutboundDialPrefix != "")
                        {
                            tmp += " ('" + OutboundDialPrefix + "')";
                        }
                    }
                }
                return tmp;
            }
        }

        //==========================================================================
        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                // Writing the text box raises TextChanged, which can schedule a reconnect;
                // checkLocalhost may then overwrite the port control, but not the port field, from
                // the local registry.
                host = value;
                textBoxHost.Text = value;
                checkLocalhost();
            }
        }

        //==========================================================================
        public int Port
        {
            get {
                return port;
            }
            set
            {
                port = value;
                // NumericUpDown is limited to 1..32767 by InitializeComponent, and assigning a
                // value outside that range throws.
                numericUpDownPort.Value = value;
            }
        }

        //==========================================================================
        public bool TapiEnabled
        {
            get
            {
                return tapiEnabled;
            }
            set
            {
                tapiEnabled = value;
                checkBoxEnabled.Checked = tapiEnabled;
            }
        }

        //==========================================================================
        public string OutboundDialPrefix
        {
            get
            {
                return outboundDialPrefix;
            }
            set
            {
                outboundDialPrefix = value;
                textBoxOutboundDialPrefix.Text = outboundDialPrefix;
            }
        }

        //==========================================================================
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the form closes after these fields are
            // committed.
            host = textBoxHost.Text;
            port = (int)numericUpDownPort.Value;
            outboundDialPrefix = textBoxOutboundDialPrefix.Text;
            tapiEnabled = checkBoxEnabled.Checked ;
        }

        //==========================================================================
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Restoring the host and port controls can raise their change handlers and schedule a
            // reconnect below schema version 23.
            textBoxHost.Text = this.host;
            numericUpDownPort.Value = this.port;
            textBoxOutboundDialPrefix.Text = this.outboundDialPrefix;
            checkBoxEnabled.Checked = this.tapiEnabled;
        }

        //==========================================================================
        private void buttonUnlockTapi_Click(object sender, EventArgs e)
        {
            // Below version 23, each device serial reported by the remote registry becomes a
            // binding on the NetCall licence offered to the wizard; from 23 the binding collection
            // stays empty.
            BindingCollection bindings = new BindingCollection();
            string[] operatingDevices = null;
            if (serverParamsSchemaVersion < 23)
            {
                operatingDevices = remoteRegistry.GetOperatingDevices();
            }
            if (operatingDevices != null)
            {
                foreach (string s in operatingDevices)
                {
                    bindings.Add(new SerialNumberBinding(s));
                }
            }
            LicenseWizardForm.AllowedLicenseTypeCollection allowedLicenseTypes = new LicenseWizardForm.AllowedLicenseTypeCollection();
            allowedLicenseTypes.Add(new LicenseWizardForm.AllowedLicenseType(LicenseType.NetCall)
                {
                    Bindings = bindings
                }
            );
            // The wizard talks to the remote registry below version 23 and to the injected
            // recording service control otherwise.
            using (LicenseWizardForm dlg = new LicenseWizardForm(allowedLicenseTypes, this, (serverParamsSchemaVersion < 23) ? (IRecordingServiceControl)remoteRegistry : recordingServiceControl, serverParamsSchemaVersion, rel, helpBrowser))
            {
                dlg.ShowDialog(this);
                // Rechecks after the wizard closes so that a newly installed licence swaps in the
                // parameter panel at once.
                checkTapiLicense();
            }
        }

        //==========================================================================
        private void checkTapiLicense()
        {
            bool haveLicense = haveValidTapiLicense();
            // Exactly one of the unlock panel and the parameter panel is visible, and Apply
            // follows the parameter panel.
            tableLayoutPanelUnlockButton.Visible = !haveLicense;
            tableLayoutPanelParameters.Visible = !tableLayoutPanelUnlockButton.Visible;
            buttonApply.Enabled = haveLicense;
        }

        //==========================================================================
        private bool haveValidTapiLicense()
        {
            bool result = true;
            bool checkTapiLicense = false;
            // When the theme configuration does not ask for the check, the method returns true
            // without touching licensing.
            Theming.setProperty(v => checkTapiLicense = v, DefaultResources.configCheckTapiUnlockCode);
            if (checkTapiLicense)
            {
                if ((remoteRegistry == null) && (serverParamsSchemaVersion < 23))
                {
                    result = false;
                }
                else if (licensing == null)
                {
                    result = false;
                }
                else
                {
                    // An existing handle is revalidated; if it has become invalid it is reset so
                    // that a new allocation is attempted below.
                    if ((tapiResourceHandle != 0) && !((global::Licensing.LicenseManagement)licensing).CheckResource(tapiResourceHandle))
                    {
                        tapiResourceHandle = 0;
                    }
                    if (tapiResourceHandle == 0)
                    {
                        // A valid handle is reused, so repeated checks allocate at most once while
                        // the handle stays valid; a 0 result means no licence.
                        tapiResourceHandle = (ulong)licensing.AllocResource(ResourceType.TAPI, null, null, null);
                    }
                    result = tapiResourceHandle != 0;
                }
            }
            return result;
        }

        //==========================================================================
        private void textBoxHost_TextChanged(object sender, EventArgs e)
        {
            // checkLocalhost runs before the reconnect so that a "localhost" or empty host already
            // shows the local port when the timer fires.
            if (lastRemoteHost != textBoxHost.Text)
            {
                checkLocalhost();
                triggerRemoteRegistryConnect();
                lastRemoteHost = textBoxHost.Text;
            }
        }

        //==========================================================================
        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            // checkLocalhost setting the port control also lands here, so switching to localhost
            // can schedule a second debounce restart, which only pushes the timer back.
            if (lastRemotePort != (int)numericUpDownPort.Value)
            {
                triggerRemoteRegistryConnect();
                lastRemotePort = (int)numericUpDownPort.Value;
            }
        }

        //==========================================================================
        private void onNewRemoteRegistry(registry remoteRegistry)
        {
            // Runs on the UI thread through BeginInvoke. The registry is null when the connect
            // failed, and the licence check then shows the unlock panel if the check is
            // configured.
            Cursor.Current = Cursors.Default;
            this.remoteRegistry = remoteRegistry;
            checkTapiLicense();
        }

        //==========================================================================
        private void debounceTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot. The controls are read here on the UI
            // thread, because the background thread must not touch them. VisibleChanged also calls
            // this directly with null arguments.
            debounceTimer.Stop();
            string hostname = textBoxHost.Text;
            int port = (int)numericUpDownPort.Value;
            stopRemoteRegistryConnectThread();
            Cursor.Current = Cursors.AppStarting ;
            startRemoteRegistryConnectThread(hostname, port);
        }

        //==========================================================================
        private void startRemoteRegistryConnectThread(string hostname, int port)
        {
            // hostname and port are captured by value, so later edits do not affect a connect
            // already in flight.
            ThreadStart tst = delegate
            {
                remoteRegistryConnectThread(hostname, port);
            };
            connectThread = new Thread(tst);
            connectThread.Start();
        }

        //==========================================================================
        private void stopRemoteRegistryConnectThread()
        {
            if (connectThread != null)
            {
                // Any connect still in progress is abandoned; doConnectToRemoteRegistry disposes a
                // connection that finishes after this point.
                connectThread.Abort();
                connectThread = null;
                Cursor.Current = Cursors.Default;
            }
        }

        //==========================================================================
        private void remoteRegistryConnectThread(string hostname, int port)
        {
            MethodInvoker connectDone = null;
            registry remoteRegistryTmp = doConnectToRemoteRegistry(hostname, port);
            // BeginInvoke throws if the form cannot accept it yet, for example before its handle
            // exists, so the call is retried every 100 ms while the thread is not being stopped.
            while (Thread.CurrentThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    if (connectDone == null)
                    {
                        connectDone = delegate
                        {
                            onNewRemoteRegistry(remoteRegistryTmp);
                        };
                    }
                    this.BeginInvoke(connectDone);
                    break;
                }
                catch
                {
                    Thread.Sleep(100);
                    continue;
                }
            }
        }

        //==========================================================================
        private registry doConnectToRemoteRegistry(string hostname, int port)
        {
            registry result = null;
            registry tmp = null;
            try
            {
                tmp = new registry(hostname, port);
                // If the thread is being stopped while the connection opens, the connection is not
                // returned, and it is disposed below.
                if (Thread.CurrentThread.ThreadState == ThreadState.Running)
                {
                    result = tmp;
                }
            }
            catch
            {
                // Usually thrown if host is not reachable.
            }
            // Frees a connection that was opened but not handed on, so an abandoned attempt holds
            // no registry session.
            if ((result == null) && (tmp != null))
            {
                tmp.Dispose();
                tmp = null;
            }
            return result;
        }

        //==========================================================================
        private void triggerRemoteRegistryConnect()
        {
            if (serverParamsSchemaVersion < 23)
            {
                // The old connection is dropped at once and the licence rechecked, so the form
                // never shows a licence result for a host or port the user has just changed.
                if (remoteRegistry != null)
                {
                    remoteRegistry.Dispose();
                    remoteRegistry = null;
                    checkTapiLicense();
                }
                try
                {
                    if (debounceTimer != null)
                    {
                        debounceTimer.Stop();
                    }
                }
                catch
                {
                    // It is not a problem if timer cannot be stopped at this point because this is only for optimization
                    // to avoid too many temporary registry connections.
                }
                if (debounceTimer != null)
                {
                    // Restarting the timer delays the connect until 500 ms after the last edit.
                    // Typing "abc" quickly therefore opens one connection, not three.
                    debounceTimer.Start();
                }
            }
        }

        //==========================================================================
        private void checkLocalhost()
        {
            // An empty host means the local machine, the same as "localhost", which matches how
            // Summary displays it.
            if ((textBoxHost.Text == "localhost") || (textBoxHost.Text == ""))
            {
                // The port is taken from the local registry's "Port" value and locked, so a local
                // target cannot be given a different port by hand.
                numericUpDownPort.Value = reg.GetInt("Port");
                numericUpDownPort.Enabled = false;
            }
            else
            {
                numericUpDownPort.Enabled = true;
            }
        }

        /// <summary>
        /// Showing the form rechecks the licence and, below version 23, connects at once without
        /// waiting for the timer; hiding it abandons any connect in progress.
        /// </summary>
        private void tapiSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                checkTapiLicense();
                if (serverParamsSchemaVersion < 23)
                {
                    debounceTimer_Tick(null, null);
                }
            }
            else
            {
                if (serverParamsSchemaVersion < 23)
                {
                    stopRemoteRegistryConnectThread();
                }
            }
        }

        /// <summary>
        /// Stops the timer before the thread so that a pending tick cannot start a new connect once
        /// the thread has been stopped.
        /// </summary>
        private void tapiSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (debounceTimer != null)
            {
                debounceTimer.Stop();
            }
            stopRemoteRegistryConnectThread();
        }

        //==========================================================================
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelUnlockButton = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.labelUnlockCode = new System.Windows.Forms.Label();
            this.tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.labelOutboundDialPrefix = new System.Windows.Forms.Label();
            this.textBoxOutboundDialPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxEnabled = new ThemedCheckBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.tableLayoutPanelUnlockButton.SuspendLayout();
            this.tableLayoutPanelParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(418, 242);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 189);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 41);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonApply
            // 
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(205, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(301, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelUnlockButton, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelParameters, 0, 0);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 2;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(394, 171);
            this.tableLayoutPanelContent.TabIndex = 1;
            // 
            // tableLayoutPanelUnlockButton
            // 
            this.tableLayoutPanelUnlockButton.AutoSize = true;
            this.tableLayoutPanelUnlockButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelUnlockButton.ColumnCount = 3;
            this.tableLayoutPanelUnlockButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUnlockButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUnlockButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUnlockButton.Controls.Add(this.buttonUnlock, 1, 1);
            this.tableLayoutPanelUnlockButton.Controls.Add(this.labelUnlockCode, 0, 0);
            this.tableLayoutPanelUnlockButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUnlockButton.Location = new System.Drawing.Point(3, 116);
            this.tableLayoutPanelUnlockButton.Name = "tableLayoutPanelUnlockButton";
            this.tableLayoutPanelUnlockButton.RowCount = 2;
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUnlockButton.Size = new System.Drawing.Size(402, 52);
            this.tableLayoutPanelUnlockButton.TabIndex = 0;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUnlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUnlock.Location = new System.Drawing.Point(156, 22);
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(90, 27);
            this.buttonUnlock.TabIndex = 1;
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlockTapi_Click);
            // 
            // labelUnlockCode
            // 
            this.labelUnlockCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelUnlockCode.AutoSize = true;
            this.tableLayoutPanelUnlockButton.SetColumnSpan(this.labelUnlockCode, 3);
            this.labelUnlockCode.Location = new System.Drawing.Point(58, 3);
            this.labelUnlockCode.Margin = new System.Windows.Forms.Padding(3);
            this.labelUnlockCode.Name = "labelUnlockCode";
            this.labelUnlockCode.Size = new System.Drawing.Size(286, 13);
            this.labelUnlockCode.TabIndex = 2;
            this.labelUnlockCode.Text = "A license is required for the TAPI call matching feature.";
            this.labelUnlockCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelParameters
            // 
            this.tableLayoutPanelParameters.AutoSize = true;
            this.tableLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelParameters.ColumnCount = 2;
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParameters.Controls.Add(this.labelOutboundDialPrefix, 0, 3);
            this.tableLayoutPanelParameters.Controls.Add(this.textBoxOutboundDialPrefix, 1, 3);
            this.tableLayoutPanelParameters.Controls.Add(this.checkBoxEnabled, 0, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.labelHost, 0, 1);
            this.tableLayoutPanelParameters.Controls.Add(this.labelPort, 0, 2);
            this.tableLayoutPanelParameters.Controls.Add(this.textBoxHost, 1, 1);
            this.tableLayoutPanelParameters.Controls.Add(this.numericUpDownPort, 1, 2);
            this.tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParameters.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelParameters.Name = "tableLayoutPanelParameters";
            this.tableLayoutPanelParameters.RowCount = 4;
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.Size = new System.Drawing.Size(402, 107);
            this.tableLayoutPanelParameters.TabIndex = 1;
            // 
            // labelOutboundDialPrefix
            // 
            this.labelOutboundDialPrefix.AutoSize = true;
            this.labelOutboundDialPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOutboundDialPrefix.Location = new System.Drawing.Point(3, 79);
            this.labelOutboundDialPrefix.Name = "labelOutboundDialPrefix";
            this.labelOutboundDialPrefix.Size = new System.Drawing.Size(120, 28);
            this.labelOutboundDialPrefix.TabIndex = 0;
            this.labelOutboundDialPrefix.Text = "outbound dial prefix";
            this.labelOutboundDialPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxOutboundDialPrefix
            // 
            this.textBoxOutboundDialPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxOutboundDialPrefix.Location = new System.Drawing.Point(129, 82);
            this.textBoxOutboundDialPrefix.Name = "textBoxOutboundDialPrefix";
            this.textBoxOutboundDialPrefix.Size = new System.Drawing.Size(270, 22);
            this.textBoxOutboundDialPrefix.TabIndex = 1;
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.tableLayoutPanelParameters.SetColumnSpan(this.checkBoxEnabled, 2);
            this.checkBoxEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnabled.Location = new System.Drawing.Point(3, 3);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(396, 17);
            this.checkBoxEnabled.TabIndex = 2;
            this.checkBoxEnabled.Text = "enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHost.Location = new System.Drawing.Point(3, 23);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(120, 28);
            this.labelHost.TabIndex = 3;
            this.labelHost.Text = "recording service host";
            this.labelHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPort.Location = new System.Drawing.Point(3, 51);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(120, 28);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "recording service port";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHost
            // 
            this.textBoxHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHost.Location = new System.Drawing.Point(129, 26);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(270, 22);
            this.textBoxHost.TabIndex = 5;
            this.textBoxHost.TextChanged += new System.EventHandler(this.textBoxHost_TextChanged);
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownPort.Location = new System.Drawing.Point(129, 54);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownPort.TabIndex = 6;
            this.numericUpDownPort.Value = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // TapiSettingsForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(418, 242);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "tapiSettings";
            this.Text = "TAPI Connector Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.tapiSettings_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.tapiSettings_VisibleChanged);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.tableLayoutPanelUnlockButton.ResumeLayout(false);
            this.tableLayoutPanelUnlockButton.PerformLayout();
            this.tableLayoutPanelParameters.ResumeLayout(false);
            this.tableLayoutPanelParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
