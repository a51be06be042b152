/*
 * Shows a dialog that collects export options (character set, field delimiter, and whether every
 * field is quoted) and writes the key/value pairs of a string dictionary to a given stream as
 * delimited text. The constructor fills the character-set list and gathers the delimiter radio
 * buttons into one group. When OK is clicked, Encode turns the control states into an
 * EncodingOptions value and passes it, with the stream and data, to EncodeOperation. That
 * operation runs under a modal progress bar: it writes a header line and then one line per entry.
 * A failed write, or a progress dialog that does not end with OK, shows an error message instead
 * of calling Close.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

#pragma warning disable RECS0165 // Asynchronous methods should return a Task instead of void
#pragma warning disable RECS0122 // Member can be changed to 'static' because it doesn't access instance members
#pragma warning disable IDE0079 // Remove unnecessary suppression
#pragma warning disable IDE1006 // Naming Styles
namespace com.selraren.CallBrowser
	{
	public class PhoneBookCsvExportForm: SheetForm, ILocalizableComponent
		{
			#region Initializes
		/// <summary>
		/// The delimiter buttons sit in two different layout panels, so WinForms does not make them
		/// exclusive by container; radioButton_CheckedChanged keeps them exclusive using this list.
		/// </summary>
		private List<RadioButton> radioButtonGroup = new List<RadioButton>();
		/// <summary>
		/// The stream is handed to EncodeOperation, whose writer closes it after a successful
		/// export.
		/// </summary>
		private FileStream stream;
		/// <summary>
		/// Each key is written to the "number" column and each value to the "name" column.
		/// </summary>
		private DictionaryBindingList<string, string> dataSource;
		Localization.AutoUpdater localizationUpdater;
		private struct EncodingOptions
			{
			public Encoding encoding;
			public string delimiter;
			public bool hasFieldsEnclosedInQuotes;
			}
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
		/// Turns each dictionary entry into one line of text; Start is the only method that writes,
		/// and Result is valid once OnOperationEnd has been raised.
		/// </summary>
		private class EncodeOperation: BaseProgressiveOperation
			{
			private EncodingOptions options;
			private readonly DictionaryBindingList<string, string> dataSource;
			private readonly TextWriter writer;
			public EncodeOperation(Stream stream, DictionaryBindingList<string, string> dataSource, EncodingOptions options)
				{
				// Each entry counts as one step, so progress is measured in entries.
				this.totalSteps = dataSource.Count;
				this.options = options;
				this.dataSource = dataSource;
				this.writer = new StreamWriter(stream, options.encoding);
				this.MainTitle = Localization.SOf("Exporting phone book entries");
				}
			public bool Result { get; private set; }
			/// <summary>
			/// In quoted mode this only doubles the quote characters, because Start adds the
			/// surrounding quotes; for example, He said "hi" becomes He said ""hi"". A null value
			/// is returned as null, so it is written as nothing.
			/// </summary>
			private string EscapeField(string value)
				{
				if (value == null)
					return value;
				if (this.options.hasFieldsEnclosedInQuotes)
					return value.Replace("\"", "\"\"");
				// Unquoted, a field that holds a quote, a line break or the delimiter is quoted on its own.
				if (value.Contains("\"") || value.Contains("\n") || value.Contains("\r")
					|| (!string.IsNullOrEmpty(this.options.delimiter) && value.Contains(this.options.delimiter)))
					return "\"" + value.Replace("\"", "\"\"") + "\"";
				return value;
				}
			public override void Start()
				{
				// Result starts as true, and only the catch below sets it to false.
				this.Result = true;
				this.currentStep = 0;
				this.OnOperationStart(EventArgs.Empty);
				try
					{
					// The header is never quoted, even when quoted fields are chosen.
					this.writer.WriteLine("number" + this.options.delimiter + "name");
					foreach (var entry in this.dataSource)
						{
						// An abort ends the loop with the lines written so far; Result stays true.
						if (this.abort)
							break;
						this.currentStep++;
						if (this.options.hasFieldsEnclosedInQuotes)
							this.writer.Write("\"");
						this.writer.Write(this.EscapeField(entry.Key));
						if (this.options.hasFieldsEnclosedInQuotes)
							this.writer.Write("\"");
						this.writer.Write(this.options.delimiter);
						if (this.options.hasFieldsEnclosedInQuotes)
							this.writer.Write("\"");
						this.writer.Write(this.EscapeField(entry.Value));
						if (this.options.hasFieldsEnclosedInQuotes)
							this.writer.Write("\"");
						this.writer.WriteLine();
						// Progress is reported only on every 20th entry. With 45 entries, updates
						// are raised at 20 and 40 only.
						if (this.currentStep % 20 == 0)
							{
							this.SubTitle = Localization.SOf("exported records:") + " " + this.currentStep.ToString();
							this.OnOperationProgress(EventArgs.Empty);
							}
						}
					// Closing the writer flushes the buffered text and also closes the underlying
					// stream. An exception skips this step.
					this.writer.Close();
					}
				catch
					{
					this.Result = false;
					}
				// Raised on both success and failure, so the progress bar can finish either way.
				this.OnOperationEnd(EventArgs.Empty);
				}
			}
		#endregion
		private System.ComponentModel.IContainer components;
		private ThemedCheckBox checkBoxQuotedFields;
		private ThemedButton buttonOk;
		private ThemedButton buttonCancel;
		private ThemedGroupBox groupBoxOptions;
		private ThemedComboBox comboBoxEncoding;
		private System.Windows.Forms.Label labelChacterSet;
		private ThemedGroupBox groupBoxDelimiter;
		private System.Windows.Forms.TextBox textBoxOther;
		private ThemedRadioButton radioButtonOther;
		private ThemedRadioButton radioButtonPipe;
		private ThemedRadioButton radioButtonTabulator;
		private ThemedRadioButton radioButtonColon;
		private ThemedRadioButton radioButtonSemicolon;
		private ThemedRadioButton radioButtonComma;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDelimiter;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
		private ThemedPictureBox pictureBoxLine;
		#region Constructor
		/// <summary>
		/// The caller supplies an open stream and the data. Both are kept until OK is clicked, and
		/// nothing is written before then.
		/// </summary>
		public PhoneBookCsvExportForm(FileStream stream, DictionaryBindingList<string, string> dataSource)
			{
			this.stream = stream;
			this.dataSource = dataSource;
			this.InitializeComponent();
			this.localizationUpdater = new Localization.AutoUpdater(this);
			this.radioButtonGroup.AddRange(new RadioButton[]
				{
				this.radioButtonColon,
				this.radioButtonComma,
				this.radioButtonOther,
				this.radioButtonPipe,
				this.radioButtonSemicolon,
				this.radioButtonTabulator,
				});
			// The combo box is bound through the Value and Description properties, so
			// SelectedValue returns the Encoding itself.
			var items = new ArrayList
				{
				new EncodingItem(Encoding.ASCII, "ASCII"),
				new EncodingItem(Encoding.UTF7, "UTF-7"),
				new EncodingItem(Encoding.UTF8, "UTF-8"),
				new EncodingItem(Encoding.Unicode, "UTF-16"),
				new EncodingItem(Encoding.UTF32, "UTF-32"),
				};
			this.comboBoxEncoding.DataSource = items;
			this.comboBoxEncoding.ValueMember = "Value";
			this.comboBoxEncoding.DisplayMember = "Description";
			// Index 2 is the UTF-8 entry, which is the default.
			this.comboBoxEncoding.SelectedIndex = 2;
			}
		#endregion
		#region ILocalizableComponent
		/// <summary>
		/// interface method
		/// </summary>
		public void LocalizeComponent()
			{
			// Each caption is reassigned here through Localization.SOf, so a new captioned control
			// needs a line here as well.
			this.Text = Localization.SOf("CSV Export Options");
			this.groupBoxOptions.Text = Localization.SOf("Export options");
			this.groupBoxDelimiter.Text = Localization.SOf("Field delimiters");
			this.labelChacterSet.Text = Localization.SOf("Character set");
			this.checkBoxQuotedFields.Text = Localization.SOf("Quoted fields");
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
		#region Event Handlers
		#region Window Events
		private void buttonOk_Click(object sender, EventArgs e)
			{
			// On failure the message is shown and Close is not called.
			if (!this.Encode())
				{
				MessageSheet.Show(this, Localization.SOf("Could not write CSV file."));
				return;
				}
			this.Close();
			}
		private bool Encode()
			{
			bool result = true;
			// If no Encoding is selected, nothing is written and result stays true.
			if (this.comboBoxEncoding.SelectedValue is Encoding)
				{
				EncodingOptions options = new EncodingOptions();
				options.encoding = this.comboBoxEncoding.SelectedValue as Encoding;
				// The checks run in order and the last match wins. Text in the Other box overrides
				// any button; for example, Semicolon gives ";" and Other with "#" gives "#".
				if (this.radioButtonColon.Checked) options.delimiter = ":";
				if (this.radioButtonComma.Checked) options.delimiter = ",";
				if (this.radioButtonSemicolon.Checked) options.delimiter = ";";
				if (this.radioButtonPipe.Checked) options.delimiter = "|";
				if (this.radioButtonTabulator.Checked) options.delimiter = "\t";
				if (!String.IsNullOrEmpty(this.textBoxOther.Text))
					{
					options.delimiter = this.textBoxOther.Text;
					}
				// Other with an empty box leaves no delimiter: nothing is written, and the error is shown.
				if (String.IsNullOrEmpty(options.delimiter))
					{
					return false;
					}
				options.hasFieldsEnclosedInQuotes = this.checkBoxQuotedFields.Checked;
				EncodeOperation operation = new EncodeOperation(this.stream, this.dataSource, options);
				using (ModalProgressBar progress = new ModalProgressBar(operation))
					{
					// Success needs both: the progress dialog must end with OK and the operation
					// must report no write error.
					result = progress.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && operation.Result;
					}
				}
			return result;
			}
		#endregion
		#region UI Events
		private void textBoxOther_TextChanged(object sender, EventArgs e)
			{
			// Typing a delimiter selects Other, and through radioButton_CheckedChanged that clears
			// the other buttons. Clearing the box does not change the selection.
			if (!String.IsNullOrEmpty(this.textBoxOther.Text))
				{
				this.radioButtonOther.Checked = true;
				}
			}
		private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
			{
			// Clearing the box when Other loses its check keeps Encode from picking up stale text
			// over the newly chosen button.
			if (!this.radioButtonOther.Checked) this.textBoxOther.Text = "";
			this.radioButton_CheckedChanged(sender, e);
			}
		private void radioButton_CheckedChanged(object sender, EventArgs e)
			{
			// The handler only acts on the button that became checked. Unchecking the others
			// raises this handler again, but it does nothing for them.
			RadioButton radiobutton = (RadioButton)sender;
			if (radiobutton.Checked)
				{
				foreach (RadioButton other in this.radioButtonGroup)
					{
					if (other != radiobutton) other.Checked = false;
					}
				}
			}
		private void textBoxOther_Click(object sender, EventArgs e)
			{
			this.radioButtonOther.Checked = true;
			}
		#endregion
		#endregion
	#region Dispose
	/// <summary>
	/// Disposes the designer's component container, if one was created, and then the base form.
	/// </summary>
	protected override void Dispose(bool disposing)
		{
		if (disposing && (this.components != null))
			{
			this.components.Dispose();
			}
		base.Dispose(disposing);
		}
	#endregion
	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
			this.checkBoxQuotedFields = new ThemedCheckBox();
			this.buttonOk = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.groupBoxOptions = new ThemedGroupBox();
			this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxEncoding = new ThemedComboBox();
			this.labelChacterSet = new System.Windows.Forms.Label();
			this.groupBoxDelimiter = new ThemedGroupBox();
			this.tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
			this.radioButtonComma = new ThemedRadioButton();
			this.radioButtonSemicolon = new ThemedRadioButton();
			this.radioButtonPipe = new ThemedRadioButton();
			this.radioButtonColon = new ThemedRadioButton();
			this.radioButtonTabulator = new ThemedRadioButton();
			this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxOther = new System.Windows.Forms.TextBox();
			this.radioButtonOther = new ThemedRadioButton();
			this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxLine = new ThemedPictureBox();
			this.groupBoxOptions.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.groupBoxDelimiter.SuspendLayout();
			this.tableLayoutPanelDelimiter.SuspendLayout();
			this.tableLayoutPanelOther.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxQuotedFields
			// 
			this.checkBoxQuotedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxQuotedFields.AutoSize = true;
			this.checkBoxQuotedFields.Checked = true;
			this.checkBoxQuotedFields.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
			this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
			this.checkBoxQuotedFields.Size = new System.Drawing.Size(96, 17);
			this.checkBoxQuotedFields.TabIndex = 2;
			this.checkBoxQuotedFields.Text = "Quoted fields";
			this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(241, 12);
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
			this.buttonCancel.Location = new System.Drawing.Point(337, 12);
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
			this.groupBoxOptions.Location = new System.Drawing.Point(15, 15);
			this.groupBoxOptions.Margin = new System.Windows.Forms.Padding(15, 15, 15, 3);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(415, 71);
			this.groupBoxOptions.TabIndex = 6;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Export options";
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.AutoSize = true;
			this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOptions.ColumnCount = 2;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 1);
			this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
			this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 2;
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.Size = new System.Drawing.Size(409, 50);
			this.tableLayoutPanelOptions.TabIndex = 3;
			// 
			// comboBoxEncoding
			// 
			this.comboBoxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEncoding.FormattingEnabled = true;
			this.comboBoxEncoding.Location = new System.Drawing.Point(105, 3);
			this.comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
			this.comboBoxEncoding.Name = "comboBoxEncoding";
			this.comboBoxEncoding.Size = new System.Drawing.Size(301, 21);
			this.comboBoxEncoding.TabIndex = 1;
			// 
			// labelChacterSet
			// 
			this.labelChacterSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelChacterSet.AutoSize = true;
			this.labelChacterSet.Location = new System.Drawing.Point(3, 7);
			this.labelChacterSet.Name = "labelChacterSet";
			this.labelChacterSet.Size = new System.Drawing.Size(96, 13);
			this.labelChacterSet.TabIndex = 0;
			this.labelChacterSet.Text = "Character set";
			this.labelChacterSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxDelimiter
			// 
			this.groupBoxDelimiter.AutoSize = true;
			this.groupBoxDelimiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
			this.groupBoxDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxDelimiter.Location = new System.Drawing.Point(15, 92);
			this.groupBoxDelimiter.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
			this.groupBoxDelimiter.Name = "groupBoxDelimiter";
			this.groupBoxDelimiter.Size = new System.Drawing.Size(415, 95);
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
			this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(409, 74);
			this.tableLayoutPanelDelimiter.TabIndex = 10;
			// 
			// radioButtonComma
			// 
			this.radioButtonComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonComma.AutoSize = true;
			this.radioButtonComma.Checked = true;
			this.radioButtonComma.Location = new System.Drawing.Point(3, 3);
			this.radioButtonComma.Name = "radioButtonComma";
			this.radioButtonComma.Size = new System.Drawing.Size(198, 17);
			this.radioButtonComma.TabIndex = 3;
			this.radioButtonComma.TabStop = true;
			this.radioButtonComma.Text = "Comma";
			this.radioButtonComma.UseVisualStyleBackColor = true;
			this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonSemicolon
			// 
			this.radioButtonSemicolon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonSemicolon.AutoSize = true;
			this.radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
			this.radioButtonSemicolon.Name = "radioButtonSemicolon";
			this.radioButtonSemicolon.Size = new System.Drawing.Size(198, 17);
			this.radioButtonSemicolon.TabIndex = 4;
			this.radioButtonSemicolon.Text = "Semicolon";
			this.radioButtonSemicolon.UseVisualStyleBackColor = true;
			this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonPipe
			// 
			this.radioButtonPipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonPipe.AutoSize = true;
			this.radioButtonPipe.Location = new System.Drawing.Point(207, 26);
			this.radioButtonPipe.Name = "radioButtonPipe";
			this.radioButtonPipe.Size = new System.Drawing.Size(199, 17);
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
			this.radioButtonColon.Size = new System.Drawing.Size(198, 17);
			this.radioButtonColon.TabIndex = 5;
			this.radioButtonColon.Text = "Colon";
			this.radioButtonColon.UseVisualStyleBackColor = true;
			this.radioButtonColon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonTabulator
			// 
			this.radioButtonTabulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonTabulator.AutoSize = true;
			this.radioButtonTabulator.Location = new System.Drawing.Point(207, 3);
			this.radioButtonTabulator.Name = "radioButtonTabulator";
			this.radioButtonTabulator.Size = new System.Drawing.Size(199, 17);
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
			this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 0);
			this.tableLayoutPanelOther.Controls.Add(this.radioButtonOther, 0, 0);
			this.tableLayoutPanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOther.Location = new System.Drawing.Point(204, 46);
			this.tableLayoutPanelOther.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
			this.tableLayoutPanelOther.RowCount = 1;
			this.tableLayoutPanelOther.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOther.Size = new System.Drawing.Size(205, 28);
			this.tableLayoutPanelOther.TabIndex = 8;
			// 
			// textBoxOther
			// 
			this.textBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxOther.Location = new System.Drawing.Point(64, 3);
			this.textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
			this.textBoxOther.Name = "textBoxOther";
			this.textBoxOther.Size = new System.Drawing.Size(138, 22);
			this.textBoxOther.TabIndex = 9;
			this.textBoxOther.Click += new System.EventHandler(this.textBoxOther_Click);
			this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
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
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDelimiter, 0, 1);
			this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.RowCount = 4;
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(440, 255);
			this.tableLayoutPanelDialog.TabIndex = 12;
			// 
			// tableLayoutPanelOkCancel
			// 
			this.tableLayoutPanelOkCancel.AutoSize = true;
			this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOkCancel.ColumnCount = 3;
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(3, 206);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(9);
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(439, 51);
			this.tableLayoutPanelOkCancel.TabIndex = 0;
			// 
			// pictureBoxLine
			// 
			this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxLine.Location = new System.Drawing.Point(0, 202);
			this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
			this.pictureBoxLine.Name = "pictureBoxLine";
			this.pictureBoxLine.Size = new System.Drawing.Size(445, 1);
			this.pictureBoxLine.TabIndex = 10;
			this.pictureBoxLine.TabStop = false;
			// 
			// PhoneBookCsvExportForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(440, 255);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.MinimumSize = new System.Drawing.Size(447, 208);
			this.Name = "PhoneBookCsvExportForm";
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
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	#endregion
	}
}
