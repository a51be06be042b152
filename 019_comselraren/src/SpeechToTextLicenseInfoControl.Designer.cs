namespace com.selraren
{
	partial class SpeechToTextLicenseInfoControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewLicenseInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewLicenseInfo
            // 
            this.listViewLicenseInfo.BackColor = System.Drawing.SystemColors.Control;
            this.listViewLicenseInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewLicenseInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewLicenseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLicenseInfo.FullRowSelect = true;
            this.listViewLicenseInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewLicenseInfo.Location = new System.Drawing.Point(0, 0);
            this.listViewLicenseInfo.MinimumSize = new System.Drawing.Size(100, 100);
            this.listViewLicenseInfo.Name = "listViewLicenseInfo";
            this.listViewLicenseInfo.Scrollable = false;
            this.listViewLicenseInfo.Size = new System.Drawing.Size(387, 138);
            this.listViewLicenseInfo.TabIndex = 0;
            this.listViewLicenseInfo.UseCompatibleStateImageBehavior = false;
            this.listViewLicenseInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Property";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            // 
            // LicenseInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.listViewLicenseInfo);
            this.Name = "LicenseInfoControl";
            this.Size = new System.Drawing.Size(387, 138);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewLicenseInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        #endregion
    }
}
