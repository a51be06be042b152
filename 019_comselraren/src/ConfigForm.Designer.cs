namespace com.selraren
{
	partial class ConfigForm
	{
		private System.ComponentModel.IContainer components;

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
			this.groupBoxNetwork = new ThemedGroupBox();
			this.tableLayoutPanelNetwork = new System.Windows.Forms.TableLayoutPanel();
			this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
			this.labelTcpPort = new System.Windows.Forms.Label();
			this.groupBoxDevices = new ThemedGroupBox();
			this.tableLayoutPanelDevices = new System.Windows.Forms.TableLayoutPanel();
			this.listViewDevices = new System.Windows.Forms.ListView();
			this.contextMenuStripDevices = new ThemedContextMenuStrip(this.components);
			this.toolStripMenuItemEdit = new ThemedToolStripMenuItem();
			this.toolStripMenuItemStartStop = new ThemedToolStripMenuItem();
			this.toolStripMenuItemRemove = new ThemedToolStripMenuItem();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemDebug = new ThemedToolStripMenuItem();
			this.toolStripMenuItemUsbDump = new ThemedToolStripMenuItem();
			this.toolStripMenuItemS0PulseDump = new ThemedToolStripMenuItem();
			this.toolStripMenuItemSipDump = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListDeviceStates = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.buttonStartStop = new ThemedButton();
			this.buttonRemove = new ThemedButton();
			this.buttonEdit = new ThemedButton();
			this.splitButtonCreate = new ThemedSplitButton();
			this.groupBoxDir = new ThemedGroupBox();
			this.tableLayoutPanelDir = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxDir = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new ThemedButton();
			this.toolStripMain = new ThemedToolStrip();
			this.toolStripButtonReload = new ThemedToolStripButton();
			this.toolStripButtonPassword = new ThemedToolStripButton();
			this.toolStripButtonLicenses = new ThemedToolStripButton();
			this.toolStripButtonLanguage = new ThemedToolStripButton();
			this.toolStripButtonLogging = new ThemedToolStripButton();
			this.toolStripButtonLogout = new ThemedToolStripButton();
			this.toolStripButtonHelp = new ThemedToolStripButton();
			this.groupBoxMail = new ThemedGroupBox();
			this.tableLayoutPanelMail = new System.Windows.Forms.TableLayoutPanel();
			this.buttonMailSettings = new ThemedButton();
			this.textBoxMailSettings = new System.Windows.Forms.TextBox();
			this.groupBoxComPort = new ThemedGroupBox();
			this.tableLayoutPanelComPort = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxComPortSettings = new System.Windows.Forms.TextBox();
			this.buttonComPortSettings = new ThemedButton();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxTapi = new ThemedGroupBox();
			this.tableLayoutPanelTapi = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxTapiSettings = new System.Windows.Forms.TextBox();
			this.buttonTapiSettings = new ThemedButton();
			this.groupBoxNetwork.SuspendLayout();
			this.tableLayoutPanelNetwork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
			this.groupBoxDevices.SuspendLayout();
			this.tableLayoutPanelDevices.SuspendLayout();
			this.contextMenuStripDevices.SuspendLayout();
			this.tableLayoutPanelButtons.SuspendLayout();
			this.groupBoxDir.SuspendLayout();
			this.tableLayoutPanelDir.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			this.groupBoxMail.SuspendLayout();
			this.tableLayoutPanelMail.SuspendLayout();
			this.groupBoxComPort.SuspendLayout();
			this.tableLayoutPanelComPort.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.groupBoxTapi.SuspendLayout();
			this.tableLayoutPanelTapi.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxNetwork
			// 
			this.groupBoxNetwork.AutoSize = true;
			this.groupBoxNetwork.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxNetwork.Controls.Add(this.tableLayoutPanelNetwork);
			this.groupBoxNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNetwork.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxNetwork.Location = new System.Drawing.Point(12, 252);
			this.groupBoxNetwork.Name = "groupBoxNetwork";
			this.groupBoxNetwork.Size = new System.Drawing.Size(559, 49);
			this.groupBoxNetwork.TabIndex = 4;
			this.groupBoxNetwork.TabStop = false;
			this.groupBoxNetwork.Text = "Network Parameters";
			// 
			// tableLayoutPanelNetwork
			// 
			this.tableLayoutPanelNetwork.AutoSize = true;
			this.tableLayoutPanelNetwork.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelNetwork.ColumnCount = 2;
			this.tableLayoutPanelNetwork.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelNetwork.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelNetwork.Controls.Add(this.numericUpDownPort, 1, 0);
			this.tableLayoutPanelNetwork.Controls.Add(this.labelTcpPort, 0, 0);
			this.tableLayoutPanelNetwork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelNetwork.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelNetwork.Name = "tableLayoutPanelNetwork";
			this.tableLayoutPanelNetwork.RowCount = 1;
			this.tableLayoutPanelNetwork.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNetwork.Size = new System.Drawing.Size(553, 28);
			this.tableLayoutPanelNetwork.TabIndex = 2;
			// 
			// numericUpDownPort
			// 
			this.numericUpDownPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.numericUpDownPort.Location = new System.Drawing.Point(114, 3);
			this.numericUpDownPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numericUpDownPort.Minimum = new decimal(new int[] {
			1024,
			0,
			0,
			0});
			this.numericUpDownPort.Name = "numericUpDownPort";
			this.numericUpDownPort.Size = new System.Drawing.Size(96, 22);
			this.numericUpDownPort.TabIndex = 1;
			this.numericUpDownPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownPort.Value = new decimal(new int[] {
			20000,
			0,
			0,
			0});
			this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
			// 
			// labelTcpPort
			// 
			this.labelTcpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTcpPort.AutoSize = true;
			this.labelTcpPort.Location = new System.Drawing.Point(15, 7);
			this.labelTcpPort.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
			this.labelTcpPort.Name = "labelTcpPort";
			this.labelTcpPort.Size = new System.Drawing.Size(93, 13);
			this.labelTcpPort.TabIndex = 0;
			this.labelTcpPort.Text = "TCP Port-Number";
			this.labelTcpPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxDevices
			// 
			this.groupBoxDevices.AutoSize = true;
			this.groupBoxDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDevices.Controls.Add(this.tableLayoutPanelDevices);
			this.groupBoxDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDevices.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxDevices.Location = new System.Drawing.Point(12, 307);
			this.groupBoxDevices.Name = "groupBoxDevices";
			this.groupBoxDevices.Size = new System.Drawing.Size(559, 282);
			this.groupBoxDevices.TabIndex = 0;
			this.groupBoxDevices.TabStop = false;
			this.groupBoxDevices.Text = "Devices";
			// 
			// tableLayoutPanelDevices
			// 
			this.tableLayoutPanelDevices.AutoSize = true;
			this.tableLayoutPanelDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDevices.ColumnCount = 2;
			this.tableLayoutPanelDevices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDevices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDevices.Controls.Add(this.listViewDevices, 0, 0);
			this.tableLayoutPanelDevices.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
			this.tableLayoutPanelDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDevices.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDevices.Name = "tableLayoutPanelDevices";
			this.tableLayoutPanelDevices.RowCount = 1;
			this.tableLayoutPanelDevices.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDevices.Size = new System.Drawing.Size(553, 261);
			this.tableLayoutPanelDevices.TabIndex = 5;
			// 
			// listViewDevices
			// 
			this.listViewDevices.ContextMenuStrip = this.contextMenuStripDevices;
			this.listViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewDevices.HideSelection = false;
			this.listViewDevices.Location = new System.Drawing.Point(3, 3);
			this.listViewDevices.MultiSelect = false;
			this.listViewDevices.Name = "listViewDevices";
			this.listViewDevices.Size = new System.Drawing.Size(451, 255);
			this.listViewDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewDevices.StateImageList = this.imageListDeviceStates;
			this.listViewDevices.TabIndex = 0;
			this.listViewDevices.UseCompatibleStateImageBehavior = false;
			this.listViewDevices.View = System.Windows.Forms.View.List;
			this.listViewDevices.SelectedIndexChanged += new System.EventHandler(this.listViewDevices_SelectedIndexChanged);
			this.listViewDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDevices_MouseDoubleClick);
			// 
			// contextMenuStripDevices
			// 
			this.contextMenuStripDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemEdit,
			this.toolStripMenuItemStartStop,
			this.toolStripMenuItemRemove,
			this.toolStripSeparator,
			this.toolStripMenuItemDebug});
			this.contextMenuStripDevices.Name = "contextMenuStripDevices";
			this.contextMenuStripDevices.ShowImageMargin = false;
			this.contextMenuStripDevices.Size = new System.Drawing.Size(128, 120);
			// 
			// toolStripMenuItemEdit
			// 
			this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
			this.toolStripMenuItemEdit.Size = new System.Drawing.Size(127, 22);
			this.toolStripMenuItemEdit.Text = "Edit";
			this.toolStripMenuItemEdit.Click += new System.EventHandler(this.toolStripMenuItemEdit_Click);
			// 
			// toolStripMenuItemStartStop
			// 
			this.toolStripMenuItemStartStop.Name = "toolStripMenuItemStartStop";
			this.toolStripMenuItemStartStop.Size = new System.Drawing.Size(127, 22);
			this.toolStripMenuItemStartStop.Text = "Stop";
			this.toolStripMenuItemStartStop.Click += new System.EventHandler(this.toolStripMenuItemStop_Click);
			// 
			// toolStripMenuItemRemove
			// 
			this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
			this.toolStripMenuItemRemove.Size = new System.Drawing.Size(127, 22);
			this.toolStripMenuItemRemove.Text = "Remove";
			this.toolStripMenuItemRemove.Click += new System.EventHandler(this.toolStripMenuItemRemove_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(124, 6);
			// 
			// toolStripMenuItemDebug
			// 
			this.toolStripMenuItemDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemUsbDump,
			this.toolStripMenuItemS0PulseDump,
			this.toolStripMenuItemSipDump});
			this.toolStripMenuItemDebug.ForeColor = System.Drawing.SystemColors.ControlText;
			this.toolStripMenuItemDebug.Name = "toolStripMenuItemDebug";
			this.toolStripMenuItemDebug.Size = new System.Drawing.Size(127, 22);
			this.toolStripMenuItemDebug.Text = "Debug";
			// 
			// toolStripMenuItemUsbDump
			// 
			this.toolStripMenuItemUsbDump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemUsbDump.Name = "toolStripMenuItemUsbDump";
			this.toolStripMenuItemUsbDump.Size = new System.Drawing.Size(170, 22);
			this.toolStripMenuItemUsbDump.Text = "USB Dump on";
			this.toolStripMenuItemUsbDump.Click += new System.EventHandler(this.toolStripMenuItemUsbDump_Click);
			// 
			// toolStripMenuItemS0PulseDump
			// 
			this.toolStripMenuItemS0PulseDump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripMenuItemS0PulseDump.Name = "toolStripMenuItemS0PulseDump";
			this.toolStripMenuItemS0PulseDump.Size = new System.Drawing.Size(170, 22);
			this.toolStripMenuItemS0PulseDump.Text = "S0 Pulse Dump on";
			this.toolStripMenuItemS0PulseDump.Click += new System.EventHandler(this.toolStripMenuItemS0PulseDump_Click);
			// 
			// toolStripMenuItemSipDump
			// 
			this.toolStripMenuItemSipDump.Name = "toolStripMenuItemSipDump";
			this.toolStripMenuItemSipDump.Size = new System.Drawing.Size(170, 22);
			this.toolStripMenuItemSipDump.Text = "SIP Dump on";
			this.toolStripMenuItemSipDump.Click += new System.EventHandler(this.toolStripMenuItemSipDump_Click);
			// 
			// imageListDeviceStates
			// 
			this.imageListDeviceStates.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListDeviceStates.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListDeviceStates.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tableLayoutPanelButtons
			// 
			this.tableLayoutPanelButtons.AutoSize = true;
			this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelButtons.ColumnCount = 1;
			this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelButtons.Controls.Add(this.buttonStartStop, 0, 3);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonEdit, 0, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.splitButtonCreate, 0, 0);
			this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelButtons.Location = new System.Drawing.Point(457, 0);
			this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			this.tableLayoutPanelButtons.RowCount = 4;
			this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 261);
			this.tableLayoutPanelButtons.TabIndex = 1;
			// 
			// buttonStartStop
			// 
			this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonStartStop.AutoSize = true;
			this.buttonStartStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonStartStop.Location = new System.Drawing.Point(3, 231);
			this.buttonStartStop.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonStartStop.Name = "buttonStartStop";
			this.buttonStartStop.Size = new System.Drawing.Size(90, 27);
			this.buttonStartStop.TabIndex = 4;
			this.buttonStartStop.Text = "Stop";
			this.buttonStartStop.UseVisualStyleBackColor = true;
			this.buttonStartStop.Click += new System.EventHandler(this.buttonStartStop_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.AutoSize = true;
			this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonRemove.Location = new System.Drawing.Point(3, 69);
			this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(90, 27);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEdit.AutoSize = true;
			this.buttonEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonEdit.Location = new System.Drawing.Point(3, 36);
			this.buttonEdit.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(90, 27);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// splitButtonCreate
			// 
			this.splitButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.splitButtonCreate.ImageKey = "Normal";
			this.splitButtonCreate.Location = new System.Drawing.Point(3, 3);
			this.splitButtonCreate.MinimumSize = new System.Drawing.Size(90, 27);
			this.splitButtonCreate.Name = "splitButtonCreate";
			this.splitButtonCreate.Size = new System.Drawing.Size(90, 27);
			this.splitButtonCreate.TabIndex = 5;
			this.splitButtonCreate.Text = "Create";
			this.splitButtonCreate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.splitButtonCreate.UseVisualStyleBackColor = true;
			this.splitButtonCreate.ButtonClick += new System.EventHandler(this.splitButtonCreate_ButtonClick);
			// 
			// groupBoxDir
			// 
			this.groupBoxDir.AutoSize = true;
			this.groupBoxDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDir.Controls.Add(this.tableLayoutPanelDir);
			this.groupBoxDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDir.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxDir.Location = new System.Drawing.Point(12, 12);
			this.groupBoxDir.Name = "groupBoxDir";
			this.groupBoxDir.Size = new System.Drawing.Size(559, 54);
			this.groupBoxDir.TabIndex = 1;
			this.groupBoxDir.TabStop = false;
			this.groupBoxDir.Text = "Server Storage Dir";
			// 
			// tableLayoutPanelDir
			// 
			this.tableLayoutPanelDir.AutoSize = true;
			this.tableLayoutPanelDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDir.ColumnCount = 2;
			this.tableLayoutPanelDir.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDir.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDir.Controls.Add(this.textBoxDir, 0, 0);
			this.tableLayoutPanelDir.Controls.Add(this.buttonBrowse, 1, 0);
			this.tableLayoutPanelDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDir.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDir.Name = "tableLayoutPanelDir";
			this.tableLayoutPanelDir.RowCount = 1;
			this.tableLayoutPanelDir.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDir.Size = new System.Drawing.Size(553, 33);
			this.tableLayoutPanelDir.TabIndex = 2;
			// 
			// textBoxDir
			// 
			this.textBoxDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDir.Location = new System.Drawing.Point(3, 5);
			this.textBoxDir.Name = "textBoxDir";
			this.textBoxDir.ReadOnly = true;
			this.textBoxDir.Size = new System.Drawing.Size(514, 22);
			this.textBoxDir.TabIndex = 1;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.AutoSize = true;
			this.buttonBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonBrowse.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.buttonBrowse.Location = new System.Drawing.Point(523, 3);
			this.buttonBrowse.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(27, 27);
			this.buttonBrowse.TabIndex = 0;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// toolStripMain
			// 
			this.toolStripMain.AutoWrapText = true;
			this.toolStripMain.EqualButtonSize = true;
			this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripMain.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonReload,
			this.toolStripButtonPassword,
			this.toolStripButtonLicenses,
			this.toolStripButtonLanguage,
			this.toolStripButtonLogging,
			this.toolStripButtonLogout,
			this.toolStripButtonHelp});
			this.toolStripMain.Location = new System.Drawing.Point(0, 0);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(578, 46);
			this.toolStripMain.TabIndex = 1;
			this.toolStripMain.Text = "toolStrip1";
			// 
			// toolStripButtonReload
			// 
			this.toolStripButtonReload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.toolStripButtonReload.Image = DefaultResources.view_refresh_32x32;
			this.toolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonReload.Name = "toolStripButtonReload";
			this.toolStripButtonReload.Size = new System.Drawing.Size(50, 43);
			this.toolStripButtonReload.Text = "Refresh";
			this.toolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonReload.Click += new System.EventHandler(this.toolStripButtonReload_Click);
			// 
			// toolStripButtonPassword
			// 
			this.toolStripButtonPassword.Image = DefaultResources.preferences_password_32x32;
			this.toolStripButtonPassword.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPassword.Name = "toolStripButtonPassword";
			this.toolStripButtonPassword.Size = new System.Drawing.Size(61, 43);
			this.toolStripButtonPassword.Text = "Password";
			this.toolStripButtonPassword.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonPassword.Click += new System.EventHandler(this.toolStripButtonPassword_Click);
			// 
			// toolStripButtonLicenses
			// 
			this.toolStripButtonLicenses.Image = DefaultResources.license_32x32;
			this.toolStripButtonLicenses.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLicenses.Name = "toolStripButtonLicenses";
			this.toolStripButtonLicenses.Size = new System.Drawing.Size(55, 43);
			this.toolStripButtonLicenses.Text = "Licenses";
			this.toolStripButtonLicenses.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonLicenses.Click += new System.EventHandler(this.toolStripButtonLicenses_Click);
			// 
			// toolStripButtonLanguage
			// 
			this.toolStripButtonLanguage.Image = DefaultResources.preferences_language_32x32;
			this.toolStripButtonLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLanguage.Name = "toolStripButtonLanguage";
			this.toolStripButtonLanguage.Size = new System.Drawing.Size(63, 43);
			this.toolStripButtonLanguage.Text = "Language";
			this.toolStripButtonLanguage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonLanguage.Click += new System.EventHandler(this.toolStripButtonLanguage_Click);
			// 
			// toolStripButtonLogging
			// 
			this.toolStripButtonLogging.Image = DefaultResources.edit_32x32;
			this.toolStripButtonLogging.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLogging.Name = "toolStripButtonLogging";
			this.toolStripButtonLogging.Size = new System.Drawing.Size(55, 43);
			this.toolStripButtonLogging.Text = "Logging";
			this.toolStripButtonLogging.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonLogging.Click += new System.EventHandler(this.toolStripButtonLogging_Click);
			// 
			// toolStripButtonLogout
			// 
			this.toolStripButtonLogout.Image = DefaultResources.application_logout_32x32;
			this.toolStripButtonLogout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLogout.Name = "toolStripButtonLogout";
			this.toolStripButtonLogout.Size = new System.Drawing.Size(49, 43);
			this.toolStripButtonLogout.Text = "Logout";
			this.toolStripButtonLogout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonLogout.Click += new System.EventHandler(this.toolStripButtonLogout_Click);
			// 
			// toolStripButtonHelp
			// 
			this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonHelp.Image = DefaultResources.help_about_32x32;
			this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHelp.Name = "toolStripButtonHelp";
			this.toolStripButtonHelp.Size = new System.Drawing.Size(32, 43);
			this.toolStripButtonHelp.Text = "Info";
			this.toolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
			// 
			// groupBoxMail
			// 
			this.groupBoxMail.AutoSize = true;
			this.groupBoxMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxMail.Controls.Add(this.tableLayoutPanelMail);
			this.groupBoxMail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMail.Location = new System.Drawing.Point(12, 72);
			this.groupBoxMail.Name = "groupBoxMail";
			this.groupBoxMail.Size = new System.Drawing.Size(559, 54);
			this.groupBoxMail.TabIndex = 2;
			this.groupBoxMail.TabStop = false;
			this.groupBoxMail.Text = "Mail Settings";
			// 
			// tableLayoutPanelMail
			// 
			this.tableLayoutPanelMail.AutoSize = true;
			this.tableLayoutPanelMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMail.ColumnCount = 2;
			this.tableLayoutPanelMail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMail.Controls.Add(this.buttonMailSettings, 1, 0);
			this.tableLayoutPanelMail.Controls.Add(this.textBoxMailSettings, 0, 0);
			this.tableLayoutPanelMail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMail.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelMail.Name = "tableLayoutPanelMail";
			this.tableLayoutPanelMail.RowCount = 1;
			this.tableLayoutPanelMail.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMail.Size = new System.Drawing.Size(553, 33);
			this.tableLayoutPanelMail.TabIndex = 2;
			// 
			// buttonMailSettings
			// 
			this.buttonMailSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonMailSettings.AutoSize = true;
			this.buttonMailSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonMailSettings.Location = new System.Drawing.Point(523, 3);
			this.buttonMailSettings.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonMailSettings.Name = "buttonMailSettings";
			this.buttonMailSettings.Size = new System.Drawing.Size(27, 27);
			this.buttonMailSettings.TabIndex = 0;
			this.buttonMailSettings.Text = "...";
			this.buttonMailSettings.UseVisualStyleBackColor = true;
			this.buttonMailSettings.Click += new System.EventHandler(this.buttonMailSettings_Click);
			// 
			// textBoxMailSettings
			// 
			this.textBoxMailSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxMailSettings.Location = new System.Drawing.Point(3, 5);
			this.textBoxMailSettings.Name = "textBoxMailSettings";
			this.textBoxMailSettings.ReadOnly = true;
			this.textBoxMailSettings.Size = new System.Drawing.Size(514, 22);
			this.textBoxMailSettings.TabIndex = 1;
			// 
			// groupBoxComPort
			// 
			this.groupBoxComPort.AutoSize = true;
			this.groupBoxComPort.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxComPort.Controls.Add(this.tableLayoutPanelComPort);
			this.groupBoxComPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxComPort.Location = new System.Drawing.Point(12, 132);
			this.groupBoxComPort.Name = "groupBoxComPort";
			this.groupBoxComPort.Size = new System.Drawing.Size(559, 54);
			this.groupBoxComPort.TabIndex = 3;
			this.groupBoxComPort.TabStop = false;
			this.groupBoxComPort.Text = "COM Port Settings";
			// 
			// tableLayoutPanelComPort
			// 
			this.tableLayoutPanelComPort.AutoSize = true;
			this.tableLayoutPanelComPort.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelComPort.ColumnCount = 2;
			this.tableLayoutPanelComPort.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelComPort.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelComPort.Controls.Add(this.textBoxComPortSettings, 0, 0);
			this.tableLayoutPanelComPort.Controls.Add(this.buttonComPortSettings, 1, 0);
			this.tableLayoutPanelComPort.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelComPort.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelComPort.Name = "tableLayoutPanelComPort";
			this.tableLayoutPanelComPort.RowCount = 1;
			this.tableLayoutPanelComPort.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelComPort.Size = new System.Drawing.Size(553, 33);
			this.tableLayoutPanelComPort.TabIndex = 2;
			// 
			// textBoxComPortSettings
			// 
			this.textBoxComPortSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxComPortSettings.Location = new System.Drawing.Point(3, 5);
			this.textBoxComPortSettings.Name = "textBoxComPortSettings";
			this.textBoxComPortSettings.ReadOnly = true;
			this.textBoxComPortSettings.Size = new System.Drawing.Size(514, 22);
			this.textBoxComPortSettings.TabIndex = 1;
			// 
			// buttonComPortSettings
			// 
			this.buttonComPortSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonComPortSettings.AutoSize = true;
			this.buttonComPortSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonComPortSettings.Location = new System.Drawing.Point(523, 3);
			this.buttonComPortSettings.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonComPortSettings.Name = "buttonComPortSettings";
			this.buttonComPortSettings.Size = new System.Drawing.Size(27, 27);
			this.buttonComPortSettings.TabIndex = 0;
			this.buttonComPortSettings.Text = "...";
			this.buttonComPortSettings.UseVisualStyleBackColor = true;
			this.buttonComPortSettings.Click += new System.EventHandler(this.buttonComPortSettings_Click);
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDevices, 0, 5);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxNetwork, 0, 4);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxComPort, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxMail, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDir, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxTapi, 0, 3);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 46);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
			this.tableLayoutPanelDialog.RowCount = 6;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(578, 601);
			this.tableLayoutPanelDialog.TabIndex = 5;
			// 
			// groupBoxTapi
			// 
			this.groupBoxTapi.AutoSize = true;
			this.groupBoxTapi.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxTapi.Controls.Add(this.tableLayoutPanelTapi);
			this.groupBoxTapi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTapi.Location = new System.Drawing.Point(12, 192);
			this.groupBoxTapi.Name = "groupBoxTapi";
			this.groupBoxTapi.Size = new System.Drawing.Size(559, 54);
			this.groupBoxTapi.TabIndex = 5;
			this.groupBoxTapi.TabStop = false;
			this.groupBoxTapi.Text = "TAPI Call Matching Settings";
			// 
			// tableLayoutPanelTapi
			// 
			this.tableLayoutPanelTapi.AutoSize = true;
			this.tableLayoutPanelTapi.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelTapi.ColumnCount = 2;
			this.tableLayoutPanelTapi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTapi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelTapi.Controls.Add(this.textBoxTapiSettings, 0, 0);
			this.tableLayoutPanelTapi.Controls.Add(this.buttonTapiSettings, 1, 0);
			this.tableLayoutPanelTapi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTapi.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelTapi.Name = "tableLayoutPanelTapi";
			this.tableLayoutPanelTapi.RowCount = 1;
			this.tableLayoutPanelTapi.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelTapi.Size = new System.Drawing.Size(553, 33);
			this.tableLayoutPanelTapi.TabIndex = 0;
			// 
			// textBoxTapiSettings
			// 
			this.textBoxTapiSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTapiSettings.Location = new System.Drawing.Point(3, 5);
			this.textBoxTapiSettings.Name = "textBoxTapiSettings";
			this.textBoxTapiSettings.ReadOnly = true;
			this.textBoxTapiSettings.Size = new System.Drawing.Size(514, 22);
			this.textBoxTapiSettings.TabIndex = 2;
			// 
			// buttonTapiSettings
			// 
			this.buttonTapiSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTapiSettings.AutoSize = true;
			this.buttonTapiSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonTapiSettings.Location = new System.Drawing.Point(523, 3);
			this.buttonTapiSettings.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonTapiSettings.Name = "buttonTapiSettings";
			this.buttonTapiSettings.Size = new System.Drawing.Size(27, 27);
			this.buttonTapiSettings.TabIndex = 1;
			this.buttonTapiSettings.Text = "...";
			this.buttonTapiSettings.UseVisualStyleBackColor = true;
			this.buttonTapiSettings.Click += new System.EventHandler(this.buttonTapiSettings_Click);
			// 
			// ConfigForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(578, 647);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Controls.Add(this.toolStripMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "ConfigForm";
			this.Text = "Configuration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Config_FormClosing);
			this.Shown += new System.EventHandler(this.Config_Shown);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Config_HelpRequested);
			this.groupBoxNetwork.ResumeLayout(false);
			this.groupBoxNetwork.PerformLayout();
			this.tableLayoutPanelNetwork.ResumeLayout(false);
			this.tableLayoutPanelNetwork.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
			this.groupBoxDevices.ResumeLayout(false);
			this.groupBoxDevices.PerformLayout();
			this.tableLayoutPanelDevices.ResumeLayout(false);
			this.tableLayoutPanelDevices.PerformLayout();
			this.contextMenuStripDevices.ResumeLayout(false);
			this.tableLayoutPanelButtons.ResumeLayout(false);
			this.tableLayoutPanelButtons.PerformLayout();
			this.groupBoxDir.ResumeLayout(false);
			this.groupBoxDir.PerformLayout();
			this.tableLayoutPanelDir.ResumeLayout(false);
			this.tableLayoutPanelDir.PerformLayout();
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.groupBoxMail.ResumeLayout(false);
			this.groupBoxMail.PerformLayout();
			this.tableLayoutPanelMail.ResumeLayout(false);
			this.tableLayoutPanelMail.PerformLayout();
			this.groupBoxComPort.ResumeLayout(false);
			this.groupBoxComPort.PerformLayout();
			this.tableLayoutPanelComPort.ResumeLayout(false);
			this.tableLayoutPanelComPort.PerformLayout();
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.groupBoxTapi.ResumeLayout(false);
			this.groupBoxTapi.PerformLayout();
			this.tableLayoutPanelTapi.ResumeLayout(false);
			this.tableLayoutPanelTapi.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.NumericUpDown numericUpDownPort;
		private System.Windows.Forms.Label labelTcpPort;
		private ThemedGroupBox groupBoxDir;
		private ThemedGroupBox groupBoxMail;
		private ThemedGroupBox groupBoxComPort;
		private ThemedGroupBox groupBoxTapi;
		private ThemedGroupBox groupBoxNetwork;
		private ThemedGroupBox groupBoxDevices;
		private ThemedButton buttonBrowse;
		private ThemedButton buttonMailSettings;
		private ThemedButton buttonComPortSettings;
		private ThemedButton buttonTapiSettings;
		private ThemedSplitButton splitButtonCreate;
		private ThemedButton buttonEdit;
		private ThemedButton buttonRemove;
		private ThemedButton buttonStartStop;
		private System.Windows.Forms.TextBox textBoxDir;
		private System.Windows.Forms.TextBox textBoxMailSettings;
		private System.Windows.Forms.TextBox textBoxComPortSettings;
		private System.Windows.Forms.TextBox textBoxTapiSettings;
		private ThemedToolStrip toolStripMain;
		private ThemedToolStripButton toolStripButtonReload;
		private ThemedToolStripButton toolStripButtonPassword;
		private ThemedToolStripButton toolStripButtonLanguage;
		private ThemedToolStripButton toolStripButtonLogout;
		private ThemedToolStripButton toolStripButtonHelp;
		private ThemedContextMenuStrip contextMenuStripDevices;
		private ThemedToolStripMenuItem toolStripMenuItemEdit;
		private ThemedToolStripMenuItem toolStripMenuItemStartStop;
		private ThemedToolStripMenuItem toolStripMenuItemRemove;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private ThemedToolStripMenuItem toolStripMenuItemDebug;
		private ThemedToolStripMenuItem toolStripMenuItemUsbDump;
		private ThemedToolStripMenuItem toolStripMenuItemS0PulseDump;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTapi;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDir;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMail;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelComPort;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNetwork;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDevices;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.ListView listViewDevices;
		private System.Windows.Forms.ImageList imageListDeviceStates;
		private ThemedToolStripButton toolStripButtonLicenses;
		private ThemedToolStripButton toolStripButtonLogging;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSipDump;
	}
}
