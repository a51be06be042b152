namespace com.selraren
{
    partial class InformationConfigControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxServer = new ThemedGroupBox();
            this.tableLayoutPanelServerFill = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelServer = new System.Windows.Forms.TableLayoutPanel();
            this.labelServerVersion = new System.Windows.Forms.Label();
            this.labelServerAddressValue = new System.Windows.Forms.Label();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.tableLayoutPanelServerVersionValue = new System.Windows.Forms.TableLayoutPanel();
            this.labelServerVersionValue = new System.Windows.Forms.Label();
            this.linkLabelNewServerVersion = new System.Windows.Forms.LinkLabel();
            this.labelDummy = new System.Windows.Forms.Label();
            this.groupBoxClient = new ThemedGroupBox();
            this.tableLayoutPanelClient = new System.Windows.Forms.TableLayoutPanel();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelClientVersion = new System.Windows.Forms.Label();
            this.tableLayoutPanelClientVersionValue = new System.Windows.Forms.TableLayoutPanel();
            this.labelClientVersionValue = new System.Windows.Forms.Label();
            this.linkLabelNewClientVersion = new System.Windows.Forms.LinkLabel();
            this.labelProductValue = new System.Windows.Forms.Label();
            this.labelApplication = new System.Windows.Forms.Label();
            this.linkLabelWebsiteValue = new System.Windows.Forms.LinkLabel();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.labelApplicationValue = new System.Windows.Forms.Label();
            this.labelVendor = new System.Windows.Forms.Label();
            this.labelVendorValue = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCopyrightValue = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.groupBoxServer.SuspendLayout();
            this.tableLayoutPanelServerFill.SuspendLayout();
            this.tableLayoutPanelServer.SuspendLayout();
            this.tableLayoutPanelServerVersionValue.SuspendLayout();
            this.groupBoxClient.SuspendLayout();
            this.tableLayoutPanelClient.SuspendLayout();
            this.tableLayoutPanelClientVersionValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxServer, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxClient, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(413, 328);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // groupBoxServer
            // 
            this.groupBoxServer.AutoSize = true;
            this.groupBoxServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxServer.Controls.Add(this.tableLayoutPanelServerFill);
            this.groupBoxServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxServer.Location = new System.Drawing.Point(15, 167);
            this.groupBoxServer.Name = "groupBoxServer";
            this.groupBoxServer.Size = new System.Drawing.Size(383, 146);
            this.groupBoxServer.TabIndex = 20;
            this.groupBoxServer.TabStop = false;
            this.groupBoxServer.Text = "Server";
            // 
            // tableLayoutPanelServerFill
            // 
            this.tableLayoutPanelServerFill.AutoSize = true;
            this.tableLayoutPanelServerFill.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelServerFill.ColumnCount = 1;
            this.tableLayoutPanelServerFill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelServerFill.Controls.Add(this.tableLayoutPanelServer, 0, 0);
            this.tableLayoutPanelServerFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelServerFill.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelServerFill.Name = "tableLayoutPanelServerFill";
            this.tableLayoutPanelServerFill.RowCount = 2;
            this.tableLayoutPanelServerFill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelServerFill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelServerFill.Size = new System.Drawing.Size(377, 127);
            this.tableLayoutPanelServerFill.TabIndex = 19;
            // 
            // tableLayoutPanelServer
            // 
            this.tableLayoutPanelServer.AutoSize = true;
            this.tableLayoutPanelServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelServer.ColumnCount = 2;
            this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanelServer.Controls.Add(this.labelServerVersion, 0, 0);
            this.tableLayoutPanelServer.Controls.Add(this.labelServerAddressValue, 1, 1);
            this.tableLayoutPanelServer.Controls.Add(this.labelServerAddress, 0, 1);
            this.tableLayoutPanelServer.Controls.Add(this.tableLayoutPanelServerVersionValue, 1, 0);
            this.tableLayoutPanelServer.Controls.Add(this.labelDummy, 1, 2);
            this.tableLayoutPanelServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelServer.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelServer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelServer.Name = "tableLayoutPanelServer";
            this.tableLayoutPanelServer.RowCount = 3;
            this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelServer.Size = new System.Drawing.Size(377, 63);
            this.tableLayoutPanelServer.TabIndex = 0;
            // 
            // labelServerVersion
            // 
            this.labelServerVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServerVersion.AutoSize = true;
            this.labelServerVersion.Location = new System.Drawing.Point(3, 3);
            this.labelServerVersion.Name = "labelServerVersion";
            this.labelServerVersion.Size = new System.Drawing.Size(69, 13);
            this.labelServerVersion.TabIndex = 14;
            this.labelServerVersion.Text = "Version";
            this.labelServerVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelServerAddressValue
            // 
            this.labelServerAddressValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServerAddressValue.AutoSize = true;
            this.labelServerAddressValue.Location = new System.Drawing.Point(78, 24);
            this.labelServerAddressValue.Name = "labelServerAddressValue";
            this.labelServerAddressValue.Size = new System.Drawing.Size(296, 13);
            this.labelServerAddressValue.TabIndex = 17;
            this.labelServerAddressValue.Text = "localhost:20000";
            this.labelServerAddressValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(3, 24);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new System.Drawing.Size(69, 13);
            this.labelServerAddress.TabIndex = 16;
            this.labelServerAddress.Text = "Address";
            this.labelServerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelServerVersionValue
            // 
            this.tableLayoutPanelServerVersionValue.AutoSize = true;
            this.tableLayoutPanelServerVersionValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelServerVersionValue.ColumnCount = 2;
            this.tableLayoutPanelServerVersionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelServerVersionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelServerVersionValue.Controls.Add(this.labelServerVersionValue, 0, 0);
            this.tableLayoutPanelServerVersionValue.Controls.Add(this.linkLabelNewServerVersion, 1, 0);
            this.tableLayoutPanelServerVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelServerVersionValue.Location = new System.Drawing.Point(75, 0);
            this.tableLayoutPanelServerVersionValue.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelServerVersionValue.Name = "tableLayoutPanelServerVersionValue";
            this.tableLayoutPanelServerVersionValue.RowCount = 1;
            this.tableLayoutPanelServerVersionValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelServerVersionValue.Size = new System.Drawing.Size(302, 20);
            this.tableLayoutPanelServerVersionValue.TabIndex = 14;
            // 
            // labelServerVersionValue
            // 
            this.labelServerVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelServerVersionValue.AutoSize = true;
            this.labelServerVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerVersionValue.Location = new System.Drawing.Point(3, 3);
            this.labelServerVersionValue.Name = "labelServerVersionValue";
            this.labelServerVersionValue.Size = new System.Drawing.Size(47, 13);
            this.labelServerVersionValue.TabIndex = 15;
            this.labelServerVersionValue.Text = "5.0.0.0";
            this.labelServerVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelNewServerVersion
            // 
            this.linkLabelNewServerVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelNewServerVersion.AutoSize = true;
            this.linkLabelNewServerVersion.Location = new System.Drawing.Point(56, 3);
            this.linkLabelNewServerVersion.Name = "linkLabelNewServerVersion";
            this.linkLabelNewServerVersion.Size = new System.Drawing.Size(243, 13);
            this.linkLabelNewServerVersion.TabIndex = 16;
            this.linkLabelNewServerVersion.TabStop = true;
            this.linkLabelNewServerVersion.Text = "(new version 5.0.0.1 available)";
            this.linkLabelNewServerVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelNewServerVersion.Visible = false;
            this.linkLabelNewServerVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNewServerVersion_LinkClicked);
            // 
            // labelDummy
            // 
            this.labelDummy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDummy.AutoSize = true;
            this.labelDummy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDummy.Location = new System.Drawing.Point(78, 42);
            this.labelDummy.Name = "labelDummy";
            this.labelDummy.Size = new System.Drawing.Size(296, 20);
            this.labelDummy.TabIndex = 18;
            this.labelDummy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxClient
            // 
            this.groupBoxClient.AutoSize = true;
            this.groupBoxClient.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxClient.Controls.Add(this.tableLayoutPanelClient);
            this.groupBoxClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxClient.Location = new System.Drawing.Point(15, 15);
            this.groupBoxClient.Name = "groupBoxClient";
            this.groupBoxClient.Size = new System.Drawing.Size(383, 146);
            this.groupBoxClient.TabIndex = 19;
            this.groupBoxClient.TabStop = false;
            this.groupBoxClient.Text = "Client";
            // 
            // tableLayoutPanelClient
            // 
            this.tableLayoutPanelClient.AutoSize = true;
            this.tableLayoutPanelClient.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelClient.ColumnCount = 2;
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanelClient.Controls.Add(this.labelProduct, 0, 0);
            this.tableLayoutPanelClient.Controls.Add(this.labelClientVersion, 0, 5);
            this.tableLayoutPanelClient.Controls.Add(this.tableLayoutPanelClientVersionValue, 1, 5);
            this.tableLayoutPanelClient.Controls.Add(this.labelProductValue, 1, 0);
            this.tableLayoutPanelClient.Controls.Add(this.labelApplication, 0, 1);
            this.tableLayoutPanelClient.Controls.Add(this.linkLabelWebsiteValue, 1, 4);
            this.tableLayoutPanelClient.Controls.Add(this.labelWebsite, 0, 4);
            this.tableLayoutPanelClient.Controls.Add(this.labelApplicationValue, 1, 1);
            this.tableLayoutPanelClient.Controls.Add(this.labelVendor, 0, 2);
            this.tableLayoutPanelClient.Controls.Add(this.labelVendorValue, 1, 2);
            this.tableLayoutPanelClient.Controls.Add(this.labelCopyright, 0, 3);
            this.tableLayoutPanelClient.Controls.Add(this.labelCopyrightValue, 1, 3);
            this.tableLayoutPanelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelClient.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelClient.Name = "tableLayoutPanelClient";
            this.tableLayoutPanelClient.RowCount = 6;
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelClient.Size = new System.Drawing.Size(377, 127);
            this.tableLayoutPanelClient.TabIndex = 0;
            // 
            // labelProduct
            // 
            this.labelProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(3, 4);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(69, 13);
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "Product";
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelClientVersion
            // 
            this.labelClientVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClientVersion.AutoSize = true;
            this.labelClientVersion.Location = new System.Drawing.Point(3, 109);
            this.labelClientVersion.Name = "labelClientVersion";
            this.labelClientVersion.Size = new System.Drawing.Size(69, 13);
            this.labelClientVersion.TabIndex = 12;
            this.labelClientVersion.Text = "Version";
            this.labelClientVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelClientVersionValue
            // 
            this.tableLayoutPanelClientVersionValue.AutoSize = true;
            this.tableLayoutPanelClientVersionValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelClientVersionValue.ColumnCount = 2;
            this.tableLayoutPanelClientVersionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelClientVersionValue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelClientVersionValue.Controls.Add(this.labelClientVersionValue, 0, 0);
            this.tableLayoutPanelClientVersionValue.Controls.Add(this.linkLabelNewClientVersion, 1, 0);
            this.tableLayoutPanelClientVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelClientVersionValue.Location = new System.Drawing.Point(75, 105);
            this.tableLayoutPanelClientVersionValue.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelClientVersionValue.Name = "tableLayoutPanelClientVersionValue";
            this.tableLayoutPanelClientVersionValue.RowCount = 1;
            this.tableLayoutPanelClientVersionValue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelClientVersionValue.Size = new System.Drawing.Size(302, 22);
            this.tableLayoutPanelClientVersionValue.TabIndex = 1;
            // 
            // labelClientVersionValue
            // 
            this.labelClientVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClientVersionValue.AutoSize = true;
            this.labelClientVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClientVersionValue.Location = new System.Drawing.Point(3, 4);
            this.labelClientVersionValue.Name = "labelClientVersionValue";
            this.labelClientVersionValue.Size = new System.Drawing.Size(47, 13);
            this.labelClientVersionValue.TabIndex = 13;
            this.labelClientVersionValue.Text = "5.0.0.0";
            this.labelClientVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelNewClientVersion
            // 
            this.linkLabelNewClientVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelNewClientVersion.AutoSize = true;
            this.linkLabelNewClientVersion.Location = new System.Drawing.Point(56, 4);
            this.linkLabelNewClientVersion.Name = "linkLabelNewClientVersion";
            this.linkLabelNewClientVersion.Size = new System.Drawing.Size(243, 13);
            this.linkLabelNewClientVersion.TabIndex = 14;
            this.linkLabelNewClientVersion.TabStop = true;
            this.linkLabelNewClientVersion.Text = "(new Version 5.0.0.1 available)";
            this.linkLabelNewClientVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelNewClientVersion.Visible = false;
            this.linkLabelNewClientVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNewClientVersion_LinkClicked);
            // 
            // labelProductValue
            // 
            this.labelProductValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProductValue.AutoSize = true;
            this.labelProductValue.Location = new System.Drawing.Point(78, 4);
            this.labelProductValue.Name = "labelProductValue";
            this.labelProductValue.Size = new System.Drawing.Size(296, 13);
            this.labelProductValue.TabIndex = 1;
            this.labelProductValue.Text = "EyeSDN";
            this.labelProductValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelApplication
            // 
            this.labelApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelApplication.AutoSize = true;
            this.labelApplication.Location = new System.Drawing.Point(3, 25);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Size = new System.Drawing.Size(69, 13);
            this.labelApplication.TabIndex = 4;
            this.labelApplication.Text = "Application";
            this.labelApplication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelWebsiteValue
            // 
            this.linkLabelWebsiteValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelWebsiteValue.AutoSize = true;
            this.linkLabelWebsiteValue.Location = new System.Drawing.Point(78, 88);
            this.linkLabelWebsiteValue.Name = "linkLabelWebsiteValue";
            this.linkLabelWebsiteValue.Size = new System.Drawing.Size(296, 13);
            this.linkLabelWebsiteValue.TabIndex = 18;
            this.linkLabelWebsiteValue.TabStop = true;
            this.linkLabelWebsiteValue.Text = "www.vendor.example";
            this.linkLabelWebsiteValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelWebsiteValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebsiteValue_LinkClicked);
            // 
            // labelWebsite
            // 
            this.labelWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWebsite.AutoSize = true;
            this.labelWebsite.Location = new System.Drawing.Point(3, 88);
            this.labelWebsite.Name = "labelWebsite";
            this.labelWebsite.Size = new System.Drawing.Size(69, 13);
            this.labelWebsite.TabIndex = 10;
            this.labelWebsite.Text = "Website";
            this.labelWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelApplicationValue
            // 
            this.labelApplicationValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelApplicationValue.AutoSize = true;
            this.labelApplicationValue.Location = new System.Drawing.Point(78, 25);
            this.labelApplicationValue.Name = "labelApplicationValue";
            this.labelApplicationValue.Size = new System.Drawing.Size(296, 13);
            this.labelApplicationValue.TabIndex = 5;
            this.labelApplicationValue.Text = "Recording Service Configuration";
            this.labelApplicationValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVendor
            // 
            this.labelVendor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVendor.AutoSize = true;
            this.labelVendor.Location = new System.Drawing.Point(3, 46);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new System.Drawing.Size(69, 13);
            this.labelVendor.TabIndex = 6;
            this.labelVendor.Text = "Vendor";
            this.labelVendor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVendorValue
            // 
            this.labelVendorValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVendorValue.AutoSize = true;
            this.labelVendorValue.Location = new System.Drawing.Point(78, 46);
            this.labelVendorValue.Name = "labelVendorValue";
            this.labelVendorValue.Size = new System.Drawing.Size(296, 13);
            this.labelVendorValue.TabIndex = 7;
            this.labelVendorValue.Text = "Sample Vendor Ltd.";
            this.labelVendorValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCopyright
            // 
            this.labelCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(3, 67);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(69, 13);
            this.labelCopyright.TabIndex = 8;
            this.labelCopyright.Text = "Copyright";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCopyrightValue
            // 
            this.labelCopyrightValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCopyrightValue.AutoSize = true;
            this.labelCopyrightValue.Location = new System.Drawing.Point(78, 67);
            this.labelCopyrightValue.Name = "labelCopyrightValue";
            this.labelCopyrightValue.Size = new System.Drawing.Size(296, 13);
            this.labelCopyrightValue.TabIndex = 9;
            this.labelCopyrightValue.Text = "Copyright by Sample Vendor Ltd. 2019";
            this.labelCopyrightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InformationConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "InformationConfigControl";
            this.Size = new System.Drawing.Size(413, 328);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.groupBoxServer.ResumeLayout(false);
            this.groupBoxServer.PerformLayout();
            this.tableLayoutPanelServerFill.ResumeLayout(false);
            this.tableLayoutPanelServerFill.PerformLayout();
            this.tableLayoutPanelServer.ResumeLayout(false);
            this.tableLayoutPanelServer.PerformLayout();
            this.tableLayoutPanelServerVersionValue.ResumeLayout(false);
            this.tableLayoutPanelServerVersionValue.PerformLayout();
            this.groupBoxClient.ResumeLayout(false);
            this.groupBoxClient.PerformLayout();
            this.tableLayoutPanelClient.ResumeLayout(false);
            this.tableLayoutPanelClient.PerformLayout();
            this.tableLayoutPanelClientVersionValue.ResumeLayout(false);
            this.tableLayoutPanelClientVersionValue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private ThemedGroupBox groupBoxServer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServer;
        private System.Windows.Forms.Label labelServerVersion;
        private System.Windows.Forms.Label labelServerAddressValue;
        private System.Windows.Forms.Label labelServerAddress;
        private System.Windows.Forms.Label labelServerVersionValue;
        private ThemedGroupBox groupBoxClient;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelClient;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelClientVersionValue;
        private System.Windows.Forms.Label labelClientVersion;
        private System.Windows.Forms.Label labelProductValue;
        private System.Windows.Forms.Label labelApplication;
        private System.Windows.Forms.LinkLabel linkLabelWebsiteValue;
        private System.Windows.Forms.Label labelWebsite;
        private System.Windows.Forms.Label labelApplicationValue;
        private System.Windows.Forms.Label labelVendor;
        private System.Windows.Forms.Label labelVendorValue;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelCopyrightValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServerFill;
        private System.Windows.Forms.Label labelDummy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServerVersionValue;
        private System.Windows.Forms.LinkLabel linkLabelNewServerVersion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelClientVersionValue;
        private System.Windows.Forms.LinkLabel linkLabelNewClientVersion;
    }
}
