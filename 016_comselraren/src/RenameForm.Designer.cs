using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    partial class RenameForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox;
        private ThemedToolStrip toolStrip1;
        private ThemedToolStripButton toolStripButtonOk;
        private ThemedToolStripButton toolStripButtonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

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
            textBox = new TextBox();
            toolStrip1 = new ThemedToolStrip();
            toolStripButtonOk = new ThemedToolStripButton();
            toolStripButtonCancel = new ThemedToolStripButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            toolStrip1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // textBox
            // 
            textBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBox.Location = new Point(3, 10);
            textBox.MinimumSize = new Size(100, 4);
            textBox.Name = "textBox";
            textBox.Size = new Size(164, 20);
            textBox.TabIndex = 2;
            // 
            // toolStrip1
            // 
            toolStrip1.AutoWrapText = true;
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.EqualButtonSize = true;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonOk, toolStripButtonCancel });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Location = new Point(170, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(76, 40);
            toolStrip1.TabIndex = 3;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOk
            // 
            toolStripButtonOk.Image = DefaultResources.dialog_ok;
            toolStripButtonOk.ImageTransparentColor = Color.Magenta;
            toolStripButtonOk.Name = "toolStripButtonOk";
            toolStripButtonOk.Size = new Size(26, 37);
            toolStripButtonOk.Text = "Ok";
            toolStripButtonOk.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStripButtonOk.Click += new System.EventHandler(this.toolStripButtonOk_Click);
            // 
            // toolStripButtonCancel
            // 
            toolStripButtonCancel.Image = DefaultResources.dialog_cancel;
            toolStripButtonCancel.ImageTransparentColor = Color.Magenta;
            toolStripButtonCancel.Name = "toolStripButtonCancel";
            toolStripButtonCancel.Size = new Size(47, 37);
            toolStripButtonCancel.Text = "Cancel";
            toolStripButtonCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(textBox, 0, 0);
            tableLayoutPanel1.Controls.Add(toolStrip1, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(246, 40);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // RenameForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(246, 40);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RenameForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
