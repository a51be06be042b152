using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
    partial class SelectColumnsForm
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
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new ThemedButton();
            buttonCancel = new ThemedButton();
            labelHidden = new Label();
            labelShown = new Label();
            tableLayoutPanelInputControls = new TableLayoutPanel();
            tableLayoutPanel5 = new TableLayoutPanel();
            buttonRename = new ThemedButton();
            buttonDown = new ThemedButton();
            buttonUp = new ThemedButton();
            tableLayoutPanel4 = new TableLayoutPanel();
            buttonRemove = new ThemedButton();
            buttonAdd = new ThemedButton();
            tableLayoutPanel2 = new TableLayoutPanel();
            listViewHidden = new ListView();
            columnHeaderNameHidden = new ColumnHeader();
            columnHeaderOriginNameHidden = new ColumnHeader();
            tableLayoutPanel3 = new TableLayoutPanel();
            listViewShown = new ListView();
            columnHeaderNameShown = new ColumnHeader();
            columnHeaderOriginNameShown = new ColumnHeader();
            tableLayoutPanelDialog = new TableLayoutPanel();
            pictureBoxLine = new ThemedPictureBox();
            tableLayoutPanelOkCancel = new TableLayoutPanel();
            tableLayoutPanelInputControls.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanelDialog.SuspendLayout();
            ((ISupportInitialize)pictureBoxLine).BeginInit();
            tableLayoutPanelOkCancel.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.AutoSize = true;
            buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(459, 12);
            buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            buttonOK.Name = "buttonOK";
            buttonOK.Padding = new Padding(5, 0, 5, 0);
            buttonOK.Size = new System.Drawing.Size(90, 27);
            buttonOK.TabIndex = 4;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(555, 12);
            buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Padding = new Padding(5, 0, 5, 0);
            buttonCancel.Size = new System.Drawing.Size(90, 27);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelHidden
            // 
            labelHidden.Anchor = AnchorStyles.Left;
            labelHidden.AutoSize = true;
            labelHidden.Location = new System.Drawing.Point(12, 12);
            labelHidden.Name = "labelHidden";
            labelHidden.Size = new System.Drawing.Size(70, 13);
            labelHidden.TabIndex = 9;
            labelHidden.Text = "labelHidden";
            labelHidden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelShown
            // 
            labelShown.Anchor = AnchorStyles.Left;
            labelShown.AutoSize = true;
            labelShown.Location = new System.Drawing.Point(333, 12);
            labelShown.Name = "labelShown";
            labelShown.Size = new System.Drawing.Size(68, 13);
            labelShown.TabIndex = 10;
            labelShown.Text = "labelShown";
            labelShown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelInputControls
            // 
            tableLayoutPanelInputControls.AutoSize = true;
            tableLayoutPanelInputControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelInputControls.ColumnCount = 4;
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanel5, 3, 1);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanel4, 1, 1);
            tableLayoutPanelInputControls.Controls.Add(labelHidden, 0, 0);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanelInputControls.Controls.Add(tableLayoutPanel3, 2, 1);
            tableLayoutPanelInputControls.Controls.Add(labelShown, 2, 0);
            tableLayoutPanelInputControls.Dock = DockStyle.Fill;
            tableLayoutPanelInputControls.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            tableLayoutPanelInputControls.Padding = new Padding(9);
            tableLayoutPanelInputControls.RowCount = 2;
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelInputControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelInputControls.Size = new System.Drawing.Size(657, 395);
            tableLayoutPanelInputControls.TabIndex = 11;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.ColumnCount = 1;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(buttonRename, 0, 3);
            tableLayoutPanel5.Controls.Add(buttonDown, 0, 2);
            tableLayoutPanel5.Controls.Add(buttonUp, 0, 1);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(612, 32);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 4;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.Size = new System.Drawing.Size(33, 351);
            tableLayoutPanel5.TabIndex = 1;
            // 
            // buttonRename
            // 
            buttonRename.Enabled = false;
            buttonRename.Image = DefaultResources.edit_rename;
            buttonRename.Location = new System.Drawing.Point(3, 321);
            buttonRename.Margin = new Padding(3, 3, 0, 3);
            buttonRename.Name = "buttonRename";
            buttonRename.Size = new System.Drawing.Size(27, 27);
            buttonRename.TabIndex = 9;
            buttonRename.UseVisualStyleBackColor = true;
            buttonRename.Click += buttonRename_Click;
            // 
            // buttonDown
            // 
            buttonDown.Anchor = AnchorStyles.Top;
            buttonDown.AutoSize = true;
            buttonDown.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonDown.Image = DefaultResources.arrow_down;
            buttonDown.Location = new System.Drawing.Point(3, 185);
            buttonDown.Margin = new Padding(3, 3, 0, 3);
            buttonDown.Name = "buttonDown";
            buttonDown.Size = new System.Drawing.Size(30, 30);
            buttonDown.TabIndex = 8;
            buttonDown.UseVisualStyleBackColor = true;
            buttonDown.Click += buttonDown_Click;
            // 
            // buttonUp
            // 
            buttonUp.Anchor = AnchorStyles.Bottom;
            buttonUp.AutoSize = true;
            buttonUp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonUp.Image = DefaultResources.arrow_up;
            buttonUp.Location = new System.Drawing.Point(3, 149);
            buttonUp.Margin = new Padding(3, 3, 0, 3);
            buttonUp.Name = "buttonUp";
            buttonUp.Size = new System.Drawing.Size(30, 30);
            buttonUp.TabIndex = 7;
            buttonUp.UseVisualStyleBackColor = true;
            buttonUp.Click += buttonUp_Click;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.Controls.Add(buttonRemove, 0, 1);
            tableLayoutPanel4.Controls.Add(buttonAdd, 0, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(291, 32);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.Size = new System.Drawing.Size(36, 351);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // buttonRemove
            // 
            buttonRemove.Anchor = AnchorStyles.Top;
            buttonRemove.AutoSize = true;
            buttonRemove.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonRemove.Image = DefaultResources.arrow_left;
            buttonRemove.Location = new System.Drawing.Point(3, 178);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Size = new System.Drawing.Size(30, 30);
            buttonRemove.TabIndex = 3;
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += buttonRemove_Click;
            // 
            // buttonAdd
            // 
            buttonAdd.Anchor = AnchorStyles.Bottom;
            buttonAdd.AutoSize = true;
            buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonAdd.Image = DefaultResources.arrow_right;
            buttonAdd.Location = new System.Drawing.Point(3, 142);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new System.Drawing.Size(30, 30);
            buttonAdd.TabIndex = 2;
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(listViewHidden, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(12, 32);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(273, 351);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // listViewHidden
            // 
            listViewHidden.Columns.AddRange(new ColumnHeader[] { columnHeaderNameHidden, columnHeaderOriginNameHidden });
            listViewHidden.Dock = DockStyle.Fill;
            listViewHidden.FullRowSelect = true;
            listViewHidden.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewHidden.HideSelection = false;
            listViewHidden.LabelEdit = true;
            listViewHidden.LabelWrap = false;
            listViewHidden.Location = new System.Drawing.Point(3, 3);
            listViewHidden.Name = "listViewHidden";
            listViewHidden.ShowGroups = false;
            listViewHidden.Size = new System.Drawing.Size(267, 345);
            listViewHidden.Sorting = SortOrder.Ascending;
            listViewHidden.TabIndex = 12;
            listViewHidden.UseCompatibleStateImageBehavior = false;
            listViewHidden.View = View.Details;
            listViewHidden.AfterLabelEdit += listView_AfterLabelEdit;
            listViewHidden.SizeChanged += listView_SizeChanged;
            listViewHidden.KeyDown += listView_KeyDown;
            // 
            // columnHeaderNameHidden
            // 
            columnHeaderNameHidden.Text = "Name";
            // 
            // columnHeaderOriginNameHidden
            // 
            columnHeaderOriginNameHidden.Text = "Original Name";
            columnHeaderOriginNameHidden.Width = 142;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(listViewShown, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(333, 32);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(273, 351);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // listViewShown
            // 
            listViewShown.Columns.AddRange(new ColumnHeader[] { columnHeaderNameShown, columnHeaderOriginNameShown });
            listViewShown.Dock = DockStyle.Fill;
            listViewShown.FullRowSelect = true;
            listViewShown.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewShown.HideSelection = false;
            listViewShown.LabelEdit = true;
            listViewShown.LabelWrap = false;
            listViewShown.Location = new System.Drawing.Point(3, 3);
            listViewShown.Name = "listViewShown";
            listViewShown.ShowGroups = false;
            listViewShown.Size = new System.Drawing.Size(267, 345);
            listViewShown.TabIndex = 12;
            listViewShown.UseCompatibleStateImageBehavior = false;
            listViewShown.View = View.Details;
            listViewShown.AfterLabelEdit += listView_AfterLabelEdit;
            listViewShown.SelectedIndexChanged += listViewShown_SelectedIndexChanged;
            listViewShown.SizeChanged += listView_SizeChanged;
            listViewShown.DoubleClick += listViewShown_DoubleClick;
            listViewShown.KeyDown += listView_KeyDown;
            // 
            // columnHeaderNameShown
            // 
            columnHeaderNameShown.Text = "Name";
            // 
            // columnHeaderOriginNameShown
            // 
            columnHeaderOriginNameShown.Text = "Original Name";
            columnHeaderOriginNameShown.Width = 142;
            // 
            // tableLayoutPanelDialog
            // 
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialog.Controls.Add(pictureBoxLine, 0, 1);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelOkCancel, 0, 2);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelInputControls, 0, 0);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.RowCount = 3;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new System.Drawing.Size(663, 457);
            tableLayoutPanelDialog.TabIndex = 12;
            // 
            // pictureBoxLine
            // 
            pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            pictureBoxLine.Dock = DockStyle.Fill;
            pictureBoxLine.Location = new System.Drawing.Point(0, 401);
            pictureBoxLine.Margin = new Padding(0);
            pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            pictureBoxLine.Name = "pictureBoxLine";
            pictureBoxLine.Size = new System.Drawing.Size(663, 1);
            pictureBoxLine.TabIndex = 12;
            pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelOkCancel
            // 
            tableLayoutPanelOkCancel.AutoSize = true;
            tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOkCancel.ColumnCount = 3;
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.Controls.Add(buttonOK, 1, 0);
            tableLayoutPanelOkCancel.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            tableLayoutPanelOkCancel.Location = new System.Drawing.Point(3, 405);
            tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            tableLayoutPanelOkCancel.Padding = new Padding(9);
            tableLayoutPanelOkCancel.RowCount = 1;
            tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            tableLayoutPanelOkCancel.Size = new System.Drawing.Size(657, 51);
            tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // SelectColumnsForm
            // 
            AcceptButton = buttonOK;
            AutoScaleMode = AutoScaleMode.Inherit;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(663, 457);
            Controls.Add(tableLayoutPanelDialog);
            MinimumSize = new System.Drawing.Size(440, 98);
            Name = "SelectColumnsForm";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "SelColumn";
            Load += SelColumn_Load;
            tableLayoutPanelInputControls.ResumeLayout(false);
            tableLayoutPanelInputControls.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            ((ISupportInitialize)pictureBoxLine).EndInit();
            tableLayoutPanelOkCancel.ResumeLayout(false);
            tableLayoutPanelOkCancel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ThemedButton buttonAdd;
        private ThemedButton buttonRemove;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private ThemedButton buttonUp;
        private ThemedButton buttonDown;
        private Label labelHidden;
        private Label labelShown;
        private TableLayoutPanel tableLayoutPanelInputControls;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel4;
        private ListView listViewHidden;
        private ListView listViewShown;
        private ColumnHeader columnHeaderNameHidden;
        private ColumnHeader columnHeaderNameShown;
        private ColumnHeader columnHeaderOriginNameHidden;
        private ColumnHeader columnHeaderOriginNameShown;
        private ThemedButton buttonRename;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedPictureBox pictureBoxLine;
    }
}
