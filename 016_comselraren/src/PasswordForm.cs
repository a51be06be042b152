using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Password dialog form.
    /// </summary>
    /// <remarks>
    /// A dialog to ask the user for a password.
    /// </remarks>
    public partial class PasswordForm : SheetForm, ILocalizableComponent
    {
        private bool passwordOK;
        private readonly bool isHashed;
        private readonly HelpBrowser helpBrowser;
        private readonly L.AutoUpdater localizationUpdater;
        private bool customRememberPasswordText;
        private bool showRememberPassword;

        /// <summary>
        /// Constructs a new password dialog instance.
        /// </summary>
        public PasswordForm(
            Form parent,
            string currentPassword,
            string title,
            HelpBrowser helpBrowser) : this(parent, currentPassword, title, helpBrowser, false)
        { }

        /// <summary>
        /// Constructs a new password dialog instance.
        /// </summary>
        public PasswordForm(
            Form parent,
            string currentPassword,
            string title,
            HelpBrowser helpBrowser,
            bool isHashed)
        {

            //
            // Required for MS Windows Form Designer support
            //
            InitializeComponent();
            // parent must not be null; its icon is reused for the dialog.
            Icon = parent.Icon;

            passwordOK = false;
            this.DontCheck = false;
            this.isHashed = isHashed;
            // This must be assigned before the branch below, because the branch reads Password to
            // choose which controls to show.
            this.Password = currentPassword;

            localizationUpdater = new L.AutoUpdater(this);

            this.Text = title;
            this.helpBrowser = helpBrowser;

            textBoxNew1.Text="";
            textBoxNew2.Text="";
            // Masks both entries; the designer placeholder texts are cleared above so the boxes
            // start empty.
            textBoxNew1.PasswordChar = '*';
            textBoxNew2.PasswordChar = '*';
            // Starts empty so the mismatch row only shows text after a failed attempt.
            labelMismatch.Text="";

            // A null Password means "set a new password", where both boxes are shown and must
            // match. Otherwise only textBoxNew2 is shown and its entry is checked against
            // Password.
            if (Password==null)
            {
                labelPrompt.Enabled = false;
                labelPrompt.Visible = false;
                labelNew1.Enabled = true;
                labelNew1.Visible = true;
                labelNew2.Enabled = true;
                labelNew2.Visible = true;
                textBoxNew1.Enabled = true;
                textBoxNew1.Visible = true;
            }
            else
            {
                labelPrompt.Enabled = true;
                labelPrompt.Visible = true;
                labelNew1.Enabled = false;
                labelNew1.Visible = false;
                labelNew2.Enabled = false;
                labelNew2.Visible = false;
                textBoxNew1.Enabled = false;
                textBoxNew1.Visible = false;
            }

            // Both default to off; callers opt in through the properties after construction.
            RememberPassword = false;
            ShowRememberPassword = false;
        }

        /// <summary>
        /// Localize UI.
        /// </summary>
        public void LocalizeComponent()
        {
            buttonCancel.Text = L.SOf("Cancel");
            buttonOK.Text = L.SOf("Enter");
            labelPrompt.Text = L.SOf("Please enter the passphrase:");
            // This reads Password as it is now, so calling this after OK has stored a new password
            // switches the labels to verify-mode wording.
            if (Password == null)
            {
                labelNew1.Text = L.SOf("Enter Password");
                labelNew2.Text = L.SOf("Repeat Password");
            }
            else
            {
                // In verify mode labelNew1 is hidden, and labelNew2 labels the single entry box.
                labelNew1.Text = "";
                labelNew2.Text = L.SOf("Enter Password");
            }
            // only apply the default "remember password" text when no custom
            // text has been set.
            if (!customRememberPasswordText)
            {
                checkBoxRememberPassword.Text = L.SOf("Remember password");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so this stays null unless the designer adds
            // components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Instance controllers and data models

        /// <summary>
        /// Whether to skip checking password validity at all.
        /// </summary>
        public bool DontCheck
        {
            get; set;
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get; set;
        }

        /// <summary>
        /// Whether to show the extra control for saving (remembering) the password.
        /// </summary>
        public bool ShowRememberPassword
        {
            get
            {
                return showRememberPassword;
            }
            set
            {
                showRememberPassword = value;
                checkBoxRememberPassword.Visible = value;
            }
        }

        /// <summary>
        /// Whether the password should be remembered; only true when the
        /// "remember password" control is shown and checked.
        /// </summary>
        public bool RememberPassword
        {
            get
            {
                // A checked but hidden checkbox still reads as false, so callers never remember a
                // password the user couldn't opt into.
                return checkBoxRememberPassword.Checked && ShowRememberPassword;
            }
            set
            {
                checkBoxRememberPassword.Checked = value;
            }
        }

        /// <summary>
        /// The explanatory text for a checkbox "remember password". For example:
        /// "remember passphrase" or "remember serial number". If you specify
        /// <c>null</c> (or an empty string) then the default text "remember password"
        /// will be (re)used.
        /// </summary>
        public string RememberPasswordText
        {
            get
            {
                // Returns null while the default text is in use, even though the checkbox shows
                // text.
                return customRememberPasswordText ? checkBoxRememberPassword.Text : null;
            }
            set
            {
                // A null or empty value clears the custom flag, so the next LocalizeComponent call
                // restores the localized default text.
                customRememberPasswordText = !String.IsNullOrEmpty(value);
                checkBoxRememberPassword.Text = value;
            }
        }

        #endregion
   

        #region UI Event Handling

        /// <summary>
        /// Verify password and close dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Password==null)
            {
                if (textBoxNew1.Text != textBoxNew2.Text)
                {
                    labelMismatch.Text = L.SOf("The two entries differ, please try again");
                    // buttonOK carries DialogResult.OK, so resetting the result to None keeps the
                    // dialog open after a rejected entry and lets the user retry.
                    DialogResult = DialogResult.None;
                }
                else
                {
                    Password = this.isHashed ?
                        PasswordHash.Hash(textBoxNew1.Text) :
                        textBoxNew1.Text;
                    // Setting this flag stops password_Closed from discarding the new Password.
                    passwordOK = true;
                }
            }
            else
            {
                if (DontCheck)
                {
                    // With DontCheck set, any entry is accepted and replaces Password without
                    // comparison. passwordOK stays false, but the close handler also skips
                    // clearing in this mode.
                    Password = this.isHashed ?
                        PasswordHash.Hash(textBoxNew2.Text) :
                        textBoxNew2.Text;
                }
                else
                {
                    if (this.isHashed)
                    {
                        // The stored Password is compared with the hash of the entry, so a hashed
                        // dialog expects Password to already hold a value produced by
                        // PasswordHash.Hash.
                        if (Password != PasswordHash.Hash(textBoxNew2.Text))
                        {
                            labelMismatch.Text = L.SOf("illegal password, please try again...");
                            DialogResult = DialogResult.None;
                        }
                        else
                        {
                            passwordOK = true;
                        }
                    }
                    else
                    {
                        if (Password != textBoxNew2.Text)
                        {
                            labelMismatch.Text = L.SOf("illegal password, please try again...");
                            DialogResult = DialogResult.None;
                        }
                        else
                        {
                            passwordOK = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Password form closed.
        /// </summary>
        private void password_Closed(object sender, EventArgs e)
        {
            // only zero the password if the user hasn't pressed OK
            if (!passwordOK && !DontCheck)
            {
                // On cancel or any close without accepted input, Password becomes null, so callers
                // see null instead of the value passed in. When DontCheck is set, Password keeps
                // whatever it holds.
                Password = null;
            }
        }

        /// <summary>
        /// Help request.
        /// </summary>
        private void password_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            helpBrowser.Navigate("index.html");
        }
        #endregion
    }
}
