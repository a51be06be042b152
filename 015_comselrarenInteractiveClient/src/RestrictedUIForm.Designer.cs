namespace com.selraren.InteractiveClient
{
    partial class RestrictedUIForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxPassword = new ThemedGroupBox();
            this.tableLayoutPanelPassword = new System.Windows.Forms.TableLayoutPanel();
            this.labelEnterPassword = new System.Windows.Forms.Label();
            this.labelPasswordMismatch = new System.Windows.Forms.Label();
            this.textBoxRepeatPassword = new System.Windows.Forms.TextBox();
            this.labelRepeatPassword = new System.Windows.Forms.Label();
            this.textBoxEnterPassword = new System.Windows.Forms.TextBox();
            this.buttonRestrict = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.groupBoxPermissions = new ThemedGroupBox();
            this.tableLayoutPanelPermissions = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxRecordingControl = new ThemedGroupBox();
            this.tableLayoutPanelRecordingControl = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMute = new ThemedCheckBox();
            this.checkBoxClientSide = new ThemedCheckBox();
            this.checkBoxServerSide = new ThemedCheckBox();
            this.groupBoxConfiguration = new ThemedGroupBox();
            this.tableLayoutPanelConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxHosts = new ThemedCheckBox();
            this.checkBoxFilter = new ThemedCheckBox();
            this.buttonDefaults = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelRestrictCancel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPreferences = new ThemedCheckBox();
            this.checkBoxPlayback = new ThemedCheckBox();
            this.groupBoxPassword.SuspendLayout();
            this.tableLayoutPanelPassword.SuspendLayout();
            this.groupBoxPermissions.SuspendLayout();
            this.tableLayoutPanelPermissions.SuspendLayout();
            this.groupBoxRecordingControl.SuspendLayout();
            this.tableLayoutPanelRecordingControl.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.tableLayoutPanelConfiguration.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelRestrictCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPassword
            // 
            this.groupBoxPassword.AutoSize = true;
            this.groupBoxPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPassword.Controls.Add(this.tableLayoutPanelPassword);
            this.groupBoxPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPassword.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPassword.Name = "groupBoxPassword";
            this.groupBoxPassword.Size = new System.Drawing.Size(407, 90);
            this.groupBoxPassword.TabIndex = 0;
            this.groupBoxPassword.TabStop = false;
            this.groupBoxPassword.Text = "Password";
            // 
            // tableLayoutPanelPassword
            // 
            this.tableLayoutPanelPassword.AutoSize = true;
            this.tableLayoutPanelPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPassword.ColumnCount = 2;
            this.tableLayoutPanelPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPassword.Controls.Add(this.labelEnterPassword, 0, 0);
            this.tableLayoutPanelPassword.Controls.Add(this.labelPasswordMismatch, 0, 2);
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxRepeatPassword, 1, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.labelRepeatPassword, 0, 1);
            this.tableLayoutPanelPassword.Controls.Add(this.textBoxEnterPassword, 1, 0);
            this.tableLayoutPanelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPassword.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelPassword.Name = "tableLayoutPanelPassword";
            this.tableLayoutPanelPassword.RowCount = 3;
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPassword.Size = new System.Drawing.Size(401, 69);
            this.tableLayoutPanelPassword.TabIndex = 5;
            // 
            // labelEnterPassword
            // 
            this.labelEnterPassword.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelEnterPassword.AutoSize = true;
            this.labelEnterPassword.Location = new System.Drawing.Point(3, 7);
            this.labelEnterPassword.Name = "labelEnterPassword";
            this.labelEnterPassword.Size = new System.Drawing.Size(96, 13);
            this.labelEnterPassword.TabIndex = 2;
            this.labelEnterPassword.Text = "Enter password";
            this.labelEnterPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPasswordMismatch
            // 
            this.labelPasswordMismatch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelPasswordMismatch.AutoSize = true;
            this.tableLayoutPanelPassword.SetColumnSpan(this.labelPasswordMismatch, 2);
            this.labelPasswordMismatch.Location = new System.Drawing.Point(3, 56);
            this.labelPasswordMismatch.Name = "labelPasswordMismatch";
            this.labelPasswordMismatch.Size = new System.Drawing.Size(395, 13);
            this.labelPasswordMismatch.TabIndex = 4;
            this.labelPasswordMismatch.Text = "Password mismatch, please enter again";
            this.labelPasswordMismatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPasswordMismatch.Visible = false;
            // 
            // textBoxRepeatPassword
            // 
            this.textBoxRepeatPassword.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxRepeatPassword.Location = new System.Drawing.Point(105, 31);
            this.textBoxRepeatPassword.Name = "textBoxRepeatPassword";
            this.textBoxRepeatPassword.PasswordChar = '*';
            this.textBoxRepeatPassword.Size = new System.Drawing.Size(293, 22);
            this.textBoxRepeatPassword.TabIndex = 1;
            // 
            // labelRepeatPassword
            // 
            this.labelRepeatPassword.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelRepeatPassword.AutoSize = true;
            this.labelRepeatPassword.Location = new System.Drawing.Point(3, 35);
            this.labelRepeatPassword.Name = "labelRepeatPassword";
            this.labelRepeatPassword.Size = new System.Drawing.Size(96, 13);
            this.labelRepeatPassword.TabIndex = 3;
            this.labelRepeatPassword.Text = "Repeat password";
            this.labelRepeatPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxEnterPassword
            // 
            this.textBoxEnterPassword.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxEnterPassword.Location = new System.Drawing.Point(105, 3);
            this.textBoxEnterPassword.Name = "textBoxEnterPassword";
            this.textBoxEnterPassword.PasswordChar = '*';
            this.textBoxEnterPassword.Size = new System.Drawing.Size(293, 22);
            this.textBoxEnterPassword.TabIndex = 0;
            // 
            // buttonRestrict
            // 
            this.buttonRestrict.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRestrict.AutoSize = true;
            this.buttonRestrict.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRestrict.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRestrict.Location = new System.Drawing.Point(218, 33);
            this.buttonRestrict.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonRestrict.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRestrict.Name = "buttonRestrict";
            this.buttonRestrict.Size = new System.Drawing.Size(90, 27);
            this.buttonRestrict.TabIndex = 2;
            this.buttonRestrict.Text = "Restrict";
            this.buttonRestrict.UseVisualStyleBackColor = true;
            this.buttonRestrict.Click += new System.EventHandler(this.buttonRestrict_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(314, 33);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxPermissions
            // 
            this.groupBoxPermissions.AutoSize = true;
            this.groupBoxPermissions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPermissions.Controls.Add(this.tableLayoutPanelPermissions);
            this.groupBoxPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPermissions.Location = new System.Drawing.Point(12, 108);
            this.groupBoxPermissions.Name = "groupBoxPermissions";
            this.groupBoxPermissions.Size = new System.Drawing.Size(407, 140);
            this.groupBoxPermissions.TabIndex = 1;
            this.groupBoxPermissions.TabStop = false;
            this.groupBoxPermissions.Text = "Permissions";
            // 
            // tableLayoutPanelPermissions
            // 
            this.tableLayoutPanelPermissions.AutoSize = true;
            this.tableLayoutPanelPermissions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPermissions.ColumnCount = 2;
            this.tableLayoutPanelPermissions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPermissions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPermissions.Controls.Add(this.checkBoxPlayback, 0, 1);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxRecordingControl, 0, 0);
            this.tableLayoutPanelPermissions.Controls.Add(this.groupBoxConfiguration, 1, 0);
            this.tableLayoutPanelPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPermissions.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelPermissions.Name = "tableLayoutPanelPermissions";
            this.tableLayoutPanelPermissions.RowCount = 2;
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPermissions.Size = new System.Drawing.Size(401, 119);
            this.tableLayoutPanelPermissions.TabIndex = 0;
            // 
            // groupBoxRecordingControl
            // 
            this.groupBoxRecordingControl.AutoSize = true;
            this.groupBoxRecordingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRecordingControl.Controls.Add(this.tableLayoutPanelRecordingControl);
            this.groupBoxRecordingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecordingControl.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRecordingControl.Name = "groupBoxRecordingControl";
            this.groupBoxRecordingControl.Size = new System.Drawing.Size(194, 90);
            this.groupBoxRecordingControl.TabIndex = 0;
            this.groupBoxRecordingControl.TabStop = false;
            this.groupBoxRecordingControl.Text = "Recording Control";
            // 
            // tableLayoutPanelRecordingControl
            // 
            this.tableLayoutPanelRecordingControl.AutoSize = true;
            this.tableLayoutPanelRecordingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRecordingControl.ColumnCount = 1;
            this.tableLayoutPanelRecordingControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRecordingControl.Controls.Add(this.checkBoxMute, 0, 2);
            this.tableLayoutPanelRecordingControl.Controls.Add(this.checkBoxClientSide, 0, 0);
            this.tableLayoutPanelRecordingControl.Controls.Add(this.checkBoxServerSide, 0, 1);
            this.tableLayoutPanelRecordingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRecordingControl.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelRecordingControl.Name = "tableLayoutPanelRecordingControl";
            this.tableLayoutPanelRecordingControl.RowCount = 3;
            this.tableLayoutPanelRecordingControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordingControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordingControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRecordingControl.Size = new System.Drawing.Size(188, 69);
            this.tableLayoutPanelRecordingControl.TabIndex = 3;
            // 
            // checkBoxMute
            // 
            this.checkBoxMute.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxMute.AutoSize = true;
            this.checkBoxMute.Location = new System.Drawing.Point(3, 49);
            this.checkBoxMute.Name = "checkBoxMute";
            this.checkBoxMute.Size = new System.Drawing.Size(182, 17);
            this.checkBoxMute.TabIndex = 2;
            this.checkBoxMute.Text = "Mute";
            this.checkBoxMute.UseVisualStyleBackColor = true;
            // 
            // checkBoxClientSide
            // 
            this.checkBoxClientSide.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxClientSide.AutoSize = true;
            this.checkBoxClientSide.Location = new System.Drawing.Point(3, 3);
            this.checkBoxClientSide.Name = "checkBoxClientSide";
            this.checkBoxClientSide.Size = new System.Drawing.Size(182, 17);
            this.checkBoxClientSide.TabIndex = 0;
            this.checkBoxClientSide.Text = "Client side";
            this.checkBoxClientSide.UseVisualStyleBackColor = true;
            // 
            // checkBoxServerSide
            // 
            this.checkBoxServerSide.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxServerSide.AutoSize = true;
            this.checkBoxServerSide.Location = new System.Drawing.Point(3, 26);
            this.checkBoxServerSide.Name = "checkBoxServerSide";
            this.checkBoxServerSide.Size = new System.Drawing.Size(182, 17);
            this.checkBoxServerSide.TabIndex = 1;
            this.checkBoxServerSide.Text = "Server side";
            this.checkBoxServerSide.UseVisualStyleBackColor = true;
            this.checkBoxServerSide.CheckedChanged += new System.EventHandler(this.checkBoxServerSide_CheckedChanged);
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.AutoSize = true;
            this.groupBoxConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxConfiguration.Controls.Add(this.tableLayoutPanelConfiguration);
            this.groupBoxConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfiguration.Location = new System.Drawing.Point(203, 3);
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Size = new System.Drawing.Size(195, 90);
            this.groupBoxConfiguration.TabIndex = 1;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            // 
            // tableLayoutPanelConfiguration
            // 
            this.tableLayoutPanelConfiguration.AutoSize = true;
            this.tableLayoutPanelConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConfiguration.ColumnCount = 1;
            this.tableLayoutPanelConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxPreferences, 0, 2);
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxHosts, 0, 1);
            this.tableLayoutPanelConfiguration.Controls.Add(this.checkBoxFilter, 0, 0);
            this.tableLayoutPanelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfiguration.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelConfiguration.Name = "tableLayoutPanelConfiguration";
            this.tableLayoutPanelConfiguration.RowCount = 4;
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.Size = new System.Drawing.Size(189, 69);
            this.tableLayoutPanelConfiguration.TabIndex = 2;
            // 
            // checkBoxHosts
            // 
            this.checkBoxHosts.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxHosts.AutoSize = true;
            this.checkBoxHosts.Location = new System.Drawing.Point(3, 26);
            this.checkBoxHosts.Name = "checkBoxHosts";
            this.checkBoxHosts.Size = new System.Drawing.Size(183, 17);
            this.checkBoxHosts.TabIndex = 1;
            this.checkBoxHosts.Text = "Hosts";
            this.checkBoxHosts.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilter
            // 
            this.checkBoxFilter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxFilter.AutoSize = true;
            this.checkBoxFilter.Location = new System.Drawing.Point(3, 3);
            this.checkBoxFilter.Name = "checkBoxFilter";
            this.checkBoxFilter.Size = new System.Drawing.Size(183, 17);
            this.checkBoxFilter.TabIndex = 0;
            this.checkBoxFilter.Text = "Filter";
            this.checkBoxFilter.UseVisualStyleBackColor = true;
            // 
            // buttonDefaults
            // 
            this.buttonDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonDefaults.AutoSize = true;
            this.buttonDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDefaults.Location = new System.Drawing.Point(3, 33);
            this.buttonDefaults.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonDefaults.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDefaults.Name = "buttonDefaults";
            this.buttonDefaults.Size = new System.Drawing.Size(90, 27);
            this.buttonDefaults.TabIndex = 4;
            this.buttonDefaults.Text = "Defaults";
            this.buttonDefaults.UseVisualStyleBackColor = true;
            this.buttonDefaults.Click += new System.EventHandler(this.buttonDefaults_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxPassword, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxPermissions, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelRestrictCancel, 0, 2);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(425, 329);
            this.tableLayoutPanelDialog.TabIndex = 5;
            // 
            // tableLayoutPanelRestrictCancel
            // 
            this.tableLayoutPanelRestrictCancel.AutoSize = true;
            this.tableLayoutPanelRestrictCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRestrictCancel.ColumnCount = 3;
            this.tableLayoutPanelRestrictCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRestrictCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRestrictCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRestrictCancel.Controls.Add(this.buttonDefaults, 0, 0);
            this.tableLayoutPanelRestrictCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelRestrictCancel.Controls.Add(this.buttonRestrict, 1, 0);
            this.tableLayoutPanelRestrictCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRestrictCancel.Location = new System.Drawing.Point(12, 254);
            this.tableLayoutPanelRestrictCancel.Name = "tableLayoutPanelRestrictCancel";
            this.tableLayoutPanelRestrictCancel.RowCount = 1;
            this.tableLayoutPanelRestrictCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelRestrictCancel.Size = new System.Drawing.Size(407, 63);
            this.tableLayoutPanelRestrictCancel.TabIndex = 2;
            // 
            // checkBoxPreferences
            // 
            this.checkBoxPreferences.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxPreferences.AutoSize = true;
            this.checkBoxPreferences.Location = new System.Drawing.Point(3, 49);
            this.checkBoxPreferences.Name = "checkBoxPreferences";
            this.checkBoxPreferences.Size = new System.Drawing.Size(183, 17);
            this.checkBoxPreferences.TabIndex = 2;
            this.checkBoxPreferences.Text = "Preferences";
            this.checkBoxPreferences.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlayback
            // 
            this.checkBoxPlayback.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxPlayback.AutoSize = true;
            this.checkBoxPlayback.Location = new System.Drawing.Point(3, 99);
            this.checkBoxPlayback.Name = "checkBoxPlayback";
            this.checkBoxPlayback.Size = new System.Drawing.Size(194, 17);
            this.checkBoxPlayback.TabIndex = 3;
            this.checkBoxPlayback.Text = "Playback";
            this.checkBoxPlayback.UseVisualStyleBackColor = true;
            // 
            // RestrictedUIForm
            // 
            this.AcceptButton = this.buttonRestrict;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(425, 329);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "RestrictedUIForm";
            this.Text = "Configure Restricted User Interface";
            this.groupBoxPassword.ResumeLayout(false);
            this.groupBoxPassword.PerformLayout();
            this.tableLayoutPanelPassword.ResumeLayout(false);
            this.tableLayoutPanelPassword.PerformLayout();
            this.groupBoxPermissions.ResumeLayout(false);
            this.groupBoxPermissions.PerformLayout();
            this.tableLayoutPanelPermissions.ResumeLayout(false);
            this.tableLayoutPanelPermissions.PerformLayout();
            this.groupBoxRecordingControl.ResumeLayout(false);
            this.groupBoxRecordingControl.PerformLayout();
            this.tableLayoutPanelRecordingControl.ResumeLayout(false);
            this.tableLayoutPanelRecordingControl.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.tableLayoutPanelConfiguration.ResumeLayout(false);
            this.tableLayoutPanelConfiguration.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelRestrictCancel.ResumeLayout(false);
            this.tableLayoutPanelRestrictCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ThemedGroupBox groupBoxPassword;
        private System.Windows.Forms.TextBox textBoxRepeatPassword;
        private System.Windows.Forms.TextBox textBoxEnterPassword;
        private System.Windows.Forms.Label labelPasswordMismatch;
        private System.Windows.Forms.Label labelRepeatPassword;
        private System.Windows.Forms.Label labelEnterPassword;
        private ThemedButton buttonRestrict;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxPermissions;
        private ThemedGroupBox groupBoxConfiguration;
        private ThemedGroupBox groupBoxRecordingControl;
        private ThemedCheckBox checkBoxClientSide;
        private ThemedCheckBox checkBoxHosts;
        private ThemedCheckBox checkBoxFilter;
        private ThemedCheckBox checkBoxServerSide;
        private ThemedCheckBox checkBoxMute;
        private ThemedButton buttonDefaults;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPermissions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRecordingControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfiguration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRestrictCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPassword;
        private ThemedCheckBox checkBoxPlayback;
        private ThemedCheckBox checkBoxPreferences;
    }
}
