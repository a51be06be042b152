namespace com.selraren
{
  partial class IndexedResourcesManagerForm
  {
    private System.ComponentModel.IContainer components;
    private ThemedButton buttonClose;
    private ThemedButton buttonSelect;
    private ThemedButton buttonAdd;
    private ThemedButton buttonEdit;
    protected ThemedGroupBox groupBox;
    private ThemedButton buttonRemove;
    protected System.Windows.Forms.ListView listView;
    private System.Windows.Forms.ToolTip toolTipListView;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResources;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;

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
      this.buttonClose = new ThemedButton();
      this.buttonSelect = new ThemedButton();
      this.buttonAdd = new ThemedButton();
      this.buttonEdit = new ThemedButton();
      this.groupBox = new ThemedGroupBox();
      this.tableLayoutPanelResources = new System.Windows.Forms.TableLayoutPanel();
      this.listView = new System.Windows.Forms.ListView();
      this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
      this.buttonRemove = new ThemedButton();
      this.toolTipListView = new System.Windows.Forms.ToolTip(this.components);
      this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
      this.groupBox.SuspendLayout();
      this.tableLayoutPanelResources.SuspendLayout();
      this.tableLayoutPanelButtons.SuspendLayout();
      this.tableLayoutPanelDialog.SuspendLayout();
      this.tableLayoutPanelOkCancel.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonClose.AutoSize = true;
      this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Location = new System.Drawing.Point(421, 22);
      this.buttonClose.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
      this.buttonClose.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(90, 27);
      this.buttonClose.TabIndex = 0;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      // 
      // buttonSelect
      // 
      this.buttonSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonSelect.AutoSize = true;
      this.buttonSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonSelect.Location = new System.Drawing.Point(325, 22);
      this.buttonSelect.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
      this.buttonSelect.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonSelect.Name = "buttonSelect";
      this.buttonSelect.Size = new System.Drawing.Size(90, 27);
      this.buttonSelect.TabIndex = 1;
      this.buttonSelect.Text = "Select";
      this.buttonSelect.UseVisualStyleBackColor = true;
      this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
      // 
      // buttonAdd
      // 
      this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.buttonAdd.AutoSize = true;
      this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonAdd.Location = new System.Drawing.Point(3, 3);
      this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(90, 27);
      this.buttonAdd.TabIndex = 3;
      this.buttonAdd.Text = "Add";
      this.buttonAdd.UseVisualStyleBackColor = true;
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // buttonEdit
      // 
      this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.buttonEdit.AutoSize = true;
      this.buttonEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonEdit.Location = new System.Drawing.Point(3, 36);
      this.buttonEdit.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(90, 27);
      this.buttonEdit.TabIndex = 4;
      this.buttonEdit.Text = "Edit";
      this.buttonEdit.UseVisualStyleBackColor = true;
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      // 
      // groupBox
      // 
      this.groupBox.AutoSize = true;
      this.groupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBox.Controls.Add(this.tableLayoutPanelResources);
      this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox.Location = new System.Drawing.Point(12, 12);
      this.groupBox.Name = "groupBox";
      this.groupBox.Size = new System.Drawing.Size(514, 227);
      this.groupBox.TabIndex = 5;
      this.groupBox.TabStop = false;
      this.groupBox.Text = "Resources";
      // 
      // tableLayoutPanelResources
      // 
      this.tableLayoutPanelResources.AutoSize = true;
      this.tableLayoutPanelResources.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelResources.ColumnCount = 2;
      this.tableLayoutPanelResources.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelResources.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelResources.Controls.Add(this.listView, 0, 0);
      this.tableLayoutPanelResources.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
      this.tableLayoutPanelResources.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelResources.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanelResources.Name = "tableLayoutPanelResources";
      this.tableLayoutPanelResources.RowCount = 1;
      this.tableLayoutPanelResources.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelResources.Size = new System.Drawing.Size(508, 206);
      this.tableLayoutPanelResources.TabIndex = 7;
      // 
      // listView
      // 
      this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView.FullRowSelect = true;
      this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView.HideSelection = false;
      this.listView.Location = new System.Drawing.Point(3, 3);
      this.listView.MinimumSize = new System.Drawing.Size(400, 200);
      this.listView.MultiSelect = false;
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(400, 200);
      this.listView.TabIndex = 6;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      this.listView.SelectedIndexChanged += new System.EventHandler(this.listViewLocations_SelectedIndexChanged);
      this.listView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.listViewLocations_HelpRequested);
      this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
      this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewLocations_MouseMove);
      // 
      // tableLayoutPanelButtons
      // 
      this.tableLayoutPanelButtons.AutoSize = true;
      this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelButtons.ColumnCount = 1;
      this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
      this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
      this.tableLayoutPanelButtons.Controls.Add(this.buttonEdit, 0, 1);
      this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelButtons.Location = new System.Drawing.Point(409, 3);
      this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
      this.tableLayoutPanelButtons.RowCount = 3;
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 200);
      this.tableLayoutPanelButtons.TabIndex = 7;
      // 
      // buttonRemove
      // 
      this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.buttonRemove.AutoSize = true;
      this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonRemove.Location = new System.Drawing.Point(3, 69);
      this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new System.Drawing.Size(90, 27);
      this.buttonRemove.TabIndex = 5;
      this.buttonRemove.Text = "Remove";
      this.buttonRemove.UseVisualStyleBackColor = true;
      this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
      // 
      // tableLayoutPanelDialog
      // 
      this.tableLayoutPanelDialog.AutoSize = true;
      this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDialog.ColumnCount = 1;
      this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
      this.tableLayoutPanelDialog.Controls.Add(this.groupBox, 0, 0);
      this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
      this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
      this.tableLayoutPanelDialog.RowCount = 2;
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.Size = new System.Drawing.Size(532, 309);
      this.tableLayoutPanelDialog.TabIndex = 6;
      // 
      // tableLayoutPanelOkCancel
      // 
      this.tableLayoutPanelOkCancel.AutoSize = true;
      this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOkCancel.ColumnCount = 3;
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonSelect, 1, 0);
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonClose, 2, 0);
      this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 245);
      this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
      this.tableLayoutPanelOkCancel.RowCount = 1;
      this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(514, 52);
      this.tableLayoutPanelOkCancel.TabIndex = 0;
      // 
      // IndexedResourcesManagerForm
      // 
      this.AcceptButton = this.buttonSelect;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(532, 309);
      this.Controls.Add(this.tableLayoutPanelDialog);
      this.Name = "indexedResourcesManager";
      this.Text = "indexedResourcesManager";
      this.groupBox.ResumeLayout(false);
      this.groupBox.PerformLayout();
      this.tableLayoutPanelResources.ResumeLayout(false);
      this.tableLayoutPanelResources.PerformLayout();
      this.tableLayoutPanelButtons.ResumeLayout(false);
      this.tableLayoutPanelButtons.PerformLayout();
      this.tableLayoutPanelDialog.ResumeLayout(false);
      this.tableLayoutPanelDialog.PerformLayout();
      this.tableLayoutPanelOkCancel.ResumeLayout(false);
      this.tableLayoutPanelOkCancel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
