namespace com.selraren.InteractiveClient
{
   partial class CommentForm
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
         this.tableLayoutPanelComment = new System.Windows.Forms.TableLayoutPanel();
         this.labelAdditionalNote = new System.Windows.Forms.Label();
         this.labelComment = new System.Windows.Forms.Label();
         this.textBoxAdditionalNote = new System.Windows.Forms.TextBox();
         this.textBoxNote = new System.Windows.Forms.TextBox();
         this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
         this.buttonCancel = new ThemedButton();
         this.buttonOk = new ThemedButton();
         this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
         this.labelCallDirection = new System.Windows.Forms.Label();
         this.labelCallingParty = new System.Windows.Forms.Label();
         this.labelCalledParty = new System.Windows.Forms.Label();
         this.labelTo = new System.Windows.Forms.Label();
         this.tableLayoutPanelExtInfo = new System.Windows.Forms.TableLayoutPanel();
         this.labelExtension = new System.Windows.Forms.Label();
         this.labelLine = new System.Windows.Forms.Label();
         this.labelExtensionValue = new System.Windows.Forms.Label();
         this.labelLineValue = new System.Windows.Forms.Label();
         this.panelLine = new System.Windows.Forms.Panel();
         this.tableLayoutPanelDialog.SuspendLayout();
         this.tableLayoutPanelComment.SuspendLayout();
         this.tableLayoutPanelOkCancel.SuspendLayout();
         this.tableLayoutPanelInfo.SuspendLayout();
         this.tableLayoutPanelExtInfo.SuspendLayout();
         this.SuspendLayout();
         // 
         // tableLayoutPanelDialog
         // 
         this.tableLayoutPanelDialog.AutoSize = true;
         this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanelDialog.ColumnCount = 1;
         this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelComment, 0, 2);
         this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
         this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInfo, 0, 0);
         this.tableLayoutPanelDialog.Controls.Add(this.panelLine, 0, 1);
         this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
         this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
         this.tableLayoutPanelDialog.RowCount = 4;
         this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelDialog.Size = new System.Drawing.Size(405, 264);
         this.tableLayoutPanelDialog.TabIndex = 0;
         // 
         // tableLayoutPanelComment
         // 
         this.tableLayoutPanelComment.AutoSize = true;
         this.tableLayoutPanelComment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanelComment.ColumnCount = 2;
         this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelComment.Controls.Add(this.labelAdditionalNote, 0, 1);
         this.tableLayoutPanelComment.Controls.Add(this.labelComment, 0, 0);
         this.tableLayoutPanelComment.Controls.Add(this.textBoxAdditionalNote, 1, 1);
         this.tableLayoutPanelComment.Controls.Add(this.textBoxNote, 1, 0);
         this.tableLayoutPanelComment.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelComment.Location = new System.Drawing.Point(12, 132);
         this.tableLayoutPanelComment.Margin = new System.Windows.Forms.Padding(12, 18, 12, 3);
         this.tableLayoutPanelComment.Name = "tableLayoutPanelComment";
         this.tableLayoutPanelComment.RowCount = 2;
         this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelComment.Size = new System.Drawing.Size(381, 56);
         this.tableLayoutPanelComment.TabIndex = 0;
         // 
         // labelAdditionalNote
         // 
         this.labelAdditionalNote.AutoSize = true;
         this.labelAdditionalNote.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelAdditionalNote.Location = new System.Drawing.Point(3, 28);
         this.labelAdditionalNote.Name = "labelAdditionalNote";
         this.labelAdditionalNote.Size = new System.Drawing.Size(56, 28);
         this.labelAdditionalNote.TabIndex = 3;
         this.labelAdditionalNote.Text = "Detail 8";
         this.labelAdditionalNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // labelComment
         // 
         this.labelComment.AutoSize = true;
         this.labelComment.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelComment.Location = new System.Drawing.Point(3, 0);
         this.labelComment.Name = "labelComment";
         this.labelComment.Size = new System.Drawing.Size(56, 28);
         this.labelComment.TabIndex = 2;
         this.labelComment.Text = "Comment";
         this.labelComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // textBoxAdditionalNote
         // 
         this.textBoxAdditionalNote.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.textBoxAdditionalNote.Location = new System.Drawing.Point(65, 31);
         this.textBoxAdditionalNote.MaxLength = 64;
         this.textBoxAdditionalNote.Name = "textBoxAdditionalNote";
         this.textBoxAdditionalNote.Size = new System.Drawing.Size(313, 22);
         this.textBoxAdditionalNote.TabIndex = 1;
         // 
         // textBoxNote
         // 
         this.textBoxNote.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         this.textBoxNote.Location = new System.Drawing.Point(65, 3);
         this.textBoxNote.MaxLength = 128;
         this.textBoxNote.Name = "textBoxNote";
         this.textBoxNote.Size = new System.Drawing.Size(313, 22);
         this.textBoxNote.TabIndex = 0;
         // 
         // tableLayoutPanelOkCancel
         // 
         this.tableLayoutPanelOkCancel.AutoSize = true;
         this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanelOkCancel.ColumnCount = 3;
         this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
         this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
         this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 194);
         this.tableLayoutPanelOkCancel.Margin = new System.Windows.Forms.Padding(12, 3, 12, 12);
         this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
         this.tableLayoutPanelOkCancel.RowCount = 1;
         this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(381, 58);
         this.tableLayoutPanelOkCancel.TabIndex = 1;
         // 
         // buttonCancel
         // 
         this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonCancel.AutoSize = true;
         this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonCancel.Location = new System.Drawing.Point(288, 28);
         this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
         this.buttonCancel.Name = "buttonCancel";
         this.buttonCancel.Size = new System.Drawing.Size(90, 27);
         this.buttonCancel.TabIndex = 1;
         this.buttonCancel.Text = "Cancel";
         this.buttonCancel.UseVisualStyleBackColor = true;
         this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
         // 
         // buttonOk
         // 
         this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonOk.AutoSize = true;
         this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.buttonOk.Location = new System.Drawing.Point(192, 28);
         this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.Size = new System.Drawing.Size(90, 27);
         this.buttonOk.TabIndex = 0;
         this.buttonOk.Text = "OK";
         this.buttonOk.UseVisualStyleBackColor = true;
         this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
         // 
         // tableLayoutPanelInfo
         // 
         this.tableLayoutPanelInfo.AutoSize = true;
         this.tableLayoutPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanelInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.tableLayoutPanelInfo.ColumnCount = 3;
         this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.tableLayoutPanelInfo.Controls.Add(this.labelCallDirection, 0, 0);
         this.tableLayoutPanelInfo.Controls.Add(this.labelCallingParty, 0, 1);
         this.tableLayoutPanelInfo.Controls.Add(this.labelCalledParty, 2, 1);
         this.tableLayoutPanelInfo.Controls.Add(this.labelTo, 1, 1);
         this.tableLayoutPanelInfo.Controls.Add(this.tableLayoutPanelExtInfo, 0, 2);
         this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelInfo.Location = new System.Drawing.Point(0, 0);
         this.tableLayoutPanelInfo.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
         this.tableLayoutPanelInfo.Padding = new System.Windows.Forms.Padding(12);
         this.tableLayoutPanelInfo.RowCount = 3;
         this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelInfo.Size = new System.Drawing.Size(405, 113);
         this.tableLayoutPanelInfo.TabIndex = 2;
         // 
         // labelCallDirection
         // 
         this.labelCallDirection.AutoSize = true;
         this.tableLayoutPanelInfo.SetColumnSpan(this.labelCallDirection, 3);
         this.labelCallDirection.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelCallDirection.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelCallDirection.Location = new System.Drawing.Point(15, 12);
         this.labelCallDirection.Name = "labelCallDirection";
         this.labelCallDirection.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
         this.labelCallDirection.Size = new System.Drawing.Size(375, 27);
         this.labelCallDirection.TabIndex = 0;
         this.labelCallDirection.Text = "call";
         this.labelCallDirection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // labelCallingParty
         // 
         this.labelCallingParty.AutoSize = true;
         this.labelCallingParty.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelCallingParty.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelCallingParty.Location = new System.Drawing.Point(15, 39);
         this.labelCallingParty.Name = "labelCallingParty";
         this.labelCallingParty.Size = new System.Drawing.Size(172, 30);
         this.labelCallingParty.TabIndex = 2;
         this.labelCallingParty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // labelCalledParty
         // 
         this.labelCalledParty.AutoSize = true;
         this.labelCalledParty.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelCalledParty.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelCalledParty.Location = new System.Drawing.Point(218, 39);
         this.labelCalledParty.Name = "labelCalledParty";
         this.labelCalledParty.Size = new System.Drawing.Size(172, 30);
         this.labelCalledParty.TabIndex = 4;
         this.labelCalledParty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // labelTo
         // 
         this.labelTo.AutoSize = true;
         this.labelTo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelTo.Location = new System.Drawing.Point(193, 39);
         this.labelTo.Name = "labelTo";
         this.labelTo.Size = new System.Drawing.Size(19, 30);
         this.labelTo.TabIndex = 5;
         this.labelTo.Text = "->";
         this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // tableLayoutPanelExtInfo
         // 
         this.tableLayoutPanelExtInfo.AutoSize = true;
         this.tableLayoutPanelExtInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tableLayoutPanelExtInfo.ColumnCount = 2;
         this.tableLayoutPanelInfo.SetColumnSpan(this.tableLayoutPanelExtInfo, 3);
         this.tableLayoutPanelExtInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
         this.tableLayoutPanelExtInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanelExtInfo.Controls.Add(this.labelExtension, 0, 0);
         this.tableLayoutPanelExtInfo.Controls.Add(this.labelLine, 0, 1);
         this.tableLayoutPanelExtInfo.Controls.Add(this.labelExtensionValue, 1, 0);
         this.tableLayoutPanelExtInfo.Controls.Add(this.labelLineValue, 1, 1);
         this.tableLayoutPanelExtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tableLayoutPanelExtInfo.Location = new System.Drawing.Point(15, 72);
         this.tableLayoutPanelExtInfo.Name = "tableLayoutPanelExtInfo";
         this.tableLayoutPanelExtInfo.RowCount = 2;
         this.tableLayoutPanelExtInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelExtInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tableLayoutPanelExtInfo.Size = new System.Drawing.Size(375, 26);
         this.tableLayoutPanelExtInfo.TabIndex = 6;
         // 
         // labelExtension
         // 
         this.labelExtension.AutoSize = true;
         this.labelExtension.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelExtension.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelExtension.Location = new System.Drawing.Point(3, 0);
         this.labelExtension.Name = "labelExtension";
         this.labelExtension.Size = new System.Drawing.Size(51, 13);
         this.labelExtension.TabIndex = 0;
         this.labelExtension.Text = "Extension";
         this.labelExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // labelLine
         // 
         this.labelLine.AutoSize = true;
         this.labelLine.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelLine.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelLine.Location = new System.Drawing.Point(3, 13);
         this.labelLine.Name = "labelLine";
         this.labelLine.Size = new System.Drawing.Size(51, 13);
         this.labelLine.TabIndex = 1;
         this.labelLine.Text = "Line";
         this.labelLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // labelExtensionValue
         // 
         this.labelExtensionValue.AutoSize = true;
         this.labelExtensionValue.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelExtensionValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelExtensionValue.Location = new System.Drawing.Point(60, 0);
         this.labelExtensionValue.Name = "labelExtensionValue";
         this.labelExtensionValue.Size = new System.Drawing.Size(312, 13);
         this.labelExtensionValue.TabIndex = 2;
         this.labelExtensionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // labelLineValue
         // 
         this.labelLineValue.AutoSize = true;
         this.labelLineValue.Dock = System.Windows.Forms.DockStyle.Fill;
         this.labelLineValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelLineValue.Location = new System.Drawing.Point(60, 13);
         this.labelLineValue.Name = "labelLineValue";
         this.labelLineValue.Size = new System.Drawing.Size(312, 13);
         this.labelLineValue.TabIndex = 3;
         this.labelLineValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // panelLine
         // 
         this.panelLine.BackColor = System.Drawing.Color.Black;
         this.panelLine.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelLine.Location = new System.Drawing.Point(0, 113);
         this.panelLine.Margin = new System.Windows.Forms.Padding(0);
         this.panelLine.Name = "panelLine";
         this.panelLine.Size = new System.Drawing.Size(405, 1);
         this.panelLine.TabIndex = 0;
         // 
         // CommentForm
         // 
         this.AcceptButton = this.buttonOk;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSize = true;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.CancelButton = this.buttonCancel;
         this.ClientSize = new System.Drawing.Size(405, 264);
         this.Controls.Add(this.tableLayoutPanelDialog);
         this.Name = "CommentForm";
         this.Text = "Enter comment";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommentForm_FormClosing);
         this.tableLayoutPanelDialog.ResumeLayout(false);
         this.tableLayoutPanelDialog.PerformLayout();
         this.tableLayoutPanelComment.ResumeLayout(false);
         this.tableLayoutPanelComment.PerformLayout();
         this.tableLayoutPanelOkCancel.ResumeLayout(false);
         this.tableLayoutPanelOkCancel.PerformLayout();
         this.tableLayoutPanelInfo.ResumeLayout(false);
         this.tableLayoutPanelInfo.PerformLayout();
         this.tableLayoutPanelExtInfo.ResumeLayout(false);
         this.tableLayoutPanelExtInfo.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
      private ThemedButton buttonCancel;
      private ThemedButton buttonOk;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelComment;
      private System.Windows.Forms.Label labelAdditionalNote;
      private System.Windows.Forms.Label labelComment;
      private System.Windows.Forms.TextBox textBoxAdditionalNote;
      private System.Windows.Forms.TextBox textBoxNote;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;
      private System.Windows.Forms.Panel panelLine;
      private System.Windows.Forms.Label labelCallDirection;
      private System.Windows.Forms.Label labelCallingParty;
      private System.Windows.Forms.Label labelCalledParty;
      private System.Windows.Forms.Label labelTo;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelExtInfo;
      private System.Windows.Forms.Label labelExtension;
      private System.Windows.Forms.Label labelLine;
      private System.Windows.Forms.Label labelExtensionValue;
      private System.Windows.Forms.Label labelLineValue;
   }
}
