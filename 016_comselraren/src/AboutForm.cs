using System.Windows.Forms;

namespace com.selraren
{
    public partial class AboutForm : SheetForm
    {
        public AboutForm(Form mainApplicationForm, string titleText)
        {
            this.InitializeComponent();
            {
                bool showHeader = false;
                // showHeader stays false unless Theming calls back with true, so the title row is
                // hidden by default.
                Theming.SetProperty(v =>
                {
                    showHeader = v;
                }, DefaultResources.aboutShowHeader);
                this.tableLayoutPanelTitleRow.Visible = showHeader;
            }

            this.Text = string.Format(L.SOf("About {0}"), titleText);
            this.Icon = mainApplicationForm.Icon;
            string newLine = System.Environment.NewLine;

            this.labelProduct.Text = VersionInfo.Product;
            this.labelDescription.Text = VersionInfo.Description;

            this.labelVersion.Text = L.SOf("Version") + " " + VersionInfo.FileVersion;

            {
                string company = VersionInfo.Company;
                this.labelCopyright.Text =
                    ((company != "selraren Ltd.") && (company != "Priroza electronic AG")) ?
                    string.Format(L.SOf("Developed for {0}."), company) + newLine : "";
                this.labelCopyright.Text += VersionInfo.Copyright + newLine + L.SOf("All rights reserved.");
            }

            this.pictureBoxIcon.Image = VersionInfo.VendorIcon;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }
    }
}
