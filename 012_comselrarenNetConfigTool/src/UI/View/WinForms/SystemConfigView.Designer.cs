#region Using Directives

using System;

#endregion


namespace com.selraren.NetConfigTool.UI.View.WinForms {
    partial class SystemConfigView {
        #region Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxSecurity = new ThemedGroupBox();
            this.tableLayoutPanelSecurity = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPassword2 = new System.Windows.Forms.TextBox();
            this.labelPassword2 = new System.Windows.Forms.Label();
            this.labelPassword1 = new System.Windows.Forms.Label();
            this.textBoxPassword1 = new System.Windows.Forms.TextBox();
            this.buttonSetPassword = new ThemedButton();
            this.groupBoxFirmware = new ThemedGroupBox();
            this.tableLayoutPanelFirmware = new System.Windows.Forms.TableLayoutPanel();
            this.labelFirmwareImage = new System.Windows.Forms.Label();
            this.labelActiveFirmwareVersion = new System.Windows.Forms.Label();
            this.labelActiveFirmwareVersionValue = new System.Windows.Forms.Label();
            this.checkBoxUpdateBootloader = new ThemedCheckBox();
            this.buttonUpdateFirmware = new ThemedButton();
            this.tableLayoutPanelFirmwareImage = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFirmwareImage = new System.Windows.Forms.TextBox();
            this.buttonOpenFirmwareImage = new ThemedButton();
            this.groupBoxSupport = new ThemedGroupBox();
            this.tableLayoutPanelSupport = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUploadSupportImage = new ThemedButton();
            this.labelSupportArguments = new System.Windows.Forms.Label();
            this.labelSupportImage = new System.Windows.Forms.Label();
            this.textBoxSupportArguments = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSupportImage = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxSupportImage = new System.Windows.Forms.TextBox();
            this.buttonOpenSupportImage = new ThemedButton();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUnlock = new ThemedButton();
            this.buttonLock = new ThemedButton();
            this.groupBoxReboot = new ThemedGroupBox();
            this.tableLayoutPanelReboot = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFactoryDefaults = new ThemedButton();
            this.buttonShutdown = new ThemedButton();
            this.buttonReboot = new ThemedButton();
            this.tableLayoutPanelMaintenanceTime = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTime = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSyncTime = new ThemedButton();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxSecurity.SuspendLayout();
            this.tableLayoutPanelSecurity.SuspendLayout();
            this.groupBoxFirmware.SuspendLayout();
            this.tableLayoutPanelFirmware.SuspendLayout();
            this.tableLayoutPanelFirmwareImage.SuspendLayout();
            this.groupBoxSupport.SuspendLayout();
            this.tableLayoutPanelSupport.SuspendLayout();
            this.tableLayoutPanelSupportImage.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxReboot.SuspendLayout();
            this.tableLayoutPanelReboot.SuspendLayout();
            this.tableLayoutPanelMaintenanceTime.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.tableLayoutPanelTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.groupBoxSecurity, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxFirmware, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelMaintenanceTime, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.groupBoxSupport, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelButtons, 0, 5);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(516, 417);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // groupBoxSecurity
            // 
            this.groupBoxSecurity.AutoSize = true;
            this.groupBoxSecurity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSecurity.Controls.Add(this.tableLayoutPanelSecurity);
            this.groupBoxSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSecurity.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSecurity.Name = "groupBoxSecurity";
            this.groupBoxSecurity.Size = new System.Drawing.Size(510, 71);
            this.groupBoxSecurity.TabIndex = 0;
            this.groupBoxSecurity.TabStop = false;
            this.groupBoxSecurity.Text = "Security";
            // 
            // tableLayoutPanelSecurity
            // 
            this.tableLayoutPanelSecurity.AutoSize = true;
            this.tableLayoutPanelSecurity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSecurity.ColumnCount = 3;
            this.tableLayoutPanelSecurity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSecurity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSecurity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSecurity.Controls.Add(this.textBoxPassword2, 1, 1);
            this.tableLayoutPanelSecurity.Controls.Add(this.labelPassword2, 0, 1);
            this.tableLayoutPanelSecurity.Controls.Add(this.labelPassword1, 0, 0);
            this.tableLayoutPanelSecurity.Controls.Add(this.textBoxPassword1, 1, 0);
            this.tableLayoutPanelSecurity.Controls.Add(this.buttonSetPassword, 2, 0);
            this.tableLayoutPanelSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSecurity.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelSecurity.Name = "tableLayoutPanelSecurity";
            this.tableLayoutPanelSecurity.RowCount = 2;
            this.tableLayoutPanelSecurity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSecurity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSecurity.Size = new System.Drawing.Size(504, 52);
            this.tableLayoutPanelSecurity.TabIndex = 0;
            // 
            // textBoxPassword2
            // 
            this.textBoxPassword2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxPassword2.Location = new System.Drawing.Point(126, 29);
            this.textBoxPassword2.MaxLength = 32;
            this.textBoxPassword2.Name = "textBoxPassword2";
            this.textBoxPassword2.PasswordChar = '*';
            this.textBoxPassword2.Size = new System.Drawing.Size(279, 20);
            this.textBoxPassword2.TabIndex = 3;
            // 
            // labelPassword2
            // 
            this.labelPassword2.AutoSize = true;
            this.labelPassword2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPassword2.Location = new System.Drawing.Point(3, 26);
            this.labelPassword2.Name = "labelPassword2";
            this.labelPassword2.Size = new System.Drawing.Size(117, 26);
            this.labelPassword2.TabIndex = 1;
            this.labelPassword2.Text = "New Password (repeat)";
            this.labelPassword2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPassword1
            // 
            this.labelPassword1.AutoSize = true;
            this.labelPassword1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPassword1.Location = new System.Drawing.Point(3, 0);
            this.labelPassword1.Name = "labelPassword1";
            this.labelPassword1.Size = new System.Drawing.Size(117, 26);
            this.labelPassword1.TabIndex = 0;
            this.labelPassword1.Text = "New Password";
            this.labelPassword1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPassword1
            // 
            this.textBoxPassword1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxPassword1.Location = new System.Drawing.Point(126, 3);
            this.textBoxPassword1.MaxLength = 32;
            this.textBoxPassword1.Name = "textBoxPassword1";
            this.textBoxPassword1.PasswordChar = '*';
            this.textBoxPassword1.Size = new System.Drawing.Size(279, 20);
            this.textBoxPassword1.TabIndex = 2;
            // 
            // buttonSetPassword
            // 
            this.buttonSetPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSetPassword.Location = new System.Drawing.Point(411, 3);
            this.buttonSetPassword.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonSetPassword.Name = "buttonSetPassword";
            this.tableLayoutPanelSecurity.SetRowSpan(this.buttonSetPassword, 2);
            this.buttonSetPassword.Size = new System.Drawing.Size(90, 46);
            this.buttonSetPassword.TabIndex = 4;
            this.buttonSetPassword.Text = "Change Password";
            this.buttonSetPassword.UseVisualStyleBackColor = true;
            this.buttonSetPassword.Click += new System.EventHandler(this.buttonSetPassword_Click);
            // 
            // groupBoxFirmware
            // 
            this.groupBoxFirmware.AutoSize = true;
            this.groupBoxFirmware.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxFirmware.Controls.Add(this.tableLayoutPanelFirmware);
            this.groupBoxFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFirmware.Location = new System.Drawing.Point(3, 80);
            this.groupBoxFirmware.Name = "groupBoxFirmware";
            this.groupBoxFirmware.Size = new System.Drawing.Size(510, 104);
            this.groupBoxFirmware.TabIndex = 1;
            this.groupBoxFirmware.TabStop = false;
            this.groupBoxFirmware.Text = "Firmware";
            // 
            // tableLayoutPanelFirmware
            // 
            this.tableLayoutPanelFirmware.AutoSize = true;
            this.tableLayoutPanelFirmware.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFirmware.ColumnCount = 3;
            this.tableLayoutPanelFirmware.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFirmware.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFirmware.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFirmware.Controls.Add(this.labelFirmwareImage, 0, 1);
            this.tableLayoutPanelFirmware.Controls.Add(this.labelActiveFirmwareVersion, 0, 0);
            this.tableLayoutPanelFirmware.Controls.Add(this.labelActiveFirmwareVersionValue, 1, 0);
            this.tableLayoutPanelFirmware.Controls.Add(this.checkBoxUpdateBootloader, 1, 2);
            this.tableLayoutPanelFirmware.Controls.Add(this.buttonUpdateFirmware, 2, 2);
            this.tableLayoutPanelFirmware.Controls.Add(this.tableLayoutPanelFirmwareImage, 1, 1);
            this.tableLayoutPanelFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFirmware.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelFirmware.Name = "tableLayoutPanelFirmware";
            this.tableLayoutPanelFirmware.RowCount = 3;
            this.tableLayoutPanelFirmware.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFirmware.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFirmware.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFirmware.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelFirmware.Size = new System.Drawing.Size(504, 85);
            this.tableLayoutPanelFirmware.TabIndex = 1;
            // 
            // labelFirmwareImage
            // 
            this.labelFirmwareImage.AutoSize = true;
            this.labelFirmwareImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFirmwareImage.Location = new System.Drawing.Point(3, 19);
            this.labelFirmwareImage.Name = "labelFirmwareImage";
            this.labelFirmwareImage.Size = new System.Drawing.Size(124, 33);
            this.labelFirmwareImage.TabIndex = 3;
            this.labelFirmwareImage.Text = "New Firmware Image";
            this.labelFirmwareImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelActiveFirmwareVersion
            // 
            this.labelActiveFirmwareVersion.AutoSize = true;
            this.labelActiveFirmwareVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelActiveFirmwareVersion.Location = new System.Drawing.Point(3, 3);
            this.labelActiveFirmwareVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelActiveFirmwareVersion.Name = "labelActiveFirmwareVersion";
            this.labelActiveFirmwareVersion.Size = new System.Drawing.Size(124, 13);
            this.labelActiveFirmwareVersion.TabIndex = 1;
            this.labelActiveFirmwareVersion.Text = "Current Firmware Version";
            this.labelActiveFirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelActiveFirmwareVersionValue
            // 
            this.labelActiveFirmwareVersionValue.AutoSize = true;
            this.tableLayoutPanelFirmware.SetColumnSpan(this.labelActiveFirmwareVersionValue, 2);
            this.labelActiveFirmwareVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelActiveFirmwareVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActiveFirmwareVersionValue.Location = new System.Drawing.Point(133, 0);
            this.labelActiveFirmwareVersionValue.Name = "labelActiveFirmwareVersionValue";
            this.labelActiveFirmwareVersionValue.Size = new System.Drawing.Size(368, 19);
            this.labelActiveFirmwareVersionValue.TabIndex = 2;
            this.labelActiveFirmwareVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxUpdateBootloader
            // 
            this.checkBoxUpdateBootloader.AutoSize = true;
            this.checkBoxUpdateBootloader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxUpdateBootloader.Location = new System.Drawing.Point(133, 55);
            this.checkBoxUpdateBootloader.Name = "checkBoxUpdateBootloader";
            this.checkBoxUpdateBootloader.Size = new System.Drawing.Size(272, 27);
            this.checkBoxUpdateBootloader.TabIndex = 4;
            this.checkBoxUpdateBootloader.Text = "Update Bootloader";
            this.checkBoxUpdateBootloader.UseVisualStyleBackColor = true;
            // 
            // buttonUpdateFirmware
            // 
            this.buttonUpdateFirmware.AutoSize = true;
            this.buttonUpdateFirmware.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUpdateFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUpdateFirmware.Location = new System.Drawing.Point(411, 55);
            this.buttonUpdateFirmware.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUpdateFirmware.Name = "buttonUpdateFirmware";
            this.buttonUpdateFirmware.Size = new System.Drawing.Size(90, 27);
            this.buttonUpdateFirmware.TabIndex = 5;
            this.buttonUpdateFirmware.Text = "Update";
            this.buttonUpdateFirmware.UseVisualStyleBackColor = true;
            this.buttonUpdateFirmware.Click += new System.EventHandler(this.buttonUpdateFirmware_Click);
            // 
            // tableLayoutPanelFirmwareImage
            // 
            this.tableLayoutPanelFirmwareImage.AutoSize = true;
            this.tableLayoutPanelFirmwareImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFirmwareImage.ColumnCount = 2;
            this.tableLayoutPanelFirmware.SetColumnSpan(this.tableLayoutPanelFirmwareImage, 2);
            this.tableLayoutPanelFirmwareImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFirmwareImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFirmwareImage.Controls.Add(this.textBoxFirmwareImage, 0, 0);
            this.tableLayoutPanelFirmwareImage.Controls.Add(this.buttonOpenFirmwareImage, 1, 0);
            this.tableLayoutPanelFirmwareImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFirmwareImage.Location = new System.Drawing.Point(130, 19);
            this.tableLayoutPanelFirmwareImage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelFirmwareImage.Name = "tableLayoutPanelFirmwareImage";
            this.tableLayoutPanelFirmwareImage.RowCount = 1;
            this.tableLayoutPanelFirmwareImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFirmwareImage.Size = new System.Drawing.Size(374, 33);
            this.tableLayoutPanelFirmwareImage.TabIndex = 8;
            // 
            // textBoxFirmwareImage
            // 
            this.textBoxFirmwareImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFirmwareImage.Location = new System.Drawing.Point(3, 6);
            this.textBoxFirmwareImage.Name = "textBoxFirmwareImage";
            this.textBoxFirmwareImage.ReadOnly = true;
            this.textBoxFirmwareImage.Size = new System.Drawing.Size(335, 20);
            this.textBoxFirmwareImage.TabIndex = 7;
            // 
            // buttonOpenFirmwareImage
            // 
            this.buttonOpenFirmwareImage.AutoSize = true;
            this.buttonOpenFirmwareImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOpenFirmwareImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOpenFirmwareImage.Location = new System.Drawing.Point(344, 3);
            this.buttonOpenFirmwareImage.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonOpenFirmwareImage.Name = "buttonOpenFirmwareImage";
            this.buttonOpenFirmwareImage.Size = new System.Drawing.Size(27, 27);
            this.buttonOpenFirmwareImage.TabIndex = 6;
            this.buttonOpenFirmwareImage.Text = "...";
            this.buttonOpenFirmwareImage.UseVisualStyleBackColor = true;
            this.buttonOpenFirmwareImage.Click += new System.EventHandler(this.buttonOpenFirmwareImage_Click);
            // 
            // groupBoxSupport
            // 
            this.groupBoxSupport.AutoSize = true;
            this.groupBoxSupport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSupport.Controls.Add(this.tableLayoutPanelSupport);
            this.groupBoxSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSupport.Location = new System.Drawing.Point(3, 190);
            this.groupBoxSupport.Name = "groupBoxSupport";
            this.groupBoxSupport.Size = new System.Drawing.Size(510, 118);
            this.groupBoxSupport.TabIndex = 2;
            this.groupBoxSupport.TabStop = false;
            this.groupBoxSupport.Text = "Support";
            // 
            // tableLayoutPanelSupport
            // 
            this.tableLayoutPanelSupport.AutoSize = true;
            this.tableLayoutPanelSupport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSupport.ColumnCount = 3;
            this.tableLayoutPanelSupport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSupport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSupport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSupport.Controls.Add(this.buttonUploadSupportImage, 2, 2);
            this.tableLayoutPanelSupport.Controls.Add(this.labelSupportArguments, 0, 1);
            this.tableLayoutPanelSupport.Controls.Add(this.labelSupportImage, 0, 0);
            this.tableLayoutPanelSupport.Controls.Add(this.textBoxSupportArguments, 1, 1);
            this.tableLayoutPanelSupport.Controls.Add(this.tableLayoutPanelSupportImage, 1, 0);
            this.tableLayoutPanelSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSupport.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelSupport.Name = "tableLayoutPanelSupport";
            this.tableLayoutPanelSupport.RowCount = 3;
            this.tableLayoutPanelSupport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSupport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSupport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSupport.Size = new System.Drawing.Size(504, 99);
            this.tableLayoutPanelSupport.TabIndex = 1;
            // 
            // buttonUploadSupportImage
            // 
            this.buttonUploadSupportImage.AutoSize = true;
            this.buttonUploadSupportImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUploadSupportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUploadSupportImage.Location = new System.Drawing.Point(411, 69);
            this.buttonUploadSupportImage.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUploadSupportImage.Name = "buttonUploadSupportImage";
            this.buttonUploadSupportImage.Size = new System.Drawing.Size(90, 27);
            this.buttonUploadSupportImage.TabIndex = 11;
            this.buttonUploadSupportImage.Text = "Upload";
            this.buttonUploadSupportImage.UseVisualStyleBackColor = true;
            this.buttonUploadSupportImage.Click += new System.EventHandler(this.buttonUploadSupportImage_Click);
            // 
            // labelSupportArguments
            // 
            this.labelSupportArguments.AutoSize = true;
            this.labelSupportArguments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSupportArguments.Location = new System.Drawing.Point(3, 33);
            this.labelSupportArguments.Name = "labelSupportArguments";
            this.labelSupportArguments.Size = new System.Drawing.Size(106, 33);
            this.labelSupportArguments.TabIndex = 5;
            this.labelSupportArguments.Text = "Additional Arguments";
            this.labelSupportArguments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSupportImage
            // 
            this.labelSupportImage.AutoSize = true;
            this.labelSupportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSupportImage.Location = new System.Drawing.Point(3, 0);
            this.labelSupportImage.Name = "labelSupportImage";
            this.labelSupportImage.Size = new System.Drawing.Size(106, 33);
            this.labelSupportImage.TabIndex = 4;
            this.labelSupportImage.Text = "Support Image";
            this.labelSupportImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSupportArguments
            // 
            this.textBoxSupportArguments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelSupport.SetColumnSpan(this.textBoxSupportArguments, 2);
            this.textBoxSupportArguments.Location = new System.Drawing.Point(115, 39);
            this.textBoxSupportArguments.MaxLength = 100;
            this.textBoxSupportArguments.Name = "textBoxSupportArguments";
            this.textBoxSupportArguments.Size = new System.Drawing.Size(386, 20);
            this.textBoxSupportArguments.TabIndex = 9;
            // 
            // tableLayoutPanelSupportImage
            // 
            this.tableLayoutPanelSupportImage.AutoSize = true;
            this.tableLayoutPanelSupportImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSupportImage.ColumnCount = 2;
            this.tableLayoutPanelSupport.SetColumnSpan(this.tableLayoutPanelSupportImage, 2);
            this.tableLayoutPanelSupportImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSupportImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSupportImage.Controls.Add(this.textBoxSupportImage, 0, 0);
            this.tableLayoutPanelSupportImage.Controls.Add(this.buttonOpenSupportImage, 1, 0);
            this.tableLayoutPanelSupportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSupportImage.Location = new System.Drawing.Point(112, 0);
            this.tableLayoutPanelSupportImage.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSupportImage.Name = "tableLayoutPanelSupportImage";
            this.tableLayoutPanelSupportImage.RowCount = 1;
            this.tableLayoutPanelSupportImage.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSupportImage.Size = new System.Drawing.Size(392, 33);
            this.tableLayoutPanelSupportImage.TabIndex = 12;
            // 
            // textBoxSupportImage
            // 
            this.textBoxSupportImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSupportImage.Location = new System.Drawing.Point(3, 6);
            this.textBoxSupportImage.Name = "textBoxSupportImage";
            this.textBoxSupportImage.ReadOnly = true;
            this.textBoxSupportImage.Size = new System.Drawing.Size(353, 20);
            this.textBoxSupportImage.TabIndex = 8;
            // 
            // buttonOpenSupportImage
            // 
            this.buttonOpenSupportImage.AutoSize = true;
            this.buttonOpenSupportImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOpenSupportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOpenSupportImage.Location = new System.Drawing.Point(362, 3);
            this.buttonOpenSupportImage.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonOpenSupportImage.Name = "buttonOpenSupportImage";
            this.buttonOpenSupportImage.Size = new System.Drawing.Size(27, 27);
            this.buttonOpenSupportImage.TabIndex = 10;
            this.buttonOpenSupportImage.Text = "...";
            this.buttonOpenSupportImage.UseVisualStyleBackColor = true;
            this.buttonOpenSupportImage.Click += new System.EventHandler(this.buttonOpenSupportImage_Click);
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 3;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Controls.Add(this.buttonUnlock, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonLock, 0, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(3, 372);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(510, 42);
            this.tableLayoutPanelButtons.TabIndex = 3;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AutoSize = true;
            this.buttonUnlock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUnlock.Location = new System.Drawing.Point(99, 12);
            this.buttonUnlock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(90, 27);
            this.buttonUnlock.TabIndex = 1;
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // buttonLock
            // 
            this.buttonLock.AutoSize = true;
            this.buttonLock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLock.Location = new System.Drawing.Point(3, 12);
            this.buttonLock.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(90, 27);
            this.buttonLock.TabIndex = 0;
            this.buttonLock.Text = "Lock";
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // groupBoxReboot
            // 
            this.groupBoxReboot.AutoSize = true;
            this.groupBoxReboot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxReboot.Controls.Add(this.tableLayoutPanelReboot);
            this.groupBoxReboot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxReboot.Location = new System.Drawing.Point(3, 3);
            this.groupBoxReboot.Name = "groupBoxReboot";
            this.groupBoxReboot.Size = new System.Drawing.Size(298, 52);
            this.groupBoxReboot.TabIndex = 4;
            this.groupBoxReboot.TabStop = false;
            this.groupBoxReboot.Text = "Maintenance";
            // 
            // tableLayoutPanelReboot
            // 
            this.tableLayoutPanelReboot.AutoSize = true;
            this.tableLayoutPanelReboot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelReboot.ColumnCount = 5;
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelReboot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelReboot.Controls.Add(this.buttonFactoryDefaults, 3, 1);
            this.tableLayoutPanelReboot.Controls.Add(this.buttonShutdown, 2, 1);
            this.tableLayoutPanelReboot.Controls.Add(this.buttonReboot, 1, 1);
            this.tableLayoutPanelReboot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelReboot.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelReboot.Name = "tableLayoutPanelReboot";
            this.tableLayoutPanelReboot.RowCount = 3;
            this.tableLayoutPanelReboot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelReboot.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelReboot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelReboot.Size = new System.Drawing.Size(292, 33);
            this.tableLayoutPanelReboot.TabIndex = 1;
            // 
            // buttonFactoryDefaults
            // 
            this.buttonFactoryDefaults.AutoSize = true;
            this.buttonFactoryDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonFactoryDefaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFactoryDefaults.Location = new System.Drawing.Point(195, 3);
            this.buttonFactoryDefaults.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonFactoryDefaults.Name = "buttonFactoryDefaults";
            this.buttonFactoryDefaults.Size = new System.Drawing.Size(94, 27);
            this.buttonFactoryDefaults.TabIndex = 2;
            this.buttonFactoryDefaults.Text = "Factory Defaults";
            this.buttonFactoryDefaults.UseVisualStyleBackColor = true;
            this.buttonFactoryDefaults.Click += new System.EventHandler(this.buttonFactoryDefaults_Click);
            // 
            // buttonShutdown
            // 
            this.buttonShutdown.AutoSize = true;
            this.buttonShutdown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonShutdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonShutdown.Location = new System.Drawing.Point(99, 3);
            this.buttonShutdown.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonShutdown.Name = "buttonShutdown";
            this.buttonShutdown.Size = new System.Drawing.Size(90, 27);
            this.buttonShutdown.TabIndex = 1;
            this.buttonShutdown.Text = "Shutdown";
            this.buttonShutdown.UseVisualStyleBackColor = true;
            this.buttonShutdown.Click += new System.EventHandler(this.buttonShutdown_Click);
            // 
            // buttonReboot
            // 
            this.buttonReboot.AutoSize = true;
            this.buttonReboot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonReboot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReboot.Location = new System.Drawing.Point(3, 3);
            this.buttonReboot.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonReboot.Name = "buttonReboot";
            this.buttonReboot.Size = new System.Drawing.Size(90, 27);
            this.buttonReboot.TabIndex = 0;
            this.buttonReboot.Text = "Reboot Device";
            this.buttonReboot.UseVisualStyleBackColor = true;
            this.buttonReboot.Click += new System.EventHandler(this.buttonReboot_Click);
            // 
            // tableLayoutPanelMaintenanceTime
            // 
            this.tableLayoutPanelMaintenanceTime.AutoSize = true;
            this.tableLayoutPanelMaintenanceTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMaintenanceTime.ColumnCount = 2;
            this.tableLayoutPanelMaintenanceTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaintenanceTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMaintenanceTime.Controls.Add(this.groupBoxReboot, 0, 0);
            this.tableLayoutPanelMaintenanceTime.Controls.Add(this.groupBoxTime, 1, 0);
            this.tableLayoutPanelMaintenanceTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMaintenanceTime.Location = new System.Drawing.Point(0, 311);
            this.tableLayoutPanelMaintenanceTime.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMaintenanceTime.Name = "tableLayoutPanelMaintenanceTime";
            this.tableLayoutPanelMaintenanceTime.RowCount = 1;
            this.tableLayoutPanelMaintenanceTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMaintenanceTime.Size = new System.Drawing.Size(516, 58);
            this.tableLayoutPanelMaintenanceTime.TabIndex = 2;
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.AutoSize = true;
            this.groupBoxTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTime.Controls.Add(this.tableLayoutPanelTime);
            this.groupBoxTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTime.Location = new System.Drawing.Point(307, 3);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(206, 52);
            this.groupBoxTime.TabIndex = 5;
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = "Date/Time";
            // 
            // tableLayoutPanelTime
            // 
            this.tableLayoutPanelTime.AutoSize = true;
            this.tableLayoutPanelTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTime.ColumnCount = 3;
            this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.tableLayoutPanelTime.Controls.Add(this.buttonSyncTime, 1, 0);
            this.tableLayoutPanelTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTime.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelTime.Name = "tableLayoutPanelTime";
            this.tableLayoutPanelTime.RowCount = 1;
            this.tableLayoutPanelTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTime.Size = new System.Drawing.Size(200, 33);
            this.tableLayoutPanelTime.TabIndex = 0;
            // 
            // buttonSyncTime
            // 
            this.buttonSyncTime.AutoSize = true;
            this.buttonSyncTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSyncTime.Location = new System.Drawing.Point(29, 3);
            this.buttonSyncTime.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonSyncTime.Name = "buttonSyncTime";
            this.buttonSyncTime.Size = new System.Drawing.Size(140, 27);
            this.buttonSyncTime.TabIndex = 3;
            this.buttonSyncTime.Text = "Synchronize Time with PC";
            this.buttonSyncTime.UseVisualStyleBackColor = true;
            this.buttonSyncTime.Click += new System.EventHandler(this.buttonSyncTime_Click);
            // 
            // SystemConfigView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SystemConfigView";
            this.Size = new System.Drawing.Size(516, 417);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.groupBoxSecurity.ResumeLayout(false);
            this.groupBoxSecurity.PerformLayout();
            this.tableLayoutPanelSecurity.ResumeLayout(false);
            this.tableLayoutPanelSecurity.PerformLayout();
            this.groupBoxFirmware.ResumeLayout(false);
            this.groupBoxFirmware.PerformLayout();
            this.tableLayoutPanelFirmware.ResumeLayout(false);
            this.tableLayoutPanelFirmware.PerformLayout();
            this.tableLayoutPanelFirmwareImage.ResumeLayout(false);
            this.tableLayoutPanelFirmwareImage.PerformLayout();
            this.groupBoxSupport.ResumeLayout(false);
            this.groupBoxSupport.PerformLayout();
            this.tableLayoutPanelSupport.ResumeLayout(false);
            this.tableLayoutPanelSupport.PerformLayout();
            this.tableLayoutPanelSupportImage.ResumeLayout(false);
            this.tableLayoutPanelSupportImage.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxReboot.ResumeLayout(false);
            this.groupBoxReboot.PerformLayout();
            this.tableLayoutPanelReboot.ResumeLayout(false);
            this.tableLayoutPanelReboot.PerformLayout();
            this.tableLayoutPanelMaintenanceTime.ResumeLayout(false);
            this.tableLayoutPanelMaintenanceTime.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.tableLayoutPanelTime.ResumeLayout(false);
            this.tableLayoutPanelTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Fields (39)

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ThemedGroupBox groupBoxSecurity;
        private ThemedGroupBox groupBoxFirmware;
        private ThemedGroupBox groupBoxSupport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSecurity;
        private System.Windows.Forms.TextBox textBoxPassword2;
        private System.Windows.Forms.Label labelPassword2;
        private System.Windows.Forms.Label labelPassword1;
        private System.Windows.Forms.TextBox textBoxPassword1;
        private ThemedButton buttonSetPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFirmware;
        private System.Windows.Forms.Label labelFirmwareImage;
        private System.Windows.Forms.Label labelActiveFirmwareVersion;
        private System.Windows.Forms.Label labelActiveFirmwareVersionValue;
        private ThemedCheckBox checkBoxUpdateBootloader;
        private ThemedButton buttonUpdateFirmware;
        private ThemedButton buttonOpenFirmwareImage;
        private System.Windows.Forms.TextBox textBoxFirmwareImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSupport;
        private ThemedButton buttonUploadSupportImage;
        private ThemedButton buttonOpenSupportImage;
        private System.Windows.Forms.Label labelSupportArguments;
        private System.Windows.Forms.Label labelSupportImage;
        private System.Windows.Forms.TextBox textBoxSupportImage;
        private System.Windows.Forms.TextBox textBoxSupportArguments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonLock;
        private ThemedButton buttonUnlock;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFirmwareImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSupportImage;
        private ThemedGroupBox groupBoxReboot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelReboot;
        private ThemedButton buttonReboot;
        private ThemedButton buttonShutdown;
        private ThemedButton buttonFactoryDefaults;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaintenanceTime;
        private System.Windows.Forms.GroupBox groupBoxTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTime;
        private ThemedButton buttonSyncTime;
        #endregion
    }
}
