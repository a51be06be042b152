/*
 * Lets the user pick the character set, field delimiter and row options for writing a statistics
 * table to CSV, then writes it to an already opened file stream behind a modal progress dialog.
 * The OK handler calls Encode, which gathers the controls into an EncodingOptions value and runs
 * an EncodeOperation on the form's stream, table and definition. On failure the form stays open,
 * shows an error and empties the stream so the user can retry. The table is read as a filter line
 * in its first row, then data rows, then numSummaryRows summary rows at its end. The six delimiter
 * radio buttons are kept mutually exclusive by hand, and text in the Other box overrides them.
 */
namespace com.selraren.CallBrowser {

    public class StatisticsCsvExportForm : SheetForm, ILocalizableComponent {

        /// <summary>
        /// The six delimiter buttons do not share one container (Other sits in its own panel), so
        /// WinForms would not uncheck the rest by itself; radioButton_CheckedChanged uses this list
        /// instead.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.RadioButton> radioButtonGroup = new System.Collections.Generic.List<System.Windows.Forms.RadioButton>();

        /// <summary>
        /// numSummaryRows is how many rows at the end of the table are summary rows; it is
        /// subtracted from the row count before data rows are written.
        /// </summary>
        public StatisticsCsvExportForm(System.IO.FileStream stream, StatisticsDefinition definition, System.Data.DataTable table, int numSummaryRows) {
            this.stream = stream;
            this.definition = definition;
            this.table = table;
            this.numSummaryRows = numSummaryRows;

            InitializeComponent();

            this.localizationUpdater = new Localization.AutoUpdater(this);


            this.radioButtonGroup.AddRange(new System.Windows.Forms.RadioButton[] { this.radioButtonColon, this.radioButtonComma, this.radioButtonOther, this.radioButtonPipe, this.radioButtonSemicolon, this.radioButtonTabulator });

            // Each item holds the Encoding as Value and the shown name as Description, bound
            // through ValueMember and DisplayMember below.
            System.Collections.ArrayList characterEncodings = new System.Collections.ArrayList {
                new EncodingItem(System.Text.Encoding.ASCII, "ASCII"),
                new EncodingItem(System.Text.Encoding.UTF7, "UTF-7"),
                new EncodingItem(System.Text.Encoding.UTF8, "UTF-8"),
                new EncodingItem(System.Text.Encoding.Unicode, "UTF-16"),
                new EncodingItem(System.Text.Encoding.UTF32, "UTF-32")
            };
            this.comboBoxEncoding.DataSource = characterEncodings;
            this.comboBoxEncoding.ValueMember = "Value";
            this.comboBoxEncoding.DisplayMember = "Description";
            // Index 3 is the fourth item, so UTF-16 is preselected.
            this.comboBoxEncoding.SelectedIndex = 3;
        }

        #region ILocalizableComponent members

        /// <summary>
        /// Replaces the English texts set in InitializeComponent with localized ones.
        /// </summary>
        public void LocalizeComponent() {
            this.Text = Localization.SOf("CSV Export Options");
            this.groupBoxOptions.Text = Localization.SOf("Export options");
            this.groupBoxDelimiter.Text = Localization.SOf("Field delimiters");
            this.labelChacterSet.Text = Localization.SOf("Character set");
            this.checkBoxQuotedFields.Text = Localization.SOf("Quoted fields");
            this.checkBoxExportFilterLine.Text = Localization.SOf("Export filter name line");
            this.checkBoxExportSummaryLines.Text = Localization.SOf("Export summary lines");
            this.checkBoxHideEmptyRows.Text = Localization.SOf("Hide empty rows");
            this.radioButtonColon.Text = Localization.SOf("Colon");
            this.radioButtonComma.Text = Localization.SOf("Comma");
            this.radioButtonSemicolon.Text = Localization.SOf("Semicolon");
            this.radioButtonTabulator.Text = Localization.SOf("Tabulator");
            this.radioButtonPipe.Text = Localization.SOf("Pipe ( | )");
            this.radioButtonOther.Text = Localization.SOf("Other");
            this.buttonOk.Text = Localization.SOf("OK");
            this.buttonCancel.Text = Localization.SOf("Cancel");
        }

        #endregion

        #region Events

        private void buttonOk_Click(object sender, System.EventArgs e) {
            if (!Encode()) {
                MessageSheet.Show(this, Localization.SOf("Could not write CSV file."));
                // The OK button carries DialogResult.OK, so the form would close after this
                // handler; setting None on failure keeps it open.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                // emptied, so that a retry does not append to the rows already written
                if (this.stream.CanSeek) {
                    this.stream.SetLength(0);
                }
            }
        }

