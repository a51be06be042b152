/*
 * Shows a modal dialog that writes the rows of a ListGrid view as delimited text into a FileStream
 * the caller passes in. The user picks a character set, a delimiter (one of five fixed characters
 * or free text), quoting and the columns. OK runs Encode, which packs these into an
 * EncodingOptions value and hands it to an EncodeOperation driven by a ModalProgressBar. The
 * operation wraps the stream in a StreamWriter with the chosen encoding and lets
 * ListGrid.CsvExportTable write the table, with a callback that reports progress and passes back
 * the abort flag. A failed export keeps the dialog open and empties the stream when it can seek.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
	public class CsvExportForm : SheetForm, ILocalizableComponent
	{
		#region private data

		FileStream stream;
		/// <summary>
		/// Settings gathered by Encode and given by value to EncodeOperation; the columns array
		/// inside is still shared by reference.
		/// </summary>
		struct EncodingOptions
		{
			public Encoding encoding;
			public string delimiter;
			public bool hasFieldsEnclosedInQuotes;
			public ColumnDefinition.ColumnNames[] columns;
		};

		/// <summary>
		/// One row of the character set combo box; the constructor binds ValueMember and
		/// DisplayMember to the property names Value and Description, so renaming them breaks that
		/// binding.
		/// </summary>
		class EncodingItem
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
		/// Runs the export under the progress framework of BaseProgressiveOperation and records
		/// success in Result for Encode to read after the progress dialog closes.
		/// </summary>
		class EncodeOperation : BaseProgressiveOperation
		{
			private EncodingOptions options;
			private readonly TextWriter writer;
			private readonly ListGrid listGrid;

			public EncodeOperation(Stream stream, ListGrid listGrid, EncodingOptions options) : base()
			{
				// The view's row count is the total, so progress compares it with currentStep,
				// which ExportRowCallback raises once per call.
				this.totalSteps = listGrid.GetViewRowCount();
				this.options = options;
				this.listGrid = listGrid;
				this.writer = new StreamWriter(stream, options.encoding);
				MainTitle = Localization.SOf("Exporting phone book entries");
			}
			public bool Result { get; private set; }
			/// <summary>
			/// Passed to CsvExportTable as its callback; the subtitle and progress event fire only
			/// on every 20th call (20, 40, 60...), and the inherited abort flag is handed back to
			/// the export.
			/// </summary>
			bool ExportRowCallback(int rowId)
			{
				currentStep++;
				if ((currentStep % 20) == 0)
				{
					SubTitle = Localization.SOf("exported records:") + " " + currentStep.ToString();
					OnOperationProgress(EventArgs.Empty);
				}
				return abort;
			}
			public override void Start()
			{
				// Result is reset before the run; any exception from the export or from closing
				// the writer turns it false, so Encode sees a failure instead of an exception.
				Result = true;
				currentStep = 0;
				OnOperationStart(EventArgs.Empty);
				try
				{
					listGrid.CsvExportTable(
						writer,
						options.hasFieldsEnclosedInQuotes,
						options.delimiter,
						ExportRowCallback,
						options.columns
					);
					// Close flushes the buffered text and, as StreamWriter does by default, also
					// closes the underlying stream; after an exception the writer stays open,
					// which lets buttonOk_Click still truncate the stream.
					writer.Close();
				}
				catch
				{
					Result = false;
				}
				// Raised after both success and failure, so the progress side always sees the end
				// of the operation.
				OnOperationEnd(EventArgs.Empty);
			}
		}
		private ListGrid listGrid;
		private ColumnDefinition colDef;
		/// <summary>
		/// Columns to export, starting as colDef.ShowColumns in that order and replaced only when
		/// the column dialog ends with OK.
		/// </summary>
		private SelectColumnsForm.Column[] columns;
		/// <summary>
		/// All six delimiter buttons; radioButton_CheckedChanged uses it to keep exactly one
		/// checked, because Other sits in a different layout panel from the rest.
		/// </summary>
		private List<RadioButton> radioButtonGroup = new List<RadioButton>();
		private Localization.AutoUpdater localizationUpdater;
		#endregion
		#region construction and destruction

		public CsvExportForm(FileStream stream, ListGrid listGrid, ColumnDefinition colDef)
		{
			this.stream = stream;
			this.listGrid = listGrid;
			this.colDef = colDef;

			List<SelectColumnsForm.Column> tmp = new List<SelectColumnsForm.Column>();
			foreach (ColumnDefinition.ColumnNames shown in colDef.ShowColumns)
			{
				tmp.Add(new SelectColumnsForm.Column(shown, colDef.ColText(shown), colDef.ColCustomText(shown)));
			}
			columns = tmp.ToArray();

			InitializeComponent();

			localizationUpdater = new Localization.AutoUpdater(this);

			// group radio buttons together to ensure only 1 can be checked
			this.radioButtonGroup.AddRange(new RadioButton[]
			{
				this.radioButtonColon,
				this.radioButtonComma,
				this.radioButtonOther,
				this.radioButtonPipe,
				this.radioButtonSemicolon,
				this.radioButtonTabulator
			});

			// initialize data source for character set combo box
			ArrayList dataSource = new ArrayList()
			{
				new EncodingItem(Encoding.ASCII, "ASCII"),
				new EncodingItem(Encoding.UTF7, "UTF-7"),
				new EncodingItem(Encoding.UTF8, "UTF-8"),
				new EncodingItem(Encoding.Unicode, "UTF-16"),
				new EncodingItem(Encoding.UTF32, "UTF-32")
			};
			this.comboBoxEncoding.DataSource = dataSource;
			this.comboBoxEncoding.ValueMember = "Value";
			this.comboBoxEncoding.DisplayMember = "Description";
			// Index 3 is the fourth item of the list above, Encoding.Unicode shown as UTF-16.
			this.comboBoxEncoding.SelectedIndex = 3;
		}
		/// <summary>
		/// Replaces the fixed texts set in InitializeComponent with translated ones.
		/// </summary>
		public void LocalizeComponent()
		{
			this.Text = Localization.SOf("CSV Export Options");
			groupBoxOptions.Text = Localization.SOf("Export options");
			groupBoxDelimiter.Text = Localization.SOf("Field delimiters");
			labelChacterSet.Text = Localization.SOf("Character set");
			checkBoxQuotedFields.Text = Localization.SOf("Quoted fields");
			radioButtonColon.Text = Localization.SOf("Colon");
			radioButtonComma.Text = Localization.SOf("Comma");
			radioButtonSemicolon.Text = Localization.SOf("Semicolon");
			radioButtonTabulator.Text = Localization.SOf("Tabulator");
			radioButtonPipe.Text = Localization.SOf("Pipe ( | )");
			radioButtonOther.Text = Localization.SOf("Other");
			buttonOk.Text = Localization.SOf("OK");
			buttonCancel.Text = Localization.SOf("Cancel");
			buttonColumns.Text = Localization.SOf("Columns");
		}
		#endregion

		#region event functions

		void buttonOk_Click(object sender, EventArgs e)
		{
			// encode into file and close dialog
			if (!Encode())
			{
				MessageSheet.Show(this, Localization.SOf("Could not write CSV file."));
				// buttonOk carries DialogResult.OK, so the dialog would close after this handler;
				// resetting it to None keeps the dialog open after a failed write. The file is
				// emptied so that a retry does not append to the rows already written.
				this.DialogResult = DialogResult.None;
				if (stream.CanSeek)
				{
					stream.SetLength(0);
				}
			}
		}
		#endregion

		#region private functions
		/// <summary>
		/// Returns false only when no delimiter is chosen, the progress dialog did not end with OK or
		/// the export threw.
		/// </summary>
		bool Encode()
		{
			// If the combo box holds no Encoding, nothing is written and true is returned.
			bool result = true;
			if (comboBoxEncoding.SelectedValue is Encoding)
			{
				// choose delimiter
				EncodingOptions options = new EncodingOptions()
				{
					encoding = comboBoxEncoding.SelectedValue as Encoding
				};
				// The checks are not chained with else; only one button is checked at a time, and
				// the Other text, checked last, wins because it is non-empty only while Other is
				// selected.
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
				if (!String.IsNullOrEmpty(textBoxOther.Text))
				{
					options.delimiter = textBoxOther.Text;
				}
				// Other with an empty box leaves no delimiter: nothing is written, and the error is shown.
				if (String.IsNullOrEmpty(options.delimiter))
				{
					return false;
				}

				options.hasFieldsEnclosedInQuotes = checkBoxQuotedFields.Checked;

				// make column ID list
				List<ColumnDefinition.ColumnNames> columns = new List<ColumnDefinition.ColumnNames>();
				// IDs keep the order of this.columns, which sets the column order of the file.
				foreach (SelectColumnsForm.Column column in this.columns)
				{
					columns.Add(column.Id);
				}
				options.columns = columns.ToArray();

				// start CSV export
				EncodeOperation operation = new EncodeOperation(stream, listGrid, options);
				using (ModalProgressBar progressBar = new ModalProgressBar(operation))
				{
					// Success needs both an OK result from the progress dialog and a true Result
					// from the operation.
					result = (progressBar.ShowDialog(this) == DialogResult.OK) && operation.Result;
				}
			}
			return result;
		}
		/// <summary>
		/// Typing into the box selects Other, which unchecks the other buttons through
		/// radioButton_CheckedChanged.
		/// </summary>
		private void textBoxOther_TextChanged(object sender, EventArgs e)
		{
			// automatically select radio button if other delimiter should be used
			if (!String.IsNullOrEmpty(textBoxOther.Text))
			{
				this.radioButtonOther.Checked = true;
			}

		}

		/// <summary>
		/// Clearing the box here raises TextChanged with empty text, which does nothing, so the two
		/// handlers do not call each other back and forth.
		/// </summary>
		private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
		{
			// delete other delimiter if it is not selected
			if (!this.radioButtonOther.Checked)
			{
				this.textBoxOther.Text = "";
			}
			radioButton_CheckedChanged(sender, e);
		}
		/// <summary>
		/// Unchecking the other buttons raises their own CheckedChanged with Checked false, which
		/// returns at once here, while unchecking Other also clears its text box.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			// uncheck other radio buttons only if the new state of this radio button is checked
			if (radioButton.Checked)
			{
				foreach(RadioButton button in this.radioButtonGroup)
				{
					if (button != radioButton)
					{
						button.Checked = false;
					}
				}
			}
		}

		private void textBoxOther_Click(object sender, EventArgs e)
		{
			// automatically select radio button if other delimiter should be used
			this.radioButtonOther.Checked = true;
		}

		/// <summary>
		/// The current selection is passed in as the starting state; cancelling leaves this.columns
		/// as it was.
		/// </summary>
		private void buttonColumns_Click(object sender, EventArgs e)
		{
			using (SelectColumnsForm form = new SelectColumnsForm(colDef, columns, false))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					columns = form.Columns;
				}
			}
		}
		#endregion

		/// <summary>
		/// Disposes the components container created for the designer, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region initialize components
		// The following methods are required for the Windows Form Designer.

		/// <summary>
		/// One IContainer which manages all private objects of the class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		ThemedCheckBox checkBoxQuotedFields;
		ThemedButton buttonOk;
		ThemedButton buttonCancel;
		ThemedGroupBox groupBoxOptions;
		ThemedComboBox comboBoxEncoding;
		System.Windows.Forms.Label labelChacterSet;
		ThemedGroupBox groupBoxDelimiter;
		System.Windows.Forms.TextBox textBoxOther;
		ThemedRadioButton radioButtonOther;
		ThemedRadioButton radioButtonPipe;
		ThemedRadioButton radioButtonTabulator;
		ThemedRadioButton radioButtonColon;
		ThemedRadioButton radioButtonSemicolon;
		ThemedRadioButton radioButtonComma;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelDelimiter;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
		ThemedButton buttonColumns;
		ThemedPictureBox pictureBoxLine;
		/// <summary>
		/// Initialize private objects of this class and their properties.
		/// </summary>
		void InitializeComponent()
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
			this.pictureBoxLine = new ThemedPictureBox();
			this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
			this.buttonColumns = new ThemedButton();
			this.groupBoxOptions.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.groupBoxDelimiter.SuspendLayout();
			this.tableLayoutPanelDelimiter.SuspendLayout();
			this.tableLayoutPanelOther.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxQuotedFields
			// 
			this.checkBoxQuotedFields.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.checkBoxQuotedFields.AutoSize = true;
			this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 30);
			this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
			this.checkBoxQuotedFields.Size = new System.Drawing.Size(96, 17);
			this.checkBoxQuotedFields.TabIndex = 2;
			this.checkBoxQuotedFields.Text = "Quoted fields";
			this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(227, 19);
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
			this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(323, 19);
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
			this.groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
			this.groupBoxOptions.Dock = DockStyle.Fill;
			this.groupBoxOptions.Location = new System.Drawing.Point(15, 15);
			this.groupBoxOptions.Margin = new Padding(15, 15, 15, 3);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(401, 71);
			this.groupBoxOptions.TabIndex = 6;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Export options";
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.AutoSize = true;
			this.tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOptions.ColumnCount = 2;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 1);
			this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
			this.tableLayoutPanelOptions.Dock = DockStyle.Fill;
			this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 2;
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOptions.Size = new System.Drawing.Size(395, 50);
			this.tableLayoutPanelOptions.TabIndex = 3;
			// 
			// comboBoxEncoding
			// 
			this.comboBoxEncoding.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.comboBoxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxEncoding.FormattingEnabled = true;
			this.comboBoxEncoding.Location = new System.Drawing.Point(105, 3);
			this.comboBoxEncoding.MinimumSize = new System.Drawing.Size(30, 0);
			this.comboBoxEncoding.Name = "comboBoxEncoding";
			this.comboBoxEncoding.Size = new System.Drawing.Size(287, 21);
			this.comboBoxEncoding.TabIndex = 1;
			// 
			// labelChacterSet
			// 
			this.labelChacterSet.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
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
			this.groupBoxDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxDelimiter.Controls.Add(this.tableLayoutPanelDelimiter);
			this.groupBoxDelimiter.Dock = DockStyle.Fill;
			this.groupBoxDelimiter.Location = new System.Drawing.Point(15, 92);
			this.groupBoxDelimiter.Margin = new Padding(15, 3, 15, 15);
			this.groupBoxDelimiter.Name = "groupBoxDelimiter";
			this.groupBoxDelimiter.Size = new System.Drawing.Size(401, 95);
			this.groupBoxDelimiter.TabIndex = 7;
			this.groupBoxDelimiter.TabStop = false;
			this.groupBoxDelimiter.Text = "Field delimiters";
			//
			// tableLayoutPanelDelimiter
			//
			this.tableLayoutPanelDelimiter.AutoSize = true;
			this.tableLayoutPanelDelimiter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDelimiter.ColumnCount = 2;
			this.tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelDelimiter.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonComma, 0, 0);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonSemicolon, 0, 1);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonPipe, 1, 1);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonColon, 0, 2);
			this.tableLayoutPanelDelimiter.Controls.Add(this.radioButtonTabulator, 1, 0);
			this.tableLayoutPanelDelimiter.Controls.Add(this.tableLayoutPanelOther, 1, 2);
			this.tableLayoutPanelDelimiter.Dock = DockStyle.Fill;
			this.tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 18);
			this.tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
			this.tableLayoutPanelDelimiter.RowCount = 3;
			this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDelimiter.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(395, 74);
			this.tableLayoutPanelDelimiter.TabIndex = 10;
			// 
			// radioButtonComma
			// 
			this.radioButtonComma.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.radioButtonComma.AutoSize = true;
			this.radioButtonComma.Location = new System.Drawing.Point(3, 3);
			this.radioButtonComma.Name = "radioButtonComma";
			this.radioButtonComma.Size = new System.Drawing.Size(191, 17);
			this.radioButtonComma.TabIndex = 3;
			this.radioButtonComma.Text = "Comma";
			this.radioButtonComma.UseVisualStyleBackColor = true;
			this.radioButtonComma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonSemicolon
			// 
			this.radioButtonSemicolon.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.radioButtonSemicolon.AutoSize = true;
			this.radioButtonSemicolon.Checked = true;
			this.radioButtonSemicolon.Location = new System.Drawing.Point(3, 26);
			this.radioButtonSemicolon.Name = "radioButtonSemicolon";
			this.radioButtonSemicolon.Size = new System.Drawing.Size(191, 17);
			this.radioButtonSemicolon.TabIndex = 4;
			this.radioButtonSemicolon.TabStop = true;
			this.radioButtonSemicolon.Text = "Semicolon";
			this.radioButtonSemicolon.UseVisualStyleBackColor = true;
			this.radioButtonSemicolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonPipe
			// 
			this.radioButtonPipe.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.radioButtonPipe.AutoSize = true;
			this.radioButtonPipe.Location = new System.Drawing.Point(200, 26);
			this.radioButtonPipe.Name = "radioButtonPipe";
			this.radioButtonPipe.Size = new System.Drawing.Size(192, 17);
			this.radioButtonPipe.TabIndex = 7;
			this.radioButtonPipe.Text = "Pipe (\"|\")";
			this.radioButtonPipe.UseVisualStyleBackColor = true;
			this.radioButtonPipe.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonColon
			// 
			this.radioButtonColon.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.radioButtonColon.AutoSize = true;
			this.radioButtonColon.Location = new System.Drawing.Point(3, 51);
			this.radioButtonColon.Name = "radioButtonColon";
			this.radioButtonColon.Size = new System.Drawing.Size(191, 17);
			this.radioButtonColon.TabIndex = 5;
			this.radioButtonColon.Text = "Colon";
			this.radioButtonColon.UseVisualStyleBackColor = true;
			this.radioButtonColon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonTabulator
			// 
			this.radioButtonTabulator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.radioButtonTabulator.AutoSize = true;
			this.radioButtonTabulator.Location = new System.Drawing.Point(200, 3);
			this.radioButtonTabulator.Name = "radioButtonTabulator";
			this.radioButtonTabulator.Size = new System.Drawing.Size(192, 17);
			this.radioButtonTabulator.TabIndex = 6;
			this.radioButtonTabulator.Text = "Tabulator";
			this.radioButtonTabulator.UseVisualStyleBackColor = true;
			this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// tableLayoutPanelOther
			//
			this.tableLayoutPanelOther.AutoSize = true;
			this.tableLayoutPanelOther.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOther.ColumnCount = 2;
			this.tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOther.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 1, 0);
			this.tableLayoutPanelOther.Controls.Add(this.radioButtonOther, 0, 0);
			this.tableLayoutPanelOther.Dock = DockStyle.Fill;
			this.tableLayoutPanelOther.Location = new System.Drawing.Point(197, 46);
			this.tableLayoutPanelOther.Margin = new Padding(0);
			this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
			this.tableLayoutPanelOther.RowCount = 1;
			this.tableLayoutPanelOther.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOther.Size = new System.Drawing.Size(198, 28);
			this.tableLayoutPanelOther.TabIndex = 8;
			// 
			// textBoxOther
			//
			this.textBoxOther.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.textBoxOther.Location = new System.Drawing.Point(64, 3);
			this.textBoxOther.MinimumSize = new System.Drawing.Size(10, 4);
			this.textBoxOther.Name = "textBoxOther";
			this.textBoxOther.Size = new System.Drawing.Size(131, 22);
			this.textBoxOther.TabIndex = 9;
			this.textBoxOther.Click += new System.EventHandler(this.textBoxOther_Click);
			this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
			// 
			// radioButtonOther
			// 
			this.radioButtonOther.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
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
			this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxDelimiter, 0, 1);
			this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.RowCount = 4;
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.Size = new System.Drawing.Size(431, 267);
			this.tableLayoutPanelDialog.TabIndex = 12;
			//
			// pictureBoxLine
			//
			this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBoxLine.Dock = DockStyle.Fill;
			this.pictureBoxLine.Location = new System.Drawing.Point(0, 202);
			this.pictureBoxLine.Margin = new Padding(0);
			this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
			this.pictureBoxLine.Name = "pictureBoxLine";
			this.pictureBoxLine.Size = new System.Drawing.Size(431, 1);
			this.pictureBoxLine.TabIndex = 9;
			this.pictureBoxLine.TabStop = false;
			// 
			// tableLayoutPanelOkCancel
			// 
			this.tableLayoutPanelOkCancel.AutoSize = true;
			this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelOkCancel.ColumnCount = 3;
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonColumns, 0, 0);
			this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
			this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(3, 206);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.Padding = new Padding(9);
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(425, 58);
			this.tableLayoutPanelOkCancel.TabIndex = 0;
			//
			// buttonColumns
			//
			this.buttonColumns.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.buttonColumns.AutoSize = true;
			this.buttonColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonColumns.Location = new System.Drawing.Point(12, 19);
			this.buttonColumns.MinimumSize = new System.Drawing.Size(90, 27);
			this.buttonColumns.Name = "buttonColumns";
			this.buttonColumns.Size = new System.Drawing.Size(90, 27);
			this.buttonColumns.TabIndex = 12;
			this.buttonColumns.Text = "Columns ...";
			this.buttonColumns.UseVisualStyleBackColor = true;
			this.buttonColumns.Click += new System.EventHandler(this.buttonColumns_Click);
			//
			// CsvExportForm
			//
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(431, 267);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Margin = new Padding(6, 8, 6, 8);
			this.MinimumSize = new System.Drawing.Size(447, 142);
			this.Name = "CsvExportForm";
			this.StartPosition = FormStartPosition.CenterParent;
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
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
