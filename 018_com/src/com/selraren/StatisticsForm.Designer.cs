namespace com.selraren.CallBrowser
{
    partial class StatisticsForm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new ThemedMenuStrip();
            this.menuItemFile = new ThemedToolStripMenuItem();
            this.menuFileNew = new ThemedToolStripMenuItem();
            this.menuFileOpen = new ThemedToolStripMenuItem();
            this.menuFileSave = new ThemedToolStripMenuItem();
            this.menuFileExportCSV = new ThemedToolStripMenuItem();
            this.toolStripSeparatorFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileLiveMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new ThemedToolStripMenuItem();
            this.menuFileLogout = new ThemedToolStripMenuItem();
            this.menuItemEdit = new ThemedToolStripMenuItem();
            this.menuEditModify = new ThemedToolStripMenuItem();
            this.menuEditRefresh = new ThemedToolStripMenuItem();
            this.menuItemSettings = new ThemedToolStripMenuItem();
            this.menuSettingsDevice = new ThemedToolStripMenuItem();
            this.menuSettingsLanguage = new ThemedToolStripMenuItem();
            this.menuSettingsRestrictedUI = new ThemedToolStripMenuItem();
            this.menuSettingsUnrestrictUI = new ThemedToolStripMenuItem();
            this.menuSettingsDefinePassword = new ThemedToolStripMenuItem();
            this.menuSettingsShowDChannelTraces = new ThemedToolStripMenuItem();
            this.menuItemHelp = new ThemedToolStripMenuItem();
            this.menuHelpContent = new ThemedToolStripMenuItem();
            this.menuHelpAbout = new ThemedToolStripMenuItem();
            this.menuHelpWebsite = new ThemedToolStripMenuItem();
            this.menuItemNotificationFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new ThemedStatusStrip();
            this.toolStripStatusLabelDummy = new ThemedToolStripStatusLabel();
            this.toolStripStatusLabelDummyProgress = new ThemedToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tableLayoutPanelToolStrip = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip = new ThemedToolStrip();
            this.buttonNew = new ThemedToolStripButton();
            this.buttonOpen = new ThemedToolStripButton();
            this.buttonSave = new ThemedToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonEdit = new ThemedToolStripButton();
            this.buttonRefresh = new ThemedToolStripButton();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.labelGridTitle = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dataGridView = new ThemedDataGridView();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelReportNameValue = new System.Windows.Forms.Label();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.labelInterval = new System.Windows.Forms.Label();
            this.labelCreationTime = new System.Windows.Forms.Label();
            this.labelIntervalValue = new System.Windows.Forms.Label();
            this.labelToValue = new System.Windows.Forms.Label();
            this.labelFromValue = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelCreationTimeValue = new System.Windows.Forms.Label();
            this.panelSeparator1 = new System.Windows.Forms.Panel();
            this.panelSeparator2 = new System.Windows.Forms.Panel();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tableLayoutPanelToolStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.tableLayoutPanelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemSettings,
            this.menuItemHelp,
            this.menuItemNotificationFlag});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(525, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileExportCSV,
            this.toolStripSeparatorFile1,
            this.menuFileLiveMonitor,
            this.toolStripSeparatorFile2,
            this.menuFileExit,
            this.menuFileLogout});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Image = DefaultResources.document_new;
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Size = new System.Drawing.Size(141, 22);
            this.menuFileNew.Text = "New";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Image = DefaultResources.document_open;
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.Size = new System.Drawing.Size(141, 22);
            this.menuFileOpen.Text = "Open";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Image = DefaultResources.document_save;
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.Size = new System.Drawing.Size(141, 22);
            this.menuFileSave.Text = "Save";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileExportCSV
            // 
            this.menuFileExportCSV.Image = DefaultResources.document_csv_export;
            this.menuFileExportCSV.Name = "menuFileExportCSV";
            this.menuFileExportCSV.Size = new System.Drawing.Size(141, 22);
            this.menuFileExportCSV.Text = "Export CSV";
            this.menuFileExportCSV.Click += new System.EventHandler(this.menuFileExportCSV_Click);
            // 
            // toolStripSeparatorFile1
            // 
            this.toolStripSeparatorFile1.Name = "toolStripSeparatorFile1";
            this.toolStripSeparatorFile1.Size = new System.Drawing.Size(138, 6);
            // 
            // menuFileLiveMonitor
            // 
            this.menuFileLiveMonitor.Image = DefaultResources.app_livemonitor_32x32;
            this.menuFileLiveMonitor.Name = "menuFileLiveMonitor";
            this.menuFileLiveMonitor.Size = new System.Drawing.Size(141, 22);
            this.menuFileLiveMonitor.Text = "Live Monitor";
            this.menuFileLiveMonitor.Click += new System.EventHandler(this.menuFileLiveMonitor_Click);
            // 
            // toolStripSeparatorFile2
            // 
            this.toolStripSeparatorFile2.Name = "toolStripSeparatorFile2";
            this.toolStripSeparatorFile2.Size = new System.Drawing.Size(138, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Image = DefaultResources.application_exit;
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(141, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuFileLogout
            // 
            this.menuFileLogout.Image = DefaultResources.application_logout;
            this.menuFileLogout.Name = "menuFileLogout";
            this.menuFileLogout.Size = new System.Drawing.Size(141, 22);
            this.menuFileLogout.Text = "Logout";
            this.menuFileLogout.Click += new System.EventHandler(this.menuFileLogout_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditModify,
            this.menuEditRefresh});
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
            this.menuItemEdit.Text = "Edit";
            // 
            // menuEditModify
            // 
            this.menuEditModify.Image = DefaultResources.edit;
            this.menuEditModify.Name = "menuEditModify";
            this.menuEditModify.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.menuEditModify.Size = new System.Drawing.Size(166, 22);
            this.menuEditModify.Text = "Modify report";
            this.menuEditModify.Click += new System.EventHandler(this.menuEditModify_Click);
            // 
            // menuEditRefresh
            // 
            this.menuEditRefresh.Image = DefaultResources.view_refresh;
            this.menuEditRefresh.Name = "menuEditRefresh";
            this.menuEditRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuEditRefresh.Size = new System.Drawing.Size(166, 22);
            this.menuEditRefresh.Text = "Refresh";
            this.menuEditRefresh.Click += new System.EventHandler(this.menuEditRefresh_Click);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsDevice,
            this.menuSettingsLanguage,
            this.menuSettingsRestrictedUI,
            this.menuSettingsUnrestrictUI,
            this.menuSettingsDefinePassword,
            this.menuSettingsShowDChannelTraces});
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Size = new System.Drawing.Size(61, 20);
            this.menuItemSettings.Text = "Settings";
            // 
            // menuSettingsDevice
            // 
            this.menuSettingsDevice.Image = DefaultResources.preferences_system;
            this.menuSettingsDevice.Name = "menuSettingsDevice";
            this.menuSettingsDevice.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsDevice.Text = "Configure Probes";
            this.menuSettingsDevice.Click += new System.EventHandler(this.menuSettingsDevice_Click);
            // 
            // menuSettingsLanguage
            // 
            this.menuSettingsLanguage.Image = DefaultResources.preferences_language;
            this.menuSettingsLanguage.Name = "menuSettingsLanguage";
            this.menuSettingsLanguage.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsLanguage.Text = "Language";
            this.menuSettingsLanguage.Click += new System.EventHandler(this.menuSettingsLanguage_Click);
            // 
            // menuSettingsRestrictedUI
            // 
            this.menuSettingsRestrictedUI.Image = DefaultResources.preferences_restrict_ui;
            this.menuSettingsRestrictedUI.Name = "menuSettingsRestrictedUI";
            this.menuSettingsRestrictedUI.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsRestrictedUI.Text = "Restricted User Interface";
            this.menuSettingsRestrictedUI.Click += new System.EventHandler(this.menuSettingsRestrictedUI_Click);
            // 
            // menuSettingsUnrestrictUI
            // 
            this.menuSettingsUnrestrictUI.Image = DefaultResources.preferences_restrict_ui;
            this.menuSettingsUnrestrictUI.Name = "menuSettingsUnrestrictUI";
            this.menuSettingsUnrestrictUI.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsUnrestrictUI.Text = "Unrestrict User Interface";
            this.menuSettingsUnrestrictUI.Click += new System.EventHandler(this.menuSettingsUnrestrictUI_Click);
            // 
            // menuSettingsDefinePassword
            // 
            this.menuSettingsDefinePassword.Image = DefaultResources.preferences_password;
            this.menuSettingsDefinePassword.Name = "menuSettingsDefinePassword";
            this.menuSettingsDefinePassword.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsDefinePassword.Text = "Set Main Password";
            this.menuSettingsDefinePassword.Click += new System.EventHandler(this.menuSettingsDefinePassword_Click);
            // 
            // menuSettingsShowDChannelTraces
            // 
            this.menuSettingsShowDChannelTraces.Checked = true;
            this.menuSettingsShowDChannelTraces.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuSettingsShowDChannelTraces.Name = "menuSettingsShowDChannelTraces";
            this.menuSettingsShowDChannelTraces.Size = new System.Drawing.Size(201, 22);
            this.menuSettingsShowDChannelTraces.Text = "Show D-Channel Traces";
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpContent,
            this.menuHelpAbout,
            this.menuHelpWebsite});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuHelpContent
            // 
            this.menuHelpContent.Image = DefaultResources.help_content;
            this.menuHelpContent.Name = "menuHelpContent";
            this.menuHelpContent.Size = new System.Drawing.Size(117, 22);
            this.menuHelpContent.Text = "Content";
            this.menuHelpContent.Click += new System.EventHandler(this.menuHelpContent_Click);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Image = DefaultResources.help_about;
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(117, 22);
            this.menuHelpAbout.Text = "About";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // menuHelpWebsite
            // 
            this.menuHelpWebsite.Image = DefaultResources.help_website;
            this.menuHelpWebsite.Name = "menuHelpWebsite";
            this.menuHelpWebsite.Size = new System.Drawing.Size(117, 22);
            this.menuHelpWebsite.Text = "Website";
            this.menuHelpWebsite.Click += new System.EventHandler(this.menuHelpWebsite_Click);
            // 
            // menuItemNotificationFlag
            // 
            this.menuItemNotificationFlag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuItemNotificationFlag.Image = DefaultResources.flag;
            this.menuItemNotificationFlag.Name = "menuItemNotificationFlag";
            this.menuItemNotificationFlag.Size = new System.Drawing.Size(28, 20);
            this.menuItemNotificationFlag.Visible = false;
            this.menuItemNotificationFlag.Click += new System.EventHandler(this.menuNotificationFlag_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackgroundImage = DefaultResources.themeStatusStripBackgroundImage;
            this.statusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelDummy,
            this.toolStripStatusLabelDummyProgress,
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 416);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(525, 28);
            this.statusStrip.TabIndex = 21;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabelDummy
            // 
            this.toolStripStatusLabelDummy.Name = "toolStripStatusLabelDummy";
            this.toolStripStatusLabelDummy.Size = new System.Drawing.Size(408, 23);
            this.toolStripStatusLabelDummy.Spring = true;
            // 
            // toolStripStatusLabelDummyProgress
            // 
            this.toolStripStatusLabelDummyProgress.AutoSize = false;
            this.toolStripStatusLabelDummyProgress.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelDummyProgress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelDummyProgress.Name = "toolStripStatusLabelDummyProgress";
            this.toolStripStatusLabelDummyProgress.Size = new System.Drawing.Size(50, 23);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.AutoSize = false;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(50, 22);
            this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // tableLayoutPanelToolStrip
            // 
            this.tableLayoutPanelToolStrip.AutoSize = true;
            this.tableLayoutPanelToolStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelToolStrip.ColumnCount = 1;
            this.tableLayoutPanelToolStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelToolStrip.Controls.Add(this.toolStrip, 0, 0);
            this.tableLayoutPanelToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelToolStrip.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanelToolStrip.MinimumSize = new System.Drawing.Size(0, 48);
            this.tableLayoutPanelToolStrip.Name = "tableLayoutPanelToolStrip";
            this.tableLayoutPanelToolStrip.RowCount = 1;
            this.tableLayoutPanelToolStrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelToolStrip.Size = new System.Drawing.Size(525, 65);
            this.tableLayoutPanelToolStrip.TabIndex = 22;
            // 
            // toolStrip
            // 
            this.toolStrip.AutoWrapText = true;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.EqualButtonSize = true;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonNew,
            this.buttonOpen,
            this.buttonSave,
            this.toolStripSeparator2,
            this.buttonEdit,
            this.buttonRefresh});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.Size = new System.Drawing.Size(525, 65);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // buttonNew
            // 
            this.buttonNew.Image = DefaultResources.document_new;
            this.buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(35, 62);
            this.buttonNew.Text = "New\n";
            this.buttonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Image = DefaultResources.document_open;
            this.buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(40, 62);
            this.buttonOpen.Text = "Open\n";
            this.buttonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = DefaultResources.document_save;
            this.buttonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(35, 62);
            this.buttonSave.Text = "Save\n";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 65);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Image = DefaultResources.edit;
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(49, 62);
            this.buttonEdit.Text = "Modify\nreport";
            this.buttonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = DefaultResources.view_refresh;
            this.buttonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(50, 62);
            this.buttonRefresh.Text = "Refresh\n";
            this.buttonRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.labelGridTitle, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.splitContainer, 0, 1);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(0, 89);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 2;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(525, 327);
            this.tableLayoutPanelContent.TabIndex = 23;
            // 
            // labelGridTitle
            // 
            this.labelGridTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelGridTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGridTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGridTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelGridTitle.Location = new System.Drawing.Point(0, 0);
            this.labelGridTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelGridTitle.Name = "labelGridTitle";
            this.labelGridTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelGridTitle.Size = new System.Drawing.Size(525, 24);
            this.labelGridTitle.TabIndex = 2;
            this.labelGridTitle.Text = "labelStatistics";
            this.labelGridTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dataGridView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelInfo);
            this.splitContainer.Size = new System.Drawing.Size(525, 303);
            this.splitContainer.SplitterDistance = 404;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 4;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView.CausesValidation = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.ShowCellErrors = false;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.ShowRowErrors = false;
            this.dataGridView.Size = new System.Drawing.Size(404, 303);
            this.dataGridView.TabIndex = 3;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInfo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanelInfo.ColumnCount = 3;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.Controls.Add(this.labelReportNameValue, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.labelPeriod, 0, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.labelInterval, 0, 7);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCreationTime, 0, 11);
            this.tableLayoutPanelInfo.Controls.Add(this.labelIntervalValue, 2, 8);
            this.tableLayoutPanelInfo.Controls.Add(this.labelToValue, 2, 6);
            this.tableLayoutPanelInfo.Controls.Add(this.labelFromValue, 2, 4);
            this.tableLayoutPanelInfo.Controls.Add(this.labelFrom, 1, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.labelTo, 1, 5);
            this.tableLayoutPanelInfo.Controls.Add(this.labelCreationTimeValue, 2, 12);
            this.tableLayoutPanelInfo.Controls.Add(this.panelSeparator1, 0, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.panelSeparator2, 0, 10);
            this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInfo.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 13;
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInfo.Size = new System.Drawing.Size(120, 303);
            this.tableLayoutPanelInfo.TabIndex = 0;
            // 
            // labelReportNameValue
            // 
            this.labelReportNameValue.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelReportNameValue, 3);
            this.labelReportNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelReportNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReportNameValue.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelReportNameValue.Location = new System.Drawing.Point(3, 20);
            this.labelReportNameValue.Margin = new System.Windows.Forms.Padding(3, 20, 3, 20);
            this.labelReportNameValue.Name = "labelReportNameValue";
            this.labelReportNameValue.Size = new System.Drawing.Size(114, 20);
            this.labelReportNameValue.TabIndex = 0;
            this.labelReportNameValue.Text = "Report";
            this.labelReportNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPeriod
            // 
            this.labelPeriod.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelPeriod, 3);
            this.labelPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPeriod.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelPeriod.Location = new System.Drawing.Point(3, 85);
            this.labelPeriod.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(114, 13);
            this.labelPeriod.TabIndex = 1;
            this.labelPeriod.Text = "Period";
            this.labelPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelInterval, 3);
            this.labelInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInterval.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelInterval.Location = new System.Drawing.Point(3, 190);
            this.labelInterval.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(114, 13);
            this.labelInterval.TabIndex = 6;
            this.labelInterval.Text = "Interval";
            this.labelInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCreationTime
            // 
            this.labelCreationTime.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelCreationTime, 3);
            this.labelCreationTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreationTime.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelCreationTime.Location = new System.Drawing.Point(3, 262);
            this.labelCreationTime.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.labelCreationTime.Name = "labelCreationTime";
            this.labelCreationTime.Size = new System.Drawing.Size(114, 13);
            this.labelCreationTime.TabIndex = 8;
            this.labelCreationTime.Text = "Creation time";
            this.labelCreationTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelIntervalValue
            // 
            this.labelIntervalValue.AutoSize = true;
            this.labelIntervalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIntervalValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIntervalValue.Location = new System.Drawing.Point(33, 203);
            this.labelIntervalValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.labelIntervalValue.Name = "labelIntervalValue";
            this.labelIntervalValue.Size = new System.Drawing.Size(84, 13);
            this.labelIntervalValue.TabIndex = 7;
            this.labelIntervalValue.Text = "monthly";
            this.labelIntervalValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelToValue
            // 
            this.labelToValue.AutoSize = true;
            this.labelToValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelToValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToValue.Location = new System.Drawing.Point(33, 147);
            this.labelToValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.labelToValue.Name = "labelToValue";
            this.labelToValue.Size = new System.Drawing.Size(84, 13);
            this.labelToValue.TabIndex = 5;
            this.labelToValue.Text = "31.12.2000";
            this.labelToValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFromValue
            // 
            this.labelFromValue.AutoSize = true;
            this.labelFromValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFromValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFromValue.Location = new System.Drawing.Point(33, 111);
            this.labelFromValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.labelFromValue.Name = "labelFromValue";
            this.labelFromValue.Size = new System.Drawing.Size(84, 13);
            this.labelFromValue.TabIndex = 4;
            this.labelFromValue.Text = "1.1.2000";
            this.labelFromValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelFrom, 2);
            this.labelFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFrom.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFrom.Location = new System.Drawing.Point(18, 98);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(99, 13);
            this.labelFrom.TabIndex = 2;
            this.labelFrom.Text = "from";
            this.labelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.tableLayoutPanelInfo.SetColumnSpan(this.labelTo, 2);
            this.labelTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelTo.Location = new System.Drawing.Point(18, 134);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(99, 13);
            this.labelTo.TabIndex = 3;
            this.labelTo.Text = "To";
            this.labelTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCreationTimeValue
            // 
            this.labelCreationTimeValue.AutoSize = true;
            this.labelCreationTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCreationTimeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCreationTimeValue.Location = new System.Drawing.Point(33, 275);
            this.labelCreationTimeValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.labelCreationTimeValue.Name = "labelCreationTimeValue";
            this.labelCreationTimeValue.Size = new System.Drawing.Size(84, 13);
            this.labelCreationTimeValue.TabIndex = 9;
            this.labelCreationTimeValue.Text = "3.5.2001";
            this.labelCreationTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSeparator1
            // 
            this.panelSeparator1.AutoSize = true;
            this.panelSeparator1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanelInfo.SetColumnSpan(this.panelSeparator1, 3);
            this.panelSeparator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSeparator1.Location = new System.Drawing.Point(3, 63);
            this.panelSeparator1.Name = "panelSeparator1";
            this.panelSeparator1.Size = new System.Drawing.Size(114, 4);
            this.panelSeparator1.TabIndex = 10;
            // 
            // panelSeparator2
            // 
            this.panelSeparator2.AutoSize = true;
            this.panelSeparator2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanelInfo.SetColumnSpan(this.panelSeparator2, 3);
            this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSeparator2.Location = new System.Drawing.Point(3, 245);
            this.panelSeparator2.Name = "panelSeparator2";
            this.panelSeparator2.Size = new System.Drawing.Size(114, 4);
            this.panelSeparator2.TabIndex = 11;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // StatisticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelContent);
            this.Controls.Add(this.tableLayoutPanelToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Name = "StatisticsForm";
            this.ClientSize = new System.Drawing.Size(525, 444);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tableLayoutPanelToolStrip.ResumeLayout(false);
            this.tableLayoutPanelToolStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ThemedMenuStrip menuStrip;
        private ThemedStatusStrip statusStrip;
        private ThemedToolStripStatusLabel toolStripStatusLabelDummyProgress;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelToolStrip;
        private ThemedToolStrip toolStrip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private ThemedToolStripButton buttonNew;
        private ThemedToolStripButton buttonOpen;
        private ThemedToolStripButton buttonSave;
        private System.Windows.Forms.Label labelGridTitle;
        private ThemedDataGridView dataGridView;
        private ThemedToolStripMenuItem menuItemFile;
        private ThemedToolStripMenuItem menuFileNew;
        private ThemedToolStripMenuItem menuFileOpen;
        private ThemedToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile1;
        private ThemedToolStripMenuItem menuFileExit;
        private ThemedToolStripMenuItem menuFileLogout;
        private ThemedToolStripMenuItem menuFileExportCSV;
        private ThemedToolStripMenuItem menuItemSettings;
        private ThemedToolStripMenuItem menuSettingsDevice;
        private ThemedToolStripMenuItem menuSettingsLanguage;
        private ThemedToolStripMenuItem menuSettingsRestrictedUI;
        private ThemedToolStripMenuItem menuSettingsUnrestrictUI;
        private ThemedToolStripMenuItem menuSettingsDefinePassword;
        private ThemedToolStripMenuItem menuSettingsShowDChannelTraces;
        private ThemedToolStripMenuItem menuItemHelp;
        private ThemedToolStripMenuItem menuHelpContent;
        private ThemedToolStripMenuItem menuHelpAbout;
        private ThemedToolStripMenuItem menuHelpWebsite;
        private ThemedToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ThemedToolStripButton buttonEdit;
        private ThemedToolStripButton buttonRefresh;
        private ThemedToolStripMenuItem menuEditModify;
        private ThemedToolStripMenuItem menuEditRefresh;
        private ThemedToolStripStatusLabel toolStripStatusLabelDummy;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;
        private System.Windows.Forms.Label labelReportNameValue;
        private System.Windows.Forms.Label labelPeriod;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelFromValue;
        private System.Windows.Forms.Label labelToValue;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.Label labelIntervalValue;
        private System.Windows.Forms.Label labelCreationTime;
        private System.Windows.Forms.Label labelCreationTimeValue;
        private System.Windows.Forms.Panel panelSeparator1;
        private System.Windows.Forms.Panel panelSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuFileLiveMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile2;
        private System.Windows.Forms.ToolStripMenuItem menuItemNotificationFlag;
    }
}
