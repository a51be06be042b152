namespace com.selraren
{
	partial class LoggingConfigControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelApplyDiscard = new System.Windows.Forms.TableLayoutPanel();
			this.buttonApply = new ThemedButton();
			this.buttonDiscard = new ThemedButton();
			this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxLogLevel = new ThemedGroupBox();
			this.tableLayoutPanelLogLevel = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxEMailLogLevel = new ThemedComboBox();
			this.comboBoxConsoleLogLevel = new ThemedComboBox();
			this.labelEMailLogLevel = new System.Windows.Forms.Label();
			this.labelConsoleLogLevel = new System.Windows.Forms.Label();
			this.labelSyslogLevel = new System.Windows.Forms.Label();
			this.comboBoxSyslogLevel = new ThemedComboBox();
			this.checkBoxEventLog = new ThemedCheckBox();
			this.groupBoxDebugMasks = new ThemedGroupBox();
			this.tableLayoutPanelDebugMasks = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxDebugMask4 = new ThemedComboBox();
			this.comboBoxDebugMask3 = new ThemedComboBox();
			this.comboBoxDebugMask2 = new ThemedComboBox();
			this.labelDebugMask4 = new System.Windows.Forms.Label();
			this.labelDebugMask3 = new System.Windows.Forms.Label();
			this.labelDebugMask2 = new System.Windows.Forms.Label();
			this.labelDebugMask1 = new System.Windows.Forms.Label();
			this.comboBoxDebugMask1 = new ThemedComboBox();
			this.groupBoxLimits = new ThemedGroupBox();
			this.tableLayoutPanelLimits = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxSyslogSize = new ThemedCheckBox();
			this.checkBoxSyslogAge = new ThemedCheckBox();
			this.checkBoxEventLogAge = new ThemedCheckBox();
			this.numericUpDownSyslogSize = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSyslogAge = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownEventLogAge = new System.Windows.Forms.NumericUpDown();
			this.labelSyslogSize = new System.Windows.Forms.Label();
			this.labelSyslogAge = new System.Windows.Forms.Label();
			this.labelEventLogAge = new System.Windows.Forms.Label();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelApplyDiscard.SuspendLayout();
			this.tableLayoutPanelSettings.SuspendLayout();
			this.groupBoxLogLevel.SuspendLayout();
			this.tableLayoutPanelLogLevel.SuspendLayout();
			this.groupBoxDebugMasks.SuspendLayout();
			this.tableLayoutPanelDebugMasks.SuspendLayout();
			this.groupBoxLimits.SuspendLayout();
			this.tableLayoutPanelLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSyslogSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSyslogAge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventLogAge)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyDiscard, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelSettings, 0, 0);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
			this.tableLayoutPanelDialog.RowCount = 2;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(427, 320);
			this.tableLayoutPanelDialog.TabIndex = 0;
			// 
			// tableLayoutPanelApplyDiscard
			// 
			this.tableLayoutPanelApplyDiscard.AutoSize = true;
			this.tableLayoutPanelApplyDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelApplyDiscard.ColumnCount = 3;
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonApply, 1, 0);
			this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonDiscard, 2, 0);
			this.tableLayoutPanelApplyDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelApplyDiscard.Location = new System.Drawing.Point(15, 257);
			this.tableLayoutPanelApplyDiscard.Name = "tableLayoutPanelApplyDiscard";
			this.tableLayoutPanelApplyDiscard.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
			this.tableLayoutPanelApplyDiscard.RowCount = 1;
			this.tableLayoutPanelApplyDiscard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelApplyDiscard.Size = new System.Drawing.Size(397, 48);
			this.tableLayoutPanelApplyDiscard.TabIndex = 0;
			// 
			// buttonApply
			// 
			this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonApply.Location = new System.Drawing.Point(208, 18);
			this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(90, 27);
			this.buttonApply.TabIndex = 0;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonDiscard
			// 
			this.buttonDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDiscard.Location = new System.Drawing.Point(304, 18);
			this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonDiscard.Name = "buttonDiscard";
			this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
			this.buttonDiscard.TabIndex = 1;
			this.buttonDiscard.Text = "Discard";
			this.buttonDiscard.UseVisualStyleBackColor = true;
			this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
			// 
			// tableLayoutPanelSettings
			// 
			this.tableLayoutPanelSettings.AutoSize = true;
			this.tableLayoutPanelSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelSettings.ColumnCount = 2;
			this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelSettings.Controls.Add(this.groupBoxLogLevel, 0, 0);
			this.tableLayoutPanelSettings.Controls.Add(this.groupBoxDebugMasks, 1, 0);
			this.tableLayoutPanelSettings.Controls.Add(this.groupBoxLimits, 0, 1);
			this.tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelSettings.Location = new System.Drawing.Point(15, 15);
			this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
			this.tableLayoutPanelSettings.RowCount = 2;
			this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelSettings.Size = new System.Drawing.Size(397, 236);
			this.tableLayoutPanelSettings.TabIndex = 1;
			// 
			// groupBoxLogLevel
			// 
			this.groupBoxLogLevel.AutoSize = true;
			this.groupBoxLogLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxLogLevel.Controls.Add(this.tableLayoutPanelLogLevel);
			this.groupBoxLogLevel.Location = new System.Drawing.Point(3, 3);
			this.groupBoxLogLevel.Name = "groupBoxLogLevel";
			this.groupBoxLogLevel.Size = new System.Drawing.Size(184, 123);
			this.groupBoxLogLevel.TabIndex = 0;
			this.groupBoxLogLevel.TabStop = false;
			this.groupBoxLogLevel.Text = "Log level";
			// 
			// tableLayoutPanelLogLevel
			// 
			this.tableLayoutPanelLogLevel.AutoSize = true;
			this.tableLayoutPanelLogLevel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLogLevel.ColumnCount = 2;
			this.tableLayoutPanelLogLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLogLevel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxEMailLogLevel, 1, 2);
			this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxConsoleLogLevel, 1, 1);
			this.tableLayoutPanelLogLevel.Controls.Add(this.labelEMailLogLevel, 0, 2);
			this.tableLayoutPanelLogLevel.Controls.Add(this.labelConsoleLogLevel, 0, 1);
			this.tableLayoutPanelLogLevel.Controls.Add(this.labelSyslogLevel, 0, 0);
			this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxSyslogLevel, 1, 0);
			this.tableLayoutPanelLogLevel.Controls.Add(this.checkBoxEventLog, 0, 3);
			this.tableLayoutPanelLogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLogLevel.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelLogLevel.Name = "tableLayoutPanelLogLevel";
			this.tableLayoutPanelLogLevel.RowCount = 5;
			this.tableLayoutPanelLogLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLogLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLogLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLogLevel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLogLevel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLogLevel.Size = new System.Drawing.Size(178, 104);
			this.tableLayoutPanelLogLevel.TabIndex = 0;
			// 
			// comboBoxEMailLogLevel
			// 
			this.comboBoxEMailLogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxEMailLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEMailLogLevel.FormattingEnabled = true;
			this.comboBoxEMailLogLevel.Location = new System.Drawing.Point(54, 57);
			this.comboBoxEMailLogLevel.Name = "comboBoxEMailLogLevel";
			this.comboBoxEMailLogLevel.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEMailLogLevel.TabIndex = 5;
			this.comboBoxEMailLogLevel.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// comboBoxConsoleLogLevel
			// 
			this.comboBoxConsoleLogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxConsoleLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConsoleLogLevel.FormattingEnabled = true;
			this.comboBoxConsoleLogLevel.Location = new System.Drawing.Point(54, 30);
			this.comboBoxConsoleLogLevel.Name = "comboBoxConsoleLogLevel";
			this.comboBoxConsoleLogLevel.Size = new System.Drawing.Size(121, 21);
			this.comboBoxConsoleLogLevel.TabIndex = 4;
			this.comboBoxConsoleLogLevel.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// labelEMailLogLevel
			// 
			this.labelEMailLogLevel.AutoSize = true;
			this.labelEMailLogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelEMailLogLevel.Location = new System.Drawing.Point(3, 54);
			this.labelEMailLogLevel.Name = "labelEMailLogLevel";
			this.labelEMailLogLevel.Size = new System.Drawing.Size(45, 27);
			this.labelEMailLogLevel.TabIndex = 3;
			this.labelEMailLogLevel.Text = "E-Mail";
			this.labelEMailLogLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelConsoleLogLevel
			// 
			this.labelConsoleLogLevel.AutoSize = true;
			this.labelConsoleLogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelConsoleLogLevel.Location = new System.Drawing.Point(3, 27);
			this.labelConsoleLogLevel.Name = "labelConsoleLogLevel";
			this.labelConsoleLogLevel.Size = new System.Drawing.Size(45, 27);
			this.labelConsoleLogLevel.TabIndex = 2;
			this.labelConsoleLogLevel.Text = "Console";
			this.labelConsoleLogLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSyslogLevel
			// 
			this.labelSyslogLevel.AutoSize = true;
			this.labelSyslogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSyslogLevel.Location = new System.Drawing.Point(3, 0);
			this.labelSyslogLevel.Name = "labelSyslogLevel";
			this.labelSyslogLevel.Size = new System.Drawing.Size(45, 27);
			this.labelSyslogLevel.TabIndex = 0;
			this.labelSyslogLevel.Text = "Syslog";
			this.labelSyslogLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxSyslogLevel
			// 
			this.comboBoxSyslogLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxSyslogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSyslogLevel.FormattingEnabled = true;
			this.comboBoxSyslogLevel.Location = new System.Drawing.Point(54, 3);
			this.comboBoxSyslogLevel.Name = "comboBoxSyslogLevel";
			this.comboBoxSyslogLevel.Size = new System.Drawing.Size(121, 21);
			this.comboBoxSyslogLevel.TabIndex = 1;
			this.comboBoxSyslogLevel.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// checkBoxEventLog
			// 
			this.checkBoxEventLog.AutoSize = true;
			this.checkBoxEventLog.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tableLayoutPanelLogLevel.SetColumnSpan(this.checkBoxEventLog, 2);
			this.checkBoxEventLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxEventLog.Location = new System.Drawing.Point(3, 84);
			this.checkBoxEventLog.Name = "checkBoxEventLog";
			this.checkBoxEventLog.Size = new System.Drawing.Size(172, 17);
			this.checkBoxEventLog.TabIndex = 6;
			this.checkBoxEventLog.Text = "Enable transaction log";
			this.checkBoxEventLog.UseVisualStyleBackColor = true;
			// 
			// groupBoxDebugMasks
			// 
			this.groupBoxDebugMasks.AutoSize = true;
			this.groupBoxDebugMasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDebugMasks.Controls.Add(this.tableLayoutPanelDebugMasks);
			this.groupBoxDebugMasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDebugMasks.Location = new System.Drawing.Point(193, 3);
			this.groupBoxDebugMasks.Name = "groupBoxDebugMasks";
			this.groupBoxDebugMasks.Size = new System.Drawing.Size(201, 127);
			this.groupBoxDebugMasks.TabIndex = 1;
			this.groupBoxDebugMasks.TabStop = false;
			this.groupBoxDebugMasks.Text = "Debug masks";
			// 
			// tableLayoutPanelDebugMasks
			// 
			this.tableLayoutPanelDebugMasks.AutoSize = true;
			this.tableLayoutPanelDebugMasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDebugMasks.ColumnCount = 2;
			this.tableLayoutPanelDebugMasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDebugMasks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask4, 1, 3);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask3, 1, 2);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask2, 1, 1);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask4, 0, 3);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask3, 0, 2);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask2, 0, 1);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask1, 0, 0);
			this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask1, 1, 0);
			this.tableLayoutPanelDebugMasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDebugMasks.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelDebugMasks.Name = "tableLayoutPanelDebugMasks";
			this.tableLayoutPanelDebugMasks.RowCount = 5;
			this.tableLayoutPanelDebugMasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDebugMasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDebugMasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDebugMasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDebugMasks.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDebugMasks.Size = new System.Drawing.Size(195, 108);
			this.tableLayoutPanelDebugMasks.TabIndex = 0;
			// 
			// comboBoxDebugMask4
			// 
			this.comboBoxDebugMask4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxDebugMask4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDebugMask4.FormattingEnabled = true;
			this.comboBoxDebugMask4.Location = new System.Drawing.Point(51, 84);
			this.comboBoxDebugMask4.Name = "comboBoxDebugMask4";
			this.comboBoxDebugMask4.Size = new System.Drawing.Size(141, 21);
			this.comboBoxDebugMask4.TabIndex = 7;
			this.comboBoxDebugMask4.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// comboBoxDebugMask3
			// 
			this.comboBoxDebugMask3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxDebugMask3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDebugMask3.FormattingEnabled = true;
			this.comboBoxDebugMask3.Location = new System.Drawing.Point(51, 57);
			this.comboBoxDebugMask3.Name = "comboBoxDebugMask3";
			this.comboBoxDebugMask3.Size = new System.Drawing.Size(141, 21);
			this.comboBoxDebugMask3.TabIndex = 6;
			this.comboBoxDebugMask3.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// comboBoxDebugMask2
			// 
			this.comboBoxDebugMask2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxDebugMask2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDebugMask2.FormattingEnabled = true;
			this.comboBoxDebugMask2.Location = new System.Drawing.Point(51, 30);
			this.comboBoxDebugMask2.Name = "comboBoxDebugMask2";
			this.comboBoxDebugMask2.Size = new System.Drawing.Size(141, 21);
			this.comboBoxDebugMask2.TabIndex = 5;
			this.comboBoxDebugMask2.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// labelDebugMask4
			// 
			this.labelDebugMask4.AutoSize = true;
			this.labelDebugMask4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDebugMask4.Location = new System.Drawing.Point(3, 81);
			this.labelDebugMask4.Name = "labelDebugMask4";
			this.labelDebugMask4.Size = new System.Drawing.Size(42, 27);
			this.labelDebugMask4.TabIndex = 3;
			this.labelDebugMask4.Text = "Mask 4";
			this.labelDebugMask4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelDebugMask3
			// 
			this.labelDebugMask3.AutoSize = true;
			this.labelDebugMask3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDebugMask3.Location = new System.Drawing.Point(3, 54);
			this.labelDebugMask3.Name = "labelDebugMask3";
			this.labelDebugMask3.Size = new System.Drawing.Size(42, 27);
			this.labelDebugMask3.TabIndex = 2;
			this.labelDebugMask3.Text = "Mask 3";
			this.labelDebugMask3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelDebugMask2
			// 
			this.labelDebugMask2.AutoSize = true;
			this.labelDebugMask2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDebugMask2.Location = new System.Drawing.Point(3, 27);
			this.labelDebugMask2.Name = "labelDebugMask2";
			this.labelDebugMask2.Size = new System.Drawing.Size(42, 27);
			this.labelDebugMask2.TabIndex = 1;
			this.labelDebugMask2.Text = "Mask 2";
			this.labelDebugMask2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelDebugMask1
			// 
			this.labelDebugMask1.AutoSize = true;
			this.labelDebugMask1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDebugMask1.Location = new System.Drawing.Point(3, 0);
			this.labelDebugMask1.Name = "labelDebugMask1";
			this.labelDebugMask1.Size = new System.Drawing.Size(42, 27);
			this.labelDebugMask1.TabIndex = 0;
			this.labelDebugMask1.Text = "Mask 1";
			this.labelDebugMask1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxDebugMask1
			// 
			this.comboBoxDebugMask1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBoxDebugMask1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDebugMask1.FormattingEnabled = true;
			this.comboBoxDebugMask1.Location = new System.Drawing.Point(51, 3);
			this.comboBoxDebugMask1.Name = "comboBoxDebugMask1";
			this.comboBoxDebugMask1.Size = new System.Drawing.Size(141, 21);
			this.comboBoxDebugMask1.TabIndex = 4;
			this.comboBoxDebugMask1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// groupBoxLimits
			// 
			this.groupBoxLimits.AutoSize = true;
			this.groupBoxLimits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelSettings.SetColumnSpan(this.groupBoxLimits, 2);
			this.groupBoxLimits.Controls.Add(this.tableLayoutPanelLimits);
			this.groupBoxLimits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLimits.Location = new System.Drawing.Point(3, 136);
			this.groupBoxLimits.Name = "groupBoxLimits";
			this.groupBoxLimits.Size = new System.Drawing.Size(391, 97);
			this.groupBoxLimits.TabIndex = 2;
			this.groupBoxLimits.TabStop = false;
			this.groupBoxLimits.Text = "Log limits";
			// 
			// tableLayoutPanelLimits
			// 
			this.tableLayoutPanelLimits.AutoSize = true;
			this.tableLayoutPanelLimits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLimits.ColumnCount = 3;
			this.tableLayoutPanelLimits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLimits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLimits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLimits.Controls.Add(this.checkBoxSyslogSize, 0, 0);
			this.tableLayoutPanelLimits.Controls.Add(this.checkBoxSyslogAge, 0, 1);
			this.tableLayoutPanelLimits.Controls.Add(this.checkBoxEventLogAge, 0, 2);
			this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownSyslogSize, 1, 0);
			this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownSyslogAge, 1, 1);
			this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownEventLogAge, 1, 2);
			this.tableLayoutPanelLimits.Controls.Add(this.labelSyslogSize, 2, 0);
			this.tableLayoutPanelLimits.Controls.Add(this.labelSyslogAge, 2, 1);
			this.tableLayoutPanelLimits.Controls.Add(this.labelEventLogAge, 2, 2);
			this.tableLayoutPanelLimits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLimits.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanelLimits.Name = "tableLayoutPanelLimits";
			this.tableLayoutPanelLimits.RowCount = 4;
			this.tableLayoutPanelLimits.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLimits.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLimits.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLimits.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLimits.Size = new System.Drawing.Size(385, 78);
			this.tableLayoutPanelLimits.TabIndex = 0;
			// 
			// checkBoxSyslogSize
			// 
			this.checkBoxSyslogSize.AutoSize = true;
			this.checkBoxSyslogSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxSyslogSize.Location = new System.Drawing.Point(3, 3);
			this.checkBoxSyslogSize.Name = "checkBoxSyslogSize";
			this.checkBoxSyslogSize.Size = new System.Drawing.Size(215, 20);
			this.checkBoxSyslogSize.TabIndex = 0;
			this.checkBoxSyslogSize.Text = "limit syslog size at";
			this.checkBoxSyslogSize.UseVisualStyleBackColor = true;
			this.checkBoxSyslogSize.CheckedChanged += new System.EventHandler(this.checkBoxSyslogSize_CheckedChanged);
			// 
			// checkBoxSyslogAge
			// 
			this.checkBoxSyslogAge.AutoSize = true;
			this.checkBoxSyslogAge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxSyslogAge.Location = new System.Drawing.Point(3, 29);
			this.checkBoxSyslogAge.Name = "checkBoxSyslogAge";
			this.checkBoxSyslogAge.Size = new System.Drawing.Size(215, 20);
			this.checkBoxSyslogAge.TabIndex = 1;
			this.checkBoxSyslogAge.Text = "automatically delete syslog file after";
			this.checkBoxSyslogAge.UseVisualStyleBackColor = true;
			this.checkBoxSyslogAge.CheckedChanged += new System.EventHandler(this.checkBoxSyslogAge_CheckedChanged);
			// 
			// checkBoxEventLogAge
			// 
			this.checkBoxEventLogAge.AutoSize = true;
			this.checkBoxEventLogAge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxEventLogAge.Location = new System.Drawing.Point(3, 55);
			this.checkBoxEventLogAge.Name = "checkBoxEventLogAge";
			this.checkBoxEventLogAge.Size = new System.Drawing.Size(215, 20);
			this.checkBoxEventLogAge.TabIndex = 2;
			this.checkBoxEventLogAge.Text = "automatically delete transaction log after";
			this.checkBoxEventLogAge.UseVisualStyleBackColor = true;
			this.checkBoxEventLogAge.CheckedChanged += new System.EventHandler(this.checkBoxEventLogAge_CheckedChanged);
			// 
			// numericUpDownSyslogSize
			// 
			this.numericUpDownSyslogSize.Location = new System.Drawing.Point(224, 3);
			this.numericUpDownSyslogSize.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numericUpDownSyslogSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownSyslogSize.Name = "numericUpDownSyslogSize";
			this.numericUpDownSyslogSize.Size = new System.Drawing.Size(90, 20);
			this.numericUpDownSyslogSize.TabIndex = 3;
			this.numericUpDownSyslogSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownSyslogSize.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// numericUpDownSyslogAge
			// 
			this.numericUpDownSyslogAge.Location = new System.Drawing.Point(224, 29);
			this.numericUpDownSyslogAge.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
			this.numericUpDownSyslogAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownSyslogAge.Name = "numericUpDownSyslogAge";
			this.numericUpDownSyslogAge.Size = new System.Drawing.Size(90, 20);
			this.numericUpDownSyslogAge.TabIndex = 4;
			this.numericUpDownSyslogAge.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownSyslogAge.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// numericUpDownEventLogAge
			// 
			this.numericUpDownEventLogAge.Location = new System.Drawing.Point(224, 55);
			this.numericUpDownEventLogAge.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
			this.numericUpDownEventLogAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownEventLogAge.Name = "numericUpDownEventLogAge";
			this.numericUpDownEventLogAge.Size = new System.Drawing.Size(90, 20);
			this.numericUpDownEventLogAge.TabIndex = 5;
			this.numericUpDownEventLogAge.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownEventLogAge.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// labelSyslogSize
			// 
			this.labelSyslogSize.AutoSize = true;
			this.labelSyslogSize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSyslogSize.Location = new System.Drawing.Point(320, 0);
			this.labelSyslogSize.Name = "labelSyslogSize";
			this.labelSyslogSize.Size = new System.Drawing.Size(62, 26);
			this.labelSyslogSize.TabIndex = 6;
			this.labelSyslogSize.Text = "KB";
			this.labelSyslogSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSyslogAge
			// 
			this.labelSyslogAge.AutoSize = true;
			this.labelSyslogAge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSyslogAge.Location = new System.Drawing.Point(320, 26);
			this.labelSyslogAge.Name = "labelSyslogAge";
			this.labelSyslogAge.Size = new System.Drawing.Size(62, 26);
			this.labelSyslogAge.TabIndex = 7;
			this.labelSyslogAge.Text = "days";
			this.labelSyslogAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEventLogAge
			// 
			this.labelEventLogAge.AutoSize = true;
			this.labelEventLogAge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelEventLogAge.Location = new System.Drawing.Point(320, 52);
			this.labelEventLogAge.Name = "labelEventLogAge";
			this.labelEventLogAge.Size = new System.Drawing.Size(62, 26);
			this.labelEventLogAge.TabIndex = 8;
			this.labelEventLogAge.Text = "days";
			this.labelEventLogAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LoggingConfigControl
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "LoggingConfigControl";
			this.Size = new System.Drawing.Size(427, 320);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelApplyDiscard.ResumeLayout(false);
			this.tableLayoutPanelSettings.ResumeLayout(false);
			this.tableLayoutPanelSettings.PerformLayout();
			this.groupBoxLogLevel.ResumeLayout(false);
			this.groupBoxLogLevel.PerformLayout();
			this.tableLayoutPanelLogLevel.ResumeLayout(false);
			this.tableLayoutPanelLogLevel.PerformLayout();
			this.groupBoxDebugMasks.ResumeLayout(false);
			this.groupBoxDebugMasks.PerformLayout();
			this.tableLayoutPanelDebugMasks.ResumeLayout(false);
			this.tableLayoutPanelDebugMasks.PerformLayout();
			this.groupBoxLimits.ResumeLayout(false);
			this.groupBoxLimits.PerformLayout();
			this.tableLayoutPanelLimits.ResumeLayout(false);
			this.tableLayoutPanelLimits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSyslogSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSyslogAge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventLogAge)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyDiscard;
		private ThemedButton buttonApply;
		private ThemedButton buttonDiscard;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
		private ThemedGroupBox groupBoxLogLevel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLogLevel;
		private ThemedGroupBox groupBoxDebugMasks;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDebugMasks;
		private ThemedComboBox comboBoxEMailLogLevel;
		private ThemedComboBox comboBoxConsoleLogLevel;
		private System.Windows.Forms.Label labelEMailLogLevel;
		private System.Windows.Forms.Label labelConsoleLogLevel;
		private System.Windows.Forms.Label labelSyslogLevel;
		private ThemedComboBox comboBoxSyslogLevel;
		private ThemedCheckBox checkBoxEventLog;
		private ThemedComboBox comboBoxDebugMask4;
		private ThemedComboBox comboBoxDebugMask3;
		private ThemedComboBox comboBoxDebugMask2;
		private System.Windows.Forms.Label labelDebugMask4;
		private System.Windows.Forms.Label labelDebugMask3;
		private System.Windows.Forms.Label labelDebugMask2;
		private System.Windows.Forms.Label labelDebugMask1;
		private ThemedComboBox comboBoxDebugMask1;
		private ThemedGroupBox groupBoxLimits;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLimits;
		private ThemedCheckBox checkBoxSyslogSize;
		private ThemedCheckBox checkBoxSyslogAge;
		private ThemedCheckBox checkBoxEventLogAge;
		private System.Windows.Forms.NumericUpDown numericUpDownSyslogSize;
		private System.Windows.Forms.NumericUpDown numericUpDownSyslogAge;
		private System.Windows.Forms.NumericUpDown numericUpDownEventLogAge;
		private System.Windows.Forms.Label labelSyslogSize;
		private System.Windows.Forms.Label labelSyslogAge;
		private System.Windows.Forms.Label labelEventLogAge;
	}
}
