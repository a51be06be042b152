using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace com.selraren
{
    public partial class LicenseWizardForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            wizardPages = new WizardPages();
            tabPageInstallMethod = new System.Windows.Forms.TabPage();
            tableLayoutPanelInstallMethod = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelInstallMethodContent = new System.Windows.Forms.TableLayoutPanel();
            radioButtonUseInstalledLicense = new ThemedRadioButton();
            radioButtonOnlineActivation = new ThemedRadioButton();
            radioButtonSipTestLicense = new ThemedRadioButton();
            radioButtonLicenseFile = new ThemedRadioButton();
            radioButtonLicenseFileRequest = new ThemedRadioButton();
            labelInstallMethod = new System.Windows.Forms.Label();
            labelHorizontalLine = new System.Windows.Forms.Label();
            tabPageShortCustomerData = new System.Windows.Forms.TabPage();
            tableLayoutPanelShortCustomerData = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine1 = new System.Windows.Forms.Label();
            tableLayoutPanelShortCustomerDataContent = new System.Windows.Forms.TableLayoutPanel();
            textBoxCustomerName2 = new System.Windows.Forms.TextBox();
            labelCustomerName2 = new System.Windows.Forms.Label();
            textBoxEmail3 = new System.Windows.Forms.TextBox();
            labelEmail3 = new System.Windows.Forms.Label();
            textBoxEmail2 = new System.Windows.Forms.TextBox();
            labelEmail2 = new System.Windows.Forms.Label();
            textBoxFirstName2 = new System.Windows.Forms.TextBox();
            textBoxName2 = new System.Windows.Forms.TextBox();
            labelFirstName2 = new System.Windows.Forms.Label();
            labelName2 = new System.Windows.Forms.Label();
            labelShortCustomerData = new System.Windows.Forms.Label();
            tabPageInstalledLicenses = new System.Windows.Forms.TabPage();
            tableLayoutPanelInstalledLicenses = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine2 = new System.Windows.Forms.Label();
            tableLayoutPanelInstalledLicensesContent = new System.Windows.Forms.TableLayoutPanel();
            groupBoxLicenseInformation2 = new System.Windows.Forms.GroupBox();
            listViewLicenses = new System.Windows.Forms.ListView();
            columnSerial = new System.Windows.Forms.ColumnHeader();
            columnDescription = new System.Windows.Forms.ColumnHeader();
            labelInstalledLicenses = new System.Windows.Forms.Label();
            tabPageActivationKey = new System.Windows.Forms.TabPage();
            tableLayoutPanelActivationKey = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine3 = new System.Windows.Forms.Label();
            labelActivationKey = new System.Windows.Forms.Label();
            tableLayoutPanelActivationKeyContent = new System.Windows.Forms.TableLayoutPanel();
            maskedTextBoxActivationKey = new System.Windows.Forms.MaskedTextBox();
            tabPageCaptureInterfaces = new System.Windows.Forms.TabPage();
            tableLayoutPanelCaptureInterfaces = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine4 = new System.Windows.Forms.Label();
            labelCaptureInterfaces = new System.Windows.Forms.Label();
            tableLayoutPanelCaptureInterfacesContent = new System.Windows.Forms.TableLayoutPanel();
            groupBoxLicenseInformation1 = new System.Windows.Forms.GroupBox();
            listViewInterfaces = new System.Windows.Forms.ListView();
            columnSipMonitoringInterface = new System.Windows.Forms.ColumnHeader();
            columnMac = new System.Windows.Forms.ColumnHeader();
            tabPageLicenseFile = new System.Windows.Forms.TabPage();
            tableLayoutPanelLicenseFile = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine5 = new System.Windows.Forms.Label();
            labelLicenseFile = new System.Windows.Forms.Label();
            tableLayoutPanelLicenseFileContent = new System.Windows.Forms.TableLayoutPanel();
            groupBoxLicenseInformation = new System.Windows.Forms.GroupBox();
            groupBoxFileLocation = new ThemedGroupBox();
            tableLayoutPanelFileLocation = new System.Windows.Forms.TableLayoutPanel();
            buttonSelectLicenseFile = new ThemedButton();
            textBoxLicenseFile = new System.Windows.Forms.TextBox();
            tabPageCustomerData = new System.Windows.Forms.TabPage();
            tableLayoutPanelCustomerData = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine6 = new System.Windows.Forms.Label();
            tableLayoutPanelContactData = new System.Windows.Forms.TableLayoutPanel();
            textBoxCustomerName = new System.Windows.Forms.TextBox();
            labelCustomerName = new System.Windows.Forms.Label();
            textBoxEmail1 = new System.Windows.Forms.TextBox();
            labelEmail1 = new System.Windows.Forms.Label();
            textBoxMobile = new System.Windows.Forms.TextBox();
            labelMobile = new System.Windows.Forms.Label();
            textBoxPhone = new System.Windows.Forms.TextBox();
            labelPhone = new System.Windows.Forms.Label();
            textBoxEmail = new System.Windows.Forms.TextBox();
            labelEmail = new System.Windows.Forms.Label();
            textBoxCity = new System.Windows.Forms.TextBox();
            labelCity = new System.Windows.Forms.Label();
            textBoxPostalCode = new System.Windows.Forms.TextBox();
            labelPostalCode = new System.Windows.Forms.Label();
            textBoxSalutation = new System.Windows.Forms.TextBox();
            labelTitle = new System.Windows.Forms.Label();
            textBoxStreet = new System.Windows.Forms.TextBox();
            textBoxFirstName = new System.Windows.Forms.TextBox();
            textBoxName = new System.Windows.Forms.TextBox();
            textBoxTitle = new System.Windows.Forms.TextBox();
            labelStreet = new System.Windows.Forms.Label();
            labelFirstName = new System.Windows.Forms.Label();
            labelName = new System.Windows.Forms.Label();
            labelSalutation = new System.Windows.Forms.Label();
            labelCompany = new System.Windows.Forms.Label();
            textBoxCompany = new System.Windows.Forms.TextBox();
            labelSection = new System.Windows.Forms.Label();
            textBoxSection = new System.Windows.Forms.TextBox();
            labelCountry = new System.Windows.Forms.Label();
            textBoxCountry = new System.Windows.Forms.TextBox();
            labelCustomerData = new System.Windows.Forms.Label();
            tabPageCheck = new System.Windows.Forms.TabPage();
            tableLayoutPanelCheck = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine7 = new System.Windows.Forms.Label();
            labelCheck = new System.Windows.Forms.Label();
            tableLayoutPanelCheckContent = new System.Windows.Forms.TableLayoutPanel();
            tabPageTestLicenses = new System.Windows.Forms.TabPage();
            tableLayoutPanelTestLicenses = new System.Windows.Forms.TableLayoutPanel();
            labelHorizontalLine8 = new System.Windows.Forms.Label();
            labelTestLicenses = new System.Windows.Forms.Label();
            tableLayoutPanelTestLicensesContent = new System.Windows.Forms.TableLayoutPanel();
            groupBoxLicenseInformation4 = new System.Windows.Forms.GroupBox();
            groupBoxTestLicenses = new ThemedGroupBox();
            listViewTestLicenses = new System.Windows.Forms.ListView();
            columnName = new System.Windows.Forms.ColumnHeader();
            columnVariant = new System.Windows.Forms.ColumnHeader();
            tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            buttonAdvanced = new ThemedButton();
            buttonRefresh = new ThemedButton();
            buttonNext = new ThemedButton();
            buttonBack = new ThemedButton();
            buttonCancel = new ThemedButton();
            buttonFinish = new ThemedButton();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            licenseInfoControl2 = new LicenseInfoControl();
            licenseInfoControl1 = new LicenseInfoControl();
            licenseInfoControl3 = new LicenseInfoControl();
            licenseInfoControl4 = new LicenseInfoControl();
            licenseInfoControl5 = new LicenseInfoControl();
            tableLayoutPanelDialog.SuspendLayout();
            wizardPages.SuspendLayout();
            tabPageInstallMethod.SuspendLayout();
            tableLayoutPanelInstallMethod.SuspendLayout();
            tableLayoutPanelInstallMethodContent.SuspendLayout();
            tabPageShortCustomerData.SuspendLayout();
            tableLayoutPanelShortCustomerData.SuspendLayout();
            tableLayoutPanelShortCustomerDataContent.SuspendLayout();
            tabPageInstalledLicenses.SuspendLayout();
            tableLayoutPanelInstalledLicenses.SuspendLayout();
            tableLayoutPanelInstalledLicensesContent.SuspendLayout();
            groupBoxLicenseInformation2.SuspendLayout();
            tabPageActivationKey.SuspendLayout();
            tableLayoutPanelActivationKey.SuspendLayout();
            tableLayoutPanelActivationKeyContent.SuspendLayout();
            tabPageCaptureInterfaces.SuspendLayout();
            tableLayoutPanelCaptureInterfaces.SuspendLayout();
            tableLayoutPanelCaptureInterfacesContent.SuspendLayout();
            groupBoxLicenseInformation1.SuspendLayout();
            tabPageLicenseFile.SuspendLayout();
            tableLayoutPanelLicenseFile.SuspendLayout();
            tableLayoutPanelLicenseFileContent.SuspendLayout();
            groupBoxLicenseInformation.SuspendLayout();
            groupBoxFileLocation.SuspendLayout();
            tableLayoutPanelFileLocation.SuspendLayout();
            tabPageCustomerData.SuspendLayout();
            tableLayoutPanelCustomerData.SuspendLayout();
            tableLayoutPanelContactData.SuspendLayout();
            tabPageCheck.SuspendLayout();
            tableLayoutPanelCheck.SuspendLayout();
            tableLayoutPanelCheckContent.SuspendLayout();
            tabPageTestLicenses.SuspendLayout();
            tableLayoutPanelTestLicenses.SuspendLayout();
            tableLayoutPanelTestLicensesContent.SuspendLayout();
            groupBoxLicenseInformation4.SuspendLayout();
            groupBoxTestLicenses.SuspendLayout();
            tableLayoutPanelButtons.SuspendLayout();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(wizardPages, 0, 0);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelButtons, 0, 1);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelDialog.Location = new Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.RowCount = 2;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new Size(592, 488);
            tableLayoutPanelDialog.TabIndex = 0;
            // 
            // wizardPages
            // 
            wizardPages.Appearance = TabAppearance.FlatButtons;
            wizardPages.ButtonBack = null;
            wizardPages.ButtonCancel = null;
            wizardPages.ButtonFinish = null;
            wizardPages.ButtonNext = null;
            wizardPages.Controls.Add(tabPageInstallMethod);
            wizardPages.Controls.Add(tabPageShortCustomerData);
            wizardPages.Controls.Add(tabPageInstalledLicenses);
            wizardPages.Controls.Add(tabPageActivationKey);
            wizardPages.Controls.Add(tabPageCaptureInterfaces);
            wizardPages.Controls.Add(tabPageLicenseFile);
            wizardPages.Controls.Add(tabPageCustomerData);
            wizardPages.Controls.Add(tabPageCheck);
            wizardPages.Controls.Add(tabPageTestLicenses);
            wizardPages.Dock = DockStyle.Fill;
            wizardPages.Font = new Font("Segoe UI", 8.25F);
            wizardPages.Location = new Point(2, 2);
            wizardPages.Margin = new Padding(0);
            wizardPages.Name = "wizardPages";
            wizardPages.OwnerForm = null;
            wizardPages.Padding = new Point(0, 0);
            wizardPages.SelectedIndex = 0;
            wizardPages.Size = new Size(588, 359);
            wizardPages.Steps = null;
            wizardPages.TabIndex = 0;
            wizardPages.ValidatingPage = false;
            // 
            // tabPageInstallMethod
            // 
            tabPageInstallMethod.Controls.Add(tableLayoutPanelInstallMethod);
            tabPageInstallMethod.Font = new Font("Segoe UI", 8.25F);
            tabPageInstallMethod.Location = new Point(4, 25);
            tabPageInstallMethod.Margin = new Padding(0);
            tabPageInstallMethod.Name = "tabPageInstallMethod";
            tabPageInstallMethod.Size = new Size(580, 330);
            tabPageInstallMethod.TabIndex = 0;
            tabPageInstallMethod.Text = "IM";
            // 
            // tableLayoutPanelInstallMethod
            // 
            tableLayoutPanelInstallMethod.AutoSize = true;
            tableLayoutPanelInstallMethod.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInstallMethod.ColumnCount = 1;
            tableLayoutPanelInstallMethod.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelInstallMethod.Controls.Add(tableLayoutPanelInstallMethodContent, 0, 2);
            tableLayoutPanelInstallMethod.Controls.Add(labelInstallMethod, 0, 0);
            tableLayoutPanelInstallMethod.Controls.Add(labelHorizontalLine, 0, 1);
            tableLayoutPanelInstallMethod.Dock = DockStyle.Fill;
            tableLayoutPanelInstallMethod.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelInstallMethod.Location = new Point(0, 0);
            tableLayoutPanelInstallMethod.Margin = new Padding(0);
            tableLayoutPanelInstallMethod.Name = "tableLayoutPanelInstallMethod";
            tableLayoutPanelInstallMethod.RowCount = 3;
            tableLayoutPanelInstallMethod.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelInstallMethod.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethod.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelInstallMethod.Size = new Size(580, 330);
            tableLayoutPanelInstallMethod.TabIndex = 0;
            // 
            // tableLayoutPanelInstallMethodContent
            // 
            tableLayoutPanelInstallMethodContent.AutoSize = true;
            tableLayoutPanelInstallMethodContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInstallMethodContent.ColumnCount = 3;
            tableLayoutPanelInstallMethodContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelInstallMethodContent.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelInstallMethodContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelInstallMethodContent.Controls.Add(radioButtonUseInstalledLicense, 1, 1);
            tableLayoutPanelInstallMethodContent.Controls.Add(radioButtonOnlineActivation, 1, 2);
            tableLayoutPanelInstallMethodContent.Controls.Add(radioButtonSipTestLicense, 1, 5);
            tableLayoutPanelInstallMethodContent.Controls.Add(radioButtonLicenseFile, 1, 4);
            tableLayoutPanelInstallMethodContent.Controls.Add(radioButtonLicenseFileRequest, 1, 3);
            tableLayoutPanelInstallMethodContent.Dock = DockStyle.Fill;
            tableLayoutPanelInstallMethodContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelInstallMethodContent.Location = new Point(0, 66);
            tableLayoutPanelInstallMethodContent.Margin = new Padding(0);
            tableLayoutPanelInstallMethodContent.Name = "tableLayoutPanelInstallMethodContent";
            tableLayoutPanelInstallMethodContent.RowCount = 7;
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstallMethodContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelInstallMethodContent.Size = new Size(580, 264);
            tableLayoutPanelInstallMethodContent.TabIndex = 0;
            // 
            // radioButtonUseInstalledLicense
            // 
            radioButtonUseInstalledLicense.AutoSize = true;
            radioButtonUseInstalledLicense.Dock = DockStyle.Fill;
            radioButtonUseInstalledLicense.Font = new Font("Segoe UI", 8.25F);
            radioButtonUseInstalledLicense.Location = new Point(181, 52);
            radioButtonUseInstalledLicense.Name = "radioButtonUseInstalledLicense";
            radioButtonUseInstalledLicense.Padding = new Padding(0, 5, 0, 5);
            radioButtonUseInstalledLicense.Size = new Size(218, 27);
            radioButtonUseInstalledLicense.TabIndex = 0;
            radioButtonUseInstalledLicense.Text = "Use an installed license";
            radioButtonUseInstalledLicense.UseVisualStyleBackColor = true;
            radioButtonUseInstalledLicense.CheckedChanged += new EventHandler(radioButtonUseInstalledLicense_CheckedChanged);
            // 
            // radioButtonOnlineActivation
            // 
            radioButtonOnlineActivation.AutoSize = true;
            radioButtonOnlineActivation.Checked = true;
            radioButtonOnlineActivation.Dock = DockStyle.Fill;
            radioButtonOnlineActivation.Font = new Font("Segoe UI", 8.25F);
            radioButtonOnlineActivation.Location = new Point(181, 85);
            radioButtonOnlineActivation.Name = "radioButtonOnlineActivation";
            radioButtonOnlineActivation.Padding = new Padding(0, 5, 0, 5);
            radioButtonOnlineActivation.Size = new Size(218, 27);
            radioButtonOnlineActivation.TabIndex = 1;
            radioButtonOnlineActivation.TabStop = true;
            radioButtonOnlineActivation.Text = "Online activation using activation key";
            radioButtonOnlineActivation.UseVisualStyleBackColor = true;
            radioButtonOnlineActivation.CheckedChanged += new EventHandler(radioButtonOnlineActivation_CheckedChanged);
            // 
            // radioButtonSipTestLicense
            // 
            radioButtonSipTestLicense.AutoSize = true;
            radioButtonSipTestLicense.Dock = DockStyle.Fill;
            radioButtonSipTestLicense.Font = new Font("Segoe UI", 8.25F);
            radioButtonSipTestLicense.Location = new Point(181, 184);
            radioButtonSipTestLicense.Name = "radioButtonSipTestLicense";
            radioButtonSipTestLicense.Padding = new Padding(0, 5, 0, 5);
            radioButtonSipTestLicense.Size = new Size(218, 27);
            radioButtonSipTestLicense.TabIndex = 4;
            radioButtonSipTestLicense.Text = "Request a test license";
            radioButtonSipTestLicense.UseVisualStyleBackColor = true;
            radioButtonSipTestLicense.CheckedChanged += new EventHandler(radioButtonSipTestLicense_CheckedChanged);
            // 
            // radioButtonLicenseFile
            // 
            radioButtonLicenseFile.AutoSize = true;
            radioButtonLicenseFile.Dock = DockStyle.Fill;
            radioButtonLicenseFile.Font = new Font("Segoe UI", 8.25F);
            radioButtonLicenseFile.Location = new Point(181, 151);
            radioButtonLicenseFile.Name = "radioButtonLicenseFile";
            radioButtonLicenseFile.Padding = new Padding(0, 5, 0, 5);
            radioButtonLicenseFile.Size = new Size(218, 27);
            radioButtonLicenseFile.TabIndex = 3;
            radioButtonLicenseFile.Text = "Install a license file";
            radioButtonLicenseFile.UseVisualStyleBackColor = true;
            radioButtonLicenseFile.CheckedChanged += new EventHandler(radioButtonLicenseFile_CheckedChanged);
            // 
            // radioButtonLicenseFileRequest
            // 
            radioButtonLicenseFileRequest.AutoSize = true;
            radioButtonLicenseFileRequest.Dock = DockStyle.Fill;
            radioButtonLicenseFileRequest.Font = new Font("Segoe UI", 8.25F);
            radioButtonLicenseFileRequest.Location = new Point(181, 118);
            radioButtonLicenseFileRequest.Name = "radioButtonLicenseFileRequest";
            radioButtonLicenseFileRequest.Padding = new Padding(0, 5, 0, 5);
            radioButtonLicenseFileRequest.Size = new Size(218, 27);
            radioButtonLicenseFileRequest.TabIndex = 2;
            radioButtonLicenseFileRequest.Text = "Request a license file";
            radioButtonLicenseFileRequest.UseVisualStyleBackColor = true;
            radioButtonLicenseFileRequest.CheckedChanged += new EventHandler(radioButtonRequestLicenseFile_CheckedChanged);
            // 
            // labelInstallMethod
            // 
            labelInstallMethod.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelInstallMethod.AutoSize = true;
            labelInstallMethod.BackColor = SystemColors.ControlLightLight;
            labelInstallMethod.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelInstallMethod.Location = new Point(0, 0);
            labelInstallMethod.Margin = new Padding(0);
            labelInstallMethod.Name = "labelInstallMethod";
            labelInstallMethod.Size = new Size(580, 65);
            labelInstallMethod.TabIndex = 1;
            labelInstallMethod.Text = "How do you want to install the license?";
            labelInstallMethod.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelHorizontalLine
            // 
            labelHorizontalLine.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine.Dock = DockStyle.Fill;
            labelHorizontalLine.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine.Location = new Point(0, 65);
            labelHorizontalLine.Margin = new Padding(0);
            labelHorizontalLine.Name = "labelHorizontalLine";
            labelHorizontalLine.Size = new Size(580, 1);
            labelHorizontalLine.TabIndex = 2;
            // 
            // tabPageShortCustomerData
            // 
            tabPageShortCustomerData.Controls.Add(tableLayoutPanelShortCustomerData);
            tabPageShortCustomerData.Font = new Font("Segoe UI", 8.25F);
            tabPageShortCustomerData.Location = new Point(4, 25);
            tabPageShortCustomerData.Margin = new Padding(0);
            tabPageShortCustomerData.Name = "tabPageShortCustomerData";
            tabPageShortCustomerData.Size = new Size(580, 330);
            tabPageShortCustomerData.TabIndex = 9;
            tabPageShortCustomerData.Text = "SCD";
            // 
            // tableLayoutPanelShortCustomerData
            // 
            tableLayoutPanelShortCustomerData.AutoSize = true;
            tableLayoutPanelShortCustomerData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelShortCustomerData.ColumnCount = 1;
            tableLayoutPanelShortCustomerData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelShortCustomerData.Controls.Add(labelHorizontalLine1, 0, 1);
            tableLayoutPanelShortCustomerData.Controls.Add(tableLayoutPanelShortCustomerDataContent, 0, 2);
            tableLayoutPanelShortCustomerData.Controls.Add(labelShortCustomerData, 0, 0);
            tableLayoutPanelShortCustomerData.Dock = DockStyle.Fill;
            tableLayoutPanelShortCustomerData.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelShortCustomerData.Location = new Point(0, 0);
            tableLayoutPanelShortCustomerData.Margin = new Padding(0);
            tableLayoutPanelShortCustomerData.Name = "tableLayoutPanelShortCustomerData";
            tableLayoutPanelShortCustomerData.RowCount = 3;
            tableLayoutPanelShortCustomerData.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelShortCustomerData.RowStyles.Add(new RowStyle());
            tableLayoutPanelShortCustomerData.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelShortCustomerData.Size = new Size(580, 330);
            tableLayoutPanelShortCustomerData.TabIndex = 0;
            // 
            // labelHorizontalLine1
            // 
            labelHorizontalLine1.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine1.Dock = DockStyle.Fill;
            labelHorizontalLine1.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine1.Location = new Point(0, 65);
            labelHorizontalLine1.Margin = new Padding(0);
            labelHorizontalLine1.Name = "labelHorizontalLine1";
            labelHorizontalLine1.Size = new Size(580, 1);
            labelHorizontalLine1.TabIndex = 3;
            // 
            // tableLayoutPanelShortCustomerDataContent
            // 
            tableLayoutPanelShortCustomerDataContent.AutoSize = true;
            tableLayoutPanelShortCustomerDataContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelShortCustomerDataContent.ColumnCount = 5;
            tableLayoutPanelShortCustomerData.SetColumnSpan(tableLayoutPanelShortCustomerDataContent, 3);
            tableLayoutPanelShortCustomerDataContent.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelShortCustomerDataContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelShortCustomerDataContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelShortCustomerDataContent.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelShortCustomerDataContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelShortCustomerDataContent.Controls.Add(textBoxCustomerName2, 1, 4);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(labelCustomerName2, 0, 4);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(textBoxEmail3, 1, 3);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(labelEmail3, 0, 3);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(textBoxEmail2, 1, 2);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(labelEmail2, 0, 2);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(textBoxFirstName2, 4, 1);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(textBoxName2, 1, 1);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(labelFirstName2, 3, 1);
            tableLayoutPanelShortCustomerDataContent.Controls.Add(labelName2, 0, 1);
            tableLayoutPanelShortCustomerDataContent.Dock = DockStyle.Fill;
            tableLayoutPanelShortCustomerDataContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelShortCustomerDataContent.Location = new Point(3, 69);
            tableLayoutPanelShortCustomerDataContent.Name = "tableLayoutPanelShortCustomerDataContent";
            tableLayoutPanelShortCustomerDataContent.Padding = new Padding(40, 0, 40, 0);
            tableLayoutPanelShortCustomerDataContent.RowCount = 6;
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelShortCustomerDataContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelShortCustomerDataContent.Size = new Size(574, 258);
            tableLayoutPanelShortCustomerDataContent.TabIndex = 0;
            // 
            // textBoxCustomerName2
            // 
            tableLayoutPanelShortCustomerDataContent.SetColumnSpan(textBoxCustomerName2, 4);
            textBoxCustomerName2.Dock = DockStyle.Fill;
            textBoxCustomerName2.Font = new Font("Segoe UI", 8.25F);
            textBoxCustomerName2.Location = new Point(136, 160);
            textBoxCustomerName2.MaxLength = 128;
            textBoxCustomerName2.Name = "textBoxCustomerName2";
            textBoxCustomerName2.Size = new Size(395, 22);
            textBoxCustomerName2.TabIndex = 26;
            // 
            // labelCustomerName2
            // 
            labelCustomerName2.AutoSize = true;
            labelCustomerName2.Dock = DockStyle.Fill;
            labelCustomerName2.Font = new Font("Segoe UI", 8.25F);
            labelCustomerName2.Location = new Point(43, 157);
            labelCustomerName2.Name = "labelCustomerName2";
            labelCustomerName2.Size = new Size(87, 28);
            labelCustomerName2.TabIndex = 25;
            labelCustomerName2.Text = "Customer name";
            labelCustomerName2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxEmail3
            // 
            tableLayoutPanelShortCustomerDataContent.SetColumnSpan(textBoxEmail3, 4);
            textBoxEmail3.Dock = DockStyle.Fill;
            textBoxEmail3.Font = new Font("Segoe UI", 8.25F);
            textBoxEmail3.Location = new Point(136, 132);
            textBoxEmail3.MaxLength = 128;
            textBoxEmail3.Name = "textBoxEmail3";
            textBoxEmail3.Size = new Size(395, 22);
            textBoxEmail3.TabIndex = 11;
            textBoxEmail3.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelEmail3
            // 
            labelEmail3.AutoSize = true;
            labelEmail3.Dock = DockStyle.Fill;
            labelEmail3.Font = new Font("Segoe UI", 8.25F);
            labelEmail3.Location = new Point(43, 129);
            labelEmail3.Name = "labelEmail3";
            labelEmail3.Size = new Size(87, 28);
            labelEmail3.TabIndex = 24;
            labelEmail3.Text = "e-mail (repeat)";
            labelEmail3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxEmail2
            // 
            tableLayoutPanelShortCustomerDataContent.SetColumnSpan(textBoxEmail2, 4);
            textBoxEmail2.Dock = DockStyle.Fill;
            textBoxEmail2.Font = new Font("Segoe UI", 8.25F);
            textBoxEmail2.Location = new Point(136, 104);
            textBoxEmail2.MaxLength = 128;
            textBoxEmail2.Name = "textBoxEmail2";
            textBoxEmail2.Size = new Size(395, 22);
            textBoxEmail2.TabIndex = 10;
            textBoxEmail2.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelEmail2
            // 
            labelEmail2.AutoSize = true;
            labelEmail2.Dock = DockStyle.Fill;
            labelEmail2.Font = new Font("Segoe UI", 8.25F);
            labelEmail2.Location = new Point(43, 101);
            labelEmail2.Name = "labelEmail2";
            labelEmail2.Size = new Size(87, 28);
            labelEmail2.TabIndex = 23;
            labelEmail2.Text = "e-mail";
            labelEmail2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxFirstName2
            // 
            textBoxFirstName2.Dock = DockStyle.Fill;
            textBoxFirstName2.Font = new Font("Segoe UI", 8.25F);
            textBoxFirstName2.Location = new Point(379, 76);
            textBoxFirstName2.MaxLength = 128;
            textBoxFirstName2.Name = "textBoxFirstName2";
            textBoxFirstName2.Size = new Size(152, 22);
            textBoxFirstName2.TabIndex = 5;
            textBoxFirstName2.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // textBoxName2
            // 
            textBoxName2.Dock = DockStyle.Fill;
            textBoxName2.Font = new Font("Segoe UI", 8.25F);
            textBoxName2.Location = new Point(136, 76);
            textBoxName2.MaxLength = 128;
            textBoxName2.Name = "textBoxName2";
            textBoxName2.Size = new Size(151, 22);
            textBoxName2.TabIndex = 4;
            textBoxName2.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelFirstName2
            // 
            labelFirstName2.AutoSize = true;
            labelFirstName2.Dock = DockStyle.Fill;
            labelFirstName2.Font = new Font("Segoe UI", 8.25F);
            labelFirstName2.Location = new Point(313, 73);
            labelFirstName2.Name = "labelFirstName2";
            labelFirstName2.Size = new Size(60, 28);
            labelFirstName2.TabIndex = 18;
            labelFirstName2.Text = "First name";
            labelFirstName2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelName2
            // 
            labelName2.AutoSize = true;
            labelName2.Dock = DockStyle.Fill;
            labelName2.Font = new Font("Segoe UI", 8.25F);
            labelName2.Location = new Point(43, 73);
            labelName2.Name = "labelName2";
            labelName2.Size = new Size(87, 28);
            labelName2.TabIndex = 17;
            labelName2.Text = "Name";
            labelName2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelShortCustomerData
            // 
            labelShortCustomerData.AutoSize = true;
            labelShortCustomerData.BackColor = SystemColors.ControlLightLight;
            labelShortCustomerData.Dock = DockStyle.Fill;
            labelShortCustomerData.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelShortCustomerData.Location = new Point(0, 0);
            labelShortCustomerData.Margin = new Padding(0);
            labelShortCustomerData.Name = "labelShortCustomerData";
            labelShortCustomerData.Size = new Size(580, 65);
            labelShortCustomerData.TabIndex = 1;
            labelShortCustomerData.Text = "Enter your contact data.";
            labelShortCustomerData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageInstalledLicenses
            // 
            tabPageInstalledLicenses.Controls.Add(tableLayoutPanelInstalledLicenses);
            tabPageInstalledLicenses.Font = new Font("Segoe UI", 8.25F);
            tabPageInstalledLicenses.Location = new Point(4, 25);
            tabPageInstalledLicenses.Margin = new Padding(0);
            tabPageInstalledLicenses.Name = "tabPageInstalledLicenses";
            tabPageInstalledLicenses.Size = new Size(580, 330);
            tabPageInstalledLicenses.TabIndex = 8;
            tabPageInstalledLicenses.Text = "IL";
            // 
            // tableLayoutPanelInstalledLicenses
            // 
            tableLayoutPanelInstalledLicenses.ColumnCount = 1;
            tableLayoutPanelInstalledLicenses.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelInstalledLicenses.Controls.Add(labelHorizontalLine2, 0, 1);
            tableLayoutPanelInstalledLicenses.Controls.Add(tableLayoutPanelInstalledLicensesContent, 0, 2);
            tableLayoutPanelInstalledLicenses.Controls.Add(labelInstalledLicenses, 0, 0);
            tableLayoutPanelInstalledLicenses.Dock = DockStyle.Fill;
            tableLayoutPanelInstalledLicenses.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelInstalledLicenses.Location = new Point(0, 0);
            tableLayoutPanelInstalledLicenses.Margin = new Padding(0);
            tableLayoutPanelInstalledLicenses.Name = "tableLayoutPanelInstalledLicenses";
            tableLayoutPanelInstalledLicenses.RowCount = 3;
            tableLayoutPanelInstalledLicenses.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelInstalledLicenses.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstalledLicenses.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelInstalledLicenses.Size = new Size(580, 330);
            tableLayoutPanelInstalledLicenses.TabIndex = 0;
            // 
            // labelHorizontalLine2
            // 
            labelHorizontalLine2.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine2.Dock = DockStyle.Fill;
            labelHorizontalLine2.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine2.Location = new Point(0, 65);
            labelHorizontalLine2.Margin = new Padding(0);
            labelHorizontalLine2.Name = "labelHorizontalLine2";
            labelHorizontalLine2.Size = new Size(580, 1);
            labelHorizontalLine2.TabIndex = 4;
            // 
            // tableLayoutPanelInstalledLicensesContent
            // 
            tableLayoutPanelInstalledLicensesContent.AutoSize = true;
            tableLayoutPanelInstalledLicensesContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInstalledLicensesContent.ColumnCount = 1;
            tableLayoutPanelInstalledLicensesContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelInstalledLicensesContent.Controls.Add(groupBoxLicenseInformation2, 0, 1);
            tableLayoutPanelInstalledLicensesContent.Controls.Add(listViewLicenses, 0, 0);
            tableLayoutPanelInstalledLicensesContent.Dock = DockStyle.Fill;
            tableLayoutPanelInstalledLicensesContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelInstalledLicensesContent.Location = new Point(0, 66);
            tableLayoutPanelInstalledLicensesContent.Margin = new Padding(0);
            tableLayoutPanelInstalledLicensesContent.Name = "tableLayoutPanelInstalledLicensesContent";
            tableLayoutPanelInstalledLicensesContent.RowCount = 2;
            tableLayoutPanelInstalledLicensesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstalledLicensesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelInstalledLicensesContent.Size = new Size(580, 264);
            tableLayoutPanelInstalledLicensesContent.TabIndex = 0;
            // 
            // groupBoxLicenseInformation2
            // 
            groupBoxLicenseInformation2.AutoSize = true;
            groupBoxLicenseInformation2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxLicenseInformation2.Controls.Add(licenseInfoControl2);
            groupBoxLicenseInformation2.Dock = DockStyle.Fill;
            groupBoxLicenseInformation2.Font = new Font("Segoe UI", 8.25F);
            groupBoxLicenseInformation2.Location = new Point(3, 99);
            groupBoxLicenseInformation2.Name = "groupBoxLicenseInformation2";
            groupBoxLicenseInformation2.Size = new Size(574, 162);
            groupBoxLicenseInformation2.TabIndex = 1;
            groupBoxLicenseInformation2.TabStop = false;
            groupBoxLicenseInformation2.Text = "License Information";
            // 
            // listViewLicenses
            // 
            listViewLicenses.Columns.AddRange(new ColumnHeader[] {
            columnSerial,
            columnDescription});
            listViewLicenses.Dock = DockStyle.Fill;
            listViewLicenses.Font = new Font("Segoe UI", 8.25F);
            listViewLicenses.FullRowSelect = true;
            listViewLicenses.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewLicenses.HideSelection = false;
            listViewLicenses.Location = new Point(3, 3);
            listViewLicenses.MinimumSize = new Size(4, 90);
            listViewLicenses.MultiSelect = false;
            listViewLicenses.Name = "listViewLicenses";
            listViewLicenses.Size = new Size(574, 90);
            listViewLicenses.Sorting = SortOrder.Ascending;
            listViewLicenses.TabIndex = 0;
            listViewLicenses.UseCompatibleStateImageBehavior = false;
            listViewLicenses.View = View.Details;
            listViewLicenses.SelectedIndexChanged += new EventHandler(listViewLicenses_SelectedIndexChanged);
            // 
            // columnSerial
            // 
            columnSerial.Text = "Serial";
            // 
            // columnDescription
            // 
            columnDescription.Text = "Description";
            columnDescription.Width = 120;
            // 
            // labelInstalledLicenses
            // 
            labelInstalledLicenses.AutoSize = true;
            labelInstalledLicenses.BackColor = SystemColors.ControlLightLight;
            labelInstalledLicenses.Dock = DockStyle.Fill;
            labelInstalledLicenses.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelInstalledLicenses.Location = new Point(0, 0);
            labelInstalledLicenses.Margin = new Padding(0);
            labelInstalledLicenses.Name = "labelInstalledLicenses";
            labelInstalledLicenses.Size = new Size(580, 65);
            labelInstalledLicenses.TabIndex = 1;
            labelInstalledLicenses.Text = "Select the license, which you want to create the SIP device from";
            labelInstalledLicenses.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageActivationKey
            // 
            tabPageActivationKey.Controls.Add(tableLayoutPanelActivationKey);
            tabPageActivationKey.Font = new Font("Segoe UI", 8.25F);
            tabPageActivationKey.Location = new Point(4, 25);
            tabPageActivationKey.Margin = new Padding(0);
            tabPageActivationKey.Name = "tabPageActivationKey";
            tabPageActivationKey.Size = new Size(580, 330);
            tabPageActivationKey.TabIndex = 1;
            tabPageActivationKey.Text = "AK";
            // 
            // tableLayoutPanelActivationKey
            // 
            tableLayoutPanelActivationKey.AutoSize = true;
            tableLayoutPanelActivationKey.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelActivationKey.ColumnCount = 1;
            tableLayoutPanelActivationKey.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActivationKey.Controls.Add(labelHorizontalLine3, 0, 1);
            tableLayoutPanelActivationKey.Controls.Add(labelActivationKey, 0, 0);
            tableLayoutPanelActivationKey.Controls.Add(tableLayoutPanelActivationKeyContent, 0, 2);
            tableLayoutPanelActivationKey.Dock = DockStyle.Fill;
            tableLayoutPanelActivationKey.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelActivationKey.Location = new Point(0, 0);
            tableLayoutPanelActivationKey.Margin = new Padding(0);
            tableLayoutPanelActivationKey.Name = "tableLayoutPanelActivationKey";
            tableLayoutPanelActivationKey.RowCount = 3;
            tableLayoutPanelActivationKey.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelActivationKey.RowStyles.Add(new RowStyle());
            tableLayoutPanelActivationKey.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelActivationKey.Size = new Size(580, 330);
            tableLayoutPanelActivationKey.TabIndex = 0;
            // 
            // labelHorizontalLine3
            // 
            labelHorizontalLine3.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine3.Dock = DockStyle.Fill;
            labelHorizontalLine3.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine3.Location = new Point(0, 65);
            labelHorizontalLine3.Margin = new Padding(0);
            labelHorizontalLine3.Name = "labelHorizontalLine3";
            labelHorizontalLine3.Size = new Size(580, 1);
            labelHorizontalLine3.TabIndex = 5;
            // 
            // labelActivationKey
            // 
            labelActivationKey.AutoSize = true;
            labelActivationKey.BackColor = SystemColors.ControlLightLight;
            labelActivationKey.Dock = DockStyle.Fill;
            labelActivationKey.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelActivationKey.Location = new Point(0, 0);
            labelActivationKey.Margin = new Padding(0);
            labelActivationKey.Name = "labelActivationKey";
            labelActivationKey.Size = new Size(580, 65);
            labelActivationKey.TabIndex = 1;
            labelActivationKey.Text = "Enter your activation key";
            labelActivationKey.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelActivationKeyContent
            // 
            tableLayoutPanelActivationKeyContent.ColumnCount = 3;
            tableLayoutPanelActivationKeyContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelActivationKeyContent.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActivationKeyContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelActivationKeyContent.Controls.Add(maskedTextBoxActivationKey, 1, 1);
            tableLayoutPanelActivationKeyContent.Dock = DockStyle.Fill;
            tableLayoutPanelActivationKeyContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelActivationKeyContent.Location = new Point(0, 66);
            tableLayoutPanelActivationKeyContent.Margin = new Padding(0);
            tableLayoutPanelActivationKeyContent.Name = "tableLayoutPanelActivationKeyContent";
            tableLayoutPanelActivationKeyContent.RowCount = 3;
            tableLayoutPanelActivationKeyContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelActivationKeyContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelActivationKeyContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanelActivationKeyContent.Size = new Size(580, 264);
            tableLayoutPanelActivationKeyContent.TabIndex = 0;
            // 
            // maskedTextBoxActivationKey
            // 
            maskedTextBoxActivationKey.Dock = DockStyle.Fill;
            maskedTextBoxActivationKey.Font = new Font("Courier New", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            maskedTextBoxActivationKey.Location = new Point(240, 117);
            maskedTextBoxActivationKey.Mask = "AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            maskedTextBoxActivationKey.Name = "maskedTextBoxActivationKey";
            maskedTextBoxActivationKey.Size = new Size(100, 29);
            maskedTextBoxActivationKey.TabIndex = 0;
            maskedTextBoxActivationKey.TextAlign = HorizontalAlignment.Center;
            maskedTextBoxActivationKey.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // tabPageCaptureInterfaces
            // 
            tabPageCaptureInterfaces.Controls.Add(tableLayoutPanelCaptureInterfaces);
            tabPageCaptureInterfaces.Font = new Font("Segoe UI", 8.25F);
            tabPageCaptureInterfaces.Location = new Point(4, 25);
            tabPageCaptureInterfaces.Margin = new Padding(0);
            tabPageCaptureInterfaces.Name = "tabPageCaptureInterfaces";
            tabPageCaptureInterfaces.Size = new Size(580, 330);
            tabPageCaptureInterfaces.TabIndex = 2;
            tabPageCaptureInterfaces.Text = "CI";
            // 
            // tableLayoutPanelCaptureInterfaces
            // 
            tableLayoutPanelCaptureInterfaces.AutoSize = true;
            tableLayoutPanelCaptureInterfaces.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCaptureInterfaces.ColumnCount = 1;
            tableLayoutPanelCaptureInterfaces.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCaptureInterfaces.Controls.Add(labelHorizontalLine4, 0, 1);
            tableLayoutPanelCaptureInterfaces.Controls.Add(labelCaptureInterfaces, 0, 0);
            tableLayoutPanelCaptureInterfaces.Controls.Add(tableLayoutPanelCaptureInterfacesContent, 0, 2);
            tableLayoutPanelCaptureInterfaces.Dock = DockStyle.Fill;
            tableLayoutPanelCaptureInterfaces.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelCaptureInterfaces.Location = new Point(0, 0);
            tableLayoutPanelCaptureInterfaces.Margin = new Padding(0);
            tableLayoutPanelCaptureInterfaces.Name = "tableLayoutPanelCaptureInterfaces";
            tableLayoutPanelCaptureInterfaces.RowCount = 3;
            tableLayoutPanelCaptureInterfaces.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelCaptureInterfaces.RowStyles.Add(new RowStyle());
            tableLayoutPanelCaptureInterfaces.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelCaptureInterfaces.Size = new Size(580, 330);
            tableLayoutPanelCaptureInterfaces.TabIndex = 0;
            // 
            // labelHorizontalLine4
            // 
            labelHorizontalLine4.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine4.Dock = DockStyle.Fill;
            labelHorizontalLine4.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine4.Location = new Point(0, 65);
            labelHorizontalLine4.Margin = new Padding(0);
            labelHorizontalLine4.Name = "labelHorizontalLine4";
            labelHorizontalLine4.Size = new Size(580, 1);
            labelHorizontalLine4.TabIndex = 5;
            // 
            // labelCaptureInterfaces
            // 
            labelCaptureInterfaces.AutoSize = true;
            labelCaptureInterfaces.BackColor = SystemColors.ControlLightLight;
            labelCaptureInterfaces.Dock = DockStyle.Fill;
            labelCaptureInterfaces.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelCaptureInterfaces.Location = new Point(0, 0);
            labelCaptureInterfaces.Margin = new Padding(0);
            labelCaptureInterfaces.Name = "labelCaptureInterfaces";
            labelCaptureInterfaces.Size = new Size(580, 65);
            labelCaptureInterfaces.TabIndex = 1;
            labelCaptureInterfaces.Text = "Specify the network interfaces to be used for capturing SIP data";
            labelCaptureInterfaces.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelCaptureInterfacesContent
            // 
            tableLayoutPanelCaptureInterfacesContent.AutoSize = true;
            tableLayoutPanelCaptureInterfacesContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCaptureInterfacesContent.ColumnCount = 1;
            tableLayoutPanelCaptureInterfacesContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCaptureInterfacesContent.Controls.Add(groupBoxLicenseInformation1, 0, 1);
            tableLayoutPanelCaptureInterfacesContent.Controls.Add(listViewInterfaces, 0, 0);
            tableLayoutPanelCaptureInterfacesContent.Dock = DockStyle.Fill;
            tableLayoutPanelCaptureInterfacesContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelCaptureInterfacesContent.Location = new Point(0, 66);
            tableLayoutPanelCaptureInterfacesContent.Margin = new Padding(0);
            tableLayoutPanelCaptureInterfacesContent.Name = "tableLayoutPanelCaptureInterfacesContent";
            tableLayoutPanelCaptureInterfacesContent.RowCount = 2;
            tableLayoutPanelCaptureInterfacesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelCaptureInterfacesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelCaptureInterfacesContent.Size = new Size(580, 264);
            tableLayoutPanelCaptureInterfacesContent.TabIndex = 0;
            // 
            // groupBoxLicenseInformation1
            // 
            groupBoxLicenseInformation1.AutoSize = true;
            groupBoxLicenseInformation1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxLicenseInformation1.Controls.Add(licenseInfoControl1);
            groupBoxLicenseInformation1.Dock = DockStyle.Fill;
            groupBoxLicenseInformation1.Font = new Font("Segoe UI", 8.25F);
            groupBoxLicenseInformation1.Location = new Point(3, 129);
            groupBoxLicenseInformation1.Name = "groupBoxLicenseInformation1";
            groupBoxLicenseInformation1.Size = new Size(574, 132);
            groupBoxLicenseInformation1.TabIndex = 1;
            groupBoxLicenseInformation1.TabStop = false;
            groupBoxLicenseInformation1.Text = "License Information";
            // 
            // listViewInterfaces
            // 
            listViewInterfaces.CheckBoxes = true;
            listViewInterfaces.Columns.AddRange(new ColumnHeader[] {
            columnSipMonitoringInterface,
            columnMac});
            listViewInterfaces.Dock = DockStyle.Fill;
            listViewInterfaces.Font = new Font("Segoe UI", 8.25F);
            listViewInterfaces.HideSelection = false;
            listViewInterfaces.Location = new Point(3, 3);
            listViewInterfaces.MinimumSize = new Size(4, 120);
            listViewInterfaces.Name = "listViewInterfaces";
            listViewInterfaces.Size = new Size(574, 120);
            listViewInterfaces.TabIndex = 0;
            listViewInterfaces.UseCompatibleStateImageBehavior = false;
            listViewInterfaces.View = View.Details;
            listViewInterfaces.ItemCheck += new ItemCheckEventHandler(listViewInterfaces_ItemCheck);
            listViewInterfaces.ItemChecked += new ItemCheckedEventHandler(listViewInterfaces_ItemChecked);
            listViewInterfaces.KeyDown += new KeyEventHandler(listViewInterfaces_KeyDown);
            // 
            // columnSipMonitoringInterface
            // 
            columnSipMonitoringInterface.Text = "SIP monitoring interfaces";
            columnSipMonitoringInterface.Width = 300;
            // 
            // columnMac
            // 
            columnMac.Text = "MAC address";
            columnMac.Width = 141;
            // 
            // tabPageLicenseFile
            // 
            tabPageLicenseFile.Controls.Add(tableLayoutPanelLicenseFile);
            tabPageLicenseFile.Font = new Font("Segoe UI", 8.25F);
            tabPageLicenseFile.Location = new Point(4, 25);
            tabPageLicenseFile.Margin = new Padding(0);
            tabPageLicenseFile.Name = "tabPageLicenseFile";
            tabPageLicenseFile.Size = new Size(580, 330);
            tabPageLicenseFile.TabIndex = 4;
            tabPageLicenseFile.Text = "LF";
            // 
            // tableLayoutPanelLicenseFile
            // 
            tableLayoutPanelLicenseFile.AutoSize = true;
            tableLayoutPanelLicenseFile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelLicenseFile.ColumnCount = 1;
            tableLayoutPanelLicenseFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLicenseFile.Controls.Add(labelHorizontalLine5, 0, 1);
            tableLayoutPanelLicenseFile.Controls.Add(labelLicenseFile, 0, 0);
            tableLayoutPanelLicenseFile.Controls.Add(tableLayoutPanelLicenseFileContent, 0, 2);
            tableLayoutPanelLicenseFile.Dock = DockStyle.Fill;
            tableLayoutPanelLicenseFile.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelLicenseFile.Location = new Point(0, 0);
            tableLayoutPanelLicenseFile.Margin = new Padding(0);
            tableLayoutPanelLicenseFile.Name = "tableLayoutPanelLicenseFile";
            tableLayoutPanelLicenseFile.RowCount = 3;
            tableLayoutPanelLicenseFile.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelLicenseFile.RowStyles.Add(new RowStyle());
            tableLayoutPanelLicenseFile.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelLicenseFile.Size = new Size(580, 330);
            tableLayoutPanelLicenseFile.TabIndex = 0;
            // 
            // labelHorizontalLine5
            // 
            labelHorizontalLine5.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine5.Dock = DockStyle.Fill;
            labelHorizontalLine5.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine5.Location = new Point(0, 65);
            labelHorizontalLine5.Margin = new Padding(0);
            labelHorizontalLine5.Name = "labelHorizontalLine5";
            labelHorizontalLine5.Size = new Size(580, 1);
            labelHorizontalLine5.TabIndex = 5;
            // 
            // labelLicenseFile
            // 
            labelLicenseFile.AutoSize = true;
            labelLicenseFile.BackColor = SystemColors.ControlLightLight;
            labelLicenseFile.Dock = DockStyle.Fill;
            labelLicenseFile.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelLicenseFile.Location = new Point(0, 0);
            labelLicenseFile.Margin = new Padding(0);
            labelLicenseFile.Name = "labelLicenseFile";
            labelLicenseFile.Size = new Size(580, 65);
            labelLicenseFile.TabIndex = 1;
            labelLicenseFile.Text = "Specify the location of your license file.";
            labelLicenseFile.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelLicenseFileContent
            // 
            tableLayoutPanelLicenseFileContent.AutoSize = true;
            tableLayoutPanelLicenseFileContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelLicenseFileContent.ColumnCount = 1;
            tableLayoutPanelLicenseFileContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLicenseFileContent.Controls.Add(groupBoxLicenseInformation, 0, 1);
            tableLayoutPanelLicenseFileContent.Controls.Add(groupBoxFileLocation, 0, 0);
            tableLayoutPanelLicenseFileContent.Dock = DockStyle.Fill;
            tableLayoutPanelLicenseFileContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelLicenseFileContent.Location = new Point(0, 66);
            tableLayoutPanelLicenseFileContent.Margin = new Padding(0);
            tableLayoutPanelLicenseFileContent.Name = "tableLayoutPanelLicenseFileContent";
            tableLayoutPanelLicenseFileContent.RowCount = 2;
            tableLayoutPanelLicenseFileContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelLicenseFileContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLicenseFileContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelLicenseFileContent.Size = new Size(580, 264);
            tableLayoutPanelLicenseFileContent.TabIndex = 0;
            // 
            // groupBoxLicenseInformation
            // 
            groupBoxLicenseInformation.AutoSize = true;
            groupBoxLicenseInformation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxLicenseInformation.Controls.Add(licenseInfoControl3);
            groupBoxLicenseInformation.Dock = DockStyle.Fill;
            groupBoxLicenseInformation.Font = new Font("Segoe UI", 8.25F);
            groupBoxLicenseInformation.Location = new Point(3, 63);
            groupBoxLicenseInformation.Name = "groupBoxLicenseInformation";
            groupBoxLicenseInformation.Size = new Size(574, 198);
            groupBoxLicenseInformation.TabIndex = 1;
            groupBoxLicenseInformation.TabStop = false;
            groupBoxLicenseInformation.Text = "License Information";
            // 
            // groupBoxFileLocation
            // 
            groupBoxFileLocation.AutoSize = true;
            groupBoxFileLocation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxFileLocation.Controls.Add(tableLayoutPanelFileLocation);
            groupBoxFileLocation.Dock = DockStyle.Fill;
            groupBoxFileLocation.Font = new Font("Segoe UI", 8.25F);
            groupBoxFileLocation.Location = new Point(3, 3);
            groupBoxFileLocation.Name = "groupBoxFileLocation";
            groupBoxFileLocation.Size = new Size(574, 54);
            groupBoxFileLocation.TabIndex = 2;
            groupBoxFileLocation.TabStop = false;
            groupBoxFileLocation.Text = "License File";
            // 
            // tableLayoutPanelFileLocation
            // 
            tableLayoutPanelFileLocation.AutoSize = true;
            tableLayoutPanelFileLocation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelFileLocation.ColumnCount = 2;
            tableLayoutPanelFileLocation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelFileLocation.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelFileLocation.Controls.Add(buttonSelectLicenseFile, 0, 0);
            tableLayoutPanelFileLocation.Controls.Add(textBoxLicenseFile, 0, 0);
            tableLayoutPanelFileLocation.Dock = DockStyle.Fill;
            tableLayoutPanelFileLocation.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelFileLocation.Location = new Point(3, 18);
            tableLayoutPanelFileLocation.Name = "tableLayoutPanelFileLocation";
            tableLayoutPanelFileLocation.RowCount = 1;
            tableLayoutPanelFileLocation.RowStyles.Add(new RowStyle());
            tableLayoutPanelFileLocation.Size = new Size(568, 33);
            tableLayoutPanelFileLocation.TabIndex = 0;
            // 
            // buttonSelectLicenseFile
            // 
            buttonSelectLicenseFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSelectLicenseFile.AutoSize = true;
            buttonSelectLicenseFile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonSelectLicenseFile.Font = new Font("Segoe UI", 8.25F);
            buttonSelectLicenseFile.Image = null;
            buttonSelectLicenseFile.Location = new Point(538, 3);
            buttonSelectLicenseFile.MinimumSize = new Size(27, 27);
            buttonSelectLicenseFile.Name = "buttonSelectLicenseFile";
            buttonSelectLicenseFile.Size = new Size(27, 27);
            buttonSelectLicenseFile.TabIndex = 0;
            buttonSelectLicenseFile.Text = "...";
            buttonSelectLicenseFile.UseVisualStyleBackColor = true;
            buttonSelectLicenseFile.Click += new EventHandler(buttonSelectLicenseFile_Click);
            // 
            // textBoxLicenseFile
            // 
            textBoxLicenseFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLicenseFile.Enabled = false;
            textBoxLicenseFile.Font = new Font("Segoe UI", 8.25F);
            textBoxLicenseFile.Location = new Point(3, 5);
            textBoxLicenseFile.Name = "textBoxLicenseFile";
            textBoxLicenseFile.ReadOnly = true;
            textBoxLicenseFile.Size = new Size(529, 22);
            textBoxLicenseFile.TabIndex = 1;
            // 
            // tabPageCustomerData
            // 
            tabPageCustomerData.Controls.Add(tableLayoutPanelCustomerData);
            tabPageCustomerData.Font = new Font("Segoe UI", 8.25F);
            tabPageCustomerData.Location = new Point(4, 25);
            tabPageCustomerData.Margin = new Padding(0);
            tabPageCustomerData.Name = "tabPageCustomerData";
            tabPageCustomerData.Size = new Size(580, 330);
            tabPageCustomerData.TabIndex = 5;
            tabPageCustomerData.Text = "CD";
            // 
            // tableLayoutPanelCustomerData
            // 
            tableLayoutPanelCustomerData.AutoSize = true;
            tableLayoutPanelCustomerData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCustomerData.ColumnCount = 1;
            tableLayoutPanelCustomerData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCustomerData.Controls.Add(labelHorizontalLine6, 0, 1);
            tableLayoutPanelCustomerData.Controls.Add(tableLayoutPanelContactData, 0, 2);
            tableLayoutPanelCustomerData.Controls.Add(labelCustomerData, 0, 0);
            tableLayoutPanelCustomerData.Dock = DockStyle.Fill;
            tableLayoutPanelCustomerData.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelCustomerData.Location = new Point(0, 0);
            tableLayoutPanelCustomerData.Margin = new Padding(0);
            tableLayoutPanelCustomerData.Name = "tableLayoutPanelCustomerData";
            tableLayoutPanelCustomerData.RowCount = 3;
            tableLayoutPanelCustomerData.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelCustomerData.RowStyles.Add(new RowStyle());
            tableLayoutPanelCustomerData.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelCustomerData.Size = new Size(580, 330);
            tableLayoutPanelCustomerData.TabIndex = 0;
            // 
            // labelHorizontalLine6
            // 
            labelHorizontalLine6.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine6.Dock = DockStyle.Fill;
            labelHorizontalLine6.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine6.Location = new Point(0, 65);
            labelHorizontalLine6.Margin = new Padding(0);
            labelHorizontalLine6.Name = "labelHorizontalLine6";
            labelHorizontalLine6.Size = new Size(580, 1);
            labelHorizontalLine6.TabIndex = 5;
            // 
            // tableLayoutPanelContactData
            // 
            tableLayoutPanelContactData.AutoSize = true;
            tableLayoutPanelContactData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelContactData.ColumnCount = 5;
            tableLayoutPanelCustomerData.SetColumnSpan(tableLayoutPanelContactData, 3);
            tableLayoutPanelContactData.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelContactData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelContactData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelContactData.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelContactData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelContactData.Controls.Add(textBoxCustomerName, 1, 9);
            tableLayoutPanelContactData.Controls.Add(labelCustomerName, 0, 9);
            tableLayoutPanelContactData.Controls.Add(textBoxEmail1, 1, 7);
            tableLayoutPanelContactData.Controls.Add(labelEmail1, 0, 7);
            tableLayoutPanelContactData.Controls.Add(textBoxMobile, 4, 8);
            tableLayoutPanelContactData.Controls.Add(labelMobile, 3, 8);
            tableLayoutPanelContactData.Controls.Add(textBoxPhone, 1, 8);
            tableLayoutPanelContactData.Controls.Add(labelPhone, 0, 8);
            tableLayoutPanelContactData.Controls.Add(textBoxEmail, 1, 6);
            tableLayoutPanelContactData.Controls.Add(labelEmail, 0, 6);
            tableLayoutPanelContactData.Controls.Add(textBoxCity, 4, 4);
            tableLayoutPanelContactData.Controls.Add(labelCity, 3, 4);
            tableLayoutPanelContactData.Controls.Add(textBoxPostalCode, 1, 4);
            tableLayoutPanelContactData.Controls.Add(labelPostalCode, 0, 4);
            tableLayoutPanelContactData.Controls.Add(textBoxSalutation, 1, 1);
            tableLayoutPanelContactData.Controls.Add(labelTitle, 3, 1);
            tableLayoutPanelContactData.Controls.Add(textBoxStreet, 1, 3);
            tableLayoutPanelContactData.Controls.Add(textBoxFirstName, 4, 2);
            tableLayoutPanelContactData.Controls.Add(textBoxName, 1, 2);
            tableLayoutPanelContactData.Controls.Add(textBoxTitle, 4, 1);
            tableLayoutPanelContactData.Controls.Add(labelStreet, 0, 3);
            tableLayoutPanelContactData.Controls.Add(labelFirstName, 3, 2);
            tableLayoutPanelContactData.Controls.Add(labelName, 0, 2);
            tableLayoutPanelContactData.Controls.Add(labelSalutation, 0, 1);
            tableLayoutPanelContactData.Controls.Add(labelCompany, 0, 0);
            tableLayoutPanelContactData.Controls.Add(textBoxCompany, 1, 0);
            tableLayoutPanelContactData.Controls.Add(labelSection, 3, 0);
            tableLayoutPanelContactData.Controls.Add(textBoxSection, 4, 0);
            tableLayoutPanelContactData.Controls.Add(labelCountry, 0, 5);
            tableLayoutPanelContactData.Controls.Add(textBoxCountry, 1, 5);
            tableLayoutPanelContactData.Dock = DockStyle.Fill;
            tableLayoutPanelContactData.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelContactData.Location = new Point(3, 69);
            tableLayoutPanelContactData.Name = "tableLayoutPanelContactData";
            tableLayoutPanelContactData.Padding = new Padding(40, 0, 40, 0);
            tableLayoutPanelContactData.RowCount = 11;
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.RowStyles.Add(new RowStyle());
            tableLayoutPanelContactData.Size = new Size(574, 258);
            tableLayoutPanelContactData.TabIndex = 0;
            // 
            // textBoxCustomerName
            // 
            tableLayoutPanelContactData.SetColumnSpan(textBoxCustomerName, 4);
            textBoxCustomerName.Dock = DockStyle.Fill;
            textBoxCustomerName.Font = new Font("Segoe UI", 8.25F);
            textBoxCustomerName.Location = new Point(136, 255);
            textBoxCustomerName.MaxLength = 32;
            textBoxCustomerName.Name = "textBoxCustomerName";
            textBoxCustomerName.Size = new Size(395, 22);
            textBoxCustomerName.TabIndex = 28;
            // 
            // labelCustomerName
            // 
            labelCustomerName.AutoSize = true;
            labelCustomerName.Dock = DockStyle.Fill;
            labelCustomerName.Font = new Font("Segoe UI", 8.25F);
            labelCustomerName.Location = new Point(43, 252);
            labelCustomerName.Name = "labelCustomerName";
            labelCustomerName.Size = new Size(87, 28);
            labelCustomerName.TabIndex = 27;
            labelCustomerName.Text = "Customer name";
            labelCustomerName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxEmail1
            // 
            tableLayoutPanelContactData.SetColumnSpan(textBoxEmail1, 4);
            textBoxEmail1.Dock = DockStyle.Fill;
            textBoxEmail1.Font = new Font("Segoe UI", 8.25F);
            textBoxEmail1.Location = new Point(136, 199);
            textBoxEmail1.MaxLength = 128;
            textBoxEmail1.Name = "textBoxEmail1";
            textBoxEmail1.Size = new Size(395, 22);
            textBoxEmail1.TabIndex = 11;
            textBoxEmail1.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelEmail1
            // 
            labelEmail1.AutoSize = true;
            labelEmail1.Dock = DockStyle.Fill;
            labelEmail1.Font = new Font("Segoe UI", 8.25F);
            labelEmail1.Location = new Point(43, 196);
            labelEmail1.Name = "labelEmail1";
            labelEmail1.Size = new Size(87, 28);
            labelEmail1.TabIndex = 26;
            labelEmail1.Text = "e-mail (repeat)";
            labelEmail1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxMobile
            // 
            textBoxMobile.Dock = DockStyle.Fill;
            textBoxMobile.Font = new Font("Segoe UI", 8.25F);
            textBoxMobile.Location = new Point(379, 227);
            textBoxMobile.MaxLength = 32;
            textBoxMobile.Name = "textBoxMobile";
            textBoxMobile.Size = new Size(152, 22);
            textBoxMobile.TabIndex = 13;
            textBoxMobile.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelMobile
            // 
            labelMobile.AutoSize = true;
            labelMobile.Dock = DockStyle.Fill;
            labelMobile.Font = new Font("Segoe UI", 8.25F);
            labelMobile.Location = new Point(313, 224);
            labelMobile.Name = "labelMobile";
            labelMobile.Size = new Size(60, 28);
            labelMobile.TabIndex = 25;
            labelMobile.Text = "Mobile";
            labelMobile.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxPhone
            // 
            textBoxPhone.Dock = DockStyle.Fill;
            textBoxPhone.Font = new Font("Segoe UI", 8.25F);
            textBoxPhone.Location = new Point(136, 227);
            textBoxPhone.MaxLength = 32;
            textBoxPhone.Name = "textBoxPhone";
            textBoxPhone.Size = new Size(151, 22);
            textBoxPhone.TabIndex = 12;
            textBoxPhone.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelPhone
            // 
            labelPhone.AutoSize = true;
            labelPhone.Dock = DockStyle.Fill;
            labelPhone.Font = new Font("Segoe UI", 8.25F);
            labelPhone.Location = new Point(43, 224);
            labelPhone.Name = "labelPhone";
            labelPhone.Size = new Size(87, 28);
            labelPhone.TabIndex = 24;
            labelPhone.Text = "Phone";
            labelPhone.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxEmail
            // 
            tableLayoutPanelContactData.SetColumnSpan(textBoxEmail, 4);
            textBoxEmail.Dock = DockStyle.Fill;
            textBoxEmail.Font = new Font("Segoe UI", 8.25F);
            textBoxEmail.Location = new Point(136, 171);
            textBoxEmail.MaxLength = 128;
            textBoxEmail.Name = "textBoxEmail";
            textBoxEmail.Size = new Size(395, 22);
            textBoxEmail.TabIndex = 10;
            textBoxEmail.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelEmail
            // 
            labelEmail.AutoSize = true;
            labelEmail.Dock = DockStyle.Fill;
            labelEmail.Font = new Font("Segoe UI", 8.25F);
            labelEmail.Location = new Point(43, 168);
            labelEmail.Name = "labelEmail";
            labelEmail.Size = new Size(87, 28);
            labelEmail.TabIndex = 23;
            labelEmail.Text = "e-mail";
            labelEmail.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxCity
            // 
            textBoxCity.Dock = DockStyle.Fill;
            textBoxCity.Font = new Font("Segoe UI", 8.25F);
            textBoxCity.Location = new Point(379, 115);
            textBoxCity.MaxLength = 128;
            textBoxCity.Name = "textBoxCity";
            textBoxCity.Size = new Size(152, 22);
            textBoxCity.TabIndex = 8;
            textBoxCity.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelCity
            // 
            labelCity.AutoSize = true;
            labelCity.Dock = DockStyle.Fill;
            labelCity.Font = new Font("Segoe UI", 8.25F);
            labelCity.Location = new Point(313, 112);
            labelCity.Name = "labelCity";
            labelCity.Size = new Size(60, 28);
            labelCity.TabIndex = 21;
            labelCity.Text = "City";
            labelCity.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxPostalCode
            // 
            textBoxPostalCode.Dock = DockStyle.Fill;
            textBoxPostalCode.Font = new Font("Segoe UI", 8.25F);
            textBoxPostalCode.Location = new Point(136, 115);
            textBoxPostalCode.MaxLength = 32;
            textBoxPostalCode.Name = "textBoxPostalCode";
            textBoxPostalCode.Size = new Size(151, 22);
            textBoxPostalCode.TabIndex = 7;
            textBoxPostalCode.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelPostalCode
            // 
            labelPostalCode.AutoSize = true;
            labelPostalCode.Dock = DockStyle.Fill;
            labelPostalCode.Font = new Font("Segoe UI", 8.25F);
            labelPostalCode.Location = new Point(43, 112);
            labelPostalCode.Name = "labelPostalCode";
            labelPostalCode.Size = new Size(87, 28);
            labelPostalCode.TabIndex = 20;
            labelPostalCode.Text = "Postal code";
            labelPostalCode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxSalutation
            // 
            textBoxSalutation.Dock = DockStyle.Fill;
            textBoxSalutation.Font = new Font("Segoe UI", 8.25F);
            textBoxSalutation.Location = new Point(136, 31);
            textBoxSalutation.MaxLength = 32;
            textBoxSalutation.Name = "textBoxSalutation";
            textBoxSalutation.Size = new Size(151, 22);
            textBoxSalutation.TabIndex = 2;
            textBoxSalutation.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Font = new Font("Segoe UI", 8.25F);
            labelTitle.Location = new Point(313, 28);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(60, 28);
            labelTitle.TabIndex = 16;
            labelTitle.Text = "Title";
            labelTitle.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxStreet
            // 
            tableLayoutPanelContactData.SetColumnSpan(textBoxStreet, 4);
            textBoxStreet.Dock = DockStyle.Fill;
            textBoxStreet.Font = new Font("Segoe UI", 8.25F);
            textBoxStreet.Location = new Point(136, 87);
            textBoxStreet.MaxLength = 128;
            textBoxStreet.Name = "textBoxStreet";
            textBoxStreet.Size = new Size(395, 22);
            textBoxStreet.TabIndex = 6;
            textBoxStreet.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // textBoxFirstName
            // 
            textBoxFirstName.Dock = DockStyle.Fill;
            textBoxFirstName.Font = new Font("Segoe UI", 8.25F);
            textBoxFirstName.Location = new Point(379, 59);
            textBoxFirstName.MaxLength = 128;
            textBoxFirstName.Name = "textBoxFirstName";
            textBoxFirstName.Size = new Size(152, 22);
            textBoxFirstName.TabIndex = 5;
            textBoxFirstName.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // textBoxName
            // 
            textBoxName.Dock = DockStyle.Fill;
            textBoxName.Font = new Font("Segoe UI", 8.25F);
            textBoxName.Location = new Point(136, 59);
            textBoxName.MaxLength = 128;
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(151, 22);
            textBoxName.TabIndex = 4;
            textBoxName.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // textBoxTitle
            // 
            textBoxTitle.Dock = DockStyle.Fill;
            textBoxTitle.Font = new Font("Segoe UI", 8.25F);
            textBoxTitle.Location = new Point(379, 31);
            textBoxTitle.MaxLength = 32;
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.Size = new Size(152, 22);
            textBoxTitle.TabIndex = 3;
            textBoxTitle.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelStreet
            // 
            labelStreet.AutoSize = true;
            labelStreet.Dock = DockStyle.Fill;
            labelStreet.Font = new Font("Segoe UI", 8.25F);
            labelStreet.Location = new Point(43, 84);
            labelStreet.Name = "labelStreet";
            labelStreet.Size = new Size(87, 28);
            labelStreet.TabIndex = 19;
            labelStreet.Text = "Street";
            labelStreet.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelFirstName
            // 
            labelFirstName.AutoSize = true;
            labelFirstName.Dock = DockStyle.Fill;
            labelFirstName.Font = new Font("Segoe UI", 8.25F);
            labelFirstName.Location = new Point(313, 56);
            labelFirstName.Name = "labelFirstName";
            labelFirstName.Size = new Size(60, 28);
            labelFirstName.TabIndex = 18;
            labelFirstName.Text = "First name";
            labelFirstName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Dock = DockStyle.Fill;
            labelName.Font = new Font("Segoe UI", 8.25F);
            labelName.Location = new Point(43, 56);
            labelName.Name = "labelName";
            labelName.Size = new Size(87, 28);
            labelName.TabIndex = 17;
            labelName.Text = "Name";
            labelName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelSalutation
            // 
            labelSalutation.AutoSize = true;
            labelSalutation.Dock = DockStyle.Fill;
            labelSalutation.Font = new Font("Segoe UI", 8.25F);
            labelSalutation.Location = new Point(43, 28);
            labelSalutation.Name = "labelSalutation";
            labelSalutation.Size = new Size(87, 28);
            labelSalutation.TabIndex = 15;
            labelSalutation.Text = "Salutation";
            labelSalutation.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCompany
            // 
            labelCompany.AutoSize = true;
            labelCompany.Dock = DockStyle.Fill;
            labelCompany.Font = new Font("Segoe UI", 8.25F);
            labelCompany.Location = new Point(43, 0);
            labelCompany.Name = "labelCompany";
            labelCompany.Size = new Size(87, 28);
            labelCompany.TabIndex = 13;
            labelCompany.Text = "Company";
            labelCompany.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxCompany
            // 
            textBoxCompany.Dock = DockStyle.Fill;
            textBoxCompany.Font = new Font("Segoe UI", 8.25F);
            textBoxCompany.Location = new Point(136, 3);
            textBoxCompany.MaxLength = 512;
            textBoxCompany.Name = "textBoxCompany";
            textBoxCompany.Size = new Size(151, 22);
            textBoxCompany.TabIndex = 0;
            textBoxCompany.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelSection
            // 
            labelSection.AutoSize = true;
            labelSection.Dock = DockStyle.Fill;
            labelSection.Font = new Font("Segoe UI", 8.25F);
            labelSection.Location = new Point(313, 0);
            labelSection.Name = "labelSection";
            labelSection.Size = new Size(60, 28);
            labelSection.TabIndex = 14;
            labelSection.Text = "Section";
            labelSection.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxSection
            // 
            textBoxSection.Dock = DockStyle.Fill;
            textBoxSection.Font = new Font("Segoe UI", 8.25F);
            textBoxSection.Location = new Point(379, 3);
            textBoxSection.MaxLength = 128;
            textBoxSection.Name = "textBoxSection";
            textBoxSection.Size = new Size(152, 22);
            textBoxSection.TabIndex = 1;
            textBoxSection.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelCountry
            // 
            labelCountry.AutoSize = true;
            labelCountry.Dock = DockStyle.Fill;
            labelCountry.Font = new Font("Segoe UI", 8.25F);
            labelCountry.Location = new Point(43, 140);
            labelCountry.Name = "labelCountry";
            labelCountry.Size = new Size(87, 28);
            labelCountry.TabIndex = 22;
            labelCountry.Text = "Country";
            labelCountry.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxCountry
            // 
            textBoxCountry.Dock = DockStyle.Fill;
            textBoxCountry.Font = new Font("Segoe UI", 8.25F);
            textBoxCountry.Location = new Point(136, 143);
            textBoxCountry.MaxLength = 128;
            textBoxCountry.Name = "textBoxCountry";
            textBoxCountry.Size = new Size(151, 22);
            textBoxCountry.TabIndex = 9;
            textBoxCountry.TextChanged += new EventHandler(textBox_TextChanged);
            // 
            // labelCustomerData
            // 
            labelCustomerData.AutoSize = true;
            labelCustomerData.BackColor = SystemColors.ControlLightLight;
            labelCustomerData.Dock = DockStyle.Fill;
            labelCustomerData.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelCustomerData.Location = new Point(0, 0);
            labelCustomerData.Margin = new Padding(0);
            labelCustomerData.Name = "labelCustomerData";
            labelCustomerData.Size = new Size(580, 65);
            labelCustomerData.TabIndex = 1;
            labelCustomerData.Text = "Enter your contact data.";
            labelCustomerData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageCheck
            // 
            tabPageCheck.Controls.Add(tableLayoutPanelCheck);
            tabPageCheck.Font = new Font("Segoe UI", 8.25F);
            tabPageCheck.Location = new Point(4, 25);
            tabPageCheck.Margin = new Padding(0);
            tabPageCheck.Name = "tabPageCheck";
            tabPageCheck.Size = new Size(580, 330);
            tabPageCheck.TabIndex = 6;
            tabPageCheck.Text = "Check";
            // 
            // tableLayoutPanelCheck
            // 
            tableLayoutPanelCheck.AutoSize = true;
            tableLayoutPanelCheck.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCheck.ColumnCount = 1;
            tableLayoutPanelCheck.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCheck.Controls.Add(labelHorizontalLine7, 0, 1);
            tableLayoutPanelCheck.Controls.Add(labelCheck, 0, 0);
            tableLayoutPanelCheck.Controls.Add(tableLayoutPanelCheckContent, 0, 2);
            tableLayoutPanelCheck.Dock = DockStyle.Fill;
            tableLayoutPanelCheck.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelCheck.Location = new Point(0, 0);
            tableLayoutPanelCheck.Margin = new Padding(0);
            tableLayoutPanelCheck.Name = "tableLayoutPanelCheck";
            tableLayoutPanelCheck.RowCount = 3;
            tableLayoutPanelCheck.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelCheck.RowStyles.Add(new RowStyle());
            tableLayoutPanelCheck.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelCheck.Size = new Size(580, 330);
            tableLayoutPanelCheck.TabIndex = 0;
            // 
            // labelHorizontalLine7
            // 
            labelHorizontalLine7.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine7.Dock = DockStyle.Fill;
            labelHorizontalLine7.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine7.Location = new Point(0, 65);
            labelHorizontalLine7.Margin = new Padding(0);
            labelHorizontalLine7.Name = "labelHorizontalLine7";
            labelHorizontalLine7.Size = new Size(580, 1);
            labelHorizontalLine7.TabIndex = 5;
            // 
            // labelCheck
            // 
            labelCheck.AutoSize = true;
            labelCheck.BackColor = SystemColors.ControlLightLight;
            labelCheck.Dock = DockStyle.Fill;
            labelCheck.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelCheck.Location = new Point(0, 0);
            labelCheck.Margin = new Padding(0);
            labelCheck.Name = "labelCheck";
            labelCheck.Size = new Size(580, 65);
            labelCheck.TabIndex = 1;
            labelCheck.Text = "Verify the license information.";
            labelCheck.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelCheckContent
            // 
            tableLayoutPanelCheckContent.AutoSize = true;
            tableLayoutPanelCheckContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCheckContent.ColumnCount = 1;
            tableLayoutPanelCheckContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCheckContent.Controls.Add(licenseInfoControl4, 0, 1);
            tableLayoutPanelCheckContent.Dock = DockStyle.Fill;
            tableLayoutPanelCheckContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelCheckContent.Location = new Point(0, 66);
            tableLayoutPanelCheckContent.Margin = new Padding(0);
            tableLayoutPanelCheckContent.Name = "tableLayoutPanelCheckContent";
            tableLayoutPanelCheckContent.RowCount = 2;
            tableLayoutPanelCheckContent.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            tableLayoutPanelCheckContent.RowStyles.Add(new RowStyle(SizeType.Percent, 90F));
            tableLayoutPanelCheckContent.Size = new Size(580, 264);
            tableLayoutPanelCheckContent.TabIndex = 0;
            // 
            // tabPageTestLicenses
            // 
            tabPageTestLicenses.Controls.Add(tableLayoutPanelTestLicenses);
            tabPageTestLicenses.Font = new Font("Segoe UI", 8.25F);
            tabPageTestLicenses.Location = new Point(4, 25);
            tabPageTestLicenses.Margin = new Padding(0);
            tabPageTestLicenses.Name = "tabPageTestLicenses";
            tabPageTestLicenses.Size = new Size(580, 330);
            tabPageTestLicenses.TabIndex = 7;
            tabPageTestLicenses.Text = "TL";
            // 
            // tableLayoutPanelTestLicenses
            // 
            tableLayoutPanelTestLicenses.ColumnCount = 1;
            tableLayoutPanelTestLicenses.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTestLicenses.Controls.Add(labelHorizontalLine8, 0, 1);
            tableLayoutPanelTestLicenses.Controls.Add(labelTestLicenses, 0, 0);
            tableLayoutPanelTestLicenses.Controls.Add(tableLayoutPanelTestLicensesContent, 0, 2);
            tableLayoutPanelTestLicenses.Dock = DockStyle.Fill;
            tableLayoutPanelTestLicenses.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelTestLicenses.Location = new Point(0, 0);
            tableLayoutPanelTestLicenses.Margin = new Padding(0);
            tableLayoutPanelTestLicenses.Name = "tableLayoutPanelTestLicenses";
            tableLayoutPanelTestLicenses.RowCount = 3;
            tableLayoutPanelTestLicenses.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanelTestLicenses.RowStyles.Add(new RowStyle());
            tableLayoutPanelTestLicenses.RowStyles.Add(new RowStyle(SizeType.Percent, 80F));
            tableLayoutPanelTestLicenses.Size = new Size(580, 330);
            tableLayoutPanelTestLicenses.TabIndex = 0;
            // 
            // labelHorizontalLine8
            // 
            labelHorizontalLine8.BorderStyle = BorderStyle.FixedSingle;
            labelHorizontalLine8.Dock = DockStyle.Fill;
            labelHorizontalLine8.Font = new Font("Segoe UI", 8.25F);
            labelHorizontalLine8.Location = new Point(0, 65);
            labelHorizontalLine8.Margin = new Padding(0);
            labelHorizontalLine8.Name = "labelHorizontalLine8";
            labelHorizontalLine8.Size = new Size(580, 1);
            labelHorizontalLine8.TabIndex = 5;
            // 
            // labelTestLicenses
            // 
            labelTestLicenses.AutoSize = true;
            labelTestLicenses.BackColor = SystemColors.ControlLightLight;
            labelTestLicenses.Dock = DockStyle.Fill;
            labelTestLicenses.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelTestLicenses.Location = new Point(0, 0);
            labelTestLicenses.Margin = new Padding(0);
            labelTestLicenses.Name = "labelTestLicenses";
            labelTestLicenses.Size = new Size(580, 65);
            labelTestLicenses.TabIndex = 1;
            labelTestLicenses.Text = "Select a suitable test license.";
            labelTestLicenses.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelTestLicensesContent
            // 
            tableLayoutPanelTestLicensesContent.AutoSize = true;
            tableLayoutPanelTestLicensesContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTestLicensesContent.ColumnCount = 1;
            tableLayoutPanelTestLicensesContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTestLicensesContent.Controls.Add(groupBoxLicenseInformation4, 0, 1);
            tableLayoutPanelTestLicensesContent.Controls.Add(groupBoxTestLicenses, 0, 0);
            tableLayoutPanelTestLicensesContent.Dock = DockStyle.Fill;
            tableLayoutPanelTestLicensesContent.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelTestLicensesContent.Location = new Point(3, 69);
            tableLayoutPanelTestLicensesContent.Name = "tableLayoutPanelTestLicensesContent";
            tableLayoutPanelTestLicensesContent.RowCount = 2;
            tableLayoutPanelTestLicensesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelTestLicensesContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelTestLicensesContent.Size = new Size(574, 258);
            tableLayoutPanelTestLicensesContent.TabIndex = 4;
            // 
            // groupBoxLicenseInformation4
            // 
            groupBoxLicenseInformation4.AutoSize = true;
            groupBoxLicenseInformation4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxLicenseInformation4.Controls.Add(licenseInfoControl5);
            groupBoxLicenseInformation4.Dock = DockStyle.Fill;
            groupBoxLicenseInformation4.Font = new Font("Segoe UI", 8.25F);
            groupBoxLicenseInformation4.Location = new Point(3, 149);
            groupBoxLicenseInformation4.Name = "groupBoxLicenseInformation4";
            groupBoxLicenseInformation4.Size = new Size(568, 106);
            groupBoxLicenseInformation4.TabIndex = 3;
            groupBoxLicenseInformation4.TabStop = false;
            groupBoxLicenseInformation4.Text = "License Information";
            // 
            // groupBoxTestLicenses
            // 
            groupBoxTestLicenses.AutoSize = true;
            groupBoxTestLicenses.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxTestLicenses.Controls.Add(listViewTestLicenses);
            groupBoxTestLicenses.Dock = DockStyle.Fill;
            groupBoxTestLicenses.Font = new Font("Segoe UI", 8.25F);
            groupBoxTestLicenses.Location = new Point(3, 3);
            groupBoxTestLicenses.MinimumSize = new Size(4, 140);
            groupBoxTestLicenses.Name = "groupBoxTestLicenses";
            groupBoxTestLicenses.Size = new Size(568, 140);
            groupBoxTestLicenses.TabIndex = 2;
            groupBoxTestLicenses.TabStop = false;
            groupBoxTestLicenses.Text = "Available test licenses";
            // 
            // listViewTestLicenses
            // 
            listViewTestLicenses.Columns.AddRange(new ColumnHeader[] {
            columnName,
            columnVariant});
            listViewTestLicenses.Dock = DockStyle.Fill;
            listViewTestLicenses.Font = new Font("Segoe UI", 8.25F);
            listViewTestLicenses.FullRowSelect = true;
            listViewTestLicenses.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewTestLicenses.HideSelection = false;
            listViewTestLicenses.Location = new Point(3, 18);
            listViewTestLicenses.MinimumSize = new Size(4, 90);
            listViewTestLicenses.MultiSelect = false;
            listViewTestLicenses.Name = "listViewTestLicenses";
            listViewTestLicenses.Size = new Size(562, 119);
            listViewTestLicenses.Sorting = SortOrder.Ascending;
            listViewTestLicenses.TabIndex = 0;
            listViewTestLicenses.UseCompatibleStateImageBehavior = false;
            listViewTestLicenses.View = View.Details;
            listViewTestLicenses.SelectedIndexChanged += new EventHandler(listViewTestLicenses_SelectedIndexChanged);
            // 
            // columnName
            // 
            columnName.Text = "Name";
            columnName.Width = 100;
            // 
            // columnVariant
            // 
            columnVariant.Text = "Variant";
            columnVariant.Width = 400;
            // 
            // tableLayoutPanelButtons
            // 
            tableLayoutPanelButtons.AutoSize = true;
            tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelButtons.ColumnCount = 7;
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtons.Controls.Add(buttonAdvanced, 0, 0);
            tableLayoutPanelButtons.Controls.Add(buttonRefresh, 0, 0);
            tableLayoutPanelButtons.Controls.Add(buttonNext, 4, 0);
            tableLayoutPanelButtons.Controls.Add(buttonBack, 3, 0);
            tableLayoutPanelButtons.Controls.Add(buttonCancel, 6, 0);
            tableLayoutPanelButtons.Controls.Add(buttonFinish, 5, 0);
            tableLayoutPanelButtons.Dock = DockStyle.Fill;
            tableLayoutPanelButtons.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelButtons.Location = new Point(5, 366);
            tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            tableLayoutPanelButtons.Padding = new Padding(9, 0, 9, 9);
            tableLayoutPanelButtons.RowCount = 1;
            tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtons.Size = new Size(582, 117);
            tableLayoutPanelButtons.TabIndex = 1;
            // 
            // buttonAdvanced
            // 
            buttonAdvanced.Font = new Font("Segoe UI", 8.25F);
            buttonAdvanced.Image = null;
            buttonAdvanced.Location = new Point(102, 15);
            buttonAdvanced.Margin = new Padding(0, 15, 3, 3);
            buttonAdvanced.MinimumSize = new Size(90, 27);
            buttonAdvanced.Name = "buttonAdvanced";
            buttonAdvanced.Size = new Size(90, 27);
            buttonAdvanced.TabIndex = 5;
            buttonAdvanced.Text = "Advanced";
            buttonAdvanced.UseVisualStyleBackColor = true;
            buttonAdvanced.Click += new EventHandler(buttonAdvanced_Click);
            // 
            // buttonRefresh
            // 
            buttonRefresh.Font = new Font("Segoe UI", 8.25F);
            buttonRefresh.Image = null;
            buttonRefresh.Location = new Point(9, 15);
            buttonRefresh.Margin = new Padding(0, 15, 3, 3);
            buttonRefresh.MinimumSize = new Size(90, 27);
            buttonRefresh.Name = "buttonRefresh";
            buttonRefresh.Size = new Size(90, 27);
            buttonRefresh.TabIndex = 4;
            buttonRefresh.Text = "Refresh";
            buttonRefresh.UseVisualStyleBackColor = true;
            buttonRefresh.Click += new EventHandler(buttonRefresh_Click);
            // 
            // buttonNext
            // 
            buttonNext.Font = new Font("Segoe UI", 8.25F);
            buttonNext.Image = null;
            buttonNext.Location = new Point(291, 15);
            buttonNext.Margin = new Padding(0, 15, 3, 3);
            buttonNext.MinimumSize = new Size(90, 27);
            buttonNext.Name = "buttonNext";
            buttonNext.Size = new Size(90, 27);
            buttonNext.TabIndex = 0;
            buttonNext.Text = "Next >";
            buttonNext.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            buttonBack.Font = new Font("Segoe UI", 8.25F);
            buttonBack.Image = null;
            buttonBack.Location = new Point(201, 15);
            buttonBack.Margin = new Padding(3, 15, 0, 3);
            buttonBack.MinimumSize = new Size(90, 27);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new Size(90, 27);
            buttonBack.TabIndex = 3;
            buttonBack.Text = "< Back";
            buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 8.25F);
            buttonCancel.Image = null;
            buttonCancel.Location = new Point(480, 15);
            buttonCancel.Margin = new Padding(3, 15, 3, 3);
            buttonCancel.MinimumSize = new Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 27);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonFinish
            // 
            buttonFinish.Enabled = false;
            buttonFinish.Font = new Font("Segoe UI", 8.25F);
            buttonFinish.Image = null;
            buttonFinish.Location = new Point(384, 15);
            buttonFinish.Margin = new Padding(0, 15, 3, 3);
            buttonFinish.MinimumSize = new Size(90, 27);
            buttonFinish.Name = "buttonFinish";
            buttonFinish.Size = new Size(90, 27);
            buttonFinish.TabIndex = 1;
            buttonFinish.Text = "Finish";
            buttonFinish.UseVisualStyleBackColor = true;
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            // 
            // licenseInfoControl2
            // 
            licenseInfoControl2.AutoSize = true;
            licenseInfoControl2.Dock = DockStyle.Fill;
            licenseInfoControl2.Font = new Font("Segoe UI", 8.25F);
            licenseInfoControl2.Location = new Point(3, 18);
            licenseInfoControl2.Name = "licenseInfoControl2";
            licenseInfoControl2.Size = new Size(568, 141);
            licenseInfoControl2.TabIndex = 0;
            // 
            // licenseInfoControl1
            // 
            licenseInfoControl1.AutoSize = true;
            licenseInfoControl1.Dock = DockStyle.Fill;
            licenseInfoControl1.Font = new Font("Segoe UI", 8.25F);
            licenseInfoControl1.Location = new Point(3, 18);
            licenseInfoControl1.Name = "licenseInfoControl1";
            licenseInfoControl1.Size = new Size(568, 111);
            licenseInfoControl1.TabIndex = 0;
            // 
            // licenseInfoControl3
            // 
            licenseInfoControl3.AutoSize = true;
            licenseInfoControl3.Dock = DockStyle.Fill;
            licenseInfoControl3.Font = new Font("Segoe UI", 8.25F);
            licenseInfoControl3.Location = new Point(3, 18);
            licenseInfoControl3.Name = "licenseInfoControl3";
            licenseInfoControl3.Size = new Size(568, 177);
            licenseInfoControl3.TabIndex = 0;
            // 
            // licenseInfoControl4
            // 
            licenseInfoControl4.AutoSize = true;
            licenseInfoControl4.BackColor = SystemColors.ControlLightLight;
            licenseInfoControl4.BorderStyle = BorderStyle.FixedSingle;
            licenseInfoControl4.Dock = DockStyle.Fill;
            licenseInfoControl4.Font = new Font("Segoe UI", 8.25F);
            licenseInfoControl4.Location = new Point(3, 29);
            licenseInfoControl4.Name = "licenseInfoControl4";
            licenseInfoControl4.Size = new Size(574, 232);
            licenseInfoControl4.TabIndex = 0;
            // 
            // licenseInfoControl5
            // 
            licenseInfoControl5.AutoSize = true;
            licenseInfoControl5.Dock = DockStyle.Fill;
            licenseInfoControl5.Font = new Font("Segoe UI", 8.25F);
            licenseInfoControl5.Location = new Point(3, 18);
            licenseInfoControl5.Name = "licenseInfoControl5";
            licenseInfoControl5.Size = new Size(562, 85);
            licenseInfoControl5.TabIndex = 0;
            // 
            // LicenseWizardForm
            // 
            AcceptButton = buttonFinish;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = buttonCancel;
            ClientSize = new Size(592, 488);
            Controls.Add(tableLayoutPanelDialog);
            Font = new Font("Segoe UI", 8.25F);
            MinimumSize = new Size(16, 48);
            Name = "LicenseWizardForm";
            Text = "License installation";
            Shown += new EventHandler(LicenseWizardForm_Shown);
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            wizardPages.ResumeLayout(false);
            tabPageInstallMethod.ResumeLayout(false);
            tabPageInstallMethod.PerformLayout();
            tableLayoutPanelInstallMethod.ResumeLayout(false);
            tableLayoutPanelInstallMethod.PerformLayout();
            tableLayoutPanelInstallMethodContent.ResumeLayout(false);
            tableLayoutPanelInstallMethodContent.PerformLayout();
            tabPageShortCustomerData.ResumeLayout(false);
            tabPageShortCustomerData.PerformLayout();
            tableLayoutPanelShortCustomerData.ResumeLayout(false);
            tableLayoutPanelShortCustomerData.PerformLayout();
            tableLayoutPanelShortCustomerDataContent.ResumeLayout(false);
            tableLayoutPanelShortCustomerDataContent.PerformLayout();
            tabPageInstalledLicenses.ResumeLayout(false);
            tableLayoutPanelInstalledLicenses.ResumeLayout(false);
            tableLayoutPanelInstalledLicenses.PerformLayout();
            tableLayoutPanelInstalledLicensesContent.ResumeLayout(false);
            tableLayoutPanelInstalledLicensesContent.PerformLayout();
            groupBoxLicenseInformation2.ResumeLayout(false);
            groupBoxLicenseInformation2.PerformLayout();
            tabPageActivationKey.ResumeLayout(false);
            tabPageActivationKey.PerformLayout();
            tableLayoutPanelActivationKey.ResumeLayout(false);
            tableLayoutPanelActivationKey.PerformLayout();
            tableLayoutPanelActivationKeyContent.ResumeLayout(false);
            tableLayoutPanelActivationKeyContent.PerformLayout();
            tabPageCaptureInterfaces.ResumeLayout(false);
            tabPageCaptureInterfaces.PerformLayout();
            tableLayoutPanelCaptureInterfaces.ResumeLayout(false);
            tableLayoutPanelCaptureInterfaces.PerformLayout();
            tableLayoutPanelCaptureInterfacesContent.ResumeLayout(false);
            tableLayoutPanelCaptureInterfacesContent.PerformLayout();
            groupBoxLicenseInformation1.ResumeLayout(false);
            groupBoxLicenseInformation1.PerformLayout();
            tabPageLicenseFile.ResumeLayout(false);
            tabPageLicenseFile.PerformLayout();
            tableLayoutPanelLicenseFile.ResumeLayout(false);
            tableLayoutPanelLicenseFile.PerformLayout();
            tableLayoutPanelLicenseFileContent.ResumeLayout(false);
            tableLayoutPanelLicenseFileContent.PerformLayout();
            groupBoxLicenseInformation.ResumeLayout(false);
            groupBoxLicenseInformation.PerformLayout();
            groupBoxFileLocation.ResumeLayout(false);
            groupBoxFileLocation.PerformLayout();
            tableLayoutPanelFileLocation.ResumeLayout(false);
            tableLayoutPanelFileLocation.PerformLayout();
            tabPageCustomerData.ResumeLayout(false);
            tabPageCustomerData.PerformLayout();
            tableLayoutPanelCustomerData.ResumeLayout(false);
            tableLayoutPanelCustomerData.PerformLayout();
            tableLayoutPanelContactData.ResumeLayout(false);
            tableLayoutPanelContactData.PerformLayout();
            tabPageCheck.ResumeLayout(false);
            tabPageCheck.PerformLayout();
            tableLayoutPanelCheck.ResumeLayout(false);
            tableLayoutPanelCheck.PerformLayout();
            tableLayoutPanelCheckContent.ResumeLayout(false);
            tableLayoutPanelCheckContent.PerformLayout();
            tabPageTestLicenses.ResumeLayout(false);
            tableLayoutPanelTestLicenses.ResumeLayout(false);
            tableLayoutPanelTestLicenses.PerformLayout();
            tableLayoutPanelTestLicensesContent.ResumeLayout(false);
            tableLayoutPanelTestLicensesContent.PerformLayout();
            groupBoxLicenseInformation4.ResumeLayout(false);
            groupBoxLicenseInformation4.PerformLayout();
            groupBoxTestLicenses.ResumeLayout(false);
            tableLayoutPanelButtons.ResumeLayout(false);
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
