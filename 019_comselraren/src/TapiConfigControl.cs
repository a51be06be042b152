/*
 * Edits the TAPI call matching settings held in persistence.TapiSettings, and shows or hides
 * fields according to the server's ParamsSchema. The constructor loads the stored model and pushes
 * it into the controls. Apply and Discard are then enabled by comparing a model freshly read from
 * the controls against it, and Save makes the read model the new baseline. Below schema 23, host
 * and port are edited; each change restarts a 500 ms debounce timer, and its tick builds a
 * RemoteRegistry on a worker thread that hands the result back to the UI thread through
 * BeginInvoke. A license check allocates a TapiDevice resource handle, which is kept until
 * Dispose, and switches between the parameter panel and the unlock panel.
 */
using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using System.Threading;

namespace com.selraren
{
	public class TapiConfigControl : ConfigControlBase, ILocalizableComponent
	{
        /// <summary>
        /// Last loaded or saved settings. Modified compares the controls against it, and Discard
        /// restores the controls from it.
        /// </summary>
        private TapiConfigModel model = null;
        /// <summary>
        /// Current local prefix modifier list. It is replaced only when the list dialog closes with
        /// OK, and it goes into the model read from the controls for schema 28 and later.
        /// </summary>
        private PartyNumberPrefixModifierListModel localPartyNumberListModel = null;
        private PartyNumberPrefixModifierListModel remotePartyNumberListModel = null;
        /// <summary>
        /// True while ApplyModelToControls writes the controls, so the change events it raises do
        /// not recompute the button states halfway through.
        /// </summary>
        private bool applyingModel = false;
        /// <summary>
        /// Created only below schema 23 and null otherwise, so every use checks for null first.
        /// </summary>
        private System.Windows.Forms.Timer debounceTimer = null;
        /// <summary>
        /// Worker that builds a RemoteRegistry. Only one is tracked, because the old one is stopped
        /// before a new one starts.
        /// </summary>
        private Thread connectThread = null;
        /// <summary>
        /// Connection used for license bindings and for the license check below schema 23. It is
        /// assigned on the UI thread in OnNewRemoteRegistry and cleared in
        /// TriggerRemoteRegistryConnect.
        /// </summary>
        private RemoteRegistry remoteRegistry = null;
        Licensing.LicenseManagement licensing = Licensing.LicenseManagement.Instance;
        /// <summary>
        /// Licensing resource handle, where 0 means none is held. HaveValidTapiLicense fills it and
        /// Dispose passes it to FreeResource.
        /// </summary>
        private ulong tapiResourceHandle = 0;
        private L.AutoUpdater localizationUpdater;

        public TapiConfigControl(
            Form parent,
            HelpBrowser helpBrowser,
            IConfigPersistence persistence,
            IRecordingServiceControl recordingServiceControl,
            IRemoteFileAccess remoteFileAccess,
            ServerVersionModel serverVersion,
            LoginModel loginModel)
            :
            base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);

            // From schema 23 on, host and port are hidden and no timer exists, so the remote
            // registry connect path below never runs for those servers.
            if (this.serverVersion.ParamsSchema >= 23)
            {
                this.labelHost.Visible = this.textBoxHost.Visible = this.labelPort.Visible = this.numericUpDownPort.Visible = false;
            } 
            else
            {
                debounceTimer = new System.Windows.Forms.Timer();
                debounceTimer.Interval = 500;
                debounceTimer.Tick += debounceTimer_Tick;
            }

            // Prefix modifier rows appear only from schema 28 and the overwrite-agent checkbox
            // only from schema 32. The same thresholds gate the reads and writes in
            // ApplyModelToControls and ReadModelFromControls, so hidden fields keep what a new
            // TapiConfigModel holds.
            if (this.serverVersion.ParamsSchema < 28)
            {
                this.labelLocalNumberPrefixModifiers.Visible = this.labelRemoteNumberPrefixModifiers.Visible = this.tableLayoutPanelLocalNumberPrefixModifiers.Visible = this.tableLayoutPanelRemoteNumberPrefixModifiers.Visible = false;
            }

            if (this.serverVersion.ParamsSchema < 32)
            {
                this.checkBoxOverwriteAgentInfo.Visible = false;
            }

