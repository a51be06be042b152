namespace com.selraren
{
    partial class EditSipServerListForm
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
            this.listBoxServer = new System.Windows.Forms.ListBox();
            this.labelServer = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.buttonCancel = new ThemedButton();
            this.buttonApply = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.buttonChange = new ThemedButton();
            this.buttonRemove = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInpuControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelServer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.tableLayoutPanelInpuControls.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxServer
            // 
            this.listBoxServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxServer.FormattingEnabled = true;
            this.listBoxServer.Location = new System.Drawing.Point(3, 3);
            this.listBoxServer.Name = "listBoxServer";
            this.listBoxServer.Size = new System.Drawing.Size(245, 95);
            this.listBoxServer.TabIndex = 4;
            this.listBoxServer.SelectedIndexChanged += new System.EventHandler(this.listBoxServer_SelectedIndexChanged);
            // 
            // labelServer
            // 
            this.labelServer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(3, 6);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(38, 13);
            this.labelServer.TabIndex = 1;
            this.labelServer.Text = "Server";
            this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxServer
            // 
            this.textBoxServer.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxServer.Location = new System.Drawing.Point(47, 3);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(201, 20);
            this.textBoxServer.TabIndex = 0;
            this.textBoxServer.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(254, 8);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(158, 8);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 5;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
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
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.buttonChange.AutoSize = true;
            this.buttonChange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChange.Location = new System.Drawing.Point(3, 36);
            this.buttonChange.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(90, 27);
            this.buttonChange.TabIndex = 2;
            this.buttonChange.Text = "Change";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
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
            this.buttonRemove.TabIndex = 3;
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
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInpuControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(371, 193);
            this.tableLayoutPanelDialog.TabIndex = 7;
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyCancel.ColumnCount = 3;
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelApplyCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 143);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(347, 38);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            // 
            // tableLayoutPanelInpuControls
            // 
            this.tableLayoutPanelInpuControls.AutoSize = true;
            this.tableLayoutPanelInpuControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInpuControls.ColumnCount = 2;
            this.tableLayoutPanelInpuControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInpuControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInpuControls.Controls.Add(this.listBoxServer, 0, 0);
            this.tableLayoutPanelInpuControls.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelInpuControls.Controls.Add(this.tableLayoutPanelServer, 0, 1);
            this.tableLayoutPanelInpuControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInpuControls.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelInpuControls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelInpuControls.Name = "tableLayoutPanelInpuControls";
            this.tableLayoutPanelInpuControls.RowCount = 2;
            this.tableLayoutPanelInpuControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInpuControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInpuControls.Size = new System.Drawing.Size(353, 131);
            this.tableLayoutPanelInpuControls.TabIndex = 1;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonChange, 0, 1);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(254, 3);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 3;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 99);
            this.tableLayoutPanelButtons.TabIndex = 5;
            // 
            // tableLayoutPanelServer
            // 
            this.tableLayoutPanelServer.AutoSize = true;
            this.tableLayoutPanelServer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelServer.ColumnCount = 2;
            this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelServer.Controls.Add(this.labelServer, 0, 0);
            this.tableLayoutPanelServer.Controls.Add(this.textBoxServer, 1, 0);
            this.tableLayoutPanelServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelServer.Location = new System.Drawing.Point(0, 105);
            this.tableLayoutPanelServer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelServer.Name = "tableLayoutPanelServer";
            this.tableLayoutPanelServer.RowCount = 1;
            this.tableLayoutPanelServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelServer.Size = new System.Drawing.Size(251, 26);
            this.tableLayoutPanelServer.TabIndex = 6;
            // 
            // EditSipServerListForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(371, 193);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "editSipServerList";
            this.Text = "Configure SIP Servers";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelInpuControls.ResumeLayout(false);
            this.tableLayoutPanelInpuControls.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelServer.ResumeLayout(false);
            this.tableLayoutPanelServer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listBoxServer;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textBoxServer;
        private ThemedButton buttonCancel;
        private ThemedButton buttonApply;
        private ThemedButton buttonAdd;
        private ThemedButton buttonChange;
        private ThemedButton buttonRemove;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInpuControls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelServer;
    }
}
