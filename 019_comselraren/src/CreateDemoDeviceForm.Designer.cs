namespace com.selraren {
    partial class CreateDemoDeviceForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.buttonCancel = new ThemedButton();
            this.buttonCreate = new ThemedButton();
            this.groupBoxEmulationFile = new ThemedGroupBox();
            this.tableLayoutPanelEmulationFile = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelectEmulationFile = new ThemedButton();
            this.textBoxEmulationFile = new System.Windows.Forms.TextBox();
            this.groupBoxLicenseInfo = new ThemedGroupBox();
            this.tableLayoutPanelLicenseInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.labelChannels = new System.Windows.Forms.Label();
            this.textBoxChannels = new System.Windows.Forms.TextBox();
            this.textBoxDeviceType = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCreateCancel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxLicenseState = new System.Windows.Forms.TextBox();
            this.labelLicenseState = new System.Windows.Forms.Label();
            this.groupBoxEmulationFile.SuspendLayout();
            this.tableLayoutPanelEmulationFile.SuspendLayout();
            this.groupBoxLicenseInfo.SuspendLayout();
            this.tableLayoutPanelLicenseInfo.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelCreateCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(331, 18);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreate.AutoSize = true;
            this.buttonCreate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCreate.Enabled = false;
            this.buttonCreate.Location = new System.Drawing.Point(235, 18);
            this.buttonCreate.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCreate.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(90, 27);
            this.buttonCreate.TabIndex = 7;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonCreate_HelpRequested);
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // groupBoxEmulationFile
            // 
            this.groupBoxEmulationFile.AutoSize = true;
            this.groupBoxEmulationFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxEmulationFile.Controls.Add(this.tableLayoutPanelEmulationFile);
            this.groupBoxEmulationFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEmulationFile.Location = new System.Drawing.Point(12, 12);
            this.groupBoxEmulationFile.Name = "groupBoxEmulationFile";
            this.groupBoxEmulationFile.Size = new System.Drawing.Size(424, 54);
            this.groupBoxEmulationFile.TabIndex = 8;
            this.groupBoxEmulationFile.TabStop = false;
            this.groupBoxEmulationFile.Text = "Emulation file";
            // 
            // tableLayoutPanelEmulationFile
            // 
            this.tableLayoutPanelEmulationFile.AutoSize = true;
            this.tableLayoutPanelEmulationFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelEmulationFile.ColumnCount = 2;
            this.tableLayoutPanelEmulationFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEmulationFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelEmulationFile.Controls.Add(this.buttonSelectEmulationFile, 1, 0);
            this.tableLayoutPanelEmulationFile.Controls.Add(this.textBoxEmulationFile, 0, 0);
            this.tableLayoutPanelEmulationFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEmulationFile.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelEmulationFile.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEmulationFile.Name = "tableLayoutPanelEmulationFile";
            this.tableLayoutPanelEmulationFile.RowCount = 1;
            this.tableLayoutPanelEmulationFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEmulationFile.Size = new System.Drawing.Size(418, 33);
            this.tableLayoutPanelEmulationFile.TabIndex = 15;
            // 
            // buttonSelectEmulationFile
            // 
            this.buttonSelectEmulationFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectEmulationFile.AutoSize = true;
            this.buttonSelectEmulationFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelectEmulationFile.Location = new System.Drawing.Point(388, 3);
            this.buttonSelectEmulationFile.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonSelectEmulationFile.Name = "buttonSelectEmulationFile";
            this.buttonSelectEmulationFile.Size = new System.Drawing.Size(27, 27);
            this.buttonSelectEmulationFile.TabIndex = 12;
            this.buttonSelectEmulationFile.Text = "...";
            this.buttonSelectEmulationFile.UseVisualStyleBackColor = true;
            this.buttonSelectEmulationFile.Click += new System.EventHandler(this.buttonSelectEmulationFile_Click);
            // 
            // textBoxEmulationFile
            // 
            this.textBoxEmulationFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEmulationFile.Location = new System.Drawing.Point(3, 5);
            this.textBoxEmulationFile.Name = "textBoxEmulationFile";
            this.textBoxEmulationFile.ReadOnly = true;
            this.textBoxEmulationFile.Size = new System.Drawing.Size(379, 22);
            this.textBoxEmulationFile.TabIndex = 11;
            // 
            // groupBoxLicenseInfo
            // 
            this.groupBoxLicenseInfo.AutoSize = true;
            this.groupBoxLicenseInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxLicenseInfo.Controls.Add(this.tableLayoutPanelLicenseInfo);
            this.groupBoxLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLicenseInfo.Enabled = false;
            this.groupBoxLicenseInfo.Location = new System.Drawing.Point(12, 72);
            this.groupBoxLicenseInfo.Name = "groupBoxLicenseInfo";
            this.groupBoxLicenseInfo.Size = new System.Drawing.Size(424, 133);
            this.groupBoxLicenseInfo.TabIndex = 9;
            this.groupBoxLicenseInfo.TabStop = false;
            this.groupBoxLicenseInfo.Text = "License parameters";
            // 
            // tableLayoutPanelLicenseInfo
            // 
            this.tableLayoutPanelLicenseInfo.AutoSize = true;
            this.tableLayoutPanelLicenseInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLicenseInfo.ColumnCount = 2;
            this.tableLayoutPanelLicenseInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLicenseInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.labelDeviceType, 0, 0);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.labelSerial, 0, 1);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.textBoxLicenseState, 1, 3);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.textBoxSerial, 1, 1);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.labelChannels, 0, 2);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.textBoxChannels, 1, 2);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.labelLicenseState, 0, 3);
            this.tableLayoutPanelLicenseInfo.Controls.Add(this.textBoxDeviceType, 1, 0);
            this.tableLayoutPanelLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLicenseInfo.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelLicenseInfo.Name = "tableLayoutPanelLicenseInfo";
            this.tableLayoutPanelLicenseInfo.RowCount = 4;
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLicenseInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLicenseInfo.Size = new System.Drawing.Size(418, 112);
            this.tableLayoutPanelLicenseInfo.TabIndex = 14;
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Location = new System.Drawing.Point(3, 7);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(205, 13);
            this.labelDeviceType.TabIndex = 0;
            this.labelDeviceType.Text = "Device type";
            this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.AutoSize = true;
            this.labelSerial.Location = new System.Drawing.Point(3, 35);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(205, 13);
            this.labelSerial.TabIndex = 9;
            this.labelSerial.Text = "Serial number";
            this.labelSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSerial.Location = new System.Drawing.Point(214, 31);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.ReadOnly = true;
            this.textBoxSerial.Size = new System.Drawing.Size(201, 22);
            this.textBoxSerial.TabIndex = 8;
            // 
            // labelChannels
            // 
            this.labelChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChannels.AutoSize = true;
            this.labelChannels.Location = new System.Drawing.Point(3, 63);
            this.labelChannels.Name = "labelChannels";
            this.labelChannels.Size = new System.Drawing.Size(205, 13);
            this.labelChannels.TabIndex = 1;
            this.labelChannels.Text = "Channels";
            this.labelChannels.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxChannels
            // 
            this.textBoxChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxChannels.Location = new System.Drawing.Point(214, 59);
            this.textBoxChannels.Name = "textBoxChannels";
            this.textBoxChannels.ReadOnly = true;
            this.textBoxChannels.Size = new System.Drawing.Size(201, 22);
            this.textBoxChannels.TabIndex = 5;
            // 
            // textBoxDeviceType
            // 
            this.textBoxDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeviceType.Location = new System.Drawing.Point(214, 3);
            this.textBoxDeviceType.Name = "textBoxDeviceType";
            this.textBoxDeviceType.ReadOnly = true;
            this.textBoxDeviceType.Size = new System.Drawing.Size(201, 22);
            this.textBoxDeviceType.TabIndex = 4;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelCreateCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxEmulationFile, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLicenseInfo, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(448, 271);
            this.tableLayoutPanelDialog.TabIndex = 11;
            // 
            // tableLayoutPanelCreateCancel
            // 
            this.tableLayoutPanelCreateCancel.AutoSize = true;
            this.tableLayoutPanelCreateCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCreateCancel.ColumnCount = 3;
            this.tableLayoutPanelCreateCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCreateCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCreateCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCreateCancel.Controls.Add(this.buttonCreate, 1, 0);
            this.tableLayoutPanelCreateCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelCreateCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCreateCancel.Location = new System.Drawing.Point(12, 211);
            this.tableLayoutPanelCreateCancel.Name = "tableLayoutPanelCreateCancel";
            this.tableLayoutPanelCreateCancel.RowCount = 1;
            this.tableLayoutPanelCreateCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCreateCancel.Size = new System.Drawing.Size(424, 48);
            this.tableLayoutPanelCreateCancel.TabIndex = 0;
            // 
            // textBoxLicenseState
            // 
            this.textBoxLicenseState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLicenseState.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLicenseState.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxLicenseState.Location = new System.Drawing.Point(214, 87);
            this.textBoxLicenseState.Name = "textBoxLicenseState";
            this.textBoxLicenseState.ReadOnly = true;
            this.textBoxLicenseState.Size = new System.Drawing.Size(201, 22);
            this.textBoxLicenseState.TabIndex = 11;
            // 
            // labelLicenseState
            // 
            this.labelLicenseState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLicenseState.AutoSize = true;
            this.labelLicenseState.Location = new System.Drawing.Point(3, 91);
            this.labelLicenseState.Name = "labelLicenseState";
            this.labelLicenseState.Size = new System.Drawing.Size(205, 13);
            this.labelLicenseState.TabIndex = 10;
            this.labelLicenseState.Text = "License status";
            this.labelLicenseState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CreateDemoDeviceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(448, 271);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.MinimumSize = new System.Drawing.Size(450, 18);
            this.Name = "CreateDemoDeviceForm";
            this.Text = "createDevice";
            this.groupBoxEmulationFile.ResumeLayout(false);
            this.groupBoxEmulationFile.PerformLayout();
            this.tableLayoutPanelEmulationFile.ResumeLayout(false);
            this.tableLayoutPanelEmulationFile.PerformLayout();
            this.groupBoxLicenseInfo.ResumeLayout(false);
            this.groupBoxLicenseInfo.PerformLayout();
            this.tableLayoutPanelLicenseInfo.ResumeLayout(false);
            this.tableLayoutPanelLicenseInfo.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelCreateCancel.ResumeLayout(false);
            this.tableLayoutPanelCreateCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ThemedButton buttonCancel;
        private ThemedButton buttonCreate;
        private ThemedGroupBox groupBoxEmulationFile;
        private ThemedGroupBox groupBoxLicenseInfo;
        private System.Windows.Forms.Label labelChannels;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.TextBox textBoxChannels;
        private System.Windows.Forms.TextBox textBoxDeviceType;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.TextBox textBoxSerial;
        private ThemedButton buttonSelectEmulationFile;
        private System.Windows.Forms.TextBox textBoxEmulationFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCreateCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEmulationFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLicenseInfo;
        private System.Windows.Forms.TextBox textBoxLicenseState;
        private System.Windows.Forms.Label labelLicenseState;
    }
}
