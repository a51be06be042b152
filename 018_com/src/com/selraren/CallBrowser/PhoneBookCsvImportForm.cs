/*
 * Shows a dialog for importing a CSV phone book, where the user picks the encoding, delimiters,
 * quoting, first data row and the number and name columns, then previews the result and imports
 * it. After the form has been shown, any change to a parse option reopens the file by name and
 * runs a PreviewParseOperation that fills previewTable for the grid. OK rewinds the caller's
 * stream and runs a FinalParseOperation that adds number/name pairs to the caller's binding list.
 * Parse turns the control values into one ParseOptions snapshot and runs either operation inside a
 * ModalProgressBar. No preview runs before the Shown event sets formShown, so change events raised
 * during setup parse nothing.
 */
using com.selraren.CallBrowser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

namespace com.selraren.CallBrowser
{
    public class PhoneBookCsvImportForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Stream supplied by the caller and read only by the final import; Dispose here does not
        /// close it.
        /// </summary>
        private System.IO.FileStream stream;
        /// <summary>
        /// Path of the caller's stream, so that each preview opens its own read-only stream instead
        /// of moving the caller's position.
        /// </summary>
        private string filename;
        /// <summary>
        /// Import target; parsed pairs are added to it, and nothing here removes entries already in
        /// it.
        /// </summary>
        private DictionaryBindingList<string, string> dataSource;
        /// <summary>
        /// One table reused for every preview: each PreviewParseOperation clears its rows and
        /// columns before refilling it.
        /// </summary>
        private DataTable previewTable;
        /// <summary>
        /// Stays false until the first Shown event; until then ParseOptionChanged does nothing.
        /// </summary>
        private bool formShown;
        private Localization.AutoUpdater localizationUpdater;
        private IContainer components;
        private ThemedCheckBox checkBoxQuotedFields;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxOptions;
        private ThemedComboBox comboBoxEncoding;
        private NumericUpDown numericUpDownFromRow;
        private Label labelFromRow;
        private Label labelChacterSet;
        private ThemedGroupBox groupBoxDelimiter;
        private Label labelOther;
        private TextBox textBoxOther;
        private ThemedCheckBox checkBoxPipe;
        private ThemedCheckBox checkBoxTabulator;
        private ThemedCheckBox checkBoxColon;
        private ThemedCheckBox checkBoxSemicolon;
        private ThemedCheckBox checkBoxComma;
        private ThemedGroupBox groupBoxColumns;
        private Label labelNumberColumn;
        private ThemedDataGridView dataGridViewPreview;
        private Label labelNameColumn;
        private NumericUpDown numericUpDownNameColumn;
        private NumericUpDown numericUpDownNumberColumn;
        private TableLayoutPanel tableLayoutPanelTop;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelOptions;
        private TableLayoutPanel tableLayoutPanelDelimiter;
        private TableLayoutPanel tableLayoutPanelOther;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private ThemedPictureBox pictureBoxLine;

        public PhoneBookCsvImportForm(FileStream stream, DictionaryBindingList<string, string> dataSource)
        {
            this.stream = stream;
            this.filename = stream.Name;
            this.dataSource = dataSource;
            this.previewTable = new DataTable();

            this.InitializeComponent();
            localizationUpdater = new Localization.AutoUpdater(this);
            // Each EncodingItem pairs an Encoding with its display text; the list order fixes the
            // index used for the default below.
            ArrayList encodings = new ArrayList
            {
                new EncodingItem(Encoding.ASCII, "ASCII"),
                new EncodingItem(Encoding.UTF7, "UTF-7"),
                new EncodingItem(Encoding.UTF8, "UTF-8"),
                new EncodingItem(Encoding.Unicode, "UTF-16"),
                new EncodingItem(Encoding.UTF32, "UTF-32")
            };
            this.comboBoxEncoding.DataSource = encodings;
            // Because ValueMember is "Value", SelectedValue is the Encoding object itself, which
            // Parse tests with "is Encoding".
            this.comboBoxEncoding.ValueMember = "Value";
            this.comboBoxEncoding.DisplayMember = "Description";
            // Index 2 selects the third item, UTF-8, as the default; the SelectedIndexChanged this
            // raises parses nothing because formShown is still false.
            this.comboBoxEncoding.SelectedIndex = 2;

        }

