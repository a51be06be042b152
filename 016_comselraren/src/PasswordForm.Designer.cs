#pragma warning disable 1591

namespace com.selraren
{
    partial class PasswordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxNew1 = new System.Windows.Forms.TextBox();
            this.textBoxNew2 = new System.Windows.Forms.TextBox();
            this.labelNew1 = new System.Windows.Forms.Label();
            this.labelNew2 = new System.Windows.Forms.Label();
            this.buttonOK = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.labelMismatch = new System.Windows.Forms.Label();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxLine = new ThemedPictureBox();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.labelDummy = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxRememberPassword = new ThemedCheckBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxNew1
            // 
            this.textBoxNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNew1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxNew1.Location = new System.Drawing.Point(160, 25);
            this.textBoxNew1.Name = "textBoxNew1";
            this.textBoxNew1.Size = new System.Drawing.Size(258, 22);
            this.textBoxNew1.TabIndex = 0;
            this.textBoxNew1.Text = "textBoxNew1";
            // 
            // textBoxNew2
            // 
            this.textBoxNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNew2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxNew2.Location = new System.Drawing.Point(160, 53);
            this.textBoxNew2.Name = "textBoxNew2";
            this.textBoxNew2.Size = new System.Drawing.Size(258, 22);
            this.textBoxNew2.TabIndex = 1;
            this.textBoxNew2.Text = "textBoxNew2";
            // 
            // labelNew1
            // 
            this.labelNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNew1.AutoSize = true;
            this.labelNew1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelNew1.Location = new System.Drawing.Point(12, 29);
            this.labelNew1.Name = "labelNew1";
            this.labelNew1.Size = new System.Drawing.Size(142, 13);
            this.labelNew1.TabIndex = 2;
            this.labelNew1.Text = "labelNew1";
            this.labelNew1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNew2
            // 
            this.labelNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNew2.AutoSize = true;
            this.labelNew2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelNew2.Location = new System.Drawing.Point(78, 4);
            this.labelNew2.Name = "labelNew2";
            this.labelNew2.Size = new System.Drawing.Size(61, 13);
            this.labelNew2.TabIndex = 1;
            this.labelNew2.Text = "labelNew2";
            this.labelNew2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(232, 12);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(328, 12);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelMismatch
            // 
            this.labelMismatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMismatch.AutoSize = true;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.labelMismatch, 2);
            this.labelMismatch.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelMismatch.Location = new System.Drawing.Point(12, 78);
            this.labelMismatch.Name = "labelMismatch";
            this.labelMismatch.Size = new System.Drawing.Size(406, 13);
            this.labelMismatch.TabIndex = 4;
            this.labelMismatch.Text = "labelMismatch";
            this.labelMismatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPrompt
            // 
            this.labelPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Enabled = false;
            this.labelPrompt.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelPrompt.Location = new System.Drawing.Point(3, 4);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(69, 13);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "labelPrompt";
            this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPrompt.Visible = false;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(436, 187);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLine.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.pictureBoxLine.Image = null;
            this.pictureBoxLine.Location = new System.Drawing.Point(0, 129);
            this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new System.Drawing.Size(436, 1);
            this.pictureBoxLine.TabIndex = 8;
            this.pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(3, 133);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(430, 51);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelDummy, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelNew1, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelMismatch, 0, 3);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxNew2, 1, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxNew1, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.checkBoxRememberPassword, 1, 4);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelInputControls.RowCount = 5;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(430, 123);
            this.tableLayoutPanelInputControls.TabIndex = 0;
            // 
            // labelDummy
            // 
            this.labelDummy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDummy.AutoSize = true;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.labelDummy, 2);
            this.labelDummy.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDummy.Location = new System.Drawing.Point(12, 9);
            this.labelDummy.Name = "labelDummy";
            this.labelDummy.Size = new System.Drawing.Size(406, 13);
            this.labelDummy.TabIndex = 5;
            this.labelDummy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.labelNew2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelPrompt, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(12, 53);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(142, 22);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // checkBoxRememberPassword
            // 
            this.checkBoxRememberPassword.AutoSize = true;
            this.checkBoxRememberPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxRememberPassword.Image = null;
            this.checkBoxRememberPassword.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxRememberPassword.Location = new System.Drawing.Point(160, 94);
            this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
            this.checkBoxRememberPassword.Size = new System.Drawing.Size(258, 17);
            this.checkBoxRememberPassword.TabIndex = 6;
            this.checkBoxRememberPassword.Text = "Rember password";
            this.checkBoxRememberPassword.UseVisualStyleBackColor = true;
            // 
            // PasswordForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(436, 187);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "PasswordForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "password";
            this.Closed += new System.EventHandler(this.password_Closed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.password_HelpRequested);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxNew1;
        private System.Windows.Forms.TextBox textBoxNew2;
        private System.Windows.Forms.Label labelNew1;
        private System.Windows.Forms.Label labelNew2;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.Label labelMismatch;
        private System.Windows.Forms.Label labelPrompt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ThemedPictureBox pictureBoxLine;
        private System.Windows.Forms.Label labelDummy;
        private ThemedCheckBox checkBoxRememberPassword;
    }
}

#pragma warning restore 1591
