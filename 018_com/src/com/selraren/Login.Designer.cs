namespace com.selraren
{
    partial class Login
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ThemedButton buttonLoginOK;
        private ThemedButton buttonLoginCancel;

        private ThemedComboBox comboBoxHostname;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;

        private System.Windows.Forms.Label labelHosts;
        private System.Windows.Forms.Label labelPort;

        private ThemedComboBox comboBoxDatabases;
        private System.Windows.Forms.Label labelDatabases;

        private ThemedButton buttonQuery;

        private System.Windows.Forms.Label labelError;

        private System.Windows.Forms.PictureBox pictureBoxPhone;

        private ThemedCheckBox checkBoxAutoLogin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPictureBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelError;
        private System.Windows.Forms.Label labelPlaceholder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoginOK = new com.selraren.ThemedButton();
            this.buttonLoginCancel = new com.selraren.ThemedButton();
            this.comboBoxHostname = new com.selraren.ThemedComboBox();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.labelHosts = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxDatabases = new com.selraren.ThemedComboBox();
            this.labelDatabases = new System.Windows.Forms.Label();
            this.buttonQuery = new com.selraren.ThemedButton();
            this.labelError = new System.Windows.Forms.Label();
            this.checkBoxAutoLogin = new com.selraren.ThemedCheckBox();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPictureBox = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxPhone = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelError = new System.Windows.Forms.TableLayoutPanel();
            this.labelPlaceholder = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelPictureBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhone)).BeginInit();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.tableLayoutPanelError.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLoginOK
            // 
            this.buttonLoginOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonLoginOK.AutoSize = true;
            this.buttonLoginOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLoginOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonLoginOK.Enabled = false;
            this.buttonLoginOK.Location = new System.Drawing.Point(342, 24);
            this.buttonLoginOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLoginOK.Name = "buttonLoginOK";
            this.buttonLoginOK.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.buttonLoginOK.Size = new System.Drawing.Size(90, 27);
            this.buttonLoginOK.TabIndex = 6;
            this.buttonLoginOK.Text = "OK";
            this.buttonLoginOK.UseVisualStyleBackColor = true;
            this.buttonLoginOK.Click += new System.EventHandler(this.buttonLoginOK_Click);
            // 
            // buttonLoginCancel
            // 
            this.buttonLoginCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonLoginCancel.AutoSize = true;
            this.buttonLoginCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonLoginCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonLoginCancel.Location = new System.Drawing.Point(438, 24);
            this.buttonLoginCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonLoginCancel.Name = "buttonLoginCancel";
            this.buttonLoginCancel.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.buttonLoginCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonLoginCancel.TabIndex = 7;
            this.buttonLoginCancel.Text = "Cancel";
            this.buttonLoginCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxHostname
            // 
            this.comboBoxHostname.CausesValidation = false;
            this.comboBoxHostname.DisplayMember = "Text";
            this.comboBoxHostname.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxHostname.Location = new System.Drawing.Point(3, 16);
            this.comboBoxHostname.MinimumSize = new System.Drawing.Size(200, 0);
            this.comboBoxHostname.Name = "comboBoxHostname";
            this.comboBoxHostname.Size = new System.Drawing.Size(285, 21);
            this.comboBoxHostname.TabIndex = 0;
            this.comboBoxHostname.DropDown += new System.EventHandler(this.comboBoxHostname_DropDown);
            this.comboBoxHostname.TextUpdate += new System.EventHandler(this.comboBoxHostname_TextUpdate);
            this.comboBoxHostname.DropDownClosed += new System.EventHandler(this.comboBoxHostname_DropDownClosed);
            this.comboBoxHostname.SelectedValueChanged += new System.EventHandler(this.comboBoxHostname_SelectedValueChanged);
            this.comboBoxHostname.TextChanged += new System.EventHandler(this.comboBoxHostname_TextUpdate);
            this.comboBoxHostname.Click += new System.EventHandler(this.comboBoxHostname_Click);
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.AutoSize = true;
            this.numericUpDownPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownPort.Location = new System.Drawing.Point(294, 16);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.MaximumSize = new System.Drawing.Size(90, 0);
            this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(90, 22);
            this.numericUpDownPort.TabIndex = 1;
            this.numericUpDownPort.Value = new decimal(new int[] {
            20001,
            0,
            0,
            0});
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // labelHosts
            // 
            this.labelHosts.AutoSize = true;
            this.labelHosts.Location = new System.Drawing.Point(0, 0);
            this.labelHosts.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelHosts.Name = "labelHosts";
            this.labelHosts.Size = new System.Drawing.Size(85, 13);
            this.labelHosts.TabIndex = 4;
            this.labelHosts.Text = "Hostname or IP";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(291, 0);
            this.labelPort.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(72, 13);
            this.labelPort.TabIndex = 5;
            this.labelPort.Text = "Port Number";
            // 
            // comboBoxDatabases
            // 
            this.comboBoxDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatabases.FormattingEnabled = true;
            this.comboBoxDatabases.Location = new System.Drawing.Point(3, 83);
            this.comboBoxDatabases.MinimumSize = new System.Drawing.Size(200, 0);
            this.comboBoxDatabases.Name = "comboBoxDatabases";
            this.comboBoxDatabases.Size = new System.Drawing.Size(285, 21);
            this.comboBoxDatabases.TabIndex = 4;
            // 
            // labelDatabases
            // 
            this.labelDatabases.AutoSize = true;
            this.labelDatabases.Location = new System.Drawing.Point(0, 64);
            this.labelDatabases.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelDatabases.Name = "labelDatabases";
            this.labelDatabases.Size = new System.Drawing.Size(81, 13);
            this.labelDatabases.TabIndex = 7;
            this.labelDatabases.Text = "Database Path";
            // 
            // buttonQuery
            // 
            this.buttonQuery.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonQuery.AutoSize = true;
            this.buttonQuery.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonQuery.Location = new System.Drawing.Point(306, 80);
            this.buttonQuery.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Padding = new System.Windows.Forms.Padding(5, 1, 5, 1);
            this.buttonQuery.Size = new System.Drawing.Size(90, 27);
            this.buttonQuery.TabIndex = 3;
            this.buttonQuery.Text = "Query";
            this.buttonQuery.UseVisualStyleBackColor = true;
            this.buttonQuery.Click += new System.EventHandler(this.buttonQuery_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(0, 0);
            this.labelError.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelError.MinimumSize = new System.Drawing.Size(0, 23);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(380, 23);
            this.labelError.TabIndex = 9;
            this.labelError.Text = "Can\'t connect to server";
            this.labelError.Visible = false;
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAutoLogin.AutoSize = true;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.checkBoxAutoLogin, 2);
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(3, 113);
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(110, 17);
            this.checkBoxAutoLogin.TabIndex = 5;
            this.checkBoxAutoLogin.Text = "Automatic Login";
            this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelPictureBox, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(549, 226);
            this.tableLayoutPanelDialog.TabIndex = 11;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonLoginCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonLoginOK, 1, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(9, 142);
            this.tableLayoutPanelOkCancel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(531, 75);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelPictureBox
            // 
            this.tableLayoutPanelPictureBox.AutoSize = true;
            this.tableLayoutPanelPictureBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPictureBox.ColumnCount = 2;
            this.tableLayoutPanelPictureBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPictureBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPictureBox.Controls.Add(this.pictureBoxPhone, 0, 0);
            this.tableLayoutPanelPictureBox.Controls.Add(this.tableLayoutPanelInputControls, 1, 0);
            this.tableLayoutPanelPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPictureBox.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPictureBox.Name = "tableLayoutPanelPictureBox";
            this.tableLayoutPanelPictureBox.RowCount = 1;
            this.tableLayoutPanelPictureBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPictureBox.Size = new System.Drawing.Size(531, 133);
            this.tableLayoutPanelPictureBox.TabIndex = 1;
            // 
            // pictureBoxPhone
            // 
            this.pictureBoxPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBoxPhone.Image = DefaultResources.vendor_image_256x256;
            this.pictureBoxPhone.InitialImage = DefaultResources.vendor_image_256x256;
            this.pictureBoxPhone.Location = new System.Drawing.Point(0, 6);
            this.pictureBoxPhone.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.pictureBoxPhone.Name = "pictureBoxPhone";
            this.pictureBoxPhone.Size = new System.Drawing.Size(120, 120);
            this.pictureBoxPhone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPhone.TabIndex = 10;
            this.pictureBoxPhone.TabStop = false;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelPort, 1, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.buttonQuery, 1, 4);
            this.tableLayoutPanelInputControls.Controls.Add(this.checkBoxAutoLogin, 0, 5);
            this.tableLayoutPanelInputControls.Controls.Add(this.comboBoxDatabases, 0, 4);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelDatabases, 0, 3);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelHosts, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.comboBoxHostname, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.numericUpDownPort, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanelError, 0, 2);
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(132, 0);
            this.tableLayoutPanelInputControls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.RowCount = 6;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(399, 133);
            this.tableLayoutPanelInputControls.TabIndex = 11;
            // 
            // tableLayoutPanelError
            // 
            this.tableLayoutPanelError.AutoSize = true;
            this.tableLayoutPanelError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelError.ColumnCount = 2;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.tableLayoutPanelError, 2);
            this.tableLayoutPanelError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelError.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelError.Controls.Add(this.labelError, 0, 0);
            this.tableLayoutPanelError.Controls.Add(this.labelPlaceholder, 1, 0);
            this.tableLayoutPanelError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelError.Location = new System.Drawing.Point(0, 41);
            this.tableLayoutPanelError.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelError.Name = "tableLayoutPanelError";
            this.tableLayoutPanelError.RowCount = 1;
            this.tableLayoutPanelError.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelError.Size = new System.Drawing.Size(399, 23);
            this.tableLayoutPanelError.TabIndex = 8;
            // 
            // labelPlaceholder
            // 
            this.labelPlaceholder.AutoSize = true;
            this.labelPlaceholder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPlaceholder.Location = new System.Drawing.Point(386, 0);
            this.labelPlaceholder.MinimumSize = new System.Drawing.Size(0, 23);
            this.labelPlaceholder.Name = "labelPlaceholder";
            this.labelPlaceholder.Size = new System.Drawing.Size(10, 23);
            this.labelPlaceholder.TabIndex = 10;
            this.labelPlaceholder.Text = " ";
            // 
            // Login
            // 
            this.AcceptButton = this.buttonQuery;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonLoginCancel;
            this.ClientSize = new System.Drawing.Size(549, 226);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.HelpButton = true;
            this.Name = "Login";
            this.Opacity = 0.1;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "CallBrowser Login";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Login_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelPictureBox.ResumeLayout(false);
            this.tableLayoutPanelPictureBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhone)).EndInit();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.tableLayoutPanelError.ResumeLayout(false);
            this.tableLayoutPanelError.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