        /// <summary>
        /// Replaces the designer captions with localized text, passing each English caption to
        /// Localization.SOf.
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = Localization.SOf("CSV Import Options");
            this.groupBoxOptions.Text = Localization.SOf("Import options");
            this.groupBoxDelimiter.Text = Localization.SOf("Field delimiters");
            this.groupBoxColumns.Text = Localization.SOf("Column selection");

            // "From row
            this.labelFromRow.Text = Localization.SOf("From row");

            // Character set
            this.labelChacterSet.Text = Localization.SOf("Character set");

            // Number Column
            this.labelNumberColumn.Text = Localization.SOf("Number column");

            // Name column
            this.labelNameColumn.Text = Localization.SOf("Name column");

            // Other
            this.labelOther.Text = Localization.SOf("Other");

            // Quoted fields
            this.checkBoxQuotedFields.Text = Localization.SOf("Quoted fields");

            // Colon
            this.checkBoxColon.Text = Localization.SOf("Colon");

            // Comma
            this.checkBoxComma.Text = Localization.SOf("Comma");

            // Semicolon
            this.checkBoxSemicolon.Text = Localization.SOf("Semicolon");

            // Tabulator
            this.checkBoxTabulator.Text = Localization.SOf("Tabulator");

            // Pipe
            this.checkBoxPipe.Text = Localization.SOf("Pipe ( | )");

