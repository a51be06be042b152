/*
 * A dialog that sets how a delimited text file is read (character set, delimiters, quoting, first
 * data row, number and name columns), previews the first rows, and on OK loads number/name pairs
 * into a caller-supplied binding list. Both paths go through parse, which takes a ParseOptions
 * snapshot from the controls and runs a ParseOperation subclass inside a ModalProgressBar. The
 * subclass wraps a TextFieldParser around the given stream. The preview reopens the file by name
 * after each change to a wired option, but only once the form has been shown, and fills
 * previewTable. The final import reads the stream passed to the constructor and adds to
 * dataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace com.selraren
{
  #region PhoneBookCsvImport

  public class PhoneBookCsvImport : SheetForm, ILocalizableComponent
  {
    #region PhoneBookCsvImport.EncodingItem

    /// <summary>
    /// Pairs an Encoding with its display text, so the combo box shows Description through
    /// DisplayMember and returns the Encoding itself as SelectedValue through ValueMember.
    /// </summary>
    private class EncodingItem
    {
      #region constructor
      public EncodingItem(Encoding encoding, string description)
      {
        this.encoding = encoding;
        this.description = description;
      }
      #endregion constructor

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

      #region private data
      private Encoding encoding;
      private string description;
      #endregion private data
    }

    #endregion PhoneBookCsvImport.EncodingItem

    #region PhoneBookCsvImport.ParseOptions

    /// <summary>
    /// A copy of the control settings taken when parsing starts; the column and header values are
    /// zero-based counts derived from the 1-based spinners.
    /// </summary>
    struct ParseOptions
    {
      public Encoding encoding;
      public string [] delimiters;
      public bool hasFieldsEnclosedInQuotes;
      /// <summary>
      /// Number of leading records to skip: "From row" 2 gives 1, and "From row" 1 gives 0.
      /// </summary>
      public int headerLines;
      public int numberColumn;
      public int nameColumn;
    }

    #endregion PhoneBookCsvImport.ParseOptions

    #region PhoneBookCsvImport.ParseOperation

    /// <summary>
    /// Sets up a delimited TextFieldParser over the stream from the options; subclasses implement
    /// Start and set result, which Result reports once Start has run.
    /// </summary>
    private abstract class ParseOperation : BaseProgressiveOperation
    {
      public ParseOperation(Stream stream, ParseOptions options)
      {
        totalSteps = 0;
        this.options = options;
        MainTitle = L.sOf("Importing phone book entries");
        // Byte-order-mark detection is off, so the encoding chosen in the combo box decides how
        // the bytes are decoded.
        parser = new TextFieldParser(stream, options.encoding, false);
        parser.TextFieldType = FieldType.Delimited;
        parser.Delimiters = options.delimiters;
        parser.HasFieldsEnclosedInQuotes = options.hasFieldsEnclosedInQuotes;
      }

      public bool Result
      {
        get
        {
          return result;
        }
      }

      protected ParseOptions options;
      protected TextFieldParser parser;
      protected bool result;
    }

    #endregion PhoneBookCsvImport.ParseOperation

    #region PhoneBookCsvImport.FinalParseOperation

    private class FinalParseOperation : ParseOperation
    {
      public FinalParseOperation(Stream stream, DictionaryBindingList<string, string> dataSource, ParseOptions options)
        : base(stream, options)
      {
        this.dataSource = dataSource;
      }

      /// <summary>
      /// Reads records until ReadFields returns null or the operation is aborted. It skips the
      /// first headerLines records and adds each remaining record that has non-empty number and
      /// name fields.
      /// </summary>
      public override void Start()
      {
        result = true;
        int count = 0;
        currentStep = 0;
        OnOperationStart(EventArgs.Empty);
        try
        {
          // Change notifications are off during the bulk add, so bound controls are not refreshed
          // once per entry; the finally block turns them back on and resets the bindings once,
          // even after an exception or an abort. Entries added before that point stay in the list.
          dataSource.RaiseListChangedEvents = false;

          int skipLines = options.headerLines;
          while (!abort)
          {
            string[] fields = parser.ReadFields();
            if (fields == null)
            {
              break;
            }
            if (skipLines > 0)
            {
              skipLines--;
              continue;
            }
            // A row with fewer fields than the chosen column is skipped, like a row with an empty
            // number or name.
            if (options.numberColumn < fields.Length && options.nameColumn < fields.Length
              && !String.IsNullOrEmpty(fields[options.numberColumn])
              && !String.IsNullOrEmpty(fields[options.nameColumn]))
            {
              // The number field is passed as the first argument and the name field as the second.
              dataSource.Add(fields[options.numberColumn], fields[options.nameColumn]);
              count++;
            }
            // Progress is reported when the running count is a multiple of 100, for example after
            // the 100th and 200th added entry. The check runs on every data record, so it also
            // fires while count is still 0.
            if (count % 100 == 0)
            {
              SubTitle = L.sOf("imported records:") + " " + count.ToString();
              OnOperationProgress(EventArgs.Empty);
            }
          }
        }
        catch
        {
          // Any exception from reading, such as a malformed line, ends the loop and makes Result
          // false.
          result = false;
        }
        finally
        {
          dataSource.RaiseListChangedEvents = true;
          dataSource.ResetBindings();
        }
        OnOperationEnd(EventArgs.Empty);
      }

      #region private data
      DictionaryBindingList<string, string> dataSource;
      #endregion private data
    }

    #endregion PhoneBookCsvImport.FinalParseOperation
    
    #region PhoneBookCsvImport.PreviewParseOperation

    private class PreviewParseOperation : ParseOperation
    {
      public PreviewParseOperation(Stream stream, DataTable dataSource, ParseOptions options) 
        : base(stream, options)
      {
        this.dataSource = dataSource;
      }

      /// <summary>
      /// Rebuilds previewTable from the start of the stream. Columns come from the first record,
      /// data rows begin after the header records, and reading stops once more than 10 rows have
      /// been kept.
      /// </summary>
      public override void Start()
      {
        result = true;
        int count = 0;
        currentStep = 0;
        OnOperationStart(EventArgs.Empty);
        try
        {
          dataSource.Clear();
          dataSource.Columns.Clear();

          int skipLines = options.headerLines;
          while (!abort)
          {
            string[] fields = parser.ReadFields();
            if (fields == null)
            {
              break;
            }
            // Columns are created from the first record read, before the header skip, so the
            // header line sets the width. For example, "Name,Number,Email" gives columns "1", "2"
            // and "3". A later record with more fields makes Rows.Add throw, which ends the
            // preview with result false.
            if (dataSource.Columns.Count == 0)
            {
              for (int i = 1; i <= fields.Length; i++)
              {
                dataSource.Columns.Add(i.ToString());
              }
            }
            if (skipLines > 0)
            {
              skipLines--;
              continue;
            }
            foreach (string field in fields)
            {
              if (!String.IsNullOrEmpty(field))
              {
                // The string array is passed as object[] through array covariance. A record with
                // fewer fields than columns leaves the remaining cells empty.
                dataSource.Rows.Add((object[])fields);
                count++;
                break;
              }
            }
            // Because the check follows the increment, the preview holds at most 11 rows.
            if (count > 10)
            {
              break;
            }
          }
        }
        catch
        {
          result = false;
        }
        OnOperationEnd(EventArgs.Empty);
        // After an abort or a failure the partly filled table is emptied, so the grid shows no
        // rows instead of a partial preview.
        if (abort || !result)
        {
          dataSource.Clear();
        }
      }

      #region private data
      DataTable dataSource;
      #endregion private data
    }

    #endregion PhoneBookCsvImport.PreviewParseOperation

    #region constructor
    /// <summary>
    /// The stream is kept for the final import. Its name is kept so each preview can open its own
    /// stream. Selecting index 2 makes UTF-8 the default. The change events this setup raises do no
    /// parsing, because formShown is still false.
    /// </summary>
    public PhoneBookCsvImport(FileStream stream, DictionaryBindingList<string, string> dataSource)
    {
      this.stream = stream;
      filename = stream.Name;
      this.dataSource = dataSource;
      previewTable = new DataTable();
      InitializeComponent();
      localizationUpdater = new L.AutoUpdater(this);
      ArrayList encodings = new ArrayList();
      encodings.Add(new EncodingItem(Encoding.ASCII, "ASCII"));
      encodings.Add(new EncodingItem(Encoding.UTF7, "UTF-7"));
      encodings.Add(new EncodingItem(Encoding.UTF8, "UTF-8"));
      encodings.Add(new EncodingItem(Encoding.Unicode, "UTF-16"));
      encodings.Add(new EncodingItem(Encoding.UTF32, "UTF-32"));
      comboBoxEncoding.DataSource = encodings;
      comboBoxEncoding.ValueMember = "Value";
      comboBoxEncoding.DisplayMember = "Description";
      comboBoxEncoding.SelectedIndex = 2;
    }
    #endregion constructor

    #region ILocalizableComponent Members

    public void LocalizeComponent()
    {
      Text = L.sOf("CSV Import Options");
      groupBoxOptions.Text = L.sOf("Import options");
      groupBoxDelimiter.Text = L.sOf("Field delimiters");
      groupBoxColumns.Text = L.sOf("Column selection");
      labelFromRow.Text = L.sOf("From row");
      labelChacterSet.Text = L.sOf("Character set");
      labelNumberColumn.Text = L.sOf("Number column");
      labelNameColumn.Text = L.sOf("Name column");
      labelOther.Text = L.sOf("Other");
      checkBoxQuotedFields.Text = L.sOf("Quoted fields");
      checkBoxColon.Text = L.sOf("Colon");
      checkBoxComma.Text = L.sOf("Comma");
      checkBoxSemicolon.Text = L.sOf("Semicolon");
      checkBoxTabulator.Text = L.sOf("Tabulator");
      checkBoxPipe.Text = L.sOf("Pipe ( | )");
      buttonOk.Text = L.sOf("OK");
      buttonCancel.Text = L.sOf("Cancel");
    }

    #endregion ILocalizableComponent Members

    /// <summary>
    /// Converts the 1-based spinner value to a field index: 1 gives 0. The spinner's minimum of 1
    /// keeps the index at 0 or above.
    /// </summary>
    private int NumberColumn
    {
      get
      {
        return (int)numericUpDownNumberColumn.Value - 1;
      }
    }

    private int NameColumn
    {
      get
      {
        return (int)numericUpDownNameColumn.Value - 1;
      }
    }

    #region Event Handlers

    #region PhoneBookCsvImport.buttonOk_Click

    /// <summary>
    /// Runs the final import on the constructor's stream and closes the form only when parse
    /// reports success.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
      if (!parse(stream, false))
      {
        MessageSheet.Show(this, L.sOf("Could not read CSV file."));
      }        
      else
      {
        Close();
      }
    }

    /// <summary>
    /// result starts as true, so when no Encoding is selected or no delimiter is chosen, nothing is
    /// parsed and true is returned.
    /// </summary>
    private bool parse(Stream stream, bool preview)
    {
      bool result = true;
      if (comboBoxEncoding.SelectedValue is Encoding)
      {
        ParseOptions options = new ParseOptions();
        options.encoding = comboBoxEncoding.SelectedValue as Encoding;
        List<string> delimiterList = new List<string>();
        if (checkBoxColon.Checked) 
        {
          delimiterList.Add(":");
        }
        if (checkBoxComma.Checked) 
        {
          delimiterList.Add(",");
        }
        if (checkBoxSemicolon.Checked) 
        {
          delimiterList.Add(";");
        }
        if (checkBoxPipe.Checked) 
        {
          delimiterList.Add("|");
        }
        if (checkBoxTabulator.Checked) 
        {
          delimiterList.Add("\t");
        }
        // The "Other" text is added as a single delimiter string, so a multi-character entry acts
        // as one multi-character delimiter.
        if (!String.IsNullOrEmpty(textBoxOther.Text)) 
        {
          delimiterList.Add(textBoxOther.Text);
        }
        options.delimiters = delimiterList.ToArray();
        options.hasFieldsEnclosedInQuotes = checkBoxQuotedFields.Checked;
        // The spinner shows the 1-based first data row, so one is subtracted to get the number of
        // records to skip.
        options.headerLines = (int)numericUpDownFromRow.Value - 1;
        options.numberColumn = NumberColumn;
        options.nameColumn = NameColumn;
        if (options.delimiters.Length > 0)
        {
          try
          {
            ParseOperation parseOperation;
            if (preview)
            {
              parseOperation = new PreviewParseOperation(stream, previewTable, options);
            }
            else
            {
              parseOperation = new FinalParseOperation(stream, dataSource, options);
            }
            // The progress dialog runs the operation. Any dialog result other than OK counts as
            // failure, whatever the operation's own Result is.
            using (ModalProgressBar pb = new ModalProgressBar(parseOperation))
            {
              if (pb.ShowDialog(this) != DialogResult.OK)
              {
                result = false;
              }
              else
              {
                result = parseOperation.Result;
              }
            }
          }
          catch
          {
            result = false;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// The grid is unbound while the table is cleared and its columns are rebuilt, then bound
    /// again. A fresh read-only stream starts each preview at the beginning of the file and leaves
    /// the import stream's position unchanged. The preview's result is ignored; a failed preview
    /// leaves an empty table.
    /// </summary>
    private void parseOptionChanged(object sender, EventArgs e)
    {
      if (formShown)
      {
        dataGridViewPreview.DataSource = null;
        using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
        {
          parse(stream, true);
        }
        dataGridViewPreview.DataSource = previewTable;
      }
    }

    /// <summary>
    /// Blocks previews until the form is first shown, because the designer values and the
    /// constructor's combo box setup raise the change events earlier.
    /// </summary>
    private bool formShown;

    /// <summary>
    /// Produces the first preview once the form is visible.
    /// </summary>
    private void PhoneBookCsvImport_Shown(object sender, EventArgs e)
    {
      if (!formShown)
      {
        formShown = true;
        parseOptionChanged(null, null);
      }
    }

    #endregion PhoneBookCsvImport.buttonOk_Click    

    #endregion Event Handlers

    #region Form Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) 
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Form Dispose

    #region PhoneBookCsvImport.InitializeComponent

    /// <summary>
    /// Designer defaults: quoted fields and comma are checked, "From row" is 2, the number column
    /// is 1 and the name column is 2. The option controls are wired to parseOptionChanged, but the
    /// two column spinners are not, so changing them does not refresh the preview.
    /// </summary>
    private void InitializeComponent()
    {
      this.checkBoxQuotedFields = new ThemedCheckBox();
      this.buttonOk = new ThemedButton();
      this.buttonCancel = new ThemedButton();
      this.groupBoxOptions = new ThemedGroupBox();
      this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
      this.numericUpDownFromRow = new System.Windows.Forms.NumericUpDown();
      this.comboBoxEncoding = new ThemedComboBox();
      this.labelFromRow = new System.Windows.Forms.Label();
      this.labelChacterSet = new System.Windows.Forms.Label();
      this.groupBoxDelimiter = new ThemedGroupBox();
      this.tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxComma = new ThemedCheckBox();
      this.checkBoxSemicolon = new ThemedCheckBox();
      this.checkBoxColon = new ThemedCheckBox();
      this.checkBoxPipe = new ThemedCheckBox();
      this.checkBoxTabulator = new ThemedCheckBox();
      this.tableLayoutPanelOther = new System.Windows.Forms.TableLayoutPanel();
      this.labelOther = new System.Windows.Forms.Label();
      this.textBoxOther = new System.Windows.Forms.TextBox();
      this.groupBoxColumns = new ThemedGroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.dataGridViewPreview = new ThemedDataGridView();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.numericUpDownNumberColumn = new System.Windows.Forms.NumericUpDown();
      this.labelNumberColumn = new System.Windows.Forms.Label();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.numericUpDownNameColumn = new System.Windows.Forms.NumericUpDown();
      this.labelNameColumn = new System.Windows.Forms.Label();
      this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxOptions.SuspendLayout();
      this.tableLayoutPanelOptions.SuspendLayout();
      this.numericUpDownFromRow.BeginInit();
      this.groupBoxDelimiter.SuspendLayout();
      this.tableLayoutPanelDelimiter.SuspendLayout();
      this.tableLayoutPanelOther.SuspendLayout();
      this.groupBoxColumns.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.dataGridViewPreview.BeginInit();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.numericUpDownNumberColumn.BeginInit();
      this.tableLayoutPanel4.SuspendLayout();
      this.numericUpDownNameColumn.BeginInit();
      this.tableLayoutPanelTop.SuspendLayout();
      this.tableLayoutPanelDialog.SuspendLayout();
      this.tableLayoutPanelOkCancel.SuspendLayout();
      this.SuspendLayout();
      // 
      // checkBoxQuotedFields
      // 
      this.checkBoxQuotedFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxQuotedFields.AutoSize = true;
      this.checkBoxQuotedFields.Checked = true;
      this.checkBoxQuotedFields.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxQuotedFields.Location = new System.Drawing.Point(3, 58);
      this.checkBoxQuotedFields.Name = "checkBoxQuotedFields";
      this.checkBoxQuotedFields.Size = new System.Drawing.Size(97, 17);
      this.checkBoxQuotedFields.TabIndex = 2;
      this.checkBoxQuotedFields.Text = "Quoted fields";
      this.checkBoxQuotedFields.UseVisualStyleBackColor = true;
      this.checkBoxQuotedFields.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // buttonOk
      // 
      this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonOk.AutoSize = true;
      this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.Location = new System.Drawing.Point(714, 25);
      this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(90, 27);
      this.buttonOk.TabIndex = 11;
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
      this.buttonCancel.Location = new System.Drawing.Point(812, 25);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(90, 27);
      this.buttonCancel.TabIndex = 12;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // groupBoxOptions
      // 
      this.groupBoxOptions.AutoSize = true;
      this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
      this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxOptions.Location = new System.Drawing.Point(3, 3);
      this.groupBoxOptions.Name = "groupBoxOptions";
      this.groupBoxOptions.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.groupBoxOptions.Size = new System.Drawing.Size(450, 103);
      this.groupBoxOptions.TabIndex = 6;
      this.groupBoxOptions.TabStop = false;
      this.groupBoxOptions.Text = "Import options";
      // 
      // tableLayoutPanelOptions
      // 
      this.tableLayoutPanelOptions.AutoSize = true;
      this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOptions.ColumnCount = 2;
      this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOptions.Controls.Add(this.checkBoxQuotedFields, 0, 2);
      this.tableLayoutPanelOptions.Controls.Add(this.numericUpDownFromRow, 1, 1);
      this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEncoding, 1, 0);
      this.tableLayoutPanelOptions.Controls.Add(this.labelFromRow, 0, 1);
      this.tableLayoutPanelOptions.Controls.Add(this.labelChacterSet, 0, 0);
      this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelOptions.Location = new System.Drawing.Point(4, 20);
      this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
      this.tableLayoutPanelOptions.RowCount = 3;
      this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOptions.Size = new System.Drawing.Size(442, 78);
      this.tableLayoutPanelOptions.TabIndex = 3;
      // 
      // numericUpDownFromRow
      // 
      this.numericUpDownFromRow.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericUpDownFromRow.Location = new System.Drawing.Point(106, 30);
      this.numericUpDownFromRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownFromRow.Name = "numericUpDownFromRow";
      this.numericUpDownFromRow.Size = new System.Drawing.Size(108, 22);
      this.numericUpDownFromRow.TabIndex = 1;
      this.numericUpDownFromRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numericUpDownFromRow.ValueChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // comboBoxEncoding
      // 
      this.comboBoxEncoding.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxEncoding.FormattingEnabled = true;
      this.comboBoxEncoding.Location = new System.Drawing.Point(106, 3);
      this.comboBoxEncoding.Name = "comboBoxEncoding";
      this.comboBoxEncoding.Size = new System.Drawing.Size(228, 21);
      this.comboBoxEncoding.TabIndex = 0;
      this.comboBoxEncoding.SelectedIndexChanged += new System.EventHandler(this.parseOptionChanged);
      //
      // labelFromRow 
      //
      this.labelFromRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelFromRow.AutoSize = true;
      this.labelFromRow.Location = new System.Drawing.Point(3, 34);
      this.labelFromRow.Name = "labelFromRow";
      this.labelFromRow.Size = new System.Drawing.Size(97, 13);
      this.labelFromRow.TabIndex = 1;
      this.labelFromRow.Text = "From row";
      this.labelFromRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelChacterSet
      // 
      this.labelChacterSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelChacterSet.AutoSize = true;
      this.labelChacterSet.Location = new System.Drawing.Point(3, 7);
      this.labelChacterSet.Name = "labelChacterSet";
      this.labelChacterSet.Size = new System.Drawing.Size(97, 13);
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
      this.groupBoxDelimiter.Location = new System.Drawing.Point(459, 3);
      this.groupBoxDelimiter.Name = "groupBoxDelimiter";
      this.groupBoxDelimiter.Size = new System.Drawing.Size(450, 103);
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
      this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxComma, 0, 0);
      this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxSemicolon, 0, 1);
      this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxColon, 0, 2);
      this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxPipe, 1, 1);
      this.tableLayoutPanelDelimiter.Controls.Add(this.checkBoxTabulator, 1, 0);
      this.tableLayoutPanelDelimiter.Controls.Add(this.tableLayoutPanelOther, 1, 2);
      this.tableLayoutPanelDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanelDelimiter.Name = "tableLayoutPanelDelimiter";
      this.tableLayoutPanelDelimiter.RowCount = 3;
      this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDelimiter.Size = new System.Drawing.Size(444, 82);
      this.tableLayoutPanelDelimiter.TabIndex = 9;
      //
      // checkBoxComma 
      //
      this.checkBoxComma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxComma.AutoSize = true;
      this.checkBoxComma.Checked = true;
      this.checkBoxComma.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxComma.Location = new System.Drawing.Point(3, 3);
      this.checkBoxComma.Name = "checkBoxComma";
      this.checkBoxComma.Size = new System.Drawing.Size(216, 17);
      this.checkBoxComma.TabIndex = 3;
      this.checkBoxComma.Text = "Comma";
      this.checkBoxComma.UseVisualStyleBackColor = true;
      this.checkBoxComma.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // checkBoxSemicolon
      // 
      this.checkBoxSemicolon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxSemicolon.AutoSize = true;
      this.checkBoxSemicolon.Location = new System.Drawing.Point(3, 26);
      this.checkBoxSemicolon.Name = "checkBoxSemicolon";
      this.checkBoxSemicolon.Size = new System.Drawing.Size(216, 17);
      this.checkBoxSemicolon.TabIndex = 4;
      this.checkBoxSemicolon.Text = "Semicolon";
      this.checkBoxSemicolon.UseVisualStyleBackColor = true;
      this.checkBoxSemicolon.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      //
      // checkBoxColon 
      //
      this.checkBoxColon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxColon.AutoSize = true;
      this.checkBoxColon.Location = new System.Drawing.Point(3, 55);
      this.checkBoxColon.Name = "checkBoxColon";
      this.checkBoxColon.Size = new System.Drawing.Size(216, 17);
      this.checkBoxColon.TabIndex = 5;
      this.checkBoxColon.Text = "Colon";
      this.checkBoxColon.UseVisualStyleBackColor = true;
      this.checkBoxColon.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // checkBoxPipe
      // 
      this.checkBoxPipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxPipe.AutoSize = true;
      this.checkBoxPipe.Location = new System.Drawing.Point(225, 26);
      this.checkBoxPipe.Name = "checkBoxPipe";
      this.checkBoxPipe.Size = new System.Drawing.Size(216, 17);
      this.checkBoxPipe.TabIndex = 7;
      this.checkBoxPipe.Text = "Pipe (\"|\")";
      this.checkBoxPipe.UseVisualStyleBackColor = true;
      this.checkBoxPipe.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // checkBoxTabulator
      // 
      this.checkBoxTabulator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBoxTabulator.AutoSize = true;
      this.checkBoxTabulator.Location = new System.Drawing.Point(225, 3);
      this.checkBoxTabulator.Name = "checkBoxTabulator";
      this.checkBoxTabulator.Size = new System.Drawing.Size(216, 17);
      this.checkBoxTabulator.TabIndex = 6;
      this.checkBoxTabulator.Text = "Tabulator";
      this.checkBoxTabulator.UseVisualStyleBackColor = true;
      this.checkBoxTabulator.CheckedChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // tableLayoutPanelOther
      // 
      this.tableLayoutPanelOther.AutoSize = true;
      this.tableLayoutPanelOther.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOther.ColumnCount = 2;
      this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
      this.tableLayoutPanelOther.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOther.Controls.Add(this.labelOther, 1, 0);
      this.tableLayoutPanelOther.Controls.Add(this.textBoxOther, 0, 0);
      this.tableLayoutPanelOther.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelOther.Location = new System.Drawing.Point(225, 49);
      this.tableLayoutPanelOther.Name = "tableLayoutPanelOther";
      this.tableLayoutPanelOther.RowCount = 1;
      this.tableLayoutPanelOther.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelOther.Size = new System.Drawing.Size(216, 30);
      this.tableLayoutPanelOther.TabIndex = 8;
      // 
      // labelOther
      // 
      this.labelOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelOther.AutoSize = true;
      this.labelOther.Location = new System.Drawing.Point(53, 8);
      this.labelOther.Name = "labelOther";
      this.labelOther.Size = new System.Drawing.Size(160, 13);
      this.labelOther.TabIndex = 6;
      this.labelOther.Text = "Other";
      // 
      // textBoxOther
      // 
      this.textBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxOther.Location = new System.Drawing.Point(3, 4);
      this.textBoxOther.Name = "textBoxOther";
      this.textBoxOther.Size = new System.Drawing.Size(44, 22);
      this.textBoxOther.TabIndex = 8;
      this.textBoxOther.TextChanged += new System.EventHandler(this.parseOptionChanged);
      // 
      // groupBoxColumns
      // 
      this.groupBoxColumns.AutoSize = true;
      this.groupBoxColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxColumns.Controls.Add(this.tableLayoutPanel1);
      this.groupBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxColumns.Location = new System.Drawing.Point(12, 121);
      this.groupBoxColumns.Name = "groupBoxColumns";
      this.groupBoxColumns.Size = new System.Drawing.Size(906, 375);
      this.groupBoxColumns.TabIndex = 8;
      this.groupBoxColumns.TabStop = false;
      this.groupBoxColumns.Text = "Column selection";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanel1.Controls.Add(this.dataGridViewPreview, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(900, 354);
      this.tableLayoutPanel1.TabIndex = 21;
      // 
      // dataGridViewPreview
      // 
      this.dataGridViewPreview.AllowUserToAddRows = false;
      this.dataGridViewPreview.AllowUserToDeleteRows = false;
      this.dataGridViewPreview.AllowUserToResizeRows = false;
      this.dataGridViewPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dataGridViewPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewPreview.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.dataGridViewPreview.EnableHeadersVisualStyles = false;
      this.dataGridViewPreview.Location = new System.Drawing.Point(3, 51);
      this.dataGridViewPreview.MinimumSize = new System.Drawing.Size(375, 154);
      this.dataGridViewPreview.MultiSelect = false;
      this.dataGridViewPreview.Name = "dataGridViewPreview";
      this.dataGridViewPreview.ReadOnly = true;
      this.dataGridViewPreview.RowHeadersVisible = false;
      this.dataGridViewPreview.RowTemplate.Height = 28;
      this.dataGridViewPreview.Size = new System.Drawing.Size(894, 300);
      this.dataGridViewPreview.TabIndex = 20;
      this.dataGridViewPreview.TabStop = false;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.AutoSize = true;
      this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel2.ColumnCount = 2;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 5);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(892, 38);
      this.tableLayoutPanel2.TabIndex = 21;
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.AutoSize = true;
      this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel3.Controls.Add(this.numericUpDownNumberColumn, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.labelNumberColumn, 0, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 5);
      this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(438, 28);
      this.tableLayoutPanel3.TabIndex = 0;
      // 
      // numericUpDownNumberColumn
      // 
      this.numericUpDownNumberColumn.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericUpDownNumberColumn.Location = new System.Drawing.Point(222, 3);
      this.numericUpDownNumberColumn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownNumberColumn.Name = "numericUpDownNumberColumn";
      this.numericUpDownNumberColumn.Size = new System.Drawing.Size(108, 22);
      this.numericUpDownNumberColumn.TabIndex = 9;
      this.numericUpDownNumberColumn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelNumberColumn
      // 
      this.labelNumberColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelNumberColumn.AutoSize = true;
      this.labelNumberColumn.Location = new System.Drawing.Point(3, 7);
      this.labelNumberColumn.Name = "labelNumberColumn";
      this.labelNumberColumn.Size = new System.Drawing.Size(213, 13);
      this.labelNumberColumn.TabIndex = 1;
      this.labelNumberColumn.Text = "Number column";
      this.labelNumberColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tableLayoutPanel4
      // 
      this.tableLayoutPanel4.AutoSize = true;
      this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel4.ColumnCount = 2;
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.Controls.Add(this.numericUpDownNameColumn, 1, 0);
      this.tableLayoutPanel4.Controls.Add(this.labelNameColumn, 0, 0);
      this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel4.Location = new System.Drawing.Point(450, 5);
      this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 1;
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(438, 28);
      this.tableLayoutPanel4.TabIndex = 1;
      // 
      // numericUpDownNameColumn
      // 
      this.numericUpDownNameColumn.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericUpDownNameColumn.Location = new System.Drawing.Point(222, 3);
      this.numericUpDownNameColumn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownNameColumn.Name = "numericUpDownNameColumn";
      this.numericUpDownNameColumn.Size = new System.Drawing.Size(108, 22);
      this.numericUpDownNameColumn.TabIndex = 10;
      this.numericUpDownNameColumn.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // labelNameColumn
      // 
      this.labelNameColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelNameColumn.AutoSize = true;
      this.labelNameColumn.Location = new System.Drawing.Point(3, 7);
      this.labelNameColumn.Name = "labelNameColumn";
      this.labelNameColumn.Size = new System.Drawing.Size(213, 13);
      this.labelNameColumn.TabIndex = 2;
      this.labelNameColumn.Text = "Name column";
      this.labelNameColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tableLayoutPanelTop
      // 
      this.tableLayoutPanelTop.AutoSize = true;
      this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelTop.ColumnCount = 2;
      this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelTop.Controls.Add(this.groupBoxOptions, 0, 0);
      this.tableLayoutPanelTop.Controls.Add(this.groupBoxDelimiter, 1, 0);
      this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelTop.Location = new System.Drawing.Point(9, 9);
      this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";      
      this.tableLayoutPanelTop.RowCount = 1;
      this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelTop.Size = new System.Drawing.Size(912, 109);
      this.tableLayoutPanelTop.TabIndex = 9;
      // 
      // tableLayoutPanelDialog
      // 
      this.tableLayoutPanelDialog.AutoSize = true;
      this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDialog.ColumnCount = 1;
      this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelTop, 0, 0);
      this.tableLayoutPanelDialog.Controls.Add(this.groupBoxColumns, 0, 1);
      this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
      this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
      this.tableLayoutPanelDialog.RowCount = 3;
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelDialog.Size = new System.Drawing.Size(922, 571);
      this.tableLayoutPanelDialog.TabIndex = 13;
      // 
      // tableLayoutPanelOkCancel
      // 
      this.tableLayoutPanelOkCancel.AutoSize = true;
      this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOkCancel.ColumnCount = 3;
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
      this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 502);
      this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
      this.tableLayoutPanelOkCancel.RowCount = 1;
      this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
      this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(906, 57);
      this.tableLayoutPanelOkCancel.TabIndex = 0;
      // 
      // PhoneBookCsvImport
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.AutoScroll = true;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(922, 571);
      this.Controls.Add(this.tableLayoutPanelDialog);
      this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
      this.MinimumSize = new System.Drawing.Size(814, 304);
      this.Name = "PhoneBookCsvImport";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "CsvImportOptions";
      this.Shown += new System.EventHandler(this.PhoneBookCsvImport_Shown);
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
      this.dataGridViewPreview.EndInit();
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
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion PhoneBookCsvImport.InitializeComponent

    #region private data
    /// <summary>
    /// Read by the final import from its current position; the preview never reads it, and this
    /// form does not close it.
    /// </summary>
    private FileStream stream;
    /// <summary>
    /// Used to open a separate stream for every preview.
    /// </summary>
    private string filename;    
    /// <summary>
    /// The caller's list, which the final import adds to.
    /// </summary>
    private DictionaryBindingList<string, string> dataSource;
    /// <summary>
    /// Reused for every preview, and cleared and rebuilt by each PreviewParseOperation.
    /// </summary>
    private DataTable previewTable;
    private L.AutoUpdater localizationUpdater;

    private System.ComponentModel.IContainer components;
    private ThemedCheckBox checkBoxQuotedFields;
    private ThemedButton buttonOk;
    private ThemedButton buttonCancel;
    private ThemedGroupBox groupBoxOptions;
    private ThemedComboBox comboBoxEncoding;
    private System.Windows.Forms.NumericUpDown numericUpDownFromRow;
    private System.Windows.Forms.Label labelFromRow;
    private System.Windows.Forms.Label labelChacterSet;
    private ThemedGroupBox groupBoxDelimiter;
    private System.Windows.Forms.Label labelOther;
    private System.Windows.Forms.TextBox textBoxOther;
    private ThemedCheckBox checkBoxPipe;
    private ThemedCheckBox checkBoxTabulator;
    private ThemedCheckBox checkBoxColon;
    private ThemedCheckBox checkBoxSemicolon;
    private ThemedCheckBox checkBoxComma;
    private ThemedGroupBox groupBoxColumns;
    private System.Windows.Forms.Label labelNumberColumn;
    private ThemedDataGridView dataGridViewPreview;
    private System.Windows.Forms.Label labelNameColumn;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDelimiter;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOther;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.NumericUpDown numericUpDownNameColumn;
    private System.Windows.Forms.NumericUpDown numericUpDownNumberColumn;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    #endregion private data
  }

  #endregion PhoneBookCsvImport
}
