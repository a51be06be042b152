/*
 * Edits a single extension string in a dialog, keeping the committed value in a field apart from
 * the text box. Assigning Extension fills both the field and the text box. OK copies the typed
 * text into the field. Cancel writes the field back through the setter, so the text box drops any
 * unconfirmed edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class WorkplaceConfigForm : SheetForm, ILocalizableComponent
    {
        #region Instance Var.

        Localization.AutoUpdater localizationUpdater;

        /// <summary>
        /// Last committed value; the Extension getter returns this rather than the text box, so
        /// unconfirmed typing never reaches callers.
        /// </summary>
        string extension;

        private System.ComponentModel.IContainer components;
        private TextBox textBoxExt;
        private ThemedButton buttonCancel;
        private ThemedButton buttonOK;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelInputControls;
        private ThemedPictureBox pictureBoxLine;
        private Label labelExt;

        #endregion


        #region Constructors

        public WorkplaceConfigForm()
        {
            InitializeComponent();

            // Created after InitializeComponent because LocalizeComponent sets text on the
            // controls built there.
            localizationUpdater = new Localization.AutoUpdater(this);
        }
        #endregion

        #region Instance Properties
        public string Extension
        {
            get { return extension; }
            set { extension = textBoxExt.Text = value; }
        }
        #endregion

        #region ILocalizableComponent Members

        public void LocalizeComponent()
        {
            Text = Localization.SOf("Configure Workplace");

            labelExt.Text = Localization.SOf("Extension");

            buttonCancel.Text = Localization.SOf("Cancel");
            buttonOK.Text = Localization.SOf("OK");

        }
        #endregion

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            extension = textBoxExt.Text;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Example: field holds 201, user types 305 then cancels; the setter writes 201 back
            // into both.
            Extension = extension;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxExt = new TextBox();
            this.buttonCancel = new ThemedButton();
            this.buttonOK = new ThemedButton();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.pictureBoxLine = new ThemedPictureBox();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.tableLayoutPanelInputControls = new TableLayoutPanel();
            this.labelExt = new Label();
            this.tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxExt
            // 
            this.textBoxExt.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxExt.Font = new Font("Segoe UI", 8.25F);
            this.textBoxExt.Location = new Point(126, 12);
            this.textBoxExt.Name = "textBoxExt";
            this.textBoxExt.Size = new Size(250, 22);
            this.textBoxExt.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = new Font("Segoe UI", 8.25F);
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new Point(338, 61);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Font = new Font("Segoe UI", 8.25F);
            this.buttonOK.Image = null;
            this.buttonOK.Location = new Point(242, 61);
            this.buttonOK.MinimumSize = new Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(90, 27);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Font = new Font("Segoe UI", 8.25F);
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(446, 159);
            this.tableLayoutPanelDialog.TabIndex = 6;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = SystemColors.ControlDark;
            this.pictureBoxLine.Dock = DockStyle.Fill;
            this.pictureBoxLine.Font = new Font("Segoe UI", 8.25F);
            this.pictureBoxLine.Image = null;
            this.pictureBoxLine.Location = new Point(0, 52);
            this.pictureBoxLine.Margin = new Padding(0);
            this.pictureBoxLine.MaximumSize = new Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new Size(446, 1);
            this.pictureBoxLine.TabIndex = 9;
            this.pictureBoxLine.TabStop = false;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Font = new Font("Segoe UI", 8.25F);
            this.tableLayoutPanelOkCancel.Location = new Point(3, 56);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new Padding(9);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(440, 100);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 4;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxExt, 2, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelExt, 1, 1);
            this.tableLayoutPanelInputControls.Dock = DockStyle.Fill;
            this.tableLayoutPanelInputControls.Font = new Font("Segoe UI", 8.25F);
            this.tableLayoutPanelInputControls.Location = new Point(3, 3);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.Padding = new Padding(9);
            this.tableLayoutPanelInputControls.RowCount = 3;
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelInputControls.Size = new Size(440, 46);
            this.tableLayoutPanelInputControls.TabIndex = 2;
            // 
            // labelExt
            // 
            this.labelExt.AutoSize = true;
            this.labelExt.Dock = DockStyle.Fill;
            this.labelExt.Location = new Point(63, 9);
            this.labelExt.Name = "labelExt";
            this.labelExt.Size = new Size(57, 28);
            this.labelExt.TabIndex = 3;
            this.labelExt.Text = "Extension";
            this.labelExt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // WorkplaceConfigForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(446, 159);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "WorkplaceConfigForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Workplace Settings";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
