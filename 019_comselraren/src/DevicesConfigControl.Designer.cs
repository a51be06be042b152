namespace com.selraren
{
    partial class DevicesConfigControl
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelDevices = new System.Windows.Forms.TableLayoutPanel();
            this.listViewDevices = new com.selraren.FlickerFreeListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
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
            this.tableLayoutPanelDevices.SuspendLayout();
            this.contextMenuStripDevices.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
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
            this.tableLayoutPanelDevices.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDevices.Name = "tableLayoutPanelDevices";
            this.tableLayoutPanelDevices.Padding = new System.Windows.Forms.Padding(12);
            this.tableLayoutPanelDevices.RowCount = 1;
            this.tableLayoutPanelDevices.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDevices.Size = new System.Drawing.Size(577, 285);
            this.tableLayoutPanelDevices.TabIndex = 5;
            // 
            // listViewDevices
            // 
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewDevices.ContextMenuStrip = this.contextMenuStripDevices;
            this.listViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDevices.HideSelection = false;
            this.listViewDevices.Location = new System.Drawing.Point(15, 15);
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.Size = new System.Drawing.Size(451, 255);
            this.listViewDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDevices.StateImageList = this.imageListDeviceStates;
            this.listViewDevices.TabIndex = 0;
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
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
            this.contextMenuStripDevices.Size = new System.Drawing.Size(93, 98);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.Image = null;
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemEdit.Text = "Edit";
            this.toolStripMenuItemEdit.Click += new System.EventHandler(this.toolStripMenuItemEdit_Click);
            // 
            // toolStripMenuItemStartStop
            // 
            this.toolStripMenuItemStartStop.Image = null;
            this.toolStripMenuItemStartStop.Name = "toolStripMenuItemStartStop";
            this.toolStripMenuItemStartStop.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemStartStop.Text = "Stop";
            this.toolStripMenuItemStartStop.Click += new System.EventHandler(this.toolStripMenuItemStop_Click);
            // 
            // toolStripMenuItemRemove
            // 
            this.toolStripMenuItemRemove.Image = null;
            this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
            this.toolStripMenuItemRemove.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemRemove.Text = "Remove";
            this.toolStripMenuItemRemove.Click += new System.EventHandler(this.toolStripMenuItemRemove_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(89, 6);
            // 
            // toolStripMenuItemDebug
            // 
            this.toolStripMenuItemDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUsbDump,
            this.toolStripMenuItemS0PulseDump,
            this.toolStripMenuItemSipDump});
            this.toolStripMenuItemDebug.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripMenuItemDebug.Image = null;
            this.toolStripMenuItemDebug.Name = "toolStripMenuItemDebug";
            this.toolStripMenuItemDebug.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemDebug.Text = "Debug";
            // 
            // toolStripMenuItemUsbDump
            // 
            this.toolStripMenuItemUsbDump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemUsbDump.Image = null;
            this.toolStripMenuItemUsbDump.Name = "toolStripMenuItemUsbDump";
            this.toolStripMenuItemUsbDump.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItemUsbDump.Text = "USB Dump on";
            this.toolStripMenuItemUsbDump.Click += new System.EventHandler(this.toolStripMenuItemUsbDump_Click);
            // 
            // toolStripMenuItemS0PulseDump
            // 
            this.toolStripMenuItemS0PulseDump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemS0PulseDump.Image = null;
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
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(469, 12);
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
            this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStartStop.AutoSize = true;
            this.buttonStartStop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonStartStop.Image = null;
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
            this.buttonRemove.Image = null;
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
            this.buttonEdit.Image = null;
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
            // DevicesConfigControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelDevices);
            this.Name = "DevicesConfigControl";
            this.Size = new System.Drawing.Size(577, 285);
            this.Load += new System.EventHandler(this.DevicesConfigControl_Load);
            this.ParentChanged += new System.EventHandler(this.DevicesConfigControl_ParentChanged);
            this.tableLayoutPanelDevices.ResumeLayout(false);
            this.tableLayoutPanelDevices.PerformLayout();
            this.contextMenuStripDevices.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private ThemedSplitButton splitButtonCreate;
        private ThemedButton buttonEdit;
        private ThemedButton buttonRemove;
        private ThemedButton buttonStartStop;
        private ThemedContextMenuStrip contextMenuStripDevices;
        private ThemedToolStripMenuItem toolStripMenuItemEdit;
        private ThemedToolStripMenuItem toolStripMenuItemStartStop;
        private ThemedToolStripMenuItem toolStripMenuItemRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private ThemedToolStripMenuItem toolStripMenuItemDebug;
        private ThemedToolStripMenuItem toolStripMenuItemUsbDump;
        private ThemedToolStripMenuItem toolStripMenuItemS0PulseDump;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDevices;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private FlickerFreeListView listViewDevices;
        private System.Windows.Forms.ImageList imageListDeviceStates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSipDump;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
