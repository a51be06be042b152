/*
 * Lets the user split a column list into visible and invisible groups, reorder the visible group
 * and, optionally, rename columns. On Load, the columns array is read in order: entries before the
 * _separator entry go to the shown list and entries after it go to the hidden list. Entries that
 * colDef.isVisible rejects are set aside in one of two lists instead. On OK, the array is rebuilt
 * in the same shape: shown items, set-aside shown entries, one separator, hidden items, set-aside
 * hidden entries. Columns returns that result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
	public partial class SelColumn : SheetForm, ILocalizableComponent
	{
		/// <summary>
		/// Read-only record of one column. A null text or customText becomes "", so callers can
		/// test with string.IsNullOrEmpty without null checks.
		/// </summary>
		public class ColumnDefinition
		{
			private columnDefinition.columnNames id;
			private string text;
			private string customText;

			public ColumnDefinition(columnDefinition.columnNames id, string text, string customText)
			{
				this.id = id;
				this.text = text == null ? "" : text;
				this.customText = customText == null ? "" : customText;
			}

			public com.selraren.columnDefinition.columnNames Id
			{
				get
				{
					return id;
				}
			}

			public string Text
			{
				get
				{
					return text;
				}
			}

			public string CustomText
			{
				get
				{
					return customText;
				}
			}
		}

		private columnDefinition colDef;
		private ColumnDefinition[] columns;
		/// <summary>
		/// Entries colDef does not allow to be displayed, kept out of both lists but written back
		/// into their group on OK so they are not lost.
		/// </summary>
		private List<ColumnDefinition> invisibleShownColumns = new List<ColumnDefinition>();
		private List<ColumnDefinition> invisibleHiddenColumns = new List<ColumnDefinition>();

		private bool allowCustomText;

		public SelColumn(columnDefinition colDef, ColumnDefinition[] columns, bool allowCustomText)
		{
			this.colDef = colDef;
			this.columns = columns;
			InitializeComponent();
			localizationUpdater = new L.AutoUpdater(this);

			this.allowCustomText = allowCustomText;
			// Only the Rename button is tied to allowCustomText here.
			buttonRename.Visible = allowCustomText;
		}

		public ColumnDefinition[] Columns
		{
			get
			{
				return columns;
			}
		}

		public void LocalizeComponent()
		{
			this.Text = L.sOf("Configure Columns");
			labelHidden.Text = L.sOf("Invisible Columns");
			labelShown.Text = L.sOf("Visible Columns");
			buttonOK.Text = L.sOf("OK");
			buttonCancel.Text = L.sOf("Cancel");
			columnHeaderNameHidden.Text = L.sOf("column name", "Name");
			columnHeaderNameShown.Text = L.sOf("column name", "Name");
			columnHeaderOriginNameHidden.Text = L.sOf("Original Name");
			columnHeaderOriginNameShown.Text = L.sOf("Original Name");
		}

		/// <summary>
		/// Runs on the OK click, which also closes the dialog with DialogResult.OK, so Columns
		/// reflects the edits only after OK. For an item Text "Bytes", SubItems[1] "Size",
		/// SubItems[2] "Size", the result is (id, "Size", "Bytes"). With SubItems[1] empty,
		/// customText is "".
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			List<ColumnDefinition> cols = new List<ColumnDefinition>();
			foreach (ListViewItem lvi in listViewShown.Items)
			{
				columnDefinition.columnNames columnName = (columnDefinition.columnNames)lvi.Tag;
				cols.Add(new ColumnDefinition(columnName, lvi.SubItems[2].Text, string.IsNullOrEmpty(lvi.SubItems[1].Text) ? "" : lvi.Text));
			}
			foreach (ColumnDefinition sic in invisibleShownColumns)
			{
				cols.Add(sic);
			}
			// Marks where the visible group ends, matching how SelColumn_Load splits the array.
			cols.Add(new ColumnDefinition(columnDefinition.columnNames._separator, "", ""));
			foreach (ListViewItem lvi in listViewHidden.Items)
			{
				columnDefinition.columnNames columnName = (columnDefinition.columnNames)lvi.Tag;
				cols.Add(new ColumnDefinition(columnName, lvi.SubItems[2].Text, string.IsNullOrEmpty(lvi.SubItems[1].Text) ? "" : lvi.Text));
			}
			foreach (ColumnDefinition sic in invisibleHiddenColumns)
			{
				cols.Add(sic);
			}
			columns = cols.ToArray();
		}

		private void SelColumn_Load(object sender, EventArgs e)
		{
			bool visible = true;
			listViewShown.Items.Clear();
			listViewHidden.Items.Clear();
			foreach (ColumnDefinition cd in columns)
			{
				// Entries after the first separator count as hidden. A later separator keeps
				// visible false and is not added to either list.
				if (cd.Id == columnDefinition.columnNames._separator)
				{
					visible = false;
				}
				else
				{
					if (!colDef.isVisible(cd.Id))
					{
						if (visible)
						{
							invisibleShownColumns.Add(cd);
						}
						else
						{
							invisibleHiddenColumns.Add(cd);
						}
					}
					else
					{
						// Item layout used throughout: Text is the displayed name, SubItems[1] is
						// the original name only when a custom name is set (else ""), and
						// SubItems[2] always holds the original name.
						ListViewItem lvi = new ListViewItem();
						lvi.Tag = cd.Id;
						if (string.IsNullOrEmpty(cd.CustomText))
						{
							lvi.Text = cd.Text;
							lvi.SubItems.Add("");
						}
						else
						{
							lvi.Text = cd.CustomText;
							lvi.SubItems.Add(cd.Text);
						}
						lvi.SubItems.Add(cd.Text);
						if (visible)
						{
							listViewShown.Items.Add(lvi);
						}
						else
						{
							listViewHidden.Items.Add(lvi);
						}
					}
				}
			}
			showCustomNameColumn(listViewShown);
			showCustomNameColumn(listViewHidden);
		}

		/// <summary>
		/// Moves the selected items of from into to. When to has exactly one selected item, moved
		/// items go right after it. They are reversed because each is inserted at the same idxTo +
		/// 1. Selected A, B become B, A, and inserting B then A yields A, B.
		/// </summary>
		private void ExchangeListBoxItem(ListView from, ListView to)
		{
			ListViewItem lviSelTo = to.SelectedItems.Count == 1 ? to.SelectedItems[0] : null;
			foreach (ListViewItem lvi in to.SelectedItems)
			{
				lvi.Selected = false;
			}
			List<ListViewItem> itms = new List<ListViewItem>();
			foreach (ListViewItem lvi in from.SelectedItems)
			{
				itms.Add(lvi);
			}
			if (lviSelTo != null)
			{
				itms.Reverse();
			}
			from.BeginUpdate();
			to.BeginUpdate();
			foreach (ListViewItem lvi in itms)
			{
				// After a removal, selection moves to the item that took its place, or to the last
				// item if the removed one was at the end.
				int idx = lvi.Index;
				from.Items.Remove(lvi);
				if (idx >= from.Items.Count)
				{
					if (from.Items.Count > 0)
					{
						from.Items[from.Items.Count - 1].Selected = true;
					}
				}
				else
				{
					if (from.Items.Count > 0)
					{
						from.Items[idx].Selected = true;
					}
				}
				// Width -1 sizes the first column to its content.
				from.Columns[0].Width = -1;

				// The hidden list is sorted, so the item is simply added and sorting is reapplied.
				if (to.Sorting != SortOrder.None)
				{
					to.Items.Add(lvi);
					to.Sorting = SortOrder.Ascending;
				}
				else if (lviSelTo == null)
				{
					to.Items.Add(lvi);
					to.Items[to.Items.Count - 1].Selected = true;
				}
				else
				{
					int idxTo = lviSelTo.Index;
					if (idxTo >= to.Items.Count - 1)
					{
						to.Items.Add(lvi);
						to.Items[to.Items.Count - 1].Selected = true;
					}
					else
					{
						to.Items.Insert(idxTo + 1, lvi);
						to.Items[idxTo + 1].Selected = true;
					}
				}
				lvi.EnsureVisible();
				to.Columns[0].Width = -1;
				showCustomNameColumn(from);
				showCustomNameColumn(to);
			}
			itms.Clear();
			foreach (ListViewItem lvi in from.Items)
			{
				itms.Add(lvi);
			}
			from.Items.Clear();
			from.Items.AddRange(itms.ToArray());
			to.EndUpdate();
			from.EndUpdate();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			ExchangeListBoxItem(listViewHidden, listViewShown);
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			ExchangeListBoxItem(listViewShown, listViewHidden);
		}

		/// <summary>
		/// Ascending order lets each selected item move up one slot without jumping another
		/// selected one. Selected 2 and 3 go to 1 and 2. Nothing moves if the topmost selected item
		/// is already at index 0.
		/// </summary>
		private void buttonUp_Click(object sender, EventArgs e)
		{
			List<int> itms = new List<int>();
			foreach (int i in listViewShown.SelectedIndices)
			{
				itms.Add(i);
			}
			itms.Sort();
			if (itms.Count > 0 && itms[0] > 0)
			{
				foreach (int i in itms)
				{
					ListViewItem lvi = listViewShown.Items[i];
					listViewShown.Items.Remove(lvi);
					listViewShown.Items.Insert(i - 1, lvi);
				}
				listViewShown.Items[itms[0] - 1].EnsureVisible();
			}
		}

		/// <summary>
		/// Descending order is the mirror of buttonUp_Click. With 5 items and index 3 selected,
		/// removal leaves 4 items, so 3 + 1 &gt; 3 appends it at index 4.
		/// </summary>
		private void buttonDown_Click(object sender, EventArgs e)
		{
			List<int> itms = new List<int>();
			foreach (int i in listViewShown.SelectedIndices)
			{
				itms.Add(i);
			}
			itms.Sort();
			itms.Reverse();
			if (itms.Count > 0 && itms[0] < listViewShown.Items.Count - 1)
			{
				foreach (int i in itms)
				{
					ListViewItem lvi = listViewShown.Items[i];
					listViewShown.Items.Remove(lvi);
					if (i + 1 > listViewShown.Items.Count - 1)
					{
						listViewShown.Items.Add(lvi);
					}
					else
					{
						listViewShown.Items.Insert(i + 1, lvi);
					}
				}
				listViewShown.Items[itms[0] + 1].EnsureVisible();
			}
		}

		private void listView_KeyDown(object sender, KeyEventArgs e)
		{
			ListView lv = (ListView)sender;
			if (e.KeyData == Keys.F2 && lv.SelectedItems.Count > 0)
			{
				lv.SelectedItems[0].BeginEdit();
			}
		}

		/// <summary>
		/// Posted with BeginInvoke from listView_AfterLabelEdit. The ListView commits e.Label to
		/// the item after the handler returns, so the reset must run later to win.
		/// </summary>
		private delegate void ListViewForceItemUpdate(ListViewItem item, string text);
		private void listViewForceItemUpdate(ListViewItem item, string text)
		{
			item.Text = text;
		}

		/// <summary>
		/// A null Label means the edit was cancelled. A non-empty label different from the original
		/// marks the item custom by storing the original in SubItems[1]. An empty label, or one
		/// equal to the original, reverts the item. Typing "" on "Size" restores "Size".
		/// </summary>
		private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			ListView lv = (ListView)sender;
			ListViewItem lvi = lv.Items[e.Item];
			string text = lvi.SubItems[2].Text;
			string label = e.Label;
			if (label != null)
			{
				if (!string.IsNullOrEmpty(label) && !label.Equals(text))
				{
					lvi.SubItems[1].Text = text;
				}
				else
				{
					lvi.Text = text;
					lvi.SubItems[1].Text = string.Empty;
					lv.BeginInvoke(new ListViewForceItemUpdate(listViewForceItemUpdate), new object[] { lvi, text });
				}
				showCustomNameColumn(lv);
			}
		}

		/// <summary>
		/// Shows the second column and header only if some item has a custom name. The second
		/// column fills the rest of the width but never shrinks below its content. For a width of
		/// 302, 296 is usable: if the first column needs 120, the second gets 176.
		/// </summary>
		private void showCustomNameColumn(ListView listView)
		{
			if (listView != null)
			{
				bool customNamesUsed = false;
				foreach (ListViewItem lvi in listView.Items)
				{
					if (lvi.SubItems[1] != null && !string.IsNullOrEmpty(lvi.SubItems[1].Text))
					{
						customNamesUsed = true;
						break;
					}
				}
				// Detached while columns are resized so this method does not re-enter through
				// listView_SizeChanged.
				listView.SizeChanged -= listView_SizeChanged;
				{
					int width = listView.Width - 6;
					if (listView.Columns.Count >= 2)
					{
						if (customNamesUsed)
						{
							listView.Columns[0].Width = -1;
							int colOneNeeded = listView.Columns[0].Width;
							int colTwoNeeded = width - colOneNeeded;
							listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
							listView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
							if (colTwoNeeded > listView.Columns[1].Width)
							{
								listView.Columns[1].Width = colTwoNeeded;
							}
						}
						else
						{
							listView.HeaderStyle = ColumnHeaderStyle.None;
							listView.Columns[0].Width = width;
							listView.Columns[1].Width = 0;
						}
					}
					listView.SizeChanged += listView_SizeChanged;
				}
			}
		}

		private void listView_SizeChanged(object sender, EventArgs e)
		{
			ListView lv = (ListView)sender;
			showCustomNameColumn(lv);
		}

		/// <summary>
		/// Renames only with a single item selected in the shown list.
		/// </summary>
		private void buttonRename_Click(object sender, EventArgs e)
		{
			if (listViewShown.SelectedItems.Count == 1)
			{
				listViewShown.SelectedItems[0].BeginEdit();
			}
		}

		private void listViewShown_DoubleClick(object sender, EventArgs e)
		{
			if (allowCustomText && listViewShown.SelectedItems.Count == 1)
			{
				listViewShown.SelectedItems[0].BeginEdit();
			}
		}

		private void listViewShown_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the Rename button usable only for exactly one selected shown item, matching
			// buttonRename_Click.
			if (listViewShown.SelectedItems.Count == 1)
			{
				buttonRename.Enabled = true;
			}
			else
			{
				buttonRename.Enabled = false;
			}
		}
	}
}
