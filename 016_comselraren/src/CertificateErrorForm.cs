/*
 * Shows a modal dialog when a server certificate fails validation and writes the user's choice
 * back onto the event arguments. The static CertificateErrorHandler builds the form, whose
 * constructor fills and sizes a hidden list of certificate fields, then turns the dialog result
 * into an action. The button DialogResult values set in the designer drive that mapping: Yes,
 * Retry, No and Cancel. Button labels and the message text are set in LocalizeComponent.
 */
using System;
using System.Drawing;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class CertificateErrorForm : SheetForm, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;

        SslPolicyErrors sslPolicyErrors;
        string hostName;

        /// <summary>
        /// InitializeComponent must run before the icon image is set or the list is filled, because
        /// it creates those controls. A null parent throws on parent.Icon, and the handler's catch
        /// then leaves e.Action unchanged.
        /// </summary>
        private CertificateErrorForm(Form parent, string hostName, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            this.sslPolicyErrors = sslPolicyErrors;
            this.hostName = hostName;

            this.Icon = parent.Icon;
            this.InitializeComponent();

            // The image list holds one image, keyed warning.ico, at index 0.
            this.icon.Image = this.imageList.Images[0];

            this.localizationUpdater = new L.AutoUpdater(this);

            this.PopulateListViewWIthCertificateInfo(certificate, chain);
        }
        public void LocalizeComponent()
        {
            this.buttonAlwaysTrust.Text = L.SOf("Always Trust");
            this.buttonTrustThisTime.Text = L.SOf("Trust This Time Only");
            this.buttonReject.Text = L.SOf("Reject");
            this.buttonCancel.Text = L.SOf("Cancel");

            this.buttonViewCertificate.Text = L.SOf("View Certificate");
            this.buttonHideCertificate.Text = L.SOf("Hide Certificate");

            // This reads hostName, so the field must be assigned before this method runs. A null
            // host name formats as an empty string.
            this.message.Text = string.Format(L.SOf("The remote server certificate of host '{0}' is untrusted. How do you want to proceed?"), this.hostName);
        }

        /// <summary>
        /// Adds ten fixed rows of localized label and certificate value, then splits the width
        /// between the two columns. For example, with a client width of 555 and a label column that
        /// fits its content at 100, column 0 becomes 120 and column 1 gets 435.
        /// </summary>
        void PopulateListViewWIthCertificateInfo(X509Certificate certificate, X509Chain chain)
        {
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Serial number"), certificate.GetSerialNumberString() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Subject"), certificate.Subject }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Issuer"), certificate.Issuer }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Valid from"), certificate.GetEffectiveDateString() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Valid until"), certificate.GetExpirationDateString() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Hash"), certificate.GetCertHashString() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("the format", "Format"), certificate.GetFormat() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Key algorithm"), certificate.GetKeyAlgorithm() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Key algorithm parmaters"), certificate.GetKeyAlgorithmParametersString() }));
            this.listViewCertificate.Items.Add(new ListViewItem(new string[] { L.SOf("Public key"), certificate.GetPublicKeyString() }));

            // resize the heading
            this.listViewCertificate.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);

            // give it a bit extra to work with to avoid scrollbars showing up
            this.listViewCertificate.Columns[0].Width += 20;

            // fill in the rest
            this.listViewCertificate.Columns[1].Width = this.listViewCertificate.ClientSize.Width - this.listViewCertificate.Columns[0].Width;

            this.SetListViewSize();
        }


        /// <summary>
        /// Sizes the list to its rows, since the designer turns scrolling off. Only the height
        /// changes. For example, ten rows of 17 pixels give 170 + 10 = 180, while an empty list
        /// gives 10, which is raised to 50.
        /// </summary>
        private void SetListViewSize()
        {
            int height = 0;

            foreach (ListViewItem item in this.listViewCertificate.Items)
            {
                // An item that is not in a list view has index -1, and such items are skipped.
                if (item.Index >= 0)
                {
                    Rectangle rect = this.listViewCertificate.GetItemRect(item.Index);

                    height += rect.Height;
                }
            }

            height += 10; // add some extra span

            if (height < 50)
            {
                height = 50;
            }

            this.listViewCertificate.Size = new Size(this.listViewCertificate.Width, height);
        }

        /// <summary>
        /// Any exception from building or showing the dialog is caught, leaving e.Action as the
        /// caller set it. The form is disposed when the using block ends.
        /// </summary>
        public static void CertificateErrorHandler(Form parentForm, ServiceAPI.CertificateErrorArgs e)
        {
            try
            {
                using (CertificateErrorForm certificateErrorForm = new CertificateErrorForm(
                    parentForm,
                    e.HostName,
                    e.Certificate,
                    e.Chain,
                    e.SslPolicyErrors))
                {
                    DialogResult result = certificateErrorForm.ShowDialog(parentForm);

                    switch (result)
                    {
                        case DialogResult.Yes: // Trust Always
                            e.Action = ServiceAPI.CertificateErrorArgs.Actions.TrustAlways;
                            break;

                        case DialogResult.Retry: // Trust This Time
                            e.Action = ServiceAPI.CertificateErrorArgs.Actions.TrustThisTime;
                            break;

                        // The Cancel button is hidden, but closing the dialog from its title bar
                        // also returns Cancel and lands here: rejected this time.
                        case DialogResult.Cancel: // Cancel
                            e.Action = ServiceAPI.CertificateErrorArgs.Actions.RejectThisTime;
                            break;

                        // This branch catches No from the Reject button and any other result.
                        default: // Reject
                            e.Action = ServiceAPI.CertificateErrorArgs.Actions.Reject;
                            break;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Suspending layout applies the visibility changes in one pass. Because the form is
        /// AutoSize with GrowAndShrink, it grows to show the certificate panel.
        /// </summary>
        private void buttonViewCertificate_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            this.tableLayoutPanelCertificate.Visible = true;
            this.buttonHideCertificate.Visible = true;

            this.buttonViewCertificate.Visible = false;

            this.ResumeLayout();
        }

        /// <summary>
        /// This reverses the view handler, so the AutoSize form shrinks back once the panel is
        /// hidden.
        /// </summary>
        private void buttonHideCertificate_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();

            this.tableLayoutPanelCertificate.Visible = false;
            this.buttonHideCertificate.Visible = false;

            this.buttonViewCertificate.Visible = true;

            this.ResumeLayout();
        }
    }
}
