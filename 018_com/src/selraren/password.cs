/*
 * Provides a modal dialog that either sets a new password or checks an entered one. With a null
 * current password both boxes are shown and their texts must match. Otherwise only the second box
 * is shown, and its text must equal the current password. The caller reads Password after the
 * dialog closes: it holds the accepted value on success and null on cancel or any other close
 * without OK.
 */
namespace selraren
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class password : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxNew1;
		private System.Windows.Forms.TextBox textBoxNew2;
		private System.Windows.Forms.Label labelNew1;
		private System.Windows.Forms.Label labelNew2;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label labelMismatch;
		private System.Windows.Forms.Label labelPrompt;
		public string Password;
		/// <summary>
		/// Set only by a successful OK; password_Closed uses it to tell acceptance from cancel.
		/// </summary>
		private bool passwordOK;

		/// <summary>
		/// Password must be assigned before LocalizeComponent, which picks label texts by whether
		/// it is null.
		/// </summary>
		public password(string currentPassword, string title) {
			InitializeComponent();
			passwordOK = false;
			Password = currentPassword;
			LocalizeComponent();
			Text = title;
			textBoxNew1.Text = "";
			textBoxNew2.Text = "";
			textBoxNew1.PasswordChar = '*';
			textBoxNew2.PasswordChar = '*';
			labelMismatch.Text = "";
			if(Password == null) {
				labelPrompt.Enabled = false;
				labelPrompt.Visible = false;
				labelNew1.Enabled = true;
				labelNew1.Visible = true;
				textBoxNew1.Enabled = true;
				textBoxNew1.Visible = true;
			}
			else {
				labelPrompt.Enabled = true;
				labelPrompt.Visible = true;
				labelNew1.Enabled = false;
				labelNew1.Visible = false;
				textBoxNew1.Enabled = false;
				textBoxNew1.Visible = false;
			}
		}

		private void LocalizeComponent() {
		    buttonCancel.Text = L.sOf(ResId.txtCancel);
			buttonOK.Text = L.sOf(ResId.stbtn);
			labelPrompt.Text = L.sOf(ResId.dlgMainPasswordLabel);
			if(Password == null) {
				labelNew1.Text = L.sOf(ResId.dlgRestrictedPasswordPrompt);
				labelNew2.Text = L.sOf(ResId.dlgRestrictedPasswordLabel);
			}
			else {
				labelNew1.Text = "";
				labelNew2.Text = L.sOf(ResId.dlgRestrictedPasswordPrompt);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(password));
			this.textBoxNew1 = new System.Windows.Forms.TextBox();
			this.textBoxNew2 = new System.Windows.Forms.TextBox();
			this.labelNew1 = new System.Windows.Forms.Label();
			this.labelNew2 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelMismatch = new System.Windows.Forms.Label();
			this.labelPrompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textBoxNew1
			// 
			this.textBoxNew1.Location = new System.Drawing.Point(224, 8);
			this.textBoxNew1.Name = "textBoxNew1";
			this.textBoxNew1.Size = new System.Drawing.Size(224, 20);
			this.textBoxNew1.TabIndex = 2;
			this.textBoxNew1.Text = "textBoxNew1";
			// 
			// textBoxNew2
			// 
			this.textBoxNew2.Location = new System.Drawing.Point(224, 32);
			this.textBoxNew2.Name = "textBoxNew2";
			this.textBoxNew2.Size = new System.Drawing.Size(224, 20);
			this.textBoxNew2.TabIndex = 3;
			this.textBoxNew2.Text = "textBoxNew2";
			// 
			// labelNew1
			// 
			this.labelNew1.Location = new System.Drawing.Point(8, 8);
			this.labelNew1.Name = "labelNew1";
			this.labelNew1.Size = new System.Drawing.Size(208, 24);
			this.labelNew1.TabIndex = 4;
			this.labelNew1.Text = "labelNew1";
			this.labelNew1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNew2
			// 
			this.labelNew2.Location = new System.Drawing.Point(8, 32);
			this.labelNew2.Name = "labelNew2";
			this.labelNew2.Size = new System.Drawing.Size(208, 24);
			this.labelNew2.TabIndex = 5;
			this.labelNew2.Text = "labelNew2";
			this.labelNew2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(88, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(272, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelMismatch
			// 
			this.labelMismatch.Location = new System.Drawing.Point(224, 56);
			this.labelMismatch.Name = "labelMismatch";
			this.labelMismatch.Size = new System.Drawing.Size(224, 24);
			this.labelMismatch.TabIndex = 8;
			this.labelMismatch.Text = "labelMismatch";
			// 
			// labelPrompt
			// 
			this.labelPrompt.Enabled = false;
			this.labelPrompt.Location = new System.Drawing.Point(224, 8);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(216, 24);
			this.labelPrompt.TabIndex = 9;
			this.labelPrompt.Text = "labelPrompt";
			this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelPrompt.Visible = false;
			// 
			// password
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(458, 117);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.labelMismatch);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelNew2);
			this.Controls.Add(this.labelNew1);
			this.Controls.Add(this.textBoxNew2);
			this.Controls.Add(this.textBoxNew1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "password";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "password";
			this.Closed += new System.EventHandler(this.password_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A mismatch shows a message and keeps the dialog open. In set mode the first box's text
		/// becomes Password; in check mode Password stays as given.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e) {
			if(Password == null) {
				if(textBoxNew1.Text != textBoxNew2.Text) {
					labelMismatch.Text = L.sOf(ResId.dlgRestrictedPasswordMismatch);
					return;
				}
				Password = textBoxNew1.Text;
				passwordOK = true;
				Close();
				return;
			}
			else if(Password != textBoxNew2.Text) {
				labelMismatch.Text = L.sOf(ResId.dlgIncorrectPassword);
				return;
			}
			passwordOK = true;
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Clearing Password here covers the cancel button, Escape and the window close box alike.
		/// </summary>
		private void password_Closed(object sender, System.EventArgs e) {
			if(passwordOK == false)
				Password = null;
		}
	}
}
