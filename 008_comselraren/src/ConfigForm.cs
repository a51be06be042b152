/*
 * Edits the call watcher's settings: the first host's name and port, which call directions are
 * shown, when the call note pop-up closes, and an optional password hash. The constructor copies
 * the watcher's values into the controls. The two password boxes and their modified flags decide
 * whether OK is enabled. buttonOk_Click writes the values back, replaces or starts the host when
 * needed, and saves. When a hash is stored, the Shown handler asks for that password first and
 * closes the form if it is not confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Data;
using com.selraren.ServiceAPI;


namespace com.selraren
{
    public class ConfigForm : BaseForm, ILocalizableComponent
    {
        private CallWatcher callWatcher;
        /// <summary>
        /// Hash to save on OK. It starts as the stored hash and is then replaced by the hash of the
        /// first password box on each of its text changes.
        /// </summary>
        private string passwordHash = string.Empty;
        /// <summary>
        /// False while the first box still shows what the constructor put there. Its Enter handler
        /// then clears the box, and the mismatch test compares this flag with
        /// passwordRepeatModified.
        /// </summary>
        private bool passwordModified = false;
        private bool passwordRepeatModified = false;
        private L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelRecoringService;
        private TableLayoutPanel tableLayoutPanelButtonOkCancel;
        private Button buttonOk;
        private Button buttonCancel;
        private GroupBox groupBoxRecordingService;
        private Label labelHostName;
        private Label labelPort;
        private TextBox textBoxHostName;
        private NumericUpDown numericUpDownPort;
        private TableLayoutPanel tableLayoutPanelContent;
        private GroupBox groupBoxCallDirection;
        private TableLayoutPanel tableLayoutPanelDirection;
        private RadioButton radioButtonIncomingCalls;
        private RadioButton radioButtonOutgoingCalls;
        private RadioButton radioButtonInAndOutgoingCalls;
        private GroupBox groupBoxCloseTimeout;
        private TableLayoutPanel tableLayoutPanelCloseTimeout;
        private RadioButton radioButtonManually;
        private RadioButton radioButtonAutomatically;
        private NumericUpDown numericUpDownCloseTimeout;
        private Label labelSeconds;
        private GroupBox groupBoxPassword;
        private TableLayoutPanel tableLayoutPanelPassword;
        private TextBox textBoxPassword;
        private TextBox textBoxPasswordRepeat;
        private Label labelPassword;
        private Label labelMissmatch;
        private ThemedCheckBox checkBoxPassword;
        private Label labelDummy;


        #region [ Construction / Destruction ]

        /// <summary>
        /// InitializeComponent must run first, because the fields below are only created there. It
        /// also wires the TextChanged handlers, so the Text assignments further down already fire
        /// them.
        /// </summary>
        public ConfigForm(CallWatcher callWatcher)
        {
            this.callWatcher = callWatcher;
            InitializeComponent();
            // Mono's GroupBox counts its caption twice in its preferred size (see ThemedGroupBox), so
            // these AutoSize boxes grew with each layout pass and OK ended up below the screen: under
            // Mono they take the height their content needs.
            foreach (GroupBox box in new[] { groupBoxRecordingService, groupBoxCallDirection, groupBoxCloseTimeout, groupBoxPassword })
            {
                ThemedGroupBox.MonoFit(box);
            }
            localizationUpdater = new L.AutoUpdater(this);

            Icon = DefaultResources.app_callpopup;

            // Adds a default Host when none exists, so that Hosts[0] is valid both here and in
            // buttonOk_Click.
            if (this.callWatcher.Hosts.Length < 1)
                this.callWatcher.addHost(new Host());

            Host host = this.callWatcher.Hosts[0];
            textBoxHostName.Text = host.Name;
            numericUpDownPort.Value = host.Port;

            Origination origination = this.callWatcher.ValidOrigination;
            // NT selects incoming only and TE outgoing only. Any other value selects both, and
            // buttonOk_Click writes Origination.invalid for that choice.
            switch (origination)
            {
                case Origination.NT:
                    radioButtonIncomingCalls.Checked = true;
                    break;
                case Origination.TE:
                    radioButtonOutgoingCalls.Checked = true;
                    break;
                default:
                    radioButtonInAndOutgoingCalls.Checked = true;
                    break;
            }

            // A timeout of 0 means manual closing. The spin box keeps its designer value of 30 in
            // that case.
            if (this.callWatcher.CloseTimeout == 0)
            {
                radioButtonManually.Checked = true;
            }
            else
            {
                radioButtonAutomatically.Checked = true;
                numericUpDownCloseTimeout.Value = this.callWatcher.CloseTimeout;
            }

            if (string.IsNullOrEmpty(this.callWatcher.PasswordHash))
            {
                textBoxPassword.Text = textBoxPasswordRepeat.Text = "";
            }
            else
            {
                // Three spaces make the masked boxes show that a password is set, without the
                // stored hash ever being turned back into text.
                textBoxPassword.Text = textBoxPasswordRepeat.Text = "   ";
            }

            // These assignments must follow the Text assignments above. Those fired
            // textBoxPassword_TextChanged, which set both flags and replaced passwordHash with the
            // hash of the filled-in text.
            passwordHash = this.callWatcher.PasswordHash;
            passwordModified = passwordRepeatModified = false;

            checkBoxPassword.Checked = !string.IsNullOrEmpty(this.callWatcher.PasswordHash);
            // CheckedChanged fires only when the value changes. When no hash is stored, Checked
            // stays false and no event runs, so the handler is called directly to set the enabled
            // state.
            checkBoxPassword_CheckedChanged(null, null);
        }

        public void LocalizeComponent()
        {
            Text = L.sOf("Configure call pop-up tool");

            groupBoxRecordingService.Text = L.sOf("Recording service");
            groupBoxCallDirection.Text = L.sOf("Call direction");
            groupBoxCloseTimeout.Text = L.sOf("Close call note pop-up");
            groupBoxPassword.Text = L.sOf("Password protection");
            checkBoxPassword.Text = L.sOf("enable passwort protection");

            labelHostName.Text = L.sOf("Host");
            labelPort.Text = L.sOf("Port number");

            radioButtonIncomingCalls.Text = L.sOf("Show incoming calls only");
            radioButtonOutgoingCalls.Text = L.sOf("Show outgoing calls only");
            radioButtonInAndOutgoingCalls.Text = L.sOf("Show incoming and outgoing calls");

            radioButtonManually.Text = L.sOf("manually");
            radioButtonAutomatically.Text = L.sOf("automatically after");
            
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion //[ Construction / Destruction ]

        #region [ Methods ]

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Host host = callWatcher.Hosts[0];
            // The host is replaced only when the name or port changed. The old one is stopped and
            // removed, and the new one is added (before it connects, so the watcher sees it
            // connect) and started.
            bool start = host.Name != textBoxHostName.Text || host.Port != numericUpDownPort.Value;
            if (start)
            {
                host.Stop();
                callWatcher.removeHost(host);
                host = new Host(textBoxHostName.Text, (int)numericUpDownPort.Value, host.User, null);
                callWatcher.addHost(host);
            }
            // A host not connected asks the user to log in; the host then keeps the user, and
            // "Remember password" keeps the password for its own log-ins at the next start.
            if (!host.Connected)
            {
                using (HostLoginDialogWorker worker = new HostLoginDialogWorker(null, this, host, null))
                {
                    // A non-null result from the login form sets start. A host whose name and port
                    // are unchanged is therefore also started after a successful log-in.
                    start |= LoginForm.Show(this, worker, null, new LoginHistory.HistoryItem(host.Name, host.Port, host.User)) != null;
                }
            }
            if (start)
            {
                host.Start();
            }

            if (radioButtonOutgoingCalls.Checked)
                callWatcher.ValidOrigination = Origination.TE;
            else if (radioButtonIncomingCalls.Checked)
                callWatcher.ValidOrigination = Origination.NT;
            else
                callWatcher.ValidOrigination = Origination.invalid;

            if (radioButtonManually.Checked)
                callWatcher.CloseTimeout = 0;
            else
                callWatcher.CloseTimeout = (int)numericUpDownCloseTimeout.Value;

            // When protection is unchecked, an empty string is stored. The constructor and
            // ConfigForm_Shown both read an empty string as no password.
            callWatcher.PasswordHash = (passwordHash != null && checkBoxPassword.Checked) ? passwordHash : "";

            // Saves only after every property above has been written to the watcher.
            callWatcher.saveConfiguration();

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void radioButtonManuallyAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons use this handler, so the spin box and its unit label are enabled
            // exactly while automatic closing is selected.
            numericUpDownCloseTimeout.Enabled = labelSeconds.Enabled = radioButtonAutomatically.Checked;
        }

        private void textBoxPassword_Enter(object sender, EventArgs e)
        {
            // Clearing the three spaces fires TextChanged, which sets the flag to true and hashes
            // the empty text. If the box is already empty, no event fires and the flag stays
            // false.
            if (!passwordModified)
                textBoxPassword.Text = "";
        }

        private void textBoxPasswordRepeat_Enter(object sender, EventArgs e)
        {
            if (!passwordRepeatModified)
                textBoxPasswordRepeat.Text = "";
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            passwordModified = true;

            // Example: typing "a" in the first box gives passwordModified true and
            // passwordRepeatModified false, so the label shows and OK is disabled. Once "a" is
            // also typed in the repeat box, both flags are true and the texts match, so OK is
            // enabled again.
            labelMissmatch.Visible = passwordModified != passwordRepeatModified || textBoxPassword.Text != textBoxPasswordRepeat.Text;
            buttonOk.Enabled = !labelMissmatch.Visible;

            // Only the first box feeds the hash. The repeat box only controls whether OK can be
            // pressed.
            passwordHash = PasswordHash.Hash(textBoxPassword.Text);
        }

        private void textBoxPasswordRepeat_TextChanged(object sender, EventArgs e)
        {
            passwordRepeatModified = true;

            labelMissmatch.Visible = passwordModified != passwordRepeatModified || textBoxPassword.Text != textBoxPasswordRepeat.Text;
            buttonOk.Enabled = !labelMissmatch.Visible;
        }

        private void checkBoxPassword_CheckedChanged(object sender, EventArgs e)
        {
            labelPassword.Enabled =
                textBoxPassword.Enabled =
                textBoxPasswordRepeat.Enabled = checkBoxPassword.Checked;

            // With protection unchecked, the label is hidden and OK is enabled even if the boxes
            // differ. buttonOk_Click then stores an empty hash.
            labelMissmatch.Visible = checkBoxPassword.Checked && (passwordModified != passwordRepeatModified || textBoxPassword.Text != textBoxPasswordRepeat.Text);
            buttonOk.Enabled = !labelMissmatch.Visible;
        }

        /// <summary>
        /// The password is asked in a sheet inside this form, so only once the form is on screen.
        /// </summary>
        private void ConfigForm_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(callWatcher.PasswordHash))
            {
                using (PasswordForm passwordForm =
                    new PasswordForm(this, callWatcher.PasswordHash, L.sOf("Adminitrator Password"), null, true))
                {
                    // If the stored password is not confirmed, the form closes and no setting can
                    // be changed.
                    if (passwordForm.ShowDialog(this) != DialogResult.OK)
                        Close();
                }
            }
        }

        #endregion //[ Methods ]

        #region [ Layout ]

        /// <summary>
        /// Stacks the four group boxes in tableLayoutPanelContent above the OK/Cancel row and wires
        /// every event handler. The port range is 1 to 65535, and the timeout range is 1 to 7200
        /// seconds with a default of 30, so a timeout of 0 can only come from the manual option. OK
        /// is the AcceptButton and Cancel the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelButtonOkCancel = new TableLayoutPanel();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.tableLayoutPanelContent = new TableLayoutPanel();
            this.groupBoxRecordingService = new GroupBox();
            this.tableLayoutPanelRecoringService = new TableLayoutPanel();
            this.labelHostName = new Label();
            this.labelPort = new Label();
            this.textBoxHostName = new TextBox();
            this.numericUpDownPort = new NumericUpDown();
            this.groupBoxCallDirection = new GroupBox();
            this.tableLayoutPanelDirection = new TableLayoutPanel();
            this.radioButtonIncomingCalls = new RadioButton();
            this.radioButtonOutgoingCalls = new RadioButton();
            this.radioButtonInAndOutgoingCalls = new RadioButton();
            this.groupBoxCloseTimeout = new GroupBox();
            this.tableLayoutPanelCloseTimeout = new TableLayoutPanel();
            this.radioButtonManually = new RadioButton();
            this.radioButtonAutomatically = new RadioButton();
            this.numericUpDownCloseTimeout = new NumericUpDown();
            this.labelSeconds = new Label();
            this.groupBoxPassword = new GroupBox();
            this.tableLayoutPanelPassword = new TableLayoutPanel();
            this.textBoxPassword = new TextBox();
            this.textBoxPasswordRepeat = new TextBox();
            this.labelPassword = new Label();
            this.checkBoxPassword = new ThemedCheckBox();
            this.labelMissmatch = new Label();
            this.labelDummy = new Label();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelButtonOkCancel.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.groupBoxRecordingService.SuspendLayout();
            this.tableLayoutPanelRecoringService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBoxCallDirection.SuspendLayout();
            this.tableLayoutPanelDirection.SuspendLayout();
            this.groupBoxCloseTimeout.SuspendLayout();
            this.tableLayoutPanelCloseTimeout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseTimeout)).BeginInit();
            this.groupBoxPassword.SuspendLayout();
            this.tableLayoutPanelPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelButtonOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(489, 443);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelButtonOkCancel
            // 
            this.tableLayoutPanelButtonOkCancel.AutoSize = true;
            this.tableLayoutPanelButtonOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtonOkCancel.ColumnCount = 3;
            this.tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelButtonOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelButtonOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelButtonOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelButtonOkCancel.Location = new Point(12, 398);
            this.tableLayoutPanelButtonOkCancel.Margin = new Padding(3, 15, 3, 3);
            this.tableLayoutPanelButtonOkCancel.Name = "tableLayoutPanelButtonOkCancel";
            this.tableLayoutPanelButtonOkCancel.RowCount = 1;
            this.tableLayoutPanelButtonOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelButtonOkCancel.Size = new Size(465, 33);
            this.tableLayoutPanelButtonOkCancel.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(276, 3);
            this.buttonOk.MinimumSize = new Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(372, 3);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxRecordingService, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxCallDirection, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxCloseTimeout, 0, 2);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxPassword, 0, 3);
            this.tableLayoutPanelContent.Dock = DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 4;
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.Size = new Size(465, 368);
            this.tableLayoutPanelContent.TabIndex = 2;
            // 
            // groupBoxRecordingService
            // 
            this.groupBoxRecordingService.AutoSize = true;
            this.groupBoxRecordingService.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxRecordingService.Controls.Add(this.tableLayoutPanelRecoringService);
            this.groupBoxRecordingService.Dock = DockStyle.Fill;
            this.groupBoxRecordingService.Location = new Point(3, 3);
            this.groupBoxRecordingService.Name = "groupBoxRecordingService";
            this.groupBoxRecordingService.Size = new Size(459, 77);
            this.groupBoxRecordingService.TabIndex = 0;
            this.groupBoxRecordingService.TabStop = false;
            this.groupBoxRecordingService.Text = "Recording service";
            // 
            // tableLayoutPanelRecoringService
            // 
            this.tableLayoutPanelRecoringService.AutoSize = true;
            this.tableLayoutPanelRecoringService.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRecoringService.ColumnCount = 2;
            this.tableLayoutPanelRecoringService.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelRecoringService.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelRecoringService.Controls.Add(this.labelHostName, 0, 0);
            this.tableLayoutPanelRecoringService.Controls.Add(this.labelPort, 0, 1);
            this.tableLayoutPanelRecoringService.Controls.Add(this.textBoxHostName, 1, 0);
            this.tableLayoutPanelRecoringService.Controls.Add(this.numericUpDownPort, 1, 1);
            this.tableLayoutPanelRecoringService.Dock = DockStyle.Fill;
            this.tableLayoutPanelRecoringService.Location = new Point(3, 18);
            this.tableLayoutPanelRecoringService.Name = "tableLayoutPanelRecoringService";
            this.tableLayoutPanelRecoringService.RowCount = 2;
            this.tableLayoutPanelRecoringService.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelRecoringService.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelRecoringService.Size = new Size(453, 56);
            this.tableLayoutPanelRecoringService.TabIndex = 0;
            // 
            // labelHostName
            // 
            this.labelHostName.AutoSize = true;
            this.labelHostName.Dock = DockStyle.Fill;
            this.labelHostName.Location = new Point(3, 0);
            this.labelHostName.Name = "labelHostName";
            this.labelHostName.Size = new Size(62, 28);
            this.labelHostName.TabIndex = 0;
            this.labelHostName.Text = "Host name";
            this.labelHostName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Dock = DockStyle.Fill;
            this.labelPort.Location = new Point(3, 28);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(62, 28);
            this.labelPort.TabIndex = 1;
            this.labelPort.Text = "Port";
            this.labelPort.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxHostName
            // 
            this.textBoxHostName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxHostName.Location = new Point(71, 3);
            this.textBoxHostName.Name = "textBoxHostName";
            this.textBoxHostName.Size = new Size(379, 22);
            this.textBoxHostName.TabIndex = 0;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownPort.Location = new Point(71, 31);
            this.numericUpDownPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDownPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new Size(379, 22);
            this.numericUpDownPort.TabIndex = 1;
            this.numericUpDownPort.Value = new decimal(new int[] { 20000, 0, 0, 0 });
            // 
            // groupBoxCallDirection
            // 
            this.groupBoxCallDirection.AutoSize = true;
            this.groupBoxCallDirection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxCallDirection.Controls.Add(this.tableLayoutPanelDirection);
            this.groupBoxCallDirection.Dock = DockStyle.Fill;
            this.groupBoxCallDirection.Location = new Point(3, 86);
            this.groupBoxCallDirection.Name = "groupBoxCallDirection";
            this.groupBoxCallDirection.Size = new Size(459, 90);
            this.groupBoxCallDirection.TabIndex = 1;
            this.groupBoxCallDirection.TabStop = false;
            this.groupBoxCallDirection.Text = "Call direction";
            // 
            // tableLayoutPanelDirection
            // 
            this.tableLayoutPanelDirection.AutoSize = true;
            this.tableLayoutPanelDirection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDirection.ColumnCount = 1;
            this.tableLayoutPanelDirection.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDirection.Controls.Add(this.radioButtonIncomingCalls, 0, 0);
            this.tableLayoutPanelDirection.Controls.Add(this.radioButtonOutgoingCalls, 0, 1);
            this.tableLayoutPanelDirection.Controls.Add(this.radioButtonInAndOutgoingCalls, 0, 2);
            this.tableLayoutPanelDirection.Dock = DockStyle.Fill;
            this.tableLayoutPanelDirection.Location = new Point(3, 18);
            this.tableLayoutPanelDirection.Name = "tableLayoutPanelDirection";
            this.tableLayoutPanelDirection.RowCount = 4;
            this.tableLayoutPanelDirection.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDirection.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDirection.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDirection.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDirection.Size = new Size(453, 69);
            this.tableLayoutPanelDirection.TabIndex = 0;
            // 
            // radioButtonIncomingCalls
            // 
            this.radioButtonIncomingCalls.AutoSize = true;
            this.radioButtonIncomingCalls.Dock = DockStyle.Fill;
            this.radioButtonIncomingCalls.Location = new Point(3, 3);
            this.radioButtonIncomingCalls.Name = "radioButtonIncomingCalls";
            this.radioButtonIncomingCalls.Size = new Size(447, 17);
            this.radioButtonIncomingCalls.TabIndex = 0;
            this.radioButtonIncomingCalls.TabStop = true;
            this.radioButtonIncomingCalls.Text = "show incoming calls only";
            this.radioButtonIncomingCalls.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutgoingCalls
            // 
            this.radioButtonOutgoingCalls.AutoSize = true;
            this.radioButtonOutgoingCalls.Dock = DockStyle.Fill;
            this.radioButtonOutgoingCalls.Location = new Point(3, 26);
            this.radioButtonOutgoingCalls.Name = "radioButtonOutgoingCalls";
            this.radioButtonOutgoingCalls.Size = new Size(447, 17);
            this.radioButtonOutgoingCalls.TabIndex = 1;
            this.radioButtonOutgoingCalls.TabStop = true;
            this.radioButtonOutgoingCalls.Text = "show outgoing calls only";
            this.radioButtonOutgoingCalls.UseVisualStyleBackColor = true;
            // 
            // radioButtonInAndOutgoingCalls
            // 
            this.radioButtonInAndOutgoingCalls.AutoSize = true;
            this.radioButtonInAndOutgoingCalls.Dock = DockStyle.Fill;
            this.radioButtonInAndOutgoingCalls.Location = new Point(3, 49);
            this.radioButtonInAndOutgoingCalls.Name = "radioButtonInAndOutgoingCalls";
            this.radioButtonInAndOutgoingCalls.Size = new Size(447, 17);
            this.radioButtonInAndOutgoingCalls.TabIndex = 2;
            this.radioButtonInAndOutgoingCalls.TabStop = true;
            this.radioButtonInAndOutgoingCalls.Text = "show incoming and outgoing calls";
            this.radioButtonInAndOutgoingCalls.UseVisualStyleBackColor = true;
            // 
            // groupBoxCloseTimeout
            // 
            this.groupBoxCloseTimeout.AutoSize = true;
            this.groupBoxCloseTimeout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxCloseTimeout.Controls.Add(this.tableLayoutPanelCloseTimeout);
            this.groupBoxCloseTimeout.Dock = DockStyle.Fill;
            this.groupBoxCloseTimeout.Location = new Point(3, 182);
            this.groupBoxCloseTimeout.Name = "groupBoxCloseTimeout";
            this.groupBoxCloseTimeout.Size = new Size(459, 77);
            this.groupBoxCloseTimeout.TabIndex = 2;
            this.groupBoxCloseTimeout.TabStop = false;
            this.groupBoxCloseTimeout.Text = "Close note window";
            // 
            // tableLayoutPanelCloseTimeout
            // 
            this.tableLayoutPanelCloseTimeout.AutoSize = true;
            this.tableLayoutPanelCloseTimeout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCloseTimeout.ColumnCount = 3;
            this.tableLayoutPanelCloseTimeout.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelCloseTimeout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelCloseTimeout.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelCloseTimeout.Controls.Add(this.radioButtonManually, 0, 0);
            this.tableLayoutPanelCloseTimeout.Controls.Add(this.radioButtonAutomatically, 0, 1);
            this.tableLayoutPanelCloseTimeout.Controls.Add(this.numericUpDownCloseTimeout, 1, 1);
            this.tableLayoutPanelCloseTimeout.Controls.Add(this.labelSeconds, 2, 1);
            this.tableLayoutPanelCloseTimeout.Dock = DockStyle.Fill;
            this.tableLayoutPanelCloseTimeout.Location = new Point(3, 18);
            this.tableLayoutPanelCloseTimeout.Name = "tableLayoutPanelCloseTimeout";
            this.tableLayoutPanelCloseTimeout.RowCount = 2;
            this.tableLayoutPanelCloseTimeout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelCloseTimeout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelCloseTimeout.Size = new Size(453, 56);
            this.tableLayoutPanelCloseTimeout.TabIndex = 0;
            // 
            // radioButtonManually
            // 
            this.radioButtonManually.AutoSize = true;
            this.radioButtonManually.Dock = DockStyle.Fill;
            this.radioButtonManually.Location = new Point(3, 3);
            this.radioButtonManually.Name = "radioButtonManually";
            this.radioButtonManually.Size = new Size(120, 22);
            this.radioButtonManually.TabIndex = 0;
            this.radioButtonManually.TabStop = true;
            this.radioButtonManually.Text = "manually";
            this.radioButtonManually.UseVisualStyleBackColor = true;
            this.radioButtonManually.CheckedChanged += new EventHandler(this.radioButtonManuallyAutomatically_CheckedChanged);
            // 
            // radioButtonAutomatically
            // 
            this.radioButtonAutomatically.AutoSize = true;
            this.radioButtonAutomatically.Dock = DockStyle.Fill;
            this.radioButtonAutomatically.Location = new Point(3, 31);
            this.radioButtonAutomatically.Name = "radioButtonAutomatically";
            this.radioButtonAutomatically.Size = new Size(120, 22);
            this.radioButtonAutomatically.TabIndex = 1;
            this.radioButtonAutomatically.TabStop = true;
            this.radioButtonAutomatically.Text = "automatically after";
            this.radioButtonAutomatically.UseVisualStyleBackColor = true;
            this.radioButtonAutomatically.CheckedChanged += new EventHandler(this.radioButtonManuallyAutomatically_CheckedChanged);
            // 
            // numericUpDownCloseTimeout
            // 
            this.numericUpDownCloseTimeout.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownCloseTimeout.Location = new Point(129, 31);
            this.numericUpDownCloseTimeout.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numericUpDownCloseTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownCloseTimeout.Name = "numericUpDownCloseTimeout";
            this.numericUpDownCloseTimeout.Size = new Size(303, 22);
            this.numericUpDownCloseTimeout.TabIndex = 0;
            this.numericUpDownCloseTimeout.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Dock = DockStyle.Fill;
            this.labelSeconds.Location = new Point(438, 28);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new Size(12, 28);
            this.labelSeconds.TabIndex = 3;
            this.labelSeconds.Text = "s";
            this.labelSeconds.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBoxPassword
            // 
            this.groupBoxPassword.AutoSize = true;
            this.groupBoxPassword.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxPassword.Controls.Add(this.tableLayoutPanelPassword);
            this.groupBoxPassword.Dock = DockStyle.Fill;
            this.groupBoxPassword.Location = new Point(3, 265);
            this.groupBoxPassword.Name = "groupBoxPassword";
            this.groupBoxPassword.Size = new Size(459, 100);
            this.groupBoxPassword.TabIndex = 3;
            this.groupBoxPassword.TabStop = false;
            this.groupBoxPassword.Text = "Administrator password";
            // 
            // tableLayoutPanelPassword
            // 
            this.tableLayoutPanelPassword.AutoSize = true;
            this.tableLayoutPanelPassword.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPassword.ColumnCount = 3;
            this.tableLayoutPanelPassword.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelPassword.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPassword.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxPassword, 1, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxPasswordRepeat, 2, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.labelPassword, 0, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.checkBoxPassword, 0, 0);
            this.tableLayoutPanelPassword.Controls.Add(this.labelMissmatch, 1, 2);
            this.tableLayoutPanelPassword.Controls.Add(this.labelDummy, 0, 2);
            this.tableLayoutPanelPassword.Dock = DockStyle.Fill;
            this.tableLayoutPanelPassword.Location = new Point(3, 18);
            this.tableLayoutPanelPassword.Name = "tableLayoutPanelPassword";
            this.tableLayoutPanelPassword.RowCount = 3;
            this.tableLayoutPanelPassword.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelPassword.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelPassword.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelPassword.Size = new Size(453, 79);
            this.tableLayoutPanelPassword.TabIndex = 0;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Dock = DockStyle.Fill;
            this.textBoxPassword.Location = new Point(85, 26);
            this.textBoxPassword.Margin = new Padding(3, 3, 10, 3);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(172, 22);
            this.textBoxPassword.TabIndex = 0;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new EventHandler(this.textBoxPassword_TextChanged);
            this.textBoxPassword.Enter += new EventHandler(this.textBoxPassword_Enter);
            // 
            // textBoxPasswordRepeat
            // 
            this.textBoxPasswordRepeat.Dock = DockStyle.Fill;
            this.textBoxPasswordRepeat.Location = new Point(277, 26);
            this.textBoxPasswordRepeat.Margin = new Padding(10, 3, 3, 3);
            this.textBoxPasswordRepeat.Name = "textBoxPasswordRepeat";
            this.textBoxPasswordRepeat.Size = new Size(173, 22);
            this.textBoxPasswordRepeat.TabIndex = 1;
            this.textBoxPasswordRepeat.UseSystemPasswordChar = true;
            this.textBoxPasswordRepeat.TextChanged += new EventHandler(this.textBoxPasswordRepeat_TextChanged);
            this.textBoxPasswordRepeat.Enter += new EventHandler(this.textBoxPasswordRepeat_Enter);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Dock = DockStyle.Fill;
            this.labelPassword.Location = new Point(3, 23);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(76, 28);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password (2x)";
            this.labelPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxPassword
            // 
            this.checkBoxPassword.AutoSize = true;
            this.tableLayoutPanelPassword.SetColumnSpan(this.checkBoxPassword, 3);
            this.checkBoxPassword.Dock = DockStyle.Fill;
            this.checkBoxPassword.Location = new Point(3, 3);
            this.checkBoxPassword.Name = "checkBoxPassword";
            this.checkBoxPassword.Size = new Size(447, 17);
            this.checkBoxPassword.TabIndex = 4;
            this.checkBoxPassword.Text = "protect phone book by password";
            this.checkBoxPassword.UseVisualStyleBackColor = true;
            this.checkBoxPassword.CheckedChanged += new EventHandler(this.checkBoxPassword_CheckedChanged);
            // 
            // labelMissmatch
            // 
            this.labelMissmatch.AutoSize = true;
            this.tableLayoutPanelPassword.SetColumnSpan(this.labelMissmatch, 2);
            this.labelMissmatch.Dock = DockStyle.Fill;
            this.labelMissmatch.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMissmatch.ForeColor = Color.Red;
            this.labelMissmatch.Location = new Point(85, 51);
            this.labelMissmatch.Name = "labelMissmatch";
            this.labelMissmatch.Size = new Size(365, 28);
            this.labelMissmatch.TabIndex = 3;
            this.labelMissmatch.Text = "the passwrds are not equal";
            this.labelMissmatch.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMissmatch.Visible = false;
            // 
            // labelDummy
            // 
            this.labelDummy.AutoSize = true;
            this.labelDummy.Dock = DockStyle.Fill;
            this.labelDummy.Location = new Point(3, 51);
            this.labelDummy.Name = "labelDummy";
            this.labelDummy.Size = new Size(76, 28);
            this.labelDummy.TabIndex = 5;
            this.labelDummy.Text = " ";
            this.labelDummy.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(489, 443);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "ConfigForm";
            this.Shown += new EventHandler(this.ConfigForm_Shown);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelButtonOkCancel.ResumeLayout(false);
            this.tableLayoutPanelButtonOkCancel.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.groupBoxRecordingService.ResumeLayout(false);
            this.groupBoxRecordingService.PerformLayout();
            this.tableLayoutPanelRecoringService.ResumeLayout(false);
            this.tableLayoutPanelRecoringService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBoxCallDirection.ResumeLayout(false);
            this.groupBoxCallDirection.PerformLayout();
            this.tableLayoutPanelDirection.ResumeLayout(false);
            this.tableLayoutPanelDirection.PerformLayout();
            this.groupBoxCloseTimeout.ResumeLayout(false);
            this.groupBoxCloseTimeout.PerformLayout();
            this.tableLayoutPanelCloseTimeout.ResumeLayout(false);
            this.tableLayoutPanelCloseTimeout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseTimeout)).EndInit();
            this.groupBoxPassword.ResumeLayout(false);
            this.groupBoxPassword.PerformLayout();
            this.tableLayoutPanelPassword.ResumeLayout(false);
            this.tableLayoutPanelPassword.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion //[ Layout ]

    }
}
