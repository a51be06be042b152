using System;

namespace com.selraren.CallBrowser
{
    partial class AudioPlayerConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.buttonOK = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonExternalPlayer = new ThemedRadioButton();
            this.radioButtonSystemPlayer = new ThemedRadioButton();
            this.radioButtonInternalPlayer = new ThemedRadioButton();
            this.pictureBoxLine = new ThemedPictureBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(148, 14);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(250, 22);
            this.textBoxPath.TabIndex = 2;
            this.textBoxPath.TextChanged += new System.EventHandler(this.textBoxPath_TextChanged);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowse.Location = new System.Drawing.Point(404, 12);
            this.buttonBrowse.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(27, 27);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(338, 12);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(242, 12);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(446, 159);
            this.tableLayoutPanelDialog.TabIndex = 6;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(3, 107);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(440, 51);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 3;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.radioButtonExternalPlayer, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.buttonBrowse, 2, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxPath, 1, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.radioButtonSystemPlayer, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.radioButtonInternalPlayer, 0, 2);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelInputControls.RowCount = 3;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(440, 97);
            this.tableLayoutPanelInputControls.TabIndex = 2;
            // 
            // radioButtonExternalPlayer
            // 
            this.radioButtonExternalPlayer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonExternalPlayer.AutoSize = true;
            this.radioButtonExternalPlayer.Location = new System.Drawing.Point(12, 17);
            this.radioButtonExternalPlayer.Name = "radioButtonExternalPlayer";
            this.radioButtonExternalPlayer.Size = new System.Drawing.Size(130, 17);
            this.radioButtonExternalPlayer.TabIndex = 0;
            this.radioButtonExternalPlayer.TabStop = true;
            this.radioButtonExternalPlayer.Text = "user specified player";
            this.radioButtonExternalPlayer.UseVisualStyleBackColor = true;
            this.radioButtonExternalPlayer.CheckedChanged += new System.EventHandler(this.radioButtonExternalPlayer_CheckedChanged);
            // 
            // radioButtonSystemPlayer
            // 
            this.radioButtonSystemPlayer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonSystemPlayer.AutoSize = true;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.radioButtonSystemPlayer, 3);
            this.radioButtonSystemPlayer.Location = new System.Drawing.Point(12, 45);
            this.radioButtonSystemPlayer.Name = "radioButtonSystemPlayer";
            this.radioButtonSystemPlayer.Size = new System.Drawing.Size(121, 17);
            this.radioButtonSystemPlayer.TabIndex = 1;
            this.radioButtonSystemPlayer.TabStop = true;
            this.radioButtonSystemPlayer.Text = "system wide player";
            this.radioButtonSystemPlayer.UseVisualStyleBackColor = true;
            this.radioButtonSystemPlayer.CheckedChanged += new System.EventHandler(this.radioButtonSystemPlayer_CheckedChanged);
            // 
            // radioButtonInternalPlayer
            // 
            this.radioButtonInternalPlayer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonInternalPlayer.AutoSize = true;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.radioButtonInternalPlayer, 3);
            this.radioButtonInternalPlayer.Location = new System.Drawing.Point(12, 68);
            this.radioButtonInternalPlayer.Name = "radioButtonInternalPlayer";
            this.radioButtonInternalPlayer.Size = new System.Drawing.Size(99, 17);
            this.radioButtonInternalPlayer.TabIndex = 2;
            this.radioButtonInternalPlayer.TabStop = true;
            this.radioButtonInternalPlayer.Text = "internal player";
            this.radioButtonInternalPlayer.UseVisualStyleBackColor = true;
            this.radioButtonInternalPlayer.CheckedChanged += new System.EventHandler(this.radioButtonInternalPlayer_CheckedChanged);
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLine.Location = new System.Drawing.Point(0, 103);
            this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new System.Drawing.Size(446, 1);
            this.pictureBoxLine.TabIndex = 9;
            this.pictureBoxLine.TabStop = false;
            // 
            // AudioPlayerConfigForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(446, 159);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "AudioPlayerConfigForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "playerConfig";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPath;
        private ThemedButton buttonBrowse;
        private ThemedButton buttonCancel;
        private ThemedButton buttonOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
        private ThemedRadioButton radioButtonExternalPlayer;
        private ThemedRadioButton radioButtonSystemPlayer;
        private ThemedRadioButton radioButtonInternalPlayer;
        private ThemedPictureBox pictureBoxLine;
    }
}
