using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    partial class NtpConfigControl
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
            this.listViewServers = new EditableListView();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel = new System.Windows.Forms.Panel();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewServers
            // 
            this.listViewServers.AutoSize = true;
            this.listViewServers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonAdd.AutoSize = true;
            this.listViewServers.ButtonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonAdd.Location = new System.Drawing.Point(0, 0);
            this.listViewServers.ButtonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.listViewServers.ButtonAdd.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonAdd.Name = "buttonAdd";
            this.listViewServers.ButtonAdd.Size = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonAdd.TabIndex = 0;
            this.listViewServers.ButtonAdd.Text = "+";
            this.listViewServers.ButtonAdd.UseVisualStyleBackColor = true;
            this.listViewServers.ButtonRemove.AutoSize = true;
            this.listViewServers.ButtonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listViewServers.ButtonRemove.Location = new System.Drawing.Point(27, 0);
            this.listViewServers.ButtonRemove.Margin = new System.Windows.Forms.Padding(0);
            this.listViewServers.ButtonRemove.MinimumSize = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonRemove.Name = "buttonRemove";
            this.listViewServers.ButtonRemove.Size = new System.Drawing.Size(27, 27);
            this.listViewServers.ButtonRemove.TabIndex = 1;
            this.listViewServers.ButtonRemove.Text = "-";
            this.listViewServers.ButtonRemove.UseVisualStyleBackColor = true;
            this.listViewServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewServers.LabelItem.AutoSize = true;
            this.listViewServers.LabelItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewServers.LabelItem.Location = new System.Drawing.Point(57, 0);
            this.listViewServers.LabelItem.Name = "labelItem";
            this.listViewServers.LabelItem.Size = new System.Drawing.Size(98, 27);
            this.listViewServers.LabelItem.TabIndex = 2;
            this.listViewServers.LabelItem.Text = "Server Address";
            this.listViewServers.LabelItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewServers.LabelTitle.AutoSize = true;
            this.listViewServers.LabelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewServers.LabelTitle.Location = new System.Drawing.Point(3, 0);
            this.listViewServers.LabelTitle.Name = "labelTitle";
            this.listViewServers.LabelTitle.Size = new System.Drawing.Size(144, 13);
            this.listViewServers.LabelTitle.TabIndex = 2;
            this.listViewServers.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listViewServers.LabelTitle.Visible = false;
            this.listViewServers.SizeChanged += new System.EventHandler(this.listViewServers_SizeChanged);
            this.listViewServers.Location = new System.Drawing.Point(0, 0);
            this.listViewServers.Name = "listViewServers";
            this.listViewServers.Size = new System.Drawing.Size(164, 145);
            this.listViewServers.TabIndex = 0;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(170, 151);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel.Controls.Add(this.textBoxAddress);
            this.panel.Controls.Add(this.listViewServers);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(164, 145);
            this.panel.TabIndex = 2;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(16, 42);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(100, 20);
            this.textBoxAddress.TabIndex = 1;
            this.textBoxAddress.Visible = false;
            // 
            // NtpConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "NtpConfigControl";
            this.Size = new System.Drawing.Size(170, 151);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private TableLayoutPanel tableLayoutPanel;
        private EditableListView listViewServers;
        private TextBox textBoxAddress;
        private Panel panel;
    }
}
