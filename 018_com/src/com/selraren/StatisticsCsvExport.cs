/*
 * Shows a dialog of CSV export options for a statistics table and, on OK, writes the table to the
 * given file stream. encode copies the encoding, delimiter and row choices into an EncodingOptions
 * value and hands it, with the stream, to an EncodeOperation that a ModalProgressBar runs. Start
 * writes a header line from the definition's columns, then the table's filter row, body rows and
 * trailing summary rows. The table's first column is a filter-name column: the header gives it an
 * empty name and the empty-row check ignores it. buttonOk_Click keeps the dialog open and empties
 * the file when writing fails or the progress dialog does not end with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;

namespace com.selraren
{
    public class StatisticsCsvExport : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Values copied from the dialog controls when OK is pressed; summaryRows is how many rows
        /// at the end of the table are summary rows and so are kept out of the body loop.
        /// </summary>
        private struct EncodingOptions
        {
            public Encoding encoding;
            public string delimiter;
            public bool hasFieldsEnclosedInQuotes;
            public int summaryRows;
            public bool exportFilterRow;
            public bool exportSummaryRows;
            public bool hideEmptyRows;
        }

        /// <summary>
        /// Bound into comboBoxEncoding, which reads Value and Description by property name through
        /// ValueMember and DisplayMember, so renaming either property breaks the binding.
        /// </summary>
        private class EncodingItem
        {
            private Encoding encoding;
            private string description;

            public EncodingItem(Encoding _encoding, string _description)
            {
                encoding = _encoding;
                description = _description;
            }

            public string Description
            {
                get
                {
                    return description;
                }
            }

            public Encoding Value
            {
                get
                {
                    return encoding;
                }
            }
        }

        /// <summary>
        /// Operation that handles the future job of writing out the CSV file.
        /// </summary>
        private class EncodeOperation : BaseProgressiveOperation
        {
            private EncodingOptions options;
            private bool result;
            /// <summary>
            /// Wraps the stream passed to the constructor with the chosen encoding; closing this
            /// writer also closes that stream.
            /// </summary>
            private TextWriter writer;
            private StatisticsDefinition definition;
            private DataTable table;

            /// <summary>
            /// Nothing is written here; all output happens in Start, which the progress dialog
            /// runs.
            /// </summary>
            public EncodeOperation(Stream stream, StatisticsDefinition definition, DataTable table, EncodingOptions options)
            {
                // We'll start out at the total number of rows. Writing the
                // CSV file seems so simple that the task won't take any longer
                // than number of rows even with a large file. (If we'd eventually
                // find out that the code moves another part of operation we
                // should adjust this function accordingly.)
                totalSteps = table.Rows.Count;
                this.options = options;
                this.definition = definition;
                this.table = table;

                // The writer will use the stream for the actual file.
                writer = new StreamWriter(stream, options.encoding);

                // This defines the **modal progress bar** title.
                MainTitle = L.sOf("Exporting phone book entries");
            }

            /// <summary>
            /// The success getter tells later on if there was some problem
            /// within this operation.
            /// </summary>
            /// <value>
            /// True if the CSV file could be written.
            /// </value>
            public bool Result
            {
                get
                {
                    return result;
                }
            }

            /// <summary>
            /// Called once for each body row before that row is written, and returns true when the
            /// loop must stop. currentStep counts body rows only; for example, after the 40th body
            /// row the subtitle shows 40 and listeners get their second progress event.
            /// </summary>
            private bool ExportRowCallback(int rowId)
            {
                // Update the progress bar...
                currentStep++;
                if (currentStep % 20 == 0)
                {
                    // We don't want to loose time by updating the GUI all the time...
                    // So we update it at every 20th row.

                    // The modal progress bar will display the
                    // SubTitle below its MainTitle.
                    SubTitle = L.sOf("exported records:") + " " + currentStep.ToString();

                    // So we have to inform the listeners.
                    OnOperationProgress(EventArgs.Empty);
                }
                // The abort flag might have been changed asynchronously
                // after the user has pressed the 'Abort' button in the GUI.
                return abort;
            }

            public override void Start()
            {
                result = true;
                currentStep = 0;
                OnOperationStart(EventArgs.Empty);

				try
				{
                    exportColumnHeaders();
                    // Index of the first summary row: with 10 rows and summaryRows 2 it is 8, so
                    // rows 1 to 7 are body rows and rows 8 and 9 are summary rows.
                    int skipLast = table.Rows.Count - options.summaryRows;

                    // Row 0 is always the filter row. When the option is off it is left out rather
                    // than moved into the body, and it is never checked for emptiness.
                    if (options.exportFilterRow)
                    {
                        exportRow(table.Rows[0]);
                    }

                    int i;
                    // i is declared outside the loop because the summary block carries on from
                    // where the loop stops, which is skipLast when no abort happened.
                    for (i = 1; i < skipLast; i++)
                    {
                        if (ExportRowCallback(i))
                        {
                            break;
                        }

                        DataRow row = table.Rows[i];

                        if (options.hideEmptyRows)
                        {
                            if (!isEmptyRow(row))
                            {
                                exportRow(row);
                            }
                        }
                        else
                        {
                            exportRow(row);
                        }
                    }

                    // Skipped after an abort, because i then points inside the body and the while
                    // loop would also export the remaining body rows.
                    if (options.exportSummaryRows && !abort)
                    {
                        // Writes the last summaryRows rows, indices skipLast through Rows.Count
                        // minus 1.
                        while (i < skipLast + options.summaryRows)
                        {
                            exportRow(table.Rows[i]);
                            i++;
                        }
                    }

                    // After we've exported all records we have to close
                    // the stream.
                    writer.Close();
                }
                // Well, how could this operation fail? Well, ...
                catch
                {
                    // Any exception, whether from the writer or from a row index, ends the export
                    // with Result false. The writer is then not closed, so the stream stays open
                    // and buttonOk_Click can still truncate it.
                    result = false;
                }

                // So we have to inform the listeners.
                OnOperationEnd(EventArgs.Empty);
            }

            /// <summary>
            /// Writes one header line: an empty first field for the filter-name column, then each
            /// definition column with the delimiter in front of it. Without quoting, the line
            /// starts with the delimiter, for example ";Name;Count" for columns Name and Count.
            /// </summary>
            private void exportColumnHeaders()
            {
                if (options.hasFieldsEnclosedInQuotes)
                {
                    // Column header for empty filter row.
                    writer.Write("\"\"");
                }

                foreach (StatisticsDefinition.Column column in definition.Columns)
                {
                    writer.Write(options.delimiter);

                    if (options.hasFieldsEnclosedInQuotes)
                    {
                        writer.Write("\"");
                    }

                    writer.Write(column.Name);

                    if (options.hasFieldsEnclosedInQuotes)
                    {
                        writer.Write("\"");
                    }
                }

                writer.WriteLine();
            }

            /// <summary>
            /// Writes every value of the row, the filter-name column included, with the delimiter
            /// only between values, then ends the line.
            /// </summary>
            private void exportRow(DataRow row)
            {
                bool addDelimiter = false;

                foreach (object item in row.ItemArray)
                {
                    if (addDelimiter)
                    {
                        writer.Write(options.delimiter);
                    }
                    else
                    {
                        addDelimiter = true;
                    }

                    string value = item.ToString();
                    // A field is quoted when the option asks for it or when it holds a quote or
                    // the delimiter. Inner quotes are doubled, so with delimiter ";" the value
                    // a"b;c is written as "a""b;c".
                    bool quoteField = options.hasFieldsEnclosedInQuotes || value.Contains("\"")
                        || (!string.IsNullOrEmpty(options.delimiter) && value.Contains(options.delimiter));

                    if (quoteField)
                    {
                        writer.Write("\"");
                        value = value.Replace("\"", "\"\"");
                    }

                    writer.Write(value);

                    if (quoteField)
                    {
                        writer.Write("\"");
                    }
                }

                writer.WriteLine();
            }

            /// <summary>
            /// Null counts as empty, and so does a string that is empty or exactly "0". The as cast
            /// yields null for any value that is not a string, such as a number or DBNull, so such
            /// values also count as empty.
            /// </summary>
            private bool isEmptyObject(object o)
            {
                bool isEmpty = false;

                if (o == null)
                {
                    isEmpty = true;
                }
                else
                {
                    string s = o as string;

                    if (string.IsNullOrEmpty(s))
                    {
                        isEmpty = true;
                    }
                    else if (s == "0")
                    {
                        isEmpty = true;
                    }
                }

                return isEmpty;
            }

            /// <summary>
            /// A row counts as empty when every value after the first column is empty by
            /// isEmptyObject; a row with one column, or none, is also empty.
            /// </summary>
            private bool isEmptyRow(DataRow row)
            {
                bool isEmpty = true;
                bool isFilterNameColumn = true;
                foreach (object item in row.ItemArray)
                {
                    // We've want to skip the first column. At first, we don't know
                    // if the bool value wasn't set. In this case, we have to set
                    // to false at second loop.
                    if (isFilterNameColumn)
                    {
                        isFilterNameColumn = false;
                    }
                    else if (!isEmptyObject(item))
                    {
                        isEmpty = false;
                        break;
                    }
                }

                return isEmpty;
            }
        }

        /// <summary>
        /// The file chosen by the caller. The export writes to it, and buttonOk_Click truncates it
        /// after a failed write.
        /// </summary>
        FileStream stream;
        private StatisticsDefinition definition;
        private DataTable table;
        /// <summary>
        /// Number of summary rows at the end of table, passed on to EncodingOptions.summaryRows.
        /// </summary>
        private int numSummaryRows;
        private L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxOptions;
        private TableLayoutPanel tableLayoutPanelOptions;
        private ThemedCheckBox checkBoxQuotedFields;
        private ThemedComboBox comboBoxEncoding;
        private Label labelChacterSet;
        private ThemedGroupBox groupBoxDelimiter;
        private TableLayoutPanel tableLayoutPanelDelimiter;
        private ThemedRadioButton radioButtonComma;
        private ThemedRadioButton radioButtonSemicolon;
        private ThemedRadioButton radioButtonPipe;
        private ThemedRadioButton radioButtonColon;
        private ThemedRadioButton radioButtonTabulator;
        private TableLayoutPanel tableLayoutPanelOther;
        private TextBox textBoxOther;
        private ThemedRadioButton radioButtonOther;
        private ThemedCheckBox checkBoxExportSummaryLines;
        private ThemedCheckBox checkBoxHideEmptyRows;
        private ThemedCheckBox checkBoxExportFilterLine;

        public StatisticsCsvExport(FileStream stream, StatisticsDefinition definition, DataTable table, int numSummaryRows)
        {
            this.stream = stream;
            this.definition = definition;
            this.table = table;
            this.numSummaryRows = numSummaryRows;

            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);

            // The buttons sit in two different panels, with radioButtonOther inside
            // tableLayoutPanelOther. WinForms only makes radio buttons exclusive within one
            // container, so radioButton_CheckedChanged uses this list to keep only one of them
            // checked.
            radioButtonGroup.AddRange(new RadioButton[]
            {
                radioButtonColon,
                radioButtonComma,
                radioButtonOther,
                radioButtonPipe,
                radioButtonSemicolon,
                radioButtonTabulator
            });

            // The order of this list fixes the indices used by SelectedIndex below.
            System.Collections.ArrayList items = new System.Collections.ArrayList();
            items.Add(new EncodingItem(Encoding.ASCII, "ASCII"));
            items.Add(new EncodingItem(Encoding.UTF7, "UTF-7"));
            items.Add(new EncodingItem(Encoding.UTF8, "UTF-8"));
            items.Add(new EncodingItem(Encoding.Unicode, "UTF-16"));
            items.Add(new EncodingItem(Encoding.UTF32, "UTF-32"));
            comboBoxEncoding.DataSource = items;
            comboBoxEncoding.ValueMember = "Value";
            comboBoxEncoding.DisplayMember = "Description";
            comboBoxEncoding.SelectedIndex = 3; // Should be UTF-16
        }

        /// <summary>
        /// Any control added to the dialog needs its text set here as well so that it follows the
        /// current language.
        /// </summary>
        public void LocalizeComponent()
        {
            Text = L.sOf("CSV Export Options");
            groupBoxOptions.Text = L.sOf("Export options");
            groupBoxDelimiter.Text = L.sOf("Field delimiters");

            labelChacterSet.Text = L.sOf("Character set");
            checkBoxQuotedFields.Text = L.sOf("Quoted fields");
            checkBoxExportFilterLine.Text = L.sOf("Export filter name line");
            checkBoxExportSummaryLines.Text = L.sOf("Export summary lines");
            checkBoxHideEmptyRows.Text = L.sOf("Hide empty rows");

            radioButtonColon.Text = L.sOf("Colon");
            radioButtonComma.Text = L.sOf("Comma");
            radioButtonSemicolon.Text = L.sOf("Semicolon");
            radioButtonTabulator.Text = L.sOf("Tabulator");
            radioButtonPipe.Text = L.sOf("Pipe ( | )");
            radioButtonOther.Text = L.sOf("Other");

            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!encode())
            {
                MessageSheet.Show(this, L.sOf("Could not write CSV file."));
                // buttonOk has DialogResult OK, which would close the form. Setting None keeps the
                // dialog open after a failed write; the file is emptied so that a retry does not
                // append to the rows already written.
                DialogResult = DialogResult.None;
                if (stream.CanSeek)
                {
                    stream.SetLength(0);
                }
            }
        }

        private bool encode()
        {
            bool success = true;

            if (comboBoxEncoding.SelectedValue is Encoding)
            {
                EncodingOptions options = new EncodingOptions();
                options.encoding = comboBoxEncoding.SelectedValue as Encoding;
                // The checks run in order, and a later match overwrites an earlier one. A
                // non-empty Other text wins over every button; this matches the UI because the
                // text is cleared whenever Other is unchecked.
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
                if (!string.IsNullOrEmpty(textBoxOther.Text))
                {
                    options.delimiter = textBoxOther.Text;
                }
                // Other with an empty box leaves no delimiter: nothing is written, and the error is
                // shown.
                if (string.IsNullOrEmpty(options.delimiter))
                {
                    return false;
                }
                options.hasFieldsEnclosedInQuotes = checkBoxQuotedFields.Checked;
                options.exportFilterRow = checkBoxExportFilterLine.Checked;
                options.exportSummaryRows = checkBoxExportSummaryLines.Checked;
                options.summaryRows = numSummaryRows;
                options.hideEmptyRows = checkBoxHideEmptyRows.Checked;

                EncodeOperation op = new EncodeOperation(stream, definition, table, options);
                using (ModalProgressBar mpb = new ModalProgressBar(op))
                {
                    // Any result other than OK from the progress dialog counts as a failure, even
                    // if op.Result is true.
                    if (mpb.ShowDialog(this) != DialogResult.OK)
                    {
                        success = false;
                    }
                    else
                    {
                        success = op.Result;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Typing a delimiter selects Other. An empty text leaves the selection unchanged, so the
        /// clearing done in radioButtonOther_CheckedChanged does not check Other again.
        /// </summary>
        private void textBoxOther_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxOther.Text))
            {
                radioButtonOther.Checked = true;
            }
        }

        /// <summary>
        /// Clearing the text on uncheck stops encode from using an old Other delimiter after
        /// another button has been chosen.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonOther.Checked)
            {
                textBoxOther.Text = "";
            }
            radioButton_CheckedChanged(sender, e);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other buttons raises their CheckedChanged as well. Those calls return
            // at once because their sender is unchecked; for Other, the call also clears the text
            // box.
            RadioButton sender_radioButton = (RadioButton)sender;
            if (sender_radioButton.Checked)
            {
                foreach (RadioButton radioButton in radioButtonGroup)
                {
                    if (radioButton != sender_radioButton)
                    {
                        radioButton.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Initialised at its declaration, so it already exists when the constructor fills it.
        /// </summary>
        private List<RadioButton> radioButtonGroup = new List<RadioButton>();

        /// <summary>
        /// Clicking into the box selects Other even before anything is typed.
        /// </summary>
        private void textBoxOther_Click(object sender, EventArgs e)
        {
            radioButtonOther.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Semicolon is checked by default here. buttonOk carries DialogResult.OK, which closes the
        /// dialog unless buttonOk_Click resets it to None.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelDialog = new TableLayoutPanel();
            tableLayoutPanelOkCancel = new TableLayoutPanel();
            buttonOk = new ThemedButton();
            buttonCancel = new ThemedButton();
            groupBoxOptions = new ThemedGroupBox();
            tableLayoutPanelOptions = new TableLayoutPanel();
            checkBoxQuotedFields = new ThemedCheckBox();
            comboBoxEncoding = new ThemedComboBox();
            labelChacterSet = new Label();
            checkBoxExportSummaryLines = new ThemedCheckBox();
            checkBoxHideEmptyRows = new ThemedCheckBox();
            checkBoxExportFilterLine = new ThemedCheckBox();
            groupBoxDelimiter = new ThemedGroupBox();
            tableLayoutPanelDelimiter = new TableLayoutPanel();
            radioButtonComma = new ThemedRadioButton();
            radioButtonSemicolon = new ThemedRadioButton();
            radioButtonPipe = new ThemedRadioButton();
            radioButtonColon = new ThemedRadioButton();
            radioButtonTabulator = new ThemedRadioButton();
            tableLayoutPanelOther = new TableLayoutPanel();
            textBoxOther = new TextBox();
            radioButtonOther = new ThemedRadioButton();
            tableLayoutPanelDialog.SuspendLayout();
            tableLayoutPanelOkCancel.SuspendLayout();
            groupBoxOptions.SuspendLayout();
            tableLayoutPanelOptions.SuspendLayout();
            groupBoxDelimiter.SuspendLayout();
            tableLayoutPanelDelimiter.SuspendLayout();
            tableLayoutPanelOther.SuspendLayout();
            SuspendLayout();
            //
            // tableLayoutPanelDialog
            //
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelOkCancel, 0, 2);
            tableLayoutPanelDialog.Controls.Add(groupBoxOptions, 0, 0);
            tableLayoutPanelDialog.Controls.Add(groupBoxDelimiter, 0, 1);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.Padding = new Padding(9);
            tableLayoutPanelDialog.RowCount = 3;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new System.Drawing.Size(469, 313);
            tableLayoutPanelDialog.TabIndex = 13;
            //
            // tableLayoutPanelOkCancel
            //
            tableLayoutPanelOkCancel.AutoSize = true;
            tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOkCancel.ColumnCount = 3;
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.Controls.Add(buttonOk, 1, 0);
            tableLayoutPanelOkCancel.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 259);
            tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            tableLayoutPanelOkCancel.RowCount = 1;
            tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            tableLayoutPanelOkCancel.Size = new System.Drawing.Size(462, 45);
            tableLayoutPanelOkCancel.TabIndex = 0;
            //
            // buttonOk
            //
            buttonOk.Anchor = AnchorStyles.Bottom;
            buttonOk.AutoSize = true;
            buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new System.Drawing.Point(273, 15);
            buttonOk.Margin = new Padding(3, 15, 3, 3);
            buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(90, 27);
            buttonOk.TabIndex = 10;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Bottom;
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(369, 15);
            buttonCancel.Margin = new Padding(3, 15, 3, 3);
            buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(90, 27);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // groupBoxOptions
            //
            groupBoxOptions.AutoSize = true;
            groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxOptions.Controls.Add(tableLayoutPanelOptions);
            groupBoxOptions.Dock = DockStyle.Fill;
            groupBoxOptions.Location = new System.Drawing.Point(12, 12);
            groupBoxOptions.Name = "groupBoxOptions";
            groupBoxOptions.Size = new System.Drawing.Size(462, 140);
            groupBoxOptions.TabIndex = 6;
            groupBoxOptions.TabStop = false;
            groupBoxOptions.Text = "Export options";
            //
            // tableLayoutPanelOptions
            //
            tableLayoutPanelOptions.AutoSize = true;
            tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOptions.ColumnCount = 2;
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOptions.Controls.Add(checkBoxQuotedFields, 0, 1);
            tableLayoutPanelOptions.Controls.Add(comboBoxEncoding, 1, 0);
            tableLayoutPanelOptions.Controls.Add(labelChacterSet, 0, 0);
            tableLayoutPanelOptions.Controls.Add(checkBoxExportSummaryLines, 0, 3);
            tableLayoutPanelOptions.Controls.Add(checkBoxHideEmptyRows, 0, 4);
            tableLayoutPanelOptions.Controls.Add(checkBoxExportFilterLine, 0, 2);
            tableLayoutPanelOptions.Dock = DockStyle.Fill;
            tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
            tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            tableLayoutPanelOptions.RowCount = 5;
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.Size = new System.Drawing.Size(456, 119);
            tableLayoutPanelOptions.TabIndex = 3;
            //
            // checkBoxQuotedFields
            //
            checkBoxQuotedFields.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            checkBoxQuotedFields.AutoSize = true;
            checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
            checkBoxQuotedFields.Name = "checkBoxQuotedFields";
            checkBoxQuotedFields.Size = new System.Drawing.Size(134, 17);
            checkBoxQuotedFields.TabIndex = 2;
            checkBoxQuotedFields.Text = "Quoted fields";
            checkBoxQuotedFields.UseVisualStyleBackColor = true;
            //
            // comboBoxEncoding
            //
            comboBoxEncoding.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxEncoding.FormattingEnabled = true;
            comboBoxEncoding.Location = new System.Drawing.Point(143, 3);
            comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
            comboBoxEncoding.Name = "comboBoxEncoding";
            comboBoxEncoding.Size = new System.Drawing.Size(310, 21);
            comboBoxEncoding.TabIndex = 1;
            //
            // labelChacterSet
            //
            labelChacterSet.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelChacterSet.AutoSize = true;
            labelChacterSet.Location = new System.Drawing.Point(3, 7);
            labelChacterSet.Name = "labelChacterSet";
            labelChacterSet.Size = new System.Drawing.Size(134, 13);
            labelChacterSet.TabIndex = 0;
            labelChacterSet.Text = "Character set";
            labelChacterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // checkBoxExportSummaryLines
            //
            checkBoxExportSummaryLines.AutoSize = true;
            checkBoxExportSummaryLines.Dock = DockStyle.Fill;
            checkBoxExportSummaryLines.Location = new System.Drawing.Point(3, 76);
            checkBoxExportSummaryLines.Name = "checkBoxExportSummaryLines";
            checkBoxExportSummaryLines.Size = new System.Drawing.Size(134, 17);
            checkBoxExportSummaryLines.TabIndex = 3;
            checkBoxExportSummaryLines.Text = "Export summary lines";
            checkBoxExportSummaryLines.UseVisualStyleBackColor = true;
            //
            // checkBoxHideEmptyRows
            //
            checkBoxHideEmptyRows.AutoSize = true;
            checkBoxHideEmptyRows.Dock = DockStyle.Fill;
            checkBoxHideEmptyRows.Location = new System.Drawing.Point(3, 99);
            checkBoxHideEmptyRows.Name = "checkBoxHideEmptyRows";
            checkBoxHideEmptyRows.Size = new System.Drawing.Size(134, 17);
            checkBoxHideEmptyRows.TabIndex = 4;
            checkBoxHideEmptyRows.Text = "Hide empty rows";
            checkBoxHideEmptyRows.UseVisualStyleBackColor = true;
            //
            // checkBoxExportFilterLine
            //
            checkBoxExportFilterLine.AutoSize = true;
            checkBoxExportFilterLine.Dock = DockStyle.Fill;
            checkBoxExportFilterLine.Location = new System.Drawing.Point(3, 53);
            checkBoxExportFilterLine.Name = "checkBoxExportFilterLine";
            checkBoxExportFilterLine.Size = new System.Drawing.Size(134, 17);
            checkBoxExportFilterLine.TabIndex = 5;
            checkBoxExportFilterLine.Text = "Export filter line";
            checkBoxExportFilterLine.UseVisualStyleBackColor = true;
            //
            // groupBoxDelimiter
            //
            groupBoxDelimiter.AutoSize = true;
            groupBoxDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxDelimiter.Controls.Add(tableLayoutPanelDelimiter);
            groupBoxDelimiter.Dock = DockStyle.Fill;
            groupBoxDelimiter.Location = new System.Drawing.Point(12, 158);
            groupBoxDelimiter.Name = "groupBoxDelimiter";
            groupBoxDelimiter.Size = new System.Drawing.Size(462, 95);
            groupBoxDelimiter.TabIndex = 7;
            groupBoxDelimiter.TabStop = false;
            groupBoxDelimiter.Text = "Field delimiters";
            //
            // tableLayoutPanelDelimiter
            //
            tableLayoutPanelDelimiter.AutoSize = true;
            tableLayoutPanelDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDelimiter.ColumnCount = 2;
            tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelDelimiter.Controls.Add(radioButtonComma, 0, 0);
            tableLayoutPanelDelimiter.Controls.Add(radioButtonSemicolon, 0, 1);
            tableLayoutPanelDelimiter.Controls.Add(radioButtonPipe, 1, 1);
            tableLayoutPanelDelimiter.Controls.Add(radioButtonColon, 0, 2);
            tableLayoutPanelDelimiter.Controls.Add(radioButtonTabulator, 1, 0);
            tableLayoutPanelDelimiter.Controls.Add(tableLayoutPanelOther, 1, 2);
            tableLayoutPanelDelimiter.Dock = DockStyle.Fill;
            tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 18);
            tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
            tableLayoutPanelDelimiter.RowCount = 3;
            tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
            tableLayoutPanelDelimiter.Size = new System.Drawing.Size(456, 74);
            tableLayoutPanelDelimiter.TabIndex = 10;
            //
            // radioButtonComma
            //
            radioButtonComma.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonComma.AutoSize = true;
            radioButtonComma.Location = new System.Drawing.Point(3, 3);
            radioButtonComma.Name = "radioButtonComma";
            radioButtonComma.Size = new System.Drawing.Size(222, 17);
            radioButtonComma.TabIndex = 3;
            radioButtonComma.Text = "Comma";
            radioButtonComma.UseVisualStyleBackColor = true;
            radioButtonComma.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            //
            // radioButtonSemicolon
            //
            radioButtonSemicolon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonSemicolon.AutoSize = true;
            radioButtonSemicolon.Checked = true;
            radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
            radioButtonSemicolon.Name = "radioButtonSemicolon";
            radioButtonSemicolon.Size = new System.Drawing.Size(222, 17);
            radioButtonSemicolon.TabIndex = 4;
            radioButtonSemicolon.TabStop = true;
            radioButtonSemicolon.Text = "Semicolon";
            radioButtonSemicolon.UseVisualStyleBackColor = true;
            radioButtonSemicolon.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            //
            // radioButtonPipe
            //
            radioButtonPipe.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonPipe.AutoSize = true;
            radioButtonPipe.Location = new System.Drawing.Point(231, 26);
            radioButtonPipe.Name = "radioButtonPipe";
            radioButtonPipe.Size = new System.Drawing.Size(222, 17);
            radioButtonPipe.TabIndex = 7;
            radioButtonPipe.Text = "Pipe (\"|\")";
            radioButtonPipe.UseVisualStyleBackColor = true;
            radioButtonPipe.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            //
            // radioButtonColon
            //
            radioButtonColon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonColon.AutoSize = true;
            radioButtonColon.Location = new System.Drawing.Point(3, 51);
            radioButtonColon.Name = "radioButtonColon";
            radioButtonColon.Size = new System.Drawing.Size(222, 17);
            radioButtonColon.TabIndex = 5;
            radioButtonColon.Text = "Colon";
            radioButtonColon.UseVisualStyleBackColor = true;
            radioButtonColon.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            //
            // radioButtonTabulator
            //
            radioButtonTabulator.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonTabulator.AutoSize = true;
            radioButtonTabulator.Location = new System.Drawing.Point(231, 3);
            radioButtonTabulator.Name = "radioButtonTabulator";
            radioButtonTabulator.Size = new System.Drawing.Size(222, 17);
            radioButtonTabulator.TabIndex = 6;
            radioButtonTabulator.Text = "Tabulator";
            radioButtonTabulator.UseVisualStyleBackColor = true;
            radioButtonTabulator.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            //
            // tableLayoutPanelOther
            //
            tableLayoutPanelOther.AutoSize = true;
            tableLayoutPanelOther.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOther.ColumnCount = 2;
            tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOther.Controls.Add(textBoxOther, 1, 0);
            tableLayoutPanelOther.Controls.Add(radioButtonOther, 0, 0);
            tableLayoutPanelOther.Dock = DockStyle.Fill;
            tableLayoutPanelOther.Location = new System.Drawing.Point(228, 46);
            tableLayoutPanelOther.Margin = new Padding(0);
            tableLayoutPanelOther.Name = "tableLayoutPanelOther";
            tableLayoutPanelOther.RowCount = 1;
            tableLayoutPanelOther.RowStyles.Add(new RowStyle());
            tableLayoutPanelOther.Size = new System.Drawing.Size(228, 28);
            tableLayoutPanelOther.TabIndex = 8;
            //
            // textBoxOther
            //
            textBoxOther.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxOther.Location = new System.Drawing.Point(64, 3);
            textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
            textBoxOther.Name = "textBoxOther";
            textBoxOther.Size = new System.Drawing.Size(161, 22);
            textBoxOther.TabIndex = 9;
            textBoxOther.TextChanged += new EventHandler(textBoxOther_TextChanged);
            textBoxOther.Click += new EventHandler(textBoxOther_Click);
            //
            // radioButtonOther
            //
            radioButtonOther.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            radioButtonOther.AutoSize = true;
            radioButtonOther.Location = new System.Drawing.Point(3, 5);
            radioButtonOther.Name = "radioButtonOther";
            radioButtonOther.Size = new System.Drawing.Size(55, 17);
            radioButtonOther.TabIndex = 8;
            radioButtonOther.Text = "Other";
            radioButtonOther.UseVisualStyleBackColor = true;
            radioButtonOther.CheckedChanged += new EventHandler(radioButtonOther_CheckedChanged);
            //
            // StatisticsCsvExport
            //
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(469, 313);
            Controls.Add(tableLayoutPanelDialog);
            Name = "StatisticsCsvExport";
            Text = "CSV export options";
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            tableLayoutPanelOkCancel.ResumeLayout(false);
            tableLayoutPanelOkCancel.PerformLayout();
            groupBoxOptions.ResumeLayout(false);
            groupBoxOptions.PerformLayout();
            tableLayoutPanelOptions.ResumeLayout(false);
            tableLayoutPanelOptions.PerformLayout();
            groupBoxDelimiter.ResumeLayout(false);
            groupBoxDelimiter.PerformLayout();
            tableLayoutPanelDelimiter.ResumeLayout(false);
            tableLayoutPanelDelimiter.PerformLayout();
            tableLayoutPanelOther.ResumeLayout(false);
            tableLayoutPanelOther.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
