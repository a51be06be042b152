/*
 * Modal password dialog that checks the entered text against a serial. The caller constructs it
 * with the serial and calls UnlockDialog, which blocks in ShowDialog and then returns the matched
 * flag. The OK handler sets that flag only when bTrcHash.serialOf of the typed text returns a
 * string equal to the serial. On success it closes the form; otherwise it shows the red warning
 * and stays open for another try. Cancel, Escape or closing the window leave the flag false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace selraren
{
	/// <summary>
	/// Dialog zur Eingabe des Konfigurationspassworts.
	/// </summary>
	public class unlock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelunlock;
		private System.Windows.Forms.TextBox textBoxunlock;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private bool matched;
		private System.Windows.Forms.Label labelWrongEntry;
		private String serial;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public unlock( String serial )
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			// Runs after InitializeComponent so the localized texts replace the designer's English
			// ones.
			localizeComponent();
			labelWrongEntry.Hide();
			// The designer fills the box with its own name, so it is emptied before display.
			textBoxunlock.Text = "";
			this.serial = serial;
			this.matched=false;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(selraren.unlock));
			this.labelunlock = new System.Windows.Forms.Label();
			this.textBoxunlock = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelWrongEntry = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelunlock
			// 
			this.labelunlock.Location = new System.Drawing.Point(16, 24);
			this.labelunlock.Name = "labelunlock";
			this.labelunlock.Size = new System.Drawing.Size(176, 20);
			this.labelunlock.TabIndex = 0;
			this.labelunlock.Text = "Enter Configuration Password";
			this.labelunlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxunlock
			// 
			this.textBoxunlock.Location = new System.Drawing.Point(200, 24);
			this.textBoxunlock.Name = "textBoxunlock";
			this.textBoxunlock.PasswordChar = '*';
			this.textBoxunlock.Size = new System.Drawing.Size(184, 20);
			this.textBoxunlock.TabIndex = 3;
			this.textBoxunlock.Text = "textBoxunlock";
			this.textBoxunlock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.unlock_KeyPress);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 72);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(224, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelWrongEntry
			// 
			this.labelWrongEntry.ForeColor = System.Drawing.Color.Red;
			this.labelWrongEntry.Location = new System.Drawing.Point(72, 48);
			this.labelWrongEntry.Name = "labelWrongEntry";
			this.labelWrongEntry.Size = new System.Drawing.Size(312, 20);
			this.labelWrongEntry.TabIndex = 25;
			this.labelWrongEntry.Text = "Wrong Password";
			this.labelWrongEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// unlock
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 116);
			this.Controls.Add(this.labelWrongEntry);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxunlock);
			this.Controls.Add(this.labelunlock);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "unlock";
			this.Text = "Configuration Password";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.unlock_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private void localizeComponent()
		{
			this.Text =     L.sOf( ResId.CONFIGURATION_PASSWORD );
			labelunlock.Text =  L.sOf( ResId.ENTER_CONFIGURATION_PASSWORD );
			labelWrongEntry.Text =  L.sOf( ResId.WRONG_PASSWORD );
			buttonCancel.Text =  L.sOf( ResId.CANCEL );
			buttonOK.Text =  L.sOf( ResId.OK ); 
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			String s;
			selraren.bTrcHash.hashOf(this.serial);

			s =  selraren.bTrcHash.serialOf(textBoxunlock.Text);
			// A null result from serialOf counts as a wrong password.
			if( s != null && s.CompareTo( this.serial )==0)
			{
				this.matched = true;
			}
			else
			{
				this.matched = false;
			}
			if(this.matched)
			{
				this.Close();
				return;
			}
			labelWrongEntry.Show();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.matched = false;
			this.Close();
		}

		private void unlock_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
		{
			char c = e.KeyChar;
			// 13 is Enter and 27 is Escape; this handler is attached to both the text box and the
			// form.
			if ( c == 13 )
			{
				buttonOK_Click(sender, e);
			}
			if ( c == 27 )
			{
				buttonCancel_Click(sender, e);
			}
		}

		public bool UnlockDialog()
		{
			this.ShowDialog();
			return this.matched;
		}
	}
}
