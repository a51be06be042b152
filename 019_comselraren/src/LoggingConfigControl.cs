/*
 * A settings panel edits one LoggingConfigModel: three log-level choices, a 32-bit debug mask
 * split into four byte-wide picks, a transaction log switch and three optional limits. The
 * constructor loads the model from persistence and pushes it into the controls.
 * ReadModelFromControls builds a new model from whatever is on screen, and Modified compares that
 * against the stored model to enable or disable Apply and Discard. Apply saves the on-screen model
 * as the new baseline, and Discard pushes the baseline back. The applyingModel flag suppresses
 * button updates while code, not the user, is changing controls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


using com.selraren;

namespace com.selraren
{
	public partial class LoggingConfigControl : ConfigControlBase, ILocalizableComponent
	{
		private L.AutoUpdater localizationUpdater;

		/// <summary>
		/// Baseline the on-screen values are compared against. It is replaced only by Save and read
		/// back by Discard.
		/// </summary>
		private LoggingConfigModel model;
		/// <summary>
		/// Set while controls are changed in bulk, so that each change event does not recompute
		/// Modified from a half-updated form.
		/// </summary>
		private bool applyingModel;

		public LoggingConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
			: base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
		{
			InitializeComponent();

			this.localizationUpdater = new L.AutoUpdater(this);

			// The combo boxes must already hold their item lists for the SelectedValue assignments
			// in ApplyModelToControls to find a matching entry.
			this.model = this.persistence.LoggingSettings;
			this.ApplyModelToControls(this.model);
		}

		public void LocalizeComponent()
		{
			// The same method also rebinds the lists and relabels every control, so it can run
			// again at any time without losing the user's pending edits.
			this.Text = L.SOf("Logging Settings");

			// Rebinding resets the combo boxes, so keep what is shown and put it back afterwards.
			LoggingConfigModel current = (this.model != null) ? ReadModelFromControls() : null;
			// Rebinding fires SelectedIndexChanged, and SetApplyDiscardButtonStates would then
			// read controls whose lists are only partly bound.
			this.applyingModel = true;

			// Levels 0 to 7 run from most to least severe, and "None" carries -1. The combo's
			// ValueMember maps each display name back to one of these ints.
			var logLevelList = new List<IntValueItem>
						 {
							 new IntValueItem(L.SOf("Emergency"),   0),
							 new IntValueItem(L.SOf("Alert"),       1),
							 new IntValueItem(L.SOf("Critical"),    2),
							 new IntValueItem(L.SOf("Error"),       3),
							 new IntValueItem(L.SOf("Warning"),     4),
							 new IntValueItem(L.SOf("Notice"),      5),
							 new IntValueItem(L.SOf("Information"), 6),
							 new IntValueItem(L.SOf("Debug"),       7),
							 new IntValueItem(L.SOf("None"),       -1)
						 };
			// Each combo gets its own list object. Two controls bound to the same list share one
			// binding position, so picking a level in one would move the others too.
			var syslogLevelList = new List<IntValueItem>(logLevelList);
			var emailLogLevelList = new List<IntValueItem>(logLevelList);

			this.comboBoxSyslogLevel.DataSource = logLevelList;
			this.comboBoxSyslogLevel.DisplayMember = "Name";
			this.comboBoxSyslogLevel.ValueMember = "Value";
			this.comboBoxConsoleLogLevel.DataSource = syslogLevelList;
			this.comboBoxConsoleLogLevel.DisplayMember = "Name";
			this.comboBoxConsoleLogLevel.ValueMember = "Value";
			this.comboBoxEMailLogLevel.DataSource = emailLogLevelList;
			this.comboBoxEMailLogLevel.DisplayMember = "Name";
			this.comboBoxEMailLogLevel.ValueMember = "Value";

			var debugMaskList = new List<IntValueItem>();
			// Every byte value 0x00 to 0xff gets an entry, so any stored mask byte has an item to
			// select. For example, i = 10 gives "0x0a".
			for(int i=0; i<256; ++i)
			{
				debugMaskList.Add(new IntValueItem("0x" + i.ToString("x2"), i));
			}
			// The naming tables depend on the server's parameter schema. From 27 on, named masks
			// start at 0x41. Higher schemas add names further up: 29 adds 0x57 to 0x72, 30 adds
			// 0x73 and 0x74, and 32 adds 0x75. Unnamed bytes keep their bare hex label.
			if (this.serverVersion.ParamsSchema >= 27)
			{
				debugMaskList[0x00].Name = "0x00 None";
				debugMaskList[0x01].Name = "0x01 libcompat";
				debugMaskList[0x41].Name = "0x41 Line voltages";
				debugMaskList[0x42].Name = "0x42 CRC error frames";
				debugMaskList[0x43].Name = "0x43 CAS events and R2 tones";
				debugMaskList[0x44].Name = "0x44 MAN3000 call matching";
				debugMaskList[0x45].Name = "0x45 Configuration";
				debugMaskList[0x46].Name = "0x46 SIP";
				debugMaskList[0x47].Name = "0x47 PLL";
				debugMaskList[0x48].Name = "0x48 Call matching";
				debugMaskList[0x49].Name = "0x49 Audio processor";
				debugMaskList[0x4a].Name = "0x4a DNS resolver";
				debugMaskList[0x4b].Name = "0x4b ISDN DSS1";
				debugMaskList[0x4c].Name = "0x4c SIP splitter";
				debugMaskList[0x4d].Name = "0x4d SIP call instances";
				debugMaskList[0x4e].Name = "0x4e SIP state machine";
				debugMaskList[0x4f].Name = "0x4f Registry access";
				debugMaskList[0x50].Name = "0x50 DTMF";
				debugMaskList[0x51].Name = "0x51 ISDN PID tracking";
				debugMaskList[0x52].Name = "0x52 Line state";
				debugMaskList[0x53].Name = "0x53 Collector";
				debugMaskList[0x54].Name = "0x54 SQLite";
				debugMaskList[0x55].Name = "0x55 File operations";
				debugMaskList[0x56].Name = "0x56 TAPI connector";
				if (this.serverVersion.ParamsSchema >= 29)
				{
					debugMaskList[0x57].Name = "0x57 Analogue POTS state machine";
					debugMaskList[0x58].Name = "0x58 ATIS decoder";
					debugMaskList[0x59].Name = "0x59 Framing";
					debugMaskList[0x5a].Name = "0x5a Recording control";
					debugMaskList[0x5b].Name = "0x5b Timestamp corrections";
					debugMaskList[0x5c].Name = "0x5c SIP/SDP decoder";
					debugMaskList[0x5d].Name = "0x5d CID decoder";
					debugMaskList[0x5e].Name = "0x5e DASS2 L3 state machine";
					debugMaskList[0x5f].Name = "0x5f Demuxer";
					debugMaskList[0x60].Name = "0x60 USB device";
					debugMaskList[0x61].Name = "0x61 DPNSS L3 state machine";
					debugMaskList[0x62].Name = "0x62 Eth TAP";
					debugMaskList[0x63].Name = "0x63 Device thread";
					debugMaskList[0x64].Name = "0x64 Inno RTP";
					debugMaskList[0x65].Name = "0x65 JBI/JAM";
					debugMaskList[0x66].Name = "0x66 Jitter buffer";
					debugMaskList[0x67].Name = "0x67 ILID";
					debugMaskList[0x68].Name = "0x68 Indexer";
					debugMaskList[0x69].Name = "0x69 License management";
					debugMaskList[0x6a].Name = "0x6a Line events";
					debugMaskList[0x6b].Name = "0x6b Recording service";
					debugMaskList[0x6c].Name = "0x6c Network server";
					debugMaskList[0x6d].Name = "0x6d E-mail via SMTP";
					debugMaskList[0x6e].Name = "0x6e Vox event";
					debugMaskList[0x6f].Name = "0x6f V.23";
					debugMaskList[0x70].Name = "0x70 T.38";
					debugMaskList[0x71].Name = "0x71 ISDN layer 1";
					debugMaskList[0x72].Name = "0x72 ISDN";
				}
				if (this.serverVersion.ParamsSchema >= 30)
				{
					debugMaskList[0x73].Name = "0x73 Jitter buffer warnings";
					debugMaskList[0x74].Name = "0x74 Line state message allocations";
				}
				if (this.serverVersion.ParamsSchema >= 32)
				{
					debugMaskList[0x75].Name = "0x75 User extension table operations";
				}
			}
			else
			{
				// Below schema 27, the same kinds of masks are numbered from 0x01 upward.
				debugMaskList[0x00].Name = "0x00 None";
				debugMaskList[0x01].Name = "0x01 Line voltages";
				debugMaskList[0x02].Name = "0x02 CRC error frames";
				debugMaskList[0x03].Name = "0x03 CAS events and R2 tones";
				debugMaskList[0x04].Name = "0x04 MAN3000 call matching";
				debugMaskList[0x05].Name = "0x05 Configuration";
				debugMaskList[0x06].Name = "0x06 SIP";
				debugMaskList[0x07].Name = "0x07 PLL";
				debugMaskList[0x08].Name = "0x08 Call matching";
				debugMaskList[0x09].Name = "0x09 Audio processor";
				debugMaskList[0x0a].Name = "0x0a DNS resolver";
				debugMaskList[0x0b].Name = "0x0b ISDN DSS1";
				debugMaskList[0x0c].Name = "0x0c SIP splitter";
				debugMaskList[0x0d].Name = "0x0d SIP call instances";
				debugMaskList[0x0e].Name = "0x0e SIP state machine";
				debugMaskList[0x0f].Name = "0x0f Registry access";
				debugMaskList[0x10].Name = "0x10 DTMF";
				debugMaskList[0x11].Name = "0x11 ISDN PID tracking";
				debugMaskList[0x12].Name = "0x12 Line state";
				debugMaskList[0x13].Name = "0x13 Collector";
				debugMaskList[0x14].Name = "0x14 SQLite";
				debugMaskList[0x15].Name = "0x15 File operations";
			}

			// The copies hold the same IntValueItem objects, but as separate lists each mask combo
			// keeps its own selection.
			var debugMaskList1 = new List<IntValueItem>(debugMaskList);
			var debugMaskList2 = new List<IntValueItem>(debugMaskList);
			var debugMaskList3 = new List<IntValueItem>(debugMaskList);
			this.comboBoxDebugMask1.DataSource = debugMaskList;
			this.comboBoxDebugMask1.DisplayMember = "Name";
			this.comboBoxDebugMask1.ValueMember = "Value";
			this.comboBoxDebugMask2.DataSource = debugMaskList1;
			this.comboBoxDebugMask2.DisplayMember = "Name";
			this.comboBoxDebugMask2.ValueMember = "Value";
			this.comboBoxDebugMask3.DataSource = debugMaskList2;
			this.comboBoxDebugMask3.DisplayMember = "Name";
			this.comboBoxDebugMask3.ValueMember = "Value";
			this.comboBoxDebugMask4.DataSource = debugMaskList3;
			this.comboBoxDebugMask4.DisplayMember = "Name";
			this.comboBoxDebugMask4.ValueMember = "Value";

			this.applyingModel = false;
			// Only restores when a model was captured above. On the first call, before the
			// constructor has set model, there is nothing to restore yet.
			if (current != null)
			{
				ApplyModelToControls(current);
			}

			this.groupBoxLogLevel.Text = L.SOf("Log level");
			this.groupBoxDebugMasks.Text = L.SOf("Debug masks");
			this.groupBoxLimits.Text = L.SOf("Log limits");

			this.labelSyslogLevel.Text = L.SOf("Syslog");
			this.labelConsoleLogLevel.Text = L.SOf("Console");
			this.labelEMailLogLevel.Text = L.SOf("E-Mail");
			this.labelDebugMask1.Text = L.SOf("Mask 1");
			this.labelDebugMask2.Text = L.SOf("Mask 2");
			this.labelDebugMask3.Text = L.SOf("Mask 3");
			this.labelDebugMask4.Text = L.SOf("Mask 4");
			this.labelSyslogSize.Text = L.SOf("KB");
			this.labelSyslogAge.Text = L.SOf("days");
			this.labelEventLogAge.Text = L.SOf("days");

			this.checkBoxSyslogSize.Text = L.SOf("Limit size of syslog file at");
			this.checkBoxSyslogAge.Text = L.SOf("Automatically delete syslog file after");
			this.checkBoxEventLogAge.Text = L.SOf("Automatically delete transaction log file after");
			this.checkBoxEventLog.Text = L.SOf("Enable transaction log");

			this.buttonApply.Text = L.SOf("Apply");
			this.buttonDiscard.Text = L.SOf("Discard");
		}

		//-----------------------------------------------------------------
		// Save and discard settings

		public override bool Modified
		{
			get
			{
				// With no baseline loaded there is nothing to compare, so the panel reports no
				// changes.
				if (this.model != null)
				{
					LoggingConfigModel m = ReadModelFromControls();
					if (m != null)
					{
						// Uses LoggingConfigModel.Equals to decide whether any on-screen value
						// differs from the baseline.
						return !m.Equals(this.model);
					}
				}
				return false;
			}
		}

		public override void Save()
		{
			// Becomes the new baseline, so Modified turns false right after a save until the user
			// edits again.
			this.model = ReadModelFromControls();

			this.persistence.LoggingSettings = this.model;
		}

		private void ApplyModelToControls(LoggingConfigModel model)
		{
			// Every assignment below fires a change handler. The handlers still update enabled
			// states, but the button update waits until the end.
			this.applyingModel = true;

			this.comboBoxSyslogLevel.SelectedValue = model.LogLevelSyslog;
			this.comboBoxConsoleLogLevel.SelectedValue = model.LogLevelConsole;
			this.comboBoxEMailLogLevel.SelectedValue = model.LogLevelEMail;
			// Byte 0 of DebugMask goes to Mask 1 and byte 1 to Mask 2. For example, DebugMask
			// 0x4641 selects 0x41 in Mask 1 and 0x46 in Mask 2.
			this.comboBoxDebugMask1.SelectedValue = model.DebugMask & 0x000000ff;
			this.comboBoxDebugMask2.SelectedValue = (model.DebugMask & 0x0000ff00) >> 8;
			this.comboBoxDebugMask3.SelectedValue = (model.DebugMask & 0x00ff0000) >> 16;
			// Shifts first and masks after. A set top bit makes DebugMask negative, and >> then
			// sign-extends. For example, 0x80 in the top byte gives -128 after the shift, and &
			// 0xff turns that back into 0x80.
			this.comboBoxDebugMask4.SelectedValue = (model.DebugMask >> 24) & 0x000000ff;
			this.checkBoxEventLog.Checked = model.EnableEventLog;
			// A limit of 0 or less means no limit, so the checkbox is cleared. The spinner still
			// gets a usable default (1024 KB, 100 days, 3650 days) to show if the user ticks the
			// box. A positive value must lie within the spinner's Minimum and Maximum, because
			// NumericUpDown rejects values outside them.
			if (model.MaxSyslogSizeKB > 0)
			{
				this.numericUpDownSyslogSize.Value = model.MaxSyslogSizeKB;
				this.checkBoxSyslogSize.Checked = true;
			}
			else
			{
				this.numericUpDownSyslogSize.Value = 1024;
				this.checkBoxSyslogSize.Checked = false;
			}
			if (model.MaxSyslogAgeDays > 0)
			{
				this.numericUpDownSyslogAge.Value = model.MaxSyslogAgeDays;
				this.checkBoxSyslogAge.Checked = true;
			}
			else
			{
				this.numericUpDownSyslogAge.Value = 100;
				this.checkBoxSyslogAge.Checked = false;
			}
			if (model.MaxEventLogAgeDays > 0)
			{
				this.numericUpDownEventLogAge.Value = model.MaxEventLogAgeDays;
				this.checkBoxEventLogAge.Checked = true;
			}
			else
			{
				this.numericUpDownEventLogAge.Value = 3650;
				this.checkBoxEventLogAge.Checked = false;
			}

			this.applyingModel = false;
			// Runs once after the flag is cleared, so the buttons reflect the fully applied model.
			// After Discard both end up disabled.
			SetApplyDiscardButtonStates();
		}

		private LoggingConfigModel ReadModelFromControls()
		{
			// Each SelectedValue is cast straight to int, so every combo must be bound and have a
			// selection when this runs.
			LoggingConfigModel model = new LoggingConfigModel
						 {
							 LogLevelSyslog = (int) this.comboBoxSyslogLevel.SelectedValue,
							 LogLevelConsole = (int) this.comboBoxConsoleLogLevel.SelectedValue,
							 LogLevelEMail = (int) this.comboBoxEMailLogLevel.SelectedValue,
							 DebugMask = ((int) this.comboBoxDebugMask1.SelectedValue) |
										 ((int) this.comboBoxDebugMask2.SelectedValue << 8) |
										 ((int) this.comboBoxDebugMask3.SelectedValue << 16) |
										 ((int) this.comboBoxDebugMask4.SelectedValue << 24),
							 EnableEventLog = this.checkBoxEventLog.Checked,
							 MaxSyslogSizeKB = (this.checkBoxSyslogSize.Checked)
												   ? (int) this.numericUpDownSyslogSize.Value
												   : 0,
							 MaxSyslogAgeDays = (this.checkBoxSyslogAge.Checked)
													? (int) this.numericUpDownSyslogAge.Value
													: 0,
							 MaxEventLogAgeDays = (this.checkBoxEventLogAge.Checked)
													  ? (int) this.numericUpDownEventLogAge.Value
													  : 0
						 };

			return model;
		}

		private void SetApplyDiscardButtonStates()
		{
			if (!this.applyingModel)
			{
				// Both buttons share one state: each is enabled only while the screen differs from
				// the baseline.
				this.buttonApply.Enabled = this.buttonDiscard.Enabled = this.Modified;
			}
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			Save();

			SetApplyDiscardButtonStates();
		}

		private void buttonDiscard_Click(object sender, EventArgs e)
		{
			// Restores the last saved or loaded model. Its final SetApplyDiscardButtonStates call
			// disables both buttons again.
			ApplyModelToControls(this.model);
		}

		//-----------------------------------------------------------------
		// Event handlers

		private void checkBoxSyslogSize_CheckedChanged(object sender, EventArgs e)
		{
			// The spinner and its unit label are usable only while the limit is ticked, since an
			// unticked limit is saved as 0.
			this.numericUpDownSyslogSize.Enabled = this.labelSyslogSize.Enabled = this.checkBoxSyslogSize.Checked;
			SetApplyDiscardButtonStates();
		}

		private void checkBoxSyslogAge_CheckedChanged(object sender, EventArgs e)
		{
			this.numericUpDownSyslogAge.Enabled = this.labelSyslogAge.Enabled = this.checkBoxSyslogAge.Checked;
			SetApplyDiscardButtonStates();
		}

		private void checkBoxEventLogAge_CheckedChanged(object sender, EventArgs e)
		{
			this.numericUpDownEventLogAge.Enabled = this.labelEventLogAge.Enabled = this.checkBoxEventLogAge.Checked;
			SetApplyDiscardButtonStates();
		}

		/// <summary>
		/// Shared by all seven combo boxes. Any selection change re-evaluates Modified.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetApplyDiscardButtonStates();
		}

		/// <summary>
		/// Shared by the three limit spinners.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			SetApplyDiscardButtonStates();
		}

		//-----------------------------------------------------------------

		class IntValueItem
		{
			/// <summary>
			/// The binding code finds these properties by the strings "Name" and "Value" given as
			/// DisplayMember and ValueMember. Renaming them here breaks those bindings without a
			/// compile error.
			/// </summary>
			public IntValueItem(string name, int value)
			{
				this.Name = name;
				this.Value = value;
			}

			/// <summary>
			/// Writable because the debug mask entries get descriptive names after they are
			/// created.
			/// </summary>
			public string Name { get; set; }
			public int Value { get; set; }
		}
	}
}
