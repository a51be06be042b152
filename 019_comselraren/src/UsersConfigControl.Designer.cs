namespace com.selraren
{
	partial class UsersConfigControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxHostExtension = new com.selraren.ThemedGroupBox();
			this.tableLayoutPanelHostExtension = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSelectHostExtensionTableFile = new com.selraren.ThemedButton();
			this.pictureBoxHelpHostExtension = new com.selraren.ThemedPictureBox();
			this.checkBoxHostExtension = new com.selraren.ThemedCheckBox();
			this.labelHostExtensionTableFile = new System.Windows.Forms.Label();
			this.textBoxHostExtensionTableFile = new System.Windows.Forms.TextBox();
			this.groupBoxLdap = new com.selraren.ThemedGroupBox();
			this.tableLayoutPanelLdap = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxHelpLdap = new com.selraren.ThemedPictureBox();
			this.checkBoxLdap = new com.selraren.ThemedCheckBox();
			this.labelLdapDomain = new System.Windows.Forms.Label();
			this.textBoxLdapDomain = new System.Windows.Forms.TextBox();
			this.groupBoxLocalUsers = new com.selraren.ThemedGroupBox();
			this.tableLayoutPanelLocalUsers = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelUserList = new System.Windows.Forms.TableLayoutPanel();
			this.listViewLocalUsers = new System.Windows.Forms.ListView();
			this.name = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.buttonAdd = new com.selraren.ThemedButton();
			this.buttonDelete = new com.selraren.ThemedButton();
			this.tableLayoutPanelUserInfo = new System.Windows.Forms.TableLayoutPanel();
			this.labelEmailValue = new System.Windows.Forms.Label();
			this.labelPhoneValue = new System.Windows.Forms.Label();
			this.labelGroupValue = new System.Windows.Forms.Label();
			this.labelEmail = new System.Windows.Forms.Label();
			this.labelPhone = new System.Windows.Forms.Label();
			this.labelGroup = new System.Windows.Forms.Label();
			this.labelDisplayName = new System.Windows.Forms.Label();
			this.labelLoginName = new System.Windows.Forms.Label();
			this.checkBoxEnabled = new com.selraren.ReadOnlyCheckBox();
			this.buttonChangePassword = new com.selraren.ThemedButton();
			this.labelLoginNameValue = new System.Windows.Forms.Label();
			this.buttonChangeSettings = new com.selraren.ThemedButton();
			this.toolTipLdap = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipHostExtension = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanelDialog.SuspendLayout();
			this.groupBoxHostExtension.SuspendLayout();
			this.tableLayoutPanelHostExtension.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpHostExtension)).BeginInit();
			this.groupBoxLdap.SuspendLayout();
			this.tableLayoutPanelLdap.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpLdap)).BeginInit();
			this.groupBoxLocalUsers.SuspendLayout();
			this.tableLayoutPanelLocalUsers.SuspendLayout();
			this.tableLayoutPanelUserList.SuspendLayout();
			this.tableLayoutPanelUserInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxHostExtension, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLdap, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxLocalUsers, 0, 2);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
			this.tableLayoutPanelDialog.RowCount = 3;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(523, 422);
			this.tableLayoutPanelDialog.TabIndex = 0;
			// 
			// groupBoxHostExtension
			// 
			this.groupBoxHostExtension.AutoSize = true;
			this.groupBoxHostExtension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxHostExtension.Controls.Add(this.tableLayoutPanelHostExtension);
			this.groupBoxHostExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxHostExtension.Location = new System.Drawing.Point(15, 96);
			this.groupBoxHostExtension.Name = "groupBoxHostExtension";
			this.groupBoxHostExtension.Size = new System.Drawing.Size(604, 80);
			this.groupBoxHostExtension.TabIndex = 2;
			this.groupBoxHostExtension.TabStop = false;
			this.groupBoxHostExtension.Text = "Global User Extension Look-up";
			// 
			// tableLayoutPanelHostExtension
			// 
			this.tableLayoutPanelHostExtension.AutoSize = true;
			this.tableLayoutPanelHostExtension.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelHostExtension.ColumnCount = 5;
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelHostExtension.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelHostExtension.Controls.Add(this.buttonSelectHostExtensionTableFile, 4, 1);
			this.tableLayoutPanelHostExtension.Controls.Add(this.pictureBoxHelpHostExtension, 1, 0);
			this.tableLayoutPanelHostExtension.Controls.Add(this.checkBoxHostExtension, 0, 0);
			this.tableLayoutPanelHostExtension.Controls.Add(this.labelHostExtensionTableFile, 0, 1);
			this.tableLayoutPanelHostExtension.Controls.Add(this.textBoxHostExtensionTableFile, 1, 1);
			this.tableLayoutPanelHostExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelHostExtension.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelHostExtension.Name = "tableLayoutPanelHostExtension";
			this.tableLayoutPanelHostExtension.RowCount = 2;
			this.tableLayoutPanelHostExtension.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelHostExtension.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelHostExtension.Size = new System.Drawing.Size(598, 59);
			this.tableLayoutPanelHostExtension.TabIndex = 0;
			// 
			// buttonSelectHostExtensionTableFile
			// 
			this.buttonSelectHostExtensionTableFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.buttonSelectHostExtensionTableFile.AutoSize = true;
			this.buttonSelectHostExtensionTableFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonSelectHostExtensionTableFile.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.buttonSelectHostExtensionTableFile.Image = null;
			this.buttonSelectHostExtensionTableFile.Location = new System.Drawing.Point(568, 29);
			this.buttonSelectHostExtensionTableFile.MinimumSize = new System.Drawing.Size(27, 27);
			this.buttonSelectHostExtensionTableFile.Name = "buttonSelectHostExtensionTableFile";
			this.buttonSelectHostExtensionTableFile.Size = new System.Drawing.Size(27, 27);
			this.buttonSelectHostExtensionTableFile.TabIndex = 6;
			this.buttonSelectHostExtensionTableFile.Text = "...";
			this.buttonSelectHostExtensionTableFile.UseVisualStyleBackColor = true;
			this.buttonSelectHostExtensionTableFile.Click += new System.EventHandler(this.buttonSelectHostExtensionTableFile_Click);
			// 
			// pictureBoxHelpHostExtension
			// 
			this.pictureBoxHelpHostExtension.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxHelpHostExtension.Image = DefaultResources.help_tooltip;
			this.pictureBoxHelpHostExtension.Location = new System.Drawing.Point(352, 3);
			this.pictureBoxHelpHostExtension.Name = "pictureBoxHelpHostExtension";
			this.pictureBoxHelpHostExtension.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxHelpHostExtension.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHelpHostExtension.TabIndex = 4;
			this.pictureBoxHelpHostExtension.TabStop = false;
			this.pictureBoxHelpHostExtension.Click += new System.EventHandler(this.pictureBoxHelpHostExtension_Click);
			this.pictureBoxHelpHostExtension.MouseLeave += new System.EventHandler(this.pictureBoxHelpHostExtension_MouseLeave);
			this.pictureBoxHelpHostExtension.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelpHostExtension_MouseMove);
			// 
			// checkBoxHostExtension
			// 
			this.checkBoxHostExtension.AutoSize = true;
			this.tableLayoutPanelHostExtension.SetColumnSpan(this.checkBoxHostExtension, 2);
			this.checkBoxHostExtension.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxHostExtension.Image = null;
			this.checkBoxHostExtension.ImageSize = new System.Drawing.Size(0, 0);
			this.checkBoxHostExtension.Location = new System.Drawing.Point(3, 3);
			this.checkBoxHostExtension.Name = "checkBoxHostExtension";
			this.checkBoxHostExtension.Size = new System.Drawing.Size(343, 20);
			this.checkBoxHostExtension.TabIndex = 0;
			this.checkBoxHostExtension.Text = "Enable global user extension look-up by host-extension table";
			this.checkBoxHostExtension.UseVisualStyleBackColor = true;
			this.checkBoxHostExtension.CheckedChanged += new System.EventHandler(this.checkBoxHostExtension_CheckedChanged);
			// 
			// labelHostExtensionTableFile
			// 
			this.labelHostExtensionTableFile.AutoSize = true;
			this.labelHostExtensionTableFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelHostExtensionTableFile.Location = new System.Drawing.Point(3, 26);
			this.labelHostExtensionTableFile.Name = "labelHostExtensionTableFile";
			this.labelHostExtensionTableFile.Size = new System.Drawing.Size(136, 33);
			this.labelHostExtensionTableFile.TabIndex = 1;
			this.labelHostExtensionTableFile.Text = "Host-Extension Table File";
			this.labelHostExtensionTableFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxHostExtensionTableFile
			// 
			this.textBoxHostExtensionTableFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelHostExtension.SetColumnSpan(this.textBoxHostExtensionTableFile, 3);
			this.textBoxHostExtensionTableFile.Location = new System.Drawing.Point(145, 31);
			this.textBoxHostExtensionTableFile.Name = "textBoxHostExtensionTableFile";
			this.textBoxHostExtensionTableFile.ReadOnly = true;
			this.textBoxHostExtensionTableFile.Size = new System.Drawing.Size(417, 22);
			this.textBoxHostExtensionTableFile.TabIndex = 2;
			// 
			// groupBoxLdap
			// 
			this.groupBoxLdap.AutoSize = true;
			this.groupBoxLdap.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxLdap.Controls.Add(this.tableLayoutPanelLdap);
			this.groupBoxLdap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLdap.Location = new System.Drawing.Point(15, 15);
			this.groupBoxLdap.Name = "groupBoxLdap";
			this.groupBoxLdap.Size = new System.Drawing.Size(604, 75);
			this.groupBoxLdap.TabIndex = 0;
			this.groupBoxLdap.TabStop = false;
			this.groupBoxLdap.Text = "LDAP Support";
			// 
			// tableLayoutPanelLdap
			// 
			this.tableLayoutPanelLdap.AutoSize = true;
			this.tableLayoutPanelLdap.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLdap.ColumnCount = 4;
			this.tableLayoutPanelLdap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLdap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLdap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLdap.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLdap.Controls.Add(this.pictureBoxHelpLdap, 2, 0);
			this.tableLayoutPanelLdap.Controls.Add(this.checkBoxLdap, 0, 0);
			this.tableLayoutPanelLdap.Controls.Add(this.labelLdapDomain, 0, 1);
			this.tableLayoutPanelLdap.Controls.Add(this.textBoxLdapDomain, 1, 1);
			this.tableLayoutPanelLdap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLdap.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelLdap.Name = "tableLayoutPanelLdap";
			this.tableLayoutPanelLdap.RowCount = 2;
			this.tableLayoutPanelLdap.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLdap.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLdap.Size = new System.Drawing.Size(598, 54);
			this.tableLayoutPanelLdap.TabIndex = 0;
			// 
			// pictureBoxHelpLdap
			// 
			this.pictureBoxHelpLdap.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxHelpLdap.Image = DefaultResources.help_tooltip;
			this.pictureBoxHelpLdap.Location = new System.Drawing.Point(179, 3);
			this.pictureBoxHelpLdap.Name = "pictureBoxHelpLdap";
			this.pictureBoxHelpLdap.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxHelpLdap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHelpLdap.TabIndex = 4;
			this.pictureBoxHelpLdap.TabStop = false;
			this.pictureBoxHelpLdap.Click += new System.EventHandler(this.pictureBoxHelpLdap_Click);
			this.pictureBoxHelpLdap.MouseLeave += new System.EventHandler(this.pictureBoxHelpLdap_MouseLeave);
			this.pictureBoxHelpLdap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelpLdap_MouseMove);
			// 
			// checkBoxLdap
			// 
			this.checkBoxLdap.AutoSize = true;
			this.tableLayoutPanelLdap.SetColumnSpan(this.checkBoxLdap, 2);
			this.checkBoxLdap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxLdap.Image = null;
			this.checkBoxLdap.ImageSize = new System.Drawing.Size(0, 0);
			this.checkBoxLdap.Location = new System.Drawing.Point(3, 3);
			this.checkBoxLdap.Name = "checkBoxLdap";
			this.checkBoxLdap.Size = new System.Drawing.Size(170, 20);
			this.checkBoxLdap.TabIndex = 0;
			this.checkBoxLdap.Text = "Enable LDAP Authentication";
			this.checkBoxLdap.UseVisualStyleBackColor = true;
			this.checkBoxLdap.CheckedChanged += new System.EventHandler(this.checkBoxLdap_CheckedChanged);
			// 
			// labelLdapDomain
			// 
			this.labelLdapDomain.AutoSize = true;
			this.labelLdapDomain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelLdapDomain.Location = new System.Drawing.Point(3, 26);
			this.labelLdapDomain.Name = "labelLdapDomain";
			this.labelLdapDomain.Size = new System.Drawing.Size(76, 28);
			this.labelLdapDomain.TabIndex = 1;
			this.labelLdapDomain.Text = "LDAP Domain";
			this.labelLdapDomain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxLdapDomain
			// 
			this.textBoxLdapDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelLdap.SetColumnSpan(this.textBoxLdapDomain, 3);
			this.textBoxLdapDomain.Location = new System.Drawing.Point(85, 29);
			this.textBoxLdapDomain.Name = "textBoxLdapDomain";
			this.textBoxLdapDomain.Size = new System.Drawing.Size(510, 22);
			this.textBoxLdapDomain.TabIndex = 2;
			this.textBoxLdapDomain.TextChanged += new System.EventHandler(this.textBoxLdapDomain_TextChanged);
			// 
			// groupBoxLocalUsers
			// 
			this.groupBoxLocalUsers.AutoSize = true;
			this.groupBoxLocalUsers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxLocalUsers.Controls.Add(this.tableLayoutPanelLocalUsers);
			this.groupBoxLocalUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLocalUsers.Location = new System.Drawing.Point(15, 182);
			this.groupBoxLocalUsers.Name = "groupBoxLocalUsers";
			this.groupBoxLocalUsers.Size = new System.Drawing.Size(604, 227);
			this.groupBoxLocalUsers.TabIndex = 1;
			this.groupBoxLocalUsers.TabStop = false;
			this.groupBoxLocalUsers.Text = "Local Users";
			// 
			// tableLayoutPanelLocalUsers
			// 
			this.tableLayoutPanelLocalUsers.AutoSize = true;
			this.tableLayoutPanelLocalUsers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelLocalUsers.ColumnCount = 2;
			this.tableLayoutPanelLocalUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLocalUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelLocalUsers.Controls.Add(this.tableLayoutPanelUserList, 0, 0);
			this.tableLayoutPanelLocalUsers.Controls.Add(this.tableLayoutPanelUserInfo, 1, 0);
			this.tableLayoutPanelLocalUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelLocalUsers.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelLocalUsers.Name = "tableLayoutPanelLocalUsers";
			this.tableLayoutPanelLocalUsers.RowCount = 1;
			this.tableLayoutPanelLocalUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelLocalUsers.Size = new System.Drawing.Size(598, 206);
			this.tableLayoutPanelLocalUsers.TabIndex = 0;
			// 
			// tableLayoutPanelUserList
			// 
			this.tableLayoutPanelUserList.AutoSize = true;
			this.tableLayoutPanelUserList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelUserList.ColumnCount = 3;
			this.tableLayoutPanelUserList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelUserList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelUserList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelUserList.Controls.Add(this.listViewLocalUsers, 0, 0);
			this.tableLayoutPanelUserList.Controls.Add(this.buttonAdd, 0, 1);
			this.tableLayoutPanelUserList.Controls.Add(this.buttonDelete, 1, 1);
			this.tableLayoutPanelUserList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelUserList.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelUserList.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelUserList.Name = "tableLayoutPanelUserList";
			this.tableLayoutPanelUserList.RowCount = 2;
			this.tableLayoutPanelUserList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelUserList.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserList.Size = new System.Drawing.Size(127, 206);
			this.tableLayoutPanelUserList.TabIndex = 0;
			// 
			// listViewLocalUsers
			// 
			this.listViewLocalUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name});
			this.tableLayoutPanelUserList.SetColumnSpan(this.listViewLocalUsers, 3);
			this.listViewLocalUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewLocalUsers.FullRowSelect = true;
			this.listViewLocalUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewLocalUsers.HideSelection = false;
			this.listViewLocalUsers.Location = new System.Drawing.Point(3, 3);
			this.listViewLocalUsers.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.listViewLocalUsers.MultiSelect = false;
			this.listViewLocalUsers.Name = "listViewLocalUsers";
			this.listViewLocalUsers.Size = new System.Drawing.Size(121, 174);
			this.listViewLocalUsers.TabIndex = 0;
			this.listViewLocalUsers.UseCompatibleStateImageBehavior = false;
			this.listViewLocalUsers.View = System.Windows.Forms.View.Details;
			this.listViewLocalUsers.SelectedIndexChanged += new System.EventHandler(this.listViewLocalUsers_SelectedIndexChanged);
			this.listViewLocalUsers.DoubleClick += new System.EventHandler(this.listViewLocalUsers_DoubleClick);
			// 
			// name
			// 
			this.name.Width = 117;
			// 
			// buttonAdd
			// 
			this.buttonAdd.AutoSize = true;
			this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonAdd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonAdd.Image = null;
			this.buttonAdd.Location = new System.Drawing.Point(3, 180);
			this.buttonAdd.MinimumSize = new System.Drawing.Size(23, 23);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(25, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "+";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonDelete.Image = null;
			this.buttonDelete.Location = new System.Drawing.Point(31, 180);
			this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.buttonDelete.MinimumSize = new System.Drawing.Size(23, 23);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(23, 23);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "-";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// tableLayoutPanelUserInfo
			// 
			this.tableLayoutPanelUserInfo.AutoSize = true;
			this.tableLayoutPanelUserInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelUserInfo.ColumnCount = 3;
			this.tableLayoutPanelUserInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelUserInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelUserInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelEmailValue, 1, 5);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelPhoneValue, 1, 4);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelGroupValue, 1, 3);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelEmail, 0, 5);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelPhone, 0, 4);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelGroup, 0, 3);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelDisplayName, 0, 0);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelLoginName, 0, 2);
			this.tableLayoutPanelUserInfo.Controls.Add(this.checkBoxEnabled, 0, 1);
			this.tableLayoutPanelUserInfo.Controls.Add(this.buttonChangePassword, 2, 1);
			this.tableLayoutPanelUserInfo.Controls.Add(this.labelLoginNameValue, 1, 2);
			this.tableLayoutPanelUserInfo.Controls.Add(this.buttonChangeSettings, 2, 0);
			this.tableLayoutPanelUserInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelUserInfo.Location = new System.Drawing.Point(130, 3);
			this.tableLayoutPanelUserInfo.Name = "tableLayoutPanelUserInfo";
			this.tableLayoutPanelUserInfo.RowCount = 8;
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelUserInfo.Size = new System.Drawing.Size(465, 200);
			this.tableLayoutPanelUserInfo.TabIndex = 1;
			// 
			// labelEmailValue
			// 
			this.labelEmailValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEmailValue.AutoSize = true;
			this.tableLayoutPanelUserInfo.SetColumnSpan(this.labelEmailValue, 2);
			this.labelEmailValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEmailValue.Location = new System.Drawing.Point(80, 148);
			this.labelEmailValue.Name = "labelEmailValue";
			this.labelEmailValue.Size = new System.Drawing.Size(382, 13);
			this.labelEmailValue.TabIndex = 13;
			this.labelEmailValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPhoneValue
			// 
			this.labelPhoneValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPhoneValue.AutoSize = true;
			this.tableLayoutPanelUserInfo.SetColumnSpan(this.labelPhoneValue, 2);
			this.labelPhoneValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPhoneValue.Location = new System.Drawing.Point(80, 123);
			this.labelPhoneValue.Name = "labelPhoneValue";
			this.labelPhoneValue.Size = new System.Drawing.Size(382, 13);
			this.labelPhoneValue.TabIndex = 12;
			this.labelPhoneValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelGroupValue
			// 
			this.labelGroupValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelGroupValue.AutoSize = true;
			this.tableLayoutPanelUserInfo.SetColumnSpan(this.labelGroupValue, 2);
			this.labelGroupValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelGroupValue.Location = new System.Drawing.Point(80, 98);
			this.labelGroupValue.Name = "labelGroupValue";
			this.labelGroupValue.Size = new System.Drawing.Size(382, 13);
			this.labelGroupValue.TabIndex = 11;
			this.labelGroupValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEmail
			// 
			this.labelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelEmail.AutoSize = true;
			this.labelEmail.Location = new System.Drawing.Point(3, 148);
			this.labelEmail.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Size = new System.Drawing.Size(71, 13);
			this.labelEmail.TabIndex = 4;
			this.labelEmail.Text = "E-mail";
			this.labelEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPhone
			// 
			this.labelPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPhone.AutoSize = true;
			this.labelPhone.Location = new System.Drawing.Point(3, 123);
			this.labelPhone.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Size = new System.Drawing.Size(71, 13);
			this.labelPhone.TabIndex = 3;
			this.labelPhone.Text = "Phone";
			this.labelPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelGroup
			// 
			this.labelGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelGroup.AutoSize = true;
			this.labelGroup.Location = new System.Drawing.Point(3, 98);
			this.labelGroup.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new System.Drawing.Size(71, 13);
			this.labelGroup.TabIndex = 2;
			this.labelGroup.Text = "Group";
			this.labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDisplayName
			// 
			this.labelDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDisplayName.AutoSize = true;
			this.tableLayoutPanelUserInfo.SetColumnSpan(this.labelDisplayName, 2);
			this.labelDisplayName.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDisplayName.Location = new System.Drawing.Point(3, 0);
			this.labelDisplayName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
			this.labelDisplayName.Name = "labelDisplayName";
			this.labelDisplayName.Size = new System.Drawing.Size(344, 32);
			this.labelDisplayName.TabIndex = 1;
			this.labelDisplayName.Text = "Complete name";
			this.labelDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLoginName
			// 
			this.labelLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLoginName.AutoSize = true;
			this.labelLoginName.Location = new System.Drawing.Point(3, 73);
			this.labelLoginName.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.labelLoginName.Name = "labelLoginName";
			this.labelLoginName.Size = new System.Drawing.Size(71, 13);
			this.labelLoginName.TabIndex = 0;
			this.labelLoginName.Text = "Login name";
			this.labelLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxEnabled
			// 
			this.checkBoxEnabled.AutoCheck = false;
			this.checkBoxEnabled.AutoSize = true;
			this.checkBoxEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBoxEnabled.Image = null;
			this.checkBoxEnabled.ImageSize = new System.Drawing.Size(0, 0);
			this.checkBoxEnabled.Location = new System.Drawing.Point(6, 47);
			this.checkBoxEnabled.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.checkBoxEnabled.Name = "checkBoxEnabled";
			this.checkBoxEnabled.ReadOnly = true;
			this.checkBoxEnabled.Size = new System.Drawing.Size(68, 17);
			this.checkBoxEnabled.TabIndex = 7;
			this.checkBoxEnabled.Text = "Enabled";
			this.checkBoxEnabled.UseVisualStyleBackColor = true;
			// 
			// buttonChangePassword
			// 
			this.buttonChangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChangePassword.AutoSize = true;
			this.buttonChangePassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonChangePassword.Image = null;
			this.buttonChangePassword.Location = new System.Drawing.Point(353, 47);
			this.buttonChangePassword.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonChangePassword.Name = "buttonChangePassword";
			this.tableLayoutPanelUserInfo.SetRowSpan(this.buttonChangePassword, 2);
			this.buttonChangePassword.Size = new System.Drawing.Size(109, 27);
			this.buttonChangePassword.TabIndex = 8;
			this.buttonChangePassword.Text = "Change Password";
			this.buttonChangePassword.UseVisualStyleBackColor = true;
			this.buttonChangePassword.Click += new System.EventHandler(this.buttonChangePassword_Click);
			// 
			// labelLoginNameValue
			// 
			this.labelLoginNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLoginNameValue.AutoSize = true;
			this.labelLoginNameValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLoginNameValue.Location = new System.Drawing.Point(80, 73);
			this.labelLoginNameValue.Name = "labelLoginNameValue";
			this.labelLoginNameValue.Size = new System.Drawing.Size(267, 13);
			this.labelLoginNameValue.TabIndex = 9;
			this.labelLoginNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonChangeSettings
			// 
			this.buttonChangeSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChangeSettings.AutoSize = true;
			this.buttonChangeSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonChangeSettings.Image = null;
			this.buttonChangeSettings.Location = new System.Drawing.Point(353, 8);
			this.buttonChangeSettings.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonChangeSettings.Name = "buttonChangeSettings";
			this.buttonChangeSettings.Size = new System.Drawing.Size(109, 27);
			this.buttonChangeSettings.TabIndex = 10;
			this.buttonChangeSettings.Text = "Change Settings";
			this.buttonChangeSettings.UseVisualStyleBackColor = true;
			this.buttonChangeSettings.Click += new System.EventHandler(this.buttonChangeSettings_Click);
			// 
			// UsersConfigControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "UsersConfigControl";
			this.Size = new System.Drawing.Size(523, 422);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.groupBoxHostExtension.ResumeLayout(false);
			this.groupBoxHostExtension.PerformLayout();
			this.tableLayoutPanelHostExtension.ResumeLayout(false);
			this.tableLayoutPanelHostExtension.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpHostExtension)).EndInit();
			this.groupBoxLdap.ResumeLayout(false);
			this.groupBoxLdap.PerformLayout();
			this.tableLayoutPanelLdap.ResumeLayout(false);
			this.tableLayoutPanelLdap.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelpLdap)).EndInit();
			this.groupBoxLocalUsers.ResumeLayout(false);
			this.groupBoxLocalUsers.PerformLayout();
			this.tableLayoutPanelLocalUsers.ResumeLayout(false);
			this.tableLayoutPanelLocalUsers.PerformLayout();
			this.tableLayoutPanelUserList.ResumeLayout(false);
			this.tableLayoutPanelUserList.PerformLayout();
			this.tableLayoutPanelUserInfo.ResumeLayout(false);
			this.tableLayoutPanelUserInfo.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private ThemedGroupBox groupBoxLdap;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLdap;
		private ThemedCheckBox checkBoxLdap;
		private System.Windows.Forms.Label labelLdapDomain;
		private System.Windows.Forms.TextBox textBoxLdapDomain;
		private ThemedGroupBox groupBoxLocalUsers;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLocalUsers;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserList;
		private System.Windows.Forms.ListView listViewLocalUsers;
		private ThemedButton buttonAdd;
		private ThemedButton buttonDelete;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserInfo;
		private System.Windows.Forms.Label labelEmailValue;
		private System.Windows.Forms.Label labelPhoneValue;
		private System.Windows.Forms.Label labelGroupValue;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.Label labelGroup;
		private System.Windows.Forms.Label labelDisplayName;
		private System.Windows.Forms.Label labelLoginName;
		private ReadOnlyCheckBox checkBoxEnabled;
		private ThemedButton buttonChangePassword;
		private System.Windows.Forms.Label labelLoginNameValue;
		private ThemedButton buttonChangeSettings;
		private System.Windows.Forms.ColumnHeader name;
		private ThemedPictureBox pictureBoxHelpLdap;
		private System.Windows.Forms.ToolTip toolTipLdap;
		private ThemedGroupBox groupBoxHostExtension;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHostExtension;
		private ThemedPictureBox pictureBoxHelpHostExtension;
		private ThemedCheckBox checkBoxHostExtension;
		private System.Windows.Forms.Label labelHostExtensionTableFile;
		private System.Windows.Forms.TextBox textBoxHostExtensionTableFile;
		private ThemedButton buttonSelectHostExtensionTableFile;
		private System.Windows.Forms.ToolTip toolTipHostExtension;
	}
}
