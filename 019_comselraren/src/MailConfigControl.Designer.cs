using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren {
	partial class MailConfigControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//* controls ******************************************************************************

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;

		private ThemedGroupBox groupBoxServer;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMailServer;
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.NumericUpDown numericUpDownPort;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServer;
		private ThemedButton buttonNoRelay;
		private System.Windows.Forms.TextBox textBoxServer;
		private ThemedGroupBox groupBoxErrorReport;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelErrorReport;
		private System.Windows.Forms.Label labelAdminAddress;
		private System.Windows.Forms.Label labelMinInterval;
		private System.Windows.Forms.DateTimePicker dateTimePickerMinInterval;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMailAddress;
		private System.Windows.Forms.TextBox textBoxAdminAddress;
		private ThemedButton buttonBrowseAdminAddress;
		private ThemedButton buttonDeleteAdminAddress;

		private ThemedGroupBox groupBoxContent;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
		private System.Windows.Forms.Label labelSender;
		private System.Windows.Forms.Label labelSubject;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMessageLabel;
		private System.Windows.Forms.Label labelMsg;
		private System.Windows.Forms.LinkLabel linkLabelMessage;
		private System.Windows.Forms.TextBox textBoxMsg;
		private System.Windows.Forms.TextBox textBoxSubject;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSender;
		private System.Windows.Forms.TextBox textBoxSender;
		private ThemedButton buttonBrowseSender;
		private ThemedButton buttonDeleteSender;

		private ThemedGroupBox groupBoxSecurity;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSecurity;
		private System.Windows.Forms.Label labelTLS;
		private System.Windows.Forms.TextBox textBoxUser;
		private System.Windows.Forms.TextBox textBoxPassword;
		private ThemedComboBox comboBoxTLS;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelUser;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyDiscard;
		private ThemedButton buttonTest;
		private ThemedButton buttonDiscard;
		private ThemedButton buttonApply;
		private System.Windows.Forms.ToolTip toolTipPlaceholder;

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxServer = new ThemedGroupBox();
			this.tableLayoutPanelMailServer = new System.Windows.Forms.TableLayoutPanel();
			this.labelServer = new System.Windows.Forms.Label();
			this.labelPort = new System.Windows.Forms.Label();
			this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
			this.tableLayoutPanelServer = new System.Windows.Forms.TableLayoutPanel();
			this.buttonNoRelay = new ThemedButton();
			this.textBoxServer = new System.Windows.Forms.TextBox();
			this.groupBoxErrorReport = new ThemedGroupBox();
			this.tableLayoutPanelErrorReport = new System.Windows.Forms.TableLayoutPanel();
			this.labelAdminAddress = new System.Windows.Forms.Label();
			this.labelMinInterval = new System.Windows.Forms.Label();
			this.dateTimePickerMinInterval = new System.Windows.Forms.DateTimePicker();
			this.tableLayoutPanelMailAddress = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxAdminAddress = new System.Windows.Forms.TextBox();
			this.buttonBrowseAdminAddress = new ThemedButton();
			this.buttonDeleteAdminAddress = new ThemedButton();
			this.groupBoxContent = new ThemedGroupBox();
			this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
			this.labelSender = new System.Windows.Forms.Label();
			this.labelSubject = new System.Windows.Forms.Label();
			this.tableLayoutPanelMessageLabel = new System.Windows.Forms.TableLayoutPanel();
			this.labelMsg = new System.Windows.Forms.Label();
			this.linkLabelMessage = new System.Windows.Forms.LinkLabel();
			this.textBoxMsg = new System.Windows.Forms.TextBox();
			this.textBoxSubject = new System.Windows.Forms.TextBox();
			this.tableLayoutPanelSender = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxSender = new System.Windows.Forms.TextBox();
			this.buttonBrowseSender = new ThemedButton();
			this.buttonDeleteSender = new ThemedButton();
			this.groupBoxSecurity = new ThemedGroupBox();
			this.tableLayoutPanelSecurity = new System.Windows.Forms.TableLayoutPanel();
			this.labelTLS = new System.Windows.Forms.Label();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.comboBoxTLS = new ThemedComboBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelUser = new System.Windows.Forms.Label();
			this.tableLayoutPanelApplyDiscard = new System.Windows.Forms.TableLayoutPanel();
			this.buttonTest = new ThemedButton();
			this.buttonDiscard = new ThemedButton();
			this.buttonApply = new ThemedButton();
			this.toolTipPlaceholder = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanelDialog.SuspendLayout();
			this.groupBoxServer.SuspendLayout();
			this.tableLayoutPanelMailServer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
			this.tableLayoutPanelServer.SuspendLayout();
			this.groupBoxErrorReport.SuspendLayout();
			this.tableLayoutPanelErrorReport.SuspendLayout();
			this.tableLayoutPanelMailAddress.SuspendLayout();
			this.groupBoxContent.SuspendLayout();
			this.tableLayoutPanelContent.SuspendLayout();
			this.tableLayoutPanelMessageLabel.SuspendLayout();
			this.tableLayoutPanelSender.SuspendLayout();
			this.groupBoxSecurity.SuspendLayout();
			this.tableLayoutPanelSecurity.SuspendLayout();
			this.tableLayoutPanelApplyDiscard.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxServer, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxErrorReport, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxContent, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxSecurity, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyDiscard, 0, 4);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
			this.tableLayoutPanelDialog.RowCount = 5;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(506, 523);
			this.tableLayoutPanelDialog.TabIndex = 1;
			// 
			// groupBoxServer
			// 
			this.groupBoxServer.AutoSize = true;
			this.groupBoxServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxServer.Controls.Add(this.tableLayoutPanelMailServer);
			this.groupBoxServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxServer.Location = new System.Drawing.Point(15, 15);
			this.groupBoxServer.Name = "groupBoxServer";
			this.groupBoxServer.Size = new System.Drawing.Size(476, 78);
			this.groupBoxServer.TabIndex = 0;
			this.groupBoxServer.TabStop = false;
			this.groupBoxServer.Text = "Mail Server";
			// 
			// tableLayoutPanelMailServer
			// 
			this.tableLayoutPanelMailServer.AutoSize = true;
			this.tableLayoutPanelMailServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMailServer.ColumnCount = 2;
			this.tableLayoutPanelMailServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMailServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMailServer.Controls.Add(this.labelServer, 0, 0);
			this.tableLayoutPanelMailServer.Controls.Add(this.labelPort, 0, 1);
			this.tableLayoutPanelMailServer.Controls.Add(this.numericUpDownPort, 1, 1);
			this.tableLayoutPanelMailServer.Controls.Add(this.tableLayoutPanelServer, 1, 0);
			this.tableLayoutPanelMailServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMailServer.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelMailServer.Name = "tableLayoutPanelMailServer";
			this.tableLayoutPanelMailServer.RowCount = 2;
			this.tableLayoutPanelMailServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMailServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMailServer.Size = new System.Drawing.Size(470, 59);
			this.tableLayoutPanelMailServer.TabIndex = 0;
			// 
			// labelServer
			// 
			this.labelServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelServer.Location = new System.Drawing.Point(3, 5);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(118, 22);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "Server";
			this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPort
			// 
			this.labelPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPort.Location = new System.Drawing.Point(3, 35);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(118, 22);
			this.labelPort.TabIndex = 2;
			this.labelPort.Text = "Port";
			this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDownPort
			// 
			this.numericUpDownPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.numericUpDownPort.Location = new System.Drawing.Point(127, 36);
			this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPort.Name = "numericUpDownPort";
			this.numericUpDownPort.Size = new System.Drawing.Size(73, 20);
			this.numericUpDownPort.TabIndex = 3;
			this.numericUpDownPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
			// 
			// tableLayoutPanelServer
			// 
			this.tableLayoutPanelServer.AutoSize = true;
			this.tableLayoutPanelServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelServer.ColumnCount = 2;
			this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelServer.Controls.Add(this.buttonNoRelay, 1, 0);
			this.tableLayoutPanelServer.Controls.Add(this.textBoxServer, 0, 0);
			this.tableLayoutPanelServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelServer.Location = new System.Drawing.Point(124, 0);
			this.tableLayoutPanelServer.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelServer.Name = "tableLayoutPanelServer";
			this.tableLayoutPanelServer.RowCount = 1;
			this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelServer.Size = new System.Drawing.Size(346, 33);
			this.tableLayoutPanelServer.TabIndex = 1;
			// 
			// buttonNoRelay
			// 
			this.buttonNoRelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNoRelay.AutoSize = true;
			this.buttonNoRelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonNoRelay.Image = null;
			this.buttonNoRelay.Location = new System.Drawing.Point(253, 3);
			this.buttonNoRelay.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonNoRelay.Name = "buttonNoRelay";
			this.buttonNoRelay.Size = new System.Drawing.Size(90, 27);
			this.buttonNoRelay.TabIndex = 1;
			this.buttonNoRelay.Text = "No Relay";
			this.buttonNoRelay.UseVisualStyleBackColor = true;
			this.buttonNoRelay.Click += new System.EventHandler(this.buttonNoRelay_Click);
			// 
			// textBoxServer
			// 
			this.textBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxServer.Location = new System.Drawing.Point(3, 6);
			this.textBoxServer.Name = "textBoxServer";
			this.textBoxServer.Size = new System.Drawing.Size(244, 20);
			this.textBoxServer.TabIndex = 0;
			this.textBoxServer.TextChanged += new System.EventHandler(this.textBoxServer_TextChanged);
			// 
			// groupBoxErrorReport
			// 
			this.groupBoxErrorReport.AutoSize = true;
			this.groupBoxErrorReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxErrorReport.Controls.Add(this.tableLayoutPanelErrorReport);
			this.groupBoxErrorReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxErrorReport.Location = new System.Drawing.Point(15, 203);
			this.groupBoxErrorReport.Name = "groupBoxErrorReport";
			this.groupBoxErrorReport.Size = new System.Drawing.Size(476, 78);
			this.groupBoxErrorReport.TabIndex = 2;
			this.groupBoxErrorReport.TabStop = false;
			this.groupBoxErrorReport.Text = "Error Report Parameters";
			// 
			// tableLayoutPanelErrorReport
			// 
			this.tableLayoutPanelErrorReport.AutoSize = true;
			this.tableLayoutPanelErrorReport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelErrorReport.ColumnCount = 2;
			this.tableLayoutPanelErrorReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelErrorReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelErrorReport.Controls.Add(this.labelAdminAddress, 0, 0);
			this.tableLayoutPanelErrorReport.Controls.Add(this.labelMinInterval, 0, 1);
			this.tableLayoutPanelErrorReport.Controls.Add(this.dateTimePickerMinInterval, 1, 1);
			this.tableLayoutPanelErrorReport.Controls.Add(this.tableLayoutPanelMailAddress, 1, 0);
			this.tableLayoutPanelErrorReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelErrorReport.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelErrorReport.Name = "tableLayoutPanelErrorReport";
			this.tableLayoutPanelErrorReport.RowCount = 2;
			this.tableLayoutPanelErrorReport.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelErrorReport.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelErrorReport.Size = new System.Drawing.Size(470, 59);
			this.tableLayoutPanelErrorReport.TabIndex = 0;
			// 
			// labelAdminAddress
			// 
			this.labelAdminAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelAdminAddress.Location = new System.Drawing.Point(3, 5);
			this.labelAdminAddress.Name = "labelAdminAddress";
			this.labelAdminAddress.Size = new System.Drawing.Size(118, 22);
			this.labelAdminAddress.TabIndex = 0;
			this.labelAdminAddress.Text = "Mail Address";
			this.labelAdminAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMinInterval
			// 
			this.labelMinInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMinInterval.Location = new System.Drawing.Point(3, 35);
			this.labelMinInterval.Name = "labelMinInterval";
			this.labelMinInterval.Size = new System.Drawing.Size(118, 22);
			this.labelMinInterval.TabIndex = 2;
			this.labelMinInterval.Text = "Min. Report Interval";
			this.labelMinInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePickerMinInterval
			// 
			this.dateTimePickerMinInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.dateTimePickerMinInterval.CustomFormat = "HH:mm";
			this.dateTimePickerMinInterval.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerMinInterval.Location = new System.Drawing.Point(127, 36);
			this.dateTimePickerMinInterval.MaxDate = new System.DateTime(1753, 1, 2, 0, 0, 0, 0);
			this.dateTimePickerMinInterval.Name = "dateTimePickerMinInterval";
			this.dateTimePickerMinInterval.ShowUpDown = true;
			this.dateTimePickerMinInterval.Size = new System.Drawing.Size(73, 20);
			this.dateTimePickerMinInterval.TabIndex = 3;
			this.dateTimePickerMinInterval.Value = new System.DateTime(1753, 1, 1, 1, 0, 0, 0);
			this.dateTimePickerMinInterval.ValueChanged += new System.EventHandler(this.dateTimePickerMinInterval_ValueChanged);
			// 
			// tableLayoutPanelMailAddress
			// 
			this.tableLayoutPanelMailAddress.AutoSize = true;
			this.tableLayoutPanelMailAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMailAddress.ColumnCount = 3;
			this.tableLayoutPanelMailAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMailAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMailAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMailAddress.Controls.Add(this.textBoxAdminAddress, 0, 0);
			this.tableLayoutPanelMailAddress.Controls.Add(this.buttonBrowseAdminAddress, 2, 0);
			this.tableLayoutPanelMailAddress.Controls.Add(this.buttonDeleteAdminAddress, 1, 0);
			this.tableLayoutPanelMailAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMailAddress.Location = new System.Drawing.Point(124, 0);
			this.tableLayoutPanelMailAddress.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMailAddress.Name = "tableLayoutPanelMailAddress";
			this.tableLayoutPanelMailAddress.RowCount = 1;
			this.tableLayoutPanelMailAddress.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMailAddress.Size = new System.Drawing.Size(346, 33);
			this.tableLayoutPanelMailAddress.TabIndex = 1;
			// 
			// textBoxAdminAddress
			// 
			this.textBoxAdminAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAdminAddress.Location = new System.Drawing.Point(3, 6);
			this.textBoxAdminAddress.Name = "textBoxAdminAddress";
			this.textBoxAdminAddress.Size = new System.Drawing.Size(274, 20);
			this.textBoxAdminAddress.TabIndex = 0;
			this.textBoxAdminAddress.TextChanged += new System.EventHandler(this.textBoxAdminAddress_TextChanged);
			// 
			// buttonBrowseAdminAddress
			// 
			this.buttonBrowseAdminAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseAdminAddress.AutoSize = true;
			this.buttonBrowseAdminAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonBrowseAdminAddress.Image = null;
			this.buttonBrowseAdminAddress.Location = new System.Drawing.Point(316, 3);
			this.buttonBrowseAdminAddress.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonBrowseAdminAddress.Name = "buttonBrowseAdminAddress";
			this.buttonBrowseAdminAddress.Size = new System.Drawing.Size(27, 27);
			this.buttonBrowseAdminAddress.TabIndex = 2;
			this.buttonBrowseAdminAddress.Text = "...";
			this.buttonBrowseAdminAddress.UseVisualStyleBackColor = true;
			this.buttonBrowseAdminAddress.Click += new System.EventHandler(this.buttonBrowseAdminAddress_Click);
			// 
			// buttonDeleteAdminAddress
			// 
			this.buttonDeleteAdminAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDeleteAdminAddress.AutoSize = true;
			this.buttonDeleteAdminAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDeleteAdminAddress.Image = null;
			this.buttonDeleteAdminAddress.Location = new System.Drawing.Point(283, 3);
			this.buttonDeleteAdminAddress.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonDeleteAdminAddress.Name = "buttonDeleteAdminAddress";
			this.buttonDeleteAdminAddress.Size = new System.Drawing.Size(27, 27);
			this.buttonDeleteAdminAddress.TabIndex = 1;
			this.buttonDeleteAdminAddress.Text = "X";
			this.buttonDeleteAdminAddress.UseVisualStyleBackColor = true;
			this.buttonDeleteAdminAddress.Click += new System.EventHandler(this.buttonDeleteAdminAddress_Click);
			// 
			// groupBoxContent
			// 
			this.groupBoxContent.AutoSize = true;
			this.groupBoxContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxContent.Controls.Add(this.tableLayoutPanelContent);
			this.groupBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxContent.Location = new System.Drawing.Point(15, 287);
			this.groupBoxContent.Name = "groupBoxContent";
			this.groupBoxContent.Size = new System.Drawing.Size(476, 170);
			this.groupBoxContent.TabIndex = 3;
			this.groupBoxContent.TabStop = false;
			this.groupBoxContent.Text = "Call Recording Report Parameters";
			// 
			// tableLayoutPanelContent
			// 
			this.tableLayoutPanelContent.AutoSize = true;
			this.tableLayoutPanelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelContent.ColumnCount = 2;
			this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelContent.Controls.Add(this.labelSender, 0, 0);
			this.tableLayoutPanelContent.Controls.Add(this.labelSubject, 0, 1);
			this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelMessageLabel, 0, 2);
			this.tableLayoutPanelContent.Controls.Add(this.textBoxMsg, 1, 2);
			this.tableLayoutPanelContent.Controls.Add(this.textBoxSubject, 1, 1);
			this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelSender, 1, 0);
			this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelContent.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
			this.tableLayoutPanelContent.RowCount = 3;
			this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelContent.Size = new System.Drawing.Size(470, 151);
			this.tableLayoutPanelContent.TabIndex = 0;
			// 
			// labelSender
			// 
			this.labelSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSender.Location = new System.Drawing.Point(3, 5);
			this.labelSender.Name = "labelSender";
			this.labelSender.Size = new System.Drawing.Size(118, 22);
			this.labelSender.TabIndex = 0;
			this.labelSender.Text = "Sender";
			this.labelSender.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSubject
			// 
			this.labelSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSubject.Location = new System.Drawing.Point(3, 35);
			this.labelSubject.Name = "labelSubject";
			this.labelSubject.Size = new System.Drawing.Size(118, 22);
			this.labelSubject.TabIndex = 2;
			this.labelSubject.Text = "Subject";
			this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanelMessageLabel
			// 
			this.tableLayoutPanelMessageLabel.AutoSize = true;
			this.tableLayoutPanelMessageLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMessageLabel.ColumnCount = 1;
			this.tableLayoutPanelMessageLabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMessageLabel.Controls.Add(this.labelMsg, 0, 0);
			this.tableLayoutPanelMessageLabel.Controls.Add(this.linkLabelMessage, 0, 1);
			this.tableLayoutPanelMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMessageLabel.Location = new System.Drawing.Point(0, 59);
			this.tableLayoutPanelMessageLabel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMessageLabel.Name = "tableLayoutPanelMessageLabel";
			this.tableLayoutPanelMessageLabel.RowCount = 2;
			this.tableLayoutPanelMessageLabel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMessageLabel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMessageLabel.Size = new System.Drawing.Size(124, 92);
			this.tableLayoutPanelMessageLabel.TabIndex = 12;
			// 
			// labelMsg
			// 
			this.labelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMsg.Location = new System.Drawing.Point(3, 0);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new System.Drawing.Size(118, 22);
			this.labelMsg.TabIndex = 0;
			this.labelMsg.Text = "Message";
			this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelMessage
			// 
			this.linkLabelMessage.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.linkLabelMessage.AutoSize = true;
			this.linkLabelMessage.Location = new System.Drawing.Point(108, 50);
			this.linkLabelMessage.Name = "linkLabelMessage";
			this.linkLabelMessage.Size = new System.Drawing.Size(13, 13);
			this.linkLabelMessage.TabIndex = 1;
			this.linkLabelMessage.TabStop = true;
			this.linkLabelMessage.Text = "?";
			this.linkLabelMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMessage_LinkClicked);
			// 
			// textBoxMsg
			// 
			this.textBoxMsg.AcceptsReturn = true;
			this.textBoxMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxMsg.Location = new System.Drawing.Point(127, 62);
			this.textBoxMsg.Multiline = true;
			this.textBoxMsg.Name = "textBoxMsg";
			this.textBoxMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxMsg.Size = new System.Drawing.Size(340, 86);
			this.textBoxMsg.TabIndex = 4;
			this.textBoxMsg.TextChanged += new System.EventHandler(this.textBoxMsg_TextChanged);
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSubject.Location = new System.Drawing.Point(127, 36);
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.Size = new System.Drawing.Size(340, 20);
			this.textBoxSubject.TabIndex = 3;
			this.textBoxSubject.TextChanged += new System.EventHandler(this.textBoxSubject_TextChanged);
			// 
			// tableLayoutPanelSender
			// 
			this.tableLayoutPanelSender.AutoSize = true;
			this.tableLayoutPanelSender.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelSender.ColumnCount = 3;
			this.tableLayoutPanelSender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelSender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSender.Controls.Add(this.textBoxSender, 0, 0);
			this.tableLayoutPanelSender.Controls.Add(this.buttonBrowseSender, 2, 0);
			this.tableLayoutPanelSender.Controls.Add(this.buttonDeleteSender, 1, 0);
			this.tableLayoutPanelSender.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelSender.Location = new System.Drawing.Point(124, 0);
			this.tableLayoutPanelSender.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelSender.Name = "tableLayoutPanelSender";
			this.tableLayoutPanelSender.RowCount = 1;
			this.tableLayoutPanelSender.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSender.Size = new System.Drawing.Size(346, 33);
			this.tableLayoutPanelSender.TabIndex = 1;
			// 
			// textBoxSender
			// 
			this.textBoxSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSender.Location = new System.Drawing.Point(3, 6);
			this.textBoxSender.Name = "textBoxSender";
			this.textBoxSender.Size = new System.Drawing.Size(274, 20);
			this.textBoxSender.TabIndex = 0;
			this.textBoxSender.TextChanged += new System.EventHandler(this.textBoxSender_TextChanged);
			// 
			// buttonBrowseSender
			// 
			this.buttonBrowseSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseSender.AutoSize = true;
			this.buttonBrowseSender.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonBrowseSender.Image = null;
			this.buttonBrowseSender.Location = new System.Drawing.Point(316, 3);
			this.buttonBrowseSender.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonBrowseSender.Name = "buttonBrowseSender";
			this.buttonBrowseSender.Size = new System.Drawing.Size(27, 27);
			this.buttonBrowseSender.TabIndex = 2;
			this.buttonBrowseSender.Text = "...";
			this.buttonBrowseSender.UseVisualStyleBackColor = true;
			this.buttonBrowseSender.Click += new System.EventHandler(this.buttonBrowseSender_Click);
			// 
			// buttonDeleteSender
			// 
			this.buttonDeleteSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDeleteSender.AutoSize = true;
			this.buttonDeleteSender.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDeleteSender.Image = null;
			this.buttonDeleteSender.Location = new System.Drawing.Point(283, 3);
			this.buttonDeleteSender.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonDeleteSender.Name = "buttonDeleteSender";
			this.buttonDeleteSender.Size = new System.Drawing.Size(27, 27);
			this.buttonDeleteSender.TabIndex = 1;
			this.buttonDeleteSender.Text = "X";
			this.buttonDeleteSender.UseVisualStyleBackColor = true;
			this.buttonDeleteSender.Click += new System.EventHandler(this.buttonDeleteSender_Click);
			// 
			// groupBoxSecurity
			// 
			this.groupBoxSecurity.AutoSize = true;
			this.groupBoxSecurity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxSecurity.Controls.Add(this.tableLayoutPanelSecurity);
			this.groupBoxSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSecurity.Location = new System.Drawing.Point(15, 99);
			this.groupBoxSecurity.Name = "groupBoxSecurity";
			this.groupBoxSecurity.Size = new System.Drawing.Size(476, 98);
			this.groupBoxSecurity.TabIndex = 1;
			this.groupBoxSecurity.TabStop = false;
			this.groupBoxSecurity.Text = "Security";
			// 
			// tableLayoutPanelSecurity
			// 
			this.tableLayoutPanelSecurity.AutoSize = true;
			this.tableLayoutPanelSecurity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelSecurity.ColumnCount = 2;
			this.tableLayoutPanelSecurity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSecurity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSecurity.Controls.Add(this.labelTLS, 0, 2);
			this.tableLayoutPanelSecurity.Controls.Add(this.textBoxUser, 1, 0);
			this.tableLayoutPanelSecurity.Controls.Add(this.textBoxPassword, 1, 1);
			this.tableLayoutPanelSecurity.Controls.Add(this.comboBoxTLS, 1, 2);
			this.tableLayoutPanelSecurity.Controls.Add(this.labelPassword, 0, 1);
			this.tableLayoutPanelSecurity.Controls.Add(this.labelUser, 0, 0);
			this.tableLayoutPanelSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelSecurity.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelSecurity.Name = "tableLayoutPanelSecurity";
			this.tableLayoutPanelSecurity.RowCount = 3;
			this.tableLayoutPanelSecurity.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSecurity.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSecurity.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSecurity.Size = new System.Drawing.Size(470, 79);
			this.tableLayoutPanelSecurity.TabIndex = 0;
			// 
			// labelTLS
			// 
			this.labelTLS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTLS.Location = new System.Drawing.Point(3, 54);
			this.labelTLS.Name = "labelTLS";
			this.labelTLS.Size = new System.Drawing.Size(118, 22);
			this.labelTLS.TabIndex = 4;
			this.labelTLS.Text = "Connection security";
			this.labelTLS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxUser
			// 
			this.textBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUser.Location = new System.Drawing.Point(127, 3);
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new System.Drawing.Size(340, 20);
			this.textBoxUser.TabIndex = 1;
			this.textBoxUser.TextChanged += new System.EventHandler(this.textBoxUser_TextChanged);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPassword.Location = new System.Drawing.Point(127, 29);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(340, 20);
			this.textBoxPassword.TabIndex = 3;
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// comboBoxTLS
			// 
			this.comboBoxTLS.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.comboBoxTLS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTLS.FormattingEnabled = true;
			this.comboBoxTLS.Location = new System.Drawing.Point(127, 55);
			this.comboBoxTLS.Name = "comboBoxTLS";
			this.comboBoxTLS.Size = new System.Drawing.Size(200, 21);
			this.comboBoxTLS.TabIndex = 5;
			this.comboBoxTLS.SelectedIndexChanged += new System.EventHandler(this.comboBoxTLS_SelectedIndexChanged);
			// 
			// labelPassword
			// 
			this.labelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPassword.Location = new System.Drawing.Point(3, 28);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(118, 22);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Password";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelUser
			// 
			this.labelUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUser.Location = new System.Drawing.Point(3, 2);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(118, 22);
			this.labelUser.TabIndex = 0;
			this.labelUser.Text = "User Name";
			this.labelUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanelApplyDiscard
			// 
			this.tableLayoutPanelApplyDiscard.AutoSize = true;
			this.tableLayoutPanelApplyDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelApplyDiscard.ColumnCount = 3;
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonTest, 0, 0);
			this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonDiscard, 2, 0);
			this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonApply, 1, 0);
			this.tableLayoutPanelApplyDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelApplyDiscard.Location = new System.Drawing.Point(15, 463);
			this.tableLayoutPanelApplyDiscard.Name = "tableLayoutPanelApplyDiscard";
			this.tableLayoutPanelApplyDiscard.RowCount = 1;
			this.tableLayoutPanelApplyDiscard.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelApplyDiscard.Size = new System.Drawing.Size(476, 45);
			this.tableLayoutPanelApplyDiscard.TabIndex = 4;
			// 
			// buttonTest
			// 
			this.buttonTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonTest.AutoSize = true;
			this.buttonTest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonTest.Image = null;
			this.buttonTest.Location = new System.Drawing.Point(3, 15);
			this.buttonTest.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.buttonTest.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(90, 27);
			this.buttonTest.TabIndex = 0;
			this.buttonTest.Text = "Test";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// buttonDiscard
			// 
			this.buttonDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDiscard.AutoSize = true;
			this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDiscard.Image = null;
			this.buttonDiscard.Location = new System.Drawing.Point(383, 15);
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
			this.buttonApply.Location = new System.Drawing.Point(287, 15);
			this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(90, 27);
			this.buttonApply.TabIndex = 1;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// MailConfigControl
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "MailConfigControl";
			this.Size = new System.Drawing.Size(506, 523);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.groupBoxServer.ResumeLayout(false);
			this.groupBoxServer.PerformLayout();
			this.tableLayoutPanelMailServer.ResumeLayout(false);
			this.tableLayoutPanelMailServer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
			this.tableLayoutPanelServer.ResumeLayout(false);
			this.tableLayoutPanelServer.PerformLayout();
			this.groupBoxErrorReport.ResumeLayout(false);
			this.groupBoxErrorReport.PerformLayout();
			this.tableLayoutPanelErrorReport.ResumeLayout(false);
			this.tableLayoutPanelErrorReport.PerformLayout();
			this.tableLayoutPanelMailAddress.ResumeLayout(false);
			this.tableLayoutPanelMailAddress.PerformLayout();
			this.groupBoxContent.ResumeLayout(false);
			this.groupBoxContent.PerformLayout();
			this.tableLayoutPanelContent.ResumeLayout(false);
			this.tableLayoutPanelContent.PerformLayout();
			this.tableLayoutPanelMessageLabel.ResumeLayout(false);
			this.tableLayoutPanelMessageLabel.PerformLayout();
			this.tableLayoutPanelSender.ResumeLayout(false);
			this.tableLayoutPanelSender.PerformLayout();
			this.groupBoxSecurity.ResumeLayout(false);
			this.groupBoxSecurity.PerformLayout();
			this.tableLayoutPanelSecurity.ResumeLayout(false);
			this.tableLayoutPanelSecurity.PerformLayout();
			this.tableLayoutPanelApplyDiscard.ResumeLayout(false);
			this.tableLayoutPanelApplyDiscard.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
