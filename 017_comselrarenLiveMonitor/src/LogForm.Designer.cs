using System.Windows.Forms;
using L = com.selraren.L;

namespace com.selraren.LiveMonitor {

    partial class LogForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ThemedButton buttonClose;
        private ListView listViewMessages;
        private ColumnHeader columnHeaderTime;
        private ColumnHeader columnHeaderMessage;
        private Timer timerUpdate;
        private TableLayoutPanel tableLayoutPanelDialog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.buttonClose = new ThemedButton();
            this.listViewMessages = new ListView();
            this.columnHeaderTime = new ColumnHeader();
            this.columnHeaderMessage = new ColumnHeader();
            this.timerUpdate = new Timer(this.components);
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.SuspendLayout();

            //
            // buttonClose
            //
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(475, 381);
            this.buttonClose.Margin = new Padding(3, 15, 3, 3);
            this.buttonClose.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 27);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // listViewMessages
            //
            this.listViewMessages.Anchor = (System.Windows.Forms.AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.listViewMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTime,
            this.columnHeaderMessage});
            this.listViewMessages.FullRowSelect = true;
            this.listViewMessages.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewMessages.Location = new System.Drawing.Point(12, 12);
            this.listViewMessages.MultiSelect = false;
            this.listViewMessages.Name = "listViewMessages";
            this.listViewMessages.Size = new System.Drawing.Size(553, 351);
            this.listViewMessages.TabIndex = 0;
            this.listViewMessages.UseCompatibleStateImageBehavior = false;
            this.listViewMessages.View = View.Details;
            //
            // columnHeaderTime
            //
            this.columnHeaderTime.Text = "Time";
            this.columnHeaderTime.Width = 90;
            //
            // columnHeaderMessage
            //
            this.columnHeaderMessage.Text = "Message";
            this.columnHeaderMessage.Width = 430;
            //
            // timerUpdate
            //
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);

            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.buttonClose, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.listViewMessages, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(577, 420);
            this.tableLayoutPanelDialog.TabIndex = 1;

            // LogForm
            //
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(577, 420);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Tahoma", 9F , System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0)); 
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Application messages";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
