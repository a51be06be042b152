/*
 * Modal dialog that either defines the configuration password or checks it before the tool is
 * used. In define mode OK writes the entered text as the single line of an isolated-storage file;
 * in check mode the constructor reads that line and OK accepts only identical text. Callers
 * construct the form and then call showPasswordDialog, which skips the check when no password is
 * stored. Cancel closes a define dialog but exits the whole application from a check dialog.
 */
using System;
using System.Security;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace selraren
{
	public class password : System.Windows.Forms.Form
	{
		/// <summary>
		/// Isolated-storage file shared by the read in the constructor and the write in
		/// buttonOK_Click.
		/// </summary>
		private const string filename = "confTool.txt";
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private bool defineOrCheck;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelWrongEntry;
		private string oldPassword;

		private System.ComponentModel.Container components = null;


		/// <summary>
		/// define true sets up define mode; false loads the stored password for checking.
		/// </summary>
		public password(bool define) {
			defineOrCheck = define;

			InitializeComponent();
			localizeComponent();

			labelWrongEntry.Hide();
			textBoxPassword.Text = "";

			if (defineOrCheck) {
				oldPassword = "";
			} else {
				System.IO.IsolatedStorage.IsolatedStorageFileStream fsp = null;
				System.IO.TextReader reader = null;

				try {
					// OpenOrCreate creates an empty file when none exists; ReadLine then returns
					// null, which becomes an empty password below. Any exception while opening or
					// reading also leaves the password empty.
					fsp = new System.IO.IsolatedStorage.IsolatedStorageFileStream(filename ,
						System.IO.FileMode.OpenOrCreate,
						System.IO.FileAccess.Read);
					reader = new System.IO.StreamReader(fsp);
					oldPassword = reader.ReadLine();
					reader.Close();
					fsp.Close();
				}
				catch {
					oldPassword = "";
				}
				if (oldPassword == null) oldPassword = "";
				// An empty stored password means no check; showPasswordDialog also tests the
				// length and does not show the form in that case.
				if (oldPassword.Length == 0) Close();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(password));
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelWrongEntry = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(16, 24);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(176, 20);
			this.labelPassword.TabIndex = 0;
			this.labelPassword.Text = "Enter Configuration Password";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(200, 24);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(184, 20);
			this.textBoxPassword.TabIndex = 3;
			this.textBoxPassword.Text = "textBoxPassword";
			this.textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.password_KeyPress);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			this.labelWrongEntry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// password
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 116);
			this.Controls.Add(this.labelWrongEntry);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "password";
			this.Text = "Configuration Password";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.password_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion

		private void localizeComponent() {
			// The title is a mode prefix followed by the shared dialog text.
			if (defineOrCheck) Text = L.sOf(ResId.sDefine) + L.sOf(ResId.sPasswordDlg );
			else               Text = L.sOf(ResId.sChange) + L.sOf(ResId.sPasswordDlg );

			labelPassword.Text   = L.sOf(ResId.sEnterPw);
			labelWrongEntry.Text = L.sOf(ResId.sEnterWrongPw);
			
			buttonCancel.Text = L.sOf(ResId.sCancel);
			buttonOK.Text     = L.sOf(ResId.sOk);
		}

		private void buttonOK_Click(object sender, System.EventArgs e) {
			if (defineOrCheck) {
				System.IO.IsolatedStorage.IsolatedStorageFileStream fsp = null;
				System.IO.TextWriter str = null;

				try {
					// FileMode.Create replaces any earlier file, so only the newest password is
					// kept. Write failures are swallowed and the dialog closes anyway; an empty
					// entry is stored as an empty line, which later reads back as no password.
					fsp = new System.IO.IsolatedStorage.IsolatedStorageFileStream(filename ,
						System.IO.FileMode.Create      ,
						System.IO.FileAccess.Write);
					str = new System.IO.StreamWriter(fsp);
					str.WriteLine(textBoxPassword.Text);
					str.Close();
					fsp.Close();
				}
				catch {}
				Close();
			} else {
				if (oldPassword.CompareTo(textBoxPassword.Text) == 0) {
					Close();
				} else {
					labelWrongEntry.Show();
					// buttonOK carries DialogResult.OK, which would end the modal dialog after
					// this handler; resetting it to None keeps the form open for another try.
					this.DialogResult = System.Windows.Forms.DialogResult.None;
				}
			}
		}
		private void buttonCancel_Click(object sender, System.EventArgs e) {
			// In define mode the stored file is left as it was; in check mode the application
			// exits instead of returning to the caller.
			if (defineOrCheck) Close();					// cancel change or new password dialog
			else               Application.Exit();		// exit the complete configuration tool
		}
		public void showPasswordDialog() {
			if (defineOrCheck) {
				ShowDialog();
			} else {
				if (oldPassword.Length > 0) {
					ShowDialog();
				}
			}
		}

		private void password_KeyPress(
						 object sender			// gets the Sender object type
						 ,System.Windows.Forms.KeyPressEventArgs e)  // gets KeyPressEventArgs object
		{
			char KeyAsc = e.KeyChar;
			
			// Registered on both the form and the text box, Enter and ESC run the button handlers
			// directly.
			if (KeyAsc == '\r')         // pressed Enter
				buttonOK_Click(sender, e);
			if (KeyAsc == '\x001b')     // ESC
				buttonCancel_Click(sender, e);
		}
	}
}