            // These casts throw InvalidCastException if persistence hands back other concrete
            // types.
            model = (TapiConfigModel)this.persistence.TapiSettings;
            localPartyNumberListModel = (PartyNumberPrefixModifierListModel)model.LocalNumberPrefixModifiers;
            remotePartyNumberListModel = (PartyNumberPrefixModifierListModel)model.RemoteNumberPrefixModifiers;
            // The controls must be filled first, because the connect below reads host and port
            // from the controls and not from the model.
            ApplyModelToControls(model);
            CheckTapiLicense();
            if (this.serverVersion.ParamsSchema < 23)
            {
                // Connects at once with the loaded values instead of waiting for the debounce
                // timer.
                ApplyHostPortValuesToRemoteRegistryConnectThread();
            }
            // This runs after CheckTapiLicense, so the final Apply state follows Modified.
            SetApplyDiscardButtonStates();
        }

        public void LocalizeComponent()
        {
            // Each visible text is replaced with an L.SOf result, overriding the designer texts.
            this.Text = L.SOf("TAPI Call Matching Settings");

            this.checkBoxEnabled.Text = L.SOf("Enable TAPI call matching");
            this.labelHost.Text = L.SOf("Recording service host");
            this.labelPort.Text = L.SOf("Recording service port");
            this.labelUnlockCode.Text = L.SOf("A license is required to enable the TAPI call matching feature.");
            this.labelOutboundDialPrefix.Text = L.SOf("Outbound dial prefix");
            this.labelLocalNumberPrefixModifiers.Text = L.SOf("Local party number prefix modifier");
            this.labelRemoteNumberPrefixModifiers.Text = L.SOf("Remote party number prefix modifier");
            this.checkBoxOverwriteAgentInfo.Text = L.SOf("Overwrite agent information by currently logged-in user");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonDiscard.Text = L.SOf("Discard");
            this.buttonUnlock.Text = L.SOf("Install License");
        }

        protected override void Dispose(bool disposing)
		{
			// The debounce timer is stopped so no later tick starts a new connection, and any
			// running connect thread is stopped, before the license handle is handed back.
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
                StopRemoteRegistryConnectThread();

                if (licensing != null)
                {
                    licensing.FreeResource(tapiResourceHandle);
                }
            }
            base.Dispose(disposing);
		}

        #region Implementation

        /// <summary>
        /// Returns false while model is null. Otherwise it builds a new model from the controls and
        /// relies on TapiConfigModel.Equals for the comparison.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (this.model != null)
                {
                    var newModel = this.ReadModelFromControls();
                    var isModified = !model.Equals(newModel);
                    return isModified;
                }
                else
                {
                    return false;
                }
            }
        }

        public override void Save()
        {
            // The read model becomes the new baseline, so Modified is false right after Save.
            model = this.ReadModelFromControls();
            this.persistence.TapiSettings = model;
        }

        /// <summary>
        /// Each control write raises its change handler, and applyingModel holds off the button
        /// update until one final call at the end. Both callers pass the field model, so the host
        /// and port handlers see equal values and start no connection.
        /// </summary>
        void ApplyModelToControls(TapiConfigModel model)
        {
            this.applyingModel = true;

            if (this.serverVersion.ParamsSchema < 23)
            {
                this.textBoxHost.Text = model.Host;
                this.numericUpDownPort.Value = model.Port;
            }
            this.textBoxOutboundDialPrefix.Text = model.OutboundDialPrefix;
            this.checkBoxEnabled.Checked = model.TapiEnabled;
            if (this.serverVersion.ParamsSchema >= 28)
            {
                this.textBoxLocalNumberPrefixModifiers.Text = model.LocalNumberPrefixModifiers?.Summary;
                this.textBoxRemoteNumberPrefixModifiers.Text = model.RemoteNumberPrefixModifiers?.Summary;
            }
            if (this.serverVersion.ParamsSchema >= 32)
            {
                this.checkBoxOverwriteAgentInfo.Checked = model.OverwriteAgentInfo;
            }

            this.applyingModel = false;
            this.SetApplyDiscardButtonStates();
        }

        private TapiConfigModel ReadModelFromControls()
        {
            // A new model for the server's schema, filled only with fields that schema shows.
            var model = new TapiConfigModel(this.serverVersion);
            if (this.serverVersion.ParamsSchema < 23)
            {
                model.Host = this.textBoxHost.Text;
                model.Port = (int)this.numericUpDownPort.Value;
            }
            model.OutboundDialPrefix = this.textBoxOutboundDialPrefix.Text;
            model.TapiEnabled = this.checkBoxEnabled.Checked;
            if (this.serverVersion.ParamsSchema >= 28)
            {
                model.LocalNumberPrefixModifiers = this.localPartyNumberListModel;
                model.RemoteNumberPrefixModifiers = this.remotePartyNumberListModel;
            }
            if (this.serverVersion.ParamsSchema >= 32)
            {
                model.OverwriteAgentInfo = this.checkBoxOverwriteAgentInfo.Checked;
            }
            return model;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Recomputing after Save disables both buttons, since the controls now match the new
            // baseline.
            this.Save();
            this.SetApplyDiscardButtonStates();
        }

        private void buttonDiscard_Click(object sender, EventArgs e)
        {
            // Rewrites the controls from the last loaded or saved model.
            this.ApplyModelToControls(model);
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Below schema 23, the serial numbers of the operating devices from the remote registry
        /// become license bindings. Only the MatchRecords license type is offered. The wizard talks
        /// to recordingServiceControl from schema 23 on and to the remote registry before that, and
        /// the license is checked again after the modal dialog closes.
        /// </summary>
        private void buttonUnlockTapi_Click(object sender, EventArgs e)
        {
            var bindings = new Licensing.BindingCollection();

            System.Collections.Generic.IEnumerable<string> serialNumbers = null;
            if (this.serverVersion.ParamsSchema < 23)
            {
                serialNumbers = this.remoteRegistry.GetOperatingDevices();
            }
            if (serialNumbers != null)
            {
                foreach (string serialNumber in serialNumbers)
                    bindings.Add(new Licensing.SerialNumberBinding(serialNumber));
            }

            var allowedLicenseTypes = new LicenseWizardForm.AllowedLicenseTypeCollection();
            allowedLicenseTypes.Add(new LicenseWizardForm.AllowedLicenseType
            (
                Licensing.LicenseType.MatchRecords
            )
            {
                Bindings = bindings
            });

            using (var form = new LicenseWizardForm(allowedLicenseTypes, this.parentForm, this.serverVersion.ParamsSchema >= 23 ? (IRecordingServiceControl)this.recordingServiceControl : (IRecordingServiceControl)this.remoteRegistry, this.serverVersion, this.helpBrowser, this.persistence))
            {
                form.ShowDialog(this.parentForm);

                CheckTapiLicense();
            }
        }

        private void CheckTapiLicense()
        {
            var validLicence = this.HaveValidTapiLicense();
            // Exactly one of the unlock panel and the parameter panel is visible at a time.
            this.tableLayoutPanelUnlockButton.Visible = !validLicence;
            this.tableLayoutPanelParameters.Visible = !this.tableLayoutPanelUnlockButton.Visible;
            this.buttonApply.Enabled = validLicence;
        }

        /// <summary>
        /// Counts as licensed unless the theme value configCheckTapiUnlockCode turns the check on.
        /// When it is on, it needs a licensing instance and, below schema 23, a connected remote
        /// registry; then a held handle is reused while CheckResource accepts it, otherwise a
        /// TapiDevice resource is allocated, and a handle of 0 means no license.
        /// </summary>
        private bool HaveValidTapiLicense()
        {
            var hasValidLicense = true;
            bool checkTapiLicense = false;
            // checkTapiLicense stays false unless SetProperty invokes the setter.
            Theming.SetProperty(v => { checkTapiLicense = v; }, DefaultResources.configCheckTapiUnlockCode);
            if (checkTapiLicense)
            {
                if (this.remoteRegistry == null && this.serverVersion.ParamsSchema < 23)
                {
                    hasValidLicense = false;
                } else if (this.licensing == null)
                {
                    hasValidLicense = false;
                } else
                {
                    // For example, if handle 5 is rejected by CheckResource it is reset to 0 and
                    // AllocResource is tried again. A handle that stays valid is never
                    // reallocated, so repeated checks keep holding one resource.
                    if (tapiResourceHandle != 0 && !licensing.CheckResource(tapiResourceHandle))
                    {
                        tapiResourceHandle = 0;
                    }
                    if (tapiResourceHandle == 0)
                    {
                        tapiResourceHandle = licensing.AllocResource(Licensing.ResourceType.TapiDevice);
                    }
                    hasValidLicense = tapiResourceHandle != 0;
                }
            }
            return hasValidLicense;
        }

		void SetApplyDiscardButtonStates()
		{
			// Apply and Discard always share the same Modified result.
			if (!this.applyingModel)
			{
				this.buttonApply.Enabled =
                this.buttonDiscard.Enabled = this.Modified;
			}
		}

        private void textBoxHost_TextChanged(object sender, EventArgs e)
        {
            // Compares against the saved host, so typing the saved value back starts no connect.
            // Otherwise the localhost rule, a debounced reconnect and a button update follow, in
            // that order.
            if (this.model.Host != this.textBoxHost.Text)
            {
                CheckLocalhost();
                TriggerRemoteRegistryConnect();
                this.SetApplyDiscardButtonStates();
            }
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            // CheckLocalhost also changes this control's value, which raises this handler through
            // the same comparison.
            if (this.model.Port != (int)this.numericUpDownPort.Value)
            {
                TriggerRemoteRegistryConnect();
                this.SetApplyDiscardButtonStates();
            }
        }

        private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.SetApplyDiscardButtonStates();
        }

        private void textBoxOutboundDialPrefix_TextChanged(object sender, EventArgs e)
        {
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Edits the current list model, not the saved one. Only OK replaces it and refreshes the
        /// read-only summary box; Cancel changes nothing.
        /// </summary>
        private void buttonLocalNumberPrefixModifiers_Click(object sender, EventArgs e)
        {
            using (var form = new PartyNumberPrefixListForm(
                L.SOf("Local Party Number Prefix Modifiers"),
                this.localPartyNumberListModel
            ))
            {
                if (form.ShowDialog(this.parentForm) == DialogResult.OK)
                {
                    this.localPartyNumberListModel = (PartyNumberPrefixModifierListModel)form.Model;
                    this.textBoxLocalNumberPrefixModifiers.Text = this.localPartyNumberListModel.Summary;
                    this.SetApplyDiscardButtonStates();
                }
            }
        }

        private void buttonRemoteNumberPrefixModifiers_Click(object sender, EventArgs e)
        {
            using (var form = new PartyNumberPrefixListForm(
                L.SOf("Remote Party Number Prefix Modifiers"),
                this.remotePartyNumberListModel
            ))
            {
                if (form.ShowDialog(this.parentForm) == DialogResult.OK)
                {
                    this.remotePartyNumberListModel = (PartyNumberPrefixModifierListModel)form.Model;
                    this.textBoxRemoteNumberPrefixModifiers.Text = this.remotePartyNumberListModel.Summary;
                    this.SetApplyDiscardButtonStates();
                }
            }
        }

        private void checkBoxOverwriteAgentInfo_CheckedChanged(object sender, EventArgs e)
        {
            this.SetApplyDiscardButtonStates();
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. The registry is null when the connect failed,
        /// and then the license check fails below schema 23.
        /// </summary>
        private void OnNewRemoteRegistry(RemoteRegistry remoteRegistry)
        {
            Cursor.Current = Cursors.Default;
            this.remoteRegistry = remoteRegistry;
            this.CheckTapiLicense();
        }

        private void debounceTimer_Tick(object sender, EventArgs e)
        {
            // Stopping makes the timer one-shot, so a burst of edits produces a single connect 500
            // ms after the last change.
            debounceTimer.Stop();

            ApplyHostPortValuesToRemoteRegistryConnectThread();
        }

        private void ApplyHostPortValuesToRemoteRegistryConnectThread()
        {
            // Host and port are read here on the UI thread, because Windows Forms controls must
            // not be touched from the worker.
            string host = textBoxHost.Text;
            int port = (int)numericUpDownPort.Value;
            // An earlier attempt is stopped first so that only the newest values get connected.
            StopRemoteRegistryConnectThread();
            Cursor.Current = Cursors.AppStarting;
            this.StartRemoteRegistryConnectThread(host, port);
        }

        private void StartRemoteRegistryConnectThread(string hostname, int port)
        {
            connectThread = new Thread(()=> { RemoteRegistryConnectThread(hostname, port); });
            connectThread.Start();
        }

        private void StopRemoteRegistryConnectThread()
        {
            if (connectThread != null)
            {
                connectThread.Abort();
                connectThread = null;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Retries BeginInvoke every 100 ms while the thread is still running, because BeginInvoke
        /// throws when the control has no window handle yet. The break ends the loop after the
        /// first successful post.
        /// </summary>
        private void RemoteRegistryConnectThread(string hostname, int port)
        {
            var remoteRegistryTmp = DoConnectToRemoteRegistry(hostname, port);
            while (Thread.CurrentThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(() => { OnNewRemoteRegistry(remoteRegistryTmp); }));
                    break;
                }
                catch
                {
                    Thread.Sleep(100);
                    continue;
                }
            }
        }

        /// <summary>
        /// Returns the registry only when its constructor succeeded and the thread is still
        /// running. In every other case a created instance is disposed and null is returned, and
        /// constructor exceptions are swallowed.
        /// </summary>
        private RemoteRegistry DoConnectToRemoteRegistry(string hostname, int port)
        {
            RemoteRegistry res = null;

            RemoteRegistry remoteRegistryTmp = null;
            try
            {
                remoteRegistryTmp = new RemoteRegistry(hostname, port, null, null, null, false);
                if (Thread.CurrentThread.ThreadState == ThreadState.Running)
                {
                    res = remoteRegistryTmp;
                }
            } catch
            {
            }
            if (res == null && remoteRegistryTmp != null)
            {
                remoteRegistryTmp.Dispose();
                remoteRegistryTmp = null;
            }
            return res;
        }

        /// <summary>
        /// Below schema 23, the current connection is dropped and the license is checked again at
        /// once, so the unlock state shows until the new connect completes. Stop then Start
        /// restarts the full 500 ms interval, and from schema 23 on nothing happens.
        /// </summary>
        private void TriggerRemoteRegistryConnect()
        {
            if (serverVersion.ParamsSchema < 23)
            {
                if (this.remoteRegistry != null)
                {
                    this.remoteRegistry.Dispose();
                    this.remoteRegistry = null;
                    CheckTapiLicense();
                }
                try
                {
                    if (debounceTimer != null)
                    {
                        debounceTimer.Stop();
                    }
                }
                catch { }
                if (debounceTimer != null)
                {
                    debounceTimer.Start();
                }
            }
        }

        private void CheckLocalhost()
        {
            // An empty or localhost host takes the port from the local registry value Port and
            // locks the port control. A stored value outside 1 to 32767 makes the Value setter
            // throw.
            if (this.textBoxHost.Text == "localhost" || this.textBoxHost.Text == "")
            {
                this.numericUpDownPort.Value = this.persistence.Registry.GetInt("Port");
                this.numericUpDownPort.Enabled = false;
            }
            else
            {
                this.numericUpDownPort.Enabled = true;
            }
        }
        #endregion
        #region Windows Forms Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lays out a dialog table with the content on top and Apply and Discard below it. The
        /// content centers the parameter panel, whose rows are enable, host, port, dial prefix,
        /// local modifiers, remote modifiers and overwrite agent, above the unlock panel. The port
        /// is limited to 1 to 32767 with 20000 as its starting value, and the change handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
		{
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyDiscard = new System.Windows.Forms.TableLayoutPanel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonDiscard = new System.Windows.Forms.Button();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelUnlockButton = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.labelUnlockCode = new System.Windows.Forms.Label();
            this.tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxOverwriteAgentInfo = new com.selraren.ThemedCheckBox();
            this.tableLayoutPanelRemoteNumberPrefixModifiers = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRemoteNumberPrefixModifiers = new System.Windows.Forms.Button();
            this.textBoxRemoteNumberPrefixModifiers = new System.Windows.Forms.TextBox();
            this.labelLocalNumberPrefixModifiers = new System.Windows.Forms.Label();
            this.labelRemoteNumberPrefixModifiers = new System.Windows.Forms.Label();
            this.labelOutboundDialPrefix = new System.Windows.Forms.Label();
            this.textBoxOutboundDialPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxEnabled = new com.selraren.ThemedCheckBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanelLocalNumberPrefixModifiers = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLocalNumberPrefixModifiers = new System.Windows.Forms.Button();
            this.textBoxLocalNumberPrefixModifiers = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyDiscard.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.tableLayoutPanelUnlockButton.SuspendLayout();
            this.tableLayoutPanelParameters.SuspendLayout();
            this.tableLayoutPanelRemoteNumberPrefixModifiers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.tableLayoutPanelLocalNumberPrefixModifiers.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyDiscard, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(494, 317);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelApplyDiscard
            // 
            this.tableLayoutPanelApplyDiscard.AutoSize = true;
            this.tableLayoutPanelApplyDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyDiscard.ColumnCount = 3;
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonDiscard, 2, 0);
            this.tableLayoutPanelApplyDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelApplyDiscard.Location = new System.Drawing.Point(12, 272);
            this.tableLayoutPanelApplyDiscard.Name = "tableLayoutPanelApplyDiscard";
            this.tableLayoutPanelApplyDiscard.RowCount = 1;
            this.tableLayoutPanelApplyDiscard.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyDiscard.Size = new System.Drawing.Size(470, 33);
            this.tableLayoutPanelApplyDiscard.TabIndex = 0;
            // 
            // buttonApply
            // 
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(281, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonDiscard
            // 
            this.buttonDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDiscard.Location = new System.Drawing.Point(377, 3);
            this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDiscard.Name = "buttonDiscard";
            this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
            this.buttonDiscard.TabIndex = 1;
            this.buttonDiscard.Text = "Disacard";
            this.buttonDiscard.UseVisualStyleBackColor = true;
            this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 3;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelUnlockButton, 1, 2);
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelParameters, 1, 1);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 4;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(470, 254);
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
            this.tableLayoutPanelUnlockButton.Location = new System.Drawing.Point(3, 199);
            this.tableLayoutPanelUnlockButton.Name = "tableLayoutPanelUnlockButton";
            this.tableLayoutPanelUnlockButton.RowCount = 2;
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUnlockButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUnlockButton.Size = new System.Drawing.Size(464, 52);
            this.tableLayoutPanelUnlockButton.TabIndex = 0;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUnlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUnlock.Location = new System.Drawing.Point(187, 22);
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
            this.labelUnlockCode.Location = new System.Drawing.Point(99, 3);
            this.labelUnlockCode.Margin = new System.Windows.Forms.Padding(3);
            this.labelUnlockCode.Name = "labelUnlockCode";
            this.labelUnlockCode.Size = new System.Drawing.Size(265, 13);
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
            this.tableLayoutPanelParameters.Controls.Add(this.checkBoxOverwriteAgentInfo, 0, 6);
            this.tableLayoutPanelParameters.Controls.Add(this.tableLayoutPanelRemoteNumberPrefixModifiers, 1, 5);
            this.tableLayoutPanelParameters.Controls.Add(this.labelLocalNumberPrefixModifiers, 0, 4);
            this.tableLayoutPanelParameters.Controls.Add(this.labelRemoteNumberPrefixModifiers, 0, 5);
            this.tableLayoutPanelParameters.Controls.Add(this.labelOutboundDialPrefix, 0, 3);
            this.tableLayoutPanelParameters.Controls.Add(this.textBoxOutboundDialPrefix, 1, 3);
            this.tableLayoutPanelParameters.Controls.Add(this.checkBoxEnabled, 0, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.labelHost, 0, 1);
            this.tableLayoutPanelParameters.Controls.Add(this.labelPort, 0, 2);
            this.tableLayoutPanelParameters.Controls.Add(this.textBoxHost, 1, 1);
            this.tableLayoutPanelParameters.Controls.Add(this.numericUpDownPort, 1, 2);
            this.tableLayoutPanelParameters.Controls.Add(this.tableLayoutPanelLocalNumberPrefixModifiers, 1, 4);
            this.tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParameters.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelParameters.Name = "tableLayoutPanelParameters";
            this.tableLayoutPanelParameters.RowCount = 7;
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelParameters.Size = new System.Drawing.Size(464, 190);
            this.tableLayoutPanelParameters.TabIndex = 1;
            // 
            // checkBoxOverwriteAgentInfo
            // 
            this.checkBoxOverwriteAgentInfo.AutoSize = true;
            this.tableLayoutPanelParameters.SetColumnSpan(this.checkBoxOverwriteAgentInfo, 2);
            this.checkBoxOverwriteAgentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxOverwriteAgentInfo.Image = null;
            this.checkBoxOverwriteAgentInfo.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxOverwriteAgentInfo.Location = new System.Drawing.Point(3, 170);
            this.checkBoxOverwriteAgentInfo.Name = "checkBoxOverwriteAgentInfo";
            this.checkBoxOverwriteAgentInfo.Size = new System.Drawing.Size(458, 17);
            this.checkBoxOverwriteAgentInfo.TabIndex = 12;
            this.checkBoxOverwriteAgentInfo.Text = "overwrite agent infomation";
            this.checkBoxOverwriteAgentInfo.UseVisualStyleBackColor = true;
            this.checkBoxOverwriteAgentInfo.CheckedChanged += new System.EventHandler(this.checkBoxOverwriteAgentInfo_CheckedChanged);
            // 
            // tableLayoutPanelRemoteNumberPrefixModifiers
            // 
            this.tableLayoutPanelRemoteNumberPrefixModifiers.AutoSize = true;
            this.tableLayoutPanelRemoteNumberPrefixModifiers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRemoteNumberPrefixModifiers.ColumnCount = 2;
            this.tableLayoutPanelRemoteNumberPrefixModifiers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRemoteNumberPrefixModifiers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Controls.Add(this.buttonRemoteNumberPrefixModifiers, 0, 0);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Controls.Add(this.textBoxRemoteNumberPrefixModifiers, 0, 0);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Location = new System.Drawing.Point(155, 134);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Name = "tableLayoutPanelRemoteNumberPrefixModifiers";
            this.tableLayoutPanelRemoteNumberPrefixModifiers.RowCount = 1;
            this.tableLayoutPanelRemoteNumberPrefixModifiers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRemoteNumberPrefixModifiers.Size = new System.Drawing.Size(309, 33);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.TabIndex = 10;
            // 
            // buttonRemoteNumberPrefixModifiers
            // 
            this.buttonRemoteNumberPrefixModifiers.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRemoteNumberPrefixModifiers.Location = new System.Drawing.Point(279, 3);
            this.buttonRemoteNumberPrefixModifiers.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonRemoteNumberPrefixModifiers.Name = "buttonRemoteNumberPrefixModifiers";
            this.buttonRemoteNumberPrefixModifiers.Size = new System.Drawing.Size(27, 27);
            this.buttonRemoteNumberPrefixModifiers.TabIndex = 3;
            this.buttonRemoteNumberPrefixModifiers.Text = "...";
            this.buttonRemoteNumberPrefixModifiers.UseVisualStyleBackColor = true;
            this.buttonRemoteNumberPrefixModifiers.Click += new System.EventHandler(this.buttonRemoteNumberPrefixModifiers_Click);
            // 
            // textBoxRemoteNumberPrefixModifiers
            // 
            this.textBoxRemoteNumberPrefixModifiers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRemoteNumberPrefixModifiers.Location = new System.Drawing.Point(3, 6);
            this.textBoxRemoteNumberPrefixModifiers.Name = "textBoxRemoteNumberPrefixModifiers";
            this.textBoxRemoteNumberPrefixModifiers.ReadOnly = true;
            this.textBoxRemoteNumberPrefixModifiers.Size = new System.Drawing.Size(270, 20);
            this.textBoxRemoteNumberPrefixModifiers.TabIndex = 2;
            // 
            // labelLocalNumberPrefixModifiers
            // 
            this.labelLocalNumberPrefixModifiers.AutoSize = true;
            this.labelLocalNumberPrefixModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLocalNumberPrefixModifiers.Location = new System.Drawing.Point(3, 101);
            this.labelLocalNumberPrefixModifiers.Name = "labelLocalNumberPrefixModifiers";
            this.labelLocalNumberPrefixModifiers.Size = new System.Drawing.Size(149, 33);
            this.labelLocalNumberPrefixModifiers.TabIndex = 8;
            this.labelLocalNumberPrefixModifiers.Text = "local number prefix modifiers";
            this.labelLocalNumberPrefixModifiers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRemoteNumberPrefixModifiers
            // 
            this.labelRemoteNumberPrefixModifiers.AutoSize = true;
            this.labelRemoteNumberPrefixModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemoteNumberPrefixModifiers.Location = new System.Drawing.Point(3, 134);
            this.labelRemoteNumberPrefixModifiers.Name = "labelRemoteNumberPrefixModifiers";
            this.labelRemoteNumberPrefixModifiers.Size = new System.Drawing.Size(149, 33);
            this.labelRemoteNumberPrefixModifiers.TabIndex = 7;
            this.labelRemoteNumberPrefixModifiers.Text = "remote number prefix modifiers";
            this.labelRemoteNumberPrefixModifiers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOutboundDialPrefix
            // 
            this.labelOutboundDialPrefix.AutoSize = true;
            this.labelOutboundDialPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOutboundDialPrefix.Location = new System.Drawing.Point(3, 75);
            this.labelOutboundDialPrefix.Name = "labelOutboundDialPrefix";
            this.labelOutboundDialPrefix.Size = new System.Drawing.Size(149, 26);
            this.labelOutboundDialPrefix.TabIndex = 0;
            this.labelOutboundDialPrefix.Text = "outbound dial prefix";
            this.labelOutboundDialPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxOutboundDialPrefix
            // 
            this.textBoxOutboundDialPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxOutboundDialPrefix.Location = new System.Drawing.Point(158, 78);
            this.textBoxOutboundDialPrefix.Name = "textBoxOutboundDialPrefix";
            this.textBoxOutboundDialPrefix.Size = new System.Drawing.Size(303, 20);
            this.textBoxOutboundDialPrefix.TabIndex = 1;
            this.textBoxOutboundDialPrefix.TextChanged += new System.EventHandler(this.textBoxOutboundDialPrefix_TextChanged);
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.tableLayoutPanelParameters.SetColumnSpan(this.checkBoxEnabled, 2);
            this.checkBoxEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnabled.Image = null;
            this.checkBoxEnabled.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxEnabled.Location = new System.Drawing.Point(3, 3);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(458, 17);
            this.checkBoxEnabled.TabIndex = 2;
            this.checkBoxEnabled.Text = "enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new System.EventHandler(this.checkBoxEnabled_CheckedChanged);
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHost.Location = new System.Drawing.Point(3, 23);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(149, 26);
            this.labelHost.TabIndex = 3;
            this.labelHost.Text = "recording service host";
            this.labelHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPort.Location = new System.Drawing.Point(3, 49);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(149, 26);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "recording service port";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHost
            // 
            this.textBoxHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHost.Location = new System.Drawing.Point(158, 26);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(303, 20);
            this.textBoxHost.TabIndex = 5;
            this.textBoxHost.TextChanged += new System.EventHandler(this.textBoxHost_TextChanged);
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownPort.Location = new System.Drawing.Point(158, 52);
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
            this.numericUpDownPort.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPort.TabIndex = 6;
            this.numericUpDownPort.Value = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // tableLayoutPanelLocalNumberPrefixModifiers
            // 
            this.tableLayoutPanelLocalNumberPrefixModifiers.AutoSize = true;
            this.tableLayoutPanelLocalNumberPrefixModifiers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLocalNumberPrefixModifiers.ColumnCount = 2;
            this.tableLayoutPanelLocalNumberPrefixModifiers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalNumberPrefixModifiers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLocalNumberPrefixModifiers.Controls.Add(this.buttonLocalNumberPrefixModifiers, 0, 0);
            this.tableLayoutPanelLocalNumberPrefixModifiers.Controls.Add(this.textBoxLocalNumberPrefixModifiers, 0, 0);
            this.tableLayoutPanelLocalNumberPrefixModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLocalNumberPrefixModifiers.Location = new System.Drawing.Point(155, 101);
            this.tableLayoutPanelLocalNumberPrefixModifiers.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLocalNumberPrefixModifiers.Name = "tableLayoutPanelLocalNumberPrefixModifiers";
            this.tableLayoutPanelLocalNumberPrefixModifiers.RowCount = 1;
            this.tableLayoutPanelLocalNumberPrefixModifiers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLocalNumberPrefixModifiers.Size = new System.Drawing.Size(309, 33);
            this.tableLayoutPanelLocalNumberPrefixModifiers.TabIndex = 9;
            // 
            // buttonLocalNumberPrefixModifiers
            // 
            this.buttonLocalNumberPrefixModifiers.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonLocalNumberPrefixModifiers.Location = new System.Drawing.Point(279, 3);
            this.buttonLocalNumberPrefixModifiers.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonLocalNumberPrefixModifiers.Name = "buttonLocalNumberPrefixModifiers";
            this.buttonLocalNumberPrefixModifiers.Size = new System.Drawing.Size(27, 27);
            this.buttonLocalNumberPrefixModifiers.TabIndex = 3;
            this.buttonLocalNumberPrefixModifiers.Text = "...";
            this.buttonLocalNumberPrefixModifiers.UseVisualStyleBackColor = true;
            this.buttonLocalNumberPrefixModifiers.Click += new System.EventHandler(this.buttonLocalNumberPrefixModifiers_Click);
            // 
            // textBoxLocalNumberPrefixModifiers
            // 
            this.textBoxLocalNumberPrefixModifiers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocalNumberPrefixModifiers.Location = new System.Drawing.Point(3, 6);
            this.textBoxLocalNumberPrefixModifiers.Name = "textBoxLocalNumberPrefixModifiers";
            this.textBoxLocalNumberPrefixModifiers.ReadOnly = true;
            this.textBoxLocalNumberPrefixModifiers.Size = new System.Drawing.Size(270, 20);
            this.textBoxLocalNumberPrefixModifiers.TabIndex = 2;
            // 
            // TapiConfigControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "TapiConfigControl";
            this.Size = new System.Drawing.Size(494, 317);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyDiscard.ResumeLayout(false);
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.tableLayoutPanelUnlockButton.ResumeLayout(false);
            this.tableLayoutPanelUnlockButton.PerformLayout();
            this.tableLayoutPanelParameters.ResumeLayout(false);
            this.tableLayoutPanelParameters.PerformLayout();
            this.tableLayoutPanelRemoteNumberPrefixModifiers.ResumeLayout(false);
            this.tableLayoutPanelRemoteNumberPrefixModifiers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.tableLayoutPanelLocalNumberPrefixModifiers.ResumeLayout(false);
            this.tableLayoutPanelLocalNumberPrefixModifiers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        #region Controls
        /// <summary>
        /// Designer-created controls. The constructor decides from the schema whether the host,
        /// port, modifier and overwrite rows are visible.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyDiscard;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonDiscard;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUnlockButton;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Label labelUnlockCode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameters;
        private System.Windows.Forms.Label labelOutboundDialPrefix;
        private System.Windows.Forms.TextBox textBoxOutboundDialPrefix;
        private com.selraren.ThemedCheckBox checkBoxEnabled;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRemoteNumberPrefixModifiers;
        private System.Windows.Forms.Button buttonRemoteNumberPrefixModifiers;
        private System.Windows.Forms.TextBox textBoxRemoteNumberPrefixModifiers;
        private System.Windows.Forms.Label labelLocalNumberPrefixModifiers;
        private System.Windows.Forms.Label labelRemoteNumberPrefixModifiers;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLocalNumberPrefixModifiers;
        private System.Windows.Forms.Button buttonLocalNumberPrefixModifiers;
        private System.Windows.Forms.TextBox textBoxLocalNumberPrefixModifiers;
        private com.selraren.ThemedCheckBox checkBoxOverwriteAgentInfo;
        #endregion
    }
}
