/*
 * Edits one phone line's option bits and off-hook threshold in a sheet dialog. The constructor
 * unpacks the A2Options bit field into two checkboxes and a remote-hangup combo box. Apply packs
 * them back into A2Options and closes the form, while VoltageThreshold reads the spinner directly.
 * When the server params schema is 14 or newer, a one-second timer asks the recording service for
 * the line voltage until the form closes or is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.selraren;


namespace com.selraren
{
	public class PhoneLineSettingsForm : SheetForm, ILocalizableComponent
	{
		private HelpBrowser helpBrowser;

		/// <summary>
		/// serial and portIdx identify the line that GetVoltage is asked about on every tick.
		/// </summary>
		private string serial;
		private int portIdx;
		private L.AutoUpdater localizationUpdater = null;

		private IRecordingServiceControl recordingServiceControl;
		private int serverParamsSchemaVersion;
		/// <summary>
		/// Stays null below schema 14. It is set back to null once stopped, so FormClosing and
		/// Dispose never stop it twice.
		/// </summary>
		private Timer voltageTimer = null;
	
		public PhoneLineSettingsForm(Form parent, string serial, int portIdx, int a2Options, int threshold, IRecordingServiceControl recordingServiceControl,
			int serverParamsSchemaVersion, HelpBrowser helpBrowser)
		{
			this.serial = serial;
			this.portIdx = portIdx;
            // Assigned before the checkbox and combo box setup below, because all of that is
            // derived from it.
            this.A2Options = a2Options;
			InitializeComponent();
			this.Icon = parent.Icon;
			this.localizationUpdater = new L.AutoUpdater(this);

			this.recordingServiceControl = recordingServiceControl;
			this.serverParamsSchemaVersion = serverParamsSchemaVersion;
			this.helpBrowser = helpBrowser;

			checkBox50HzRingSupport.Checked = GetA2Option(LineTypeFlags._50HZRing);
			checkBoxPulseDialingSupport.Checked = GetA2Option(LineTypeFlags.HavePulseDial);
			// NumericUpDown throws if threshold lies outside 0 to 999.
			numericUpDownThreshold.Value = threshold;
			// The combo box gets its items only in LocalizeComponent, so they must already be
			// present here.
			comboBoxRemoteHangup.SelectedIndex = 0;
			// Picks the first option whose mask bit is set. Mask 0 never matches, so "None" stays
			// selected unless bit 0 or 1 is set. Example: A2Options 10 (bits 1 and 3) fails at i=1
			// (1&10=0) and matches at i=2 (2&10=2).
			for(int i = 0; i < remoteHangupOptions.Length; i++)
			{
				if((remoteHangupOptions[i].mask & this.A2Options) != 0)
				{
					comboBoxRemoteHangup.SelectedIndex = i;
					break;
				}
			}

			// Older schemas get no polling, and textBoxVoltage stays empty.
			if(this.serverParamsSchemaVersion >= 14)
			{
				voltageTimer = new Timer();
				voltageTimer.Interval = 1000;
				voltageTimer.Tick += new EventHandler(VoltageTimer_Tick);
				voltageTimer.Start();
			}
		}

		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so the text box is written directly. Each
		/// tick makes one synchronous service call.
		/// </summary>
		private void VoltageTimer_Tick(object sender, EventArgs e)
		{
			int voltage = recordingServiceControl.GetVoltage(serial, portIdx);
			textBoxVoltage.Text = voltage.ToString() + "V";
		}

		/// <summary>
		/// The array order is the combo box order, and SelectedIndex indexes this array. Masks 1
		/// and 2 are the bits for KBreakDisconnect and PolarityDisconnect.
		/// </summary>
		private RemoteHangupOption[] remoteHangupOptions = new RemoteHangupOption[]
				{
						new RemoteHangupOption(0, L.KOf("None")),
						new RemoteHangupOption(1, L.KOf("K-Break")),
						new RemoteHangupOption(2, L.KOf("Polarity Reversal"))
				};
		private struct RemoteHangupOption
		{
			public RemoteHangupOption(int mask, L.Key stringId)
			{
				this.mask = mask;
				this.stringId = stringId;
			}
			public int mask;
			public L.Key stringId;
		}

		public void LocalizeComponent()
		{
			this.Text = L.SOf("Phone Line Settings");
			labelRemoteHangup.Text = L.SOf("Remote Hangup Indicated by");
			foreach(var option in remoteHangupOptions)
			{
				comboBoxRemoteHangup.Items.Add(L.SOf(option.stringId));
			}
			checkBoxPulseDialingSupport.Text = L.SOf("Support for Pulse Dialing");
			checkBox50HzRingSupport.Text = L.SOf("Support for 50 Hz Ring");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonApply.Text = L.SOf("Apply");

			labelLineVoltage.Text = L.SOf("Current Line Voltage");
			labelThresholdPromille.Text = L.SOf("Offhook Threshold in 1/1000");
		}

		public int A2Options
		{
			get;
			// Changed only by the constructor and by Apply.
			private set;
		}

		//< bit offsets into literal
		private enum LineTypeFlags
		{
			
			KBreakDisconnect    = 0,
			PolarityDisconnect  = 1,
			HavePulseDial       = 2,
			_50HZRing			= 3
		}

		private bool GetA2Option(LineTypeFlags flag)
		{
			// Shifts 1 by the flag's value. For example, _50HZRing tests 1<<3 = 8, which is set in
			// A2Options 10.
			return ((A2Options & (1 << (int) flag)) != 0);
		}

		private void SetA2Option(LineTypeFlags flag, bool value)
		{
			// Sets or clears one bit and leaves all other bits as they are.
			if(value)
				A2Options |= (1 << (int) flag);
			else
				A2Options &= ~(1 << (int) flag);
		}

		public int VoltageThreshold
		{
			get
			{
				return (int) numericUpDownThreshold.Value;
			}
			set
			{
				numericUpDownThreshold.Value = value;
			}
		}


		private void phoneLineSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpBrowser.Navigate(@"index.html");
		}
		
		private void buttonApply_Click(object sender, EventArgs e)
		{
            SetA2Option(LineTypeFlags.HavePulseDial, checkBoxPulseDialingSupport.Checked);
			SetA2Option(LineTypeFlags._50HZRing, checkBox50HzRingSupport.Checked);
            // Both hangup bits are cleared so that the OR below leaves exactly the chosen one, and
            // "None" leaves both clear. Example: A2Options 10 with K-Break selected becomes 8,
            // then 9.
            SetA2Option(LineTypeFlags.PolarityDisconnect, false);
            SetA2Option(LineTypeFlags.KBreakDisconnect, false);
            A2Options |= remoteHangupOptions[comboBoxRemoteHangup.SelectedIndex].mask;
			Close();
		}

		private void phoneLineSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;

			// Stops the voltage polling as soon as the form closes.
			if(voltageTimer != null)
			{
				voltageTimer.Stop();
				voltageTimer = null;
			}
		}

		private void tableLayoutPanelInputControls_Paint(object sender, PaintEventArgs e)
		{

		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// A sheet that closes through its DialogResult gets no FormClosing, so the voltage
			// polling ends here at the latest.
			if(disposing && (voltageTimer != null))
			{
				voltageTimer.Stop();
				voltageTimer = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonApply = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.comboBoxRemoteHangup = new ThemedComboBox();
			this.labelRemoteHangup = new Label();
			this.checkBox50HzRingSupport = new ThemedCheckBox();
			this.checkBoxPulseDialingSupport = new ThemedCheckBox();
			this.tableLayoutPanelDialog = new TableLayoutPanel();
			this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
			this.tableLayoutPanelInputControls = new TableLayoutPanel();
			this.labelThresholdPromille = new Label();
			this.labelLineVoltage = new Label();
			this.numericUpDownThreshold = new NumericUpDown();
			this.textBoxVoltage = new TextBox();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelApplyCancel.SuspendLayout();
			this.tableLayoutPanelInputControls.SuspendLayout();
			((ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonApply.AutoSize = true;
			this.buttonApply.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonApply.DialogResult = DialogResult.OK;
			this.buttonApply.Location = new Point(113, 15);
			this.buttonApply.Margin = new Padding(3, 15, 3, 3);
			this.buttonApply.MinimumSize = new Size(90, 27);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new Size(90, 27);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(209, 15);
			this.buttonCancel.Margin = new Padding(3, 15, 3, 3);
			this.buttonCancel.MinimumSize = new Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(90, 27);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// comboBoxRemoteHangup
			// 
			this.comboBoxRemoteHangup.Dock = DockStyle.Fill;
			this.comboBoxRemoteHangup.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxRemoteHangup.FormattingEnabled = true;
			this.comboBoxRemoteHangup.Location = new Point(166, 3);
			this.comboBoxRemoteHangup.Name = "comboBoxRemoteHangup";
			this.comboBoxRemoteHangup.Size = new Size(133, 21);
			this.comboBoxRemoteHangup.TabIndex = 4;
			// 
			// labelRemoteHangup
			// 
			this.labelRemoteHangup.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.labelRemoteHangup.AutoSize = true;
			this.labelRemoteHangup.Location = new Point(3, 7);
			this.labelRemoteHangup.Name = "labelRemoteHangup";
			this.labelRemoteHangup.Size = new Size(157, 13);
			this.labelRemoteHangup.TabIndex = 5;
			this.labelRemoteHangup.Text = "Remote Hangup Indicated by";
			this.labelRemoteHangup.TextAlign = ContentAlignment.TopRight;
			// 
			// checkBox50HzRingSupport
			// 
			this.checkBox50HzRingSupport.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.checkBox50HzRingSupport.AutoSize = true;
			this.tableLayoutPanelInputControls.SetColumnSpan(this.checkBox50HzRingSupport, 2);
			this.checkBox50HzRingSupport.Location = new Point(3, 106);
			this.checkBox50HzRingSupport.Name = "checkBox50HzRingSupport";
			this.checkBox50HzRingSupport.Size = new Size(296, 17);
			this.checkBox50HzRingSupport.TabIndex = 6;
			this.checkBox50HzRingSupport.Text = "Support for 50 Hz Ring";
			this.checkBox50HzRingSupport.UseVisualStyleBackColor = true;
			// 
			// checkBoxPulseDialingSupport
			// 
			this.checkBoxPulseDialingSupport.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.checkBoxPulseDialingSupport.AutoSize = true;
			this.tableLayoutPanelInputControls.SetColumnSpan(this.checkBoxPulseDialingSupport, 2);
			this.checkBoxPulseDialingSupport.Location = new Point(3, 129);
			this.checkBoxPulseDialingSupport.Name = "checkBoxPulseDialingSupport";
			this.checkBoxPulseDialingSupport.Size = new Size(296, 17);
			this.checkBoxPulseDialingSupport.TabIndex = 7;
			this.checkBoxPulseDialingSupport.Text = "Support for Pulse Dialing";
			this.checkBoxPulseDialingSupport.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
			this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new Padding(9);
			this.tableLayoutPanelDialog.RowCount = 2;
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.Size = new Size(323, 224);
			this.tableLayoutPanelDialog.TabIndex = 8;
			// 
			// tableLayoutPanelApplyCancel
			// 
			this.tableLayoutPanelApplyCancel.AutoSize = true;
			this.tableLayoutPanelApplyCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelApplyCancel.ColumnCount = 3;
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
			this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelApplyCancel.Dock = DockStyle.Fill;
			this.tableLayoutPanelApplyCancel.Location = new Point(12, 167);
			this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
			this.tableLayoutPanelApplyCancel.RowCount = 1;
			this.tableLayoutPanelApplyCancel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelApplyCancel.Size = new Size(302, 45);
			this.tableLayoutPanelApplyCancel.TabIndex = 0;
			// 
			// tableLayoutPanelInputControls
			// 
			this.tableLayoutPanelInputControls.AutoSize = true;
			this.tableLayoutPanelInputControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelInputControls.ColumnCount = 2;
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelInputControls.Controls.Add(this.checkBoxPulseDialingSupport, 0, 5);
			this.tableLayoutPanelInputControls.Controls.Add(this.comboBoxRemoteHangup, 1, 0);
			this.tableLayoutPanelInputControls.Controls.Add(this.labelRemoteHangup, 0, 0);
			this.tableLayoutPanelInputControls.Controls.Add(this.checkBox50HzRingSupport, 0, 4);
			this.tableLayoutPanelInputControls.Controls.Add(this.labelThresholdPromille, 0, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.labelLineVoltage, 0, 2);
			this.tableLayoutPanelInputControls.Controls.Add(this.numericUpDownThreshold, 1, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.textBoxVoltage, 1, 2);
			this.tableLayoutPanelInputControls.Dock = DockStyle.Fill;
			this.tableLayoutPanelInputControls.Location = new Point(12, 12);
			this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
			this.tableLayoutPanelInputControls.RowCount = 6;
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelInputControls.Size = new Size(302, 149);
			this.tableLayoutPanelInputControls.TabIndex = 1;
			this.tableLayoutPanelInputControls.Paint += new PaintEventHandler(this.tableLayoutPanelInputControls_Paint);
			// 
			// labelThresholdPromille
			// 
			this.labelThresholdPromille.AutoSize = true;
			this.labelThresholdPromille.Dock = DockStyle.Fill;
			this.labelThresholdPromille.Location = new Point(3, 27);
			this.labelThresholdPromille.Name = "labelThresholdPromille";
			this.labelThresholdPromille.Size = new Size(157, 28);
			this.labelThresholdPromille.TabIndex = 8;
			this.labelThresholdPromille.Text = "Offhook threshold in 1/1000";
			this.labelThresholdPromille.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelLineVoltage
			// 
			this.labelLineVoltage.AutoSize = true;
			this.labelLineVoltage.Dock = DockStyle.Fill;
			this.labelLineVoltage.Location = new Point(3, 55);
			this.labelLineVoltage.Name = "labelLineVoltage";
			this.labelLineVoltage.Size = new Size(157, 28);
			this.labelLineVoltage.TabIndex = 9;
			this.labelLineVoltage.Text = "Line Voltage";
			this.labelLineVoltage.TextAlign = ContentAlignment.MiddleRight;
			// 
			// numericUpDownThreshold
			// 
			this.numericUpDownThreshold.AutoSize = true;
			this.numericUpDownThreshold.Dock = DockStyle.Fill;
			this.numericUpDownThreshold.Location = new Point(166, 30);
			this.numericUpDownThreshold.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.numericUpDownThreshold.Name = "numericUpDownThreshold";
			this.numericUpDownThreshold.Size = new Size(133, 22);
			this.numericUpDownThreshold.TabIndex = 10;
			// 
			// textBoxVoltage
			// 
			this.textBoxVoltage.Dock = DockStyle.Fill;
			this.textBoxVoltage.Location = new Point(166, 58);
			this.textBoxVoltage.Name = "textBoxVoltage";
			this.textBoxVoltage.ReadOnly = true;
			this.textBoxVoltage.Size = new Size(133, 22);
			this.textBoxVoltage.TabIndex = 11;
			// 
			// PhoneLineSettingsForm
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(323, 224);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "phoneLineSettings";
			this.Text = "voxModeSettings";
			this.FormClosing += new FormClosingEventHandler(this.phoneLineSettings_FormClosing);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelApplyCancel.ResumeLayout(false);
			this.tableLayoutPanelApplyCancel.PerformLayout();
			this.tableLayoutPanelInputControls.ResumeLayout(false);
			this.tableLayoutPanelInputControls.PerformLayout();
			((ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ThemedButton buttonApply;
		private ThemedButton buttonCancel;
		private ThemedComboBox comboBoxRemoteHangup;
		private Label labelRemoteHangup;
		private ThemedCheckBox checkBox50HzRingSupport;
		private ThemedCheckBox checkBoxPulseDialingSupport;
		private TableLayoutPanel tableLayoutPanelDialog;
		private TableLayoutPanel tableLayoutPanelApplyCancel;
		private TableLayoutPanel tableLayoutPanelInputControls;
		private Label labelThresholdPromille;
		private Label labelLineVoltage;
		private NumericUpDown numericUpDownThreshold;
		private TextBox textBoxVoltage;
	}
}