        #endregion Events

        #region Methods

        /// <returns>True on success, otherwise false.</returns>
        private bool Encode() {
            bool returnValue = true;
            // With no Encoding selected, nothing is written and true is returned.
            if (comboBoxEncoding.SelectedValue is System.Text.Encoding encoding) {
                EncodingOptions options = new EncodingOptions() { encoding = comboBoxEncoding.SelectedValue as System.Text.Encoding };
                // Only one radio button is checked at a time, so at most one of these assignments
                // applies.
                if (this.radioButtonColon.Checked) {
                    options.delimiter = ":";
                }
                if (this.radioButtonComma.Checked) {
                    options.delimiter = ",";
                }
                if (this.radioButtonSemicolon.Checked) {
                    options.delimiter = ";";
                }
                if (this.radioButtonPipe.Checked) {
                    options.delimiter = "|";
                }
                if (this.radioButtonTabulator.Checked) {
                    options.delimiter = "\t";
                }
                // Text in the Other box wins over any radio button.
                // radioButtonOther_CheckedChanged clears the box when another button is chosen, so
                // text there means Other is selected.
                if (!string.IsNullOrEmpty(this.textBoxOther.Text)) {
                    options.delimiter = this.textBoxOther.Text;
                }
                // Other with an empty box leaves no delimiter: nothing is written, and the error is shown.
                if (string.IsNullOrEmpty(options.delimiter)) {
                    return false;
                }

                options.hasFieldsEnclosedInQuotes = this.checkBoxQuotedFields.Checked;
                options.exportFilterRow = checkBoxExportFilterLine.Checked;
                options.exportSummaryRows = checkBoxExportSummaryLines.Checked;
                options.summaryRows = this.numSummaryRows;
                options.hideEmptyRows = this.checkBoxHideEmptyRows.Checked;

                // The operation writes through its own StreamWriter on the form's stream.
                EncodeOperation encodeOperation = new EncodeOperation(this.stream, this.definition, this.table, options);
                using (ModalProgressBar progressBar = new ModalProgressBar(encodeOperation)) {
                    // Success needs both the progress dialog to return OK and the operation to
                    // report Result as true.
                    returnValue = progressBar.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && encodeOperation.Result;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Typing a delimiter selects Other.
        /// </summary>
        private void textBoxOther_TextChanged(object sender, System.EventArgs e) {
            if (!string.IsNullOrEmpty(this.textBoxOther.Text)) {
                this.radioButtonOther.Checked = true;
            }
        }

        /// <summary>
        /// Clearing the box when Other loses its check keeps stale text from overriding the chosen
        /// delimiter in Encode; the shared handler then unchecks the other buttons.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, System.EventArgs e) {
            if (!this.radioButtonOther.Checked) {
                this.textBoxOther.Text = "";
            }
            radioButton_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Checking one button unchecks every other in radioButtonGroup. Each uncheck raises this
        /// handler again, but source.Checked is then false, so the recursion stops there.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.RadioButton source = (System.Windows.Forms.RadioButton)sender;
            if (source.Checked) {
                foreach (System.Windows.Forms.RadioButton rb in this.radioButtonGroup) {
                    if (rb != source) {
                        rb.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clicking into the box selects Other even before anything is typed.
        /// </summary>
        private void textBoxOther_Click(object sender, System.EventArgs e) {
            this.radioButtonOther.Checked = true;
        }

        #endregion Methods
        #region Attributes

        /// <summary>
        /// Opened by the caller; the export writes to it, and on failure it is truncated to zero
        /// length for a retry.
        /// </summary>
        private System.IO.FileStream stream;

        private StatisticsDefinition definition;

        private System.Data.DataTable table;

        private int numSummaryRows = 0;

        #endregion Attributes

        /// <summary>
        /// Item of the encoding combo box.
        /// </summary>
        private class EncodingItem {
            public EncodingItem(System.Text.Encoding encoding, string description) {
                this.Value = encoding;
                this.Description = description;
            }

            public string Description { get; private set; }

            public System.Text.Encoding Value { get; private set; }
        }

        #region EncodeOperation,EncodingOptions

        /// <summary>
        /// Writes the table as CSV to the stream passed in. It reports progress through the base
        /// class's start, progress and end events, and stops the data rows early when abort is set.
        /// </summary>
        private class EncodeOperation : BaseProgressiveOperation {
            #region Constructor/destructor

            public EncodeOperation(System.IO.Stream stream, StatisticsDefinition definition, System.Data.DataTable table, EncodingOptions options) {
                this.totalSteps = table.Rows.Count;
                this.options = options;
                this.definition = definition;
                this.table = table;
                // The writer is closed at the end of Start, and StreamWriter.Close also closes the
                // underlying stream.
                this.writer = new System.IO.StreamWriter(stream, options.encoding);
                this.MainTitle = Localization.SOf("Exporting phone book entries");
            }

            #endregion Constructor/destructor

            #region Properties

            public bool Result { get; private set; }

            #endregion Properties

            #region BaseProgressiveOperation members

            /// <summary>
            /// Result starts as true and turns false only if an exception escapes the writing; an
            /// abort leaves it true.
            /// </summary>
            public override void Start() {
                this.Result = true;
                this.currentStep = 0;
                this.OnOperationStart(System.EventArgs.Empty);
                try {
                    ExportColumnHeaders();
                    // Example: 10 rows with 2 summary rows gives totalRows 8. Row 0 is the filter
                    // line, rows 1 to 7 are data rows, and rows 8 and 9 are the summary rows.
                    int totalRows = this.table.Rows.Count - this.options.summaryRows;
                    if (options.exportFilterRow) {
                        ExportRow(this.table.Rows[0]);
                    }
                    // Row 0 is never a data row: it is written only as the filter line, and the
                    // data loop starts at 1 either way.
                    int rowIndex = 1;
                    for (; rowIndex < totalRows; rowIndex++) {
                        if (this.abort) {
                            break;
                        }
                        this.currentStep++;
                        this.OnOperationProgress(System.EventArgs.Empty);
                        System.Data.DataRow row = this.table.Rows[rowIndex];
                        // With hideEmptyRows, rows whose cells after the first are all empty or
                        // zero are left out.
                        if (!this.options.hideEmptyRows || !IsEmptyRow(row)) {
                            ExportRow(row);
                        }
                    }

                    // Summary rows continue from where the data loop stopped and are never checked
                    // for emptiness; after an abort they are skipped.
                    if (options.exportSummaryRows && !this.abort) {
                        for (; rowIndex < totalRows + options.summaryRows; rowIndex++) {
                            System.Data.DataRow row = this.table.Rows[rowIndex];
                            ExportRow(row);
                        }
                    }
                    this.writer.Close();
                } catch {
                    // Any failure while writing marks the export as failed, and the writer is not
                    // closed, so the form can still truncate the open stream.
                    this.Result = false;
                }
                this.OnOperationEnd(System.EventArgs.Empty);
            }

            /// <summary>
            /// The header line starts with an empty field, then one field per definition column,
            /// each preceded by the delimiter. Example with columns A and B and ";": unquoted it is
            /// ;A;B, quoted it is "";"A";"B".
            /// </summary>
            private void ExportColumnHeaders() {
                if (options.hasFieldsEnclosedInQuotes) {
                    this.writer.Write("\"\"");
                }
                foreach (StatisticsDefinition.Column column in this.definition.Columns) {
                    this.writer.Write(this.options.delimiter);

                    if (options.hasFieldsEnclosedInQuotes) {
                        this.writer.Write("\"");
                    }
                    this.writer.Write(column.Name);
                    if (options.hasFieldsEnclosedInQuotes) {
                        this.writer.Write("\"");
                    }
                }
                this.writer.WriteLine();
            }

            /// <summary>
            /// A field is quoted when quoting is on, or when the value contains a quote or the
            /// delimiter, and inner quotes are doubled. Example with ";": a;"b" becomes "a;""b""".
            /// </summary>
            private void ExportRow(System.Data.DataRow row) {
                bool isFirst = true;
                foreach (object o in row.ItemArray) {
                    if (!isFirst) {
                        writer.Write(this.options.delimiter);
                    }
                    else {
                        isFirst = false;
                    }
                    string value = o.ToString();
                    bool quoteField = options.hasFieldsEnclosedInQuotes || value.Contains("\"")
                        || (!string.IsNullOrEmpty(options.delimiter) && value.Contains(options.delimiter));
                    if (quoteField) {
                        this.writer.Write("\"");
                        value = value.Replace("\"", "\"\"");
                    }
                    this.writer.Write(value);
                    if (quoteField) {
                        this.writer.Write("\"");
                    }
                }
                this.writer.WriteLine();
            }

            /// <summary>
            /// Null, an empty text or the text "0" counts as empty, so rows of zero counts vanish
            /// with hideEmptyRows.
            /// </summary>
            private bool IsEmptyObject(object o) {
                bool isEmpty = false;
                if (o == null) {
                    isEmpty = true;
                }
                else {
                    string underlyingString = o.ToString();
                    if (string.IsNullOrEmpty(underlyingString)) {
                        isEmpty = true;
                    }
                    else if (underlyingString == "0") {
                        isEmpty = true;
                    }
                }
                return isEmpty;
            }

            /// <summary>
            /// The first cell is skipped, so a row with only a label in its first column and blanks
            /// or zeros elsewhere counts as empty.
            /// </summary>
            private bool IsEmptyRow(System.Data.DataRow row) {
                bool isEmpty = true;
                bool isFirst = true;
                foreach (object o in row.ItemArray) {
                    if (isFirst) {
                        isFirst = false;
                    }
                    else {
                        if (!IsEmptyObject(o)) {
                            isEmpty = false;
                            break;
                        }
                    }
                }
                return isEmpty;
            }

            #endregion BaseProgressiveOperation members

            #region Attributes

            /// <summary>
            /// A struct, so this is a copy of the options Encode built, fixed when the operation is
            /// created.
            /// </summary>
            private EncodingOptions options;

            private readonly System.IO.TextWriter writer;

            private readonly StatisticsDefinition definition;

            private readonly System.Data.DataTable table;

            #endregion Attributes
        }

        /// <summary>
        /// Built by Encode. summaryRows is subtracted from the row count whether or not summary
        /// rows are exported, so summary rows are never written as data rows.
        /// </summary>
        private struct EncodingOptions {
            public System.Text.Encoding encoding;
            public string delimiter;
            public bool hasFieldsEnclosedInQuotes;
            public int summaryRows;
            public bool exportFilterRow;
            public bool exportSummaryRows;
            public bool hideEmptyRows;
        }

        #endregion EncodeOperation,EncodingOptions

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

        private Localization.AutoUpdater localizationUpdater;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            this.labelChacterSet = new System.Windows.Forms.Label();

            this.tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxOther = new System.Windows.Forms.TextBox();

            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();

            this.groupBoxOptions = new ThemedGroupBox();
            this.checkBoxQuotedFields = new ThemedCheckBox();
            this.comboBoxEncoding = new ThemedComboBox();
            this.checkBoxExportSummaryLines = new ThemedCheckBox();
            this.checkBoxHideEmptyRows = new ThemedCheckBox();
            this.checkBoxExportFilterLine = new ThemedCheckBox();

            this.groupBoxDelimiter = new ThemedGroupBox();
            this.radioButtonComma = new ThemedRadioButton();
            this.radioButtonSemicolon = new ThemedRadioButton();
            this.radioButtonPipe = new ThemedRadioButton();
            this.radioButtonColon = new ThemedRadioButton();
            this.radioButtonTabulator = new ThemedRadioButton();
            this.radioButtonOther = new ThemedRadioButton();

            tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.tableLayoutPanelOptions.SuspendLayout();
            this.groupBoxDelimiter.SuspendLayout();
            this.tableLayoutPanelDelimiter.SuspendLayout();
            this.tableLayoutPanelOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            tableLayoutPanelDialog.AutoSize = true;
            tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 0);
            tableLayoutPanelDialog.Controls.Add(this.groupBoxDelimiter, 0, 1);
            tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            tableLayoutPanelDialog.RowCount = 3;
            tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDialog.Size = new System.Drawing.Size(469, 313);
            tableLayoutPanelDialog.TabIndex = 13;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 259);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(462, 45);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(273, 15);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(369, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.AutoSize = true;
            this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptions.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(462, 140);
            this.groupBoxOptions.TabIndex = 6;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Export options";
            // 
            // tableLayoutPanelOptions
            // 
            this.tableLayoutPanelOptions.AutoSize = true;
            this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOptions.ColumnCount = 2;
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxExportSummaryLines, 0, 3);
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHideEmptyRows, 0, 4);
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxExportFilterLine, 0, 2);
            this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            this.tableLayoutPanelOptions.RowCount = 5;
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.Size = new System.Drawing.Size(456, 119);
            this.tableLayoutPanelOptions.TabIndex = 3;
            // 
            // checkBoxQuotedFields
            // 
            this.checkBoxQuotedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxQuotedFields.AutoSize = true;
            this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
            this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
            this.checkBoxQuotedFields.Size = new System.Drawing.Size(134, 17);
            this.checkBoxQuotedFields.TabIndex = 2;
            this.checkBoxQuotedFields.Text = "Quoted fields";
            this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
            // 
            // comboBoxEncoding
            // 
            this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Location = new System.Drawing.Point(143, 3);
            this.comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.Size = new System.Drawing.Size(310, 21);
            this.comboBoxEncoding.TabIndex = 1;
            // 
            // labelChacterSet
            // 
            this.labelChacterSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChacterSet.AutoSize = true;
            this.labelChacterSet.Location = new System.Drawing.Point(3, 7);
            this.labelChacterSet.Name = "labelChacterSet";
            this.labelChacterSet.Size = new System.Drawing.Size(134, 13);
            this.labelChacterSet.TabIndex = 0;
            this.labelChacterSet.Text = "Character set";
            this.labelChacterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxExportSummaryLines
            // 
            this.checkBoxExportSummaryLines.AutoSize = true;
            this.checkBoxExportSummaryLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxExportSummaryLines.Location = new System.Drawing.Point(3, 76);
            this.checkBoxExportSummaryLines.Name = "checkBoxExportSummaryLines";
            this.checkBoxExportSummaryLines.Size = new System.Drawing.Size(134, 17);
            this.checkBoxExportSummaryLines.TabIndex = 3;
            this.checkBoxExportSummaryLines.Text = "Export summary lines";
            this.checkBoxExportSummaryLines.UseVisualStyleBackColor = true;
            // 
            // checkBoxHideEmptyRows
            // 
            this.checkBoxHideEmptyRows.AutoSize = true;
            this.checkBoxHideEmptyRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxHideEmptyRows.Location = new System.Drawing.Point(3, 99);
            this.checkBoxHideEmptyRows.Name = "checkBoxHideEmptyRows";
            this.checkBoxHideEmptyRows.Size = new System.Drawing.Size(134, 17);
            this.checkBoxHideEmptyRows.TabIndex = 4;
            this.checkBoxHideEmptyRows.Text = "Hide empty rows";
            this.checkBoxHideEmptyRows.UseVisualStyleBackColor = true;
            // 
            // checkBoxExportFilterLine
            // 
            this.checkBoxExportFilterLine.AutoSize = true;
            this.checkBoxExportFilterLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxExportFilterLine.Location = new System.Drawing.Point(3, 53);
            this.checkBoxExportFilterLine.Name = "checkBoxExportFilterLine";
            this.checkBoxExportFilterLine.Size = new System.Drawing.Size(134, 17);
            this.checkBoxExportFilterLine.TabIndex = 5;
            this.checkBoxExportFilterLine.Text = "Export filter line";
            this.checkBoxExportFilterLine.UseVisualStyleBackColor = true;
            // 
            // groupBoxDelimiter
            // 
            this.groupBoxDelimiter.AutoSize = true;
            this.groupBoxDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
            this.groupBoxDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDelimiter.Location = new System.Drawing.Point(12, 158);
            this.groupBoxDelimiter.Name = "groupBoxDelimiter";
            this.groupBoxDelimiter.Size = new System.Drawing.Size(462, 95);
            this.groupBoxDelimiter.TabIndex = 7;
            this.groupBoxDelimiter.TabStop = false;
            this.groupBoxDelimiter.Text = "Field delimiters";
            // 
            // tableLayoutPanelDelimiter
            // 
            this.tableLayoutPanelDelimiter.AutoSize = true;
            this.tableLayoutPanelDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDelimiter.ColumnCount = 2;
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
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
            this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(456, 74);
            this.tableLayoutPanelDelimiter.TabIndex = 10;
            // 
            // radioButtonComma
            // 
            this.radioButtonComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonComma.AutoSize = true;
            this.radioButtonComma.Location = new System.Drawing.Point(3, 3);
            this.radioButtonComma.Name = "radioButtonComma";
            this.radioButtonComma.Size = new System.Drawing.Size(222, 17);
            this.radioButtonComma.TabIndex = 3;
            this.radioButtonComma.Text = "Comma";
            this.radioButtonComma.UseVisualStyleBackColor = true;
            this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonSemicolon
            // 
            this.radioButtonSemicolon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonSemicolon.AutoSize = true;
            this.radioButtonSemicolon.Checked = true;
            this.radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
            this.radioButtonSemicolon.Name = "radioButtonSemicolon";
            this.radioButtonSemicolon.Size = new System.Drawing.Size(222, 17);
            this.radioButtonSemicolon.TabIndex = 4;
            this.radioButtonSemicolon.TabStop = true;
            this.radioButtonSemicolon.Text = "Semicolon";
            this.radioButtonSemicolon.UseVisualStyleBackColor = true;
            this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonPipe
            // 
            this.radioButtonPipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonPipe.AutoSize = true;
            this.radioButtonPipe.Location = new System.Drawing.Point(231, 26);
            this.radioButtonPipe.Name = "radioButtonPipe";
            this.radioButtonPipe.Size = new System.Drawing.Size(222, 17);
            this.radioButtonPipe.TabIndex = 7;
            this.radioButtonPipe.Text = "Pipe (\"|\")";
            this.radioButtonPipe.UseVisualStyleBackColor = true;
            this.radioButtonPipe.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonColon
            // 
            this.radioButtonColon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonColon.AutoSize = true;
            this.radioButtonColon.Location = new System.Drawing.Point(3, 51);
            this.radioButtonColon.Name = "radioButtonColon";
            this.radioButtonColon.Size = new System.Drawing.Size(222, 17);
            this.radioButtonColon.TabIndex = 5;
            this.radioButtonColon.Text = "Colon";
            this.radioButtonColon.UseVisualStyleBackColor = true;
            this.radioButtonColon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonTabulator
            // 
            this.radioButtonTabulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonTabulator.AutoSize = true;
            this.radioButtonTabulator.Location = new System.Drawing.Point(231, 3);
            this.radioButtonTabulator.Name = "radioButtonTabulator";
            this.radioButtonTabulator.Size = new System.Drawing.Size(222, 17);
            this.radioButtonTabulator.TabIndex = 6;
            this.radioButtonTabulator.Text = "Tabulator";
            this.radioButtonTabulator.UseVisualStyleBackColor = true;
            this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tableLayoutPanelOther
            // 
            this.tableLayoutPanelOther.AutoSize = true;
            this.tableLayoutPanelOther.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOther.ColumnCount = 2;
            this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 0);
            this.tableLayoutPanelOther.Controls.Add(this.radioButtonOther, 0, 0);
            this.tableLayoutPanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOther.Location = new System.Drawing.Point(228, 46);
            this.tableLayoutPanelOther.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
            this.tableLayoutPanelOther.RowCount = 1;
            this.tableLayoutPanelOther.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOther.Size = new System.Drawing.Size(228, 28);
            this.tableLayoutPanelOther.TabIndex = 8;
            // 
            // textBoxOther
            // 
            this.textBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOther.Location = new System.Drawing.Point(64, 3);
            this.textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
            this.textBoxOther.Name = "textBoxOther";
            this.textBoxOther.Size = new System.Drawing.Size(161, 22);
            this.textBoxOther.TabIndex = 9;
            this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
            this.textBoxOther.Click += new System.EventHandler(this.textBoxOther_Click);
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(3, 5);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(55, 17);
            this.radioButtonOther.TabIndex = 8;
            this.radioButtonOther.Text = "Other";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            // 
            // StatisticsCsvExport
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(469, 313);
            this.Controls.Add(tableLayoutPanelDialog);
            this.Name = "StatisticsCsvExport";
            this.Text = "CSV export options";
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDelimiter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private ThemedGroupBox groupBoxOptions;
        private ThemedCheckBox checkBoxQuotedFields;
        private ThemedComboBox comboBoxEncoding;
        private System.Windows.Forms.Label labelChacterSet;
        private ThemedGroupBox groupBoxDelimiter;
        private ThemedRadioButton radioButtonComma;
        private ThemedRadioButton radioButtonSemicolon;
        private ThemedRadioButton radioButtonPipe;
        private ThemedRadioButton radioButtonColon;
        private ThemedRadioButton radioButtonTabulator;
        /// <summary>
        /// Free-text delimiter; any non-empty text here is used as the delimiter as typed, even if
        /// it is several characters long.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxOther;
        private ThemedRadioButton radioButtonOther;
        private ThemedCheckBox checkBoxExportSummaryLines;
        private ThemedCheckBox checkBoxHideEmptyRows;
        private ThemedCheckBox checkBoxExportFilterLine;
    }
}
