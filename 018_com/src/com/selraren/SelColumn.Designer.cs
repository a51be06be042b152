namespace com.selraren
{
	partial class SelColumn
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAdd = new com.selraren.ThemedButton();
			this.buttonRemove = new com.selraren.ThemedButton();
			this.buttonOK = new com.selraren.ThemedButton();
			this.buttonCancel = new com.selraren.ThemedButton();
			this.buttonUp = new com.selraren.ThemedButton();
			this.buttonDown = new com.selraren.ThemedButton();
			this.labelHidden = new System.Windows.Forms.Label();
			this.labelShown = new System.Windows.Forms.Label();
			this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonRename = new com.selraren.ThemedButton();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.listViewHidden = new System.Windows.Forms.ListView();
			this.columnHeaderNameHidden = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeaderOriginNameHidden = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.listViewShown = new System.Windows.Forms.ListView();
			this.columnHeaderNameShown = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeaderOriginNameShown = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelInputControls.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.AutoSize = true;
			this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(541, 17);
			this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.buttonOK.Size = new System.Drawing.Size(90, 27);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(637, 17);
			this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.buttonCancel.Size = new System.Drawing.Size(90, 27);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelHidden
			// 
			this.labelHidden.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelHidden.AutoSize = true;
			this.labelHidden.Location = new System.Drawing.Point(3, 3);
			this.labelHidden.Name = "labelHidden";
			this.labelHidden.Size = new System.Drawing.Size(70, 13);
			this.labelHidden.TabIndex = 9;
			this.labelHidden.Text = "labelHidden";
			this.labelHidden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelShown
			// 
			this.labelShown.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelShown.AutoSize = true;
			this.labelShown.Location = new System.Drawing.Point(367, 3);
			this.labelShown.Name = "labelShown";
			this.labelShown.Size = new System.Drawing.Size(68, 13);
			this.labelShown.TabIndex = 10;
			this.labelShown.Text = "labelShown";
			this.labelShown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanelInputControls
			// 
			this.tableLayoutPanelInputControls.AutoSize = true;
			this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelInputControls.ColumnCount = 4;
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanel5, 3, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanel4, 1, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.labelHidden, 0, 0);
			this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanel3, 2, 1);
			this.tableLayoutPanelInputControls.Controls.Add(this.labelShown, 2, 0);
			this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(12, 12);
			this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
			this.tableLayoutPanelInputControls.RowCount = 2;
			this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(730, 377);
			this.tableLayoutPanelInputControls.TabIndex = 11;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Controls.Add(this.buttonRename, 0, 3);
			this.tableLayoutPanel5.Controls.Add(this.buttonDown, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.buttonUp, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(681, 23);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 4;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.Size = new System.Drawing.Size(46, 351);
			this.tableLayoutPanel5.TabIndex = 1;
			// 
			// buttonRename
			// 
			this.buttonRename.Enabled = false;
			this.buttonRename.Image = global::com.selraren.DefaultResources.edit_rename_32x32;
			this.buttonRename.Location = new System.Drawing.Point(3, 307);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(39, 40);
			this.buttonRename.TabIndex = 9;
			this.buttonRename.UseVisualStyleBackColor = true;
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonDown.AutoSize = true;
			this.buttonDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDown.Image = global::com.selraren.DefaultResources.arrow_down_32x32;
			this.buttonDown.Location = new System.Drawing.Point(4, 178);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(38, 38);
			this.buttonDown.TabIndex = 8;
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonUp.AutoSize = true;
			this.buttonUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonUp.Image = global::com.selraren.DefaultResources.arrow_up_32x32;
			this.buttonUp.Location = new System.Drawing.Point(4, 134);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(38, 38);
			this.buttonUp.TabIndex = 7;
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.buttonRemove, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.buttonAdd, 0, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(317, 23);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(44, 351);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonRemove.AutoSize = true;
			this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonRemove.Image = global::com.selraren.DefaultResources.arrow_left_32x32;
			this.buttonRemove.Location = new System.Drawing.Point(3, 178);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(38, 38);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonAdd.AutoSize = true;
			this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonAdd.Image = global::com.selraren.DefaultResources.arrow_right_32x32;
			this.buttonAdd.Location = new System.Drawing.Point(3, 134);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(38, 38);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.listViewHidden, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 23);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(308, 351);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// listViewHidden
			// 
			this.listViewHidden.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNameHidden,
            this.columnHeaderOriginNameHidden});
			this.listViewHidden.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewHidden.FullRowSelect = true;
			this.listViewHidden.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewHidden.HideSelection = false;
			this.listViewHidden.LabelEdit = true;
			this.listViewHidden.LabelWrap = false;
			this.listViewHidden.Location = new System.Drawing.Point(3, 3);
			this.listViewHidden.Name = "listViewHidden";
			this.listViewHidden.ShowGroups = false;
			this.listViewHidden.Size = new System.Drawing.Size(302, 345);
			this.listViewHidden.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewHidden.TabIndex = 12;
			this.listViewHidden.UseCompatibleStateImageBehavior = false;
			this.listViewHidden.View = System.Windows.Forms.View.Details;
			this.listViewHidden.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
			this.listViewHidden.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			this.listViewHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			// 
			// columnHeaderNameHidden
			// 
			this.columnHeaderNameHidden.Text = "Name";
			// 
			// columnHeaderOriginNameHidden
			// 
			this.columnHeaderOriginNameHidden.Text = "Original Name";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.listViewShown, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(367, 23);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(308, 351);
			this.tableLayoutPanel3.TabIndex = 1;
			// 
			// listViewShown
			// 
			this.listViewShown.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNameShown,
            this.columnHeaderOriginNameShown});
			this.listViewShown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewShown.FullRowSelect = true;
			this.listViewShown.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewShown.HideSelection = false;
			this.listViewShown.LabelEdit = true;
			this.listViewShown.LabelWrap = false;
			this.listViewShown.Location = new System.Drawing.Point(3, 3);
			this.listViewShown.Name = "listViewShown";
			this.listViewShown.ShowGroups = false;
			this.listViewShown.Size = new System.Drawing.Size(302, 345);
			this.listViewShown.TabIndex = 12;
			this.listViewShown.UseCompatibleStateImageBehavior = false;
			this.listViewShown.View = System.Windows.Forms.View.Details;
			this.listViewShown.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
			this.listViewShown.SelectedIndexChanged += new System.EventHandler(this.listViewShown_SelectedIndexChanged);
			this.listViewShown.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			this.listViewShown.DoubleClick += new System.EventHandler(this.listViewShown_DoubleClick);
			this.listViewShown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			// 
			// columnHeaderNameShown
			// 
			this.columnHeaderNameShown.Text = "Name";
			// 
			// columnHeaderOriginNameShown
			// 
			this.columnHeaderOriginNameShown.Text = "Original Name";
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
			this.tableLayoutPanelDialog.RowCount = 2;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(754, 454);
			this.tableLayoutPanelDialog.TabIndex = 12;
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
			this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 395);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(730, 47);
			this.tableLayoutPanelOkCancel.TabIndex = 0;
			// 
			// SelColumn
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(754, 454);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimumSize = new System.Drawing.Size(440, 164);
			this.Name = "SelColumn";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "SelColumn";
			this.Load += new System.EventHandler(this.SelColumn_Load);
			this.tableLayoutPanelInputControls.ResumeLayout(false);
			this.tableLayoutPanelInputControls.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ThemedButton buttonAdd;
		private ThemedButton buttonRemove;
		private ThemedButton buttonOK;
		private ThemedButton buttonCancel;
		private ThemedButton buttonUp;
		private ThemedButton buttonDown;
		private System.Windows.Forms.Label labelHidden;
		private System.Windows.Forms.Label labelShown;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.ListView listViewHidden;
		private System.Windows.Forms.ListView listViewShown;
		private System.Windows.Forms.ColumnHeader columnHeaderNameHidden;
		private System.Windows.Forms.ColumnHeader columnHeaderNameShown;
		private System.Windows.Forms.ColumnHeader columnHeaderOriginNameHidden;
		private System.Windows.Forms.ColumnHeader columnHeaderOriginNameShown;
		private ThemedButton buttonRename;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;

		L.AutoUpdater localizationUpdater = null;
	}
}