            this.buttonOk.Text = Localization.SOf("OK");
            this.buttonCancel.Text = Localization.SOf("Cancel");
        }

        /// <summary>
        /// Turns the 1-based spinner value into a 0-based field index; the spinner's minimum is 1,
        /// so the result is at least 0 (default 1 gives 0).
        /// </summary>
        private int NumberColumn
        {
            get { return (int)this.numericUpDownNumberColumn.Value - 1; }
        }

        /// <summary>
        /// Same 1-based to 0-based mapping for the name column; the default value 2 gives index 1.
        /// </summary>
        private int NameColumn
        {
            get { return (int)this.numericUpDownNameColumn.Value - 1; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Reads the stream passed to the constructor, not a reopened copy, from its start, so
            // a retry after a failed import reads the whole file again.
            this.stream.Position = 0;
            // Runs the full import. buttonOk has DialogResult.OK, so the form is set to close as
            // the click is handled.
            if (!this.Parse(this.stream, false))
            {
                MessageSheet.Show(this, Localization.SOf("Could not read CSV file."));
                // Resetting DialogResult to None keeps the dialog open after a failed import, so
                // the user can change options and try again.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Builds a ParseOptions snapshot from the controls and runs a preview or final operation
        /// under a modal progress dialog; returns false only when an operation ran and failed, was
        /// cancelled, or threw.
        /// </summary>
        private bool Parse(Stream stream, bool preview)
        {
            bool result = true;
            if (this.comboBoxEncoding.SelectedValue is Encoding)
            {
                ParseOptions options;
                options.encoding = this.comboBoxEncoding.SelectedValue as Encoding;
                List<string> delimiters = new List<string>();
                if (this.checkBoxColon.Checked)
                {
                    delimiters.Add(":");
                }
                if (this.checkBoxComma.Checked)
                {
                    delimiters.Add(",");
                }
                if (this.checkBoxSemicolon.Checked)
                {
                    delimiters.Add(";");
                }
                if (this.checkBoxPipe.Checked)
                {
                    delimiters.Add("|");
                }
                if (this.checkBoxTabulator.Checked)
                {
                    delimiters.Add("\t");
                }
                // The "Other" text is added as one delimiter string, so entering two characters
                // defines a single two-character delimiter.
                if (!string.IsNullOrEmpty(this.textBoxOther.Text))
                {
                    delimiters.Add(this.textBoxOther.Text);
                }
                options.delimiters = delimiters.ToArray();
                options.hasFieldsEnclosedInQuotes = this.checkBoxQuotedFields.Checked;
                // Turns the 1-based "From row" value into the number of leading records to skip;
                // the default 2 skips one header record.
                options.headerLines = (int)this.numericUpDownFromRow.Value - 1;
                options.numberColumn = this.NumberColumn;
                options.nameColumn = this.NameColumn;

                if (options.delimiters.Length != 0)
                {
                    try
                    {
                        ParseOperation operation = preview
                            ? (ParseOperation)new PreviewParseOperation(stream, previewTable, options)
                            : new FinalParseOperation(stream, dataSource, options);
                        using (ModalProgressBar modal = new ModalProgressBar(operation))
                        {
                            // Succeeds only if the progress dialog ends with OK and the operation
                            // also reports success.
                            result = modal.ShowDialog(this) == DialogResult.OK && operation.Result;
                        }
                    }
                    catch
                    {
                        // Any exception, including one raised while the parser is constructed,
                        // counts as a failed parse.
                        result = false;
                    }
                }
            }
            return result;
        }

        private void ParseOptionChanged(object sender, EventArgs e)
        {
            if (this.formShown)
            {
                // The grid is unbound while the preview operation clears and rebuilds
                // previewTable, then bound again to show the new contents.
                this.dataGridViewPreview.DataSource = null;
                // A separate read-only stream opened by path makes each preview read the file from
                // its start and is closed when the preview ends.
                using (FileStream stream = new FileStream(this.filename, FileMode.Open, FileAccess.Read))
                {
                    this.Parse(stream, true);
                }
                this.dataGridViewPreview.DataSource = this.previewTable;
            }
        }

        /// <summary>
        /// Runs the first preview once the dialog is visible; setting the flag first lets
        /// ParseOptionChanged pass its guard.
        /// </summary>
        private void PhoneBookCsvImport_Shown(object sender, EventArgs e)
        {
            if (!this.formShown)
            {
                this.formShown = true;
                this.ParseOptionChanged(null, null);
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the dialog. ParseOptionChanged is attached to the encoding, From
        /// row, quoting, delimiter boxes and Other text, but not to the two column spinners, which
        /// only affect the final import. Defaults: quoted fields and comma checked, From row 2,
        /// number column 1, name column 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxQuotedFields = new ThemedCheckBox();
            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.groupBoxOptions = new ThemedGroupBox();
            this.tableLayoutPanelOptions = new TableLayoutPanel();
            this.numericUpDownFromRow = new NumericUpDown();
            this.comboBoxEncoding = new ThemedComboBox();
            this.labelFromRow = new Label();
            this.labelChacterSet = new Label();
            this.groupBoxDelimiter = new ThemedGroupBox();
            this.tableLayoutPanelDelimiter = new TableLayoutPanel();
            this.checkBoxComma = new ThemedCheckBox();
            this.checkBoxSemicolon = new ThemedCheckBox();
            this.checkBoxColon = new ThemedCheckBox();
            this.checkBoxPipe = new ThemedCheckBox();
            this.checkBoxTabulator = new ThemedCheckBox();
            this.tableLayoutPanelOther = new TableLayoutPanel();
            this.labelOther = new Label();
            this.textBoxOther = new TextBox();
            this.groupBoxColumns = new ThemedGroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.dataGridViewPreview = new ThemedDataGridView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.numericUpDownNumberColumn = new NumericUpDown();
            this.labelNumberColumn = new Label();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.numericUpDownNameColumn = new NumericUpDown();
            this.labelNameColumn = new Label();
            this.tableLayoutPanelTop = new TableLayoutPanel();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new TableLayoutPanel();
            this.pictureBoxLine = new ThemedPictureBox();
            this.groupBoxOptions.SuspendLayout();
            this.tableLayoutPanelOptions.SuspendLayout();
            this.numericUpDownFromRow.BeginInit();
            this.groupBoxDelimiter.SuspendLayout();
            this.tableLayoutPanelDelimiter.SuspendLayout();
            this.tableLayoutPanelOther.SuspendLayout();
            this.groupBoxColumns.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewPreview).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.numericUpDownNumberColumn.BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.numericUpDownNameColumn.BeginInit();
            this.tableLayoutPanelTop.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxLine).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxQuotedFields
            // 
            this.checkBoxQuotedFields.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxQuotedFields.AutoSize = true;
            this.checkBoxQuotedFields.Checked = true;
            this.checkBoxQuotedFields.CheckState = CheckState.Checked;
            this.checkBoxQuotedFields.Location = new Point(3, 59);
            this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
            this.checkBoxQuotedFields.Size = new Size(96, 17);
            this.checkBoxQuotedFields.TabIndex = 2;
            this.checkBoxQuotedFields.Text = "Quoted fields";
            this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
            this.checkBoxQuotedFields.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(732, 12);
            this.buttonOk.MinimumSize = new Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(90, 27);
            this.buttonOk.TabIndex = 11;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(828, 12);
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(90, 27);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.AutoSize = true;
            this.groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
            this.groupBoxOptions.Dock = DockStyle.Fill;
            this.groupBoxOptions.Location = new Point(12, 12);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new Size(450, 101);
            this.groupBoxOptions.TabIndex = 6;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Import options";
            // 
            // tableLayoutPanelOptions
            // 
            this.tableLayoutPanelOptions.AutoSize = true;
            this.tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOptions.ColumnCount = 2;
            this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 2);
            this.tableLayoutPanelOptions.Controls.Add(this.numericUpDownFromRow, 1, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.labelFromRow, 0, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
            this.tableLayoutPanelOptions.Dock = DockStyle.Fill;
            this.tableLayoutPanelOptions.Location = new Point(3, 18);
            this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            this.tableLayoutPanelOptions.RowCount = 3;
            this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOptions.Size = new Size(444, 80);
            this.tableLayoutPanelOptions.TabIndex = 3;
            // 
            // numericUpDownFromRow
            // 
            this.numericUpDownFromRow.Anchor = AnchorStyles.Left;
            this.numericUpDownFromRow.Location = new Point(105, 30);
            this.numericUpDownFromRow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownFromRow.Name = "numericUpDownFromRow";
            this.numericUpDownFromRow.Size = new Size(108, 22);
            this.numericUpDownFromRow.TabIndex = 1;
            this.numericUpDownFromRow.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownFromRow.ValueChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.Anchor = AnchorStyles.Left;
            this.comboBoxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Location = new Point(105, 3);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new Size(228, 21);
            this.comboBoxEncoding.TabIndex = 0;
            this.comboBoxEncoding.SelectedIndexChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // labelFromRow
            // 
            this.labelFromRow.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelFromRow.AutoSize = true;
            this.labelFromRow.Location = new Point(3, 34);
            this.labelFromRow.Name = "labelFromRow";
            this.labelFromRow.Size = new Size(96, 13);
            this.labelFromRow.TabIndex = 1;
            this.labelFromRow.Text = "From row";
            this.labelFromRow.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelChacterSet
            // 
            this.labelChacterSet.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelChacterSet.AutoSize = true;
            this.labelChacterSet.Location = new Point(3, 7);
            this.labelChacterSet.Name = "labelChacterSet";
            this.labelChacterSet.Size = new Size(96, 13);
            this.labelChacterSet.TabIndex = 0;
            this.labelChacterSet.Text = "Character set";
            this.labelChacterSet.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBoxDelimiter
            // 
            this.groupBoxDelimiter.AutoSize = true;
            this.groupBoxDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
            this.groupBoxDelimiter.Dock = DockStyle.Fill;
            this.groupBoxDelimiter.Location = new Point(468, 12);
            this.groupBoxDelimiter.Name = "groupBoxDelimiter";
            this.groupBoxDelimiter.Size = new Size(450, 101);
            this.groupBoxDelimiter.TabIndex = 7;
            this.groupBoxDelimiter.TabStop = false;
            this.groupBoxDelimiter.Text = "Field delimiters";
            // 
            // tableLayoutPanelDelimiter
            // 
            this.tableLayoutPanelDelimiter.AutoSize = true;
            this.tableLayoutPanelDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDelimiter.ColumnCount = 2;
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxComma, 0, 0);
            this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxSemicolon, 0, 1);
            this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxColon, 0, 2);
            this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxPipe, 1, 1);
            this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxTabulator, 1, 0);
            this.tableLayoutPanelDelimiter.Controls.Add(this.tableLayoutPanelOther, 1, 2);
            this.tableLayoutPanelDelimiter.Dock = DockStyle.Fill;
            this.tableLayoutPanelDelimiter.Location = new Point(3, 18);
            this.tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
            this.tableLayoutPanelDelimiter.RowCount = 3;
            this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDelimiter.Size = new Size(444, 80);
            this.tableLayoutPanelDelimiter.TabIndex = 9;
            // 
            // checkBoxComma
            // 
            this.checkBoxComma.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxComma.AutoSize = true;
            this.checkBoxComma.Checked = true;
            this.checkBoxComma.CheckState = CheckState.Checked;
            this.checkBoxComma.Location = new Point(3, 3);
            this.checkBoxComma.Name = "checkBoxComma";
            this.checkBoxComma.Size = new Size(216, 17);
            this.checkBoxComma.TabIndex = 3;
            this.checkBoxComma.Text = "Comma";
            this.checkBoxComma.UseVisualStyleBackColor = true;
            this.checkBoxComma.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // checkBoxSemicolon
            // 
            this.checkBoxSemicolon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxSemicolon.AutoSize = true;
            this.checkBoxSemicolon.Location = new Point(3, 26);
            this.checkBoxSemicolon.Name = "checkBoxSemicolon";
            this.checkBoxSemicolon.Size = new Size(216, 17);
            this.checkBoxSemicolon.TabIndex = 4;
            this.checkBoxSemicolon.Text = "Semicolon";
            this.checkBoxSemicolon.UseVisualStyleBackColor = true;
            this.checkBoxSemicolon.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // checkBoxColon
            // 
            this.checkBoxColon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxColon.AutoSize = true;
            this.checkBoxColon.Location = new Point(3, 54);
            this.checkBoxColon.Name = "checkBoxColon";
            this.checkBoxColon.Size = new Size(216, 17);
            this.checkBoxColon.TabIndex = 5;
            this.checkBoxColon.Text = "Colon";
            this.checkBoxColon.UseVisualStyleBackColor = true;
            this.checkBoxColon.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // checkBoxPipe
            // 
            this.checkBoxPipe.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxPipe.AutoSize = true;
            this.checkBoxPipe.Location = new Point(225, 26);
            this.checkBoxPipe.Name = "checkBoxPipe";
            this.checkBoxPipe.Size = new Size(216, 17);
            this.checkBoxPipe.TabIndex = 7;
            this.checkBoxPipe.Text = "Pipe (\"|\")";
            this.checkBoxPipe.UseVisualStyleBackColor = true;
            this.checkBoxPipe.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // checkBoxTabulator
            // 
            this.checkBoxTabulator.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxTabulator.AutoSize = true;
            this.checkBoxTabulator.Location = new Point(225, 3);
            this.checkBoxTabulator.Name = "checkBoxTabulator";
            this.checkBoxTabulator.Size = new Size(216, 17);
            this.checkBoxTabulator.TabIndex = 6;
            this.checkBoxTabulator.Text = "Tabulator";
            this.checkBoxTabulator.UseVisualStyleBackColor = true;
            this.checkBoxTabulator.CheckedChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // tableLayoutPanelOther
            // 
            this.tableLayoutPanelOther.AutoSize = true;
            this.tableLayoutPanelOther.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOther.ColumnCount = 2;
            this.tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOther.Controls.Add(this.labelOther, 1, 0);
            this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 0, 0);
            this.tableLayoutPanelOther.Dock = DockStyle.Fill;
            this.tableLayoutPanelOther.Location = new Point(225, 49);
            this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
            this.tableLayoutPanelOther.RowCount = 1;
            this.tableLayoutPanelOther.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOther.Size = new Size(216, 28);
            this.tableLayoutPanelOther.TabIndex = 8;
            // 
            // labelOther
            // 
            this.labelOther.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelOther.AutoSize = true;
            this.labelOther.Location = new Point(53, 7);
            this.labelOther.Name = "labelOther";
            this.labelOther.Size = new Size(160, 13);
            this.labelOther.TabIndex = 6;
            this.labelOther.Text = "Other";
            // 
            // textBoxOther
            // 
            this.textBoxOther.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxOther.Location = new Point(3, 3);
            this.textBoxOther.Name = "textBoxOther";
            this.textBoxOther.Size = new Size(44, 22);
            this.textBoxOther.TabIndex = 8;
            this.textBoxOther.TextChanged += new EventHandler(this.ParseOptionChanged);
            // 
            // groupBoxColumns
            // 
            this.groupBoxColumns.AutoSize = true;
            this.groupBoxColumns.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxColumns.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxColumns.Dock = DockStyle.Fill;
            this.groupBoxColumns.Location = new Point(15, 125);
            this.groupBoxColumns.Margin = new Padding(15, 3, 15, 15);
            this.groupBoxColumns.Name = "groupBoxColumns";
            this.groupBoxColumns.Size = new Size(906, 375);
            this.groupBoxColumns.TabIndex = 8;
            this.groupBoxColumns.TabStop = false;
            this.groupBoxColumns.Text = "Column selection";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewPreview, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 18);
            this.tableLayoutPanel1.Margin = new Padding(4, 5, 4, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(900, 354);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // dataGridViewPreview
            // 
            this.dataGridViewPreview.AllowUserToAddRows = false;
            this.dataGridViewPreview.AllowUserToDeleteRows = false;
            this.dataGridViewPreview.AllowUserToResizeRows = false;
            this.dataGridViewPreview.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridViewPreview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewPreview.Dock = DockStyle.Fill;
            this.dataGridViewPreview.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewPreview.EnableHeadersVisualStyles = false;
            this.dataGridViewPreview.Location = new Point(3, 51);
            this.dataGridViewPreview.MinimumSize = new Size(375, 154);
            this.dataGridViewPreview.MultiSelect = false;
            this.dataGridViewPreview.Name = "dataGridViewPreview";
            this.dataGridViewPreview.ReadOnly = true;
            this.dataGridViewPreview.RowHeadersVisible = false;
            this.dataGridViewPreview.RowTemplate.Height = 28;
            this.dataGridViewPreview.Size = new Size(894, 300);
            this.dataGridViewPreview.TabIndex = 20;
            this.dataGridViewPreview.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(4, 5);
            this.tableLayoutPanel2.Margin = new Padding(4, 5, 4, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(892, 38);
            this.tableLayoutPanel2.TabIndex = 21;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.numericUpDownNumberColumn, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelNumberColumn, 0, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(4, 5);
            this.tableLayoutPanel3.Margin = new Padding(4, 5, 4, 5);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(438, 28);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // numericUpDownNumberColumn
            // 
            this.numericUpDownNumberColumn.Anchor = AnchorStyles.Left;
            this.numericUpDownNumberColumn.Location = new Point(222, 3);
            this.numericUpDownNumberColumn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNumberColumn.Name = "numericUpDownNumberColumn";
            this.numericUpDownNumberColumn.Size = new Size(108, 22);
            this.numericUpDownNumberColumn.TabIndex = 9;
            this.numericUpDownNumberColumn.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelNumberColumn
            // 
            this.labelNumberColumn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelNumberColumn.AutoSize = true;
            this.labelNumberColumn.Location = new Point(3, 7);
            this.labelNumberColumn.Name = "labelNumberColumn";
            this.labelNumberColumn.Size = new Size(213, 13);
            this.labelNumberColumn.TabIndex = 1;
            this.labelNumberColumn.Text = "Number column";
            this.labelNumberColumn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.numericUpDownNameColumn, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelNameColumn, 0, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(450, 5);
            this.tableLayoutPanel4.Margin = new Padding(4, 5, 4, 5);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new Size(438, 28);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // numericUpDownNameColumn
            // 
            this.numericUpDownNameColumn.Anchor = AnchorStyles.Left;
            this.numericUpDownNameColumn.Location = new Point(222, 3);
            this.numericUpDownNameColumn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNameColumn.Name = "numericUpDownNameColumn";
            this.numericUpDownNameColumn.Size = new Size(108, 22);
            this.numericUpDownNameColumn.TabIndex = 10;
            this.numericUpDownNameColumn.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // labelNameColumn
            // 
            this.labelNameColumn.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelNameColumn.AutoSize = true;
            this.labelNameColumn.Location = new Point(3, 7);
            this.labelNameColumn.Name = "labelNameColumn";
            this.labelNameColumn.Size = new Size(213, 13);
            this.labelNameColumn.TabIndex = 2;
            this.labelNameColumn.Text = "Name column";
            this.labelNameColumn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.AutoSize = true;
            this.tableLayoutPanelTop.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.groupBoxOptions, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.groupBoxDelimiter, 1, 0);
            this.tableLayoutPanelTop.Dock = DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new Point(3, 3);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.Padding = new Padding(9, 9, 9, 0);
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelTop.Size = new Size(930, 116);
            this.tableLayoutPanelTop.TabIndex = 9;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxColumns, 0, 1);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 4;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.Size = new Size(933, 571);
            this.tableLayoutPanelDialog.TabIndex = 13;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new Point(3, 519);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new Padding(9);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelOkCancel.Size = new Size(930, 51);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = SystemColors.ControlDark;
            this.pictureBoxLine.Dock = DockStyle.Fill;
            this.pictureBoxLine.Location = new Point(0, 515);
            this.pictureBoxLine.Margin = new Padding(0);
            this.pictureBoxLine.MaximumSize = new Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new Size(936, 1);
            this.pictureBoxLine.TabIndex = 10;
            this.pictureBoxLine.TabStop = false;
            // 
            // PhoneBookCsvImportForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(933, 571);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Margin = new Padding(6, 8, 6, 8);
            this.MinimumSize = new Size(814, 282);
            this.Name = "PhoneBookCsvImportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CsvImportOptions";
            this.Shown += new EventHandler(this.PhoneBookCsvImport_Shown);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.tableLayoutPanelOptions.ResumeLayout(false);
            this.tableLayoutPanelOptions.PerformLayout();
            this.numericUpDownFromRow.EndInit();
            this.groupBoxDelimiter.ResumeLayout(false);
            this.groupBoxDelimiter.PerformLayout();
            this.tableLayoutPanelDelimiter.ResumeLayout(false);
            this.tableLayoutPanelDelimiter.PerformLayout();
            this.tableLayoutPanelOther.ResumeLayout(false);
            this.tableLayoutPanelOther.PerformLayout();
            this.groupBoxColumns.ResumeLayout(false);
            this.groupBoxColumns.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.dataGridViewPreview).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.numericUpDownNumberColumn.EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.numericUpDownNameColumn.EndInit();
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            ((ISupportInitialize)this.pictureBoxLine).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs an Encoding with its display text for binding; the property names must match the
        /// ValueMember and DisplayMember strings set in the constructor.
        /// </summary>
        private class EncodingItem
        {
            public EncodingItem(Encoding encoding, string description)
            {
                this.Value = encoding;
                this.Description = description;
            }

            public string Description { get; }

            public Encoding Value { get; }
        }

        /// <summary>
        /// Copies control values by value into the operation, so the operations read no controls
        /// while parsing.
        /// </summary>
        private struct ParseOptions
        {
            public Encoding encoding;
            public string[] delimiters;
            public bool hasFieldsEnclosedInQuotes;
            public int headerLines;
            public int numberColumn;
            public int nameColumn;
        }

        /// <summary>
        /// Base class for both parse operations. It configures a delimited TextFieldParser over the
        /// stream from the chosen options and keeps a success flag that callers read through
        /// Result.
        /// </summary>
        private abstract class ParseOperation : BaseProgressiveOperation
        {
            protected ParseOptions options;
            protected TextFieldParser parser;
            protected bool result;
            public ParseOperation(Stream stream, ParseOptions options)
            {
                this.totalSteps = 0;
                this.options = options;
                this.MainTitle = Localization.SOf("Importing phone book entries");
                // detectEncoding is false, so the encoding chosen in the dialog is used rather
                // than one detected from a byte order mark.
                this.parser = new TextFieldParser(stream, options.encoding , false);
                this.parser.TextFieldType = FieldType.Delimited;
                this.parser.Delimiters = options.delimiters;
                this.parser.HasFieldsEnclosedInQuotes = options.hasFieldsEnclosedInQuotes;
            }

            public bool Result
            {
                get { return this.result; }
            }
        }

        private class FinalParseOperation : ParseOperation
        {
            private readonly DictionaryBindingList<string, string> dataSource;

            public FinalParseOperation(Stream stream, DictionaryBindingList<string, string> dataSource, ParseOptions options) : base(stream, options)
            {
                this.dataSource = dataSource;
            }

            /// <summary>
            /// Reads records until the parser returns null or the operation is aborted, skips the
            /// header records, and adds a number/name pair for each remaining usable record.
            /// </summary>
            public override void Start()
            {
                this.result = true;
                int rows = 0;
                this.currentStep = 0;
                this.OnOperationStart(EventArgs.Empty);
                try
                {
                    // List-change notifications are switched off during the bulk add; the finally
                    // block turns them back on and sends one reset, even after an exception.
                    this.dataSource.RaiseListChangedEvents = false;
                    // Counts parsed records rather than physical lines: TextFieldParser ignores
                    // blank lines, and a quoted field may span several lines.
                    int skipLines = this.options.headerLines;
                    while (!this.abort)
                    {
                        string[] values = this.parser.ReadFields();
                        if (values == null)
                        {
                            break;
                        }
                        if (skipLines > 0)
                        {
                            --skipLines;
                        }
                        else
                        {
                            // A row with an empty number or name, or with fewer fields than either
                            // column index, is not imported.
                            if (this.options.numberColumn < values.Length && this.options.nameColumn < values.Length
                                && !string.IsNullOrEmpty(values[this.options.numberColumn]) && !string.IsNullOrEmpty(values[this.options.nameColumn]))
                            {
                                this.dataSource.Add(values[this.options.numberColumn], values[this.options.nameColumn]);
                                ++rows;
                            }
                            // Progress is checked after every non-header record and reported when
                            // the count is a multiple of 100, e.g. the subtitle reads "imported
                            // records: 100" once 100 pairs have been added.
                            if (rows%100 == 0)
                            {
                                this.SubTitle = Localization.SOf("imported records:") + " " + rows;
                                this.OnOperationProgress(EventArgs.Empty);
                            }
                        }
                    }
                }
                catch
                {
                    // A parse error such as a malformed line ends the loop with Result false;
                    // pairs added before the error remain in the list.
                    this.result = false;
                }
                finally
                {
                    this.dataSource.RaiseListChangedEvents = true;
                    this.dataSource.ResetBindings();
                }
                this.OnOperationEnd(EventArgs.Empty);
            }
        }

        private class PreviewParseOperation : ParseOperation
        {
            private readonly DataTable dataSource;

            public PreviewParseOperation(Stream stream, DataTable dataSource, ParseOptions options) : base(stream, options)
            {
                this.dataSource = dataSource;
            }

            /// <summary>
            /// Fills the preview table with at most eleven non-empty records, with columns taken
            /// from the first record read.
            /// </summary>
            public override void Start()
            {
                this.result = true;
                int rows = 0;
                this.currentStep = 0;
                this.OnOperationStart(EventArgs.Empty);
                try
                {
                    // Columns are cleared as well as rows, because a different delimiter can
                    // change the number of fields.
                    this.dataSource.Clear();
                    this.dataSource.Columns.Clear();
                    int skipLines = this.options.headerLines;
                    while (!this.abort)
                    {
                        string[] values = this.parser.ReadFields();
                        if (values == null)
                        {
                            break;
                        }
                        // Columns come from the first record read, header records included, and
                        // are named "1", "2", ... to match the 1-based column spinners; a record
                        // with 3 fields gives columns "1" to "3".
                        if (this.dataSource.Columns.Count == 0)
                        {
                            for (int i = 1; i <= values.Length; ++i)
                            {
                                this.dataSource.Columns.Add(i.ToString());
                            }
                        }
                        if (skipLines > 0)
                        {
                            --skipLines;
                        }
                        else
                        {
                            // A record is shown only if at least one of its fields is non-empty; a
                            // record with fewer values than columns leaves the remaining cells
                            // empty.
                            foreach (string value in values)
                            {
                                if (!string.IsNullOrEmpty(value))
                                {
                                    this.dataSource.Rows.Add(values);
                                    ++rows;
                                    break;
                                }
                            }
                            // The check runs after each added row, so the loop stops once the
                            // count reaches 11, giving at most eleven preview rows.
                            if (rows > 10) break;
                        }
                    }
                }
                catch
                {
                    this.result = false;
                }

                this.OnOperationEnd(EventArgs.Empty);

                // After an abort or error the rows are removed but the columns are kept, so the
                // grid shows headers without data.
                if (this.abort || !this.result)
                {
                    this.dataSource.Clear();
                }
            }
        }

    }
}
