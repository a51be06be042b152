using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    partial class CertificateErrorForm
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateErrorForm));
            this.tableLayoutPanelVertical = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxLine = new com.selraren.ThemedPictureBox();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonViewCertificate = new com.selraren.ThemedButton();
            this.buttonCancel = new com.selraren.ThemedButton();
            this.buttonReject = new com.selraren.ThemedButton();
            this.buttonTrustThisTime = new com.selraren.ThemedButton();
            this.buttonAlwaysTrust = new com.selraren.ThemedButton();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.message = new System.Windows.Forms.Label();
            this.icon = new com.selraren.ThemedPictureBox();
            this.tableLayoutPanelCertificate = new System.Windows.Forms.TableLayoutPanel();
            this.listViewCertificate = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.themedPictureBox1 = new com.selraren.ThemedPictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonHideCertificate = new ThemedButton();
            this.tableLayoutPanelVertical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.tableLayoutPanelCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.themedPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelVertical
            // 
            this.tableLayoutPanelVertical.AutoSize = true;
            this.tableLayoutPanelVertical.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelVertical.ColumnCount = 1;
            this.tableLayoutPanelVertical.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelVertical.Controls.Add(this.pictureBoxLine, 0, 2);
            this.tableLayoutPanelVertical.Controls.Add(this.tableLayoutPanelButtons, 0, 3);
            this.tableLayoutPanelVertical.Controls.Add(this.tableLayoutPanelInfo, 0, 0);
            this.tableLayoutPanelVertical.Controls.Add(this.tableLayoutPanelCertificate, 0, 1);
            this.tableLayoutPanelVertical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelVertical.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanelVertical.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelVertical.Name = "tableLayoutPanelVertical";
            this.tableLayoutPanelVertical.RowCount = 4;
            this.tableLayoutPanelVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVertical.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelVertical.Size = new System.Drawing.Size(558, 323);
            this.tableLayoutPanelVertical.TabIndex = 1;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLine.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pictureBoxLine.Image = null;
            this.pictureBoxLine.Location = new System.Drawing.Point(0, 283);
            this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new System.Drawing.Size(558, 1);
            this.pictureBoxLine.TabIndex = 8;
            this.pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 7;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonHideCertificate, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonViewCertificate, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 6, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonReject, 5, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonTrustThisTime, 4, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAlwaysTrust, 3, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(3, 287);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(552, 51);
            this.tableLayoutPanelButtons.TabIndex = 0;
            // 
            // buttonViewCertificate
            // 
            this.buttonViewCertificate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonViewCertificate.AutoSize = true;
            this.buttonViewCertificate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonViewCertificate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonViewCertificate.Image = null;
            this.buttonViewCertificate.Location = new System.Drawing.Point(114, 12);
            this.buttonViewCertificate.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonViewCertificate.Name = "buttonViewCertificate";
            this.buttonViewCertificate.Size = new System.Drawing.Size(97, 27);
            this.buttonViewCertificate.TabIndex = 4;
            this.buttonViewCertificate.Text = "View Certificate";
            this.buttonViewCertificate.UseVisualStyleBackColor = true;
            this.buttonViewCertificate.Click += new System.EventHandler(this.buttonViewCertificate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(450, 12);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            // 
            // buttonReject
            // 
            this.buttonReject.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonReject.AutoSize = true;
            this.buttonReject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonReject.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonReject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonReject.Image = null;
            this.buttonReject.Location = new System.Drawing.Point(354, 12);
            this.buttonReject.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonReject.Name = "buttonReject";
            this.buttonReject.Size = new System.Drawing.Size(90, 27);
            this.buttonReject.TabIndex = 2;
            this.buttonReject.Text = "Reject";
            this.buttonReject.UseVisualStyleBackColor = true;
            // 
            // buttonTrustThisTime
            // 
            this.buttonTrustThisTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonTrustThisTime.AutoSize = true;
            this.buttonTrustThisTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonTrustThisTime.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonTrustThisTime.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonTrustThisTime.Image = null;
            this.buttonTrustThisTime.Location = new System.Drawing.Point(255, 12);
            this.buttonTrustThisTime.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonTrustThisTime.Name = "buttonTrustThisTime";
            this.buttonTrustThisTime.Size = new System.Drawing.Size(93, 27);
            this.buttonTrustThisTime.TabIndex = 1;
            this.buttonTrustThisTime.Text = "Trust This Time";
            this.buttonTrustThisTime.UseVisualStyleBackColor = true;
            // 
            // buttonAlwaysTrust
            // 
            this.buttonAlwaysTrust.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonAlwaysTrust.AutoSize = true;
            this.buttonAlwaysTrust.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAlwaysTrust.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonAlwaysTrust.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonAlwaysTrust.Image = null;
            this.buttonAlwaysTrust.Location = new System.Drawing.Point(159, 12);
            this.buttonAlwaysTrust.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAlwaysTrust.Name = "buttonAlwaysTrust";
            this.buttonAlwaysTrust.Size = new System.Drawing.Size(90, 27);
            this.buttonAlwaysTrust.TabIndex = 0;
            this.buttonAlwaysTrust.Text = "Always Trust";
            this.buttonAlwaysTrust.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInfo.BackColor = System.Drawing.SystemColors.Window;
            this.tableLayoutPanelInfo.ColumnCount = 2;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInfo.Controls.Add(this.message, 1, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.icon, 0, 0);
            this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanelInfo.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelInfo.MaximumSize = new System.Drawing.Size(750, 0);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 1;
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.Size = new System.Drawing.Size(558, 104);
            this.tableLayoutPanelInfo.TabIndex = 1;
            // 
            // message
            // 
            this.message.AutoSize = true;
            this.message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.message.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.message.Location = new System.Drawing.Point(104, 20);
            this.message.Margin = new System.Windows.Forms.Padding(20);
            this.message.MaximumSize = new System.Drawing.Size(400, 0);
            this.message.MinimumSize = new System.Drawing.Size(200, 0);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(400, 64);
            this.message.TabIndex = 4;
            this.message.Text = "message";
            this.message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // icon
            // 
            this.icon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.icon.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.icon.Image = null;
            this.icon.Location = new System.Drawing.Point(20, 20);
            this.icon.Margin = new System.Windows.Forms.Padding(20, 20, 0, 20);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(64, 64);
            this.icon.TabIndex = 1;
            this.icon.TabStop = false;
            // 
            // tableLayoutPanelCertificate
            // 
            this.tableLayoutPanelCertificate.AutoSize = true;
            this.tableLayoutPanelCertificate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCertificate.ColumnCount = 1;
            this.tableLayoutPanelCertificate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCertificate.Controls.Add(this.listViewCertificate, 0, 1);
            this.tableLayoutPanelCertificate.Controls.Add(this.themedPictureBox1, 0, 0);
            this.tableLayoutPanelCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCertificate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanelCertificate.Location = new System.Drawing.Point(0, 104);
            this.tableLayoutPanelCertificate.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCertificate.Name = "tableLayoutPanelCertificate";
            this.tableLayoutPanelCertificate.RowCount = 2;
            this.tableLayoutPanelCertificate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCertificate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCertificate.Size = new System.Drawing.Size(558, 179);
            this.tableLayoutPanelCertificate.TabIndex = 9;
            this.tableLayoutPanelCertificate.Visible = false;
            // 
            // listViewCertificate
            // 
            this.listViewCertificate.BackColor = System.Drawing.SystemColors.Control;
            this.listViewCertificate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewCertificate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCertificate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.listViewCertificate.FullRowSelect = true;
            this.listViewCertificate.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewCertificate.HideSelection = false;
            this.listViewCertificate.Location = new System.Drawing.Point(20, 21);
            this.listViewCertificate.Margin = new System.Windows.Forms.Padding(20);
            this.listViewCertificate.MinimumSize = new System.Drawing.Size(100, 100);
            this.listViewCertificate.Name = "listViewCertificate";
            this.listViewCertificate.Scrollable = false;
            this.listViewCertificate.Size = new System.Drawing.Size(555, 138);
            this.listViewCertificate.TabIndex = 10;
            this.listViewCertificate.UseCompatibleStateImageBehavior = false;
            this.listViewCertificate.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Property";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            // 
            // themedPictureBox1
            // 
            this.themedPictureBox1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.themedPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.themedPictureBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.themedPictureBox1.Image = null;
            this.themedPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.themedPictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.themedPictureBox1.MaximumSize = new System.Drawing.Size(0, 1);
            this.themedPictureBox1.Name = "themedPictureBox1";
            this.themedPictureBox1.Size = new System.Drawing.Size(595, 1);
            this.themedPictureBox1.TabIndex = 9;
            this.themedPictureBox1.TabStop = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "warning.ico");
            // 
            // buttonHideCertificate
            // 
            this.buttonHideCertificate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHideCertificate.AutoSize = true;
            this.buttonHideCertificate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonHideCertificate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonHideCertificate.Image = null;
            this.buttonHideCertificate.Location = new System.Drawing.Point(12, 12);
            this.buttonHideCertificate.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonHideCertificate.Name = "buttonHideCertificate";
            this.buttonHideCertificate.Size = new System.Drawing.Size(96, 27);
            this.buttonHideCertificate.TabIndex = 5;
            this.buttonHideCertificate.Text = "Hide Certificate";
            this.buttonHideCertificate.UseVisualStyleBackColor = true;
            this.buttonHideCertificate.Visible = false;
            this.buttonHideCertificate.Click += new System.EventHandler(this.buttonHideCertificate_Click);
            // 
            // CertificateErrorForm
            // 
            this.AcceptButton = this.buttonTrustThisTime;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(558, 323);
            this.Controls.Add(this.tableLayoutPanelVertical);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "CertificateErrorForm";
            this.Text = "Server Certificate Error";
            this.tableLayoutPanelVertical.ResumeLayout(false);
            this.tableLayoutPanelVertical.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.tableLayoutPanelCertificate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.themedPictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TableLayoutPanel tableLayoutPanelVertical;
        private TableLayoutPanel tableLayoutPanelButtons;
        private com.selraren.ThemedButton buttonReject;
        private com.selraren.ThemedButton buttonTrustThisTime;
        private com.selraren.ThemedButton buttonAlwaysTrust;
        private TableLayoutPanel tableLayoutPanelInfo;
        private Label message;
        private com.selraren.ThemedPictureBox icon;
        private ImageList imageList;
        private com.selraren.ThemedPictureBox pictureBoxLine;
        private com.selraren.ThemedButton buttonCancel;
        private ThemedButton buttonViewCertificate;
        private TableLayoutPanel tableLayoutPanelCertificate;
        private ThemedPictureBox themedPictureBox1;
        private ListView listViewCertificate;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ThemedButton buttonHideCertificate;
    }
}
