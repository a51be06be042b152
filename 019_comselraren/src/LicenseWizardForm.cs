namespace com.selraren
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using com.selraren.Licensing;

    /// <summary>
    /// License wizard form.
    /// </summary>
    public partial class LicenseWizardForm : SheetForm, ILocalizableComponent
    {
        private readonly AllowedLicenseTypeCollection allowedLicenseTypes;
        private readonly Form parentForm;
        private readonly IRecordingServiceControl recordingServiceControl;
        private readonly ServerVersionModel serverVersion;
        private readonly HelpBrowser helpBrowser;
        private readonly IConfigPersistence persistence;
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// The bindings sent with an online activation or a licence file request; the Advanced
        /// button edits them.
        /// </summary>
        private BindingCollection bindings;

        /// <summary>
        /// The licence the wizard installs, known once the check page is reached.
        /// </summary>
        private LicenseFile license;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseWizardForm"/> class.
        /// </summary>
        /// <param name="allowedLicenseTypes">The license types that may be installed in this context.</param>
        /// <param name="parentForm">The form owner.</param>
        /// <param name="recordingServiceControl">The recording service the licence is for.</param>
        /// <param name="serverVersion">The server version.</param>
        /// <param name="helpBrowser">The help browser.</param>
        /// <param name="persistence">Remembers the folder of licence files.</param>
        public LicenseWizardForm(AllowedLicenseTypeCollection allowedLicenseTypes, Form parentForm, IRecordingServiceControl recordingServiceControl, ServerVersionModel serverVersion, HelpBrowser helpBrowser, IConfigPersistence persistence)
        {
            this.allowedLicenseTypes = allowedLicenseTypes;
            this.parentForm = parentForm;
            this.recordingServiceControl = recordingServiceControl;
            this.serverVersion = serverVersion;
            this.helpBrowser = helpBrowser;
            this.persistence = persistence;

            this.InitializeComponent();
            this.Icon = parentForm.Icon;
            this.localizationUpdater = new L.AutoUpdater(this);

            // Mono's AutoSize GroupBox counts the caption above its Dock=Fill child twice and grows
            // on each layout, and the wizard's pages with it (ThemedGroupBox sizes its own boxes
            // from their child there): these plain boxes take their licence list's height.
            foreach (var box in new[] { this.groupBoxLicenseInformation, this.groupBoxLicenseInformation1, this.groupBoxLicenseInformation2, this.groupBoxLicenseInformation4 })
            {
                Control info = ThemedGroupBox.MonoFill(box);
                if (info != null)
                {
                    ThemedGroupBox.MonoFit(box);
                    info.SizeChanged += (sender, e) => ThemedGroupBox.MonoFit(box);
                }
            }

            this.wizardPages.OwnerForm = this;
            this.wizardPages.ButtonNext = this.buttonNext;
            this.wizardPages.ButtonBack = this.buttonBack;
            this.wizardPages.ButtonFinish = this.buttonFinish;
            this.wizardPages.ButtonCancel = this.buttonCancel;
            this.wizardPages.Finished += this.WizardPages_Finished;
            this.wizardPages.Canceled += sender => this.DialogResult = DialogResult.Cancel;

            // An installed licence can only be turned into a SIP device. Test licences would come
            // from the online licensing service, which offers none to this client.
            this.radioButtonUseInstalledLicense.Visible = this.IsSipContext;
            this.radioButtonSipTestLicense.Visible = false;
            this.buttonRefresh.Visible = this.IsSipContext;

            var type = this.DesiredLicenseType;
            this.bindings = allowedLicenseTypes.GetExpectedBindings(type)
                ?? OnlineLicenseManagement.BuildBindings(LicenseService.Instance, type, false, false, allowedLicenseTypes, this.SipBindings);
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("License installation");
            this.labelInstallMethod.Text = L.SOf("How do you want to install the license?");
            this.radioButtonUseInstalledLicense.Text = L.SOf("Use an installed license");
            this.radioButtonOnlineActivation.Text = L.SOf("Online activation using activation key");
            this.radioButtonSipTestLicense.Text = L.SOf("Request a test license");
            this.radioButtonLicenseFile.Text = L.SOf("Install a license file");
            this.radioButtonLicenseFileRequest.Text = L.SOf("Request a license file");
            this.labelInstalledLicenses.Text = L.SOf("Select the license, which you want to create the SIP device from");
            this.columnSerial.Text = L.SOf("Serial");
            this.columnDescription.Text = L.SOf("Description");
            this.labelActivationKey.Text = L.SOf("Enter your activation key");
            this.labelCaptureInterfaces.Text = L.SOf("Specify the network interfaces to be used for capturing SIP data");
            this.columnSipMonitoringInterface.Text = L.SOf("SIP monitoring interfaces");
            this.columnMac.Text = L.SOf("MAC address");
            this.labelLicenseFile.Text = L.SOf("Specify the location of your license file.");
            this.groupBoxFileLocation.Text = L.SOf("License File");
            this.labelCustomerData.Text = this.labelShortCustomerData.Text = L.SOf("Enter your contact data.");
            this.labelCompany.Text = L.SOf("Company");
            this.labelSection.Text = L.SOf("Section");
            this.labelSalutation.Text = L.SOf("Salutation");
            this.labelTitle.Text = L.SOf("Title");
            this.labelName.Text = this.labelName2.Text = L.SOf("Name");
            this.labelFirstName.Text = this.labelFirstName2.Text = L.SOf("First name");
            this.labelStreet.Text = L.SOf("Street");
            this.labelPostalCode.Text = L.SOf("Postal code");
            this.labelCity.Text = L.SOf("City");
            this.labelCountry.Text = L.SOf("Country");
            this.labelEmail.Text = this.labelEmail2.Text = L.SOf("e-mail");
            this.labelEmail1.Text = this.labelEmail3.Text = L.SOf("e-mail (repeat)");
            this.labelPhone.Text = L.SOf("Phone");
            this.labelMobile.Text = L.SOf("Mobile");
            this.labelCustomerName.Text = this.labelCustomerName2.Text = L.SOf("Customer name");
            this.labelCheck.Text = L.SOf("Verify the license information.");
            this.labelTestLicenses.Text = L.SOf("Select a suitable test license.");
            this.groupBoxTestLicenses.Text = L.SOf("Available test licenses");
            this.columnName.Text = L.SOf("Name");
            this.columnVariant.Text = L.SOf("Variant");
            this.groupBoxLicenseInformation.Text = this.groupBoxLicenseInformation1.Text = this.groupBoxLicenseInformation2.Text =
                this.groupBoxLicenseInformation4.Text = L.SOf("License Information");
            this.buttonAdvanced.Text = L.SOf("Advanced");
            this.buttonRefresh.Text = L.SOf("Refresh");
            this.buttonNext.Text = L.SOf("Next >");
            this.buttonBack.Text = L.SOf("< Back");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonFinish.Text = L.SOf("Finish");
        }

        #region Context

        /// <summary>
        /// The wizard creates a SIP device when SIP licences are asked for or when the caller
        /// hands over the SIP installer.
        /// </summary>
        private bool IsSipContext
        {
            get
            {
#pragma warning disable 618
                return this.allowedLicenseTypes.Exists(a => a.Type == LicenseType.SIP || a.PostInstaller != null);
#pragma warning restore 618
            }
        }

        /// <summary>
        /// The licence type asked for; Any where the caller allows several.
        /// </summary>
        private LicenseType DesiredLicenseType
        {
            get { return this.allowedLicenseTypes.ContainsMultipleLicenseTypes ? LicenseType.Any : this.allowedLicenseTypes[0].Type; }
        }

        /// <summary>
        /// The checked capture interfaces, as the SIP device's data source: "eth0,eth1".
        /// </summary>
        private string DataSource
        {
            get
            {
                var names = new List<string>();
                foreach (ListViewItem item in this.listViewInterfaces.CheckedItems)
                {
                    names.Add(item.Text);
                }
                return string.Join(",", names);
            }
        }

        /// <summary>
        /// A SIP licence is bound to the MAC addresses of its capture interfaces.
        /// </summary>
        private BindingCollection SipBindings
        {
            get
            {
                var result = new BindingCollection();
                foreach (ListViewItem item in this.listViewInterfaces.CheckedItems)
                {
                    if (!string.IsNullOrEmpty(item.SubItems[1].Text))
                    {
                        result.Add(new MacAddressBinding(item.SubItems[1].Text));
                    }
                }
                return result;
            }
        }

        private string ActivationKey
        {
            get { return this.maskedTextBoxActivationKey.Text; }
        }

        private static string LanguageCode
        {
            get { return L.LangToLanguageCode(L.GetLanguage()); }
        }

        #endregion

        #region Steps

        /// <summary>
        /// The pages follow from the install method: a SIP device also needs its capture
        /// interfaces, and every method but the request ends on the check page.
        /// </summary>
        private void SetSteps()
        {
            var steps = new List<WizardPages.Step>();
            steps.Add(new WizardPages.Step(this.tabPageInstallMethod) { validateAction = this.ValidateInstallMethod });
            if (this.radioButtonUseInstalledLicense.Checked)
            {
                steps.Add(new WizardPages.Step(this.tabPageInstalledLicenses) { inAction = this.EnterInstalledLicenses, validateAction = () => this.listViewLicenses.SelectedItems.Count == 1 });
            }
            else if (this.radioButtonLicenseFile.Checked)
            {
                steps.Add(new WizardPages.Step(this.tabPageLicenseFile) { validateAction = () => File.Exists(this.textBoxLicenseFile.Text) });
            }
            else
            {
                steps.Add(new WizardPages.Step(this.tabPageActivationKey) { validateAction = this.ValidateActivationKey });
            }
            if (this.IsSipContext)
            {
                steps.Add(new WizardPages.Step(this.tabPageCaptureInterfaces) { inAction = this.EnterCaptureInterfaces, validateAction = () => this.listViewInterfaces.CheckedItems.Count > 0 });
            }
            if (this.radioButtonLicenseFileRequest.Checked)
            {
                steps.Add(new WizardPages.Step(this.tabPageCustomerData) { validateAction = this.ValidateCustomerData });
            }
            else
            {
                steps.Add(new WizardPages.Step(this.tabPageCheck) { inAction = this.EnterCheck });
            }
            this.wizardPages.Steps = steps.ToArray();
        }

        private bool ValidateInstallMethod()
        {
            return this.radioButtonUseInstalledLicense.Checked || this.radioButtonOnlineActivation.Checked
                || this.radioButtonLicenseFile.Checked || this.radioButtonLicenseFileRequest.Checked;
        }

        /// <summary>
        /// An online activation needs the whole key; a request goes without one, naming the
        /// licence type instead.
        /// </summary>
        private bool ValidateActivationKey()
        {
            return this.maskedTextBoxActivationKey.MaskCompleted || this.radioButtonLicenseFileRequest.Checked;
        }

        private bool ValidateCustomerData()
        {
            return this.textBoxName.Text.Trim().Length > 0 && this.textBoxEmail.Text.Trim().Length > 0
                && this.textBoxEmail.Text == this.textBoxEmail1.Text && EmailCheck.CheckRecipient(this.textBoxEmail.Text);
        }

        /// <summary>
        /// Lists the registered licences of the wanted type that are valid.
        /// </summary>
        private bool EnterInstalledLicenses()
        {
            this.listViewLicenses.Items.Clear();
            this.licenseInfoControl2.Update(null, null);
            var service = LicenseService.Instance;
            foreach (var serial in service.ListRegisteredLicenseFiles() ?? new string[0])
            {
                if (this.allowedLicenseTypes.Find(LicenseFile.GuessTypeFromSerial(serial)) != null)
                {
                    var info = service.GetLicenseFileInformation(serial, LanguageCode);
                    if (info != null && info.IsValid)
                    {
                        this.listViewLicenses.Items.Add(new ListViewItem(new[] { serial, info.Name }) { Tag = info });
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lists the network interfaces of the recording server with their MAC addresses.
        /// </summary>
        private bool EnterCaptureInterfaces()
        {
            if (this.listViewInterfaces.Items.Count == 0)
            {
                this.FillInterfaces();
            }
            this.licenseInfoControl1.Update(this.license, null);
            return true;
        }

        private void FillInterfaces()
        {
            this.listViewInterfaces.Items.Clear();
            try
            {
                foreach (var name in this.recordingServiceControl.GetInterfaces())
                {
                    this.listViewInterfaces.Items.Add(new ListViewItem(new[] { name, this.recordingServiceControl.GetMacAddress(name) ?? "" }));
                }
            }
            catch (Exception)
            {
                MessageSheet.Show(this, L.SOf("Could not read the network interfaces of the recording server."), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Installs the licence at the recording server, from the file, the online licensing
        /// service or the installed licences, and shows what was installed. The page is not
        /// entered when the licence is refused.
        /// </summary>
        private bool EnterCheck()
        {
            string serial = null;
            if (this.radioButtonUseInstalledLicense.Checked)
            {
                serial = ((LicenseFile)this.listViewLicenses.SelectedItems[0].Tag).Serial;
            }
            else if (this.radioButtonLicenseFile.Checked)
            {
                serial = LicenseService.Instance.RegisterLicenseFile(File.ReadAllText(this.textBoxLicenseFile.Text));
            }
            else
            {
                serial = this.ActivateOnline();
            }
            this.license = serial == null ? null : LicenseService.Instance.GetLicenseFileInformation(serial, LanguageCode);
            if (this.license == null)
            {
                MessageSheet.Show(this, L.SOf("The license could not be installed."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            this.licenseInfoControl4.Update(this.license, null);
            return true;
        }

        /// <summary>
        /// Activates the key at the online licensing service and registers the licence it
        /// returns. Returns the serial number of the licence, or null.
        /// </summary>
        private string ActivateOnline()
        {
            var service = LicenseService.Instance;
            bool usePublicApi = OnlineLicenseManagement.GetActivationPolicyFromServer(this, this.ActivationKey);
            if (this.IsSipContext)
            {
                this.bindings = OnlineLicenseManagement.BuildBindings(service, this.DesiredLicenseType, false, false, this.allowedLicenseTypes, this.SipBindings);
            }
            string hash = OnlineLicenseManagement.GetLicenseHashFromServer(this, service, OnlineLicenseService.Instance, usePublicApi, this.ActivationKey, this.bindings, false);
            return string.IsNullOrEmpty(hash) ? null : service.RegisterLicenseFile(hash);
        }

        /// <summary>
        /// The licence request goes out by e-mail; otherwise the installed licence is handed to
        /// the caller's installer, if the licence's type has one.
        /// </summary>
        private void WizardPages_Finished(object sender)
        {
            if (this.radioButtonLicenseFileRequest.Checked)
            {
                if (this.IsSipContext)
                {
                    this.bindings = OnlineLicenseManagement.BuildBindings(LicenseService.Instance, this.DesiredLicenseType, false, false, this.allowedLicenseTypes, this.SipBindings);
                }
                var contact = new LicenseContactModel()
                {
                    Company = this.textBoxCompany.Text,
                    Section = this.textBoxSection.Text,
                    Salutation = this.textBoxSalutation.Text,
                    Title = this.textBoxTitle.Text,
                    Lastname = this.textBoxName.Text,
                    Firstname = this.textBoxFirstName.Text,
                    Street = this.textBoxStreet.Text,
                    Postalcode = this.textBoxPostalCode.Text,
                    City = this.textBoxCity.Text,
                    Country = this.textBoxCountry.Text,
                    Email = this.textBoxEmail.Text,
                    Phone = this.textBoxPhone.Text,
                    Mobilephone = this.textBoxMobile.Text,
                    CustomerName = this.textBoxCustomerName.Text,
                };
                using (var form = new EmailLicenseFileRequestForm(this.DesiredLicenseType, this.ActivationKey, this.bindings, contact, true, this.persistence))
                {
                    form.ShowDialog(this);
                }
                this.DialogResult = DialogResult.OK;
                return;
            }

            var type = LicenseFile.GuessTypeFromSerial(this.license.Serial);
            var preInstallCheck = this.allowedLicenseTypes.GetPreInstallCheck(type);
            var postInstaller = this.allowedLicenseTypes.GetPostInstaller(type);
#pragma warning disable 618
            if (type != LicenseType.SIP && !this.radioButtonUseInstalledLicense.Checked)
#pragma warning restore 618
            {
                // Only a SIP licence becomes a device.
                preInstallCheck = null;
                postInstaller = null;
            }
            string dataSource = this.DataSource;
            if (preInstallCheck != null && !preInstallCheck(this.license.Serial, dataSource))
            {
                return;
            }
            if (postInstaller != null && !postInstaller(this.license, dataSource))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Event handlers

        private void LicenseWizardForm_Shown(object sender, EventArgs e)
        {
            this.wizardPages.Reset();
            this.SetSteps();
            this.wizardPages.SelectTab(this.tabPageInstallMethod);
        }

        private void RadioButton_CheckedChanged(object sender)
        {
            if (((RadioButton)sender).Checked)
            {
                this.SetSteps();
            }
        }

        private void radioButtonUseInstalledLicense_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButton_CheckedChanged(sender);
        }

        private void radioButtonOnlineActivation_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButton_CheckedChanged(sender);
        }

        private void radioButtonSipTestLicense_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButton_CheckedChanged(sender);
        }

        private void radioButtonLicenseFile_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButton_CheckedChanged(sender);
        }

        private void radioButtonRequestLicenseFile_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioButton_CheckedChanged(sender);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            this.wizardPages.ValidatePage();
        }

        private void listViewLicenses_SelectedIndexChanged(object sender, EventArgs e)
        {
            var info = this.listViewLicenses.SelectedItems.Count == 1 ? (LicenseFile)this.listViewLicenses.SelectedItems[0].Tag : null;
            this.licenseInfoControl2.Update(info, null);
            this.wizardPages.ValidatePage();
        }

        private void listViewTestLicenses_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.wizardPages.ValidatePage();
        }

        private void listViewInterfaces_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // An interface without a MAC address cannot bind a licence.
            if (e.NewValue == CheckState.Checked && string.IsNullOrEmpty(this.listViewInterfaces.Items[e.Index].SubItems[1].Text))
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void listViewInterfaces_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.wizardPages.ValidatePage();
        }

        private void listViewInterfaces_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                this.FillInterfaces();
            }
        }

        private void buttonSelectLicenseFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new PersistentOpenFileDialog(this.persistence, "licenseFile"))
            {
                dialog.Filter = L.SOf("License files") + " (*.lic)|*.lic|" + L.SOf("All files") + " (*.*)|*.*";
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxLicenseFile.Text = dialog.FileName;
                }
            }
            this.wizardPages.ValidatePage();
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            using (var form = new AdvancedLicenseBindingSettingsForm(this, new BindingCollection(this.bindings.ToArray())))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    this.bindings = form.Bindings;
                }
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.FillInterfaces();
            this.wizardPages.ValidatePage();
        }

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelDialog;
        private WizardPages wizardPages;
        private TabPage tabPageInstallMethod;
        private TableLayoutPanel tableLayoutPanelInstallMethod;
        private TableLayoutPanel tableLayoutPanelInstallMethodContent;
        private ThemedRadioButton radioButtonUseInstalledLicense;
        private ThemedRadioButton radioButtonOnlineActivation;
        private ThemedRadioButton radioButtonSipTestLicense;
        private ThemedRadioButton radioButtonLicenseFile;
        private ThemedRadioButton radioButtonLicenseFileRequest;
        private Label labelInstallMethod;
        private Label labelHorizontalLine;
        private TabPage tabPageShortCustomerData;
        private TableLayoutPanel tableLayoutPanelShortCustomerData;
        private Label labelHorizontalLine1;
        private TableLayoutPanel tableLayoutPanelShortCustomerDataContent;
        private TextBox textBoxCustomerName2;
        private Label labelCustomerName2;
        private TextBox textBoxEmail3;
        private Label labelEmail3;
        private TextBox textBoxEmail2;
        private Label labelEmail2;
        private TextBox textBoxFirstName2;
        private TextBox textBoxName2;
        private Label labelFirstName2;
        private Label labelName2;
        private Label labelShortCustomerData;
        private TabPage tabPageInstalledLicenses;
        private TableLayoutPanel tableLayoutPanelInstalledLicenses;
        private Label labelHorizontalLine2;
        private TableLayoutPanel tableLayoutPanelInstalledLicensesContent;
        private GroupBox groupBoxLicenseInformation2;
        private ListView listViewLicenses;
        private ColumnHeader columnSerial;
        private ColumnHeader columnDescription;
        private Label labelInstalledLicenses;
        private TabPage tabPageActivationKey;
        private TableLayoutPanel tableLayoutPanelActivationKey;
        private Label labelHorizontalLine3;
        private Label labelActivationKey;
        private TableLayoutPanel tableLayoutPanelActivationKeyContent;
        private MaskedTextBox maskedTextBoxActivationKey;
        private TabPage tabPageCaptureInterfaces;
        private TableLayoutPanel tableLayoutPanelCaptureInterfaces;
        private Label labelHorizontalLine4;
        private Label labelCaptureInterfaces;
        private TableLayoutPanel tableLayoutPanelCaptureInterfacesContent;
        private GroupBox groupBoxLicenseInformation1;
        private ListView listViewInterfaces;
        private ColumnHeader columnSipMonitoringInterface;
        private ColumnHeader columnMac;
        private TabPage tabPageLicenseFile;
        private TableLayoutPanel tableLayoutPanelLicenseFile;
        private Label labelHorizontalLine5;
        private Label labelLicenseFile;
        private TableLayoutPanel tableLayoutPanelLicenseFileContent;
        private GroupBox groupBoxLicenseInformation;
        private ThemedGroupBox groupBoxFileLocation;
        private TableLayoutPanel tableLayoutPanelFileLocation;
        private ThemedButton buttonSelectLicenseFile;
        private TextBox textBoxLicenseFile;
        private TabPage tabPageCustomerData;
        private TableLayoutPanel tableLayoutPanelCustomerData;
        private Label labelHorizontalLine6;
        private TableLayoutPanel tableLayoutPanelContactData;
        private TextBox textBoxCustomerName;
        private Label labelCustomerName;
        private TextBox textBoxEmail1;
        private Label labelEmail1;
        private TextBox textBoxMobile;
        private Label labelMobile;
        private TextBox textBoxPhone;
        private Label labelPhone;
        private TextBox textBoxEmail;
        private Label labelEmail;
        private TextBox textBoxCity;
        private Label labelCity;
        private TextBox textBoxPostalCode;
        private Label labelPostalCode;
        private TextBox textBoxSalutation;
        private Label labelTitle;
        private TextBox textBoxStreet;
        private TextBox textBoxFirstName;
        private TextBox textBoxName;
        private TextBox textBoxTitle;
        private Label labelStreet;
        private Label labelFirstName;
        private Label labelName;
        private Label labelSalutation;
        private Label labelCompany;
        private TextBox textBoxCompany;
        private Label labelSection;
        private TextBox textBoxSection;
        private Label labelCountry;
        private TextBox textBoxCountry;
        private Label labelCustomerData;
        private TabPage tabPageCheck;
        private TableLayoutPanel tableLayoutPanelCheck;
        private Label labelHorizontalLine7;
        private Label labelCheck;
        private TableLayoutPanel tableLayoutPanelCheckContent;
        private TabPage tabPageTestLicenses;
        private TableLayoutPanel tableLayoutPanelTestLicenses;
        private Label labelHorizontalLine8;
        private Label labelTestLicenses;
        private TableLayoutPanel tableLayoutPanelTestLicensesContent;
        private GroupBox groupBoxLicenseInformation4;
        private ThemedGroupBox groupBoxTestLicenses;
        private ListView listViewTestLicenses;
        private ColumnHeader columnName;
        private ColumnHeader columnVariant;
        private TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonAdvanced;
        private ThemedButton buttonRefresh;
        private ThemedButton buttonNext;
        private ThemedButton buttonBack;
        private ThemedButton buttonCancel;
        private ThemedButton buttonFinish;
        private ErrorProvider errorProvider;
        private LicenseInfoControl licenseInfoControl2;
        private LicenseInfoControl licenseInfoControl1;
        private LicenseInfoControl licenseInfoControl3;
        private LicenseInfoControl licenseInfoControl4;
        private LicenseInfoControl licenseInfoControl5;
        #endregion

        /// <summary>
        /// Describes a license type allowed to be installed in the current context.
        /// </summary>
        public class AllowedLicenseType
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="AllowedLicenseType"/> class.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            public AllowedLicenseType(LicenseType licenseType)
            {
                this.Type = licenseType;
            }

            /// <summary>
            /// Gets the license type.
            /// </summary>
            public LicenseType Type { get; private set; }

            /// <summary>
            /// Gets or sets the expected license bindings.
            /// </summary>
            public BindingCollection Bindings { get; set; }

            /// <summary>
            /// Gets or sets the expected license user.
            /// </summary>
            public Identity User { get; set; }

            /// <summary>
            /// Gets or sets the pre check method of the current context.
            /// </summary>
            public PreInstallCheckDelegate PreInstallCheck { get; set; }

            /// <summary>
            /// Gets or sets the post installer method of the current context.
            /// </summary>
            public PostInstallDelegate PostInstaller { get; set; }
        }

        /// <summary>
        /// Describes all license types allowed to be installed in the current context.
        /// </summary>
        public class AllowedLicenseTypeCollection : List<AllowedLicenseType>
        {
            /// <summary>
            /// Finds an allowed license type of a specific type.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>An allowed license type or null if not found.</returns>
            public AllowedLicenseType Find(LicenseType licenseType)
            {
                // The first pass prefers an exact type match, so a specific entry wins over an Any
                // entry wherever the two appear in the list.
                foreach (AllowedLicenseType item in this)
                {
                    if (item.Type != LicenseType.Any && item.Type == licenseType)
                    {
                        return item;
                    }
                }

                // Only reached when no exact match exists; the first Any entry acts as the
                // fallback for every other license type.
                foreach (AllowedLicenseType item in this)
                {
                    if (item.Type == LicenseType.Any)
                    {
                        return item;
                    }
                }

                // Null when neither an exact match nor an Any entry exists; the getters below pass
                // that null through to their callers.
                return null;
            }

            /// <summary>
            /// Gets the pre install check method of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A license wizard delegate method or null if not found.</returns>
            public PreInstallCheckDelegate GetPreInstallCheck(LicenseType licenseType)
            {
                // Null both when no entry matches and when the matching entry has no pre check
                // set.
                return this.Find(licenseType)?.PreInstallCheck;
            }

            /// <summary>
            /// Gets the post installer method of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A license wizard delegate method or null if not found.</returns>
            public PostInstallDelegate GetPostInstaller(LicenseType licenseType)
            {
                // Null both when no entry matches and when the matching entry has no post
                // installer set.
                return this.Find(licenseType)?.PostInstaller;
            }

            /// <summary>
            /// Gets the expected bindings of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A binding collection or null if not found.</returns>
            public BindingCollection GetExpectedBindings(LicenseType licenseType)
            {
                return this.Find(licenseType)?.Bindings;
            }

            /// <summary>
            /// Gets a value indicating whether the collection contains more than one license type or
            /// contains a specific license type (any) that represents multiple license types.
            /// </summary>
            public bool ContainsMultipleLicenseTypes
            {
                get
                {
                    // An empty collection also counts as multiple, because Count is then not 1. A
                    // single Any entry counts too, since it stands for many types.
                    if (this.Count != 1 || this[0].Type == LicenseType.Any)
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Serial number and MAC addresses of a tap device.
        /// </summary>
        private class TapInfo
        {
            /// <summary>
            /// Public fields, not properties, on a private helper holding a serial and its MAC
            /// addresses.
            /// </summary>
            public string serial;
            public List<string> macAddresses;
        }

        /// <summary>
        /// The pre install check method delegate definition.
        /// </summary>
        /// <param name="serial">The license serial to be installed.</param>
        /// <param name="dataSource">The data source to be installed.</param>
        /// <returns>True if the installation should proceed.</returns>
        public delegate bool PreInstallCheckDelegate(
            string serial,
            string dataSource);

        /// <summary>
        /// The post install method delegate definition.
        /// </summary>
        /// <param name="license">The installed license file.</param>
        /// <param name="dataSource">The data source to be installed.</param>
        /// <returns>True if the installation should proceed.</returns>
        public delegate bool PostInstallDelegate(
            LicenseFile license,
            string dataSource);
    }
}
