/*
 * Shows the licenses registered with the shared licensing service in a details list and lets the
 * user add, remove, export and refresh them. FillListView rebuilds the list from the serial
 * numbers the service returns. The add, remove and refresh handlers each end by disabling the
 * buttons and calling it again, so the list follows the service after a change. Selecting a row
 * fetches that license's details in the current UI language, shows them in the details panel and
 * enables Remove and Export from the license's own flags. Adding runs the license wizard modally
 * and passes it the two installer hooks held in the public properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Licensing;

namespace com.selraren
{
    public class LicenseManagerControl : ConfigControlBase, ILocalizableComponent
    {
        // Licensing
        private com.selraren.Licensing.LicenseManagement licensing = com.selraren.Licensing.LicenseManagement.Instance;
        private L.AutoUpdater localizationUpdater = null;
        /// <summary>
        /// The same object passed to the base as persistence. The export dialog uses it under the
        /// key "licenseFile".
        /// </summary>
        private readonly IFolderRememberingPersistence folderPersistence;

        public LicenseManagerControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence,
            IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess,
            ServerVersionModel serverVersion, LoginModel loginModel) :
            base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            // This assignment has no cast, so the language requires IConfigPersistence to convert
            // implicitly to IFolderRememberingPersistence.
            this.folderPersistence = persistence;

            InitializeComponent();
            this.localizationUpdater = new L.AutoUpdater(this);

            // The order of these two adds matters: index 0 is the failed image and index 1 the
            // succeeded image. This matches StateImageIndex = IsValid ? 1 : 0 in FillListView.
            // Both are resized to the image list's 16x16 size.
            this.imageListLicenseStates.Images.Add(ImageResizer.Resize(DefaultResources.test_failed,
                imageListLicenseStates.ImageSize.Width, imageListLicenseStates.ImageSize.Height, false));
            this.imageListLicenseStates.Images.Add(ImageResizer.Resize(DefaultResources.test_succeeded,
                imageListLicenseStates.ImageSize.Width, imageListLicenseStates.ImageSize.Height, false));

            // No row is selected yet, so both buttons start disabled before the list is first
            // loaded.
            SetButtonStates(false, false);
            FillListView();
        }

        /// <summary>
        /// Replaces the designer captions of the control, its group boxes, its column headers and
        /// the Add, Remove and Refresh buttons.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.SOf("License Manager");
            this.buttonAdd.Text = L.SOf("Add");
            this.buttonRemove.Text = L.SOf("Remove");
            this.buttonRefresh.Text = L.SOf("Refresh");
            this.groupBoxLicenses.Text = L.SOf("Installed licenses");
            this.groupBoxInfo.Text = L.SOf("License details");
            this.columnSerial.Text = L.SOf("Serial number");
            this.columnDescription.Text = L.SOf("Description");
        }

        #region public properties

        /// <summary>
        /// Passed to the wizard only on the Online license type, as its pre-install check. It stays
        /// null unless a caller sets it.
        /// </summary>
        public LicenseWizardForm.PreInstallCheckDelegate SipPreInstallCheck { get; set; }

        /// <summary>
        /// Passed to the wizard only on the Online license type, as its post-installer.
        /// </summary>
        public LicenseWizardForm.PostInstallDelegate SipPostInstaller { get; set; }

        #endregion //public properties

        #region Implementation of IConfigControlBase

        /// <summary>
        /// The handlers act on the licensing service directly, so this reports no pending change
        /// and Save has nothing to write.
        /// </summary>
        public override bool Modified => false;

        public override void Save()
        {
        }

        #endregion // Implementation of IConfigControlBase

        /// <summary>
        /// Sets the button states.
        /// </summary>
        /// <param name="canBeDeleted">Set to <c>true</c> if the selected license can be deleted.</param>
        /// <param name="canBeExported">Set to <c>true</c> if the selected license can be exported.</param>
        private void SetButtonStates(bool canBeDeleted, bool canBeExported)
        {
            // Each button needs its flag and exactly one selected row. With MultiSelect off the
            // count is 0 or 1, so SetButtonStates(true, false) with one row selected enables
            // Remove only.
            buttonRemove.Enabled = canBeDeleted && (listViewInstalledLicenses.SelectedItems.Count == 1);
            buttonExport.Enabled = canBeExported && (listViewInstalledLicenses.SelectedItems.Count == 1);
        }

        /// <summary>
        /// Fills the list with registered licenses
        /// </summary>
        private void FillListView()
        {
            // Remembers the serial of the selected row before Clear wipes it, so the same license
            // can be reselected after the reload. If that serial is no longer listed, nothing ends
            // up selected.
            string selectedItem = null;
            if (this.listViewInstalledLicenses.SelectedItems.Count == 1)
                selectedItem = this.listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;

            this.listViewInstalledLicenses.Items.Clear();

            // A null result leaves the list empty and the column widths untouched.
            System.Collections.Generic.IEnumerable<string> licenseFiles = this.licensing.ListRegisteredLicenseFiles();
            if (licenseFiles != null)
            {
                foreach (string serialNumber in licenseFiles)
                {
                    // Serials whose information comes back null are left out of the list entirely.
                    LicenseFile lf = this.licensing.GetLicenseFileInformation(serialNumber, L.LangToLanguageCode(L.GetLanguage()));
                    if (lf != null)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { serialNumber, lf.Name })
                        {
                            StateImageIndex = (lf.IsValid ? 1 : 0)
                        };

                        // A row is grayed only when both flags are false. A license that can be
                        // exported but not deleted keeps the normal color.
                        if (!lf.CanBeDeleted && !lf.CanBeExported)
                        {
                            // license is not deletable, show it grayed out
                            lvi.ForeColor = SystemColors.GrayText;
                        }

                        this.listViewInstalledLicenses.Items.Add(lvi);
                        // Reselection compares the remembered serial text with each listed serial
                        // by string equality.
                        if (selectedItem == serialNumber)
                            lvi.Selected = true;
                    }
                }

                if (this.listViewInstalledLicenses.Columns.Count >= 2)
                {
                    // A width of -2 auto-sizes each column to fit both its header and its widest
                    // cell. The guard keeps the two index accesses in range.
                    this.listViewInstalledLicenses.Columns[0].Width = -2;
                    this.listViewInstalledLicenses.Columns[1].Width = -2;
                }
            }
        }

        #region UI callbacks

        /// <summary>
        /// The details are fetched fresh from the service for the first selected serial instead of
        /// being cached on the row. When the selection empties, null is passed on, which clears the
        /// panel and disables both buttons.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            LicenseFile licenseInfo = null;

            if (this.listViewInstalledLicenses.SelectedItems.Count > 0)
            {
                string sn = this.listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                licenseInfo = this.licensing.GetLicenseFileInformation(sn, L.LangToLanguageCode(L.GetLanguage()));
            }

            this.licenseInfoControl.Update(licenseInfo, null);
            SetButtonStates(licenseInfo != null ? licenseInfo.CanBeDeleted : false, licenseInfo != null ? licenseInfo.CanBeExported : false);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The Manual type carries no hooks. Only the Online type gets the pre-install check
            // and post-installer.
            LicenseWizardForm.AllowedLicenseTypeCollection allowed = new LicenseWizardForm.AllowedLicenseTypeCollection();
            allowed.Add(new LicenseWizardForm.AllowedLicenseType(LicenseType.Manual));
            allowed.Add(new LicenseWizardForm.AllowedLicenseType(LicenseType.Online)
            {
                PreInstallCheck = this.SipPreInstallCheck,
                PostInstaller = this.SipPostInstaller
            });

            // ShowDialog blocks until the wizard closes, and using disposes it afterwards. The
            // list is reloaded whatever the wizard's result was.
            using (LicenseWizardForm lwf = new LicenseWizardForm(allowed, this.parentForm, this.recordingServiceControl, this.serverVersion, helpBrowser, persistence))
                lwf.ShowDialog(this.parentForm);

            SetButtonStates(false, false);
            FillListView();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listViewInstalledLicenses.SelectedItems.Count == 1)
            {
                string sn = this.listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                // Only OK deregisters the license. Cancel still falls through to the button reset
                // and reload below.
                if (MessageSheet.Show(parentForm, string.Format(L.SOf("Do you really want to remove the license with serial number {0} from the system?"), sn),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.licensing.DeregisterLicenseFile(sn);
                    // Clears the details panel, because the license it showed has just been
                    // deregistered.
                    this.licenseInfoControl.Update(null, null);
                }
            }

            SetButtonStates(false, false);
            FillListView();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (this.listViewInstalledLicenses.SelectedItems.Count == 1)
            {
                string sn = this.listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                // Null or empty contents count as a read failure, and no save dialog is shown.
                string contents = this.licensing.ReadLicenseFile(sn);
                if (string.IsNullOrEmpty(contents))
                {
                    MessageSheet.Show(this.parentForm, string.Format(L.SOf("Could not read content of license file with serial number {0}."), sn),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The default file name is the serial plus ".lic", so serial ABC123 suggests
                    // ABC123.lic.
                    PersistentSaveFileDialog sfd = new PersistentSaveFileDialog(this.folderPersistence, "licenseFile")
                    {
                        InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        AddExtension = true,
                        AutoUpgradeEnabled = true,
                        CheckFileExists = false,
                        CheckPathExists = true,
                        DefaultExt = "lic",
                        Filter = "License files (*.lic)|*.lic",
                        RestoreDirectory = true,
                        Title = L.SOf("Choose File"),
                        FileName = sn + ".lic"
                    };
                    // The file is written only if the dialog returns OK and a non-empty file name.
                    if (DialogResult.OK == sfd.ShowDialog() && sfd.FileName.Length > 0)
                    {
                        try
                        {
                            // FileMode.Create replaces any existing file at that path, and the
                            // contents are written with ASCII encoding. Any exception from opening
                            // or writing ends in the error message below.
                            System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create);
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.ASCII);
                            sw.Write(contents);
                            sw.Close();
                            fs.Close();
                        }
                        catch
                        {
                            MessageSheet.Show(this.parentForm, string.Format(L.SOf("Could not write license file '{0}'."), sfd.FileName),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same reset-and-reload step the add and remove handlers end with.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            SetButtonStates(false, false);
            FillListView();
        }

        #endregion //UI callbacks

        /// <summary>
        /// Processes Ctrl+Shift+L to switch the service URL type of the online license service.
        /// </summary>
        /// <param name="msg">Windows Message</param>
        /// <param name="keyData">Specifies key codes and modifiers.</param>
        /// <returns>true if the keystroke was processed and consumed; otherwise, false</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only this exact key combination matches, and it always selects the Demo service URL
            // type, so repeated presses change nothing further. The key is then still passed to
            // the base handler, whose result is returned.
            if (keyData == (Keys.Control | Keys.Shift | Keys.L))
            {
                OnlineLicenseService.SelectServiceUrlType(OnlineLicenseService.ServiceUrlType.Demo);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the license state image list created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxLicenses = new ThemedGroupBox();
            this.tableLayoutPanelLicenses = new System.Windows.Forms.TableLayoutPanel();
            this.listViewInstalledLicenses = new System.Windows.Forms.ListView();
            this.columnSerial = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.imageListLicenseStates = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExport = new ThemedButton();
            this.buttonRemove = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.groupBoxInfo = new ThemedGroupBox();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRefresh = new ThemedButton();
            this.licenseInfoControl = new LicenseInfoControl();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.groupBoxLicenses.SuspendLayout();
            this.tableLayoutPanelLicenses.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLicenses, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxInfo, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(620, 361);
            this.tableLayoutPanelDialog.TabIndex = 0;
            //
            // groupBoxLicenses
            //
            this.groupBoxLicenses.AutoSize = true;
            this.groupBoxLicenses.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxLicenses.Controls.Add(this.tableLayoutPanelLicenses);
            this.groupBoxLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLicenses.Location = new System.Drawing.Point(15, 15);
            this.groupBoxLicenses.Name = "groupBoxLicenses";
            this.groupBoxLicenses.Size = new System.Drawing.Size(590, 175);
            this.groupBoxLicenses.TabIndex = 0;
            this.groupBoxLicenses.TabStop = false;
            this.groupBoxLicenses.Text = "Installed licenses";
            //
            // tableLayoutPanelLicenses
            //
            this.tableLayoutPanelLicenses.AutoSize = true;
            this.tableLayoutPanelLicenses.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLicenses.ColumnCount = 2;
            this.tableLayoutPanelLicenses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLicenses.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelLicenses.Controls.Add(this.listViewInstalledLicenses, 0, 0);
            this.tableLayoutPanelLicenses.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLicenses.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelLicenses.Name = "tableLayoutPanelLicenses";
            this.tableLayoutPanelLicenses.RowCount = 1;
            this.tableLayoutPanelLicenses.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelLicenses.Size = new System.Drawing.Size(584, 156);
            this.tableLayoutPanelLicenses.TabIndex = 0;
            //
            // listViewInstalledLicenses
            //
            this.listViewInstalledLicenses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnSerial,
				this.columnDescription});
            this.listViewInstalledLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInstalledLicenses.FullRowSelect = true;
            this.listViewInstalledLicenses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewInstalledLicenses.HideSelection = false;
            this.listViewInstalledLicenses.Location = new System.Drawing.Point(3, 3);
            this.listViewInstalledLicenses.MinimumSize = new System.Drawing.Size(400, 150);
            this.listViewInstalledLicenses.MultiSelect = false;
            this.listViewInstalledLicenses.Name = "listViewInstalledLicenses";
            this.listViewInstalledLicenses.Size = new System.Drawing.Size(476, 150);
            this.listViewInstalledLicenses.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewInstalledLicenses.StateImageList = this.imageListLicenseStates;
            this.listViewInstalledLicenses.TabIndex = 0;
            this.listViewInstalledLicenses.UseCompatibleStateImageBehavior = false;
            this.listViewInstalledLicenses.View = System.Windows.Forms.View.Details;
            this.listViewInstalledLicenses.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            //
            // columnSerial
            //
            this.columnSerial.Text = "Serial";
            //
            // columnDescription
            //
            this.columnDescription.Text = "Description";
            //
            // imageListLicenseStates
            //
            this.imageListLicenseStates.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListLicenseStates.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListLicenseStates.TransparentColor = System.Drawing.Color.Transparent;
            //
            // tableLayoutPanelButtons
            //
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelButtons.Controls.Add(this.buttonExport, 0, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 3);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(485, 3);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 4;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 150);
            this.tableLayoutPanelButtons.TabIndex = 0;
            //
            // buttonExport
            //
            this.buttonExport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonExport.AutoSize = true;
            this.buttonExport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonExport.Location = new System.Drawing.Point(3, 36);
            this.buttonExport.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(90, 27);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Location = new System.Drawing.Point(3, 120);
            this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(90, 27);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // buttonAdd
            //
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(90, 27);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // groupBoxInfo
            //
            this.groupBoxInfo.AutoSize = true;
            this.groupBoxInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo.Controls.Add(this.tableLayoutPanelInfo);
            this.groupBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInfo.Location = new System.Drawing.Point(15, 196);
            this.groupBoxInfo.MinimumSize = new System.Drawing.Size(0, 150);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(590, 150);
            this.groupBoxInfo.TabIndex = 2;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "License details";
            //
            // tableLayoutPanelInfo
            //
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInfo.ColumnCount = 2;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelInfo.Controls.Add(this.buttonRefresh, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.licenseInfoControl, 0, 0);
            this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInfo.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 1;
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelInfo.Size = new System.Drawing.Size(584, 131);
            this.tableLayoutPanelInfo.TabIndex = 1;
            //
            // buttonRefresh
            //
            this.buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonRefresh.AutoSize = true;
            this.buttonRefresh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRefresh.Location = new System.Drawing.Point(488, 0);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.buttonRefresh.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(90, 27);
            this.buttonRefresh.TabIndex = 0;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            //
            // licenseInfoControl
            //
            this.licenseInfoControl.AutoSize = true;
            this.licenseInfoControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.licenseInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licenseInfoControl.Location = new System.Drawing.Point(3, 3);
            this.licenseInfoControl.Name = "licenseInfoControl";
            this.licenseInfoControl.Size = new System.Drawing.Size(476, 125);
            this.licenseInfoControl.TabIndex = 0;
            //
            // LicenseManagerControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "LicenseManagerControl";
            this.Size = new System.Drawing.Size(620, 361);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.groupBoxLicenses.ResumeLayout(false);
            this.groupBoxLicenses.PerformLayout();
            this.tableLayoutPanelLicenses.ResumeLayout(false);
            this.tableLayoutPanelLicenses.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        /// <summary>
        /// groupBoxLicenses and listViewInstalledLicenses are protected, so derived classes can
        /// reach them. The remaining designer fields are private.
        /// </summary>
        protected ThemedGroupBox groupBoxLicenses;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLicenses;
        protected System.Windows.Forms.ListView listViewInstalledLicenses;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonRemove;
        private ThemedButton buttonAdd;
        private System.Windows.Forms.ImageList imageListLicenseStates;
        private ThemedButton buttonRefresh;
        private System.Windows.Forms.ColumnHeader columnSerial;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.ComponentModel.IContainer components;
        private ThemedGroupBox groupBoxInfo;
        private LicenseInfoControl licenseInfoControl;
        private ThemedButton buttonExport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;

        #endregion Windows Form Designer generated code

    }
}
