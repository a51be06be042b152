namespace com.selraren.CallBrowser.Forms
{
	partial class SpeechToTextForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( )
		{
			this.speechToTextControl = new com.selraren.CallBrowser.SpeechToTextControl();
			this.SuspendLayout();
			// 
			// speechToTextControl
			//
			this.speechToTextControl.AutoSize = true;
			this.speechToTextControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.speechToTextControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.speechToTextControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.speechToTextControl.Location = new System.Drawing.Point(0, 0);
			this.speechToTextControl.Name = "speechToTextControl";
			this.speechToTextControl.Size = new System.Drawing.Size(475, 472);
			this.speechToTextControl.TabIndex = 0;
			// 
			// SpeechToTextForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(475, 472);
			this.Controls.Add(this.speechToTextControl);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.Name = "SpeechToTextForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Speech-to-Text";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private SpeechToTextControl speechToTextControl;
	}
}
