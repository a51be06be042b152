/*
 * Dialog that lists the license files registered with the shared LicenseManagement instance, shows
 * the details of the selected one, and lets the user add licenses through a wizard, export one to
 * a .lic file or remove one. Every action ends the same way: SetButtonStates(false, false)
 * disables Remove and Export, then FillListView rebuilds the rows from the license store.
 * Rebuilding keeps the selected serial, so its details are refreshed too. Selecting a row loads
 * that license again in the current UI language, and its CanBeDeleted and CanBeExported flags
 * decide which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using com.selraren.Licensing;

namespace com.selraren {
    public class LicenseManagerForm : SheetForm, ILocalizableComponent {
        private IRecordingServiceControl recordingServiceControl;

        private int serverSchemaVersion;

        private Release rel;

        private HelpBrowser helpBrowser;

        /// <summary>
        /// All reads, registrations and removals go through this singleton, so the list always
        /// reflects the store rather than a copy kept here.
        /// </summary>
        private LicenseManagement licensing = LicenseManagement.Instance;

        private L.AutoUpdater localizationUpdater;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonClose;
        protected ThemedGroupBox groupBoxLicenses;
        private TableLayoutPanel tableLayoutPanelLicenses;
        protected ListView listViewInstalledLicenses;
        private TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonRemove;
        private ThemedButton buttonAdd;
        private ImageList imageListLicenseStates;
        private ThemedButton buttonRefresh;
        private ColumnHeader columnSerial;
        private ColumnHeader columnDescription;
        private ThemedGroupBox groupBoxInfo;
        private LicenseInfoControl licenseInfoControl;
        private ThemedButton buttonExport;

        public LicenseManagerForm(
            Form parent, 
            IRecordingServiceControl recordingServiceControl, 
            int serverSchemaVersion, 
            Release rel,
            HelpBrowser helpBrowser) {

            this.recordingServiceControl = recordingServiceControl;
            this.serverSchemaVersion = serverSchemaVersion;
            this.rel = rel;
            this.helpBrowser = helpBrowser;

            InitializeComponent();

            // parent is used without a null check, so a null parent throws here.
            Icon = parent.Icon;

            localizationUpdater = new L.AutoUpdater(this);

            // InitializeComponent must run first because it creates the image list. The order of
            // these two calls defines the state image indexes that FillListView relies on: 0 is
            // the failed icon and 1 is the succeeded icon.
            imageListLicenseStates.Images.Add(DefaultResources.test_failed_32x32);
            imageListLicenseStates.Images.Add(DefaultResources.test_succeeded_32_32);
        }

        public void LocalizeComponent() {
            this.Text = L.sOf("License Manager");
            buttonAdd.Text = L.sOf("Add");
            buttonRemove.Text = L.sOf("Remove");
            buttonRefresh.Text = L.sOf("Refresh");
            buttonClose.Text = L.sOf("Close");
            groupBoxLicenses.Text = L.sOf("Installed licenses");
            groupBoxInfo.Text = L.sOf("License details");
            columnSerial.Text = L.sOf("Serial number");
            columnDescription.Text = L.sOf("Description");
        }


        /// <summary>
        /// Passed to the wizard only for the InnoRecordSip license type when Add is clicked. It
        /// should be set before that click, otherwise the wizard receives null.
        /// </summary>
        public LicenseWizardForm.PreInstallCheckDelegate SipPreInstallCheck {
            get;
            set;
        }

        public LicenseWizardForm.PostInstallDelegate SipPostInstaller {
            get;
            set;
        }

        /// <summary>
        /// Each button is enabled only when its flag is true and exactly one row is selected, so
        /// calling with (false, false) disables both whatever is selected.
        /// </summary>
        private void SetButtonStates(Boolean canBeDeleted, Boolean canBeExported) {
            buttonRemove.Enabled = canBeDeleted && listViewInstalledLicenses.SelectedItems.Count == 1;
            buttonExport.Enabled = canBeExported && listViewInstalledLicenses.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Rebuilds the rows from scratch. Each registered file name is looked up in the current UI
        /// language; entries whose lookup returns null are left out. Any exception ends the rebuild
        /// silently and keeps the rows added so far.
        /// </summary>
        private void FillListView() {
            try {
                string selectedItemSerial = null;
                // The serial is read before Clear because clearing the items also drops the
                // selection.
                if (listViewInstalledLicenses.SelectedItems.Count == 1) {
                    selectedItemSerial = listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                }

                listViewInstalledLicenses.Items.Clear();

                IEnumerable<string> fileNames = licensing.ListRegisteredLicenseFiles();
                if (fileNames != null) {
                    foreach (string fileName in fileNames) {
                        LicenseFile licenseFileInformation = licensing.GetLicenseFileInformation(fileName, L.LangToLanguageCode(L.GetLanguage()));

                        if (licenseFileInformation != null) {
                            ListViewItem listViewItem = new ListViewItem(new string[] { fileName, licenseFileInformation.Name });
                            // For example, a license whose IsValid is false gets index 0, the
                            // failed icon. Rows that can be neither deleted nor exported are
                            // greyed out.
                            listViewItem.StateImageIndex = licenseFileInformation.IsValid ? 1 : 0;
                            if (!licenseFileInformation.CanBeDeleted && !licenseFileInformation.CanBeExported) {
                                listViewItem.ForeColor = SystemColors.GrayText;
                            }
                            listViewInstalledLicenses.Items.Add(listViewItem);
                            // Setting Selected raises SelectedIndexChanged, which reloads the
                            // details panel and the button states for the restored row. Rows are
                            // sorted ascending, so their position does not follow the insertion
                            // order.
                            if (selectedItemSerial == fileName) {
                                listViewItem.Selected = true;
                            }
                        }
                    }
                    
                    // ensure columns have appropriate widths that nothing is truncatated
                    listViewInstalledLicenses.Columns[0].Width = -2;
                    // A width of -2 sizes each column to the wider of its header text and its
                    // longest entry.
                    listViewInstalledLicenses.Columns[1].Width = -2;
                }
            } catch {
            }
        }

        private void LicenseManagerForm_Shown(object sender, EventArgs e) {
            // Buttons are disabled before the first fill so they stay off until a row is selected.
            SetButtonStates(false, false);
            FillListView();
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e) {
            LicenseFile licenseFile = null;
            // MultiSelect is off, so at most one row can be selected here. With no selection
            // licenseFile stays null, which clears the details and disables both buttons.
            if (listViewInstalledLicenses.SelectedItems.Count > 0) { 
                String serial = listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                licenseFile = licensing.GetLicenseFileInformation(serial, L.LangToLanguageCode(L.GetLanguage()));

            }
            licenseInfoControl.Update(licenseFile, null);
            SetButtonStates(licenseFile != null ? licenseFile.CanBeDeleted : false, licenseFile != null ? licenseFile.CanBeExported : false);
        }

        private void buttonAdd_Click(object sender, EventArgs e) {
            LicenseWizardForm.AllowedLicenseTypeCollection allowedLicenseTypes = new LicenseWizardForm.AllowedLicenseTypeCollection();
            // Two license types are offered. Only the SIP type carries the pre-install check and
            // post-install callbacks.
            allowedLicenseTypes.Add(new LicenseWizardForm.AllowedLicenseType(LicenseType.InnoRecorder));
            LicenseWizardForm.AllowedLicenseType licenseTypeInnoSip = new LicenseWizardForm.AllowedLicenseType(LicenseType.InnoRecordSip);
            licenseTypeInnoSip.PreInstallCheck = this.SipPreInstallCheck;
            licenseTypeInnoSip.PostInstaller = this.SipPostInstaller;
            allowedLicenseTypes.Add(licenseTypeInnoSip);

            // The wizard is modal and disposed after it closes. The list is rebuilt whatever the
            // wizard's result, so newly registered licenses appear.
            using (LicenseWizardForm licenseWizard = new LicenseWizardForm(allowedLicenseTypes, this, recordingServiceControl, serverSchemaVersion, rel, helpBrowser)) {
                licenseWizard.ShowDialog(this);
            }
            SetButtonStates(false, false);
            FillListView();
        }

        private void buttonExport_Click(object sender, EventArgs e) {
            if (listViewInstalledLicenses.SelectedItems.Count == 1) {
                String serial = listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                // The file content comes back as a string. A null or empty result is treated as a
                // read failure before any dialog opens.
                String resultOK = licensing.ReadLicenseFile(serial);

                if (String.IsNullOrEmpty(resultOK)) {
                    MessageSheet.Show(this, String.Format(L.sOf("Could not read content of license file with serial number {0}."), serial),MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                SaveFileDialog saveDialog = new SaveFileDialog();

                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveDialog.AddExtension = true;
                saveDialog.AutoUpgradeEnabled = true;
                saveDialog.CheckFileExists = false;
                saveDialog.CheckPathExists = true;
                saveDialog.DefaultExt = "lic";
                saveDialog.Filter = "Prefilter (*.lic)|*.lic";
                saveDialog.RestoreDirectory = true;
                saveDialog.Title = L.sOf("Choose File");
                // The suggested name is the serial plus the extension; for example, serial 1234
                // gives 1234.lic in the user's Personal folder.
                saveDialog.FileName = serial + ".lic";

                DialogResult dlgResult = saveDialog.ShowDialog();

                if (dlgResult == DialogResult.OK && saveDialog.FileName.Length > 0) {
                    try {
                        // FileMode.Create overwrites an existing file. The content is written as
                        // ASCII, and any exception here is reported to the user.
                        Stream fileStream = new FileStream(saveDialog.FileName, FileMode.Create);
                        TextWriter tw = new StreamWriter(fileStream, System.Text.Encoding.ASCII);
                        tw.Write(resultOK);
                        tw.Close();
                        fileStream.Close();
                    } catch {
                        MessageSheet.Show(this, String.Format(L.sOf("Could not write license file '{0}'."), saveDialog.FileName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e) {
            if (listViewInstalledLicenses.SelectedItems.Count == 1) {
                String serial = listViewInstalledLicenses.SelectedItems[0].SubItems[0].Text;
                // The license is deregistered only after OK. The details panel is cleared because
                // the selected license no longer exists.
                if (MessageSheet.Show(this, String.Format(L.sOf("Do you really want to remove the license with serial number {0} from the system?"), serial), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    licensing.DeregisterLicenseFile(serial);
                    licenseInfoControl.Update(null, null);
                }
            }
            // The list is rebuilt even after Cancel, which also resets the buttons.
            SetButtonStates(false, false);
            FillListView();
        }

        private void buttonRefresh_Click(object sender, EventArgs e) {
            SetButtonStates(false, false);
            FillListView();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Dialog rows are the license list (0), the details (1) and the Refresh and Close bar (2).
        /// In the side button column the third row stretches to 100 %, which pushes Remove to the
        /// bottom, away from Add and Export. Close has DialogResult OK, so it closes the dialog
        /// when it is shown modally.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.buttonRefresh = new ThemedButton();
            this.buttonClose = new ThemedButton();
            this.groupBoxLicenses = new ThemedGroupBox();
            this.tableLayoutPanelLicenses = new TableLayoutPanel();
            this.listViewInstalledLicenses = new ListView();
            this.columnSerial = new ColumnHeader();
            this.columnDescription = new ColumnHeader();
            this.imageListLicenseStates = new ImageList(this.components);
            this.tableLayoutPanelButtons = new TableLayoutPanel();
            this.buttonExport = new ThemedButton();
            this.buttonRemove = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.groupBoxInfo = new ThemedGroupBox();
            this.licenseInfoControl = new LicenseInfoControl();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.groupBoxLicenses.SuspendLayout();
            this.tableLayoutPanelLicenses.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLicenses, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxInfo, 0, 1);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(607, 499);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonRefresh, 0, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonClose, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(12, 351);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(590, 136);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonRefresh.AutoSize = true;
            this.buttonRefresh.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRefresh.Location = new Point(3, 106);
            this.buttonRefresh.Margin = new Padding(3, 15, 3, 3);
            this.buttonRefresh.MinimumSize = new Size(90, 27);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(90, 27);
            this.buttonRefresh.TabIndex = 0;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Location = new Point(497, 106);
            this.buttonClose.Margin = new Padding(3, 15, 3, 3);
            this.buttonClose.MinimumSize = new Size(90, 27);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(90, 27);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // groupBoxLicenses
            // 
            this.groupBoxLicenses.AutoSize = true;
            this.groupBoxLicenses.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxLicenses.Controls.Add(this.tableLayoutPanelLicenses);
            this.groupBoxLicenses.Dock = DockStyle.Fill;
            this.groupBoxLicenses.Location = new Point(12, 12);
            this.groupBoxLicenses.Name = "groupBoxLicenses";
            this.groupBoxLicenses.Size = new Size(590, 177);
            this.groupBoxLicenses.TabIndex = 0;
            this.groupBoxLicenses.TabStop = false;
            this.groupBoxLicenses.Text = "Installed licenses";
            // 
            // tableLayoutPanelLicenses
            // 
            this.tableLayoutPanelLicenses.AutoSize = true;
            this.tableLayoutPanelLicenses.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLicenses.ColumnCount = 2;
            this.tableLayoutPanelLicenses.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLicenses.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelLicenses.Controls.Add(this.listViewInstalledLicenses, 0, 0);
            this.tableLayoutPanelLicenses.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelLicenses.Dock = DockStyle.Fill;
            this.tableLayoutPanelLicenses.Location = new Point(3, 18);
            this.tableLayoutPanelLicenses.Name = "tableLayoutPanelLicenses";
            this.tableLayoutPanelLicenses.RowCount = 1;
            this.tableLayoutPanelLicenses.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLicenses.Size = new Size(584, 156);
            this.tableLayoutPanelLicenses.TabIndex = 0;
            // 
            // listViewInstalledLicenses
            // 
            this.listViewInstalledLicenses.Columns.AddRange(new ColumnHeader[] { this.columnSerial, this.columnDescription });
            this.listViewInstalledLicenses.Dock = DockStyle.Fill;
            this.listViewInstalledLicenses.FullRowSelect = true;
            this.listViewInstalledLicenses.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewInstalledLicenses.HideSelection = false;
            this.listViewInstalledLicenses.Location = new Point(3, 3);
            this.listViewInstalledLicenses.MinimumSize = new Size(400, 150);
            this.listViewInstalledLicenses.MultiSelect = false;
            this.listViewInstalledLicenses.Name = "listViewInstalledLicenses";
            this.listViewInstalledLicenses.Size = new Size(476, 150);
            this.listViewInstalledLicenses.Sorting = SortOrder.Ascending;
            this.listViewInstalledLicenses.StateImageList = this.imageListLicenseStates;
            this.listViewInstalledLicenses.TabIndex = 0;
            this.listViewInstalledLicenses.UseCompatibleStateImageBehavior = false;
            this.listViewInstalledLicenses.View = View.Details;
            this.listViewInstalledLicenses.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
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
            this.imageListLicenseStates.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListLicenseStates.ImageSize = new Size(16, 16);
            this.imageListLicenseStates.TransparentColor = Color.Transparent;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonExport, 0, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 3);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelButtons.Dock = DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new Point(485, 3);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 4;
            this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelButtons.Size = new Size(96, 150);
            this.tableLayoutPanelButtons.TabIndex = 0;
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonExport.AutoSize = true;
            this.buttonExport.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonExport.Location = new Point(3, 36);
            this.buttonExport.MinimumSize = new Size(90, 27);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(90, 27);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Location = new Point(3, 120);
            this.buttonRemove.MinimumSize = new Size(90, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(90, 27);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Location = new Point(3, 3);
            this.buttonAdd.MinimumSize = new Size(90, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(90, 27);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.AutoSize = true;
            this.groupBoxInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo.Controls.Add(this.licenseInfoControl);
            this.groupBoxInfo.Dock = DockStyle.Fill;
            this.groupBoxInfo.Location = new Point(12, 195);
            this.groupBoxInfo.MinimumSize = new Size(0, 150);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new Size(590, 150);
            this.groupBoxInfo.TabIndex = 2;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "License details";
            // 
            // licenseInfoControl
            // 
            this.licenseInfoControl.AutoSize = true;
            this.licenseInfoControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.licenseInfoControl.Dock = DockStyle.Fill;
            this.licenseInfoControl.Location = new Point(3, 18);
            this.licenseInfoControl.Name = "licenseInfoControl";
            this.licenseInfoControl.Size = new Size(584, 129);
            this.licenseInfoControl.TabIndex = 0;
            // 
            // LicenseManagerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(607, 499);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "LicenseManagerForm";
            this.Text = "LicenseManagerForm";
            this.Shown += new EventHandler(this.LicenseManagerForm_Shown);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.groupBoxLicenses.ResumeLayout(false);
            this.groupBoxLicenses.PerformLayout();
            this.tableLayoutPanelLicenses.ResumeLayout(false);
            this.tableLayoutPanelLicenses.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
