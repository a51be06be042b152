/*
 * Builds a plain-text license file request for the case where online activation has failed, and
 * lets the user e-mail it, copy it or save it to a file. The constructor reads the configured
 * client type to choose a branding. The branding fixes the destination address, the field labels
 * and whether the e-mail flow is used. The constructor then assembles the request from the
 * activation key or license type, the hardware bindings and the contact details. LocalizeComponent
 * sets the captions and makes the address or portal link inside the instructions clickable, based
 * on that branding and flow. The mail, clipboard and file handlers all read the same text from the
 * read-only request box.
 */
using L = com.selraren.L;
using com.selraren.Licensing;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace com.selraren {
    public partial class EmailLicenseFileRequestForm : SheetForm, ILocalizableComponent {
        /// <summary>
        /// Picks the address, the field labels and the flow. Anything not listed maps to Selraren.
        /// </summary>
        private enum Branding { Selraren, PrirozaElectronic, BRIROVIO }

        /// <summary>
        /// Set once in the constructor from the branding, then read by the instruction link, the
        /// mail handler and the mail result messages.
        /// </summary>
        private string licensingEmailAddress;

        /// <summary>
        /// Fixed destinations: the constructor copies one of the two addresses into
        /// licensingEmailAddress, and the service address is used only by the non-e-mail
        /// instructions.
        /// </summary>
        private readonly string selrarenLicensingEmailAddress = "licensing@vendor.example";
        private readonly string prirozaLicensingEmailAddress = "activation@partner.example";
        private readonly string serviceCenterAddress = "https://service.partner.example";

        /// <summary>
        /// Handed to the save dialog together with a fixed key, and not used anywhere else in this
        /// class.
        /// </summary>
        private readonly IFolderRememberingPersistence folderPersistence;
        private L.AutoUpdater localizationUpdater;

        private Branding branding;
        /// <summary>
        /// The form's own copy of the flow choice. The constructor can override the caller's value,
        /// and LocalizeComponent and the text builders read this copy.
        /// </summary>
        private bool useEmail;

        public EmailLicenseFileRequestForm(LicenseType licenseType, string activationKey, BindingCollection bindings,
            LicenseContactModel contactInformation, bool useEmail, IFolderRememberingPersistence folderPersistence) {
            InitializeComponent();

            this.useEmail = useEmail;
            this.folderPersistence = folderPersistence;

            // Determine the current branding
            String clientType = "selraren";
            // The callback overwrites the default only when the setting is present. Unknown or
            // missing values fall back to Selraren.
            Theming.SetProperty(v => clientType = v, DefaultResources.configLicenseOnlineActivationClientType);
            // The match is exact and case-sensitive. For example, "prirozaelectronic" or an empty
            // value falls to the default and selects Selraren.
            switch (clientType) {
                case "PrirozaElectronic":
                    branding = Branding.PrirozaElectronic;
                    break;
                case "BRIROVIO":
                    branding = Branding.BRIROVIO;
                    break;
                default:
                    branding = Branding.Selraren;
                    break;
            }

            if (branding == Branding.PrirozaElectronic) {
                licensingEmailAddress = prirozaLicensingEmailAddress;
            } else {
                licensingEmailAddress = selrarenLicensingEmailAddress;
                // Every branding except PrirozaElectronic is forced into the e-mail flow,
                // whatever the caller passed. Only PrirozaElectronic can use the service-portal
                // path.
                this.useEmail = true;
            }

            localizationUpdater = new L.AutoUpdater(this);

            if (!useEmail) {
                buttonMail.Visible = false;
            }

            // Sections follow a fixed order: the title (e-mail flow only), the key or license
            // type, the bindings, then the contact details (e-mail flow only). Each section except
            // the contact block ends with a blank line.
            StringBuilder sb = new StringBuilder();
            if (this.useEmail) {
                AddTitle(sb);
            }

            // If the key equals this fixed pattern of spaces and dashes, the license type is
            // written instead. Any other value goes to AddActivationKey, which writes nothing for
            // null or empty.
            if (activationKey == "     -     -     -     -") {
                AddLicenseType(licenseType, sb);
            } else {
                AddActivationKey(activationKey, sb);
            }

            AddBindings(bindings, sb);
            if (this.useEmail) {
                AddContactInformation(contactInformation, sb);
            }

            textBoxRequest.Text = sb.ToString();
            // Sizing the box to its preferred size lets the auto-sizing table panels grow around
            // the full request text. DeselectAll clears any selection left in the box after its
            // text was set.
            textBoxRequest.Size = textBoxRequest.PreferredSize;
            textBoxRequest.DeselectAll();
        }

        private static void AddTitle(StringBuilder sb) {
            sb.AppendLine("License File Submission Request");
            sb.AppendLine();
        }

        /// <summary>
        /// Labels are padded to the same width so the values line up in one column. For example,
        /// "Product Key:" is followed by four spaces.
        /// </summary>
        private void AddActivationKey(string activationKey, StringBuilder sb) {
            if (!String.IsNullOrEmpty(activationKey)) {
                if (branding == Branding.PrirozaElectronic) {
                    sb.AppendLine("Product Key:    " + activationKey);
                } else {
                    sb.AppendLine("activation key: " + activationKey);
                }
                sb.AppendLine();
            }
        }

        private static void AddLicenseType(LicenseType licenseType, StringBuilder sb) {
            sb.AppendLine("license type:    " + licenseType.ToString());
            sb.AppendLine();
        }

        /// <summary>
        /// For PrirozaElectronic with bindings [unrecognized, SerialNumberBinding], the first is
        /// skipped and the output is "Hardware Type:  Serial", then "Hardware Id:" with the
        /// binding's ToString(), then a blank line. A null or empty collection adds nothing, not
        /// even the blank line.
        /// </summary>
        private void AddBindings(BindingCollection bindings, StringBuilder sb) {
            if (bindings != null && bindings.Count > 0) {
                foreach (Licensing.Binding t in bindings) {
                    if (this.branding == Branding.PrirozaElectronic) {
                        String bindingType = null;

                        if (t is MacAddressBinding) {
                            bindingType = "MAC Address";
                        } else if (t is SerialNumberBinding) {
                            bindingType = "Serial";
                        } else if (t is SystemIdBinding) {
                            bindingType = "System Id";
                        }

                        if (bindingType == null) {
                            continue;
                        }

                        sb.AppendLine("Hardware Type:  " + bindingType);
                        sb.AppendLine("Hardware Id:    " + t.ToString());
                        // Under PrirozaElectronic branding, only the first binding of a
                        // recognized type is written, and the loop stops there. Bindings of other
                        // types are skipped until one matches. If none match, only the trailing
                        // blank line is added.
                        break;
                    } else {
                        // Every other branding writes one line per binding, in collection order,
                        // using its registration form.
                        sb.AppendLine("binding:        " + t.ToRegistrationString());
                    }
                }
                sb.AppendLine();
            }
        }

        /// <summary>
        /// Each field is written only when it is neither null nor empty, always in this fixed
        /// order. A null model adds nothing, and no blank line closes this section.
        /// </summary>
        private static void AddContactInformation(LicenseContactModel contactInformation, StringBuilder sb) {
            if (contactInformation != null) {
                if (!String.IsNullOrEmpty(contactInformation.Email)) {
                    sb.AppendLine("email:          " + contactInformation.Email);
                }
                if (!String.IsNullOrEmpty(contactInformation.Lastname)) {
                    sb.AppendLine("last name:      " + contactInformation.Lastname);
                }
                if (!String.IsNullOrEmpty(contactInformation.Firstname)) {
                    sb.AppendLine("first name:     " + contactInformation.Firstname);
                }
                if (!String.IsNullOrEmpty(contactInformation.Salutation)) {
                    sb.AppendLine("saluation:      " + contactInformation.Salutation);
                }
                if (!String.IsNullOrEmpty(contactInformation.Title)) {
                    sb.AppendLine("title:          " + contactInformation.Title);
                }
                if (!String.IsNullOrEmpty(contactInformation.Company)) {
                    sb.AppendLine("company:        " + contactInformation.Company);
                }
                if (!String.IsNullOrEmpty(contactInformation.Section)) {
                    sb.AppendLine("section:        " + contactInformation.Section);
                }
                if (!String.IsNullOrEmpty(contactInformation.Street)) {
                    sb.AppendLine("street:         " + contactInformation.Street);
                }
                if (!String.IsNullOrEmpty(contactInformation.Postalcode)) {
                    sb.AppendLine("postal code:    " + contactInformation.Postalcode);
                }
                if (!String.IsNullOrEmpty(contactInformation.City)) {
                    sb.AppendLine("city:           " + contactInformation.City);
                }
                if (!String.IsNullOrEmpty(contactInformation.Country)) {
                    sb.AppendLine("country:        " + contactInformation.Country);
                }
                if (!String.IsNullOrEmpty(contactInformation.Phone)) {
                    sb.AppendLine("phone:          " + contactInformation.Phone);
                }
                if (!String.IsNullOrEmpty(contactInformation.Mobilephone)) {
                    sb.AppendLine("mobile:         " + contactInformation.Mobilephone);
                }
                if (!String.IsNullOrEmpty(contactInformation.CustomerName)) {
                    sb.AppendLine("customer name:  " + contactInformation.CustomerName);
                }
            }
        }

        /// <summary>
        /// The useEmail copy chooses between the e-mail instructions and the service center
        /// instructions. The button captions below are set the same way for both flows.
        /// </summary>
        public void LocalizeComponent() {
            if (useEmail) {
                Text = L.SOf("License file submission request");
                labelMessage.Text = L.SOf("License file submission request");
                string linkText = String.Format(L.SOf("In order to complete the license activation please send us the code shown below. You can do this by pressing the e-mail button. If that method does not work for you, then you can copy the code into your favourite mail client and send it to\n\n{0}.\n\nYou will then receive a license file, which you can import using the 'Install a license file' method of the license wizard."), licensingEmailAddress);
                // Newlines are converted before the link position is searched for, so the offset
                // matches the text actually shown. The translated string must keep the {0}
                // placeholder for IndexOf to find the address.
                labelInstructions.Text = linkText.Replace("\n", "\r\n");
                labelInstructions.Links.Clear();
                // Only the address is clickable. Its link data is a mailto URI carrying the same
                // subject that the mail handler uses, and labelInstructions_LinkClicked passes it
                // to the shell.
                labelInstructions.Links.Add(new LinkLabel.Link(labelInstructions.Text.IndexOf(licensingEmailAddress), licensingEmailAddress.Length, "mailto:" + licensingEmailAddress + "?subject=License File Submission Request"));
            } else {
                Text = L.SOf("License activation");
                labelMessage.Text = L.SOf("License activation in Priroza electronic Service Center");
                labelInstructions.Text = String.Format(L.SOf("In order to complete the license activation please visit the Priroza electronic Service Center at\n\n{0}.\n\nLog-in with your e-mail address and password and go to the 'Activate License' section. If you don't have a login yet, then please create a Service Center Account first.\n\nOnce you are logged in your account please enter following information to activate your license. Then you can download the related license file and import it using the 'Install a license file' method of the license installation wizard."), serviceCenterAddress).Replace("\n", "\r\n");
                labelInstructions.Links.Clear();
                // Here the link data is the service address itself, so a click opens it directly.
                labelInstructions.Links.Add(new LinkLabel.Link(labelInstructions.Text.IndexOf(serviceCenterAddress), serviceCenterAddress.Length, serviceCenterAddress));
            }

            buttonClipboard.Text = L.SOf("Copy to clipboard");
            buttonFile.Text = L.SOf("Write to file");
            buttonMail.Text = L.SOf("E-mail");

            buttonOk.Text = L.SOf("OK");
        }

        private void buttonMail_Click(object sender, EventArgs e) {
            // If logon fails, nothing is sent and no message appears. Logoff runs only after a
            // successful logon, whatever the send result was.
            Mapi mail = new Mapi();
            if (mail.Logon(IntPtr.Zero)) {
                mail.AddRecip(licensingEmailAddress, null, false);
                // The subject matches the request's title line, and two line breaks are appended
                // after the request body.
                if (mail.Send("License File Submission Request", textBoxRequest.Text + "\n\n")) {
                    MessageSheet.Show(this, string.Format(L.SOf("License activation request successfully submitted to {0}."), licensingEmailAddress), MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MessageSheet.Show(this, string.Format(L.SOf("Could not send the license activation request to {0}."), licensingEmailAddress), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                mail.Logoff();
            }
        }

        private void buttonClipboard_Click(object sender, EventArgs e) {
            Clipboard.SetText(textBoxRequest.Text);
        }

        private void buttonFile_Click(object sender, EventArgs e) {
            // The save dialog proposes "LicenseFileSubmissionRequest.txt" in the user's personal
            // documents folder.
            using (var dialog = new PersistentSaveFileDialog(folderPersistence, "licenseFileSubmissionRequest")) {
                dialog.AddExtension = true;
                dialog.CheckPathExists = true;
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.DefaultExt = "txt";
                dialog.Title = "";
                dialog.FileName = "LicenseFileSubmissionRequest";
                if (dialog.ShowDialog() == DialogResult.OK) {
                    try {
                        // The file is written as UTF-8 and replaces any existing file of that
                        // name. Any exception while opening or writing it is caught and reported
                        // with a single error sheet.
                        using (StreamWriter streamWriter = new StreamWriter(dialog.FileName, false, Encoding.UTF8)) {
                            streamWriter.Write(textBoxRequest.Text);
                        }
                    } catch {
                        MessageSheet.Show(this, L.SOf("Could not save to file."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            Close();
        }

        private void labelInstructions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The link data is either the mailto URI or the service address, and the shell opens
            // it with the matching default handler.
            Process.Start(e.Link.LinkData as string);
        }
    }
}
