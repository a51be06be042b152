/*
 * Two modal dialogs: one edits a timestamped comment, the other edits a phone book entry made of
 * number, name and description. The caller sets the public properties before showing a dialog, and
 * each setter writes both the backing field and the matching text box. The fields take the text
 * box contents only when OK is clicked, so after Cancel the getters still return what the caller
 * set. The phone book dialog keeps OK disabled until number and name are non-empty, and it asks
 * its PhoneBookConnection whether the number is already taken before accepting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Data;

namespace com.selraren
{
    // ====================================================================
    // == EditCommentForm ==
    // ====================================================================

    public class EditCommentForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// InitializeComponent has to run first because the Timestamp setter writes to
        /// textBoxTimestamp, which is null until then. The timestamp defaults to the current time,
        /// and the caller can overwrite it.
        /// </summary>
        public EditCommentForm()
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            Timestamp = DateTime.Now;
        }

        private L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            labelTimestamp.Text = L.sOf("Date");
            labelText.Text = L.sOf("Text");
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
        }


        private DateTime timestamp;
        private string comment = "";

        /// <summary>
        /// The setter shows the value in a read-only box using DateTime.ToString, which follows the
        /// current culture's format; the user can't edit it, so the field changes only through this
        /// setter.
        /// </summary>
        public DateTime Timestamp
        {
            get { return this.timestamp; }
            set
            {
                this.timestamp = value;
                this.textBoxTimestamp.Text = value.ToString();
            }
        }

        /// <summary>
        /// The getter returns the field, which is updated from the box only in buttonOk_Click; if
        /// the dialog is cancelled, this still returns the caller's value or the empty default.
        /// </summary>
        public string Comment
        {
            get { return this.comment; }
            set
            {
                this.comment = value;
                this.textBoxText.Text = value;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. Cancel closes it through its designer-set
        /// DialogResult without copying the text.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.comment = this.textBoxText.Text;
            this.DialogResult = DialogResult.OK;
        }

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private Button buttonOk;
        private Button buttonCancel;
        private TableLayoutPanel tableLayoutPanelContent;
        private Label labelTimestamp;
        private Label labelText;
        private TextBox textBoxTimestamp;
        private TextBox textBoxText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Escape to OK and Cancel, so Enter goes
        /// through buttonOk_Click as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.tableLayoutPanelContent = new TableLayoutPanel();
            this.labelTimestamp = new Label();
            this.labelText = new Label();
            this.textBoxTimestamp = new TextBox();
            this.textBoxText = new TextBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(714, 155);
            this.tableLayoutPanelDialog.TabIndex = 0;
            //
            // tableLayoutPanelOkCancel
            //
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(12, 110);
            this.tableLayoutPanelOkCancel.Margin = new Padding(3, 15, 3, 3);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(690, 33);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            //
            // buttonOk
            //
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new Point(501, 3);
            this.buttonOk.MinimumSize = new Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(597, 3);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanelContent
            //
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 2;
            this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelContent.Controls.Add(this.labelTimestamp, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.labelText, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxTimestamp, 1, 0);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxText, 1, 1);
            this.tableLayoutPanelContent.Dock = DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 2;
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.Size = new Size(690, 80);
            this.tableLayoutPanelContent.TabIndex = 0;
            //
            // labelTimestamp
            //
            this.labelTimestamp.AutoSize = true;
            this.labelTimestamp.Dock = DockStyle.Fill;
            this.labelTimestamp.Location = new Point(3, 0);
            this.labelTimestamp.Name = "labelTimestamp";
            this.labelTimestamp.Size = new Size(64, 28);
            this.labelTimestamp.TabIndex = 1;
            this.labelTimestamp.Text = "Date / Time";
            this.labelTimestamp.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelText
            //
            this.labelText.AutoSize = true;
            this.labelText.Dock = DockStyle.Fill;
            this.labelText.Location = new Point(3, 28);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(64, 52);
            this.labelText.TabIndex = 2;
            this.labelText.Text = "Text";
            this.labelText.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxTimestamp
            //
            this.textBoxTimestamp.Dock = DockStyle.Fill;
            this.textBoxTimestamp.Location = new Point(73, 3);
            this.textBoxTimestamp.Name = "textBoxTimestamp";
            this.textBoxTimestamp.ReadOnly = true;
            this.textBoxTimestamp.Size = new Size(614, 22);
            this.textBoxTimestamp.TabIndex = 3;
            //
            // textBoxText
            //
            this.textBoxText.Dock = DockStyle.Fill;
            this.textBoxText.Location = new Point(73, 31);
            this.textBoxText.MinimumSize = new Size(500, 0);
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Size = new Size(614, 22);
            this.textBoxText.TabIndex = 0;
            //
            // EditCommentForm
            //
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(714, 155);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "EditCommentForm";
            this.Text = "New comment";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    // ====================================================================
    // == EditPhoneBookEntryForm ==
    // ====================================================================

    public class EditPhoneBookEntryForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// The connection is stored first because buttonOk_Click needs it for the duplicate check.
        /// The final setOkButtonState disables OK while both boxes start empty.
        /// </summary>
        public EditPhoneBookEntryForm(PhoneBookConnection phoneBookConnection)
        {
            this.phoneBookConnection = phoneBookConnection;
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            setOkButtonState();
        }

        private L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            labelNumber.Text = L.sOf("Number");
            labelName.Text = L.sOf(@"party name", "Name");
            labelDescription.Text = L.sOf("Description");
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
        }

        /// <summary>
        /// These hold the accepted values, which are null until a setter or OK assigns them. number
        /// also identifies the entry's own original number in the duplicate check.
        /// </summary>
        private string number;
        private string name;
        private string description;
        private PhoneBookConnection phoneBookConnection;

        public string Number
        {
            get { return this.number; }
            set
            {
                this.number = value;
                this.textBoxNumber.Text = value;
                setOkButtonState();
            }
        }

        public string PersonName
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.textBoxName.Text = value;
                setOkButtonState();
            }
        }

        /// <summary>
        /// Description is optional, so changing it doesn't recompute the OK button state.
        /// </summary>
        public string PersonDescription
        {
            get { return this.description; }
            set
            {
                this.description = value;
                this.textBoxDescription.Text = value;
            }
        }

        /// <summary>
        /// Reads the text boxes rather than the fields, so it checks what is currently typed;
        /// IsNullOrEmpty rejects only null and "", so a single space passes.
        /// </summary>
        private bool isValidEntry()
        {
            return
                !String.IsNullOrEmpty(this.textBoxNumber.Text) &&
                !String.IsNullOrEmpty(this.textBoxName.Text);
        }

        private void setOkButtonState()
        {
            buttonOk.Enabled = isValidEntry();
        }

        private void textBoxNumber_TextChanged(object sender, EventArgs e)
        {
            setOkButtonState();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            setOkButtonState();
        }

        /// <summary>
        /// getEntryId &gt;= 0 means the number already exists. It is accepted only if it exactly
        /// equals the number being edited. For example, editing "123" and keeping "123" passes, but
        /// typing an existing "456" shows the message and leaves the dialog open. For a new entry
        /// number is null, so any existing number is rejected.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {

            if (this.phoneBookConnection.getEntryId(this.textBoxNumber.Text) >= 0 && !this.textBoxNumber.Text.Equals(this.number))
            {
                MessageSheet.Show(this, L.sOf("The phone book already contains the given number."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                this.number = this.textBoxNumber.Text;
                this.name = this.textBoxName.Text;
                this.description = this.textBoxDescription.Text;
                this.DialogResult = DialogResult.OK;
            }
        }

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private Button buttonOk;
        private Button buttonCancel;
        private TableLayoutPanel tableLayoutPanelContent;
        private Label labelNumber;
        private Label labelName;
        private Label labelDescription;
        private TextBox textBoxNumber;
        private TextBox textBoxName;
        private TextBox textBoxDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TextChanged is wired only for number and name, the two fields isValidEntry checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.tableLayoutPanelContent = new TableLayoutPanel();
            this.labelNumber = new Label();
            this.labelName = new Label();
            this.labelDescription = new Label();
            this.textBoxNumber = new TextBox();
            this.textBoxName = new TextBox();
            this.textBoxDescription = new TextBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(490, 162);
            this.tableLayoutPanelDialog.TabIndex = 0;
            //
            // tableLayoutPanelOkCancel
            //
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(12, 135);
            this.tableLayoutPanelOkCancel.Margin = new Padding(3, 15, 3, 3);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(466, 39);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            //
            // buttonOk
            //
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.Location = new Point(277, 3);
            this.buttonOk.MinimumSize = new Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(90, 33);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(373, 3);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 33);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanelContent
            //
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 2;
            this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.labelNumber, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.labelName, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.labelDescription, 0, 2);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxNumber, 1, 0);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxName, 1, 1);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxDescription, 1, 2);
            this.tableLayoutPanelContent.Dock = DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 3;
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelContent.Size = new Size(466, 105);
            this.tableLayoutPanelContent.TabIndex = 0;
            //
            // labelNumber
            //
            this.labelNumber.AutoSize = true;
            this.labelNumber.Dock = DockStyle.Fill;
            this.labelNumber.Location = new Point(3, 0);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new Size(96, 35);
            this.labelNumber.TabIndex = 3;
            this.labelNumber.Text = "Number";
            this.labelNumber.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(3, 35);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(96, 35);
            this.labelName.TabIndex = 4;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelDescription
            //
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = DockStyle.Fill;
            this.labelDescription.Location = new Point(3, 70);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(96, 35);
            this.labelDescription.TabIndex = 5;
            this.labelDescription.Text = "Description";
            this.labelDescription.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxNumber
            //
            this.textBoxNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxNumber.Location = new Point(105, 3);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new Size(358, 29);
            this.textBoxNumber.TabIndex = 0;
            this.textBoxNumber.TextChanged += new EventHandler(this.textBoxNumber_TextChanged);
            //
            // textBoxName
            //
            this.textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxName.Location = new Point(105, 38);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(358, 29);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
            //
            // textBoxDescription
            //
            this.textBoxDescription.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDescription.Location = new Point(105, 73);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new Size(358, 29);
            this.textBoxDescription.TabIndex = 2;
            //
            // EditPhoneBookEntryForm
            //
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(490, 162);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "EditPhoneBookEntryForm";
            this.Text = "Edit phone book entry";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
