using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
	partial class GroupSettingsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonCancel = new ThemedButton();
			this.buttonOK = new ThemedButton();
			this.textBoxName = new TextBox();
			this.labelName = new Label();
			this.tableLayoutPanelDialog = new TableLayoutPanel();
			this.pictureBoxLine2 = new ThemedPictureBox();
			this.tabControl = new ThemedTabControl();
			this.tabPageCommon = new ThemedTabPage();
			this.tableLayoutPanelCommon = new TableLayoutPanel();
			this.groupBoxCommonSettings = new ThemedGroupBox();
			this.tableLayoutPanelCommonSettings = new TableLayoutPanel();
			this.groupBoxCommonPermissions = new ThemedGroupBox();
			this.tableLayoutPanelCommonPermissions = new TableLayoutPanel();
			this.checkBoxEditPhoneBook = new ThemedCheckBox();
			this.checkBoxConfigureService = new ThemedCheckBox();
			this.checkBoxChangeLocalUserPassword = new ThemedCheckBox();
			this.tabPageCallBrowser = new ThemedTabPage();
			this.tableLayoutPanelCallBrowser = new TableLayoutPanel();
			this.groupBoxCallBrowserPermissions = new ThemedGroupBox();
			this.tableLayoutPanelCallBrowserPermissions = new TableLayoutPanel();
			this.checkBoxEditCBFilters = new ThemedCheckBox();
			this.checkBoxExportList = new ThemedCheckBox();
			this.checkBoxConfigureColumns = new ThemedCheckBox();
			this.checkBoxExternalAudioPlayer = new ThemedCheckBox();
			this.checkBoxEditRecordings = new ThemedCheckBox();
			this.checkBoxDeleteRecordings = new ThemedCheckBox();
			this.checkBoxEmailRecordings = new ThemedCheckBox();
			this.checkBoxSaveRecordings = new ThemedCheckBox();
			this.checkBoxPlayRecordings = new ThemedCheckBox();
			this.checkBoxListRecordings = new ThemedCheckBox();
			this.groupBoxCallBrowserView = new ThemedGroupBox();
			this.tableLayoutPanelCallBrowserView = new TableLayoutPanel();
			this.buttonDisplayFilter = new ThemedButton();
			this.buttonColumns = new ThemedButton();
			this.tableLayoutPanelDatabase = new TableLayoutPanel();
			this.buttonRemoveDatabase = new ThemedButton();
			this.comboBoxDatabases = new ThemedComboBox();
			this.labelDatabase = new Label();
			this.buttonAddDatabase = new ThemedButton();
			this.tabPageLiveMonitor = new ThemedTabPage();
			this.tableLayoutPanelLiveMonitor = new TableLayoutPanel();
			this.groupBoxUserProvidedInfo = new ThemedGroupBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.labelAdditionalFieldEnabled = new Label();
			this.labelFieldName = new Label();
			this.textBoxFieldName = new TextBox();
			this.checkBoxAdditionalFieldEnabled = new ThemedCheckBox();
			this.groupBoxFilter = new ThemedGroupBox();
			this.tableLayoutPanelLiveMonitorFilter = new TableLayoutPanel();
			this.pictureBoxHelpNumber = new ThemedPictureBox();
			this.labelLocalParty = new Label();
			this.labelRemoteParty = new Label();
			this.labelCallDirection = new Label();
			this.textBoxRemoteParty = new TextBox();
			this.textBoxLocalParty = new TextBox();
			this.comboBoxCallDirection = new ThemedComboBox();
			this.groupBoxLocalPartySources = new ThemedGroupBox();
			this.tableLayoutPanelLocalPartySources = new TableLayoutPanel();
			this.checkBoxCurrentLine = new ThemedCheckBox();
			this.checkBoxFirstLine = new ThemedCheckBox();
			this.checkBoxFirstExtension = new ThemedCheckBox();
			this.checkBoxCurrentExtension = new ThemedCheckBox();
			this.checkBoxPartyNumber = new ThemedCheckBox();
			this.groupBoxLiveMonitorPermissions = new ThemedGroupBox();
			this.tableLayoutPanelLiveMonitorPermissions = new TableLayoutPanel();
			this.checkBoxEditLVFilters = new ThemedCheckBox();
			this.checkBoxProvideAdditionalCallInfo = new ThemedCheckBox();
			this.checkBoxMuteRecording = new ThemedCheckBox();
			this.checkBoxManualRecordingControl = new ThemedCheckBox();
			this.checkBoxDescreteListening = new ThemedCheckBox();
			this.checkBoxClientSideRecording = new ThemedCheckBox();
			this.checkBoxShowCallStates = new ThemedCheckBox();
			this.pictureBoxLine = new ThemedPictureBox();
			this.tableLayoutPanelOkCancel = new TableLayoutPanel();
			this.tableLayoutPanelTitle = new TableLayoutPanel();
			this.labelTitle = new Label();
			this.pictureBoxIcon = new ThemedPictureBox();
			this.errorProvider = new ErrorProvider(this.components);
			this.toolTipPlaceholder = new ToolTip(this.components);
			this.tableLayoutPanelDialog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageCommon.SuspendLayout();
			this.tableLayoutPanelCommon.SuspendLayout();
			this.groupBoxCommonSettings.SuspendLayout();
			this.tableLayoutPanelCommonSettings.SuspendLayout();
			this.groupBoxCommonPermissions.SuspendLayout();
			this.tableLayoutPanelCommonPermissions.SuspendLayout();
			this.tabPageCallBrowser.SuspendLayout();
			this.tableLayoutPanelCallBrowser.SuspendLayout();
			this.groupBoxCallBrowserPermissions.SuspendLayout();
			this.tableLayoutPanelCallBrowserPermissions.SuspendLayout();
			this.groupBoxCallBrowserView.SuspendLayout();
			this.tableLayoutPanelCallBrowserView.SuspendLayout();
			this.tableLayoutPanelDatabase.SuspendLayout();
			this.tabPageLiveMonitor.SuspendLayout();
			this.tableLayoutPanelLiveMonitor.SuspendLayout();
			this.groupBoxUserProvidedInfo.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBoxFilter.SuspendLayout();
			this.tableLayoutPanelLiveMonitorFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpNumber)).BeginInit();
			this.groupBoxLocalPartySources.SuspendLayout();
			this.tableLayoutPanelLocalPartySources.SuspendLayout();
			this.groupBoxLiveMonitorPermissions.SuspendLayout();
			this.tableLayoutPanelLiveMonitorPermissions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.tableLayoutPanelTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Font = new Font("Segoe UI", 8.25F);
			this.buttonCancel.Image = null;
			this.buttonCancel.Location = new Point(416, 12);
			this.buttonCancel.MinimumSize = new Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(90, 27);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.AutoSize = true;
			this.buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Font = new Font("Segoe UI", 8.25F);
			this.buttonOK.Image = null;
			this.buttonOK.Location = new Point(320, 12);
			this.buttonOK.MinimumSize = new Size(90, 27);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(90, 27);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Dock = DockStyle.Fill;
			this.textBoxName.Font = new Font("Segoe UI", 8.25F);
			this.textBoxName.Location = new Point(45, 3);
			this.textBoxName.Margin = new Padding(3, 3, 18, 3);
			this.textBoxName.MaxLength = 50;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(447, 22);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxLoginName_TextChanged);
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Dock = DockStyle.Fill;
			this.labelName.Font = new Font("Segoe UI", 8.25F);
			this.labelName.Location = new Point(3, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new Size(36, 28);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			this.labelName.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine2, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tabControl, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 4);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTitle, 0, 0);
			this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
			this.tableLayoutPanelDialog.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelDialog.Location = new Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.RowCount = 5;
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelDialog.Size = new Size(521, 475);
			this.tableLayoutPanelDialog.TabIndex = 0;
			// 
			// pictureBoxLine2
			// 
			this.pictureBoxLine2.BackColor = SystemColors.ControlDark;
			this.pictureBoxLine2.Dock = DockStyle.Fill;
			this.pictureBoxLine2.Font = new Font("Segoe UI", 8.25F);
			this.pictureBoxLine2.Image = null;
			this.pictureBoxLine2.Location = new Point(0, 60);
			this.pictureBoxLine2.Margin = new Padding(0);
			this.pictureBoxLine2.MaximumSize = new Size(0, 1);
			this.pictureBoxLine2.Name = "pictureBoxLine2";
			this.pictureBoxLine2.Size = new Size(535, 1);
			this.pictureBoxLine2.TabIndex = 10;
			this.pictureBoxLine2.TabStop = false;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageCommon);
			this.tabControl.Controls.Add(this.tabPageCallBrowser);
			this.tabControl.Controls.Add(this.tabPageLiveMonitor);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(3, 64);
			this.tabControl.Name = "tabControl";
			this.tabControl.RendererName = null;
			this.tabControl.SelectedIndex = 0;
			this.tabControl.ShowTabAdder = false;
			this.tabControl.ShowTabCloser = false;
			this.tabControl.Size = new Size(529, 350);
			this.tabControl.TabAdderTooltipText = null;
			this.tabControl.TabAdderTooltipTitle = null;
			this.tabControl.TabCloserTooltipText = null;
			this.tabControl.TabCloserTooltipTitle = null;
			this.tabControl.TabIndex = 0;
			// 
			// tabPageCommon
			// 
			this.tabPageCommon.AutoSize = true;
			this.tabPageCommon.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tabPageCommon.Controls.Add(this.tableLayoutPanelCommon);
			this.tabPageCommon.Font = new Font("Segoe UI", 8.25F);
			this.tabPageCommon.Name = "tabPageCommon";
			this.tabPageCommon.Text = "Common";
			this.tabPageCommon.ToolTipText = "themedTabPage1";
			// 
			// tableLayoutPanelCommon
			// 
			this.tableLayoutPanelCommon.AutoSize = true;
			this.tableLayoutPanelCommon.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCommon.ColumnCount = 1;
			this.tableLayoutPanelCommon.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCommon.Controls.Add(this.groupBoxCommonSettings, 0, 0);
			this.tableLayoutPanelCommon.Controls.Add(this.groupBoxCommonPermissions, 0, 1);
			this.tableLayoutPanelCommon.Dock = DockStyle.Fill;
			this.tableLayoutPanelCommon.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCommon.Location = new Point(0, 0);
			this.tableLayoutPanelCommon.Name = "tableLayoutPanelCommon";
			this.tableLayoutPanelCommon.Padding = new Padding(6);
			this.tableLayoutPanelCommon.RowCount = 2;
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommon.Size = new Size(519, 318);
			this.tableLayoutPanelCommon.TabIndex = 0;
			// 
			// groupBoxCommonSettings
			// 
			this.groupBoxCommonSettings.AutoSize = true;
			this.groupBoxCommonSettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxCommonSettings.Controls.Add(this.tableLayoutPanelCommonSettings);
			this.groupBoxCommonSettings.Dock = DockStyle.Fill;
			this.groupBoxCommonSettings.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxCommonSettings.Location = new Point(9, 9);
			this.groupBoxCommonSettings.Name = "groupBoxCommonSettings";
			this.groupBoxCommonSettings.Size = new Size(516, 49);
			this.groupBoxCommonSettings.TabIndex = 3;
			this.groupBoxCommonSettings.TabStop = false;
			this.groupBoxCommonSettings.Text = "Parameters";
			// 
			// tableLayoutPanelCommonSettings
			// 
			this.tableLayoutPanelCommonSettings.AutoSize = true;
			this.tableLayoutPanelCommonSettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCommonSettings.ColumnCount = 2;
			this.tableLayoutPanelCommonSettings.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCommonSettings.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCommonSettings.Controls.Add(this.labelName, 0, 0);
			this.tableLayoutPanelCommonSettings.Controls.Add(this.textBoxName, 1, 0);
			this.tableLayoutPanelCommonSettings.Dock = DockStyle.Fill;
			this.tableLayoutPanelCommonSettings.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCommonSettings.Location = new Point(3, 18);
			this.tableLayoutPanelCommonSettings.Name = "tableLayoutPanelCommonSettings";
			this.tableLayoutPanelCommonSettings.RowCount = 1;
			this.tableLayoutPanelCommonSettings.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommonSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCommonSettings.Size = new Size(510, 28);
			this.tableLayoutPanelCommonSettings.TabIndex = 0;
			// 
			// groupBoxCommonPermissions
			// 
			this.groupBoxCommonPermissions.AutoSize = true;
			this.groupBoxCommonPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxCommonPermissions.Controls.Add(this.tableLayoutPanelCommonPermissions);
			this.groupBoxCommonPermissions.Dock = DockStyle.Fill;
			this.groupBoxCommonPermissions.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxCommonPermissions.Location = new Point(9, 64);
			this.groupBoxCommonPermissions.Name = "groupBoxCommonPermissions";
			this.groupBoxCommonPermissions.Size = new Size(516, 245);
			this.groupBoxCommonPermissions.TabIndex = 2;
			this.groupBoxCommonPermissions.TabStop = false;
			this.groupBoxCommonPermissions.Text = "Permissions";
			// 
			// tableLayoutPanelCommonPermissions
			// 
			this.tableLayoutPanelCommonPermissions.AutoSize = true;
			this.tableLayoutPanelCommonPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCommonPermissions.ColumnCount = 1;
			this.tableLayoutPanelCommonPermissions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCommonPermissions.Controls.Add(this.checkBoxEditPhoneBook, 0, 2);
			this.tableLayoutPanelCommonPermissions.Controls.Add(this.checkBoxConfigureService, 0, 0);
			this.tableLayoutPanelCommonPermissions.Controls.Add(this.checkBoxChangeLocalUserPassword, 0, 1);
			this.tableLayoutPanelCommonPermissions.Dock = DockStyle.Fill;
			this.tableLayoutPanelCommonPermissions.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCommonPermissions.Location = new Point(3, 18);
			this.tableLayoutPanelCommonPermissions.Name = "tableLayoutPanelCommonPermissions";
			this.tableLayoutPanelCommonPermissions.RowCount = 4;
			this.tableLayoutPanelCommonPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommonPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommonPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCommonPermissions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelCommonPermissions.Size = new Size(510, 224);
			this.tableLayoutPanelCommonPermissions.TabIndex = 0;
			// 
			// checkBoxEditPhoneBook
			// 
			this.checkBoxEditPhoneBook.AutoSize = true;
			this.checkBoxEditPhoneBook.Dock = DockStyle.Fill;
			this.checkBoxEditPhoneBook.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxEditPhoneBook.Image = null;
			this.checkBoxEditPhoneBook.ImageSize = new Size(0, 0);
			this.checkBoxEditPhoneBook.Location = new Point(3, 49);
			this.checkBoxEditPhoneBook.Name = "checkBoxEditPhoneBook";
			this.checkBoxEditPhoneBook.Size = new Size(504, 17);
			this.checkBoxEditPhoneBook.TabIndex = 18;
			this.checkBoxEditPhoneBook.Text = "Can edit phonebook";
			this.checkBoxEditPhoneBook.UseVisualStyleBackColor = true;
			// 
			// checkBoxConfigureService
			// 
			this.checkBoxConfigureService.AutoSize = true;
			this.checkBoxConfigureService.Checked = true;
			this.checkBoxConfigureService.CheckState = CheckState.Checked;
			this.checkBoxConfigureService.Dock = DockStyle.Fill;
			this.checkBoxConfigureService.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxConfigureService.Image = null;
			this.checkBoxConfigureService.ImageSize = new Size(0, 0);
			this.checkBoxConfigureService.Location = new Point(3, 3);
			this.checkBoxConfigureService.Name = "checkBoxConfigureService";
			this.checkBoxConfigureService.Size = new Size(504, 17);
			this.checkBoxConfigureService.TabIndex = 14;
			this.checkBoxConfigureService.Text = "Can administrate recording service";
			this.checkBoxConfigureService.UseVisualStyleBackColor = true;
			// 
			// checkBoxChangeLocalUserPassword
			// 
			this.checkBoxChangeLocalUserPassword.AutoSize = true;
			this.checkBoxChangeLocalUserPassword.Dock = DockStyle.Fill;
			this.checkBoxChangeLocalUserPassword.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxChangeLocalUserPassword.Image = null;
			this.checkBoxChangeLocalUserPassword.ImageSize = new Size(0, 0);
			this.checkBoxChangeLocalUserPassword.Location = new Point(3, 26);
			this.checkBoxChangeLocalUserPassword.Name = "checkBoxChangeLocalUserPassword";
			this.checkBoxChangeLocalUserPassword.Size = new Size(504, 17);
			this.checkBoxChangeLocalUserPassword.TabIndex = 17;
			this.checkBoxChangeLocalUserPassword.Text = "Local user can change password";
			this.checkBoxChangeLocalUserPassword.UseVisualStyleBackColor = true;
			// 
			// tabPageCallBrowser
			// 
			this.tabPageCallBrowser.AutoSize = true;
			this.tabPageCallBrowser.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tabPageCallBrowser.Controls.Add(this.tableLayoutPanelCallBrowser);
			this.tabPageCallBrowser.Font = new Font("Segoe UI", 8.25F);
			this.tabPageCallBrowser.Name = "tabPageCallBrowser";
			this.tabPageCallBrowser.Text = "Call Browser";
			this.tabPageCallBrowser.ToolTipText = "themedTabPage1";
			// 
			// tableLayoutPanelCallBrowser
			// 
			this.tableLayoutPanelCallBrowser.AutoSize = true;
			this.tableLayoutPanelCallBrowser.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCallBrowser.ColumnCount = 2;
			this.tableLayoutPanelCallBrowser.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelCallBrowser.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelCallBrowser.Controls.Add(this.groupBoxCallBrowserPermissions, 0, 1);
			this.tableLayoutPanelCallBrowser.Controls.Add(this.groupBoxCallBrowserView, 1, 1);
			this.tableLayoutPanelCallBrowser.Controls.Add(this.tableLayoutPanelDatabase, 0, 0);
			this.tableLayoutPanelCallBrowser.Dock = DockStyle.Fill;
			this.tableLayoutPanelCallBrowser.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCallBrowser.Location = new Point(0, 0);
			this.tableLayoutPanelCallBrowser.Name = "tableLayoutPanelCallBrowser";
			this.tableLayoutPanelCallBrowser.Padding = new Padding(6);
			this.tableLayoutPanelCallBrowser.RowCount = 2;
			this.tableLayoutPanelCallBrowser.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowser.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowser.Size = new Size(519, 318);
			this.tableLayoutPanelCallBrowser.TabIndex = 0;
			// 
			// groupBoxCallBrowserPermissions
			// 
			this.groupBoxCallBrowserPermissions.AutoSize = true;
			this.groupBoxCallBrowserPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxCallBrowserPermissions.Controls.Add(this.tableLayoutPanelCallBrowserPermissions);
			this.groupBoxCallBrowserPermissions.Dock = DockStyle.Fill;
			this.groupBoxCallBrowserPermissions.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxCallBrowserPermissions.Location = new Point(9, 48);
			this.groupBoxCallBrowserPermissions.Name = "groupBoxCallBrowserPermissions";
			this.groupBoxCallBrowserPermissions.Size = new Size(247, 271);
			this.groupBoxCallBrowserPermissions.TabIndex = 0;
			this.groupBoxCallBrowserPermissions.TabStop = false;
			this.groupBoxCallBrowserPermissions.Text = "Permissions";
			// 
			// tableLayoutPanelCallBrowserPermissions
			// 
			this.tableLayoutPanelCallBrowserPermissions.AutoSize = true;
			this.tableLayoutPanelCallBrowserPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCallBrowserPermissions.ColumnCount = 1;
			this.tableLayoutPanelCallBrowserPermissions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxEditCBFilters, 0, 9);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxExportList, 0, 6);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxConfigureColumns, 0, 8);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxExternalAudioPlayer, 0, 7);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxEditRecordings, 0, 5);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxDeleteRecordings, 0, 4);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxEmailRecordings, 0, 3);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxSaveRecordings, 0, 2);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxPlayRecordings, 0, 1);
			this.tableLayoutPanelCallBrowserPermissions.Controls.Add(this.checkBoxListRecordings, 0, 0);
			this.tableLayoutPanelCallBrowserPermissions.Dock = DockStyle.Fill;
			this.tableLayoutPanelCallBrowserPermissions.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCallBrowserPermissions.Location = new Point(3, 18);
			this.tableLayoutPanelCallBrowserPermissions.Name = "tableLayoutPanelCallBrowserPermissions";
			this.tableLayoutPanelCallBrowserPermissions.RowCount = 11;
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserPermissions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelCallBrowserPermissions.Size = new Size(241, 250);
			this.tableLayoutPanelCallBrowserPermissions.TabIndex = 0;
			// 
			// checkBoxEditCBFilters
			// 
			this.checkBoxEditCBFilters.AutoSize = true;
			this.checkBoxEditCBFilters.Dock = DockStyle.Fill;
			this.checkBoxEditCBFilters.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxEditCBFilters.Image = null;
			this.checkBoxEditCBFilters.ImageSize = new Size(0, 0);
			this.checkBoxEditCBFilters.Location = new Point(3, 210);
			this.checkBoxEditCBFilters.Name = "checkBoxEditCBFilters";
			this.checkBoxEditCBFilters.Size = new Size(235, 17);
			this.checkBoxEditCBFilters.TabIndex = 9;
			this.checkBoxEditCBFilters.Text = "Edit Filters";
			this.checkBoxEditCBFilters.UseVisualStyleBackColor = true;
			// 
			// checkBoxExportList
			// 
			this.checkBoxExportList.AutoSize = true;
			this.checkBoxExportList.Dock = DockStyle.Fill;
			this.checkBoxExportList.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxExportList.Image = null;
			this.checkBoxExportList.ImageSize = new Size(0, 0);
			this.checkBoxExportList.Location = new Point(3, 141);
			this.checkBoxExportList.Name = "checkBoxExportList";
			this.checkBoxExportList.Size = new Size(235, 17);
			this.checkBoxExportList.TabIndex = 8;
			this.checkBoxExportList.Text = "Export recordings list";
			this.checkBoxExportList.UseVisualStyleBackColor = true;
			// 
			// checkBoxConfigureColumns
			// 
			this.checkBoxConfigureColumns.AutoSize = true;
			this.checkBoxConfigureColumns.Dock = DockStyle.Fill;
			this.checkBoxConfigureColumns.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxConfigureColumns.Image = null;
			this.checkBoxConfigureColumns.ImageSize = new Size(0, 0);
			this.checkBoxConfigureColumns.Location = new Point(3, 187);
			this.checkBoxConfigureColumns.Name = "checkBoxConfigureColumns";
			this.checkBoxConfigureColumns.Size = new Size(235, 17);
			this.checkBoxConfigureColumns.TabIndex = 7;
			this.checkBoxConfigureColumns.Text = "Configure columns";
			this.checkBoxConfigureColumns.UseVisualStyleBackColor = true;
			this.checkBoxConfigureColumns.CheckedChanged += new System.EventHandler(this.checkBoxConfigureColumns_CheckedChanged);
			// 
			// checkBoxExternalAudioPlayer
			// 
			this.checkBoxExternalAudioPlayer.AutoSize = true;
			this.checkBoxExternalAudioPlayer.Dock = DockStyle.Fill;
			this.checkBoxExternalAudioPlayer.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxExternalAudioPlayer.Image = null;
			this.checkBoxExternalAudioPlayer.ImageSize = new Size(0, 0);
			this.checkBoxExternalAudioPlayer.Location = new Point(3, 164);
			this.checkBoxExternalAudioPlayer.Name = "checkBoxExternalAudioPlayer";
			this.checkBoxExternalAudioPlayer.Size = new Size(235, 17);
			this.checkBoxExternalAudioPlayer.TabIndex = 6;
			this.checkBoxExternalAudioPlayer.Text = "Use external audio player";
			this.checkBoxExternalAudioPlayer.UseVisualStyleBackColor = true;
			// 
			// checkBoxEditRecordings
			// 
			this.checkBoxEditRecordings.AutoSize = true;
			this.checkBoxEditRecordings.Dock = DockStyle.Fill;
			this.checkBoxEditRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxEditRecordings.Image = null;
			this.checkBoxEditRecordings.ImageSize = new Size(0, 0);
			this.checkBoxEditRecordings.Location = new Point(3, 118);
			this.checkBoxEditRecordings.Name = "checkBoxEditRecordings";
			this.checkBoxEditRecordings.Size = new Size(235, 17);
			this.checkBoxEditRecordings.TabIndex = 5;
			this.checkBoxEditRecordings.Text = "Edit comments and caller/called names";
			this.checkBoxEditRecordings.UseVisualStyleBackColor = true;
			// 
			// checkBoxDeleteRecordings
			// 
			this.checkBoxDeleteRecordings.AutoSize = true;
			this.checkBoxDeleteRecordings.Dock = DockStyle.Fill;
			this.checkBoxDeleteRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxDeleteRecordings.Image = null;
			this.checkBoxDeleteRecordings.ImageSize = new Size(0, 0);
			this.checkBoxDeleteRecordings.Location = new Point(3, 95);
			this.checkBoxDeleteRecordings.Name = "checkBoxDeleteRecordings";
			this.checkBoxDeleteRecordings.Size = new Size(235, 17);
			this.checkBoxDeleteRecordings.TabIndex = 4;
			this.checkBoxDeleteRecordings.Text = "Delete recordings";
			this.checkBoxDeleteRecordings.UseVisualStyleBackColor = true;
			// 
			// checkBoxEmailRecordings
			// 
			this.checkBoxEmailRecordings.AutoSize = true;
			this.checkBoxEmailRecordings.Dock = DockStyle.Fill;
			this.checkBoxEmailRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxEmailRecordings.Image = null;
			this.checkBoxEmailRecordings.ImageSize = new Size(0, 0);
			this.checkBoxEmailRecordings.Location = new Point(3, 72);
			this.checkBoxEmailRecordings.Name = "checkBoxEmailRecordings";
			this.checkBoxEmailRecordings.Size = new Size(235, 17);
			this.checkBoxEmailRecordings.TabIndex = 3;
			this.checkBoxEmailRecordings.Text = "Send recordings as e-mail";
			this.checkBoxEmailRecordings.UseVisualStyleBackColor = true;
			// 
			// checkBoxSaveRecordings
			// 
			this.checkBoxSaveRecordings.AutoSize = true;
			this.checkBoxSaveRecordings.Dock = DockStyle.Fill;
			this.checkBoxSaveRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxSaveRecordings.Image = null;
			this.checkBoxSaveRecordings.ImageSize = new Size(0, 0);
			this.checkBoxSaveRecordings.Location = new Point(3, 49);
			this.checkBoxSaveRecordings.Name = "checkBoxSaveRecordings";
			this.checkBoxSaveRecordings.Size = new Size(235, 17);
			this.checkBoxSaveRecordings.TabIndex = 2;
			this.checkBoxSaveRecordings.Text = "Save recordings to file";
			this.checkBoxSaveRecordings.UseVisualStyleBackColor = true;
			// 
			// checkBoxPlayRecordings
			// 
			this.checkBoxPlayRecordings.AutoSize = true;
			this.checkBoxPlayRecordings.Dock = DockStyle.Fill;
			this.checkBoxPlayRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxPlayRecordings.Image = null;
			this.checkBoxPlayRecordings.ImageSize = new Size(0, 0);
			this.checkBoxPlayRecordings.Location = new Point(3, 26);
			this.checkBoxPlayRecordings.Name = "checkBoxPlayRecordings";
			this.checkBoxPlayRecordings.Size = new Size(235, 17);
			this.checkBoxPlayRecordings.TabIndex = 1;
			this.checkBoxPlayRecordings.Text = "Play recordings";
			this.checkBoxPlayRecordings.UseVisualStyleBackColor = true;
			// 
			// checkBoxListRecordings
			// 
			this.checkBoxListRecordings.AutoSize = true;
			this.checkBoxListRecordings.Dock = DockStyle.Fill;
			this.checkBoxListRecordings.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxListRecordings.Image = null;
			this.checkBoxListRecordings.ImageSize = new Size(0, 0);
			this.checkBoxListRecordings.Location = new Point(3, 3);
			this.checkBoxListRecordings.Name = "checkBoxListRecordings";
			this.checkBoxListRecordings.Size = new Size(235, 17);
			this.checkBoxListRecordings.TabIndex = 0;
			this.checkBoxListRecordings.Text = "Can use Call Browser";
			this.checkBoxListRecordings.UseVisualStyleBackColor = true;
			this.checkBoxListRecordings.CheckedChanged += new System.EventHandler(this.checkBoxListRecordings_CheckedChanged);
			// 
			// groupBoxCallBrowserView
			// 
			this.groupBoxCallBrowserView.AutoSize = true;
			this.groupBoxCallBrowserView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxCallBrowserView.Controls.Add(this.tableLayoutPanelCallBrowserView);
			this.groupBoxCallBrowserView.Dock = DockStyle.Fill;
			this.groupBoxCallBrowserView.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxCallBrowserView.Location = new Point(262, 48);
			this.groupBoxCallBrowserView.Name = "groupBoxCallBrowserView";
			this.groupBoxCallBrowserView.Size = new Size(248, 271);
			this.groupBoxCallBrowserView.TabIndex = 3;
			this.groupBoxCallBrowserView.TabStop = false;
			this.groupBoxCallBrowserView.Text = "View";
			// 
			// tableLayoutPanelCallBrowserView
			// 
			this.tableLayoutPanelCallBrowserView.AutoSize = true;
			this.tableLayoutPanelCallBrowserView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelCallBrowserView.ColumnCount = 3;
			this.tableLayoutPanelCallBrowserView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelCallBrowserView.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelCallBrowserView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelCallBrowserView.Controls.Add(this.buttonDisplayFilter, 1, 0);
			this.tableLayoutPanelCallBrowserView.Controls.Add(this.buttonColumns, 1, 1);
			this.tableLayoutPanelCallBrowserView.Dock = DockStyle.Fill;
			this.tableLayoutPanelCallBrowserView.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelCallBrowserView.Location = new Point(3, 18);
			this.tableLayoutPanelCallBrowserView.Name = "tableLayoutPanelCallBrowserView";
			this.tableLayoutPanelCallBrowserView.RowCount = 3;
			this.tableLayoutPanelCallBrowserView.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserView.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelCallBrowserView.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelCallBrowserView.Size = new Size(242, 250);
			this.tableLayoutPanelCallBrowserView.TabIndex = 9;
			// 
			// buttonDisplayFilter
			// 
			this.buttonDisplayFilter.AutoSize = true;
			this.buttonDisplayFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonDisplayFilter.Dock = DockStyle.Fill;
			this.buttonDisplayFilter.Font = new Font("Segoe UI", 8.25F);
			this.buttonDisplayFilter.Image = null;
			this.buttonDisplayFilter.Location = new Point(53, 3);
			this.buttonDisplayFilter.MinimumSize = new Size(90, 27);
			this.buttonDisplayFilter.Name = "buttonDisplayFilter";
			this.buttonDisplayFilter.Size = new Size(135, 27);
			this.buttonDisplayFilter.TabIndex = 2;
			this.buttonDisplayFilter.Text = "Configure display filter";
			this.buttonDisplayFilter.UseVisualStyleBackColor = true;
			this.buttonDisplayFilter.Click += new System.EventHandler(this.buttonDisplayFilter_Click);
			// 
			// buttonColumns
			// 
			this.buttonColumns.AutoSize = true;
			this.buttonColumns.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonColumns.Dock = DockStyle.Fill;
			this.buttonColumns.Font = new Font("Segoe UI", 8.25F);
			this.buttonColumns.Image = null;
			this.buttonColumns.Location = new Point(53, 36);
			this.buttonColumns.MinimumSize = new Size(90, 27);
			this.buttonColumns.Name = "buttonColumns";
			this.buttonColumns.Size = new Size(135, 27);
			this.buttonColumns.TabIndex = 1;
			this.buttonColumns.Text = "Configure columns";
			this.buttonColumns.UseVisualStyleBackColor = true;
			this.buttonColumns.Click += new System.EventHandler(this.buttonColumns_Click);
			// 
			// tableLayoutPanelDatabase
			// 
			this.tableLayoutPanelDatabase.AutoSize = true;
			this.tableLayoutPanelDatabase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDatabase.ColumnCount = 4;
			this.tableLayoutPanelCallBrowser.SetColumnSpan(this.tableLayoutPanelDatabase, 2);
			this.tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDatabase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelDatabase.Controls.Add(this.buttonRemoveDatabase, 3, 0);
			this.tableLayoutPanelDatabase.Controls.Add(this.comboBoxDatabases, 1, 0);
			this.tableLayoutPanelDatabase.Controls.Add(this.labelDatabase, 0, 0);
			this.tableLayoutPanelDatabase.Controls.Add(this.buttonAddDatabase, 2, 0);
			this.tableLayoutPanelDatabase.Dock = DockStyle.Fill;
			this.tableLayoutPanelDatabase.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelDatabase.Location = new Point(9, 9);
			this.tableLayoutPanelDatabase.Name = "tableLayoutPanelDatabase";
			this.tableLayoutPanelDatabase.RowCount = 1;
			this.tableLayoutPanelDatabase.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDatabase.Size = new Size(501, 33);
			this.tableLayoutPanelDatabase.TabIndex = 4;
			// 
			// buttonRemoveDatabase
			// 
			this.buttonRemoveDatabase.AutoSize = true;
			this.buttonRemoveDatabase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonRemoveDatabase.Dock = DockStyle.Fill;
			this.buttonRemoveDatabase.Font = new Font("Segoe UI", 8.25F);
			this.buttonRemoveDatabase.Image = null;
			this.buttonRemoveDatabase.Location = new Point(471, 3);
			this.buttonRemoveDatabase.MinimumSize = new Size(27, 27);
			this.buttonRemoveDatabase.Name = "buttonRemoveDatabase";
			this.buttonRemoveDatabase.Size = new Size(27, 27);
			this.buttonRemoveDatabase.TabIndex = 3;
			this.buttonRemoveDatabase.Text = "-";
			this.buttonRemoveDatabase.UseVisualStyleBackColor = true;
			this.buttonRemoveDatabase.Click += new System.EventHandler(this.buttonRemoveDatabase_Click);
			// 
			// comboBoxDatabases
			// 
			this.comboBoxDatabases.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.comboBoxDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDatabases.Font = new Font("Segoe UI", 8.25F);
			this.comboBoxDatabases.FormattingEnabled = true;
			this.comboBoxDatabases.Location = new Point(64, 6);
			this.comboBoxDatabases.Name = "comboBoxDatabases";
			this.comboBoxDatabases.Size = new Size(371, 21);
			this.comboBoxDatabases.TabIndex = 0;
			this.comboBoxDatabases.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabases_SelectedIndexChanged);
			// 
			// labelDatabase
			// 
			this.labelDatabase.AutoSize = true;
			this.labelDatabase.Dock = DockStyle.Fill;
			this.labelDatabase.Font = new Font("Segoe UI", 8.25F);
			this.labelDatabase.Location = new Point(3, 0);
			this.labelDatabase.Name = "labelDatabase";
			this.labelDatabase.Size = new Size(55, 33);
			this.labelDatabase.TabIndex = 1;
			this.labelDatabase.Text = "Database";
			this.labelDatabase.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// buttonAddDatabase
			// 
			this.buttonAddDatabase.AutoSize = true;
			this.buttonAddDatabase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonAddDatabase.Dock = DockStyle.Fill;
			this.buttonAddDatabase.Font = new Font("Segoe UI", 8.25F);
			this.buttonAddDatabase.Image = null;
			this.buttonAddDatabase.Location = new Point(441, 3);
			this.buttonAddDatabase.Margin = new Padding(3, 3, 0, 3);
			this.buttonAddDatabase.MinimumSize = new Size(27, 27);
			this.buttonAddDatabase.Name = "buttonAddDatabase";
			this.buttonAddDatabase.Size = new Size(27, 27);
			this.buttonAddDatabase.TabIndex = 2;
			this.buttonAddDatabase.Text = "+";
			this.buttonAddDatabase.UseVisualStyleBackColor = true;
			this.buttonAddDatabase.Click += new System.EventHandler(this.buttonAddDatabase_Click);
			// 
			// tabPageLiveMonitor
			// 
			this.tabPageLiveMonitor.AutoSize = true;
			this.tabPageLiveMonitor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tabPageLiveMonitor.Controls.Add(this.tableLayoutPanelLiveMonitor);
			this.tabPageLiveMonitor.Font = new Font("Segoe UI", 8.25F);
			this.tabPageLiveMonitor.Name = "tabPageLiveMonitor";
			this.tabPageLiveMonitor.Text = "Live Monitor";
			this.tabPageLiveMonitor.ToolTipText = "themedTabPage1";
			// 
			// tableLayoutPanelLiveMonitor
			// 
			this.tableLayoutPanelLiveMonitor.AutoSize = true;
			this.tableLayoutPanelLiveMonitor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLiveMonitor.ColumnCount = 2;
			this.tableLayoutPanelLiveMonitor.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLiveMonitor.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLiveMonitor.Controls.Add(this.groupBoxUserProvidedInfo, 1, 1);
			this.tableLayoutPanelLiveMonitor.Controls.Add(this.groupBoxFilter, 0, 1);
			this.tableLayoutPanelLiveMonitor.Controls.Add(this.groupBoxLocalPartySources, 1, 0);
			this.tableLayoutPanelLiveMonitor.Controls.Add(this.groupBoxLiveMonitorPermissions, 0, 0);
			this.tableLayoutPanelLiveMonitor.Dock = DockStyle.Fill;
			this.tableLayoutPanelLiveMonitor.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelLiveMonitor.Location = new Point(0, 0);
			this.tableLayoutPanelLiveMonitor.Name = "tableLayoutPanelLiveMonitor";
			this.tableLayoutPanelLiveMonitor.Padding = new Padding(6);
			this.tableLayoutPanelLiveMonitor.RowCount = 2;
			this.tableLayoutPanelLiveMonitor.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitor.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelLiveMonitor.Size = new Size(519, 318);
			this.tableLayoutPanelLiveMonitor.TabIndex = 0;
			// 
			// groupBoxUserProvidedInfo
			// 
			this.groupBoxUserProvidedInfo.AutoSize = true;
			this.groupBoxUserProvidedInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxUserProvidedInfo.Controls.Add(this.tableLayoutPanel1);
			this.groupBoxUserProvidedInfo.Dock = DockStyle.Fill;
			this.groupBoxUserProvidedInfo.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxUserProvidedInfo.Location = new Point(262, 197);
			this.groupBoxUserProvidedInfo.Name = "groupBoxUserProvidedInfo";
			this.groupBoxUserProvidedInfo.Size = new Size(248, 112);
			this.groupBoxUserProvidedInfo.TabIndex = 3;
			this.groupBoxUserProvidedInfo.TabStop = false;
			this.groupBoxUserProvidedInfo.Text = "Additional user provided call information";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.labelAdditionalFieldEnabled, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelFieldName, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.textBoxFieldName, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxAdditionalFieldEnabled, 1, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanel1.Location = new Point(3, 18);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(242, 91);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// labelAdditionalFieldEnabled
			// 
			this.labelAdditionalFieldEnabled.AutoSize = true;
			this.labelAdditionalFieldEnabled.Dock = DockStyle.Fill;
			this.labelAdditionalFieldEnabled.Font = new Font("Segoe UI", 8.25F);
			this.labelAdditionalFieldEnabled.Location = new Point(3, 22);
			this.labelAdditionalFieldEnabled.Name = "labelAdditionalFieldEnabled";
			this.labelAdditionalFieldEnabled.Size = new Size(63, 20);
			this.labelAdditionalFieldEnabled.TabIndex = 5;
			this.labelAdditionalFieldEnabled.Text = "Enabled";
			this.labelAdditionalFieldEnabled.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelFieldName
			// 
			this.labelFieldName.AutoSize = true;
			this.labelFieldName.Dock = DockStyle.Fill;
			this.labelFieldName.Font = new Font("Segoe UI", 8.25F);
			this.labelFieldName.Location = new Point(3, 42);
			this.labelFieldName.Name = "labelFieldName";
			this.labelFieldName.Size = new Size(63, 28);
			this.labelFieldName.TabIndex = 0;
			this.labelFieldName.Text = "Field name";
			this.labelFieldName.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBoxFieldName
			// 
			this.textBoxFieldName.Dock = DockStyle.Fill;
			this.textBoxFieldName.Font = new Font("Segoe UI", 8.25F);
			this.textBoxFieldName.Location = new Point(72, 45);
			this.textBoxFieldName.MaxLength = 50;
			this.textBoxFieldName.Name = "textBoxFieldName";
			this.textBoxFieldName.Size = new Size(167, 22);
			this.textBoxFieldName.TabIndex = 3;
			// 
			// checkBoxAdditionalFieldEnabled
			// 
			this.checkBoxAdditionalFieldEnabled.AutoSize = true;
			this.checkBoxAdditionalFieldEnabled.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxAdditionalFieldEnabled.Image = null;
			this.checkBoxAdditionalFieldEnabled.ImageSize = new Size(0, 0);
			this.checkBoxAdditionalFieldEnabled.Location = new Point(72, 25);
			this.checkBoxAdditionalFieldEnabled.Name = "checkBoxAdditionalFieldEnabled";
			this.checkBoxAdditionalFieldEnabled.Size = new Size(15, 14);
			this.checkBoxAdditionalFieldEnabled.TabIndex = 4;
			this.checkBoxAdditionalFieldEnabled.UseVisualStyleBackColor = true;
			this.checkBoxAdditionalFieldEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAdditionalFieldEnabled_CheckedChanged);
			// 
			// groupBoxFilter
			// 
			this.groupBoxFilter.AutoSize = true;
			this.groupBoxFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxFilter.Controls.Add(this.tableLayoutPanelLiveMonitorFilter);
			this.groupBoxFilter.Dock = DockStyle.Fill;
			this.groupBoxFilter.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxFilter.Location = new Point(9, 197);
			this.groupBoxFilter.Name = "groupBoxFilter";
			this.groupBoxFilter.Size = new Size(247, 112);
			this.groupBoxFilter.TabIndex = 2;
			this.groupBoxFilter.TabStop = false;
			this.groupBoxFilter.Text = "Display filter";
			// 
			// tableLayoutPanelLiveMonitorFilter
			// 
			this.tableLayoutPanelLiveMonitorFilter.AutoSize = true;
			this.tableLayoutPanelLiveMonitorFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLiveMonitorFilter.ColumnCount = 3;
			this.tableLayoutPanelLiveMonitorFilter.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelLiveMonitorFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelLiveMonitorFilter.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.pictureBoxHelpNumber, 2, 0);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.labelLocalParty, 0, 0);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.labelRemoteParty, 0, 1);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.labelCallDirection, 0, 2);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.textBoxRemoteParty, 1, 1);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.textBoxLocalParty, 1, 0);
			this.tableLayoutPanelLiveMonitorFilter.Controls.Add(this.comboBoxCallDirection, 1, 2);
			this.tableLayoutPanelLiveMonitorFilter.Dock = DockStyle.Fill;
			this.tableLayoutPanelLiveMonitorFilter.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelLiveMonitorFilter.Location = new Point(3, 18);
			this.tableLayoutPanelLiveMonitorFilter.Name = "tableLayoutPanelLiveMonitorFilter";
			this.tableLayoutPanelLiveMonitorFilter.RowCount = 4;
			this.tableLayoutPanelLiveMonitorFilter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorFilter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorFilter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorFilter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelLiveMonitorFilter.Size = new Size(241, 91);
			this.tableLayoutPanelLiveMonitorFilter.TabIndex = 0;
			// 
			// pictureBoxHelpNumber
			// 
			this.pictureBoxHelpNumber.Anchor = AnchorStyles.None;
			this.pictureBoxHelpNumber.Font = new Font("Segoe UI", 8.25F);
			this.pictureBoxHelpNumber.Image = DefaultResources.help_tooltip;
			this.pictureBoxHelpNumber.Location = new Point(218, 4);
			this.pictureBoxHelpNumber.Name = "pictureBoxHelpNumber";
			this.pictureBoxHelpNumber.Size = new Size(20, 20);
			this.pictureBoxHelpNumber.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBoxHelpNumber.TabIndex = 5;
			this.pictureBoxHelpNumber.TabStop = false;
			this.pictureBoxHelpNumber.Click += new System.EventHandler(this.pictureBoxHelpNumber_Click);
			// 
			// labelLocalParty
			// 
			this.labelLocalParty.AutoSize = true;
			this.labelLocalParty.Dock = DockStyle.Fill;
			this.labelLocalParty.Font = new Font("Segoe UI", 8.25F);
			this.labelLocalParty.Location = new Point(3, 0);
			this.labelLocalParty.Name = "labelLocalParty";
			this.labelLocalParty.Size = new Size(75, 28);
			this.labelLocalParty.TabIndex = 0;
			this.labelLocalParty.Text = "Local party";
			this.labelLocalParty.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelRemoteParty
			// 
			this.labelRemoteParty.AutoSize = true;
			this.labelRemoteParty.Dock = DockStyle.Fill;
			this.labelRemoteParty.Font = new Font("Segoe UI", 8.25F);
			this.labelRemoteParty.Location = new Point(3, 28);
			this.labelRemoteParty.Name = "labelRemoteParty";
			this.labelRemoteParty.Size = new Size(75, 28);
			this.labelRemoteParty.TabIndex = 2;
			this.labelRemoteParty.Text = "Remote party";
			this.labelRemoteParty.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelCallDirection
			// 
			this.labelCallDirection.AutoSize = true;
			this.labelCallDirection.Dock = DockStyle.Fill;
			this.labelCallDirection.Font = new Font("Segoe UI", 8.25F);
			this.labelCallDirection.Location = new Point(3, 56);
			this.labelCallDirection.Name = "labelCallDirection";
			this.labelCallDirection.Size = new Size(75, 27);
			this.labelCallDirection.TabIndex = 1;
			this.labelCallDirection.Text = "Call direction";
			this.labelCallDirection.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBoxRemoteParty
			// 
			this.tableLayoutPanelLiveMonitorFilter.SetColumnSpan(this.textBoxRemoteParty, 2);
			this.textBoxRemoteParty.Dock = DockStyle.Fill;
			this.textBoxRemoteParty.Font = new Font("Segoe UI", 8.25F);
			this.textBoxRemoteParty.Location = new Point(84, 31);
			this.textBoxRemoteParty.MaxLength = 50;
			this.textBoxRemoteParty.Name = "textBoxRemoteParty";
			this.textBoxRemoteParty.Size = new Size(154, 22);
			this.textBoxRemoteParty.TabIndex = 4;
			// 
			// textBoxLocalParty
			// 
			this.textBoxLocalParty.Dock = DockStyle.Fill;
			this.textBoxLocalParty.Font = new Font("Segoe UI", 8.25F);
			this.textBoxLocalParty.Location = new Point(84, 3);
			this.textBoxLocalParty.MaxLength = 50;
			this.textBoxLocalParty.Name = "textBoxLocalParty";
			this.textBoxLocalParty.Size = new Size(128, 22);
			this.textBoxLocalParty.TabIndex = 3;
			// 
			// comboBoxCallDirection
			// 
			this.tableLayoutPanelLiveMonitorFilter.SetColumnSpan(this.comboBoxCallDirection, 2);
			this.comboBoxCallDirection.Dock = DockStyle.Fill;
			this.comboBoxCallDirection.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxCallDirection.Font = new Font("Segoe UI", 8.25F);
			this.comboBoxCallDirection.FormattingEnabled = true;
			this.comboBoxCallDirection.Items.AddRange(new object[] {
			"Any call direction",
			"Inbound calls only",
			"Outbound calls only"});
			this.comboBoxCallDirection.Location = new Point(84, 59);
			this.comboBoxCallDirection.Name = "comboBoxCallDirection";
			this.comboBoxCallDirection.Size = new Size(154, 21);
			this.comboBoxCallDirection.TabIndex = 4;
			// 
			// groupBoxLocalPartySources
			// 
			this.groupBoxLocalPartySources.AutoSize = true;
			this.groupBoxLocalPartySources.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxLocalPartySources.Controls.Add(this.tableLayoutPanelLocalPartySources);
			this.groupBoxLocalPartySources.Dock = DockStyle.Fill;
			this.groupBoxLocalPartySources.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxLocalPartySources.Location = new Point(262, 9);
			this.groupBoxLocalPartySources.Name = "groupBoxLocalPartySources";
			this.groupBoxLocalPartySources.Size = new Size(248, 182);
			this.groupBoxLocalPartySources.TabIndex = 1;
			this.groupBoxLocalPartySources.TabStop = false;
			this.groupBoxLocalPartySources.Text = "Local party sources";
			// 
			// tableLayoutPanelLocalPartySources
			// 
			this.tableLayoutPanelLocalPartySources.AutoSize = true;
			this.tableLayoutPanelLocalPartySources.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLocalPartySources.ColumnCount = 1;
			this.tableLayoutPanelLocalPartySources.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelLocalPartySources.Controls.Add(this.checkBoxCurrentLine, 0, 3);
			this.tableLayoutPanelLocalPartySources.Controls.Add(this.checkBoxFirstLine, 0, 2);
			this.tableLayoutPanelLocalPartySources.Controls.Add(this.checkBoxFirstExtension, 0, 1);
			this.tableLayoutPanelLocalPartySources.Controls.Add(this.checkBoxCurrentExtension, 0, 1);
			this.tableLayoutPanelLocalPartySources.Controls.Add(this.checkBoxPartyNumber, 0, 0);
			this.tableLayoutPanelLocalPartySources.Dock = DockStyle.Fill;
			this.tableLayoutPanelLocalPartySources.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelLocalPartySources.Location = new Point(3, 18);
			this.tableLayoutPanelLocalPartySources.Name = "tableLayoutPanelLocalPartySources";
			this.tableLayoutPanelLocalPartySources.RowCount = 6;
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLocalPartySources.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelLocalPartySources.Size = new Size(242, 161);
			this.tableLayoutPanelLocalPartySources.TabIndex = 0;
			// 
			// checkBoxCurrentLine
			// 
			this.checkBoxCurrentLine.AutoSize = true;
			this.checkBoxCurrentLine.Dock = DockStyle.Fill;
			this.checkBoxCurrentLine.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxCurrentLine.Image = null;
			this.checkBoxCurrentLine.ImageSize = new Size(0, 0);
			this.checkBoxCurrentLine.Location = new Point(3, 95);
			this.checkBoxCurrentLine.Name = "checkBoxCurrentLine";
			this.checkBoxCurrentLine.Size = new Size(236, 17);
			this.checkBoxCurrentLine.TabIndex = 5;
			this.checkBoxCurrentLine.Text = "Current line (requires TAPI)";
			this.checkBoxCurrentLine.UseVisualStyleBackColor = true;
			// 
			// checkBoxFirstLine
			// 
			this.checkBoxFirstLine.AutoSize = true;
			this.checkBoxFirstLine.Dock = DockStyle.Fill;
			this.checkBoxFirstLine.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxFirstLine.Image = null;
			this.checkBoxFirstLine.ImageSize = new Size(0, 0);
			this.checkBoxFirstLine.Location = new Point(3, 72);
			this.checkBoxFirstLine.Name = "checkBoxFirstLine";
			this.checkBoxFirstLine.Size = new Size(236, 17);
			this.checkBoxFirstLine.TabIndex = 4;
			this.checkBoxFirstLine.Text = "First line (requires TAPI)";
			this.checkBoxFirstLine.UseVisualStyleBackColor = true;
			// 
			// checkBoxFirstExtension
			// 
			this.checkBoxFirstExtension.AutoSize = true;
			this.checkBoxFirstExtension.Dock = DockStyle.Fill;
			this.checkBoxFirstExtension.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxFirstExtension.Image = null;
			this.checkBoxFirstExtension.ImageSize = new Size(0, 0);
			this.checkBoxFirstExtension.Location = new Point(3, 49);
			this.checkBoxFirstExtension.Name = "checkBoxFirstExtension";
			this.checkBoxFirstExtension.Size = new Size(236, 17);
			this.checkBoxFirstExtension.TabIndex = 3;
			this.checkBoxFirstExtension.Text = "First call extension (requires TAPI)";
			this.checkBoxFirstExtension.UseVisualStyleBackColor = true;
			// 
			// checkBoxCurrentExtension
			// 
			this.checkBoxCurrentExtension.AutoSize = true;
			this.checkBoxCurrentExtension.Dock = DockStyle.Fill;
			this.checkBoxCurrentExtension.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxCurrentExtension.Image = null;
			this.checkBoxCurrentExtension.ImageSize = new Size(0, 0);
			this.checkBoxCurrentExtension.Location = new Point(3, 26);
			this.checkBoxCurrentExtension.Name = "checkBoxCurrentExtension";
			this.checkBoxCurrentExtension.Size = new Size(236, 17);
			this.checkBoxCurrentExtension.TabIndex = 2;
			this.checkBoxCurrentExtension.Text = "Current call extension (requires TAPI)";
			this.checkBoxCurrentExtension.UseVisualStyleBackColor = true;
			// 
			// checkBoxPartyNumber
			// 
			this.checkBoxPartyNumber.AutoSize = true;
			this.checkBoxPartyNumber.Dock = DockStyle.Fill;
			this.checkBoxPartyNumber.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxPartyNumber.Image = null;
			this.checkBoxPartyNumber.ImageSize = new Size(0, 0);
			this.checkBoxPartyNumber.Location = new Point(3, 3);
			this.checkBoxPartyNumber.Name = "checkBoxPartyNumber";
			this.checkBoxPartyNumber.Size = new Size(236, 17);
			this.checkBoxPartyNumber.TabIndex = 1;
			this.checkBoxPartyNumber.Text = "Calling/call party number";
			this.checkBoxPartyNumber.UseVisualStyleBackColor = true;
			// 
			// groupBoxLiveMonitorPermissions
			// 
			this.groupBoxLiveMonitorPermissions.AutoSize = true;
			this.groupBoxLiveMonitorPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxLiveMonitorPermissions.Controls.Add(this.tableLayoutPanelLiveMonitorPermissions);
			this.groupBoxLiveMonitorPermissions.Dock = DockStyle.Fill;
			this.groupBoxLiveMonitorPermissions.Font = new Font("Segoe UI", 8.25F);
			this.groupBoxLiveMonitorPermissions.Location = new Point(9, 9);
			this.groupBoxLiveMonitorPermissions.Name = "groupBoxLiveMonitorPermissions";
			this.groupBoxLiveMonitorPermissions.Size = new Size(247, 182);
			this.groupBoxLiveMonitorPermissions.TabIndex = 0;
			this.groupBoxLiveMonitorPermissions.TabStop = false;
			this.groupBoxLiveMonitorPermissions.Text = "Permissions";
			// 
			// tableLayoutPanelLiveMonitorPermissions
			// 
			this.tableLayoutPanelLiveMonitorPermissions.AutoSize = true;
			this.tableLayoutPanelLiveMonitorPermissions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLiveMonitorPermissions.ColumnCount = 1;
			this.tableLayoutPanelLiveMonitorPermissions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxEditLVFilters, 0, 5);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxProvideAdditionalCallInfo, 0, 4);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxMuteRecording, 0, 3);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxManualRecordingControl, 0, 2);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxDescreteListening, 0, 1);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxClientSideRecording, 0, 1);
			this.tableLayoutPanelLiveMonitorPermissions.Controls.Add(this.checkBoxShowCallStates, 0, 0);
			this.tableLayoutPanelLiveMonitorPermissions.Dock = DockStyle.Fill;
			this.tableLayoutPanelLiveMonitorPermissions.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelLiveMonitorPermissions.Location = new Point(3, 18);
			this.tableLayoutPanelLiveMonitorPermissions.Name = "tableLayoutPanelLiveMonitorPermissions";
			this.tableLayoutPanelLiveMonitorPermissions.RowCount = 7;
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLiveMonitorPermissions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelLiveMonitorPermissions.Size = new Size(241, 161);
			this.tableLayoutPanelLiveMonitorPermissions.TabIndex = 0;
			// 
			// checkBoxEditLVFilters
			// 
			this.checkBoxEditLVFilters.AutoSize = true;
			this.checkBoxEditLVFilters.Dock = DockStyle.Fill;
			this.checkBoxEditLVFilters.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxEditLVFilters.Image = null;
			this.checkBoxEditLVFilters.ImageSize = new Size(0, 0);
			this.checkBoxEditLVFilters.Location = new Point(3, 141);
			this.checkBoxEditLVFilters.Name = "checkBoxEditLVFilters";
			this.checkBoxEditLVFilters.Size = new Size(235, 17);
			this.checkBoxEditLVFilters.TabIndex = 7;
			this.checkBoxEditLVFilters.Text = "Edit filters";
			this.checkBoxEditLVFilters.UseVisualStyleBackColor = true;
			// 
			// checkBoxProvideAdditionalCallInfo
			// 
			this.checkBoxProvideAdditionalCallInfo.AutoSize = true;
			this.checkBoxProvideAdditionalCallInfo.Dock = DockStyle.Fill;
			this.checkBoxProvideAdditionalCallInfo.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxProvideAdditionalCallInfo.Image = null;
			this.checkBoxProvideAdditionalCallInfo.ImageSize = new Size(0, 0);
			this.checkBoxProvideAdditionalCallInfo.Location = new Point(3, 118);
			this.checkBoxProvideAdditionalCallInfo.Name = "checkBoxProvideAdditionalCallInfo";
			this.checkBoxProvideAdditionalCallInfo.Size = new Size(235, 17);
			this.checkBoxProvideAdditionalCallInfo.TabIndex = 6;
			this.checkBoxProvideAdditionalCallInfo.Text = "Provide call matching information";
			this.checkBoxProvideAdditionalCallInfo.UseVisualStyleBackColor = true;
			// 
			// checkBoxMuteRecording
			// 
			this.checkBoxMuteRecording.AutoSize = true;
			this.checkBoxMuteRecording.Dock = DockStyle.Fill;
			this.checkBoxMuteRecording.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxMuteRecording.Image = null;
			this.checkBoxMuteRecording.ImageSize = new Size(0, 0);
			this.checkBoxMuteRecording.Location = new Point(3, 95);
			this.checkBoxMuteRecording.Name = "checkBoxMuteRecording";
			this.checkBoxMuteRecording.Size = new Size(235, 17);
			this.checkBoxMuteRecording.TabIndex = 5;
			this.checkBoxMuteRecording.Text = "Mute Recording";
			this.checkBoxMuteRecording.UseVisualStyleBackColor = true;
			// 
			// checkBoxManualRecordingControl
			// 
			this.checkBoxManualRecordingControl.AutoSize = true;
			this.checkBoxManualRecordingControl.Dock = DockStyle.Fill;
			this.checkBoxManualRecordingControl.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxManualRecordingControl.Image = null;
			this.checkBoxManualRecordingControl.ImageSize = new Size(0, 0);
			this.checkBoxManualRecordingControl.Location = new Point(3, 72);
			this.checkBoxManualRecordingControl.Name = "checkBoxManualRecordingControl";
			this.checkBoxManualRecordingControl.Size = new Size(235, 17);
			this.checkBoxManualRecordingControl.TabIndex = 4;
			this.checkBoxManualRecordingControl.Text = "Manual Recording Control";
			this.checkBoxManualRecordingControl.UseVisualStyleBackColor = true;
			// 
			// checkBoxDescreteListening
			// 
			this.checkBoxDescreteListening.AutoSize = true;
			this.checkBoxDescreteListening.Dock = DockStyle.Fill;
			this.checkBoxDescreteListening.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxDescreteListening.Image = null;
			this.checkBoxDescreteListening.ImageSize = new Size(0, 0);
			this.checkBoxDescreteListening.Location = new Point(3, 26);
			this.checkBoxDescreteListening.Name = "checkBoxDescreteListening";
			this.checkBoxDescreteListening.Size = new Size(235, 17);
			this.checkBoxDescreteListening.TabIndex = 3;
			this.checkBoxDescreteListening.Text = "Descrete real-time listening";
			this.checkBoxDescreteListening.UseVisualStyleBackColor = true;
			// 
			// checkBoxClientSideRecording
			// 
			this.checkBoxClientSideRecording.AutoSize = true;
			this.checkBoxClientSideRecording.Dock = DockStyle.Fill;
			this.checkBoxClientSideRecording.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxClientSideRecording.Image = null;
			this.checkBoxClientSideRecording.ImageSize = new Size(0, 0);
			this.checkBoxClientSideRecording.Location = new Point(3, 49);
			this.checkBoxClientSideRecording.Name = "checkBoxClientSideRecording";
			this.checkBoxClientSideRecording.Size = new Size(235, 17);
			this.checkBoxClientSideRecording.TabIndex = 2;
			this.checkBoxClientSideRecording.Text = "Client side recording";
			this.checkBoxClientSideRecording.UseVisualStyleBackColor = true;
			// 
			// checkBoxShowCallStates
			// 
			this.checkBoxShowCallStates.AutoSize = true;
			this.checkBoxShowCallStates.Dock = DockStyle.Fill;
			this.checkBoxShowCallStates.Font = new Font("Segoe UI", 8.25F);
			this.checkBoxShowCallStates.Image = null;
			this.checkBoxShowCallStates.ImageSize = new Size(0, 0);
			this.checkBoxShowCallStates.Location = new Point(3, 3);
			this.checkBoxShowCallStates.Name = "checkBoxShowCallStates";
			this.checkBoxShowCallStates.Size = new Size(235, 17);
			this.checkBoxShowCallStates.TabIndex = 1;
			this.checkBoxShowCallStates.Text = "Can use Live Monitor";
			this.checkBoxShowCallStates.UseVisualStyleBackColor = true;
			this.checkBoxShowCallStates.CheckedChanged += new System.EventHandler(this.checkBoxShowCallStates_CheckedChanged);
			// 
			// pictureBoxLine
			// 
			this.pictureBoxLine.BackColor = SystemColors.ControlDark;
			this.pictureBoxLine.Dock = DockStyle.Fill;
			this.pictureBoxLine.Font = new Font("Segoe UI", 8.25F);
			this.pictureBoxLine.Image = null;
			this.pictureBoxLine.Location = new Point(0, 417);
			this.pictureBoxLine.Margin = new Padding(0);
			this.pictureBoxLine.MaximumSize = new Size(0, 1);
			this.pictureBoxLine.Name = "pictureBoxLine";
			this.pictureBoxLine.Size = new Size(535, 1);
			this.pictureBoxLine.TabIndex = 9;
			this.pictureBoxLine.TabStop = false;
			// 
			// tableLayoutPanelOkCancel
			// 
			this.tableLayoutPanelOkCancel.AutoSize = true;
			this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOkCancel.ColumnCount = 3;
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
			this.tableLayoutPanelOkCancel.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelOkCancel.Location = new Point(3, 421);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.Padding = new Padding(20, 9, 20, 9);
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOkCancel.Size = new Size(529, 51);
			this.tableLayoutPanelOkCancel.TabIndex = 1;
			// 
			// tableLayoutPanelTitle
			// 
			this.tableLayoutPanelTitle.AutoSize = true;
			this.tableLayoutPanelTitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelTitle.BackColor = SystemColors.ControlLightLight;
			this.tableLayoutPanelTitle.ColumnCount = 2;
			this.tableLayoutPanelTitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelTitle.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelTitle.Controls.Add(this.labelTitle, 0, 0);
			this.tableLayoutPanelTitle.Controls.Add(this.pictureBoxIcon, 1, 0);
			this.tableLayoutPanelTitle.Dock = DockStyle.Fill;
			this.tableLayoutPanelTitle.Font = new Font("Segoe UI", 8.25F);
			this.tableLayoutPanelTitle.Location = new Point(0, 0);
			this.tableLayoutPanelTitle.Margin = new Padding(0);
			this.tableLayoutPanelTitle.Name = "tableLayoutPanelTitle";
			this.tableLayoutPanelTitle.RowCount = 1;
			this.tableLayoutPanelTitle.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelTitle.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelTitle.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelTitle.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelTitle.Size = new Size(535, 60);
			this.tableLayoutPanelTitle.TabIndex = 11;
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Dock = DockStyle.Fill;
			this.labelTitle.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
			this.labelTitle.Location = new Point(24, 0);
			this.labelTitle.Margin = new Padding(24, 0, 3, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new Size(424, 60);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Group Settings";
			this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Font = new Font("Segoe UI", 8.25F);
			this.pictureBoxIcon.Image = DefaultResources.config_groups;
			this.pictureBoxIcon.Location = new Point(463, 6);
			this.pictureBoxIcon.Margin = new Padding(12, 6, 24, 6);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new Size(48, 48);
			this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBoxIcon.TabIndex = 1;
			this.pictureBoxIcon.TabStop = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// toolTipPlaceholder
			// 
			this.toolTipPlaceholder.AutoPopDelay = 32000;
			this.toolTipPlaceholder.InitialDelay = 100;
			this.toolTipPlaceholder.ReshowDelay = 100;
			// 
			// GroupSettingsForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(521, 475);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Font = new Font("Segoe UI", 8.25F);
			this.Name = "GroupSettingsForm";
			this.Text = "Group Settings";
			this.HelpRequested += new HelpEventHandler(this.UserSettingsForm_HelpRequested);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabControl.PerformLayout();
			this.tabPageCommon.ResumeLayout(false);
			this.tabPageCommon.PerformLayout();
			this.tableLayoutPanelCommon.ResumeLayout(false);
			this.tableLayoutPanelCommon.PerformLayout();
			this.groupBoxCommonSettings.ResumeLayout(false);
			this.groupBoxCommonSettings.PerformLayout();
			this.tableLayoutPanelCommonSettings.ResumeLayout(false);
			this.tableLayoutPanelCommonSettings.PerformLayout();
			this.groupBoxCommonPermissions.ResumeLayout(false);
			this.groupBoxCommonPermissions.PerformLayout();
			this.tableLayoutPanelCommonPermissions.ResumeLayout(false);
			this.tableLayoutPanelCommonPermissions.PerformLayout();
			this.tabPageCallBrowser.ResumeLayout(false);
			this.tabPageCallBrowser.PerformLayout();
			this.tableLayoutPanelCallBrowser.ResumeLayout(false);
			this.tableLayoutPanelCallBrowser.PerformLayout();
			this.groupBoxCallBrowserPermissions.ResumeLayout(false);
			this.groupBoxCallBrowserPermissions.PerformLayout();
			this.tableLayoutPanelCallBrowserPermissions.ResumeLayout(false);
			this.tableLayoutPanelCallBrowserPermissions.PerformLayout();
			this.groupBoxCallBrowserView.ResumeLayout(false);
			this.groupBoxCallBrowserView.PerformLayout();
			this.tableLayoutPanelCallBrowserView.ResumeLayout(false);
			this.tableLayoutPanelCallBrowserView.PerformLayout();
			this.tableLayoutPanelDatabase.ResumeLayout(false);
			this.tableLayoutPanelDatabase.PerformLayout();
			this.tabPageLiveMonitor.ResumeLayout(false);
			this.tabPageLiveMonitor.PerformLayout();
			this.tableLayoutPanelLiveMonitor.ResumeLayout(false);
			this.tableLayoutPanelLiveMonitor.PerformLayout();
			this.groupBoxUserProvidedInfo.ResumeLayout(false);
			this.groupBoxUserProvidedInfo.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBoxFilter.ResumeLayout(false);
			this.groupBoxFilter.PerformLayout();
			this.tableLayoutPanelLiveMonitorFilter.ResumeLayout(false);
			this.tableLayoutPanelLiveMonitorFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpNumber)).EndInit();
			this.groupBoxLocalPartySources.ResumeLayout(false);
			this.groupBoxLocalPartySources.PerformLayout();
			this.tableLayoutPanelLocalPartySources.ResumeLayout(false);
			this.tableLayoutPanelLocalPartySources.PerformLayout();
			this.groupBoxLiveMonitorPermissions.ResumeLayout(false);
			this.groupBoxLiveMonitorPermissions.PerformLayout();
			this.tableLayoutPanelLiveMonitorPermissions.ResumeLayout(false);
			this.tableLayoutPanelLiveMonitorPermissions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.tableLayoutPanelTitle.ResumeLayout(false);
			this.tableLayoutPanelTitle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private ThemedButton buttonCancel;
		private ThemedButton buttonOK;
		private TextBox textBoxName;
		private Label labelName;
		private TableLayoutPanel tableLayoutPanelDialog;
		private TableLayoutPanel tableLayoutPanelOkCancel;
		private TableLayoutPanel tableLayoutPanelCommon;
		private ThemedCheckBox checkBoxChangeLocalUserPassword;
		private ThemedCheckBox checkBoxConfigureService;
		private ErrorProvider errorProvider;
		private ThemedPictureBox pictureBoxLine;
		private ThemedPictureBox pictureBoxLine2;
		private TableLayoutPanel tableLayoutPanelTitle;
		private Label labelTitle;
		private ThemedPictureBox pictureBoxIcon;
		private ThemedTabControl tabControl;
		private ThemedTabPage tabPageCommon;
		private ThemedTabPage tabPageCallBrowser;
		private ThemedTabPage tabPageLiveMonitor;
		private ThemedGroupBox groupBoxCommonSettings;
		private TableLayoutPanel tableLayoutPanelCommonSettings;
		private ThemedGroupBox groupBoxCommonPermissions;
		private TableLayoutPanel tableLayoutPanelCommonPermissions;
		private TableLayoutPanel tableLayoutPanelCallBrowser;
		private ThemedGroupBox groupBoxCallBrowserPermissions;
		private TableLayoutPanel tableLayoutPanelCallBrowserPermissions;
		private ThemedCheckBox checkBoxExportList;
		private ThemedCheckBox checkBoxConfigureColumns;
		private ThemedCheckBox checkBoxExternalAudioPlayer;
		private ThemedCheckBox checkBoxEditRecordings;
		private ThemedCheckBox checkBoxDeleteRecordings;
		private ThemedCheckBox checkBoxEmailRecordings;
		private ThemedCheckBox checkBoxSaveRecordings;
		private ThemedCheckBox checkBoxPlayRecordings;
		private ThemedCheckBox checkBoxListRecordings;
		private TableLayoutPanel tableLayoutPanelLiveMonitor;
		private ThemedButton buttonDisplayFilter;
		private ThemedButton buttonColumns;
		private ThemedGroupBox groupBoxLiveMonitorPermissions;
		private TableLayoutPanel tableLayoutPanelLiveMonitorPermissions;
		private ThemedCheckBox checkBoxShowCallStates;
		private ThemedCheckBox checkBoxEditLVFilters;
		private ThemedCheckBox checkBoxProvideAdditionalCallInfo;
		private ThemedCheckBox checkBoxMuteRecording;
		private ThemedCheckBox checkBoxManualRecordingControl;
		private ThemedCheckBox checkBoxDescreteListening;
		private ThemedCheckBox checkBoxClientSideRecording;
		private ThemedGroupBox groupBoxLocalPartySources;
		private TableLayoutPanel tableLayoutPanelLocalPartySources;
		private ThemedCheckBox checkBoxCurrentLine;
		private ThemedCheckBox checkBoxFirstLine;
		private ThemedCheckBox checkBoxFirstExtension;
		private ThemedCheckBox checkBoxCurrentExtension;
		private ThemedCheckBox checkBoxPartyNumber;
		private ThemedGroupBox groupBoxFilter;
		private TableLayoutPanel tableLayoutPanelLiveMonitorFilter;
		private Label labelCallDirection;
		private Label labelLocalParty;
		private TextBox textBoxLocalParty;
		private ThemedComboBox comboBoxCallDirection;
		private TextBox textBoxRemoteParty;
		private Label labelRemoteParty;
		private ThemedGroupBox groupBoxCallBrowserView;
		private TableLayoutPanel tableLayoutPanelCallBrowserView;
		private ThemedGroupBox groupBoxUserProvidedInfo;
		private TableLayoutPanel tableLayoutPanel1;
		private Label labelAdditionalFieldEnabled;
		private Label labelFieldName;
		private TextBox textBoxFieldName;
		private ThemedCheckBox checkBoxAdditionalFieldEnabled;
		private ThemedCheckBox checkBoxEditPhoneBook;
		private ThemedPictureBox pictureBoxHelpNumber;
		private ToolTip toolTipPlaceholder;
		private TableLayoutPanel tableLayoutPanelDatabase;
		private ThemedComboBox comboBoxDatabases;
		private Label labelDatabase;
		private ThemedButton buttonRemoveDatabase;
		private ThemedButton buttonAddDatabase;
		private ThemedCheckBox checkBoxEditCBFilters;
	}
}
