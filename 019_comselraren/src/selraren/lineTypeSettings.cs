/*
 * Dialog for editing an analogue line options bit field that is handed to the constructor and read
 * back through A2Options after the dialog closes. The constructor shows bit 3 and bit 2 as the
 * 50Hz-ring and pulse-dial check boxes and turns bits 0 and 1 into a choice in the remote-hangup
 * combo box. OK writes all four bits back from the controls, while Cancel leaves the field as it
 * was passed in. Bits outside these four pass through unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace selraren
{
	public class lineTypeSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.CheckBox checkBox50Hz;
		private System.Windows.Forms.CheckBox checkBoxPulseDial;
		private System.Windows.Forms.Label labelRemoteHangupType;
		private System.Windows.Forms.ComboBox comboBoxRemoteHangup;
		/// <summary>
		/// Working copy of the option bits; changed only by buttonOk_Click, so after Cancel it
		/// still equals the constructor argument.
		/// </summary>
		private int a2Options;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Values are bit positions, not masks: GetA2Option and SetA2Option shift 1 left by them,
		/// so ltf_50HZ_RING = 3 stands for the mask 8.
		/// </summary>
		private enum lineTypeFlags {
			ltf_K_BREAK_DISC   = 0,
			ltf_POLARITY_DISC  = 1,
			ltf_HAVE_PULSE_DIAL= 2,
			ltf_50HZ_RING      = 3
		};

		private struct RemoteHangupOption {
			public int mask;
			public ResId stringId;
			public RemoteHangupOption(int mask, ResId stringId) {
				this.mask     = mask;
				this.stringId = stringId;
			}
		};

		/// <summary>
		/// Index i of this array is item i of comboBoxRemoteHangup, because localizeComponent adds
		/// the items in this order. Mask 1 is the ltf_K_BREAK_DISC bit and mask 2 the
		/// ltf_POLARITY_DISC bit; mask 0 means neither.
		/// </summary>
		private RemoteHangupOption[] remoteHangupOptions = new RemoteHangupOption[]{
			new RemoteHangupOption(0, ResId.sNONE),
			new RemoteHangupOption(1, ResId.sPolarityReversal),
			new RemoteHangupOption(2, ResId.sPolarityConstraint)
		};

		//-------------------------------------------------------------------
		public lineTypeSettings(int a2Options) {
			this.a2Options = a2Options;

			InitializeComponent();
			// localizeComponent fills the combo box, so it must run before SelectedIndex is set
			// below; on an empty box that assignment would throw.
			localizeComponent();

			checkBox50Hz.Checked      = GetA2Option(lineTypeFlags.ltf_50HZ_RING);
			checkBoxPulseDial.Checked = GetA2Option(lineTypeFlags.ltf_HAVE_PULSE_DIAL);

			comboBoxRemoteHangup.SelectedIndex = 0;
			// Picks the first option whose mask overlaps a2Options; mask 0 never overlaps, so
			// index 0 stays only when neither bit is set. Example: a2Options 0x0A has bit 1 set,
			// so index 2 (mask 2) is chosen, and with 0x03 index 1 wins because it comes first.
			for (int i=0; i<remoteHangupOptions.Length; i++) {
				if ((remoteHangupOptions[i].mask & this.a2Options) != 0) {
					comboBoxRemoteHangup.SelectedIndex =  i;
					break;
				}
			}
		}


		//-------------------------------------------------------------------
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//-------------------------------------------------------------------
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(lineTypeSettings));
			this.labelRemoteHangupType = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBox50Hz = new System.Windows.Forms.CheckBox();
			this.checkBoxPulseDial = new System.Windows.Forms.CheckBox();
			this.comboBoxRemoteHangup = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// labelRemoteHangupType
			// 
			this.labelRemoteHangupType.Location = new System.Drawing.Point(8, 16);
			this.labelRemoteHangupType.Name = "labelRemoteHangupType";
			this.labelRemoteHangupType.Size = new System.Drawing.Size(232, 24);
			this.labelRemoteHangupType.TabIndex = 0;
			this.labelRemoteHangupType.Text = "Remote Hangup Type";
			this.labelRemoteHangupType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(104, 112);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 24);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(224, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBox50Hz
			// 
			this.checkBox50Hz.Location = new System.Drawing.Point(16, 48);
			this.checkBox50Hz.Name = "checkBox50Hz";
			this.checkBox50Hz.Size = new System.Drawing.Size(360, 24);
			this.checkBox50Hz.TabIndex = 3;
			this.checkBox50Hz.Text = "Support 50Hz Ring";
			// 
			// checkBoxPulseDial
			// 
			this.checkBoxPulseDial.Location = new System.Drawing.Point(16, 80);
			this.checkBoxPulseDial.Name = "checkBoxPulseDial";
			this.checkBoxPulseDial.Size = new System.Drawing.Size(360, 24);
			this.checkBoxPulseDial.TabIndex = 4;
			this.checkBoxPulseDial.Text = "Support Pulse Dialing";
			// 
			// comboBoxRemoteHangup
			// 
			this.comboBoxRemoteHangup.Location = new System.Drawing.Point(248, 16);
			this.comboBoxRemoteHangup.Name = "comboBoxRemoteHangup";
			this.comboBoxRemoteHangup.Size = new System.Drawing.Size(128, 21);
			this.comboBoxRemoteHangup.TabIndex = 5;
			this.comboBoxRemoteHangup.Text = "comboBoxRemoteHangup";
			// 
			// lineTypeSettings
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.comboBoxRemoteHangup);
			this.Controls.Add(this.checkBoxPulseDial);
			this.Controls.Add(this.checkBox50Hz);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelRemoteHangupType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "lineTypeSettings";
			this.Text = "Analogue Line Type Settings";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.lineTypeSettings_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lineTypeSettings_KeyPress);
			this.ResumeLayout(false);
		}

		//-------------------------------------------------------------------
		private void localizeComponent() {
			Text = L.sOf(ResId.sDlgTitleLineSettings);
			labelRemoteHangupType.Text = L.sOf(ResId.sLineSettingsRemoteHangup);

			foreach (RemoteHangupOption opt in remoteHangupOptions) {
				comboBoxRemoteHangup.Items.Add(L.sOf(opt.stringId));
			}

			checkBox50Hz.Text      = L.sOf(ResId.sLineSettings50Hz);
			checkBoxPulseDial.Text = L.sOf(ResId.sLineSettingsPulseDial);
			
			buttonCancel.Text = L.sOf(ResId.sButtonCancel);
			buttonOk.Text     = L.sOf(ResId.sButtonOk);
		}

		//-------------------------------------------------------------------
		public int A2Options {
			get { return a2Options; }
		}

		//-------------------------------------------------------------------
		private bool GetA2Option(lineTypeFlags flag) {
			return ((a2Options & (1<<(int) flag) ) != 0);
		}
		
		//-------------------------------------------------------------------
		private void SetA2Option(lineTypeFlags flag, bool value) {
			if (value) {
				a2Options |= (1<<(int) flag);
			} else {
				a2Options &= ~(1<<(int) flag);
			}
		}


		//-------------------------------------------------------------------
		private void buttonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		//-------------------------------------------------------------------
		private void lineTypeSettings_KeyPress(
						 object sender			// gets the Sender object type
						 ,System.Windows.Forms.KeyPressEventArgs e)  // gets KeyPressEventArgs object
		{
			char KeyAsc = e.KeyChar;

			// Enter and ESC are routed to the same handlers as the buttons.
			if (KeyAsc == '\r')         // pressed Enter
				buttonOk_Click(sender, e);
			if (KeyAsc == '\x001b')     // ESC
				buttonCancel_Click(sender, e);
		}

		//-------------------------------------------------------------------
		private void buttonOk_Click(object sender, System.EventArgs e) {

			// By now accept all changes.
			SetA2Option(lineTypeFlags.ltf_HAVE_PULSE_DIAL, checkBoxPulseDial.Checked);
			SetA2Option(lineTypeFlags.ltf_50HZ_RING,      checkBox50Hz.Checked);
			// Both disconnect bits are cleared before the chosen mask is ORed in, so the result
			// holds at most the one bit of the selected option. Example: a2Options 0x03 with index
			// 2 chosen and both boxes unchecked becomes 0, then 0x02.
			SetA2Option(lineTypeFlags.ltf_POLARITY_DISC,  false);
			SetA2Option(lineTypeFlags.ltf_K_BREAK_DISC,    false);
			// SelectedIndex is -1 when no item is selected; then both bits stay cleared.
			if (comboBoxRemoteHangup.SelectedIndex >= 0)
				a2Options |= remoteHangupOptions[comboBoxRemoteHangup.SelectedIndex].mask;
			Close();
		}

		//-------------------------------------------------------------------
		private void lineTypeSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is never vetoed, so Close always ends the dialog.
			e.Cancel = false;
		}

	}
}
