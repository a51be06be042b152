namespace com.selraren.InteractiveClient
{
    partial class HostsForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new ThemedButton();
            this.buttonOK = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelHosts = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxHosts = new ThemedGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddHost = new ThemedButton();
            this.buttonRemoveHost = new ThemedButton();
            this.listViewHosts = new System.Windows.Forms.ListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxHostProperties = new ThemedGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelHostName = new System.Windows.Forms.Label();
            this.labelHostPort = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.numericUpDownHostPort = new System.Windows.Forms.NumericUpDown();
            this.listViewHostInfo = new System.Windows.Forms.ListView();
            this.columnHeaderProbe = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderPorts = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderChannels = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.labelHostTestResult = new System.Windows.Forms.Label();
            this.buttonHostTest = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelHosts.SuspendLayout();
            this.groupBoxHosts.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.groupBoxHostProperties.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(554, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(458, 15);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelHosts, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(623, 388);
            this.tableLayoutPanelDialog.TabIndex = 2;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 337);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(647, 45);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelHosts
            // 
            this.tableLayoutPanelHosts.AutoSize = true;
            this.tableLayoutPanelHosts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelHosts.ColumnCount = 2;
            this.tableLayoutPanelHosts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelHosts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelHosts.Controls.Add(this.groupBoxHosts, 0, 0);
            this.tableLayoutPanelHosts.Controls.Add(this.groupBoxHostProperties, 1, 0);
            this.tableLayoutPanelHosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHosts.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelHosts.Name = "tableLayoutPanelHosts";
            this.tableLayoutPanelHosts.RowCount = 1;
            this.tableLayoutPanelHosts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHosts.Size = new System.Drawing.Size(647, 319);
            this.tableLayoutPanelHosts.TabIndex = 1;
            // 
            // groupBoxHosts
            // 
            this.groupBoxHosts.AutoSize = true;
            this.groupBoxHosts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxHosts.Controls.Add(tableLayoutPanel1);
            this.groupBoxHosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHosts.Location = new System.Drawing.Point(3, 3);
            this.groupBoxHosts.Name = "groupBoxHosts";
            this.groupBoxHosts.Size = new System.Drawing.Size(310, 313);
            this.groupBoxHosts.TabIndex = 0;
            this.groupBoxHosts.TabStop = false;
            this.groupBoxHosts.Text = "Hosts";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(this.buttonAddHost, 0, 1);
            tableLayoutPanel1.Controls.Add(this.buttonRemoveHost, 1, 1);
            tableLayoutPanel1.Controls.Add(this.listViewHosts, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(304, 292);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonAddHost
            // 
            this.buttonAddHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddHost.AutoSize = true;
            this.buttonAddHost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAddHost.Image = global::com.selraren.DefaultResources.list_add;
            this.buttonAddHost.Location = new System.Drawing.Point(3, 249);
            this.buttonAddHost.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAddHost.Name = "buttonAddHost";
            this.buttonAddHost.Size = new System.Drawing.Size(146, 40);
            this.buttonAddHost.TabIndex = 2;
            this.buttonAddHost.Text = "Add Host";
            this.buttonAddHost.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddHost.UseVisualStyleBackColor = true;
            this.buttonAddHost.Click += new System.EventHandler(this.buttonAddHost_Click);
            // 
            // buttonRemoveHost
            // 
            this.buttonRemoveHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveHost.AutoSize = true;
            this.buttonRemoveHost.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemoveHost.Image = global::com.selraren.DefaultResources.list_remove;
            this.buttonRemoveHost.Location = new System.Drawing.Point(155, 249);
            this.buttonRemoveHost.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRemoveHost.Name = "buttonRemoveHost";
            this.buttonRemoveHost.Size = new System.Drawing.Size(146, 40);
            this.buttonRemoveHost.TabIndex = 2;
            this.buttonRemoveHost.Text = "Remove Host";
            this.buttonRemoveHost.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRemoveHost.UseVisualStyleBackColor = true;
            this.buttonRemoveHost.Click += new System.EventHandler(this.buttonRemoveHost_Click);
            // 
            // listViewHosts
            // 
            this.listViewHosts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel1.SetColumnSpan(this.listViewHosts, 2);
            this.listViewHosts.HideSelection = false;
            this.listViewHosts.Location = new System.Drawing.Point(3, 3);
            this.listViewHosts.MultiSelect = false;
            this.listViewHosts.Name = "listViewHosts";
            this.listViewHosts.ShowItemToolTips = true;
            this.listViewHosts.Size = new System.Drawing.Size(298, 240);
            this.listViewHosts.SmallImageList = this.imageList;
            this.listViewHosts.TabIndex = 1;
            this.listViewHosts.UseCompatibleStateImageBehavior = false;
            this.listViewHosts.View = System.Windows.Forms.View.List;
            this.listViewHosts.SelectedIndexChanged += new System.EventHandler(this.listViewHosts_SelectedIndexChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxHostProperties
            // 
            this.groupBoxHostProperties.AutoSize = true;
            this.groupBoxHostProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxHostProperties.Controls.Add(tableLayoutPanel2);
            this.groupBoxHostProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHostProperties.Location = new System.Drawing.Point(319, 3);
            this.groupBoxHostProperties.Name = "groupBoxHostProperties";
            this.groupBoxHostProperties.Size = new System.Drawing.Size(325, 313);
            this.groupBoxHostProperties.TabIndex = 1;
            this.groupBoxHostProperties.TabStop = false;
            this.groupBoxHostProperties.Text = "Host properties";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.Controls.Add(this.labelHostName, 0, 0);
            tableLayoutPanel2.Controls.Add(this.labelHostPort, 0, 1);
            tableLayoutPanel2.Controls.Add(this.textBoxHost, 1, 0);
            tableLayoutPanel2.Controls.Add(this.numericUpDownHostPort, 1, 1);
            tableLayoutPanel2.Controls.Add(this.listViewHostInfo, 0, 4);
            tableLayoutPanel2.Controls.Add(this.labelHostTestResult, 0, 3);
            tableLayoutPanel2.Controls.Add(this.buttonHostTest, 0, 2);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(319, 292);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // labelHostName
            // 
            this.labelHostName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHostName.AutoSize = true;
            this.labelHostName.BackColor = System.Drawing.Color.Transparent;
            this.labelHostName.Location = new System.Drawing.Point(3, 7);
            this.labelHostName.Name = "labelHostName";
            this.labelHostName.Size = new System.Drawing.Size(66, 14);
            this.labelHostName.TabIndex = 0;
            this.labelHostName.Text = "Host name";
            this.labelHostName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHostPort
            // 
            this.labelHostPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHostPort.AutoSize = true;
            this.labelHostPort.BackColor = System.Drawing.Color.Transparent;
            this.labelHostPort.Location = new System.Drawing.Point(3, 35);
            this.labelHostPort.Name = "labelHostPort";
            this.labelHostPort.Size = new System.Drawing.Size(66, 14);
            this.labelHostPort.TabIndex = 0;
            this.labelHostPort.Text = "Port";
            this.labelHostPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHost
            // 
            this.textBoxHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHost.Location = new System.Drawing.Point(75, 3);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(241, 22);
            this.textBoxHost.TabIndex = 1;
            this.textBoxHost.TextChanged += new System.EventHandler(this.textBoxHost_TextChanged);
            // 
            // numericUpDownHostPort
            // 
            this.numericUpDownHostPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDownHostPort.Location = new System.Drawing.Point(75, 31);
            this.numericUpDownHostPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHostPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHostPort.Name = "numericUpDownHostPort";
            this.numericUpDownHostPort.Size = new System.Drawing.Size(241, 22);
            this.numericUpDownHostPort.TabIndex = 2;
            this.numericUpDownHostPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownHostPort.Value = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownHostPort.ValueChanged += new System.EventHandler(this.numericUpDownHostPort_ValueChanged);
            // 
            // listViewHostInfo
            // 
            this.listViewHostInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewHostInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProbe,
            this.columnHeaderPorts,
            this.columnHeaderChannels});
            tableLayoutPanel2.SetColumnSpan(this.listViewHostInfo, 2);
            this.listViewHostInfo.FullRowSelect = true;
            this.listViewHostInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewHostInfo.HideSelection = false;
            this.listViewHostInfo.Location = new System.Drawing.Point(3, 139);
            this.listViewHostInfo.MinimumSize = new System.Drawing.Size(4, 120);
            this.listViewHostInfo.MultiSelect = false;
            this.listViewHostInfo.Name = "listViewHostInfo";
            this.listViewHostInfo.Size = new System.Drawing.Size(313, 150);
            this.listViewHostInfo.TabIndex = 5;
            this.listViewHostInfo.UseCompatibleStateImageBehavior = false;
            this.listViewHostInfo.View = System.Windows.Forms.View.Details;
            this.listViewHostInfo.Visible = false;
            // 
            // columnHeaderProbe
            // 
            this.columnHeaderProbe.Text = "Probe";
            this.columnHeaderProbe.Width = 80;
            // 
            // columnHeaderPorts
            // 
            this.columnHeaderPorts.Text = "Ports";
            this.columnHeaderPorts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderPorts.Width = 44;
            // 
            // columnHeaderChannels
            // 
            this.columnHeaderChannels.Text = "Channels";
            this.columnHeaderChannels.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderChannels.Width = 63;
            // 
            // labelHostTestResult
            // 
            this.labelHostTestResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHostTestResult.AutoSize = true;
            tableLayoutPanel2.SetColumnSpan(this.labelHostTestResult, 2);
            this.labelHostTestResult.Location = new System.Drawing.Point(3, 117);
            this.labelHostTestResult.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelHostTestResult.Name = "labelHostTestResult";
            this.labelHostTestResult.Size = new System.Drawing.Size(313, 14);
            this.labelHostTestResult.TabIndex = 6;
            this.labelHostTestResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonHostTest
            // 
            this.buttonHostTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHostTest.AutoSize = true;
            this.buttonHostTest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.SetColumnSpan(this.buttonHostTest, 2);
            this.buttonHostTest.Image = global::com.selraren.DefaultResources.connection_test;
            this.buttonHostTest.Location = new System.Drawing.Point(100, 71);
            this.buttonHostTest.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonHostTest.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonHostTest.Name = "buttonHostTest";
            this.buttonHostTest.Size = new System.Drawing.Size(118, 38);
            this.buttonHostTest.TabIndex = 3;
            this.buttonHostTest.Text = "Start test ...";
            this.buttonHostTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonHostTest.UseVisualStyleBackColor = true;
            this.buttonHostTest.Click += new System.EventHandler(this.buttonHostTest_Click);
            // 
            // HostsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(623, 388);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HostsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hosts Configuration";
            this.Load += new System.EventHandler(this.HostsForm_Load);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelHosts.ResumeLayout(false);
            this.tableLayoutPanelHosts.PerformLayout();
            this.groupBoxHosts.ResumeLayout(false);
            this.groupBoxHosts.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.groupBoxHostProperties.ResumeLayout(false);
            this.groupBoxHostProperties.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ThemedButton buttonCancel;
        private ThemedButton buttonOK;
        private System.Windows.Forms.ListView listViewHosts;
        private System.Windows.Forms.ImageList imageList;
        private ThemedButton buttonAddHost;
        private ThemedButton buttonRemoveHost;
        private ThemedButton buttonHostTest;
        private System.Windows.Forms.NumericUpDown numericUpDownHostPort;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label labelHostPort;
        private System.Windows.Forms.Label labelHostName;
        private System.Windows.Forms.ListView listViewHostInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderProbe;
        private System.Windows.Forms.ColumnHeader columnHeaderPorts;
        private System.Windows.Forms.ColumnHeader columnHeaderChannels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHosts;
        private ThemedGroupBox groupBoxHosts;
        private ThemedGroupBox groupBoxHostProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelHostTestResult;

    }
}
