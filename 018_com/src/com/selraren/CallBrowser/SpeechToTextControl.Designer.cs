namespace com.selraren.CallBrowser
{
	partial class SpeechToTextControl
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( )
		{
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.labelSummary = new System.Windows.Forms.Label();
			this.labelTranscript = new System.Windows.Forms.Label();
			this.richTextBoxTranscript = new System.Windows.Forms.RichTextBox();
			this.textBoxSummary = new System.Windows.Forms.TextBox();
			this.pictureBox = new ThemedPictureBox();
			this.labelCall = new System.Windows.Forms.Label();
			this.labelCallTime = new System.Windows.Forms.Label();
			this.labelCallParties = new System.Windows.Forms.Label();
			this.tableLayoutPanelDialog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 3;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.labelSummary, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.labelTranscript, 0, 5);
			this.tableLayoutPanelDialog.Controls.Add(this.richTextBoxTranscript, 0, 6);
			this.tableLayoutPanelDialog.Controls.Add(this.textBoxSummary, 0, 4);
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBox, 2, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.labelCall, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.labelCallTime, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.labelCallParties, 1, 0);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(6);
			this.tableLayoutPanelDialog.RowCount = 7;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(212, 334);
			this.tableLayoutPanelDialog.TabIndex = 17;
			// 
			// labelSummary
			// 
			this.labelSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSummary.AutoSize = true;
			this.tableLayoutPanelDialog.SetColumnSpan(this.labelSummary, 3);
			this.labelSummary.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSummary.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelSummary.Location = new System.Drawing.Point(9, 64);
			this.labelSummary.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.Size = new System.Drawing.Size(194, 13);
			this.labelSummary.TabIndex = 7;
			this.labelSummary.Text = "Summary";
			this.labelSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTranscript
			// 
			this.labelTranscript.AutoSize = true;
			this.tableLayoutPanelDialog.SetColumnSpan(this.labelTranscript, 3);
			this.labelTranscript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTranscript.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTranscript.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelTranscript.Location = new System.Drawing.Point(9, 162);
			this.labelTranscript.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.labelTranscript.Name = "labelTranscript";
			this.labelTranscript.Size = new System.Drawing.Size(194, 13);
			this.labelTranscript.TabIndex = 7;
			this.labelTranscript.Text = "Conversation text";
			this.labelTranscript.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// richTextBoxTranscript
			// 
			this.richTextBoxTranscript.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanelDialog.SetColumnSpan(this.richTextBoxTranscript, 3);
			this.richTextBoxTranscript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxTranscript.Location = new System.Drawing.Point(10, 183);
			this.richTextBoxTranscript.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.richTextBoxTranscript.Name = "richTextBoxTranscript";
			this.richTextBoxTranscript.ReadOnly = true;
			this.richTextBoxTranscript.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.richTextBoxTranscript.Size = new System.Drawing.Size(192, 140);
			this.richTextBoxTranscript.TabIndex = 9;
			this.richTextBoxTranscript.TabStop = false;
			this.richTextBoxTranscript.Text = "";
			// 
			// textBoxSummary
			// 
			this.textBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSummary.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tableLayoutPanelDialog.SetColumnSpan(this.textBoxSummary, 3);
			this.textBoxSummary.Location = new System.Drawing.Point(10, 85);
			this.textBoxSummary.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.textBoxSummary.Multiline = true;
			this.textBoxSummary.Name = "textBoxSummary";
			this.textBoxSummary.ReadOnly = true;
			this.textBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxSummary.Size = new System.Drawing.Size(192, 60);
			this.textBoxSummary.TabIndex = 9;
			this.textBoxSummary.TabStop = false;
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Image = global::com.selraren.DefaultResources.speech_to_text;
			this.pictureBox.Location = new System.Drawing.Point(163, 9);
			this.pictureBox.Name = "pictureBox";
			this.tableLayoutPanelDialog.SetRowSpan(this.pictureBox, 2);
			this.pictureBox.Size = new System.Drawing.Size(40, 40);
			this.pictureBox.TabIndex = 10;
			this.pictureBox.TabStop = false;
			// 
			// labelCall
			// 
			this.labelCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCall.AutoSize = true;
			this.labelCall.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCall.Location = new System.Drawing.Point(9, 6);
			this.labelCall.Name = "labelCall";
			this.labelCall.Size = new System.Drawing.Size(44, 25);
			this.labelCall.TabIndex = 11;
			this.labelCall.Text = "Call";
			// 
			// labelCallTime
			// 
			this.labelCallTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCallTime.AutoSize = true;
			this.tableLayoutPanelDialog.SetColumnSpan(this.labelCallTime, 2);
			this.labelCallTime.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCallTime.Location = new System.Drawing.Point(9, 35);
			this.labelCallTime.Name = "labelCallTime";
			this.labelCallTime.Size = new System.Drawing.Size(148, 13);
			this.labelCallTime.TabIndex = 12;
			this.labelCallTime.Text = "1.2.2025 12:00:00";
			//
			// labelCallParties
			//
			this.labelCallParties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCallParties.AutoSize = true;
			this.labelCallParties.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCallParties.Location = new System.Drawing.Point(59, 9);
			this.labelCallParties.Name = "labelCallParties";
			this.labelCallParties.Size = new System.Drawing.Size(98, 19);
			this.labelCallParties.TabIndex = 13;
			this.labelCallParties.Text = "123 --> 456";
			// 
			// SpeechToTextControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "SpeechToTextControl";
			this.Size = new System.Drawing.Size(212, 334);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.Label labelSummary;
		private System.Windows.Forms.Label labelTranscript;
		private System.Windows.Forms.TextBox textBoxSummary;
		private System.Windows.Forms.RichTextBox richTextBoxTranscript;
		private ThemedPictureBox pictureBox;
		private System.Windows.Forms.Label labelCall;
		private System.Windows.Forms.Label labelCallTime;
		private System.Windows.Forms.Label labelCallParties;
	}
}
