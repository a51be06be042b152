/*
 * Gathers the settings of one transfer set and checks the source by logging in to it before the
 * dialog closes. The caller fills the properties, attaches a log-in worker through Worker and
 * shows the form. Apply disables the dialog and starts an asynchronous connect. The worker then
 * asks for credentials through AuthenticationRequired, which is answered from the user and
 * password fields, and reports the outcome through ConnectionCompleted. On success the connection
 * is stored and the dialog closes with OK; on any failure a message is shown and the dialog stays
 * open.
 */
namespace com.selraren
{
    using System;
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;
    using com.selraren.login;
    using com.selraren.ServiceAPI;

    /// <summary>
    /// Edits one transfer set of the collector: the source database (server, port, database and the
    /// account to read it with), the destination storage location and whether recordings are copied
    /// or moved. Apply logs in to the source server through the attached worker; the dialog closes
    /// with OK only once that log-in succeeded, and the connection is then the form's Connection.
    /// </summary>
    public class CollectorSettingsForm : LoginFormBase, ILocalizableComponent
    {
        /// <summary>
        /// Read only in the constructor, where it decides whether the source server fields can be
        /// edited.
        /// </summary>
        private readonly CollectorArchivingConfigControlBase.TransferSetFilter transferSetFilter;
        private readonly StorageManagerForm storageManager;
        private readonly HelpBrowser helpBrowser;
        private L.AutoUpdater localizationUpdater;
        private ILoginDialogWorker worker;
        /// <summary>
        /// Backing value of DestinationDatabaseIdx; SetApplyButtonState reads it directly, so any
        /// negative value keeps Apply disabled.
        /// </summary>
        private int destinationDatabaseIdx = -1;

        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelDestination;
        private TableLayoutPanel tableLayoutPanelApplyCancel;
        private ThemedGroupBox groupBoxSource;
        private TableLayoutPanel tableLayoutPanelSource;
        private Label labelHostname;
        private Label labelPort;
        private Label labelDatabase;
        private Label labelUser;
        private Label labelPassword;
        private Label labelDestination;
        private Label labelMode;
        private TextBox textBoxHostname;
        private NumericUpDown numericUpDownPort;
        private TextBox textBoxDatabase;
        private TextBox textBoxUser;
        private TextBox textBoxPassword;
        private TextBox textBoxDestination;
        private ThemedButton buttonDestination;
        private ThemedComboBox comboBoxMode;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;

