using System.ComponentModel;
using System.Drawing;

namespace com.selraren
{
    partial class SpeechToTextConfigControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelSpeechAi = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyDiscard = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDiscard = new com.selraren.ThemedButton();
            this.buttonApply = new com.selraren.ThemedButton();
            this.groupBoxSpeechAiServer = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelSpeechAiServer = new System.Windows.Forms.TableLayoutPanel();
            this.labelSpeechAiHost = new System.Windows.Forms.Label();
            this.labelSpeechAiPort = new System.Windows.Forms.Label();
            this.checkBoxSpeechAiTls = new com.selraren.ThemedCheckBox();
            this.checkBoxSpeechAiStrictCertificateCheck = new com.selraren.ThemedCheckBox();
            this.labelSpeechAiApiKey = new System.Windows.Forms.Label();
            this.textBoxSpeechAiHost = new System.Windows.Forms.TextBox();
            this.numericUpDownSpeechAiPort = new System.Windows.Forms.NumericUpDown();
            this.textBoxSpeechAiApiKey = new System.Windows.Forms.TextBox();
            this.buttonCheckConnection = new com.selraren.ThemedButton();
            this.groupBoxSpeechToTextParameters = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelSpeechToTextParameters = new System.Windows.Forms.TableLayoutPanel();
            this.labelSpeechToTextLanguage = new System.Windows.Forms.Label();
            this.labelSpeechToTextLimit = new System.Windows.Forms.Label();
            this.checkBoxSpeechToTextSummary = new com.selraren.ThemedCheckBox();
            this.comboBoxSpeechToTextLanguage = new com.selraren.ThemedComboBox();
            this.numericUpDownSpeechToTextLimit = new System.Windows.Forms.NumericUpDown();
            this.groupBoxLicenseInfo = new com.selraren.ThemedGroupBox();
            this.speechToTextLicenseInfoControl = new com.selraren.SpeechToTextLicenseInfoControl();
            this.tableLayoutPanelSpeechAi.SuspendLayout();
            this.tableLayoutPanelApplyDiscard.SuspendLayout();
            this.groupBoxSpeechAiServer.SuspendLayout();
            this.tableLayoutPanelSpeechAiServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeechAiPort)).BeginInit();
            this.groupBoxSpeechToTextParameters.SuspendLayout();
            this.tableLayoutPanelSpeechToTextParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeechToTextLimit)).BeginInit();
            this.groupBoxLicenseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSpeechAi
            // 
            this.tableLayoutPanelSpeechAi.AutoSize = true;
            this.tableLayoutPanelSpeechAi.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSpeechAi.ColumnCount = 1;
            this.tableLayoutPanelSpeechAi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpeechAi.Controls.Add(this.tableLayoutPanelApplyDiscard, 0, 2);
            this.tableLayoutPanelSpeechAi.Controls.Add(this.groupBoxSpeechAiServer, 0, 0);
            this.tableLayoutPanelSpeechAi.Controls.Add(this.groupBoxSpeechToTextParameters, 0, 1);
            this.tableLayoutPanelSpeechAi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpeechAi.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelSpeechAi.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSpeechAi.Name = "tableLayoutPanelSpeechAi";
            this.tableLayoutPanelSpeechAi.Padding = new System.Windows.Forms.Padding(12);
            this.tableLayoutPanelSpeechAi.RowCount = 3;
            this.tableLayoutPanelSpeechAi.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAi.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAi.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAi.Size = new System.Drawing.Size(424, 447);
            this.tableLayoutPanelSpeechAi.TabIndex = 1;
            // 
            // tableLayoutPanelApplyDiscard
            // 
            this.tableLayoutPanelApplyDiscard.AutoSize = true;
            this.tableLayoutPanelApplyDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyDiscard.ColumnCount = 3;
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonDiscard, 2, 0);
            this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelApplyDiscard.Location = new System.Drawing.Point(15, 387);
            this.tableLayoutPanelApplyDiscard.Name = "tableLayoutPanelApplyDiscard";
            this.tableLayoutPanelApplyDiscard.RowCount = 1;
            this.tableLayoutPanelApplyDiscard.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyDiscard.Size = new System.Drawing.Size(394, 45);
            this.tableLayoutPanelApplyDiscard.TabIndex = 5;
            // 
            // buttonDiscard
            // 
            this.buttonDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDiscard.AutoSize = true;
            this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDiscard.Image = null;
            this.buttonDiscard.Location = new System.Drawing.Point(301, 15);
            this.buttonDiscard.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDiscard.Name = "buttonDiscard";
            this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
            this.buttonDiscard.TabIndex = 2;
            this.buttonDiscard.Text = "Discard";
            this.buttonDiscard.UseVisualStyleBackColor = true;
            this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Image = null;
            this.buttonApply.Location = new System.Drawing.Point(205, 15);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // groupBoxSpeechAiServer
            // 
            this.groupBoxSpeechAiServer.AutoSize = true;
            this.groupBoxSpeechAiServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSpeechAiServer.Controls.Add(this.tableLayoutPanelSpeechAiServer);
            this.groupBoxSpeechAiServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSpeechAiServer.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxSpeechAiServer.Location = new System.Drawing.Point(15, 15);
            this.groupBoxSpeechAiServer.Name = "groupBoxSpeechAiServer";
            this.groupBoxSpeechAiServer.Size = new System.Drawing.Size(394, 261);
            this.groupBoxSpeechAiServer.TabIndex = 0;
            this.groupBoxSpeechAiServer.TabStop = false;
            this.groupBoxSpeechAiServer.Text = "Speech AI Server";
            // 
            // tableLayoutPanelSpeechAiServer
            // 
            this.tableLayoutPanelSpeechAiServer.AutoSize = true;
            this.tableLayoutPanelSpeechAiServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSpeechAiServer.ColumnCount = 2;
            this.tableLayoutPanelSpeechAiServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpeechAiServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.labelSpeechAiHost, 0, 0);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.labelSpeechAiPort, 0, 1);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.checkBoxSpeechAiTls, 1, 2);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.checkBoxSpeechAiStrictCertificateCheck, 1, 3);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.labelSpeechAiApiKey, 0, 4);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.textBoxSpeechAiHost, 1, 0);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.numericUpDownSpeechAiPort, 1, 1);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.textBoxSpeechAiApiKey, 1, 4);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.buttonCheckConnection, 1, 5);
            this.tableLayoutPanelSpeechAiServer.Controls.Add(this.groupBoxLicenseInfo, 0, 6);
            this.tableLayoutPanelSpeechAiServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpeechAiServer.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelSpeechAiServer.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelSpeechAiServer.Name = "tableLayoutPanelSpeechAiServer";
            this.tableLayoutPanelSpeechAiServer.RowCount = 7;
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechAiServer.Size = new System.Drawing.Size(388, 240);
            this.tableLayoutPanelSpeechAiServer.TabIndex = 0;
            // 
            // labelSpeechAiHost
            // 
            this.labelSpeechAiHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeechAiHost.AutoSize = true;
            this.labelSpeechAiHost.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSpeechAiHost.Location = new System.Drawing.Point(3, 7);
            this.labelSpeechAiHost.Name = "labelSpeechAiHost";
            this.labelSpeechAiHost.Size = new System.Drawing.Size(43, 13);
            this.labelSpeechAiHost.TabIndex = 0;
            this.labelSpeechAiHost.Text = "Host";
            this.labelSpeechAiHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSpeechAiPort
            // 
            this.labelSpeechAiPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeechAiPort.AutoSize = true;
            this.labelSpeechAiPort.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSpeechAiPort.Location = new System.Drawing.Point(3, 35);
            this.labelSpeechAiPort.Name = "labelSpeechAiPort";
            this.labelSpeechAiPort.Size = new System.Drawing.Size(43, 13);
            this.labelSpeechAiPort.TabIndex = 1;
            this.labelSpeechAiPort.Text = "Port";
            this.labelSpeechAiPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxSpeechAiTls
            // 
            this.checkBoxSpeechAiTls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSpeechAiTls.AutoSize = true;
            this.checkBoxSpeechAiTls.Checked = true;
            this.checkBoxSpeechAiTls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpeechAiTls.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSpeechAiTls.Image = null;
            this.checkBoxSpeechAiTls.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSpeechAiTls.Location = new System.Drawing.Point(52, 59);
            this.checkBoxSpeechAiTls.Name = "checkBoxSpeechAiTls";
            this.checkBoxSpeechAiTls.Size = new System.Drawing.Size(333, 17);
            this.checkBoxSpeechAiTls.TabIndex = 2;
            this.checkBoxSpeechAiTls.Text = "TLS";
            this.checkBoxSpeechAiTls.UseVisualStyleBackColor = true;
            this.checkBoxSpeechAiTls.CheckedChanged += new System.EventHandler(this.checkBoxSpeechAiTls_CheckedChanged);
            // 
            // checkBoxSpeechAiStrictCertificateCheck
            // 
            this.checkBoxSpeechAiStrictCertificateCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSpeechAiStrictCertificateCheck.AutoSize = true;
            this.checkBoxSpeechAiStrictCertificateCheck.Checked = true;
            this.checkBoxSpeechAiStrictCertificateCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpeechAiStrictCertificateCheck.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSpeechAiStrictCertificateCheck.Image = null;
            this.checkBoxSpeechAiStrictCertificateCheck.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSpeechAiStrictCertificateCheck.Location = new System.Drawing.Point(52, 82);
            this.checkBoxSpeechAiStrictCertificateCheck.Name = "checkBoxSpeechAiStrictCertificateCheck";
            this.checkBoxSpeechAiStrictCertificateCheck.Size = new System.Drawing.Size(333, 17);
            this.checkBoxSpeechAiStrictCertificateCheck.TabIndex = 3;
            this.checkBoxSpeechAiStrictCertificateCheck.Text = "Strict Certificate Check";
            this.checkBoxSpeechAiStrictCertificateCheck.UseVisualStyleBackColor = true;
            this.checkBoxSpeechAiStrictCertificateCheck.CheckedChanged += new System.EventHandler(this.checkBoxSpeechAiStrictCertificateCheck_CheckedChanged);
            // 
            // labelSpeechAiApiKey
            // 
            this.labelSpeechAiApiKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeechAiApiKey.AutoSize = true;
            this.labelSpeechAiApiKey.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSpeechAiApiKey.Location = new System.Drawing.Point(3, 109);
            this.labelSpeechAiApiKey.Name = "labelSpeechAiApiKey";
            this.labelSpeechAiApiKey.Size = new System.Drawing.Size(43, 13);
            this.labelSpeechAiApiKey.TabIndex = 4;
            this.labelSpeechAiApiKey.Text = "API Key";
            this.labelSpeechAiApiKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSpeechAiHost
            // 
            this.textBoxSpeechAiHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSpeechAiHost.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxSpeechAiHost.Location = new System.Drawing.Point(52, 3);
            this.textBoxSpeechAiHost.Name = "textBoxSpeechAiHost";
            this.textBoxSpeechAiHost.Size = new System.Drawing.Size(333, 22);
            this.textBoxSpeechAiHost.TabIndex = 5;
            this.textBoxSpeechAiHost.TextChanged += new System.EventHandler(this.textBoxSpeechAiHost_TextChanged);
            // 
            // numericUpDownSpeechAiPort
            // 
            this.numericUpDownSpeechAiPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownSpeechAiPort.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.numericUpDownSpeechAiPort.Location = new System.Drawing.Point(52, 31);
            this.numericUpDownSpeechAiPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSpeechAiPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpeechAiPort.Name = "numericUpDownSpeechAiPort";
            this.numericUpDownSpeechAiPort.Size = new System.Drawing.Size(333, 22);
            this.numericUpDownSpeechAiPort.TabIndex = 6;
            this.numericUpDownSpeechAiPort.Value = new decimal(new int[] {
            3214,
            0,
            0,
            0});
            this.numericUpDownSpeechAiPort.ValueChanged += new System.EventHandler(this.numericUpDownSpeechAiPort_ValueChanged);
            // 
            // textBoxSpeechAiApiKey
            // 
            this.textBoxSpeechAiApiKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSpeechAiApiKey.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxSpeechAiApiKey.Location = new System.Drawing.Point(52, 105);
            this.textBoxSpeechAiApiKey.Name = "textBoxSpeechAiApiKey";
            this.textBoxSpeechAiApiKey.Size = new System.Drawing.Size(333, 22);
            this.textBoxSpeechAiApiKey.TabIndex = 7;
            this.textBoxSpeechAiApiKey.TextChanged += new System.EventHandler(this.textBoxSpeechAiApiKey_TextChanged);
            // 
            // buttonCheckConnection
            // 
            this.buttonCheckConnection.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCheckConnection.AutoSize = true;
            this.buttonCheckConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCheckConnection.Image = null;
            this.buttonCheckConnection.Location = new System.Drawing.Point(276, 133);
            this.buttonCheckConnection.MinimumSize = new System.Drawing.Size(0, 27);
            this.buttonCheckConnection.Name = "buttonCheckConnection";
            this.buttonCheckConnection.Size = new System.Drawing.Size(109, 27);
            this.buttonCheckConnection.TabIndex = 8;
            this.buttonCheckConnection.Text = "Check connection";
            this.buttonCheckConnection.UseVisualStyleBackColor = true;
            this.buttonCheckConnection.Click += new System.EventHandler(this.buttonCheckConnection_Click);
            // 
            // groupBoxSpeechToTextParameters
            // 
            this.groupBoxSpeechToTextParameters.AutoSize = true;
            this.groupBoxSpeechToTextParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSpeechToTextParameters.Controls.Add(this.tableLayoutPanelSpeechToTextParameters);
            this.groupBoxSpeechToTextParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSpeechToTextParameters.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxSpeechToTextParameters.Location = new System.Drawing.Point(15, 282);
            this.groupBoxSpeechToTextParameters.Name = "groupBoxSpeechToTextParameters";
            this.groupBoxSpeechToTextParameters.Size = new System.Drawing.Size(394, 99);
            this.groupBoxSpeechToTextParameters.TabIndex = 1;
            this.groupBoxSpeechToTextParameters.TabStop = false;
            this.groupBoxSpeechToTextParameters.Text = "Speech-To-Text Parameters";
            // 
            // tableLayoutPanelSpeechToTextParameters
            // 
            this.tableLayoutPanelSpeechToTextParameters.AutoSize = true;
            this.tableLayoutPanelSpeechToTextParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSpeechToTextParameters.ColumnCount = 2;
            this.tableLayoutPanelSpeechToTextParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpeechToTextParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpeechToTextParameters.Controls.Add(this.labelSpeechToTextLanguage, 0, 0);
            this.tableLayoutPanelSpeechToTextParameters.Controls.Add(this.labelSpeechToTextLimit, 0, 1);
            this.tableLayoutPanelSpeechToTextParameters.Controls.Add(this.checkBoxSpeechToTextSummary, 1, 2);
            this.tableLayoutPanelSpeechToTextParameters.Controls.Add(this.comboBoxSpeechToTextLanguage, 1, 0);
            this.tableLayoutPanelSpeechToTextParameters.Controls.Add(this.numericUpDownSpeechToTextLimit, 1, 1);
            this.tableLayoutPanelSpeechToTextParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpeechToTextParameters.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelSpeechToTextParameters.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelSpeechToTextParameters.Name = "tableLayoutPanelSpeechToTextParameters";
            this.tableLayoutPanelSpeechToTextParameters.RowCount = 3;
            this.tableLayoutPanelSpeechToTextParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechToTextParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechToTextParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpeechToTextParameters.Size = new System.Drawing.Size(388, 78);
            this.tableLayoutPanelSpeechToTextParameters.TabIndex = 0;
            // 
            // labelSpeechToTextLanguage
            // 
            this.labelSpeechToTextLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeechToTextLanguage.AutoSize = true;
            this.labelSpeechToTextLanguage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSpeechToTextLanguage.Location = new System.Drawing.Point(3, 7);
            this.labelSpeechToTextLanguage.Name = "labelSpeechToTextLanguage";
            this.labelSpeechToTextLanguage.Size = new System.Drawing.Size(76, 13);
            this.labelSpeechToTextLanguage.TabIndex = 0;
            this.labelSpeechToTextLanguage.Text = "Language";
            this.labelSpeechToTextLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSpeechToTextLimit
            // 
            this.labelSpeechToTextLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeechToTextLimit.AutoSize = true;
            this.labelSpeechToTextLimit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSpeechToTextLimit.Location = new System.Drawing.Point(3, 34);
            this.labelSpeechToTextLimit.Name = "labelSpeechToTextLimit";
            this.labelSpeechToTextLimit.Size = new System.Drawing.Size(76, 13);
            this.labelSpeechToTextLimit.TabIndex = 1;
            this.labelSpeechToTextLimit.Text = "max. Seconds";
            this.labelSpeechToTextLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxSpeechToTextSummary
            // 
            this.checkBoxSpeechToTextSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSpeechToTextSummary.AutoSize = true;
            this.checkBoxSpeechToTextSummary.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSpeechToTextSummary.Image = null;
            this.checkBoxSpeechToTextSummary.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSpeechToTextSummary.Location = new System.Drawing.Point(85, 58);
            this.checkBoxSpeechToTextSummary.Name = "checkBoxSpeechToTextSummary";
            this.checkBoxSpeechToTextSummary.Size = new System.Drawing.Size(300, 17);
            this.checkBoxSpeechToTextSummary.TabIndex = 2;
            this.checkBoxSpeechToTextSummary.Text = "Generate Summary";
            this.checkBoxSpeechToTextSummary.UseVisualStyleBackColor = true;
            this.checkBoxSpeechToTextSummary.Visible = false;
            this.checkBoxSpeechToTextSummary.CheckedChanged += new System.EventHandler(this.checkBoxSpeechToTextSummary_CheckedChanged);
            // 
            // comboBoxSpeechToTextLanguage
            // 
            this.comboBoxSpeechToTextLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSpeechToTextLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeechToTextLanguage.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.comboBoxSpeechToTextLanguage.FormattingEnabled = true;
            this.comboBoxSpeechToTextLanguage.Location = new System.Drawing.Point(85, 3);
            this.comboBoxSpeechToTextLanguage.Name = "comboBoxSpeechToTextLanguage";
            this.comboBoxSpeechToTextLanguage.Size = new System.Drawing.Size(300, 21);
            this.comboBoxSpeechToTextLanguage.TabIndex = 3;
            this.comboBoxSpeechToTextLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpeechToTextLanguage_SelectedIndexChanged);
            // 
            // numericUpDownSpeechToTextLimit
            // 
            this.numericUpDownSpeechToTextLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownSpeechToTextLimit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.numericUpDownSpeechToTextLimit.Location = new System.Drawing.Point(85, 30);
            this.numericUpDownSpeechToTextLimit.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDownSpeechToTextLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpeechToTextLimit.Name = "numericUpDownSpeechToTextLimit";
            this.numericUpDownSpeechToTextLimit.Size = new System.Drawing.Size(300, 22);
            this.numericUpDownSpeechToTextLimit.TabIndex = 4;
            this.numericUpDownSpeechToTextLimit.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDownSpeechToTextLimit.ValueChanged += new System.EventHandler(this.numericUpDownSpeechToTextLimit_ValueChanged);
            // 
            // groupBoxLicenseInfo
            // 
            this.groupBoxLicenseInfo.AutoSize = true;
            this.groupBoxLicenseInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSpeechAiServer.SetColumnSpan(this.groupBoxLicenseInfo, 2);
            this.groupBoxLicenseInfo.Controls.Add(this.speechToTextLicenseInfoControl);
            this.groupBoxLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLicenseInfo.Enabled = false;
            this.groupBoxLicenseInfo.Location = new System.Drawing.Point(3, 166);
            this.groupBoxLicenseInfo.Name = "groupBoxLicenseInfo";
            this.groupBoxLicenseInfo.Size = new System.Drawing.Size(382, 71);
            this.groupBoxLicenseInfo.TabIndex = 9;
            this.groupBoxLicenseInfo.TabStop = false;
            this.groupBoxLicenseInfo.Text = "License Information";
            // 
            // speechToTextLicenseInfoControl
            // 
            this.speechToTextLicenseInfoControl.AutoSize = true;
            this.speechToTextLicenseInfoControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.speechToTextLicenseInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speechToTextLicenseInfoControl.Location = new System.Drawing.Point(3, 18);
            this.speechToTextLicenseInfoControl.Name = "speechToTextLicenseInfoControl";
            this.speechToTextLicenseInfoControl.Size = new System.Drawing.Size(376, 50);
            this.speechToTextLicenseInfoControl.TabIndex = 0;
            // 
            // SpeechToTextConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelSpeechAi);
            this.Name = "SpeechToTextConfigControl";
            this.Size = new System.Drawing.Size(424, 447);
            this.tableLayoutPanelSpeechAi.ResumeLayout(false);
            this.tableLayoutPanelSpeechAi.PerformLayout();
            this.tableLayoutPanelApplyDiscard.ResumeLayout(false);
            this.tableLayoutPanelApplyDiscard.PerformLayout();
            this.groupBoxSpeechAiServer.ResumeLayout(false);
            this.groupBoxSpeechAiServer.PerformLayout();
            this.tableLayoutPanelSpeechAiServer.ResumeLayout(false);
            this.tableLayoutPanelSpeechAiServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeechAiPort)).EndInit();
            this.groupBoxSpeechToTextParameters.ResumeLayout(false);
            this.groupBoxSpeechToTextParameters.PerformLayout();
            this.tableLayoutPanelSpeechToTextParameters.ResumeLayout(false);
            this.tableLayoutPanelSpeechToTextParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeechToTextLimit)).EndInit();
            this.groupBoxLicenseInfo.ResumeLayout(false);
            this.groupBoxLicenseInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpeechAi;
        private com.selraren.ThemedGroupBox groupBoxSpeechAiServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpeechAiServer;
        private System.Windows.Forms.Label labelSpeechAiHost;
        private System.Windows.Forms.Label labelSpeechAiPort;
        private com.selraren.ThemedCheckBox checkBoxSpeechAiTls;
        private com.selraren.ThemedCheckBox checkBoxSpeechAiStrictCertificateCheck;
        private System.Windows.Forms.Label labelSpeechAiApiKey;
        private System.Windows.Forms.TextBox textBoxSpeechAiHost;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeechAiPort;
        private System.Windows.Forms.TextBox textBoxSpeechAiApiKey;
        private com.selraren.ThemedGroupBox groupBoxSpeechToTextParameters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpeechToTextParameters;
        private System.Windows.Forms.Label labelSpeechToTextLanguage;
        private System.Windows.Forms.Label labelSpeechToTextLimit;
        private com.selraren.ThemedCheckBox checkBoxSpeechToTextSummary;
        private com.selraren.ThemedComboBox comboBoxSpeechToTextLanguage;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeechToTextLimit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyDiscard;
        private ThemedButton buttonDiscard;
        private ThemedButton buttonApply;
        private ThemedButton buttonCheckConnection;
        private ThemedGroupBox groupBoxLicenseInfo;
        private SpeechToTextLicenseInfoControl speechToTextLicenseInfoControl;
    }
}
