/*
 * Lets a user view and edit the translation catalog of each language from Lang.English up to
 * Lang.Max side by side. Init reads one catalog per language into catalogs and flattens them into
 * the translations DataTable, which has a key column and one string column per language. That
 * table is bound to a two-column grid, and combo boxes laid over the column headers choose which
 * table column each grid column shows. Selecting a row fills the detail boxes, and typing in the
 * translation box writes into activeDataRow and sets changed. Saving copies the table back into
 * the catalogs, writes them, reloads localization and runs Init again; the e-mail action zips
 * modified catalog files and sends them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren
{
	public partial class PoEditForm : BaseForm, ILocalizableComponent
	{
		#region Catalog Info
		/// <summary>
		/// Pairs a language with its display name and its catalog; the catalog is read once, in the
		/// constructor, and kept for the life of the instance.
		/// </summary>
		private class CatalogInfo
		{
			public CatalogInfo(Lang language)
			{
				Language = language;
				LanguageString = L.LangToString(language);
				Catalog = MsgCatalog.ReadPoFile(L.LangToLanguageCode(language));
			}

			public Lang Language { get; }
			public string LanguageString { get; }
			public MsgCatalog Catalog { get; }
		}
		#endregion

		/// <summary>
		/// Position i in this list matches column i+1 of translations and item i of
		/// comboBoxHeaderTranslation, which has no "Message ID" entry;
		/// textBoxTranslation_TextChanged and UpdateCatalogsFromDataTable rely on that order.
		/// </summary>
		List<CatalogInfo> catalogs = new List<CatalogInfo>();
		/// <summary>
		/// Rebuilt on each Init: column 0, "Message ID", holds the L.Key, and each further column
		/// is named by a catalog's LanguageString.
		/// </summary>
		DataTable translations;
		/// <summary>
		/// Both combos sit inside the grid's Controls over the header cells, and their Text is used
		/// as a DataPropertyName, so their items must match column names of translations.
		/// </summary>
		ComboBox comboBoxHeaderReference;
		ComboBox comboBoxHeaderTranslation;
		/// <summary>
		/// Row behind the selected grid row, set on selection change; null when nothing is
		/// selected, in which case edits to the translation box are not stored.
		/// </summary>
		DataRow activeDataRow;
		L.AutoUpdater localizationUpdater;
		/// <summary>
		/// Set by edits and cleared by Init; it drives the Save button and the prompts before
		/// e-mailing and closing.
		/// </summary>
		bool changed;
		/// <summary>
		/// Set when any catalog could not be written, so SaveChanges skips the reload.
		/// </summary>
		bool writeFailed;

		public PoEditForm()
		{
			InitializeComponent();
			// Grid columns get their data through DataPropertyName set from the header combos;
			// auto-generation would add a column for every table column.
			dataGridViewTranslations.AutoGenerateColumns = false;

			comboBoxHeaderReference = new ComboBox()
			{
				DropDownStyle = ComboBoxStyle.DropDownList,
				Visible = true
			};

			comboBoxHeaderReference.SelectedValueChanged += comboBoxHeaderReference_SelectedValueChanged;
			dataGridViewTranslations.Controls.Add(comboBoxHeaderReference);

			comboBoxHeaderTranslation = new ComboBox()
			{
				DropDownStyle = ComboBoxStyle.DropDownList,
				Visible = true
			};

			comboBoxHeaderTranslation.SelectedValueChanged += comboBoxHeaderTranslation_SelectedValueChanged;
			dataGridViewTranslations.Controls.Add(comboBoxHeaderTranslation);

			localizationUpdater = new L.AutoUpdater(this);
		}

		public void LocalizeComponent()
		{
			Text = L.SOf("Translation Tool"); // OK LOC
			toolStripButtonPrevious.Text = L.SOf("&Previous Untranslated"); // OK LOC
			toolStripButtonNext.Text = L.SOf("&Next Untranslated"); // OK LOC
			toolStripButtonSave.Text = L.SOf("&Save"); // OK LOC
			toolStripButtonEMail.Text = L.SOf("&E-mail"); // OK LOC
			toolStripButtonControlChars.Text = L.SOf("Show Control Characters"); // OK LOC

			groupBoxReference.Text = L.SOf("Reference"); // OK LOC
			groupBoxTranslation.Text = L.SOf("Translation"); // OK LOC

			labelId.Text = L.SOf("ID"); // OK LOC
			labelMsgCtxt.Text = L.SOf("Context"); // OK LOC

			toolStripStatusLabelUntranslatedStrings.Text = L.SOf("Untranslated strings:"); // OK LOC
		}

		private void PoEditForm_Load(object sender, System.EventArgs e)
		{
			Init();
		}

		private void Init()
		{
			// Selection and combo texts are captured before the rebuild so a save brings back the
			// same row and language columns; on first load the combos are empty and the defaults
			// apply.
			int rowIndex = SelectedRow;
			string oldReference = comboBoxHeaderReference.Text;
			string oldTranslation = comboBoxHeaderTranslation.Text;
			changed = false;

			LoadCatalogs();
			PopulateDataTableFromCatalogs();

			comboBoxHeaderReference.Items.Clear();
			comboBoxHeaderReference.Items.Add("Message ID"); // NO LOC
			foreach (var catalog in catalogs)
				comboBoxHeaderReference.Items.Add(catalog.LanguageString);
			// Setting Text on a DropDownList combo selects the matching item, which raises
			// SelectedValueChanged and rebinds the grid, whose DataSource is null after the table
			// rebuild.
			comboBoxHeaderReference.Text = string.IsNullOrEmpty(oldReference) ? comboBoxHeaderReference.Items[0].ToString() : oldReference;

			comboBoxHeaderTranslation.Items.Clear();
			foreach (var catalog in catalogs)
				comboBoxHeaderTranslation.Items.Add(catalog.LanguageString);
			// The default translation column is the current UI language.
			comboBoxHeaderTranslation.Text = string.IsNullOrEmpty(oldTranslation) ? L.LangToString(L.GetLanguage()) : oldTranslation;

			SetComboBoxSizes();
			// Row 0 is chosen when no row was selected before, as on first load.
			SelectRow(rowIndex >= 0 ? rowIndex : 0);
			UpdateSaveButtonState();
			UpdateStatusCounters();
		}

		private void LoadCatalogs()
		{
			catalogs.Clear();

			// Relies on Lang values running contiguously from English up to, but not including,
			// Max.
			for (Lang lang = Lang.English; lang < Lang.Max; ++lang)
			{
				CatalogInfo catalogInfo = new CatalogInfo(lang);
				catalogs.Add(catalogInfo);
			}
		}

		/// <summary>
		/// Writes each catalog and, on an exception, asks Abort/Retry/Ignore: Retry tries the same
		/// catalog again, Ignore marks the failure and moves on, and Abort marks it and leaves the
		/// remaining catalogs unwritten. Any other result counts as Ignore.
		/// </summary>
		private void WriteCatalogs()
		{
			writeFailed = false;
			foreach (CatalogInfo ci in catalogs)
			{
				bool retry;
				bool stop = false;
				do
				{
					retry = false;
					try
					{
						MsgCatalog.WritePoFile(ci.Catalog, false);
					}
					catch
					{
						switch (MessageSheet.Show(this, string.Format(L.SOf("Could not save \"{0}\" translation file."), ci.LanguageString), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error))
						{
							case DialogResult.Abort:
								stop = true;
								writeFailed = true;
								break;
							case DialogResult.Retry:
								retry = true;
								break;
							default:
								writeFailed = true;
								break;
						}
					}
				} while (retry);

				// Only Abort sets stop; Ignore also sets writeFailed but still writes the later
				// catalogs.
				if (stop)
					break;
			}
		}

		private void PopulateDataTableFromCatalogs()
		{
			// Unbinds first so the grid does not keep showing the old table while the new one is
			// built.
			dataGridViewTranslations.DataSource = null;
			translations = new DataTable();

			DataColumn c = new DataColumn("Message ID")
			{
				DataType = typeof(L.Key)
			};

			translations.Columns.Add(c);
			translations.CaseSensitive = true;

			foreach (var ci in catalogs)
			{
				c = new DataColumn(ci.LanguageString)
				{
					AllowDBNull = true
				};

				translations.Columns.Add(c);
			}

			// Row keys come only from the first catalog, so a key found in another catalog alone
			// gets no row. The entry with an empty msgid, which in PO files is the header, is
			// skipped.
			foreach (var key in catalogs[0].Catalog.Keys)
			{
				if (key.MsgId != "")
				{
					object[] fields = new object[translations.Columns.Count];
					int i = 0;

					DataRow dr = translations.NewRow();
					fields[i++] = key;

					foreach (var ci in catalogs)
					{
						// Field order matches column order: key at index 0, then one value per
						// catalog in list order.
						fields[i++] = ci.Catalog.Get(key);
					}

					dr.ItemArray = fields;
					translations.Rows.Add(dr);
				}
			}
		}

		/// <summary>
		/// Writes every cell back, changed or not: table column colIdx goes to catalog colIdx-1,
		/// and a DBNull cell becomes null through the as-cast. Rows whose column 0 is not an L.Key
		/// are left out.
		/// </summary>
		private void UpdateCatalogsFromDataTable()
		{
			foreach (DataRow row in translations.Rows)
			{
				int colIdx = 1;
				foreach (var ci in catalogs)
				{
					if (row.ItemArray[0] is L.Key key)
					{
						var translation = row.ItemArray[colIdx++] as string;
						ci.Catalog.Set(key, translation);
					}
				}
			}
		}

		private void comboBoxHeaderReference_SelectedValueChanged(object sender, EventArgs e)
		{
			// With "Message ID" chosen, column 0 shows the key, formatted in CellFormatting; with
			// a language name it shows that catalog's text. Setting DataSource again applies the
			// new mapping.
			dataGridViewTranslations.Columns[0].DataPropertyName = comboBoxHeaderReference.Text;
			dataGridViewTranslations.DataSource = translations;

			int dataRowIdx = GetSelectedRowIndex();
			UpdateTextBoxesFromSelectedRow(dataRowIdx);
			UpdatePreviosNextButtonStates(dataRowIdx);
		}

		private void comboBoxHeaderTranslation_SelectedValueChanged(object sender, EventArgs e)
		{
			dataGridViewTranslations.Columns[1].DataPropertyName = comboBoxHeaderTranslation.Text;
			dataGridViewTranslations.DataSource = translations;

			int dataRowIdx = GetSelectedRowIndex();
			UpdateTextBoxesFromSelectedRow(dataRowIdx);
			UpdatePreviosNextButtonStates(dataRowIdx);

			// Changing the translation column also changes the application's UI language.
			L.SetLanguage(L.StringToLang(comboBoxHeaderTranslation.Text));
		}

		private void dataGridViewTranslations_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			SetComboBoxSizes();
		}

		private void SetComboBoxSizes()
		{
			if (comboBoxHeaderReference != null && comboBoxHeaderTranslation != null)
			{
				// Row index -1 addresses the header cell. Each combo takes the left half of its
				// header, e.g. a 600 px header gives a 300 px combo, leaving the header text
				// visible on the right.
				comboBoxHeaderReference.Location = dataGridViewTranslations.GetCellDisplayRectangle(0, -1, true).Location;
				Size s = dataGridViewTranslations.Columns[0].HeaderCell.Size;
				s.Width /= 2;
				comboBoxHeaderReference.Size = s;

				comboBoxHeaderTranslation.Location = dataGridViewTranslations.GetCellDisplayRectangle(1, -1, true).Location;
				s = dataGridViewTranslations.Columns[1].HeaderCell.Size;
				s.Width /= 2;
				comboBoxHeaderTranslation.Size = s;
			}
		}

		private void dataGridViewTranslations_SelectionChanged(object sender, EventArgs e)
		{
			// The grid position can differ from the table position once the grid is sorted, so the
			// DataRow is taken through DataBoundItem and not from translations.Rows.
			int viewRowIndex = GetSelectedRowIndex();
			activeDataRow = GetDataRowFromViewIndex(viewRowIndex);

			UpdateTextBoxesFromSelectedRow(viewRowIndex);
			UpdatePreviosNextButtonStates(viewRowIndex);
		}

		private int GetSelectedRowIndex()
		{
			// Returns -1 unless exactly one row is selected; with MultiSelect off that means no
			// selection.
			if (dataGridViewTranslations.SelectedRows.Count != 1)
				return -1;

			return dataGridViewTranslations.SelectedRows[0].Index;
		}

		private DataRow GetDataRowFromViewIndex(int viewRowIndex)
		{
			DataRow dataRow = null;
			if (viewRowIndex >= 0 && viewRowIndex < dataGridViewTranslations.Rows.Count)
			{
				dataRow = ((DataRowView)dataGridViewTranslations.Rows[viewRowIndex].DataBoundItem).Row;
			}
			return dataRow;
		}

		private void UpdateTextBoxesFromSelectedRow(int rowIndex)
		{
			if (rowIndex >= 0 && rowIndex < dataGridViewTranslations.Rows.Count)
			{
				// Context always comes from the key in the DataRow, while the ID box shows the
				// grid's column 0: the key's MsgId when "Message ID" is chosen, otherwise the
				// reference language's text.
				if (GetDataRowFromViewIndex(rowIndex).ItemArray[0] is L.Key key)
					textBoxMsgCtxt.Text = key.MsgCtxt;

				var cell = dataGridViewTranslations.Rows[rowIndex].Cells[0].Value;
				if (cell is L.Key keyValue)
					textBoxMsgId.Text = keyValue.MsgId;
				else
					textBoxMsgId.Text = cell as string;

				cell = dataGridViewTranslations.Rows[rowIndex].Cells[1].Value;
				textBoxTranslation.Text = cell as string;
			}
			else
			{
				textBoxMsgId.Text = null;
				textBoxMsgCtxt.Text = null;
				textBoxTranslation.Text = null;
			}
		}

		private void UpdatePreviosNextButtonStates(int rowIndex)
		{
			// With no selection the search starts at row 0, and the backward search from 0 finds
			// nothing, so Previous is disabled.
			if (rowIndex < 0)
				rowIndex = 0;

			toolStripButtonNext.Enabled = (FindNextUntranslatedRow(rowIndex, true) >= 0);
			toolStripButtonPrevious.Enabled = (FindNextUntranslatedRow(rowIndex, false) >= 0);
		}

		private void dataGridViewTranslations_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only applies while column 0 shows keys. A key with context "menu" and id "Open"
			// displays as "[menu] Open"; a null context shows the id alone.
			if (e.ColumnIndex == 0 && dataGridViewTranslations.Columns[0].DataPropertyName == "Message ID")
			{
				if (e.Value is L.Key key)
				{
					e.Value = key.MsgCtxt != null ? "[" + key.MsgCtxt + "] " + key.MsgId : key.MsgId;
				}
			}
		}

		private void toolStripButtonPrevious_Click(object sender, EventArgs e)
		{
			// Searches from the grid's current row, not from the selection.
			GotoNextUntranslatedRow(dataGridViewTranslations.CurrentRow.Index, false);
		}

		private void toolStripButtonNext_Click(object sender, EventArgs e)
		{
			GotoNextUntranslatedRow(dataGridViewTranslations.CurrentRow.Index, true);
		}

		private void GotoNextUntranslatedRow(int fromRowIndex, bool next)
		{
			int withinTolerance = FindNextUntranslatedRow(fromRowIndex, next);

			if (withinTolerance >= 0)
			{
				SelectRow(withinTolerance);
			}
		}

		private int SelectedRow
		{
			get
			{
				int row = -1;
				if (dataGridViewTranslations.SelectedRows.Count == 1)
				{
					row = dataGridViewTranslations.SelectedRows[0].Index;
				}
				return row;
			}
		}

		private void SelectRow(int rowIndex)
		{
			dataGridViewTranslations.Rows[rowIndex].Selected = true;
			dataGridViewTranslations.CurrentCell = dataGridViewTranslations.Rows[rowIndex].Cells[0];

			// Calls the handler directly so the text boxes and activeDataRow refresh even when the
			// grid raised no SelectionChanged, e.g. when the row was already selected; the handler
			// ignores its arguments.
			if (dataGridViewTranslations.CurrentRow.Index == rowIndex)
				dataGridViewTranslations_SelectionChanged(dataGridViewTranslations, null);
		}

		/// <summary>
		/// Scans away from the given row through grid column 1, the translation column as
		/// displayed, and treats null, DBNull or empty as untranslated; it stops at either end
		/// without wrapping and returns -1. With rows 1 and 3 empty, starting from 1 finds 3 going
		/// forward and -1 going back.
		/// </summary>
		private int FindNextUntranslatedRow(int from, bool next)
		{
			int withinTolerance = -1;
			int step = next ? 1 : -1;
			for (int i = from + step;
				 (next && i < dataGridViewTranslations.Rows.Count) || (!next && i >= 0);
				 i += step)
			{
				var cell = dataGridViewTranslations.Rows[i].Cells[1];
				var value = cell.Value as string;
				if (string.IsNullOrEmpty(value))
				{
					withinTolerance = i;
					break;
				}
			}
			return withinTolerance;
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			SaveChanges();
		}

		private void SaveChanges()
		{
			UpdateCatalogsFromDataTable();
			WriteCatalogs();
			if (writeFailed)
				return;
			// Reload and rebuild happen only when every write succeeded; Init reads the catalogs
			// again and clears changed.
			L.Reload();
			Init();
		}

		#region Email Files
		private IEnumerable<string> CreateModifiedTranslationFileList()
		{
			// Newer files are looked for first; older modified files are included only if none are
			// found and the user agrees, so the result can still be empty.
			var fileList = CreateModifiedTranslationFileList(false);
			if (fileList.Count() == 0
				&& MessageSheet.Show(this, L.SOf("There are no modified translation files newer than the installed files. Do want to send older modified translation files instead?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				fileList = CreateModifiedTranslationFileList(true);
			return fileList;
		}

		private List<string> CreateModifiedTranslationFileList(bool includeOlderFiles)
		{
			List<string> fileList = new List<string>();
			foreach (var ci in catalogs)
			{
				// A null name means this catalog has no qualifying modified file.
				string fileName = ci.Catalog.GetModifiedPoFileName(includeOlderFiles);
				if (fileName != null)
					fileList.Add(fileName);
			}
			return fileList;
		}

		private void toolStripButtonEMail_Click(object sender, EventArgs e)
		{
			if (changed)
			{
				// Answering No sends the files as they are on disk, without the current edits.
				if (MessageSheet.Show(this, L.SOf("You have unsaved changes. Do you want to save the changes before sending the e-mail?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					SaveChanges();
			}

			var fileList = CreateModifiedTranslationFileList();

			if (fileList.Count() == 0)
			{
				MessageSheet.Show(this, L.SOf("There are no modified translation files to send."), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The temporary archive's name carries the local date and time to the minute.
			string zipFileName = Path.Combine(Path.GetTempPath(), "translations-" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".zip");

			CreateZipFile(zipFileName, fileList);
			EmailFile(zipFileName);
			try
			{
				File.Delete(zipFileName);
			}
			catch { }
		}

		/// <summary>
		/// Runs one MAPI session: log on, add the single recipient, attach the file, send, then log
		/// off.
		/// </summary>
		static void EmailFile(string fileName)
		{
			Mapi m = new Mapi();

			m.Logon(IntPtr.Zero);
			m.AddRecip("info@translations.example", null, false);
			m.Attach(fileName);
			m.Send("New translation files for call recording software", "Please find attached new translation files for the EyeSDN software.");
			m.Logoff();
		}

		static void CreateZipFile(string zipFileName, IEnumerable<string> fileList)
		{
			// The archive is written as an OPC package, which is a zip file. Each part is named
			// after the file name alone, so a file whose name matches an existing part replaces
			// it.
			using (Package package = Package.Open(zipFileName, FileMode.OpenOrCreate))
			{
				foreach (string fileName in fileList)
				{
					//------------------------------------------------------
					// Create each part.
					//------------------------------------------------------
					//Addresses a part within a package. Part names are case-insensitive, and follow the format /segment/segment/segment / segment.
					Uri partUri = PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(fileName), UriKind.Relative));

					// Remove the part if it already exists.
					if (package.PartExists(partUri) == true)
					{
						package.DeletePart(partUri);
					}

					PackagePart packagePart = package.CreatePart(partUri, "", CompressionOption.Normal);

					//------------------------------------------------------
					// Copy the data to the part.
					//------------------------------------------------------
					using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					{
						using (Stream dest = packagePart.GetStream())
						{
							// Copies in blocks of at most 4096 bytes; a smaller file gets a buffer
							// of its own size, e.g. a 1000-byte file is copied in one read.
							long length = fileStream.Length < 4096 ? fileStream.Length : 4096;
							byte[] buffer = new byte[length];

							int len = 0;
							long offset = 0;
							while ((len = fileStream.Read(buffer, 0, buffer.Length)) != 0)
							{
								dest.Write(buffer, 0, len);
								offset += length;
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Table column is the combo index plus one, skipping the key column. A null stored value
		/// is compared as empty so that selecting an untranslated row, whose box shows "", does not
		/// mark a change.
		/// </summary>
		private void textBoxTranslation_TextChanged(object sender, EventArgs e)
		{
			if (activeDataRow != null)
			{
				var vals = activeDataRow.ItemArray;
				var val = vals[comboBoxHeaderTranslation.SelectedIndex + 1] as string;
				if (val == null)
					val = string.Empty;
				if (val != textBoxTranslation.Text)
				{
					vals[comboBoxHeaderTranslation.SelectedIndex + 1] = textBoxTranslation.Text;
					// ItemArray returns a copy, so the edited array must be assigned back for the
					// row to change.
					activeDataRow.ItemArray = vals;
					changed = true;
					UpdateStatusCounters();
					UpdateSaveButtonState();
				}
			}
		}

		private void toolStripButtonControlChars_CheckedChanged(object sender, EventArgs e)
		{
			// Both boxes follow the toggle together.
			textBoxMsgId.ShowControlChars = textBoxTranslation.ShowControlChars = toolStripButtonControlChars.Checked;
		}

		private void UpdateSaveButtonState()
		{
			toolStripButtonSave.Enabled = changed;
		}

		private void UpdateStatusCounters()
		{
			// Shows untranslated over total rows, e.g. "12/340".
			toolStripStatusLabelUntranslatedStringsValue.Text = CountUntranslatedStrings().ToString() + "/" + dataGridViewTranslations.Rows.Count.ToString();
		}

		private int CountUntranslatedStrings()
		{
			int count = 0;

			// Starting at -1 makes the first search include row 0; each later search continues
			// from the last hit, so the rows are scanned once.
			int rowIndex = FindNextUntranslatedRow(-1, true);
			while (rowIndex >= 0)
			{
				++count;
				rowIndex = FindNextUntranslatedRow(rowIndex, true);
			}

			return count;
		}

		private void PoEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (changed)
			{
				// Closing goes ahead unless the user answers No.
				if (MessageSheet.Show(this, L.SOf("There are unsaved changes. Do you really want to close the editor?"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					e.Cancel = true;
			}
		}
	}
}
