/*
 * Modal dialog for editing two settings: a level held as a linear value against a full scale of
 * 32767 but shown as whole dBFS, and a delay from 1 to 20. The constructor stores both values,
 * fills the two lists and preselects them. OK converts the chosen dBFS back to linear and stores
 * both values, while Cancel or Escape closes without changing them. The caller reads A2VoxLevel
 * and A2VoxDelay after the dialog closes. The Validating handlers keep focus on a list until its
 * text parses to one of its own entries.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace selraren
{
	/// <summary>
	/// Summary description for voxModeSettings.
	/// </summary>
	public class voxModeSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private bool matched;
		private System.Windows.Forms.Label labelActivationSignalLevel;
		private System.Windows.Forms.Label labelSilencePeriod;
		private int a2VoxLevel;
		private System.Windows.Forms.DomainUpDown domainUpDownSignalLevel;
		private System.Windows.Forms.DomainUpDown domainUpDownSilenceDuration;
		private System.Windows.Forms.Button buttonOk;
		private int a2VoxDelay;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public voxModeSettings(int a2VoxLevel, int a2VoxDelay)
		{
			this.a2VoxLevel = a2VoxLevel;
			this.a2VoxDelay = a2VoxDelay;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			localizeComponent();

			// Adds 61 entries from 0 down to -60 dBFS as boxed ints, so SelectedItem and
			// Items.Contains compare by integer value.
			for (int i = 0; i >= -60; i--)
			{
				this.domainUpDownSignalLevel.Items.Add(i);
			}

			for (int i = 20; i >= 1; i--)
			{
				this.domainUpDownSilenceDuration.Items.Add(i);
			}

			// The stored linear level is converted to dBFS first; only levels whose dBFS falls
			// between 0 and -60 match a list entry.
			this.domainUpDownSignalLevel.SelectedItem = this.level2Dbfs(this.a2VoxLevel);
			this.domainUpDownSilenceDuration.SelectedItem = this.a2VoxDelay;

			this.domainUpDownSignalLevel.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownVoiceLevel_Validating);
			this.domainUpDownSilenceDuration.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownSilenceDuration_Validating);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(selraren.voxModeSettings));
			this.labelActivationSignalLevel = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelSilencePeriod = new System.Windows.Forms.Label();
			this.domainUpDownSilenceDuration = new System.Windows.Forms.DomainUpDown();
			this.domainUpDownSignalLevel = new System.Windows.Forms.DomainUpDown();
			this.SuspendLayout();
			// 
			// labelActivationSignalLevel
			// 
			this.labelActivationSignalLevel.Location = new System.Drawing.Point(16, 24);
			this.labelActivationSignalLevel.Name = "labelActivationSignalLevel";
			this.labelActivationSignalLevel.Size = new System.Drawing.Size(240, 24);
			this.labelActivationSignalLevel.TabIndex = 0;
			this.labelActivationSignalLevel.Text = "Activation Signal Level";
			this.labelActivationSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// labelSilencePeriod
			// 
			this.labelSilencePeriod.Location = new System.Drawing.Point(16, 64);
			this.labelSilencePeriod.Name = "labelSilencePeriod";
			this.labelSilencePeriod.Size = new System.Drawing.Size(240, 24);
			this.labelSilencePeriod.TabIndex = 4;
			this.labelSilencePeriod.Text = "Silence Period";
			this.labelSilencePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// domainUpDownSilenceDuration
			// 
			this.domainUpDownSilenceDuration.Location = new System.Drawing.Point(264, 64);
			this.domainUpDownSilenceDuration.Name = "domainUpDownSilenceDuration";
			this.domainUpDownSilenceDuration.TabIndex = 5;
			this.domainUpDownSilenceDuration.Text = "domainUpDownSilencePeriod";
			// 
			// domainUpDownSignalLevel
			// 
			this.domainUpDownSignalLevel.Location = new System.Drawing.Point(264, 24);
			this.domainUpDownSignalLevel.Name = "domainUpDownSignalLevel";
			this.domainUpDownSignalLevel.TabIndex = 6;
			this.domainUpDownSignalLevel.Text = "domainUpDownActivationSignalLevel";
			// 
			// voxModeSettings
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.domainUpDownSignalLevel);
			this.Controls.Add(this.domainUpDownSilenceDuration);
			this.Controls.Add(this.labelSilencePeriod);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelActivationSignalLevel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "voxModeSettings";
			this.Text = "VOX Mode Settings";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.voxModeSettings_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.voxModeSettings_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private void localizeComponent()
		{
			this.Text = L.sOf( ResId.VOX_MODE_SETTINGS );
			labelActivationSignalLevel.Text = L.sOf( ResId.ACTIVATION_SIGNAL_LEVEL );
			labelSilencePeriod.Text = L.sOf( ResId.SILENCE_PERIOD );
			buttonCancel.Text = L.sOf( ResId.CANCEL_BUTTON );
			buttonOk.Text = L.sOf( ResId.OK_BUTTON );
		}

		/// <summary>
		/// Returns the constructor value unless OK stored a new one.
		/// </summary>
		public int A2VoxLevel
		{
			get
			{
				return this.a2VoxLevel;
			}
		}

		public int A2VoxDelay
		{
			get
			{
				return this.a2VoxDelay;
			}
		}
		
		private int level2Dbfs(int level)
		{
			// Truncates toward zero: level 16384 gives 20*log10(0.500015) = -6.02, stored as -6;
			// level 32767 gives 0.
			return (int)(20*Math.Log10((double)level/32767d));
		}

		private int dbfs2Level(int dbfs)
		{
			// Inverse of level2Dbfs, also truncated: -6 gives 0.501187*32767 = 16422, so a level
			// of 16384 accepted unchanged comes back as 16422 after OK.
			return (int)(Math.Pow(10d, ((double)dbfs/20d))*32767d);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void voxModeSettings_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			if ( c == 13 )
			{
				buttonOk_Click(sender, e);
			}
			if ( c == 27 )
			{
				buttonCancel_Click(sender, e);
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The level is taken from the control's text, and non-numeric text leaves
				// a2VoxLevel at its previous value.
				this.a2VoxLevel = this.dbfs2Level(int.Parse(this.domainUpDownSignalLevel.Text));
			}
			catch (FormatException)
			{
				// No listed level was chosen; the stored level is kept.
			}
			this.a2VoxDelay = int.Parse(this.domainUpDownSilenceDuration.Text);
			this.Close();
		}

		private void domainUpDownVoiceLevel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// int.Parse throws on empty or non-numeric text, which the catch below also turns
				// into a cancelled validation.
				if(!this.domainUpDownSignalLevel.Items.Contains(int.Parse(this.domainUpDownSignalLevel.Text)))
				{
					e.Cancel = true;
				}
			}
			catch
			{
				e.Cancel = true;
			}
		}

		private void domainUpDownSilenceDuration_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(!this.domainUpDownSilenceDuration.Items.Contains(int.Parse(this.domainUpDownSilenceDuration.Text)))
				{
					e.Cancel = true;
				}
			}
			catch
			{
				e.Cancel = true;
			}
		}

		private void voxModeSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Clearing Cancel lets the dialog close even when a list's Validating handler has just
			// refused its text.
			e.Cancel = false;
			return;
		}
	}
}