        public CollectorSettingsForm(CollectorArchivingConfigControlBase.TransferSetFilter transferSetFilter, LoginModel loginModel, Form parentForm, IRemoteFileAccess remoteFileAccess, StorageManagerForm storageManager, IConfigPersistence persistence, ServerVersionModel serverVersion, HelpBrowser helpBrowser)
        {
            this.transferSetFilter = transferSetFilter;
            this.storageManager = storageManager;
            this.helpBrowser = helpBrowser;
            this.InitializeComponent();
            this.Icon = parentForm.Icon;
            this.localizationUpdater = new L.AutoUpdater(this);
            // Local sources are databases of the server this tool is logged in to, read with the
            // account of this log-in: only the database can be chosen.
            bool local = transferSetFilter == CollectorArchivingConfigControlBase.TransferSetFilter.LocalSources;
            this.textBoxHostname.ReadOnly = local;
            this.numericUpDownPort.Enabled = !local;
            this.textBoxUser.ReadOnly = local;
            this.textBoxPassword.ReadOnly = local;
            // Copy is the starting mode, since CopyRecordings maps index 0 to copy and 1 to move.
            this.comboBoxMode.SelectedIndex = 0;
            // Sets Apply's first state, because no text change has yet fired to do it.
            this.SetApplyButtonState();
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Transfer Set");
            this.groupBoxSource.Text = L.SOf("collector", "Source");
            this.labelHostname.Text = L.SOf("Server");
            this.labelPort.Text = L.SOf("Port");
            this.labelDatabase.Text = L.SOf("Database");
            this.labelUser.Text = L.SOf("User");
            this.labelPassword.Text = L.SOf("Password");
            this.labelDestination.Text = L.SOf("collector", "Destination");
            this.labelMode.Text = L.SOf("collector", "Mode");
            // Clearing the items resets the selection, so the chosen mode is kept and restored
            // after the translated items are added again; a kept -1 stays -1.
            int mode = this.comboBoxMode.SelectedIndex;
            this.comboBoxMode.Items.Clear();
            this.comboBoxMode.Items.Add(L.SOf("copy"));
            this.comboBoxMode.Items.Add(L.SOf("move"));
            this.comboBoxMode.SelectedIndex = mode;
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        #region Properties

        public string SourceHostname
        {
            // Surrounding blanks are cut off, so a host name of only blanks counts as empty and
            // keeps Apply disabled.
            get { return this.textBoxHostname.Text.Trim(); }
            set { this.textBoxHostname.Text = value ?? ""; }
        }

        public int SourceHostPort
        {
            get { return (int)this.numericUpDownPort.Value; }
            // Clamped into the control's range of 1 to 65535 set in InitializeComponent, because
            // NumericUpDown refuses values outside it: 0 becomes 1 and 70000 becomes 65535.
            set { this.numericUpDownPort.Value = Math.Max(this.numericUpDownPort.Minimum, Math.Min(this.numericUpDownPort.Maximum, value)); }
        }

        public string SourceDatabase
        {
            get { return this.textBoxDatabase.Text.Trim(); }
            set { this.textBoxDatabase.Text = value ?? ""; }
        }

        public string SourceUser
        {
            get { return this.textBoxUser.Text.Trim(); }
            set { this.textBoxUser.Text = value ?? ""; }
        }

        public SecureString SourceSecurePassword
        {
            // Builds a new SecureString from the text box on each read.
            get { return SecureStringHelper.CreateSecureString(this.textBoxPassword.Text); }
            set { this.textBoxPassword.Text = value == null ? "" : SecureStringHelper.CreateString(value); }
        }

        /// <summary>
        /// Index of the destination storage location; -1 while none is chosen.
        /// </summary>
        public int DestinationDatabaseIdx
        {
            get
            {
                return this.destinationDatabaseIdx;
            }
            set
            {
                this.destinationDatabaseIdx = value;
                // Shows the location's name and re-evaluates Apply, since a chosen destination is
                // one of its three conditions.
                this.textBoxDestination.Text = this.storageManager.GetDatabaseName(value);
                this.SetApplyButtonState();
            }
        }

        public bool CopyRecordings
        {
            get { return this.comboBoxMode.SelectedIndex == 0; }
            set { this.comboBoxMode.SelectedIndex = value ? 0 : 1; }
        }

        public override ILoginDialogWorker Worker
        {
            get
            {
                return this.worker;
            }
            set
            {
                // Handlers are taken off the previous worker first, so only the current worker's
                // events reach this form and setting the same worker twice does not subscribe it
                // twice.
                if (this.worker != null)
                {
                    this.worker.AuthenticationRequired -= this.Worker_AuthenticationRequired;
                    this.worker.ConnectionCompleted -= this.Worker_ConnectionCompleted;
                }
                this.worker = value;
                if (this.worker != null)
                {
                    this.worker.AuthenticationRequired += this.Worker_AuthenticationRequired;
                    this.worker.ConnectionCompleted += this.Worker_ConnectionCompleted;
                }
            }
        }

        #endregion

        private void SetApplyButtonState()
        {
            // User and password are not required here; only host name, database and destination
            // are.
            this.buttonApply.Enabled = this.SourceHostname.Length > 0 && this.SourceDatabase.Length > 0 && this.destinationDatabaseIdx >= 0;
        }

        /// <summary>
        /// The dialog stays disabled while the log-in runs; its outcome arrives in
        /// Worker_ConnectionCompleted.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Disabling the layout panel also blocks a second Apply until
            // Worker_ConnectionCompleted enables it again.
            this.tableLayoutPanelDialog.Enabled = false;
            this.Worker.BeginConnect(this.SourceHostname, this.SourceHostPort, null, this.checkLocalHostSslCertificate);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Stops a log-in that may still be running; the null check lets Cancel work before any
            // worker is attached.
            this.Worker?.AbortConnect();
            this.DialogResult = DialogResult.Cancel;
        }

