/*
 * Edits logging settings in a dialog: three log levels, a 32-bit debug mask split into four
 * byte-wide choices, a transaction-log switch and three size or age limits. Each value is kept in
 * a private field and pushed into its control by the property setter. The OK click handler reads
 * the controls back into the fields, so the getters reflect user edits only after OK. Cancel has
 * no handler, so the fields keep what the caller last set. The setters pick combo entries by
 * SelectedValue, so they rely on the lists bound in LocalizeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L=com.selraren.ResourceHelper;

namespace com.selraren
{
    public class LoggingSettingsForm : SheetForm, ILocalizableComponent
    {
        private ResourceHelper.AutoUpdater localizationUpdater;

        /// <summary>
        /// Backing fields for the public properties; only the property setters and buttonOk_Click
        /// write them.
        /// </summary>
        private int logLevelSyslog;
        private int logLevelConsole;
        private int logLevelEMail;
        private int debugMask;
        private bool enableEventLog;
        /// <summary>
        /// For the three limits, 0 stands for an unchecked box, meaning no limit.
        /// </summary>
        private int maxSyslogSizeKB;
        private int maxSyslogAgeDays;
        private int maxEventLogAgeDays;

        public LoggingSettingsForm()
        {
            InitializeComponent();
            localizationUpdater = new ResourceHelper.AutoUpdater(this);
			// Defaults go through the setters rather than the fields, so each control shows the
			// same value its field holds.
			LogLevelSyslog = 6;
			LogLevelConsole = 6;
			LogLevelEMail = 4;
			DebugMask = 0;
			EnableEventLog = true;
			// Any value of 0 or less here would leave the box unchecked instead.
			MaxSyslogSizeKB = 1024;
			MaxSyslogAgeDays = 100;
			MaxEventLogAgeDays = 3650;
        }
		
		/// <summary>
		/// Builds the item lists for all seven combo boxes and sets every visible caption through
		/// L.sOf. The captions from InitializeComponent are replaced here.
		/// </summary>
		public void LocalizeComponent()
		{
            // dialog caption
            this.Text = L.sOf("Logging Settings");

            // init comboboxes
            var logLevels = new List<IntValueItem>();
            logLevels.Add(new IntValueItem(L.sOf("Emergency"), (int)LogLevel.Emergency));
            logLevels.Add(new IntValueItem(L.sOf("Alert"), (int)LogLevel.Alert));
            logLevels.Add(new IntValueItem(L.sOf("Critical"), (int)LogLevel.Critical));
            logLevels.Add(new IntValueItem(L.sOf("Error"), (int)LogLevel.Error));
            logLevels.Add(new IntValueItem(L.sOf("Warning"), (int)LogLevel.Warning));
            logLevels.Add(new IntValueItem(L.sOf("Notice"), (int)LogLevel.Notice));
            logLevels.Add(new IntValueItem(L.sOf("Information"), (int)LogLevel.Information));
            logLevels.Add(new IntValueItem(L.sOf("Debug"), (int)LogLevel.Debug));
            // -1 is the value for "None", which sits outside the LogLevel range.
            logLevels.Add(new IntValueItem(L.sOf("None"), -1));

            // Each combo box gets its own list copy. In WinForms, controls bound to the same list
            // object share one currency position, so they would all show the same selection.
            var logLevelsForConsole = new List<IntValueItem>(logLevels);
            var logLevelsForEMail = new List<IntValueItem>(logLevels);

            comboBoxSyslogLevel.DataSource = logLevels;
            comboBoxSyslogLevel.DisplayMember = "Name";
            comboBoxSyslogLevel.ValueMember = "Value";

            comboBoxConsoleLogLevel.DataSource = logLevelsForConsole;
            comboBoxConsoleLogLevel.DisplayMember = "Name";
            comboBoxConsoleLogLevel.ValueMember = "Value";

            comboBoxEMailLogLevel.DataSource = logLevelsForEMail;
            comboBoxEMailLogLevel.DisplayMember = "Name";
            comboBoxEMailLogLevel.ValueMember = "Value";

            // Items for one byte of the debug mask; each of the four mask combo boxes selects one
            // byte.
            var D = new List<IntValueItem>();
            D.Add(new IntValueItem(L.sOf("0x00 None"), (int)DebugMaskBit.None));
            D.Add(new IntValueItem(L.sOf("0x01 Line voltages"), (int)DebugMaskBit.LineVoltages));
            D.Add(new IntValueItem(L.sOf("0x02 CRC error frames"), (int)DebugMaskBit.CRC_ErrorFrames));
            D.Add(new IntValueItem(L.sOf("0x03 CAS events and R2 tones"), (int)DebugMaskBit.CAS_Events_and_R2_Tones));
            D.Add(new IntValueItem(L.sOf("0x04 MAN3000 call matching"), (int)DebugMaskBit.MAN3000_call_matching));
            D.Add(new IntValueItem(L.sOf("0x05 Configuration"), (int)DebugMaskBit.Configuration));
            D.Add(new IntValueItem(L.sOf("0x06 SIP"), (int)DebugMaskBit.SIP));
            D.Add(new IntValueItem(L.sOf("0x07 PLL"), (int)DebugMaskBit.PLL));
            D.Add(new IntValueItem(L.sOf("0x08 Call matching"), (int)DebugMaskBit.CallMatching));
            D.Add(new IntValueItem(L.sOf("0x09 Audio processor"), (int)DebugMaskBit.AudioProcessor));
            D.Add(new IntValueItem(L.sOf("0x0a DNS resolver"), (int)DebugMaskBit.DNS_Resolver));
            D.Add(new IntValueItem(L.sOf("0x0b ISDN DSS1"), (int)DebugMaskBit.ISDN_DSS1));
            D.Add(new IntValueItem(L.sOf("0x0c SIP splitter"), (int)DebugMaskBit.SIP_Splitter));
            D.Add(new IntValueItem(L.sOf("0x0d SIP call instances"), (int)DebugMaskBit.SIP_CallInstances));
            D.Add(new IntValueItem(L.sOf("0x0e SIP state machine"), (int)DebugMaskBit.SIP_StateMachine));
            D.Add(new IntValueItem(L.sOf("0x0f Registry access"), (int)DebugMaskBit.RegistryAccess));
            D.Add(new IntValueItem(L.sOf("0x10 DTMF"), (int)DebugMaskBit.DTMF));
            D.Add(new IntValueItem(L.sOf("0x11 ISDN PID tracking"), (int)DebugMaskBit.ISDN_PID_Tracking));
            D.Add(new IntValueItem(L.sOf("0x12 Line state"), (int)DebugMaskBit.LineState));
            D.Add(new IntValueItem(L.sOf("0x13 Collector"), (int)DebugMaskBit.Collector));
	    D.Add(new IntValueItem(L.sOf("0x14 SQLite"), (int)DebugMaskBit.SQLiteConnector));
            D.Add(new IntValueItem(L.sOf("0x15 File Operations"), (int)DebugMaskBit.FileOperations));
            // Starts one past the Value of the last named entry and runs up to 255, labelling the
            // rest with hex only. That way every byte from DebugMask has an item to match; for
            // example, a byte 0xff still finds its entry "0xff".
            for (int i = D[D.Count - 1].Value + 1; i < 256; i++) {
                D.Add(new IntValueItem("0x" + i.ToString("x2"), i));
            }

            // separate lists, so each combobox keeps its own selection
            var D2 = new List<IntValueItem>(D);
            var D3 = new List<IntValueItem>(D);
            var D4 = new List<IntValueItem>(D);

            comboBoxDebugMask1.DataSource = D;
            comboBoxDebugMask1.DisplayMember = "Name";
            comboBoxDebugMask1.ValueMember = "Value";
	        
            comboBoxDebugMask2.DataSource = D2;
            comboBoxDebugMask2.DisplayMember = "Name";
            comboBoxDebugMask2.ValueMember = "Value";

            comboBoxDebugMask3.DataSource = D3;
            comboBoxDebugMask3.DisplayMember = "Name";
            comboBoxDebugMask3.ValueMember = "Value";

            comboBoxDebugMask4.DataSource = D4;
            comboBoxDebugMask4.DisplayMember = "Name";
            comboBoxDebugMask4.ValueMember = "Value";

            // label all groups
            groupBoxLogLevel.Text = L.sOf("Log level");
            groupBoxDebugMasks.Text = L.sOf("Debug masks");
            groupBoxLimits.Text = L.sOf("Log limits");

            // log level
            labelSyslogLevel.Text = L.sOf("Syslog");
            labelConsoleLogLevel.Text = L.sOf("Console");
            labelEMailLogLevel.Text = L.sOf("E-Mail");

            // debug mask
            labelDebugMask1.Text = L.sOf("Mask 1");
            labelDebugMask2.Text = L.sOf("Mask 2");
            labelDebugMask3.Text = L.sOf("Mask 3");
            labelDebugMask4.Text = L.sOf("Mask 4");

            // limits
            labelSyslogSize.Text = L.sOf("KB");
            labelSyslogAge.Text = L.sOf("days");
            labelEventLogAge.Text = L.sOf("days");
            checkBoxSyslogSize.Text = L.sOf("Limit size of syslog file at");
            checkBoxSyslogAge.Text = L.sOf("Automatically delete syslog file after");
            checkBoxEventLogAge.Text = L.sOf("Automatically delete transaction log file after");
            checkBoxEventLog.Text = L.sOf("Enable transaction log");

            // button Ok and Cancel
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");

			
		}		

		// public properties

        #region Values

        // log levels
		
		public int LogLevelSyslog
		{
			get { return logLevelSyslog; }
			set
			{
				logLevelSyslog = value;
				// SelectedValue picks the item whose Value equals this int. With no match, such as
				// a value not in the list, the combo does not show it.
				comboBoxSyslogLevel.SelectedValue = value;
			}
		}
		
		public int LogLevelConsole
		{
			get { return logLevelConsole; }
			set
			{
				logLevelConsole = value;
				comboBoxConsoleLogLevel.SelectedValue = value;
			}
		}

		public int LogLevelEMail
		{
			get { return logLevelEMail; }
			set
			{
				logLevelEMail = value;
				comboBoxEMailLogLevel.SelectedValue = value;
			}
		}
		
		// debug masks
		
		public int DebugMask
		{
			// The getter returns the last value set or confirmed with OK, not the live combo
			// state.
			get { return debugMask; } 
			set
			{
				debugMask = value;
				// Splits the int into bytes from low to high. For example, 0x00150302 selects 0x02
				// in mask 1, 0x03 in mask 2, 0x15 in mask 3 and 0x00 in mask 4.
				comboBoxDebugMask1.SelectedValue = debugMask & 0xff;
				comboBoxDebugMask2.SelectedValue = (debugMask >> 8) & 0xff;
				comboBoxDebugMask3.SelectedValue = (debugMask >> 16) & 0xff;
				comboBoxDebugMask4.SelectedValue = (debugMask >> 24) & 0xff;
			}
		}
		
		// miscellaneous
		
		public bool EnableEventLog
		{
			get { return enableEventLog; }
			set
			{
				enableEventLog = value;
				checkBoxEventLog.Checked = enableEventLog;
			}
		}

		// log limits

        public int MaxSyslogSizeKB
        {
            get { return maxSyslogSizeKB; }
            set
            {
                // A positive value must lie within the control's 1 to 1000000 range, because
                // NumericUpDown throws when Value is outside Minimum and Maximum.
                if (value > 0) {
                    maxSyslogSizeKB = value;
                    numericUpDownSyslogSize.Value = value;
                    checkBoxSyslogSize.Checked = true;
                } else {
                    maxSyslogSizeKB = 0;
                    // With the limit off, the field becomes 0 but the spinner shows 1024, so
                    // checking the box again starts from that number.
                    numericUpDownSyslogSize.Value = 1024;  // default if not set
                    checkBoxSyslogSize.Checked = false;
                }
            }
        }

        public int MaxSyslogAgeDays
        {
            get { return maxSyslogAgeDays; }
            set
            {
                // The spinner accepts 1 to 3650 days; larger positive values throw on assignment.
                if (value > 0) {
                    maxSyslogAgeDays = value;
                    numericUpDownSyslogAge.Value = value;
                    checkBoxSyslogAge.Checked = true;
                } else {
                    maxSyslogAgeDays = 0;
                    numericUpDownSyslogAge.Value = 100;  // default if not set
                    checkBoxSyslogAge.Checked = false;
                }
            }
        }

        public int MaxEventLogAgeDays
        {
            get { return maxEventLogAgeDays; }
            set
            {
                if (value > 0) {
                    maxEventLogAgeDays = value;
                    numericUpDownEventLogAge.Value = value;
                    checkBoxEventLogAge.Checked = true;
                } else {
                    maxEventLogAgeDays = value;
                    // The spinner shows 3650 while the box stays unchecked.
                    numericUpDownEventLogAge.Value = 3650;  // default if not set
                    checkBoxEventLogAge.Checked = false;
                }
            }
        }
        
        #endregion
        
        
        #region event handlers
		
		/// <summary>
		/// Runs on OK before the dialog closes with DialogResult.OK. It copies every control into
		/// its field, which makes the getters return the edited values.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The unboxing cast to int relies on each list holding IntValueItem entries with an
			// int Value.
			logLevelSyslog = (int)comboBoxSyslogLevel.SelectedValue;
			logLevelConsole = (int)comboBoxConsoleLogLevel.SelectedValue;
			logLevelEMail = (int)comboBoxEMailLogLevel.SelectedValue;
			debugMask = (int)comboBoxDebugMask1.SelectedValue;
			// Rebuilds the mask from the four bytes, the reverse of the DebugMask setter. For
			// example, 0x02, 0x03, 0x15 and 0x00 give 0x00150302. A fourth byte of 0x80 or more
			// makes the int negative.
			debugMask |= ((int)comboBoxDebugMask2.SelectedValue << 8);
			debugMask |= ((int)comboBoxDebugMask3.SelectedValue << 16);
			debugMask |= ((int)comboBoxDebugMask4.SelectedValue << 24);
			enableEventLog = checkBoxEventLog.Checked;
			// An unchecked box stores 0, whatever number the spinner shows.
			if (checkBoxSyslogSize.Checked) {
				maxSyslogSizeKB = (int)numericUpDownSyslogSize.Value;
			} else {
				maxSyslogSizeKB = 0;
			}
			if (checkBoxSyslogAge.Checked) {
				maxSyslogAgeDays = (int)numericUpDownSyslogAge.Value;
			} else {
				maxSyslogAgeDays = 0;
			}
			if (checkBoxEventLogAge.Checked) {
				maxEventLogAgeDays = (int)numericUpDownEventLogAge.Value;
			} else {
				maxEventLogAgeDays = 0;
			}
		}

		/// <summary>
		/// Turns the spinner and its unit label on or off together with the box. The event fires
		/// only when Checked actually changes.
		/// </summary>
		private void checkBoxSyslogSize_CheckedChanged(object sender, EventArgs e)
		{
			numericUpDownSyslogSize.Enabled = labelSyslogSize.Enabled = checkBoxSyslogSize.Checked;
		}

		private void checkBoxSyslogAge_CheckedChanged(object sender, EventArgs e)
		{
			numericUpDownSyslogAge.Enabled = labelSyslogAge.Enabled = checkBoxSyslogAge.Checked;
		}

		private void checkBoxEventLogAge_CheckedChanged(object sender, EventArgs e)
		{
			numericUpDownEventLogAge.Enabled = labelEventLogAge.Enabled = checkBoxEventLogAge.Checked;
		}

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private TableLayoutPanel tableLayoutPanelSettings;
        private ThemedGroupBox groupBoxLogLevel;
        private TableLayoutPanel tableLayoutPanelLogLevel;
        private ThemedGroupBox groupBoxDebugMasks;
        private TableLayoutPanel tableLayoutPanelDebugMasks;
        private ThemedComboBox comboBoxEMailLogLevel;
        private ThemedComboBox comboBoxConsoleLogLevel;
        private Label labelEMailLogLevel;
        private Label labelConsoleLogLevel;
        private Label labelSyslogLevel;
        private ThemedComboBox comboBoxSyslogLevel;
        private ThemedCheckBox checkBoxEventLog;
        private ThemedComboBox comboBoxDebugMask4;
        private ThemedComboBox comboBoxDebugMask3;
        private ThemedComboBox comboBoxDebugMask2;
        private Label labelDebugMask4;
        private Label labelDebugMask3;
        private Label labelDebugMask2;
        private Label labelDebugMask1;
        private ThemedComboBox comboBoxDebugMask1;
        private ThemedGroupBox groupBoxLimits;
        private TableLayoutPanel tableLayoutPanelLimits;
        private ThemedCheckBox checkBoxSyslogSize;
        private ThemedCheckBox checkBoxSyslogAge;
        private ThemedCheckBox checkBoxEventLogAge;
        private NumericUpDown numericUpDownSyslogSize;
        private NumericUpDown numericUpDownSyslogAge;
        private NumericUpDown numericUpDownEventLogAge;
        private Label labelSyslogSize;
        private Label labelSyslogAge;
        private Label labelEventLogAge;

        /// <summary>
        /// Disposes the components container if it exists, then the base form with its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: nested table panels hold three group boxes above an OK/Cancel row. The
        /// spinner ranges are set here: 1 to 1000000 KB for size and 1 to 3650 days for both ages.
        /// It also wires the OK click and the three CheckedChanged handlers. SuspendLayout and
        /// BeginInit hold layout and value checks until the matching ResumeLayout and EndInit at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelSettings = new TableLayoutPanel();
            this.groupBoxLogLevel = new ThemedGroupBox();
            this.tableLayoutPanelLogLevel = new TableLayoutPanel();
            this.comboBoxEMailLogLevel = new ThemedComboBox();
            this.comboBoxConsoleLogLevel = new ThemedComboBox();
            this.labelEMailLogLevel = new Label();
            this.labelConsoleLogLevel = new Label();
            this.labelSyslogLevel = new Label();
            this.comboBoxSyslogLevel = new ThemedComboBox();
            this.checkBoxEventLog = new ThemedCheckBox();
            this.groupBoxDebugMasks = new ThemedGroupBox();
            this.tableLayoutPanelDebugMasks = new TableLayoutPanel();
            this.comboBoxDebugMask4 = new ThemedComboBox();
            this.comboBoxDebugMask3 = new ThemedComboBox();
            this.comboBoxDebugMask2 = new ThemedComboBox();
            this.labelDebugMask4 = new Label();
            this.labelDebugMask3 = new Label();
            this.labelDebugMask2 = new Label();
            this.labelDebugMask1 = new Label();
            this.comboBoxDebugMask1 = new ThemedComboBox();
            this.groupBoxLimits = new ThemedGroupBox();
            this.tableLayoutPanelLimits = new TableLayoutPanel();
            this.checkBoxSyslogSize = new ThemedCheckBox();
            this.checkBoxSyslogAge = new ThemedCheckBox();
            this.checkBoxEventLogAge = new ThemedCheckBox();
            this.numericUpDownSyslogSize = new NumericUpDown();
            this.numericUpDownSyslogAge = new NumericUpDown();
            this.numericUpDownEventLogAge = new NumericUpDown();
            this.labelSyslogSize = new Label();
            this.labelSyslogAge = new Label();
            this.labelEventLogAge = new Label();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelSettings.SuspendLayout();
            this.groupBoxLogLevel.SuspendLayout();
            this.tableLayoutPanelLogLevel.SuspendLayout();
            this.groupBoxDebugMasks.SuspendLayout();
            this.tableLayoutPanelDebugMasks.SuspendLayout();
            this.groupBoxLimits.SuspendLayout();
            this.tableLayoutPanelLimits.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownSyslogSize)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownSyslogAge)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownEventLogAge)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelSettings, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(426, 330);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(12, 270);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new Padding(0, 15, 0, 0);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.Size = new Size(402, 48);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(213, 18);
            this.buttonOk.MinimumSize = new Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(309, 18);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelSettings
            // 
            this.tableLayoutPanelSettings.AutoSize = true;
            this.tableLayoutPanelSettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSettings.ColumnCount = 2;
            this.tableLayoutPanelSettings.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelSettings.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxLogLevel, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxDebugMasks, 1, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxLimits, 0, 1);
            this.tableLayoutPanelSettings.Dock = DockStyle.Fill;
            this.tableLayoutPanelSettings.Location = new Point(12, 12);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.tableLayoutPanelSettings.RowCount = 2;
            this.tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelSettings.Size = new Size(402, 252);
            this.tableLayoutPanelSettings.TabIndex = 1;
            // 
            // groupBoxLogLevel
            // 
            this.groupBoxLogLevel.AutoSize = true;
            this.groupBoxLogLevel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxLogLevel.Controls.Add(this.tableLayoutPanelLogLevel);
            this.groupBoxLogLevel.Location = new Point(3, 3);
            this.groupBoxLogLevel.Name = "groupBoxLogLevel";
            this.groupBoxLogLevel.Size = new Size(188, 125);
            this.groupBoxLogLevel.TabIndex = 0;
            this.groupBoxLogLevel.TabStop = false;
            this.groupBoxLogLevel.Text = "Log level";
            // 
            // tableLayoutPanelLogLevel
            // 
            this.tableLayoutPanelLogLevel.AutoSize = true;
            this.tableLayoutPanelLogLevel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLogLevel.ColumnCount = 2;
            this.tableLayoutPanelLogLevel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelLogLevel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxEMailLogLevel, 1, 2);
            this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxConsoleLogLevel, 1, 1);
            this.tableLayoutPanelLogLevel.Controls.Add(this.labelEMailLogLevel, 0, 2);
            this.tableLayoutPanelLogLevel.Controls.Add(this.labelConsoleLogLevel, 0, 1);
            this.tableLayoutPanelLogLevel.Controls.Add(this.labelSyslogLevel, 0, 0);
            this.tableLayoutPanelLogLevel.Controls.Add(this.comboBoxSyslogLevel, 1, 0);
            this.tableLayoutPanelLogLevel.Controls.Add(this.checkBoxEventLog, 0, 3);
            this.tableLayoutPanelLogLevel.Dock = DockStyle.Fill;
            this.tableLayoutPanelLogLevel.Location = new Point(3, 18);
            this.tableLayoutPanelLogLevel.Name = "tableLayoutPanelLogLevel";
            this.tableLayoutPanelLogLevel.RowCount = 5;
            this.tableLayoutPanelLogLevel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLogLevel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLogLevel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLogLevel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLogLevel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLogLevel.Size = new Size(182, 104);
            this.tableLayoutPanelLogLevel.TabIndex = 0;
            // 
            // comboBoxEMailLogLevel
            // 
            this.comboBoxEMailLogLevel.Dock = DockStyle.Fill;
            this.comboBoxEMailLogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailLogLevel.FormattingEnabled = true;
            this.comboBoxEMailLogLevel.Location = new Point(58, 57);
            this.comboBoxEMailLogLevel.Name = "comboBoxEMailLogLevel";
            this.comboBoxEMailLogLevel.Size = new Size(121, 21);
            this.comboBoxEMailLogLevel.TabIndex = 5;
            // 
            // comboBoxConsoleLogLevel
            // 
            this.comboBoxConsoleLogLevel.Dock = DockStyle.Fill;
            this.comboBoxConsoleLogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxConsoleLogLevel.FormattingEnabled = true;
            this.comboBoxConsoleLogLevel.Location = new Point(58, 30);
            this.comboBoxConsoleLogLevel.Name = "comboBoxConsoleLogLevel";
            this.comboBoxConsoleLogLevel.Size = new Size(121, 21);
            this.comboBoxConsoleLogLevel.TabIndex = 4;
            // 
            // labelEMailLogLevel
            // 
            this.labelEMailLogLevel.AutoSize = true;
            this.labelEMailLogLevel.Dock = DockStyle.Fill;
            this.labelEMailLogLevel.Location = new Point(3, 54);
            this.labelEMailLogLevel.Name = "labelEMailLogLevel";
            this.labelEMailLogLevel.Size = new Size(49, 27);
            this.labelEMailLogLevel.TabIndex = 3;
            this.labelEMailLogLevel.Text = "E-Mail";
            this.labelEMailLogLevel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelConsoleLogLevel
            // 
            this.labelConsoleLogLevel.AutoSize = true;
            this.labelConsoleLogLevel.Dock = DockStyle.Fill;
            this.labelConsoleLogLevel.Location = new Point(3, 27);
            this.labelConsoleLogLevel.Name = "labelConsoleLogLevel";
            this.labelConsoleLogLevel.Size = new Size(49, 27);
            this.labelConsoleLogLevel.TabIndex = 2;
            this.labelConsoleLogLevel.Text = "Console";
            this.labelConsoleLogLevel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelSyslogLevel
            // 
            this.labelSyslogLevel.AutoSize = true;
            this.labelSyslogLevel.Dock = DockStyle.Fill;
            this.labelSyslogLevel.Location = new Point(3, 0);
            this.labelSyslogLevel.Name = "labelSyslogLevel";
            this.labelSyslogLevel.Size = new Size(49, 27);
            this.labelSyslogLevel.TabIndex = 0;
            this.labelSyslogLevel.Text = "Syslog";
            this.labelSyslogLevel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxSyslogLevel
            // 
            this.comboBoxSyslogLevel.Dock = DockStyle.Fill;
            this.comboBoxSyslogLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSyslogLevel.FormattingEnabled = true;
            this.comboBoxSyslogLevel.Location = new Point(58, 3);
            this.comboBoxSyslogLevel.Name = "comboBoxSyslogLevel";
            this.comboBoxSyslogLevel.Size = new Size(121, 21);
            this.comboBoxSyslogLevel.TabIndex = 1;
            // 
            // checkBoxEventLog
            // 
            this.checkBoxEventLog.AutoSize = true;
            this.checkBoxEventLog.CheckAlign = ContentAlignment.MiddleRight;
            this.tableLayoutPanelLogLevel.SetColumnSpan(this.checkBoxEventLog, 2);
            this.checkBoxEventLog.Dock = DockStyle.Fill;
            this.checkBoxEventLog.Location = new Point(3, 84);
            this.checkBoxEventLog.Name = "checkBoxEventLog";
            this.checkBoxEventLog.Size = new Size(176, 17);
            this.checkBoxEventLog.TabIndex = 6;
            this.checkBoxEventLog.Text = "Enable transaction log";
            this.checkBoxEventLog.UseVisualStyleBackColor = true;
            // 
            // groupBoxDebugMasks
            // 
            this.groupBoxDebugMasks.AutoSize = true;
            this.groupBoxDebugMasks.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxDebugMasks.Controls.Add(this.tableLayoutPanelDebugMasks);
            this.groupBoxDebugMasks.Dock = DockStyle.Fill;
            this.groupBoxDebugMasks.Location = new Point(197, 3);
            this.groupBoxDebugMasks.Name = "groupBoxDebugMasks";
            this.groupBoxDebugMasks.Size = new Size(202, 129);
            this.groupBoxDebugMasks.TabIndex = 1;
            this.groupBoxDebugMasks.TabStop = false;
            this.groupBoxDebugMasks.Text = "Debug masks";
            // 
            // tableLayoutPanelDebugMasks
            // 
            this.tableLayoutPanelDebugMasks.AutoSize = true;
            this.tableLayoutPanelDebugMasks.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDebugMasks.ColumnCount = 2;
            this.tableLayoutPanelDebugMasks.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDebugMasks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask4, 1, 3);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask3, 1, 2);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask2, 1, 1);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask4, 0, 3);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask3, 0, 2);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask2, 0, 1);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.labelDebugMask1, 0, 0);
            this.tableLayoutPanelDebugMasks.Controls.Add(this.comboBoxDebugMask1, 1, 0);
            this.tableLayoutPanelDebugMasks.Dock = DockStyle.Fill;
            this.tableLayoutPanelDebugMasks.Location = new Point(3, 18);
            this.tableLayoutPanelDebugMasks.Name = "tableLayoutPanelDebugMasks";
            this.tableLayoutPanelDebugMasks.RowCount = 5;
            this.tableLayoutPanelDebugMasks.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDebugMasks.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDebugMasks.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDebugMasks.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDebugMasks.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDebugMasks.Size = new Size(196, 108);
            this.tableLayoutPanelDebugMasks.TabIndex = 0;
            // 
            // comboBoxDebugMask4
            // 
            this.comboBoxDebugMask4.Dock = DockStyle.Fill;
            this.comboBoxDebugMask4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDebugMask4.FormattingEnabled = true;
            this.comboBoxDebugMask4.Location = new Point(52, 84);
            this.comboBoxDebugMask4.Name = "comboBoxDebugMask4";
            this.comboBoxDebugMask4.Size = new Size(141, 21);
            this.comboBoxDebugMask4.TabIndex = 7;
            // 
            // comboBoxDebugMask3
            // 
            this.comboBoxDebugMask3.Dock = DockStyle.Fill;
            this.comboBoxDebugMask3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDebugMask3.FormattingEnabled = true;
            this.comboBoxDebugMask3.Location = new Point(52, 57);
            this.comboBoxDebugMask3.Name = "comboBoxDebugMask3";
            this.comboBoxDebugMask3.Size = new Size(141, 21);
            this.comboBoxDebugMask3.TabIndex = 6;
            // 
            // comboBoxDebugMask2
            // 
            this.comboBoxDebugMask2.Dock = DockStyle.Fill;
            this.comboBoxDebugMask2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDebugMask2.FormattingEnabled = true;
            this.comboBoxDebugMask2.Location = new Point(52, 30);
            this.comboBoxDebugMask2.Name = "comboBoxDebugMask2";
            this.comboBoxDebugMask2.Size = new Size(141, 21);
            this.comboBoxDebugMask2.TabIndex = 5;
            // 
            // labelDebugMask4
            // 
            this.labelDebugMask4.AutoSize = true;
            this.labelDebugMask4.Dock = DockStyle.Fill;
            this.labelDebugMask4.Location = new Point(3, 81);
            this.labelDebugMask4.Name = "labelDebugMask4";
            this.labelDebugMask4.Size = new Size(43, 27);
            this.labelDebugMask4.TabIndex = 3;
            this.labelDebugMask4.Text = "Mask 4";
            this.labelDebugMask4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDebugMask3
            // 
            this.labelDebugMask3.AutoSize = true;
            this.labelDebugMask3.Dock = DockStyle.Fill;
            this.labelDebugMask3.Location = new Point(3, 54);
            this.labelDebugMask3.Name = "labelDebugMask3";
            this.labelDebugMask3.Size = new Size(43, 27);
            this.labelDebugMask3.TabIndex = 2;
            this.labelDebugMask3.Text = "Mask 3";
            this.labelDebugMask3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDebugMask2
            // 
            this.labelDebugMask2.AutoSize = true;
            this.labelDebugMask2.Dock = DockStyle.Fill;
            this.labelDebugMask2.Location = new Point(3, 27);
            this.labelDebugMask2.Name = "labelDebugMask2";
            this.labelDebugMask2.Size = new Size(43, 27);
            this.labelDebugMask2.TabIndex = 1;
            this.labelDebugMask2.Text = "Mask 2";
            this.labelDebugMask2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDebugMask1
            // 
            this.labelDebugMask1.AutoSize = true;
            this.labelDebugMask1.Dock = DockStyle.Fill;
            this.labelDebugMask1.Location = new Point(3, 0);
            this.labelDebugMask1.Name = "labelDebugMask1";
            this.labelDebugMask1.Size = new Size(43, 27);
            this.labelDebugMask1.TabIndex = 0;
            this.labelDebugMask1.Text = "Mask 1";
            this.labelDebugMask1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxDebugMask1
            // 
            this.comboBoxDebugMask1.Dock = DockStyle.Fill;
            this.comboBoxDebugMask1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDebugMask1.FormattingEnabled = true;
            this.comboBoxDebugMask1.Location = new Point(52, 3);
            this.comboBoxDebugMask1.Name = "comboBoxDebugMask1";
            this.comboBoxDebugMask1.Size = new Size(141, 21);
            this.comboBoxDebugMask1.TabIndex = 4;
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.AutoSize = true;
            this.groupBoxLimits.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSettings.SetColumnSpan(this.groupBoxLimits, 2);
            this.groupBoxLimits.Controls.Add(this.tableLayoutPanelLimits);
            this.groupBoxLimits.Dock = DockStyle.Fill;
            this.groupBoxLimits.Location = new Point(3, 138);
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.Size = new Size(396, 111);
            this.groupBoxLimits.TabIndex = 2;
            this.groupBoxLimits.TabStop = false;
            this.groupBoxLimits.Text = "Log limits";
            // 
            // tableLayoutPanelLimits
            // 
            this.tableLayoutPanelLimits.AutoSize = true;
            this.tableLayoutPanelLimits.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLimits.ColumnCount = 3;
            this.tableLayoutPanelLimits.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelLimits.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelLimits.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelLimits.Controls.Add(this.checkBoxSyslogSize, 0, 0);
            this.tableLayoutPanelLimits.Controls.Add(this.checkBoxSyslogAge, 0, 1);
            this.tableLayoutPanelLimits.Controls.Add(this.checkBoxEventLogAge, 0, 2);
            this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownSyslogSize, 1, 0);
            this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownSyslogAge, 1, 1);
            this.tableLayoutPanelLimits.Controls.Add(this.numericUpDownEventLogAge, 1, 2);
            this.tableLayoutPanelLimits.Controls.Add(this.labelSyslogSize, 2, 0);
            this.tableLayoutPanelLimits.Controls.Add(this.labelSyslogAge, 2, 1);
            this.tableLayoutPanelLimits.Controls.Add(this.labelEventLogAge, 2, 2);
            this.tableLayoutPanelLimits.Dock = DockStyle.Fill;
            this.tableLayoutPanelLimits.Location = new Point(3, 18);
            this.tableLayoutPanelLimits.Name = "tableLayoutPanelLimits";
            this.tableLayoutPanelLimits.RowCount = 4;
            this.tableLayoutPanelLimits.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLimits.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLimits.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLimits.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelLimits.Size = new Size(390, 90);
            this.tableLayoutPanelLimits.TabIndex = 0;
            // 
            // checkBoxSyslogSize
            // 
            this.checkBoxSyslogSize.AutoSize = true;
            this.checkBoxSyslogSize.Dock = DockStyle.Fill;
            this.checkBoxSyslogSize.Location = new Point(3, 3);
            this.checkBoxSyslogSize.Name = "checkBoxSyslogSize";
            this.checkBoxSyslogSize.Size = new Size(237, 22);
            this.checkBoxSyslogSize.TabIndex = 0;
            this.checkBoxSyslogSize.Text = "limit syslog size at";
            this.checkBoxSyslogSize.UseVisualStyleBackColor = true;
            this.checkBoxSyslogSize.CheckedChanged += new EventHandler(this.checkBoxSyslogSize_CheckedChanged);
            // 
            // checkBoxSyslogAge
            // 
            this.checkBoxSyslogAge.AutoSize = true;
            this.checkBoxSyslogAge.Dock = DockStyle.Fill;
            this.checkBoxSyslogAge.Location = new Point(3, 31);
            this.checkBoxSyslogAge.Name = "checkBoxSyslogAge";
            this.checkBoxSyslogAge.Size = new Size(237, 22);
            this.checkBoxSyslogAge.TabIndex = 1;
            this.checkBoxSyslogAge.Text = "automatically delete syslog file after";
            this.checkBoxSyslogAge.UseVisualStyleBackColor = true;
            this.checkBoxSyslogAge.CheckedChanged += new EventHandler(this.checkBoxSyslogAge_CheckedChanged);
            // 
            // checkBoxEventLogAge
            // 
            this.checkBoxEventLogAge.AutoSize = true;
            this.checkBoxEventLogAge.Dock = DockStyle.Fill;
            this.checkBoxEventLogAge.Location = new Point(3, 59);
            this.checkBoxEventLogAge.Name = "checkBoxEventLogAge";
            this.checkBoxEventLogAge.Size = new Size(237, 22);
            this.checkBoxEventLogAge.TabIndex = 2;
            this.checkBoxEventLogAge.Text = "automatically delete transaction log after";
            this.checkBoxEventLogAge.UseVisualStyleBackColor = true;
            this.checkBoxEventLogAge.CheckedChanged += new EventHandler(this.checkBoxEventLogAge_CheckedChanged);
            // 
            // numericUpDownSyslogSize
            // 
            this.numericUpDownSyslogSize.Location = new Point(246, 3);
            this.numericUpDownSyslogSize.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownSyslogSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSyslogSize.Name = "numericUpDownSyslogSize";
            this.numericUpDownSyslogSize.Size = new Size(90, 22);
            this.numericUpDownSyslogSize.TabIndex = 3;
            this.numericUpDownSyslogSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericUpDownSyslogAge
            // 
            this.numericUpDownSyslogAge.Location = new Point(246, 31);
            this.numericUpDownSyslogAge.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.numericUpDownSyslogAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSyslogAge.Name = "numericUpDownSyslogAge";
            this.numericUpDownSyslogAge.Size = new Size(90, 22);
            this.numericUpDownSyslogAge.TabIndex = 4;
            this.numericUpDownSyslogAge.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericUpDownEventLogAge
            // 
            this.numericUpDownEventLogAge.Location = new Point(246, 59);
            this.numericUpDownEventLogAge.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.numericUpDownEventLogAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEventLogAge.Name = "numericUpDownEventLogAge";
            this.numericUpDownEventLogAge.Size = new Size(90, 22);
            this.numericUpDownEventLogAge.TabIndex = 5;
            this.numericUpDownEventLogAge.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelSyslogSize
            // 
            this.labelSyslogSize.AutoSize = true;
            this.labelSyslogSize.Dock = DockStyle.Fill;
            this.labelSyslogSize.Location = new Point(342, 0);
            this.labelSyslogSize.Name = "labelSyslogSize";
            this.labelSyslogSize.Size = new Size(45, 28);
            this.labelSyslogSize.TabIndex = 6;
            this.labelSyslogSize.Text = "KB";
            this.labelSyslogSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelSyslogAge
            // 
            this.labelSyslogAge.AutoSize = true;
            this.labelSyslogAge.Dock = DockStyle.Fill;
            this.labelSyslogAge.Location = new Point(342, 28);
            this.labelSyslogAge.Name = "labelSyslogAge";
            this.labelSyslogAge.Size = new Size(45, 28);
            this.labelSyslogAge.TabIndex = 7;
            this.labelSyslogAge.Text = "days";
            this.labelSyslogAge.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelEventLogAge
            // 
            this.labelEventLogAge.AutoSize = true;
            this.labelEventLogAge.Dock = DockStyle.Fill;
            this.labelEventLogAge.Location = new Point(342, 56);
            this.labelEventLogAge.Name = "labelEventLogAge";
            this.labelEventLogAge.Size = new Size(45, 28);
            this.labelEventLogAge.TabIndex = 8;
            this.labelEventLogAge.Text = "days";
            this.labelEventLogAge.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LoggingSettingsForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(426, 330);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "loggingSettings";
            this.Text = "VoIP Server Settings";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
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
            ((ISupportInitialize)(this.numericUpDownSyslogSize)).EndInit();
            ((ISupportInitialize)(this.numericUpDownSyslogAge)).EndInit();
            ((ISupportInitialize)(this.numericUpDownEventLogAge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// A binding item for the combo boxes. Its property names must match the DisplayMember
        /// "Name" and ValueMember "Value" strings used in LocalizeComponent, or the binding finds
        /// no property.
        /// </summary>
        private class IntValueItem
        {
            public IntValueItem(string name, int value)
            {
                this.Name = name;
                this.Value = value;
            }

            public string Name { get; set; }
            public int Value { get; set; }
        }
	}
}
