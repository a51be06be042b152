using System.Windows.Forms;

namespace com.selraren {
    partial class EmailLicenseFileRequestForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailLicenseFileRequestForm));
            this.buttonOk = new ThemedButton();
            this.buttonMail = new ThemedButton();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelInstructions = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMail = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFile = new ThemedButton();
            this.textBoxRequest = new System.Windows.Forms.TextBox();
            this.buttonClipboard = new ThemedButton();
            this.tableLayoutPanelTitle = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelMail.SuspendLayout();
            this.tableLayoutPanelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(273, 311);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonMail
            // 
            this.buttonMail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonMail.AutoSize = true;
            this.buttonMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonMail.Location = new System.Drawing.Point(501, 3);
            this.buttonMail.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(109, 27);
            this.buttonMail.TabIndex = 1;
            this.buttonMail.Text = "Mail";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.labelMessage.Location = new System.Drawing.Point(159, 20);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(3, 20, 3, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(295, 21);
            this.labelMessage.TabIndex = 3;
            this.labelMessage.Text = "Online license activation procedure failed";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInstructions.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.labelInstructions.Location = new System.Drawing.Point(12, 76);
            this.labelInstructions.MaximumSize = new System.Drawing.Size(600, 0);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(600, 93);
            this.labelInstructions.TabIndex = 5;
            this.labelInstructions.Text = resources.GetString("labelInstructions.Text");
            this.labelInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelInstructions.UseCompatibleTextRendering = true;
            this.labelInstructions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelInstructions_LinkClicked);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelMail, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.labelInstructions, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTitle, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonOk, 0, 3);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 4;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(626, 350);
            this.tableLayoutPanelDialog.TabIndex = 6;
            // 
            // tableLayoutPanelMail
            // 
            this.tableLayoutPanelMail.AutoSize = true;
            this.tableLayoutPanelMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMail.ColumnCount = 2;
            this.tableLayoutPanelMail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMail.Controls.Add(this.buttonFile, 0, 2);
            this.tableLayoutPanelMail.Controls.Add(this.buttonMail, 1, 0);
            this.tableLayoutPanelMail.Controls.Add(this.textBoxRequest, 0, 0);
            this.tableLayoutPanelMail.Controls.Add(this.buttonClipboard, 1, 1);
            this.tableLayoutPanelMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMail.Location = new System.Drawing.Point(12, 172);
            this.tableLayoutPanelMail.Name = "tableLayoutPanelMail";
            this.tableLayoutPanelMail.RowCount = 3;
            this.tableLayoutPanelMail.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMail.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMail.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMail.Size = new System.Drawing.Size(613, 99);
            this.tableLayoutPanelMail.TabIndex = 0;
            // 
            // buttonFile
            // 
            this.buttonFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFile.AutoSize = true;
            this.buttonFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonFile.Location = new System.Drawing.Point(501, 69);
            this.buttonFile.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new System.Drawing.Size(109, 27);
            this.buttonFile.TabIndex = 4;
            this.buttonFile.Text = "Write to file";
            this.buttonFile.UseVisualStyleBackColor = true;
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // textBoxRequest
            // 
            this.textBoxRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxRequest.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.textBoxRequest.Location = new System.Drawing.Point(3, 3);
            this.textBoxRequest.Multiline = true;
            this.textBoxRequest.Name = "textBoxRequest";
            this.textBoxRequest.ReadOnly = true;
            this.tableLayoutPanelMail.SetRowSpan(this.textBoxRequest, 3);
            this.textBoxRequest.Size = new System.Drawing.Size(492, 93);
            this.textBoxRequest.TabIndex = 2;
            // 
            // buttonClipboard
            // 
            this.buttonClipboard.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClipboard.AutoSize = true;
            this.buttonClipboard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClipboard.Location = new System.Drawing.Point(501, 36);
            this.buttonClipboard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonClipboard.Name = "buttonClipboard";
            this.buttonClipboard.Size = new System.Drawing.Size(109, 27);
            this.buttonClipboard.TabIndex = 3;
            this.buttonClipboard.Text = "Copy to clipboard";
            this.buttonClipboard.UseVisualStyleBackColor = true;
            this.buttonClipboard.Click += new System.EventHandler(this.buttonClipboard_Click);
            // 
            // tableLayoutPanelTitle
            // 
            this.tableLayoutPanelTitle.AutoSize = true;
            this.tableLayoutPanelTitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTitle.ColumnCount = 1;
            this.tableLayoutPanelTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTitle.Controls.Add(this.labelMessage, 0, 0);
            this.tableLayoutPanelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTitle.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelTitle.Name = "tableLayoutPanelTitle";
            this.tableLayoutPanelTitle.RowCount = 1;
            this.tableLayoutPanelTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTitle.Size = new System.Drawing.Size(613, 61);
            this.tableLayoutPanelTitle.TabIndex = 1;
            // 
            // EmailLicenseFileRequestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(626, 350);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EmailLicenseFileRequestForm";
            this.Text = "registrationFailure";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelMail.ResumeLayout(false);
            this.tableLayoutPanelMail.PerformLayout();
            this.tableLayoutPanelTitle.ResumeLayout(false);
            this.tableLayoutPanelTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ThemedButton buttonOk;
        private ThemedButton buttonMail;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.LinkLabel labelInstructions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMail;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTitle;
        private ThemedButton buttonFile;
        private System.Windows.Forms.TextBox textBoxRequest;
        private ThemedButton buttonClipboard;
    }
}
