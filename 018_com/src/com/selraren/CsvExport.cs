/*
 * Runs a dialog that collects CSV export settings and then writes the grid's visible rows to a
 * file stream. The user picks an encoding, a delimiter, quoting and a column list; on OK, encode
 * packs these into an EncodingOptions value and passes it to an EncodeOperation, which runs under
 * a ModalProgressBar and calls listGrid.csvExportTable. Each delimiter radio button shares one
 * handler that unchecks the rest of radioButtonGroup, because the Other button sits in a different
 * layout panel. If the export fails, the dialog stays open and a seekable stream is cut back to
 * where it started.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace com.selraren
{
    public class CsvExport : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Settings gathered by encode and handed to EncodeOperation by value; columns holds column
        /// ids in the order they will be written.
        /// </summary>
        private struct EncodingOptions
        {
            public Encoding encoding;
            public string delimiter;
            public bool hasFieldsEnclosedInQuotes;
            public columnDefinition.columnNames[] columns;
        }

        /// <summary>
        /// Pairs an Encoding with its display text; the combo box binds Value as its value and
        /// Description as its text.
        /// </summary>
        private class EncodingItem
        {
            private Encoding encoding;
            private string description;

            public EncodingItem(Encoding encoding, string description)
            {
                this.encoding = encoding;
                this.description = description;
            }

            public string Description
            {
                get { return description; }
            }

            public Encoding Value
            {
                get { return encoding; }
            }
        }

        /// <summary>
        /// Runs the export inside a ModalProgressBar and records whether it finished without an
        /// exception.
        /// </summary>
        private class EncodeOperation : BaseProgressiveOperation
        {
            private EncodingOptions options;
            private bool result;
            private TextWriter writer;
            private listGrid listGrid;

            public EncodeOperation(Stream stream, listGrid listGrid, EncodingOptions options)
            {
                // One step per visible grid row, so progress is measured against the rows the
                // export will visit.
                totalSteps = listGrid.getViewRowCount();
                this.options = options;

                this.listGrid = listGrid;

                // The writer wraps the dialog's stream, so closing it after a successful export
                // also closes that stream.
                writer = new StreamWriter(stream, options.encoding);
                MainTitle = L.sOf("Exporting phone book entries");
            }

            public bool Result
            {
                get { return result; }
            }

            /// <summary>
            /// Called by csvExportTable for each row. Progress is reported every 20 rows (20, 40,
            /// 60, ...), and the inherited abort flag is returned on each call.
            /// </summary>
            private bool ExportRowCallback(int rowId)
            {
                currentStep++;
                if (currentStep % 20 == 0)
                {
                    SubTitle = L.sOf("exported records:") + " " + currentStep.ToString();
                    OnOperationProgress(EventArgs.Empty);
                }
                return abort;
            }

            public override void Start()
            {
                // Reset before each run so a repeated Start does not carry over an earlier failure
                // or step count.
                result = true;
                currentStep = 0;
                OnOperationStart(EventArgs.Empty);
                try
                {
                    listGrid.csvExportTable(writer, options.hasFieldsEnclosedInQuotes, options.delimiter, ExportRowCallback, options.columns);
                    writer.Close();
                }
                catch
                {
                    // Any exception from the export or the close marks the run as failed.
                    // OnOperationEnd is still raised, so the progress dialog can close.
                    result = false;
                }
                OnOperationEnd(EventArgs.Empty);
            }
        }

        public CsvExport(FileStream stream, listGrid listGrid, columnDefinition colDef)
        {
            this.stream = stream;
            // Remembers where writing begins so buttonOk_Click can cut off partial output; a
            // non-seekable stream records 0 and is never truncated.
            this.streamStart = stream.CanSeek ? stream.Position : 0;
            this.listGrid = listGrid;
            this.colDef = colDef;


            // Starts with the columns colDef currently shows, in that order, with their normal and
            // custom titles.
            List<SelColumn.ColumnDefinition> list = new List<SelColumn.ColumnDefinition>();
            foreach (var colName in colDef.showColumns)
            {
                list.Add(new SelColumn.ColumnDefinition(colName, colDef.colText(colName), colDef.colCustomText(colName)));
            }
            columns = list.ToArray();

            InitializeComponent();


            localizationUpdater = new L.AutoUpdater(this);

            // The six delimiter buttons are kept mutually exclusive by radioButton_CheckedChanged
            // through this list.
            radioButtonGroup.AddRange(new RadioButton[] {
                radioButtonColon,
                radioButtonComma,
                radioButtonOther,                
                radioButtonPipe,
                radioButtonSemicolon,
                radioButtonTabulator,
            });

            ArrayList list2 = new ArrayList();
            list2.Add(new EncodingItem(Encoding.ASCII, "ASCII"));
            list2.Add(new EncodingItem(Encoding.UTF7, "UTF-7"));
            list2.Add(new EncodingItem(Encoding.UTF8, "UTF-8"));
            list2.Add(new EncodingItem(Encoding.Unicode, "UTF-16"));
            list2.Add(new EncodingItem(Encoding.UTF32, "UTF-32"));
            comboBoxEncoding.DataSource=list2;
            comboBoxEncoding.ValueMember = "Value";
            comboBoxEncoding.DisplayMember = "Description";
            // Index 3 is the fourth item added, so the default encoding is UTF-16
            // (Encoding.Unicode).
            comboBoxEncoding.SelectedIndex = 3;
        }

        #region ILocalizableComponent Members

        /// <summary>
        /// Replaces the designer's texts; for example, the columns button changes from "Columns
        /// ..." to the looked-up "Columns".
        /// </summary>
        public void LocalizeComponent()
        {
            this.Text = L.sOf("CSV Export Options");
            groupBoxOptions.Text = L.sOf("Export options");
            groupBoxDelimiter.Text = L.sOf("Field delimiters");
            labelChacterSet.Text = L.sOf("Character set");
            checkBoxQuotedFields.Text = L.sOf("Quoted fields");
            radioButtonColon.Text = L.sOf("Colon");
            radioButtonComma.Text = L.sOf("Comma");
            radioButtonSemicolon.Text = L.sOf("Semicolon");
            radioButtonTabulator.Text = L.sOf("Tabulator");
            radioButtonPipe.Text = L.sOf("Pipe ( | )");
            radioButtonOther.Text = L.sOf("Other");
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
            buttonColumns.Text = L.sOf("Columns");
        }

        #endregion

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!encode())
            {
                MessageSheet.Show(this, L.sOf("Could not write CSV file."));
                // Setting DialogResult to None overrides the OK button's own result, so the form
                // stays open for another try.
                DialogResult = DialogResult.None;
                if (stream.CanSeek)
                {
                    // Drops whatever a failed run wrote after streamStart and moves back there, so
                    // a retry starts from the same point.
                    stream.SetLength(streamStart);
                    stream.Position = streamStart;
                }
            }
        }

        /// <summary>
        /// Returns true on success. When the combo box holds no Encoding, nothing is written and
        /// true is returned.
        /// </summary>
        private bool encode()
        {
            bool result = true;
            if (comboBoxEncoding.SelectedValue is Encoding)
            {
                EncodingOptions options = new EncodingOptions();
                options.encoding = comboBoxEncoding.SelectedValue as Encoding;
                // The checks are independent, and the last one that matches sets the delimiter;
                // the group logic normally leaves only one button checked.
                if (radioButtonColon.Checked)
                {
                    options.delimiter = ":";
                }
                if (radioButtonComma.Checked)
                {
                    options.delimiter = ",";
                }
                if (radioButtonSemicolon.Checked)
                {
                    options.delimiter = ";";
                }
                if (radioButtonPipe.Checked)
                {
                    options.delimiter = "|";
                }
                if (radioButtonTabulator.Checked)
                {
                    options.delimiter = "\t";
                }
                // A non-empty Other box overrides any button. The box is cleared whenever Other is
                // unchecked, so text here means Other was chosen.
                if (!String.IsNullOrEmpty(textBoxOther.Text))
                {
                    options.delimiter = textBoxOther.Text;
                }
                // Other with an empty box leaves no delimiter: nothing is written, and the error is
                // shown.
                if (String.IsNullOrEmpty(options.delimiter))
                {
                    return false;
                }
                options.hasFieldsEnclosedInQuotes = checkBoxQuotedFields.Checked;

                List<columnDefinition.columnNames> list = new List<columnDefinition.columnNames>();
                // Only the ids are passed on, in the order of the current column list, which
                // buttonColumns_Click may have reordered.
                foreach (var column in columns)
                {
                    list.Add(column.Id);
                }
                options.columns = list.ToArray();

                EncodeOperation operation = new EncodeOperation(stream, listGrid, options);
                using (ModalProgressBar dialog = new ModalProgressBar(operation))
                {
                    // Any result other than OK from the progress dialog counts as failure, even if
                    // the operation itself succeeded.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        result = false;
                    }
                    else
                    {
                        result = operation.Result;
                    }
                }
            }
            return result;
        }

        private void textBoxOther_TextChanged(object sender, EventArgs e)
        {
            // Typing into the box selects Other, and the group handler then unchecks the rest;
            // clearing the box leaves the selection as it is.
            if (!String.IsNullOrEmpty(textBoxOther.Text))
            {
                radioButtonOther.Checked = true;
            }
        }

        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            // Leaving Other empties the box, so stale text cannot override the newly chosen button
            // in encode.
            if (!radioButtonOther.Checked)
            {
                textBoxOther.Text = "";
            }
            radioButton_CheckedChanged(sender, e);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton clickedRadioButton = (RadioButton)sender;
            // Only the newly checked button acts. Unchecking the others fires this handler again
            // for each of them, but they are unchecked, so nothing cascades.
            if (clickedRadioButton.Checked)
            {
                foreach (RadioButton radioButton in radioButtonGroup)
                {
                    if (radioButton != clickedRadioButton)
                    {
                        radioButton.Checked = false;
                    }
                }
            }
        }

        private void textBoxOther_Click(object sender, EventArgs e)
        {
            radioButtonOther.Checked = true;
        }

        private void buttonColumns_Click(object sender, EventArgs e)
        {
            using (SelColumn sel = new SelColumn(colDef, columns, false))
            {
                if (sel.ShowDialog(this) == DialogResult.OK)
                {
                    // The column list is replaced only when the selection dialog ends with OK;
                    // cancelling keeps the previous list.
                    columns = sel.Columns;
                }
            }
        }


        #region Windows Designer
        private FileStream stream;
        /// <summary>
        /// Stream position at construction; the truncation point after a failed export.
        /// </summary>
        private long streamStart;
        private listGrid listGrid;
        private columnDefinition colDef;
        /// <summary>
        /// Columns to export, in order; filled in the constructor and replaced by
        /// buttonColumns_Click.
        /// </summary>
        private SelColumn.ColumnDefinition[] columns;
        private ThemedCheckBox checkBoxQuotedFields;
        private ThemedButton buttonOk;
        private L.AutoUpdater localizationUpdater;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxOptions;
        private ThemedComboBox comboBoxEncoding;
        private Label labelChacterSet;
        private ThemedGroupBox groupBoxDelimiter;
        private TextBox textBoxOther;
        private ThemedRadioButton radioButtonOther;
        private ThemedRadioButton radioButtonPipe;
        private ThemedRadioButton radioButtonTabulator;
        private ThemedRadioButton radioButtonColon;
        private ThemedRadioButton radioButtonSemicolon;
        private ThemedRadioButton radioButtonComma;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelDelimiter;
        private TableLayoutPanel tableLayoutPanelOther;
        private TableLayoutPanel tableLayoutPanelOptions;
        /// <summary>
        /// All delimiter buttons, filled in the constructor; radioButton_CheckedChanged walks this
        /// list to keep one button checked.
        /// </summary>
        private System.Collections.Generic.List<RadioButton> radioButtonGroup = new System.Collections.Generic.List<RadioButton>();
        private ThemedButton buttonColumns;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The five fixed delimiter buttons use
        /// radioButton_CheckedChanged, Other uses its own handler, Semicolon starts checked, and OK
        /// and Cancel act as the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxQuotedFields = new com.selraren.ThemedCheckBox();
            this.buttonOk = new com.selraren.ThemedButton();
            this.buttonCancel = new com.selraren.ThemedButton();
            this.groupBoxOptions = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEncoding = new com.selraren.ThemedComboBox();
            this.labelChacterSet = new System.Windows.Forms.Label();
            this.groupBoxDelimiter = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonComma = new com.selraren.ThemedRadioButton();
            this.radioButtonSemicolon = new com.selraren.ThemedRadioButton();
            this.radioButtonPipe = new com.selraren.ThemedRadioButton();
            this.radioButtonColon = new com.selraren.ThemedRadioButton();
            this.radioButtonTabulator = new com.selraren.ThemedRadioButton();
            this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOther = new System.Windows.Forms.TextBox();
            this.radioButtonOther = new com.selraren.ThemedRadioButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonColumns = new com.selraren.ThemedButton();
            this.groupBoxOptions.SuspendLayout();
            this.tableLayoutPanelOptions.SuspendLayout();
            this.groupBoxDelimiter.SuspendLayout();
            this.tableLayoutPanelDelimiter.SuspendLayout();
            this.tableLayoutPanelOther.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.SuspendLayout();
            this.checkBoxQuotedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxQuotedFields.AutoSize = true;
            this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
            this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
            this.checkBoxQuotedFields.Size = new System.Drawing.Size(97, 17);
            this.checkBoxQuotedFields.TabIndex = 2;
            this.checkBoxQuotedFields.Text = "Quoted fields";
            this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(272, 30);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(368, 30);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.groupBoxOptions.AutoSize = true;
            this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptions.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(461, 71);
            this.groupBoxOptions.TabIndex = 6;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Export options";
            this.tableLayoutPanelOptions.AutoSize = true;
            this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOptions.ColumnCount = 2;
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
            this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            this.tableLayoutPanelOptions.RowCount = 2;
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.Size = new System.Drawing.Size(455, 50);
            this.tableLayoutPanelOptions.TabIndex = 3;
            this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Location = new System.Drawing.Point(106, 3);
            this.comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(346, 21);
            this.comboBoxEncoding.TabIndex = 1;
            this.labelChacterSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChacterSet.AutoSize = true;
            this.labelChacterSet.Location = new System.Drawing.Point(3, 7);
            this.labelChacterSet.Name = "labelChacterSet";
            this.labelChacterSet.Size = new System.Drawing.Size(97, 13);
            this.labelChacterSet.TabIndex = 0;
            this.labelChacterSet.Text = "Character set";
            this.labelChacterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupBoxDelimiter.AutoSize = true;
            this.groupBoxDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
            this.groupBoxDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDelimiter.Location = new System.Drawing.Point(12, 89);
            this.groupBoxDelimiter.Name = "groupBoxDelimiter";
            this.groupBoxDelimiter.Size = new System.Drawing.Size(461, 95);
            this.groupBoxDelimiter.TabIndex = 7;
            this.groupBoxDelimiter.TabStop = false;
            this.groupBoxDelimiter.Text = "Field delimiters";
            this.tableLayoutPanelDelimiter.AutoSize = true;
            this.tableLayoutPanelDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDelimiter.ColumnCount = 2;
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50));
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50));
            this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonComma, 0, 0);
            this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonSemicolon, 0, 1);
            this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonPipe, 1, 1);
            this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonColon, 0, 2);
            this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonTabulator, 1, 0);
            this.tableLayoutPanelDelimiter.Controls.Add(this.tableLayoutPanelOther, 1, 2);
            this.tableLayoutPanelDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
            this.tableLayoutPanelDelimiter.RowCount = 3;
            this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(455, 74);
            this.tableLayoutPanelDelimiter.TabIndex = 10;
            this.radioButtonComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonComma.AutoSize = true;
            this.radioButtonComma.Location = new System.Drawing.Point(3, 3);
            this.radioButtonComma.Name = "radioButtonComma";
            this.radioButtonComma.Size = new System.Drawing.Size(221, 17);
            this.radioButtonComma.TabIndex = 3;
            this.radioButtonComma.Text = "Comma";
            this.radioButtonComma.UseVisualStyleBackColor = true;
            this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonSemicolon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonSemicolon.AutoSize = true;
            this.radioButtonSemicolon.Checked = true;
            this.radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
            this.radioButtonSemicolon.Name = "radioButtonSemicolon";
            this.radioButtonSemicolon.Size = new System.Drawing.Size(221, 17);
            this.radioButtonSemicolon.TabIndex = 4;
            this.radioButtonSemicolon.TabStop = true;
            this.radioButtonSemicolon.Text = "Semicolon";
            this.radioButtonSemicolon.UseVisualStyleBackColor = true;
            this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonPipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonPipe.AutoSize = true;
            this.radioButtonPipe.Location = new System.Drawing.Point(230, 26);
            this.radioButtonPipe.Name = "radioButtonPipe";
            this.radioButtonPipe.Size = new System.Drawing.Size(222, 17);
            this.radioButtonPipe.TabIndex = 7;
            this.radioButtonPipe.Text = "Pipe (\"|\")";
            this.radioButtonPipe.UseVisualStyleBackColor = true;
            this.radioButtonPipe.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonColon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonColon.AutoSize = true;
            this.radioButtonColon.Location = new System.Drawing.Point(3, 51);
            this.radioButtonColon.Name = "radioButtonColon";
            this.radioButtonColon.Size = new System.Drawing.Size(221, 17);
            this.radioButtonColon.TabIndex = 5;
            this.radioButtonColon.Text = "Colon";
            this.radioButtonColon.UseVisualStyleBackColor = true;
            this.radioButtonColon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonTabulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonTabulator.AutoSize = true;
            this.radioButtonTabulator.Location = new System.Drawing.Point(230, 3);
            this.radioButtonTabulator.Name = "radioButtonTabulator";
            this.radioButtonTabulator.Size = new System.Drawing.Size(222, 17);
            this.radioButtonTabulator.TabIndex = 6;
            this.radioButtonTabulator.Text = "Tabulator";
            this.radioButtonTabulator.UseVisualStyleBackColor = true;
            this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.tableLayoutPanelOther.AutoSize = true;
            this.tableLayoutPanelOther.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOther.ColumnCount = 2;
            this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 0);
            this.tableLayoutPanelOther.Controls.Add(this.radioButtonOther, 0, 0);
            this.tableLayoutPanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOther.Location = new System.Drawing.Point(227, 46);
            this.tableLayoutPanelOther.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
            this.tableLayoutPanelOther.RowCount = 1;
            this.tableLayoutPanelOther.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOther.Size = new System.Drawing.Size(228, 28);
            this.tableLayoutPanelOther.TabIndex = 8;
            this.textBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOther.Location = new System.Drawing.Point(64, 3);
            this.textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
            this.textBoxOther.Name = "textBoxOther";
            this.textBoxOther.Size = new System.Drawing.Size(161, 22);
            this.textBoxOther.TabIndex = 9;
            this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
            this.textBoxOther.Click += new System.EventHandler(this.textBoxOther_Click);
            this.radioButtonOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(3, 5);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(55, 17);
            this.radioButtonOther.TabIndex = 8;
            this.radioButtonOther.Text = "Other";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDelimiter, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(475, 262);
            this.tableLayoutPanelDialog.TabIndex = 12;
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonColumns, 0, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 190);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(461, 60);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            this.buttonColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonColumns.AutoSize = true;
            this.buttonColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonColumns.Location = new System.Drawing.Point(3, 30);
            this.buttonColumns.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonColumns.Name = "buttonColumns";
            this.buttonColumns.Size = new System.Drawing.Size(90, 27);
            this.buttonColumns.TabIndex = 12;
            this.buttonColumns.Text = "Columns ...";
            this.buttonColumns.UseVisualStyleBackColor = true;
            this.buttonColumns.Click += new System.EventHandler(this.buttonColumns_Click);
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(475, 262);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.MinimumSize = new System.Drawing.Size(447, 186);
            this.Name = "CsvExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CsvExportOptions";
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.tableLayoutPanelOptions.ResumeLayout(false);
            this.tableLayoutPanelOptions.PerformLayout();
            this.groupBoxDelimiter.ResumeLayout(false);
            this.groupBoxDelimiter.PerformLayout();
            this.tableLayoutPanelDelimiter.ResumeLayout(false);
            this.tableLayoutPanelDelimiter.PerformLayout();
            this.tableLayoutPanelOther.ResumeLayout(false);
            this.tableLayoutPanelOther.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
