/*
 * Shows a dialog that collects CSV export settings and writes the phone book's key/value pairs to
 * a file stream supplied by the caller. The constructor fills the character-set list and a
 * radio-button list that the handlers manage by hand. OK calls encode, which packs the checked
 * delimiter, the chosen encoding and the quote setting into an EncodingOptions value. encode then
 * runs an EncodeOperation inside a ModalProgressBar and reads the operation's Result once the
 * progress dialog returns OK. The Other text box and the radio-button handlers keep each other in
 * step, so typed text only survives while Other is checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using C4F.DevKit.PreEchoAdmin.Localization;
using L=com.evvaVex.preEcho.Localization.Localization;
using System.IO;

namespace com.selraren
{
	/// <summary>
	/// Dialog to export phone book.
	/// </summary>
	public partial class PhoneBookCsvExport : 
        SheetForm, 
        ILocalizableComponent
    {
        /// <summary>
        /// The writer that EncodeOperation builds wraps this stream, and closing that writer after
        /// a successful export also closes the stream.
        /// </summary>
        private FileStream stream;
        /// <summary>
        /// Each pair's Key is written to the number column and its Value to the name column.
        /// </summary>
        private DictionaryBindingList<string, string> dataSource;

        private L.AutoUpdater localizationUpdater;

		public PhoneBookCsvExport(
            FileStream stream,
            DictionaryBindingList<string, string> dataSource
        )
		{
            this.stream = stream;
            this.dataSource = dataSource;

			InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);

            // Other sits in its own nested table panel, and WinForms groups radio buttons per
            // container, so it would not be exclusive with the rest. This list lets
            // radioButton_CheckedChanged uncheck the others by hand. The field initializer runs
            // before this constructor body, so the list already exists here.
            radioButtonGroup.AddRange(new RadioButton[] {
                radioButtonColon,
                radioButtonComma,
                radioButtonOther,
                radioButtonPipe,
                radioButtonSemicolon,
                radioButtonTabulator
            });

            ArrayList encodings = new ArrayList();
            encodings.Add(new EncodingItem(Encoding.ASCII, "ASCII"));
            encodings.Add(new EncodingItem(Encoding.UTF7, "UTF-7"));
            encodings.Add(new EncodingItem(Encoding.UTF8, "UTF-8"));
            encodings.Add(new EncodingItem(Encoding.Unicode, "UTF-16"));
            encodings.Add(new EncodingItem(Encoding.UTF32, "UTF-32"));
            // Value and Description bind to the EncodingItem properties of the same names. Index 2
            // makes UTF-8 the default.
            comboBoxEncoding.DataSource = encodings;
            comboBoxEncoding.ValueMember = "Value";
            comboBoxEncoding.DisplayMember = "Description";
            comboBoxEncoding.SelectedIndex = 2;
		}

        public void LocalizeComponent()
        {
            this.Text = L.sOf("CSV Export Options");
            this.groupBoxOptions.Text = L.sOf("Export options");
            this.groupBoxDelimiter.Text = L.sOf("Field delimiters");
            this.labelChacterSet.Text = L.sOf("Character set");
            this.checkBoxQuotedFields.Text = L.sOf("Quoted fields");
            this.radioButtonColon.Text = L.sOf("Colon");
            this.radioButtonComma.Text = L.sOf("Comma");
            this.radioButtonSemicolon.Text = L.sOf("Semicolon");
            this.radioButtonTabulator.Text = L.sOf("Tabulator");
            this.radioButtonPipe.Text = L.sOf("Pipe ( | )");
            this.radioButtonOther.Text = L.sOf("Other");
            this.buttonOk.Text = L.sOf("OK");
            this.buttonCancel.Text = L.sOf("Cancel");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // On failure the message is shown and Close is not called here.
            if (!encode())
            {
                MessageSheet.Show(this, L.sOf("Could not write CSV file."));
                return;
            }
            Close();
        }

        /// <summary>
        /// Create a struct containing the encoding options 
        /// and call a modal progress bar object 
        /// to do the encoding.
        /// </summary>
        /// <returns>true = operation completed successfully</returns>
        private bool encode()
        {
            bool result = true;

            if (comboBoxEncoding.SelectedValue is Encoding)
            {
                EncodingOptions options = new EncodingOptions();
                options.encoding = comboBoxEncoding.SelectedValue as Encoding;

                // These checks run in order, and a later match overwrites an earlier one. The
                // Other text is checked last, so non-empty text wins. Unchecking Other clears that
                // text, so it can only be non-empty while Other is checked. Multi-character text
                // such as "||" is used as the delimiter unchanged.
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

                // The options struct is copied into the operation, so later changes to the dialog
                // do not affect it.
                EncodeOperation csvOperation 
                    = new EncodeOperation(stream, dataSource, options);
                using (ModalProgressBar progressBarDialog 
                    = new ModalProgressBar(csvOperation))
                {
                    // Cancelling the progress dialog, or any result other than OK, counts as
                    // failure. Otherwise the operation's own Result reports whether writing threw.
                    if (progressBarDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        result = false;
                    }
                    else
                    {
                        result = csvOperation.Result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clearing the text from radioButtonOther_CheckedChanged gives an empty string here, which
        /// leaves Other unchecked, so the two handlers do not loop.
        /// </summary>
        private void textBoxOther_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxOther.Text))
            {
                radioButtonOther.Checked = true;
            }
        }

        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            // Example: Other is checked with "#" typed and the user picks Pipe. Pipe's handler
            // unchecks Other, this clears "#", and then the shared handler runs.
            if (!this.radioButtonOther.Checked)
            {
                this.textBoxOther.Text = "";
            }
            radioButton_CheckedChanged(sender, e);
        }

        List<RadioButton> radioButtonGroup = new List<RadioButton>();
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only a button that has just become checked acts. Unchecking the others fires this
            // handler again with Checked false, which does nothing, so the calls do not recurse.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == true)
            {
                foreach (RadioButton otherRb in radioButtonGroup)
                {
                    if (otherRb != rb)
                    {
                        otherRb.Checked = false;
                    }
                }
            }
        }

        private void textBoxOther_Click(object sender, EventArgs e)
        {
            // Clicking the box selects Other even while it is empty. If it stays empty, encode
            // finds no delimiter and fails.
            radioButtonOther.Checked = true;
        }

        /// <summary>
        /// Binding wrapper for the combo box: each item pairs an Encoding with the text shown for
        /// it.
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
                get
                {
                    return this.description;
                }
            }

            public Encoding Value
            {
                get
                {
                    return this.encoding;
                }
            }
        }

        /// <summary>
        /// Operation running in progress bar, writes the phone book entries
        /// to the stream.
        /// </summary>
        private class EncodeOperation : BaseProgressiveOperation
        {
            private EncodingOptions options;
            private DictionaryBindingList<string, string> dataSource;
            private bool result;
            private TextWriter writer;

            public EncodeOperation(Stream stream, DictionaryBindingList<string, string> dataSource, EncodingOptions options)
            {
                // The step count equals the row count. The writer is created here, before Start
                // runs, using the chosen encoding.
                this.totalSteps = dataSource.Count;
                this.options = options;
                this.dataSource = dataSource;

                writer = new StreamWriter(stream, options.encoding);

                MainTitle = L.sOf("Exporting phone book entries");
            }

            public bool Result
            {
                get { return result; }
            }

            /// <summary>
            /// Returns null unchanged. TextWriter.Write writes nothing for a null string, so the
            /// field comes out empty.
            /// </summary>
            private string escapeField(string value)
            {
                if (value == null)
                {
                    return value;
                }
                if (options.hasFieldsEnclosedInQuotes)
                {
                    // In quoted mode Start adds the surrounding quotes, so only embedded quotes
                    // are doubled. Example: He said "hi" becomes He said ""hi"" and is written as
                    // "He said ""hi""".
                    return value.Replace("\"", "\"\"");
                }
                // Unquoted mode quotes a field only when it holds a quote, a line break or the
                // delimiter. Example with ";": Smith; John becomes "Smith; John". The
                // empty-delimiter guard matters because Contains("") is true for every string.
                if (value.Contains("\"") || value.Contains("\n") || value.Contains("\r")
                    || (!string.IsNullOrEmpty(options.delimiter) && value.Contains(options.delimiter)))
                {
                    return "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                return value;
            }

            public override void Start()
            {
                result = true;
                currentStep = 0;
                OnOperationStart(EventArgs.Empty);

                try
                {
                    // The header is written without escaping or quotes, whatever the options.
                    writer.WriteLine("number" + options.delimiter + "name");
                    foreach (Pair<string, string> row in dataSource)
                    {
                        // On abort, the rows already written stay in the file, and the writer is
                        // still closed below.
                        if (abort)
                        {
                            break;
                        }

                        currentStep++;

                        if (options.hasFieldsEnclosedInQuotes)
                        {
                            writer.Write("\"");
                        }
                        writer.Write(escapeField(row.Key));
                        if (options.hasFieldsEnclosedInQuotes)
                        {
                            writer.Write("\"");
                        }
                        writer.Write(options.delimiter);
                        if (options.hasFieldsEnclosedInQuotes)
                        {
                            writer.Write("\"");
                        }
                        writer.Write(escapeField(row.Value));
                        if (options.hasFieldsEnclosedInQuotes)
                        {
                            writer.Write("\"");
                        }
                        writer.WriteLine();

                        // Progress is reported every 20 rows. Example: 45 rows report at 20 and
                        // 40, and the last 5 are not reported by this loop.
                        if (currentStep % 20 == 0)
                        {
                            SubTitle = L.sOf("exported records:")
                                         + " " + (currentStep).ToString();
                            OnOperationProgress(EventArgs.Empty);
                        }
                    }

                    // Closing flushes the buffered text and also closes the underlying stream. If
                    // an exception is thrown first, this line is skipped and Result becomes false.
                    writer.Close();
                }
                catch
                {
                    result = false;
                }

                OnOperationEnd(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Options for writing the output file.
        /// </summary>
        private struct EncodingOptions
        {
            public Encoding encoding;
            /// <summary>
            /// Left null if no delimiter was chosen. encode rejects that case before an operation
            /// is built.
            /// </summary>
            public string delimiter;
            public bool hasFieldsEnclosedInQuotes;
        }
	}
}