        private void Worker_AuthenticationRequired(object sender, AuthenticationRequiredEventArgs args)
        {
            // Answers the request with the field values as they are at this moment.
            this.Worker.PostCredential(new UserPassCredential(this.SourceUser, this.SourceSecurePassword));
        }

        private void Worker_ConnectionCompleted(object sender, ConnectionCompletedEventArgs args)
        {
            // Enabled again for every outcome, so the user can correct the fields after a failure
            // and retry.
            this.tableLayoutPanelDialog.Enabled = true;
            switch (args.Status)
            {
                case ConnectionCompletedEventArgs.StatusEnum.Success:
                    // The connection is stored before DialogResult is set, because setting
                    // DialogResult closes the modal dialog.
                    this.Connection = args.Connection;
                    this.DialogResult = DialogResult.OK;
                    break;
                case ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed:
                    MessageSheet.Show(this, L.SOf("The user name or the password is wrong."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                default:
                    MessageSheet.Show(this, L.SOf("Could not connect to the source server."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        private void buttonDestination_Click(object sender, EventArgs e)
        {
            // The storage manager comes from the caller, so its current selection is kept and put
            // back if this pick is cancelled; the dialog opens on this form's destination, or -1
            // when none is chosen.
            int idx = this.storageManager.SelectedIndex;
            this.storageManager.SelectedIndex = this.destinationDatabaseIdx;
            if (this.storageManager.ShowDialog(this) == DialogResult.OK)
            {
                // Goes through the property so the text box and Apply follow the new index.
                this.DestinationDatabaseIdx = this.storageManager.SelectedIndex;
            }
            else
            {
                this.storageManager.SelectedIndex = idx;
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Wired only to the host name and database boxes, the two text fields that Apply
            // depends on.
            this.SetApplyButtonState();
        }

        private void CollectorSettingsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.helpBrowser.Navigate("index.html");
        }

        private static Label NewLabel(string name)
        {
            return new Label() { Anchor = AnchorStyles.Left, AutoSize = true, Name = name };
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelDestination = new TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
            this.groupBoxSource = new ThemedGroupBox();
            this.tableLayoutPanelSource = new TableLayoutPanel();
            this.labelHostname = NewLabel("labelHostname");
            this.labelPort = NewLabel("labelPort");
            this.labelDatabase = NewLabel("labelDatabase");
            this.labelUser = NewLabel("labelUser");
            this.labelPassword = NewLabel("labelPassword");
            this.labelDestination = NewLabel("labelDestination");
            this.labelMode = NewLabel("labelMode");
            this.textBoxHostname = new TextBox();
            this.numericUpDownPort = new NumericUpDown();
            this.textBoxDatabase = new TextBox();
            this.textBoxUser = new TextBox();
            this.textBoxPassword = new TextBox();
            this.textBoxDestination = new TextBox();
            this.buttonDestination = new ThemedButton();
            this.comboBoxMode = new ThemedComboBox();
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.groupBoxSource.SuspendLayout();
            this.tableLayoutPanelSource.SuspendLayout();
            this.tableLayoutPanelDestination.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSource
            // 
            this.tableLayoutPanelSource.AutoSize = true;
            this.tableLayoutPanelSource.ColumnCount = 2;
            this.tableLayoutPanelSource.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelSource.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSource.Controls.Add(this.labelHostname, 0, 0);
            this.tableLayoutPanelSource.Controls.Add(this.textBoxHostname, 1, 0);
            this.tableLayoutPanelSource.Controls.Add(this.labelPort, 0, 1);
            this.tableLayoutPanelSource.Controls.Add(this.numericUpDownPort, 1, 1);
            this.tableLayoutPanelSource.Controls.Add(this.labelDatabase, 0, 2);
            this.tableLayoutPanelSource.Controls.Add(this.textBoxDatabase, 1, 2);
            this.tableLayoutPanelSource.Controls.Add(this.labelUser, 0, 3);
            this.tableLayoutPanelSource.Controls.Add(this.textBoxUser, 1, 3);
            this.tableLayoutPanelSource.Controls.Add(this.labelPassword, 0, 4);
            this.tableLayoutPanelSource.Controls.Add(this.textBoxPassword, 1, 4);
            this.tableLayoutPanelSource.Dock = DockStyle.Fill;
            this.tableLayoutPanelSource.Name = "tableLayoutPanelSource";
            this.tableLayoutPanelSource.RowCount = 5;
            this.textBoxHostname.Dock = DockStyle.Fill;
            this.textBoxHostname.MinimumSize = new Size(240, 0);
            this.textBoxHostname.Name = "textBoxHostname";
            this.textBoxHostname.TextChanged += new EventHandler(this.textBox_TextChanged);
            this.numericUpDownPort.Maximum = 65535;
            this.numericUpDownPort.Minimum = 1;
            this.numericUpDownPort.Value = DatabaseLoginDialogWorker.DefaultTcpPort;
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.textBoxDatabase.Dock = DockStyle.Fill;
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.TextChanged += new EventHandler(this.textBox_TextChanged);
            this.textBoxUser.Dock = DockStyle.Fill;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxPassword.Dock = DockStyle.Fill;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.AutoSize = true;
            this.groupBoxSource.Controls.Add(this.tableLayoutPanelSource);
            this.groupBoxSource.Dock = DockStyle.Fill;
            this.groupBoxSource.Name = "groupBoxSource";
            // 
            // tableLayoutPanelDestination
            // 
            this.tableLayoutPanelDestination.AutoSize = true;
            this.tableLayoutPanelDestination.ColumnCount = 3;
            this.tableLayoutPanelDestination.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDestination.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDestination.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDestination.Controls.Add(this.labelDestination, 0, 0);
            this.tableLayoutPanelDestination.Controls.Add(this.textBoxDestination, 1, 0);
            this.tableLayoutPanelDestination.Controls.Add(this.buttonDestination, 2, 0);
            this.tableLayoutPanelDestination.Controls.Add(this.labelMode, 0, 1);
            this.tableLayoutPanelDestination.Controls.Add(this.comboBoxMode, 1, 1);
            this.tableLayoutPanelDestination.Dock = DockStyle.Fill;
            this.tableLayoutPanelDestination.Name = "tableLayoutPanelDestination";
            this.tableLayoutPanelDestination.RowCount = 2;
            this.textBoxDestination.Dock = DockStyle.Fill;
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.ReadOnly = true;
            this.buttonDestination.AutoSize = true;
            this.buttonDestination.Name = "buttonDestination";
            this.buttonDestination.Text = "...";
            this.buttonDestination.Click += new EventHandler(this.buttonDestination_Click);
            this.comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMode.Name = "comboBoxMode";
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.Anchor = AnchorStyles.Right;
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.ColumnCount = 2;
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 0, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.buttonApply.MinimumSize = new Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxSource, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelDestination, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 2);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            // 
            // CollectorSettingsForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "CollectorSettingsForm";
            this.HelpRequested += new HelpEventHandler(this.CollectorSettingsForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.tableLayoutPanelSource.ResumeLayout(false);
            this.tableLayoutPanelSource.PerformLayout();
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.tableLayoutPanelDestination.ResumeLayout(false);
            this.tableLayoutPanelDestination.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
