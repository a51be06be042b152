#pragma warning disable 1591 // ignore missing xml comments for now

namespace com.selraren
{
    using System;


    /// <summary>
    /// Settings form for a single email address used by the advanced settings dialog and the
    /// email address manager.
    /// </summary>
    public partial class EmailAddressSettingsForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Helper object for browsing help sites.
        /// </summary>
        private HelpBrowser helpBrowser;

        private ResourceOwner[] usedAddresses;

        private ResourceOwner ownerName;

        private string address;

        private L.AutoUpdater localizationUpdater;

        public EmailAddressSettingsForm(HelpBrowser helpBrowser)
        {
            this.InitializeComponent();

            this.localizationUpdater = new L.AutoUpdater(this);

            this.helpBrowser = helpBrowser;

            // With the text box still empty, OK starts disabled until valid text is entered.
            this.SetOkButtonState();
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Edit e-mail address");

            this.labelAddress.Text = L.SOf("Address");

            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonOK.Text = L.SOf("OK");
        }

        public string Summary 
        { 
            get
            {
                return this.textBoxAddress.Text;
            }    
        }

        public string Address 
        {
            get { return address; }

            set
            {
                address = value;
                textBoxAddress.Text = address;
            }
        }

        public ResourceOwner OwnerName
        {
            set
            {
                ownerName = value;
            }
        }

        public ResourceOwner[] UsedAddresses
        {
            set
            {
                usedAddresses = value;
            }
        }

        /// <summary>
        /// Checks if the given e-mail address is already used by another part of the configuration.
        /// </summary>
        /// <param name="address">The e-mail address to check.</param>
        private bool CheckUsedAddresses(string address)
        {
            // Checks the address against the other owners in usedAddresses, so an address already
            // in use elsewhere is refused; ownerName is passed so the entry being edited is not
            // counted against itself.
            return ResourceOwner.CheckUsedAndShowMessage(
                this.usedAddresses,
                this.ownerName,
                address,
                ResourceOwner.ResourceType.MailAddress,
                this);
        }

        private void SetOkButtonState()
        {
            // OK is only enabled when the address passes the recipient check; whether it is
            // unused elsewhere is checked on OK, where a message may be shown.
            buttonOK.Enabled = EmailCheck.CheckRecipient(textBoxAddress.Text);
        }
            
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Puts back the address the dialog started with, so Summary matches Address after a
            // cancel.
            textBoxAddress.Text = address;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The checks are run again on OK, because AcceptButton can trigger this handler
            // through Enter as well as through the button.
            if (CheckUsedAddresses(textBoxAddress.Text) && EmailCheck.CheckRecipient(textBoxAddress.Text))
            {
                // Address is only updated on OK with a valid entry; the manager form reads it
                // after DialogResult.OK.
                Address = textBoxAddress.Text;
            }
            else
            {
                // prevent saving with another invalid email address
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void emailAddressSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            if (this.helpBrowser != null)
            {
                // Every help request goes to the same page whatever the control in focus.
                this.helpBrowser.Navigate("index.html");
            }
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            SetOkButtonState();
        }
    }
}
