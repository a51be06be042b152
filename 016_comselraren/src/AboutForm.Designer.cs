using System.Windows.Forms;

namespace com.selraren
{
    partial class AboutForm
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
            tableLayoutPanelDialog = new TableLayoutPanel();
            pictureBoxLine1 = new ThemedPictureBox();
            pictureBoxLine = new ThemedPictureBox();
            tableLayoutPanelTitleRow = new TableLayoutPanel();
            labelProduct = new Label();
            pictureBoxIcon = new ThemedPictureBox();
            labelVersion = new Label();
            labelCopyright = new Label();
            buttonOK = new ThemedButton();
            labelDescription = new Label();
            tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLine1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLine).BeginInit();
            tableLayoutPanelTitleRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(pictureBoxLine1, 0, 5);
            tableLayoutPanelDialog.Controls.Add(pictureBoxLine, 0, 1);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelTitleRow, 0, 0);
            tableLayoutPanelDialog.Controls.Add(labelVersion, 0, 3);
            tableLayoutPanelDialog.Controls.Add(labelCopyright, 0, 4);
            tableLayoutPanelDialog.Controls.Add(buttonOK, 0, 6);
            tableLayoutPanelDialog.Controls.Add(labelDescription, 0, 2);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.RowCount = 6;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new System.Drawing.Size(402, 279);
            tableLayoutPanelDialog.TabIndex = 2;
            // 
            // pictureBoxLine1
            // 
            pictureBoxLine1.BackColor = System.Drawing.SystemColors.ControlDark;
            pictureBoxLine1.Dock = DockStyle.Fill;
            pictureBoxLine1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            pictureBoxLine1.Image = null;
            pictureBoxLine1.Location = new System.Drawing.Point(0, 215);
            pictureBoxLine1.Margin = new Padding(0);
            pictureBoxLine1.MaximumSize = new System.Drawing.Size(0, 1);
            pictureBoxLine1.Name = "pictureBoxLine1";
            pictureBoxLine1.Size = new System.Drawing.Size(402, 1);
            pictureBoxLine1.TabIndex = 8;
            pictureBoxLine1.TabStop = false;
            // 
            // pictureBoxLine
            // 
            pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            pictureBoxLine.Dock = DockStyle.Fill;
            pictureBoxLine.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            pictureBoxLine.Image = null;
            pictureBoxLine.Location = new System.Drawing.Point(0, 80);
            pictureBoxLine.Margin = new Padding(0);
            pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            pictureBoxLine.Name = "pictureBoxLine";
            pictureBoxLine.Size = new System.Drawing.Size(402, 1);
            pictureBoxLine.TabIndex = 7;
            pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelTitleRow
            // 
            tableLayoutPanelTitleRow.AutoSize = true;
            tableLayoutPanelTitleRow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTitleRow.BackColor = System.Drawing.SystemColors.ControlLightLight;
            tableLayoutPanelTitleRow.ColumnCount = 2;
            tableLayoutPanelTitleRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTitleRow.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelTitleRow.Controls.Add(labelProduct, 0, 0);
            tableLayoutPanelTitleRow.Controls.Add(pictureBoxIcon, 1, 0);
            tableLayoutPanelTitleRow.Dock = DockStyle.Fill;
            tableLayoutPanelTitleRow.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            tableLayoutPanelTitleRow.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelTitleRow.Margin = new Padding(0);
            tableLayoutPanelTitleRow.Name = "tableLayoutPanelTitleRow";
            tableLayoutPanelTitleRow.RowCount = 1;
            tableLayoutPanelTitleRow.RowStyles.Add(new RowStyle());
            tableLayoutPanelTitleRow.Size = new System.Drawing.Size(402, 80);
            tableLayoutPanelTitleRow.TabIndex = 3;
            // 
            // labelProduct
            // 
            labelProduct.AutoSize = true;
            labelProduct.BackColor = System.Drawing.SystemColors.ControlLightLight;
            labelProduct.Dock = DockStyle.Fill;
            labelProduct.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Bold);
            labelProduct.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            labelProduct.Location = new System.Drawing.Point(20, 0);
            labelProduct.Margin = new Padding(20, 0, 3, 0);
            labelProduct.Name = "labelProduct";
            labelProduct.Padding = new Padding(0, 0, 0, 5);
            labelProduct.Size = new System.Drawing.Size(259, 80);
            labelProduct.TabIndex = 1;
            labelProduct.Text = "Product";
            labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.BackColor = System.Drawing.SystemColors.ControlLightLight;
            pictureBoxIcon.Dock = DockStyle.Fill;
            pictureBoxIcon.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            pictureBoxIcon.Image = DefaultResources.vendor_image;
            pictureBoxIcon.Location = new System.Drawing.Point(302, 0);
            pictureBoxIcon.Margin = new Padding(20, 0, 20, 0);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new System.Drawing.Size(80, 80);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxIcon.TabIndex = 2;
            pictureBoxIcon.TabStop = false;
            // 
            // labelVersion
            // 
            labelVersion.AutoSize = true;
            labelVersion.Dock = DockStyle.Fill;
            labelVersion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            labelVersion.Location = new System.Drawing.Point(3, 131);
            labelVersion.Name = "labelVersion";
            labelVersion.Padding = new Padding(5, 20, 5, 5);
            labelVersion.Size = new System.Drawing.Size(396, 42);
            labelVersion.TabIndex = 3;
            labelVersion.Text = "Version";
            labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCopyright
            // 
            labelCopyright.AutoSize = true;
            labelCopyright.Dock = DockStyle.Fill;
            labelCopyright.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            labelCopyright.Location = new System.Drawing.Point(3, 173);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Padding = new Padding(5, 5, 5, 20);
            labelCopyright.Size = new System.Drawing.Size(396, 42);
            labelCopyright.TabIndex = 4;
            labelCopyright.Text = "Copyright";
            labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.None;
            buttonOK.AutoSize = true;
            buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOK.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            buttonOK.Image = null;
            buttonOK.Location = new System.Drawing.Point(156, 234);
            buttonOK.Margin = new Padding(3, 15, 3, 15);
            buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(90, 27);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            labelDescription.Location = new System.Drawing.Point(3, 81);
            labelDescription.Name = "labelDescription";
            labelDescription.Padding = new Padding(5, 20, 5, 5);
            labelDescription.Size = new System.Drawing.Size(396, 50);
            labelDescription.TabIndex = 9;
            labelDescription.Text = "Description";
            labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AboutForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(402, 279);
            Controls.Add(tableLayoutPanelDialog);
            Font = new System.Drawing.Font("Segoe UI", 8.25F);
            MinimumSize = new System.Drawing.Size(400, 0);
            Name = "AboutForm";
            Text = "About";
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLine1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLine).EndInit();
            tableLayoutPanelTitleRow.ResumeLayout(false);
            tableLayoutPanelTitleRow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private TableLayoutPanel tableLayoutPanelDialog;
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private TableLayoutPanel tableLayoutPanelTitleRow;
        private ThemedPictureBox pictureBoxIcon;
        private ThemedPictureBox pictureBoxLine1;
        private ThemedPictureBox pictureBoxLine;
        private ThemedButton buttonOK;
        private Label labelDescription;
    }
}
