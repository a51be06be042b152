/*
 * Shows the persisted default storage location (directory, maximum recording age, quota size) in
 * read-only text boxes. The constructor builds the controls, attaches the localization updater and
 * then fills the boxes from the model read from persistence. The only way to change the location
 * is the Select button. It opens a storage manager dialog; on OK the chosen model is saved at
 * once, shown, and the user is asked whether to restart the device. Because each change is stored
 * when it is chosen, nothing is ever left pending for Modified to report.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L = com.selraren.L;


namespace com.selraren {
    public class StorageLocationConfigControl : ConfigControlBase, ILocalizableComponent {
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Location currently shown; replaced only by a confirmed dialog selection and written back
        /// to persistence by Save.
        /// </summary>
        private LocationResourceModel model;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required constructor function.
        /// </summary>
        /// <param name="parent">parent form capable of displaying message boxes</param>
        /// <param name="helpBrowser">Help browser control with containing form</param>
        /// <param name="persistence">persisted application configuration parameters</param>
        /// <param name="recordingServiceControl">control entity for global restarts</param>
        /// <param name="remoteFileAccess">interface for accessing remote files</param>
        /// <param name="serverVersion">server version information e.g. community or Enterprise edition</param>
        /// <param name="loginModel">model describing Factory-Reset support</param>
        public StorageLocationConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel) {

            InitializeComponent();

            // Created after InitializeComponent, so the labels that LocalizeComponent writes
            // already exist.
            localizationUpdater = new L.AutoUpdater(this);

            model = this.persistence.DefaultStorageLocation;

            // Overwrites the designer placeholder texts such as "textBox1" with real values.
            ApplyModelToControls(model);
        }

        /// <summary>
        /// Perform localization
        /// </summary>
        public void LocalizeComponent() {
            labelDir.Text = L.SOf("Storage Directory");
            labelQuotaSize.Text = L.SOf("Storage Quota (MB)");
            labelQuotaAge.Text = L.SOf("Maximum Age of Recordings in Days");
            buttonSelect.Text = L.SOf("Select");
        }

        /// <summary>
        /// Helper function to check whether there were unsaved user interface modifications 
        /// </summary>
        public override bool Modified {
            get {
                // Always false because buttonSelect_Click saves each selection immediately, so
                // there are no unsaved edits.
                return false;
            }
        }

        /// <summary>
        /// Helper function to save user interface modifications to application configuration or storage medium
        /// </summary>
        public override void Save() {
            persistence.DefaultStorageLocation = model;
        }

        /// <summary>
        /// Update user interface controls with state from model
        /// </summary>
        /// <param name="model">model containing state of recording quota</param>
        private void ApplyModelToControls(LocationResourceModel model) {
            textBoxDir.Text = model.Path.Path;
            // Values of zero or below are shown as "---" instead of a number; for example, MaxAge
            // 30 shows "30" and MaxAge 0 shows "---".
            textBoxQuotaAge.Text = (model.MaxAge > 0) ? model.MaxAge.ToString() : "---";
            textBoxQuotaSize.Text = (model.Quota > 0) ? model.Quota.ToString() : "---";
        }

        private void buttonSelect_Click(object sender, EventArgs e) {
            using (StorageManagerForm smf = new StorageManagerForm(helpBrowser, persistence, remoteFileAccess, null, null, serverVersion, false)) {
                if (smf.ShowDialog(this.parentForm) == DialogResult.OK) {
                    // Save runs before the display update and the restart prompt, so the new
                    // location is already persisted if the user accepts the restart.
                    model = smf.SelectedLocation;
                    Save();
                    ApplyModelToControls(model);
                    QueryGlobalRestart();
                }
            }
        }

        private void QueryGlobalRestart() {
            // Without a service control no prompt appears; the saved setting then stays unapplied
            // until the device restarts some other way.
            if (this.recordingServiceControl != null) {
                if (MessageSheet.Show(this.parentForm, L.SOf("Updated settings were saved and will only be applied after a restart of the device. Perform restart now?\n"), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                    recordingServiceControl.GlobalRestart();
                }
            }
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            // The designer container is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.labelDir = new System.Windows.Forms.Label();
            this.labelQuotaAge = new System.Windows.Forms.Label();
            this.labelQuotaSize = new System.Windows.Forms.Label();
            this.textBoxDir = new System.Windows.Forms.TextBox();
            this.textBoxQuotaAge = new System.Windows.Forms.TextBox();
            this.textBoxQuotaSize = new System.Windows.Forms.TextBox();
            this.buttonSelect = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 5;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.Controls.Add(this.buttonSelect, 3, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxQuotaSize, 2, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxQuotaAge, 2, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxDir, 2, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.labelQuotaSize, 1, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.labelQuotaAge, 1, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.labelDir, 1, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 5;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(476, 358);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // labelDir
            // 
            this.labelDir.AutoSize = true;
            this.labelDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDir.Location = new System.Drawing.Point(35, 136);
            this.labelDir.Name = "labelDir";
            this.labelDir.Size = new System.Drawing.Size(180, 33);
            this.labelDir.TabIndex = 7;
            this.labelDir.Text = "Storage Directory";
            this.labelDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDir.UseCompatibleTextRendering = true;
            // 
            // labelQuotaAge
            // 
            this.labelQuotaAge.AutoSize = true;
            this.labelQuotaAge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelQuotaAge.Location = new System.Drawing.Point(35, 169);
            this.labelQuotaAge.Name = "labelQuotaAge";
            this.labelQuotaAge.Size = new System.Drawing.Size(180, 26);
            this.labelQuotaAge.TabIndex = 9;
            this.labelQuotaAge.Text = "Maximum Age of Recordings in Days";
            this.labelQuotaAge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelQuotaSize
            // 
            this.labelQuotaSize.AutoSize = true;
            this.labelQuotaSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelQuotaSize.Location = new System.Drawing.Point(35, 195);
            this.labelQuotaSize.Name = "labelQuotaSize";
            this.labelQuotaSize.Size = new System.Drawing.Size(180, 26);
            this.labelQuotaSize.TabIndex = 10;
            this.labelQuotaSize.Text = "Quota Size in MB";
            this.labelQuotaSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelQuotaSize.UseCompatibleTextRendering = true;
            // 
            // textBoxDir
            // 
            this.textBoxDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDir.Location = new System.Drawing.Point(221, 142);
            this.textBoxDir.MinimumSize = new System.Drawing.Size(60, 4);
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.ReadOnly = true;
            this.textBoxDir.Size = new System.Drawing.Size(123, 20);
            this.textBoxDir.TabIndex = 11;
            this.textBoxDir.Text = "textBoxDir";
            // 
            // textBoxQuotaAge
            // 
            this.textBoxQuotaAge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQuotaAge.Location = new System.Drawing.Point(221, 172);
            this.textBoxQuotaAge.MinimumSize = new System.Drawing.Size(60, 4);
            this.textBoxQuotaAge.Name = "textBoxQuotaAge";
            this.textBoxQuotaAge.ReadOnly = true;
            this.textBoxQuotaAge.Size = new System.Drawing.Size(123, 20);
            this.textBoxQuotaAge.TabIndex = 12;
            this.textBoxQuotaAge.Text = "textBox1";
            // 
            // textBoxQuotaSize
            // 
            this.textBoxQuotaSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxQuotaSize.Location = new System.Drawing.Point(221, 198);
            this.textBoxQuotaSize.MinimumSize = new System.Drawing.Size(60, 4);
            this.textBoxQuotaSize.Name = "textBoxQuotaSize";
            this.textBoxQuotaSize.ReadOnly = true;
            this.textBoxQuotaSize.Size = new System.Drawing.Size(123, 20);
            this.textBoxQuotaSize.TabIndex = 13;
            this.textBoxQuotaSize.Text = "textBox2";
            // 
            // buttonSelect
            // 
            this.buttonSelect.AutoSize = true;
            this.buttonSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSelect.Location = new System.Drawing.Point(350, 139);
            this.buttonSelect.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(90, 27);
            this.buttonSelect.TabIndex = 14;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // StorageLocationConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "StorageLocationConfigControl";
            this.Size = new System.Drawing.Size(476, 358);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls; the three text boxes are read-only, so the model changes only
        /// through the Select button.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.Label labelQuotaAge;
        private System.Windows.Forms.Label labelQuotaSize;
        private System.Windows.Forms.TextBox textBoxDir;
        private System.Windows.Forms.TextBox textBoxQuotaSize;
        private System.Windows.Forms.TextBox textBoxQuotaAge;
        private ThemedButton buttonSelect;
    }
}
