namespace com.selraren
{
	partial class DisplayFilterForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControlExpressions = new ThemedTabControl();
			this.contextMenuStrip = new ThemedContextMenuStrip(this.components);
			this.toolStripMenuItemRename = new ThemedToolStripMenuItem();
			this.tabPageDummy = new ThemedTabPage();
			this.selectTabPageControlDummy = new SimpleDisplayFilterTabPageControl();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelName = new System.Windows.Forms.TableLayoutPanel();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonColor = new ThemedButton();
			this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
			this.buttonOk = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.groupBoxPeriod = new System.Windows.Forms.GroupBox();
			this.tableLayoutPeriod = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxPeriod = new System.Windows.Forms.ComboBox();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.pictureBoxPeriod = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.tabControlExpressions)).BeginInit();
			this.tabControlExpressions.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.tabPageDummy.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelName.SuspendLayout();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.groupBoxPeriod.SuspendLayout();
			this.tableLayoutPeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeriod)).BeginInit();
			this.SuspendLayout();
			// tabControlExpressions
			this.tabControlExpressions.ContextMenuStrip = this.contextMenuStrip;
			this.tabControlExpressions.Controls.Add(this.tabPageDummy);
			this.tabControlExpressions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlExpressions.Location = new System.Drawing.Point(12, 46);
			this.tabControlExpressions.MaxTabPages = 100;
			this.tabControlExpressions.Name = "tabControlExpressions";
			this.tabControlExpressions.RendererName = null;
			this.tabControlExpressions.SelectedIndex = 0;
			this.tabControlExpressions.ShowTabAdder = true;
			this.tabControlExpressions.ShowTabCloser = true;
			this.tabControlExpressions.Size = new System.Drawing.Size(651, 403);
			this.tabControlExpressions.TabAdderTooltipText = DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleSelectionForeColor;
			this.tabControlExpressions.TabAdderTooltipTitle = null;
			this.tabControlExpressions.TabCloserTooltipText = DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleSelectionForeColor;
			this.tabControlExpressions.TabCloserTooltipTitle = null;
			this.tabControlExpressions.TabIndex = 27;
			this.tabControlExpressions.TabPageRemoving += new System.EventHandler<TabPageRemovingEventArgs>(this.tabControlExpressions_TabPageRemoving);
			this.tabControlExpressions.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabControlExpressions_ControlAdded);
			this.tabControlExpressions.TabPageAdding += new System.EventHandler<TabPageAddingEventArgs>(this.tabControlExpressions_TabPageAdding);
			this.tabControlExpressions.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabControlExpressions_ControlRemoved);
			// contextMenuStrip
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemRename});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(115, 26);
			// toolStripMenuItemRename
			this.toolStripMenuItemRename.Image = DefaultResources.edit_rename;
			this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
			this.toolStripMenuItemRename.Size = new System.Drawing.Size(114, 22);
			this.toolStripMenuItemRename.Text = "rename";
			this.toolStripMenuItemRename.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// tabPageDummy
			this.tabPageDummy.AutoScroll = true;
			this.tabPageDummy.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDummy.Controls.Add(this.selectTabPageControlDummy);
			this.tabPageDummy.Name = "tabPageDummy";
			this.tabPageDummy.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDummy.Text = "Expression";
			this.tabPageDummy.ToolTipText = "Expression";
			// selectTabPageControlDummy
			this.selectTabPageControlDummy.AutoSize = true;
			this.selectTabPageControlDummy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.selectTabPageControlDummy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectTabPageControlDummy.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectTabPageControlDummy.HideDateFields = false;
			this.selectTabPageControlDummy.Location = new System.Drawing.Point(3, 3);
			this.selectTabPageControlDummy.Name = "selectTabPageControlDummy";
			this.selectTabPageControlDummy.Size = new System.Drawing.Size(635, 365);
			this.selectTabPageControlDummy.TabIndex = 0;
			// tableLayoutPanelDialog
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.Controls.Add(this.tabControlExpressions, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelName, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
			this.tableLayoutPanelDialog.RowCount = 4;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(675, 555);
			this.tableLayoutPanelDialog.TabIndex = 44;
			// tableLayoutPanelName
			this.tableLayoutPanelName.AutoSize = true;
			this.tableLayoutPanelName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelName.ColumnCount = 3;
			this.tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelName.Controls.Add(this.labelName, 0, 0);
			this.tableLayoutPanelName.Controls.Add(this.textBoxName, 1, 0);
			this.tableLayoutPanelName.Controls.Add(this.buttonColor, 2, 0);
			this.tableLayoutPanelName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelName.Location = new System.Drawing.Point(12, 12);
			this.tableLayoutPanelName.Name = "tableLayoutPanelName";
			this.tableLayoutPanelName.RowCount = 1;
			this.tableLayoutPanelName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelName.Size = new System.Drawing.Size(651, 28);
			this.tableLayoutPanelName.TabIndex = 44;
			// labelName
			this.labelName.AutoSize = true;
			this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelName.Location = new System.Drawing.Point(3, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(64, 28);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Filter name";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// textBoxName
			this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxName.Location = new System.Drawing.Point(73, 3);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(553, 22);
			this.textBoxName.TabIndex = 1;
			// buttonColor
			this.buttonColor.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonColor.Location = new System.Drawing.Point(632, 6);
			this.buttonColor.MaximumSize = new System.Drawing.Size(16, 16);
			this.buttonColor.MinimumSize = new System.Drawing.Size(16, 16);
			this.buttonColor.Name = "buttonColor";
			this.buttonColor.Size = new System.Drawing.Size(16, 16);
			this.buttonColor.TabIndex = 2;
			this.buttonColor.UseVisualStyleBackColor = false;
			this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
			// tableLayoutPanelOkCancel
			this.tableLayoutPanelOkCancel.AutoSize = true;
			this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOkCancel.ColumnCount = 4;
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 2, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 3, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.groupBoxPeriod, 0, 0);
			this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 462);
			this.tableLayoutPanelOkCancel.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(651, 81);
			this.tableLayoutPanelOkCancel.TabIndex = 45;
			// buttonOk
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(462, 51);
			this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(90, 27);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "Ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOK_Click);
			// buttonCancel
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(558, 51);
			this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 27);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// groupBoxPeriod
			this.groupBoxPeriod.AutoSize = true;
			this.groupBoxPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxPeriod.Controls.Add(this.tableLayoutPeriod);
			this.groupBoxPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPeriod.Location = new System.Drawing.Point(3, 3);
			this.groupBoxPeriod.Name = "groupBoxPeriod";
			this.groupBoxPeriod.Size = new System.Drawing.Size(273, 75);
			this.groupBoxPeriod.TabIndex = 46;
			this.groupBoxPeriod.TabStop = false;
			this.groupBoxPeriod.Text = "Universal Time Filter";
			// tableLayoutPeriod
			this.tableLayoutPeriod.AutoSize = true;
			this.tableLayoutPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPeriod.ColumnCount = 4;
			this.tableLayoutPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPeriod.Controls.Add(this.comboBoxPeriod, 2, 0);
			this.tableLayoutPeriod.Controls.Add(this.labelPeriod, 1, 0);
			this.tableLayoutPeriod.Controls.Add(this.pictureBoxPeriod, 0, 0);
			this.tableLayoutPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPeriod.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPeriod.Name = "tableLayoutPeriod";
			this.tableLayoutPeriod.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
			this.tableLayoutPeriod.RowCount = 1;
			this.tableLayoutPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPeriod.Size = new System.Drawing.Size(267, 54);
			this.tableLayoutPeriod.TabIndex = 43;
			// comboBoxPeriod
			this.comboBoxPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPeriod.FormattingEnabled = true;
			this.comboBoxPeriod.Items.AddRange(new object[] {
			"unlimited",
			"last minute",
			"last 5 minutes",
			"last 10 minutes",
			"last 15 minutes",
			"last 30 minutes",
			"last hour",
			"last 2 hours",
			"last 6 hours",
			"last 12 hours",
			"last day",
			"last 2 days",
			"last 5 days",
			"last week",
			"last 2 weeks",
			"last 4 weeks",
			"last month",
			"last 2 months",
			"last 3 months",
			"last 6 months",
			"last year",
			"last 2 years",
			"last 5 years"});
			this.comboBoxPeriod.Location = new System.Drawing.Point(143, 16);
			this.comboBoxPeriod.Name = "comboBoxPeriod";
			this.comboBoxPeriod.Size = new System.Drawing.Size(121, 21);
			this.comboBoxPeriod.TabIndex = 0;
			this.comboBoxPeriod.SelectedIndexChanged += new System.EventHandler(this.comboBoxPeriod_SelectedIndexChanged);
			// labelPeriod
			this.labelPeriod.AutoSize = true;
			this.labelPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelPeriod.Location = new System.Drawing.Point(69, 0);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(68, 54);
			this.labelPeriod.TabIndex = 1;
			this.labelPeriod.Text = "History limit";
			this.labelPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// pictureBoxPeriod
			this.pictureBoxPeriod.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxPeriod.Image = DefaultResources.clock_reset;
			this.pictureBoxPeriod.Location = new System.Drawing.Point(15, 3);
			this.pictureBoxPeriod.Name = "pictureBoxPeriod";
			this.pictureBoxPeriod.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxPeriod.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxPeriod.TabIndex = 2;
			this.pictureBoxPeriod.TabStop = false;
			// Select
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(675, 555);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Name = "Select";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Select";
			this.Load += new System.EventHandler(this.Select_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabControlExpressions)).EndInit();
			this.tabControlExpressions.ResumeLayout(false);
			this.contextMenuStrip.ResumeLayout(false);
			this.tabPageDummy.ResumeLayout(false);
			this.tabPageDummy.PerformLayout();
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelName.ResumeLayout(false);
			this.tableLayoutPanelName.PerformLayout();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.groupBoxPeriod.ResumeLayout(false);
			this.groupBoxPeriod.PerformLayout();
			this.tableLayoutPeriod.ResumeLayout(false);
			this.tableLayoutPeriod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPeriod)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ThemedTabControl tabControlExpressions;
		private ThemedTabPage tabPageDummy;
		private ThemedContextMenuStrip contextMenuStrip;
		private ThemedToolStripMenuItem toolStripMenuItemRename;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
		private ThemedButton buttonOk;
		private ThemedButton buttonCancel;
		private ThemedButton buttonColor;
		private SimpleDisplayFilterTabPageControl selectTabPageControlDummy;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPeriod;
		private System.Windows.Forms.ComboBox comboBoxPeriod;
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.PictureBox pictureBoxPeriod;
		private System.Windows.Forms.GroupBox groupBoxPeriod;
	}
}
