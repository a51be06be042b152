/*
 * A Windows Forms dialog for editing a phone book held in the string-to-string
 * DictionaryBindingList that the caller assigns to BindingList. The grid shows the list's Key as
 * the number and its Value as the name. Selecting rows fills the number and name text boxes after
 * a short debounce, and typing in them enables Add and Change, which write straight back into that
 * list. Import and Export open a file and hand its stream and the list to separate CSV forms.
 * PhoneBookPrecedence mirrors the options checkbox. The list is bound to the grid only when the
 * form is first shown, so BindingList should be assigned before then.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing;

namespace com.selraren.CallBrowser
{
	public class PhoneBookManagerForm : SheetForm, ILocalizableComponent
	{
		/// <summary>
		/// Restarted on every grid selection change, so only a selection that stays unchanged for
		/// 100 ms updates the text boxes and the Delete button.
		/// </summary>
		private Timer selectionChangedDebounceTimer;
		private Localization.AutoUpdater localizationUpdater = null;
		/// <summary>
		/// Passed to both the import and export file dialogs under the same key, "phoneBook".
		/// </summary>
		private readonly IFolderRememberingPersistence folderPersistence;

		private IContainer components;
		private ThemedDataGridView dataGridViewPhoneBook;
		private ThemedToolStrip toolStripMenu;
		private ThemedToolStripButton toolStripButtonNew;
		private ThemedToolStripButton toolStripButtonOpen;
		private ThemedToolStripButton toolStripButtonSave;
		private ThemedButton buttonAdd;
		private ThemedButton buttonChange;
		private ThemedButton buttonDelete;
		private ThemedButton buttonCancel;
		private ThemedButton buttonOk;
		private DataGridViewTextBoxColumn colNumber;
		private DataGridViewTextBoxColumn colName;
		private TableLayoutPanel tableLayoutPanelDialog;
		private TableLayoutPanel tableLayoutPanelOkCancel;
		private TableLayoutPanel tableLayoutPanelPhoneBook;
		private TableLayoutPanel tableLayoutPanelButtons;
		private TableLayoutPanel tableLayoutPanelNumberName;
		private TextBox textBoxName;
		private Label labelNumber;
		private Label labelName;
		private TextBox textBoxNumber;
		private ThemedGroupBox groupBoxPhoneBook;
		private ThemedGroupBox groupBoxOptions;
		private ThemedCheckBox checkBoxPrecedence;
		private ThemedPictureBox pictureBoxLine;

		public PhoneBookManagerForm(IFolderRememberingPersistence folderPersistence)
		{
			this.folderPersistence = folderPersistence;
			// Controls must exist before anything localizes them, because LocalizeComponent writes
			// to their texts.
			InitializeComponent();
			localizationUpdater = new Localization.AutoUpdater(this);
			selectionChangedDebounceTimer = new Timer() { Interval = 100 };
			selectionChangedDebounceTimer.Tick += selectionChangedDebounceTimer_Tick;
		}

		/// <summary>
		/// Sets every user-visible text; both "Name" strings pass "party name" as an extra first
		/// argument to SOf.
		/// </summary>
		public void LocalizeComponent()
		{
			Text = Localization.SOf("Phone Book Manager");
			groupBoxPhoneBook.Text = Localization.SOf("Phone book entries");
			groupBoxOptions.Text = Localization.SOf("Options");
			checkBoxPrecedence.Text = Localization.SOf("Phone book entries take precedence over database entries");
			buttonAdd.Text = Localization.SOf("Add");
			buttonChange.Text = Localization.SOf("Change");
			buttonDelete.Text = Localization.SOf("Delete");
			buttonOk.Text = Localization.SOf("OK");
			buttonCancel.Text = Localization.SOf("Cancel");
			labelNumber.Text = Localization.SOf("Number");
			labelName.Text = Localization.SOf("party name", "Name");
			colNumber.HeaderText = Localization.SOf("Number");
			colName.HeaderText = Localization.SOf("party name", "Name");
			toolStripButtonNew.Text = Localization.SOf("New");
			toolStripButtonNew.ToolTipText = Localization.SOf("Clear phone book");
			toolStripButtonOpen.Text = Localization.SOf("Import");
			toolStripButtonOpen.ToolTipText = Localization.SOf("Import and merge phone book from CSV file");
			toolStripButtonSave.Text = Localization.SOf("Export");
			toolStripButtonSave.ToolTipText = Localization.SOf("Export phone book to CSV file");
		}

		/// <summary>
		/// Binding is deferred to the Shown event, with the wait cursor on while the grid fills
		/// from the list.
		/// </summary>
		private void PhoneBookManager_Shown(object sender, EventArgs e)
		{
			UseWaitCursor = true;
			dataGridViewPhoneBook.DataSource = BindingList;
			UseWaitCursor = false;
		}

		private void toolStripButtonNew_Click(object sender, EventArgs e)
		{
			// Clears the caller's own list object, so the entries are gone even if the dialog is
			// later cancelled.
			BindingList.Clear();
		}

		private void toolStripButtonOpen_Click(object sender, EventArgs e)
		{
			Stream inputStream = null;
			var openFileDialog = new PersistentOpenFileDialog(folderPersistence, "phoneBook")
			{
				InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
				Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*",
				FilterIndex = 1,
				RestoreDirectory = true
			};
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The stream is cast with "as", so a stream that is not a FileStream reaches
					// the import form as null; that form also receives the list to merge into.
					if ((inputStream = openFileDialog.OpenFile()) != null)
					{
						var csvForm = new PhoneBookCsvImportForm(inputStream as FileStream, BindingList);
						csvForm.ShowDialog(this);
					}
				}
				catch (Exception exc)
				{
					// Any exception from opening the file or from the import form ends up here and
					// is shown together with the file name.
					MessageSheet.Show(this, "Could not read file: " + openFileDialog.FileName + ": " + exc.Message);
				}
				finally
				{
					UseWaitCursor = false;
				}
			}
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			var saveFileDialog = new PersistentSaveFileDialog(folderPersistence, "phoneBook")
			{
				AddExtension = true,
				CheckPathExists = true,
				InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
				DefaultExt = "csv",
				Filter = Localization.SOf("CSV Files (*.csv)|*.csv")
			};
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				FileStream fs = null;
				DialogResult res;
				// FileMode.Create creates or truncates the file. On failure the user picks Retry
				// to try again; Cancel leaves fs null, so nothing is exported.
				do
				{
					res = DialogResult.None;
					try
					{
						fs = new FileStream(saveFileDialog.FileName, FileMode.Create);
					}
					catch (System.IO.IOException)
					{
						res = MessageSheet.Show(this, Localization.SOf("File can not be deleted because it is used by an application.\n"),
							MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
					}
					catch
					{
						res = MessageSheet.Show(this, Localization.SOf("File not found.\n"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
					}
				}
				while (res == DialogResult.Retry);
				if (fs != null)
				{
					using (PhoneBookCsvExportForm csvForm = new PhoneBookCsvExportForm(fs, BindingList))
					{
						csvForm.ShowDialog(this);
					}
					// The file is closed only after the export form has been disposed.
					fs.Close();
				}
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from Add is only written to the console. Selecting the last grid
				// row afterwards raises SelectionChanged, which in turn refills the text boxes.
				BindingList.Add(textBoxNumber.Text, textBoxName.Text);
				dataGridViewPhoneBook.CurrentCell = dataGridViewPhoneBook[0, dataGridViewPhoneBook.Rows.Count - 1];
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc);
			}
		}

		private void buttonChange_Click(object sender, EventArgs e)
		{
			try
			{
				// Change acts only when exactly one row is selected. Both texts are captured
				// before RemoveAt, because removing the row changes the selection, and that can
				// rewrite the text boxes.
				if (dataGridViewPhoneBook.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1)
				{
					string number = textBoxNumber.Text;
					string name = textBoxName.Text;
					// The grid row index is used directly as the list index. Removing and
					// re-adding the entry moves it to the end of the list.
					BindingList.RemoveAt(dataGridViewPhoneBook.SelectedRows[0].Index);
					BindingList.Add(number, name);
					dataGridViewPhoneBook.CurrentCell = dataGridViewPhoneBook[0, dataGridViewPhoneBook.Rows.Count - 1];
				}
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// Change events are suppressed during the bulk removal, and a single ResetBindings
				// in finally updates the grid even if a removal throws.
				BindingList.RaiseListChangedEvents = false;

				// Indices are removed in descending order. For selected rows 2 and 5, removing 5
				// first keeps 2 valid; removing 2 first would shift the entry at 5 down to 4.
				var indices = dataGridViewPhoneBook.SelectedRows.Cast<DataGridViewRow>()
					.Select(row => row.Index).OrderByDescending(index => index).ToList();
				foreach (int index in indices)
				{
					BindingList.RemoveAt(index);
				}
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc);
			}
			finally
			{
				BindingList.RaiseListChangedEvents = true;
				BindingList.ResetBindings();
			}
		}

		private void dataGridViewPhoneBook_SelectionChanged(object sender, EventArgs e)
		{
			// Stop followed by Start restarts the full interval instead of letting a pending tick
			// fire.
			selectionChangedDebounceTimer.Stop();
			selectionChangedDebounceTimer.Start();
		}

		private void selectionChangedDebounceTimer_Tick(object sender, EventArgs e)
		{
			selectionChangedDebounceTimer.Stop();
			object number = null;
			object name = null;
			// The text boxes are filled only for a single selected row whose cells are both
			// non-null; every other case clears them.
			int rc = dataGridViewPhoneBook.Rows.GetRowCount(DataGridViewElementStates.Selected);
			if (rc == 1)
			{
				number = dataGridViewPhoneBook.SelectedRows[0].Cells[0].Value;
				name = dataGridViewPhoneBook.SelectedRows[0].Cells[1].Value;
			}
			if (number != null && name != null)
			{
				textBoxNumber.Text = number.ToString();
				textBoxName.Text = name.ToString();
			}
			else
			{
				textBoxNumber.Text = "";
				textBoxName.Text = "";
			}
			// The delete button must be disabled when no row is selected
			buttonDelete.Enabled = rc > 0;
		}

		private void textBoxNumberOrName_Enter(object sender, EventArgs e)
		{
			// The accept button must be disabled so that an OK keystroke or the
			// enter key are not intercepted by the form, thus making the phone
			// book dialog useless.
			AcceptButton = null;
		}

		private void textBoxNumberOrName_Leave(object sender, EventArgs e)
		{
			// Reenable the accept button
			AcceptButton = buttonOk;
		}

		/// <summary>
		/// With one row selected, Add needs a changed number and Change needs either field changed.
		/// For a row 123/Alice, typing 124 enables both buttons, while editing only the name
		/// enables Change alone. An empty field always disables both buttons.
		/// </summary>
		private void textBoxNumberOrName_TextChanged(object sender, EventArgs e)
		{
			bool numberOrNameEmpty =
				String.IsNullOrEmpty(this.textBoxNumber.Text) ||
				String.IsNullOrEmpty(this.textBoxName.Text);
			if (dataGridViewPhoneBook.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1)
			{
				object number;
				if ((number = dataGridViewPhoneBook.SelectedRows[0].Cells[0].Value) != null)
				{
					object name;
					if ((name = dataGridViewPhoneBook.SelectedRows[0].Cells[1].Value) != null)
					{
						bool numberChanged = this.textBoxNumber.Text != number.ToString();
						bool nameChanged = this.textBoxName.Text != name.ToString();
						this.buttonAdd.Enabled = numberChanged && !numberOrNameEmpty;
						this.buttonChange.Enabled = (numberChanged || nameChanged) && !numberOrNameEmpty;
						return;
					}
				}
			}
			this.buttonAdd.Enabled = !numberOrNameEmpty;
			this.buttonChange.Enabled = !numberOrNameEmpty;
		}

		public DictionaryBindingList<string, string> BindingList { get; set; }
		/// <summary>
		/// Reads and writes the checkbox directly, so a caller can set it before showing the dialog
		/// and read it back afterwards.
		/// </summary>
		public bool PhoneBookPrecedence
		{
			get => checkBoxPrecedence.Checked;
			set => checkBoxPrecedence.Checked = value;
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
		/// The grid is edit-programmatically and disallows user add and delete, so every edit goes
		/// through the buttons. Its columns bind to the Key and Value properties of the list items.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridViewPhoneBook = new ThemedDataGridView();
			this.colNumber = new DataGridViewTextBoxColumn();
			this.colName = new DataGridViewTextBoxColumn();
			this.toolStripMenu = new ThemedToolStrip();
			this.toolStripButtonNew = new ThemedToolStripButton();
			this.toolStripButtonOpen = new ThemedToolStripButton();
			this.toolStripButtonSave = new ThemedToolStripButton();
			this.buttonAdd = new ThemedButton();
			this.buttonChange = new ThemedButton();
			this.buttonDelete = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.buttonOk = new ThemedButton();
			this.tableLayoutPanelDialog = new TableLayoutPanel();
			this.pictureBoxLine = new ThemedPictureBox();
			this.tableLayoutPanelOkCancel = new TableLayoutPanel();
			this.groupBoxPhoneBook = new ThemedGroupBox();
			this.tableLayoutPanelPhoneBook = new TableLayoutPanel();
			this.tableLayoutPanelButtons = new TableLayoutPanel();
			this.tableLayoutPanelNumberName = new TableLayoutPanel();
			this.textBoxName = new TextBox();
			this.labelNumber = new Label();
			this.labelName = new Label();
			this.textBoxNumber = new TextBox();
			this.groupBoxOptions = new ThemedGroupBox();
			this.checkBoxPrecedence = new ThemedCheckBox();
			((ISupportInitialize)this.dataGridViewPhoneBook).BeginInit();
			this.toolStripMenu.SuspendLayout();
			this.tableLayoutPanelDialog.SuspendLayout();
			((ISupportInitialize)this.pictureBoxLine).BeginInit();
			this.tableLayoutPanelOkCancel.SuspendLayout();
			this.groupBoxPhoneBook.SuspendLayout();
			this.tableLayoutPanelPhoneBook.SuspendLayout();
			this.tableLayoutPanelButtons.SuspendLayout();
			this.tableLayoutPanelNumberName.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewPhoneBook
			// 
			this.dataGridViewPhoneBook.AllowUserToAddRows = false;
			this.dataGridViewPhoneBook.AllowUserToDeleteRows = false;
			this.dataGridViewPhoneBook.AllowUserToResizeRows = false;
			this.dataGridViewPhoneBook.BorderStyle = BorderStyle.Fixed3D;
			this.dataGridViewPhoneBook.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPhoneBook.Columns.AddRange(new DataGridViewColumn[] { this.colNumber, this.colName });
			this.dataGridViewPhoneBook.Dock = DockStyle.Fill;
			this.dataGridViewPhoneBook.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewPhoneBook.EnableHeadersVisualStyles = false;
			this.dataGridViewPhoneBook.Location = new Point(3, 3);
			this.dataGridViewPhoneBook.Name = "dataGridViewPhoneBook";
			this.dataGridViewPhoneBook.RowHeadersVisible = false;
			this.dataGridViewPhoneBook.RowTemplate.Height = 28;
			this.dataGridViewPhoneBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewPhoneBook.Size = new Size(620, 252);
			this.dataGridViewPhoneBook.TabIndex = 1;
			this.dataGridViewPhoneBook.SelectionChanged += this.dataGridViewPhoneBook_SelectionChanged;
			// 
			// colNumber
			// 
			this.colNumber.DataPropertyName = "Key";
			this.colNumber.HeaderText = "Number";
			this.colNumber.Name = "colNumber";
			this.colNumber.Width = 150;
			// 
			// colName
			// 
			this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.colName.DataPropertyName = "Value";
			this.colName.HeaderText = "Name";
			this.colName.MinimumWidth = 100;
			this.colName.Name = "colName";
			// 
			// toolStripMenu
			// 
			this.toolStripMenu.AutoWrapText = true;
			this.toolStripMenu.EqualButtonSize = true;
			this.toolStripMenu.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStripMenu.ImageScalingSize = new Size(24, 24);
			this.toolStripMenu.Items.AddRange(new ToolStripItem[] { this.toolStripButtonNew, this.toolStripButtonOpen, this.toolStripButtonSave });
			this.toolStripMenu.Location = new Point(0, 0);
			this.toolStripMenu.Name = "toolStripMenu";
			this.toolStripMenu.Padding = new Padding(0, 0, 2, 0);
			this.toolStripMenu.Size = new Size(758, 46);
			this.toolStripMenu.TabIndex = 5;
			this.toolStripMenu.Text = "toolStrip1";
			// 
			// toolStripButtonNew
			// 
			this.toolStripButtonNew.Image = DefaultResources.document_new;
			this.toolStripButtonNew.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Size = new Size(35, 43);
			this.toolStripButtonNew.Text = "New";
			this.toolStripButtonNew.TextImageRelation = TextImageRelation.ImageAboveText;
			this.toolStripButtonNew.Click += this.toolStripButtonNew_Click;
			// 
			// toolStripButtonOpen
			// 
			this.toolStripButtonOpen.Image = DefaultResources.document_import;
			this.toolStripButtonOpen.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonOpen.Name = "toolStripButtonOpen";
			this.toolStripButtonOpen.Size = new Size(47, 43);
			this.toolStripButtonOpen.Text = "Import";
			this.toolStripButtonOpen.TextImageRelation = TextImageRelation.ImageAboveText;
			this.toolStripButtonOpen.Click += this.toolStripButtonOpen_Click;
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.Image = DefaultResources.document_export;
			this.toolStripButtonSave.ImageTransparentColor = Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new Size(44, 43);
			this.toolStripButtonSave.Text = "Export";
			this.toolStripButtonSave.TextImageRelation = TextImageRelation.ImageAboveText;
			this.toolStripButtonSave.Click += this.toolStripButtonSave_Click;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonAdd.AutoSize = true;
			this.buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.Location = new Point(3, 3);
			this.buttonAdd.MinimumSize = new Size(90, 27);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new Size(90, 27);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += this.buttonAdd_Click;
			// 
			// buttonChange
			// 
			this.buttonChange.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonChange.AutoSize = true;
			this.buttonChange.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonChange.Enabled = false;
			this.buttonChange.Location = new Point(3, 36);
			this.buttonChange.MinimumSize = new Size(90, 27);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new Size(90, 27);
			this.buttonChange.TabIndex = 5;
			this.buttonChange.Text = "Change";
			this.buttonChange.UseVisualStyleBackColor = true;
			this.buttonChange.Click += this.buttonChange_Click;
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Location = new Point(3, 69);
			this.buttonDelete.MinimumSize = new Size(90, 27);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(90, 27);
			this.buttonDelete.TabIndex = 6;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += this.buttonDelete_Click;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(649, 24);
			this.buttonCancel.Margin = new Padding(4, 5, 4, 5);
			this.buttonCancel.MinimumSize = new Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(90, 27);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = AnchorStyles.Bottom;
			this.buttonOk.AutoSize = true;
			this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.Location = new Point(551, 24);
			this.buttonOk.Margin = new Padding(4, 5, 4, 5);
			this.buttonOk.MinimumSize = new Size(90, 27);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new Size(90, 27);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxLine, 0, 2);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 3);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxPhoneBook, 0, 0);
			this.tableLayoutPanelDialog.Controls.Add(this.groupBoxOptions, 0, 1);
			this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new Point(0, 46);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.RowCount = 4;
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.Size = new Size(758, 489);
			this.tableLayoutPanelDialog.TabIndex = 9;
			// 
			// pictureBoxLine
			// 
			this.pictureBoxLine.BackColor = SystemColors.ControlDark;
			this.pictureBoxLine.Dock = DockStyle.Fill;
			this.pictureBoxLine.Location = new Point(0, 417);
			this.pictureBoxLine.Margin = new Padding(0);
			this.pictureBoxLine.MaximumSize = new Size(0, 1);
			this.pictureBoxLine.Name = "pictureBoxLine";
			this.pictureBoxLine.Size = new Size(758, 1);
			this.pictureBoxLine.TabIndex = 10;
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
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
			this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
			this.tableLayoutPanelOkCancel.Location = new Point(3, 421);
			this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
			this.tableLayoutPanelOkCancel.Padding = new Padding(9);
			this.tableLayoutPanelOkCancel.RowCount = 1;
			this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelOkCancel.Size = new Size(752, 65);
			this.tableLayoutPanelOkCancel.TabIndex = 0;
			// 
			// groupBoxPhoneBook
			// 
			this.groupBoxPhoneBook.AutoSize = true;
			this.groupBoxPhoneBook.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxPhoneBook.Controls.Add(this.tableLayoutPanelPhoneBook);
			this.groupBoxPhoneBook.Dock = DockStyle.Fill;
			this.groupBoxPhoneBook.Location = new Point(15, 3);
			this.groupBoxPhoneBook.Margin = new Padding(15, 3, 15, 3);
			this.groupBoxPhoneBook.Name = "groupBoxPhoneBook";
			this.groupBoxPhoneBook.Size = new Size(728, 343);
			this.groupBoxPhoneBook.TabIndex = 2;
			this.groupBoxPhoneBook.TabStop = false;
			this.groupBoxPhoneBook.Text = "Phone book entries";
			// 
			// tableLayoutPanelPhoneBook
			// 
			this.tableLayoutPanelPhoneBook.AutoSize = true;
			this.tableLayoutPanelPhoneBook.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelPhoneBook.ColumnCount = 2;
			this.tableLayoutPanelPhoneBook.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelPhoneBook.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelPhoneBook.Controls.Add(this.dataGridViewPhoneBook, 0, 0);
			this.tableLayoutPanelPhoneBook.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
			this.tableLayoutPanelPhoneBook.Controls.Add(this.tableLayoutPanelNumberName, 0, 1);
			this.tableLayoutPanelPhoneBook.Dock = DockStyle.Fill;
			this.tableLayoutPanelPhoneBook.Location = new Point(3, 18);
			this.tableLayoutPanelPhoneBook.Margin = new Padding(4, 5, 4, 5);
			this.tableLayoutPanelPhoneBook.Name = "tableLayoutPanelPhoneBook";
			this.tableLayoutPanelPhoneBook.RowCount = 2;
			this.tableLayoutPanelPhoneBook.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelPhoneBook.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelPhoneBook.Size = new Size(722, 322);
			this.tableLayoutPanelPhoneBook.TabIndex = 1;
			// 
			// tableLayoutPanelButtons
			// 
			this.tableLayoutPanelButtons.AutoSize = true;
			this.tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelButtons.ColumnCount = 1;
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonDelete, 0, 2);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonChange, 0, 1);
			this.tableLayoutPanelButtons.Dock = DockStyle.Fill;
			this.tableLayoutPanelButtons.Location = new Point(626, 0);
			this.tableLayoutPanelButtons.Margin = new Padding(0);
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			this.tableLayoutPanelButtons.RowCount = 3;
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.Size = new Size(96, 258);
			this.tableLayoutPanelButtons.TabIndex = 8;
			// 
			// tableLayoutPanelNumberName
			// 
			this.tableLayoutPanelNumberName.AutoSize = true;
			this.tableLayoutPanelNumberName.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelNumberName.ColumnCount = 2;
			this.tableLayoutPanelNumberName.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelNumberName.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelNumberName.Controls.Add(this.textBoxName, 1, 1);
			this.tableLayoutPanelNumberName.Controls.Add(this.labelNumber, 0, 0);
			this.tableLayoutPanelNumberName.Controls.Add(this.labelName, 0, 1);
			this.tableLayoutPanelNumberName.Controls.Add(this.textBoxNumber, 1, 0);
			this.tableLayoutPanelNumberName.Dock = DockStyle.Fill;
			this.tableLayoutPanelNumberName.Location = new Point(0, 258);
			this.tableLayoutPanelNumberName.Margin = new Padding(0);
			this.tableLayoutPanelNumberName.Name = "tableLayoutPanelNumberName";
			this.tableLayoutPanelNumberName.RowCount = 2;
			this.tableLayoutPanelNumberName.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelNumberName.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelNumberName.Size = new Size(626, 64);
			this.tableLayoutPanelNumberName.TabIndex = 9;
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxName.Location = new Point(60, 37);
			this.textBoxName.Margin = new Padding(4, 5, 4, 5);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(562, 22);
			this.textBoxName.TabIndex = 3;
			this.textBoxName.TextChanged += this.textBoxNumberOrName_TextChanged;
			this.textBoxName.Enter += this.textBoxNumberOrName_Enter;
			this.textBoxName.Leave += this.textBoxNumberOrName_Leave;
			// 
			// labelNumber
			// 
			this.labelNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelNumber.AutoSize = true;
			this.labelNumber.Location = new Point(4, 9);
			this.labelNumber.Margin = new Padding(4, 0, 4, 0);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new Size(48, 13);
			this.labelNumber.TabIndex = 6;
			this.labelNumber.Text = "Number";
			this.labelNumber.TextAlign = ContentAlignment.MiddleRight;
			// 
			// labelName
			// 
			this.labelName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(4, 41);
			this.labelName.Margin = new Padding(4, 0, 4, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new Size(48, 13);
			this.labelName.TabIndex = 7;
			this.labelName.Text = "Name";
			this.labelName.TextAlign = ContentAlignment.MiddleRight;
			// 
			// textBoxNumber
			// 
			this.textBoxNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxNumber.Location = new Point(60, 5);
			this.textBoxNumber.Margin = new Padding(4, 5, 4, 5);
			this.textBoxNumber.Name = "textBoxNumber";
			this.textBoxNumber.Size = new Size(562, 22);
			this.textBoxNumber.TabIndex = 2;
			this.textBoxNumber.TextChanged += this.textBoxNumberOrName_TextChanged;
			this.textBoxNumber.Enter += this.textBoxNumberOrName_Enter;
			this.textBoxNumber.Leave += this.textBoxNumberOrName_Leave;
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.AutoSize = true;
			this.groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupBoxOptions.Controls.Add(this.checkBoxPrecedence);
			this.groupBoxOptions.Dock = DockStyle.Fill;
			this.groupBoxOptions.Location = new Point(15, 352);
			this.groupBoxOptions.Margin = new Padding(15, 3, 15, 15);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new Size(728, 50);
			this.groupBoxOptions.TabIndex = 3;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// checkBoxPrecedence
			// 
			this.checkBoxPrecedence.AutoSize = true;
			this.checkBoxPrecedence.Dock = DockStyle.Fill;
			this.checkBoxPrecedence.Location = new Point(3, 18);
			this.checkBoxPrecedence.Name = "checkBoxPrecedence";
			this.checkBoxPrecedence.Padding = new Padding(6);
			this.checkBoxPrecedence.Size = new Size(722, 29);
			this.checkBoxPrecedence.TabIndex = 0;
			this.checkBoxPrecedence.Text = "phone entries have precedence over database";
			this.checkBoxPrecedence.UseVisualStyleBackColor = true;
			// 
			// PhoneBookManagerForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(758, 535);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Controls.Add(this.toolStripMenu);
			this.Margin = new Padding(6, 8, 6, 8);
			this.MinimumSize = new Size(747, 292);
			this.Name = "PhoneBookManagerForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PhoneBookManager";
			this.Shown += this.PhoneBookManager_Shown;
			((ISupportInitialize)this.dataGridViewPhoneBook).EndInit();
			this.toolStripMenu.ResumeLayout(false);
			this.toolStripMenu.PerformLayout();
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			((ISupportInitialize)this.pictureBoxLine).EndInit();
			this.tableLayoutPanelOkCancel.ResumeLayout(false);
			this.tableLayoutPanelOkCancel.PerformLayout();
			this.groupBoxPhoneBook.ResumeLayout(false);
			this.groupBoxPhoneBook.PerformLayout();
			this.tableLayoutPanelPhoneBook.ResumeLayout(false);
			this.tableLayoutPanelPhoneBook.PerformLayout();
			this.tableLayoutPanelButtons.ResumeLayout(false);
			this.tableLayoutPanelButtons.PerformLayout();
			this.tableLayoutPanelNumberName.ResumeLayout(false);
			this.tableLayoutPanelNumberName.PerformLayout();
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
