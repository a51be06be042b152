/*
 * Lets the user choose which columns appear, in what order, and optionally under a custom name,
 * using a list of shown and a list of hidden columns. The load handler splits the Columns array at
 * its separator entry into the two lists and sets aside entries that the column definition does
 * not expose to the user; the OK handler rebuilds Columns in the same shape, with the set-aside
 * entries included. Each list item keeps the column id in Tag, the displayed name as its text, the
 * original name in the second subitem only when renamed, and the original name in the third
 * subitem always. The add, remove, up and down buttons move items, label edits record custom
 * names, and ShowCustomNameColumn resizes the columns after each change.
 */
using System;
using System.Collections.Generic;

namespace com.selraren
{
    public partial class SelectColumnsForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Immutable entry describing one column; null text or custom text becomes an empty string,
        /// so callers can test with string.IsNullOrEmpty.
        /// </summary>
        public class Column
        {
            public Column(ColumnDefinition.ColumnNames id, string text, string customText)
            {
                Id = id;
                Text = text ?? "";
                CustomText = customText ?? "";
            }
            public ColumnDefinition.ColumnNames Id { get; }
            public string Text { get; }
            public string CustomText { get; }
        }

        /// <summary>
        /// InitializeComponent must run before buttonRename is touched, because the buttons are
        /// created there.
        /// </summary>
        public SelectColumnsForm(ColumnDefinition colDef, Column[] columns, bool allowCustomText)
        {
            this.colDef  = colDef;
            Columns      = columns;
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            this.allowCustomText = allowCustomText;
            buttonRename.Visible = allowCustomText;
        }

        private ColumnDefinition colDef;
        /// <summary>
        /// Entries from the shown section that colDef.IsVisibleForUser rejects; they are not put in
        /// listViewShown but are written back by buttonOK_Click.
        /// </summary>
        private List<Column>    invisibleShownColumns  = new List<Column>();
        /// <summary>
        /// Entries from the hidden section that colDef.IsVisibleForUser rejects, treated the same
        /// way after the separator.
        /// </summary>
        private List<Column>    invisibleHiddenColumns = new List<Column>();
        /// <summary>
        /// Holds the input array until OK is clicked, then the rebuilt array; if the dialog is
        /// cancelled it stays as passed in.
        /// </summary>
        public  Column[]        Columns                { get; private set; }
        private bool            allowCustomText;
        private L.AutoUpdater   localizationUpdater;

        /// <summary>
        /// Replaces the designer placeholder texts, such as "SelColumn" and "labelHidden", on all
        /// captions and headers.
        /// </summary>
        public void LocalizeComponent()
        {
            Text                         = L.SOf("Configure Columns");
            labelHidden.Text             = L.SOf("Invisible Columns");
            labelShown.Text              = L.SOf("Visible Columns");
            buttonOK.Text                = L.SOf("OK");
            buttonCancel.Text            = L.SOf("Cancel");
            columnHeaderNameHidden.Text  = L.SOf("column name", "Name");
            columnHeaderNameShown.Text   = L.SOf("column name", "Name");
            columnHeaderOriginNameHidden.Text = L.SOf("Original Name");
            columnHeaderOriginNameShown.Text  = L.SOf("Original Name");
        }

        /// <summary>
        /// Rebuilds Columns as shown items, set-aside shown entries, the separator, hidden items,
        /// then set-aside hidden entries. Example: input [A, x, B, separator, C] with x rejected by
        /// IsVisibleForUser gives [A, B, x, separator, C].
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var list = new List<Column>();
            foreach ( System.Windows.Forms.ListViewItem item in listViewShown.Items )
            {
                var id         = (ColumnDefinition.ColumnNames)item.Tag;
                var customText = item.SubItems[2].Text;
                var text       = item.Text;
                // The third subitem, the original name, becomes Text; the displayed label becomes
                // CustomText only when the second subitem is non-empty, meaning the item was
                // renamed.
                list.Add( new Column( id, customText, string.IsNullOrEmpty(item.SubItems[1].Text)?"":text ) );
            }
            foreach ( var col in invisibleShownColumns )
            {
                list.Add( col );
            }
            list.Add( new Column( ColumnDefinition.ColumnNames._separator, "", "" ) );
            foreach ( System.Windows.Forms.ListViewItem item in listViewHidden.Items )
            {
                var id         = (ColumnDefinition.ColumnNames)item.Tag;
                var customText = item.SubItems[2].Text;
                var text       = item.Text;
                list.Add( new Column( id, customText, string.IsNullOrEmpty(item.SubItems[1].Text)?"":text ) );
            }
            foreach ( var col in invisibleHiddenColumns )
            {
                list.Add( col );
            }
            Columns        = list.ToArray();
        }

        /// <summary>
        /// Entries before the separator go to listViewShown and all later ones to listViewHidden;
        /// the separator itself is never listed.
        /// </summary>
        private void SelColumn_Load(object sender, EventArgs e)
        {
            var fShown = true;
            listViewShown.Items .Clear();
            listViewHidden.Items.Clear();

            foreach ( var col in Columns )
            {
                if ( col.Id == ColumnDefinition.ColumnNames._separator )
                    fShown = false;
                else if ( ! colDef.IsVisibleForUser(col.Id) )
                    if ( fShown )
                        invisibleShownColumns.Add(col);
                    else
                        invisibleHiddenColumns.Add(col);
                else
                {
                    var item   = new System.Windows.Forms.ListViewItem ()   { Tag = col.Id };
                    // A custom name is displayed as the item text, and the original name then
                    // fills the second subitem so the Original Name column can show it.
                    if ( string.IsNullOrEmpty(col.CustomText) )
                    {
                        item.Text            = col.Text;
                        item.SubItems.Add("");
                    }
                    else
                    {
                        item.Text            = col.CustomText;
                        item.SubItems.Add(col.Text);
                    }
                    // The third subitem always keeps the original name; the rename and OK handlers
                    // read it.
                    item.SubItems.Add(col.Text);
                    if ( fShown )
                        listViewShown.Items.Add( item );
                    else
                        listViewHidden.Items.Add( item );
                }
            }
            ShowCustomNameColumn( listViewShown );
            ShowCustomNameColumn( listViewHidden );
        }

        /// <summary>
        /// Moves every selected item of one list to the other. If the target list has exactly one
        /// selected item, the moved items go right after it in their original order; otherwise they
        /// are appended, or re-sorted into a sorted list.
        /// </summary>
        private void ExchangeListBoxItem(System.Windows.Forms.ListView from, System.Windows.Forms.ListView to)
        {
            System.Windows.Forms.ListViewItem itemAfterExchange = to.SelectedItems.Count == 1 ? to.SelectedItems[0] : null;
            foreach ( System.Windows.Forms.ListViewItem i in to.SelectedItems )
                i.Selected = false;
            var fromItems = new List<System.Windows.Forms.ListViewItem>();
            foreach ( System.Windows.Forms.ListViewItem i in from.SelectedItems ) fromItems.Add(i) ;
            // Each item is inserted at the anchor's index plus one, so inserting in reverse keeps
            // the order. Example: P and Q after an anchor at index 2: Q goes to 3, then P to 3,
            // giving anchor, P, Q.
            if ( itemAfterExchange != null ) fromItems.Reverse();
            from.BeginUpdate();
            to  .BeginUpdate();
            foreach ( var i in fromItems )
            {
                var indexOfItem = i.Index;

                from.Items.Remove(i);
                // After removal, the item that took the removed position, or the new last item, is
                // selected so the source list keeps a selection.
                if ( indexOfItem >= from.Items.Count )
                {
                    if ( from.Items.Count >  0 )
                        from.Items[from.Items.Count-1].Selected = true;
                }
                else
                    if ( from.Items.Count >  0 )
                        from.Items[indexOfItem].Selected = true;
                // A width of -1 sizes the first column to its longest entry.
                from.Columns[0].Width = -1;

                if ( to.Sorting != System.Windows.Forms.SortOrder.None )
                {
                    to.Items.Add(i);
                    // Reassigning Sorting re-sorts the list with the new item; only listViewHidden
                    // is set to sort ascending in the designer.
                    to.Sorting = System.Windows.Forms.SortOrder.Ascending;
                }
                else if ( itemAfterExchange == null )
                {
                    to.Items.Add(i);
                    to.Items[to.Items.Count-1].Selected = true;
                }
                else
                {
                    var index = itemAfterExchange.Index;
                    if ( index >= to.Items.Count-1 )
                    {
                        to.Items.Add(i);
                        to.Items[to.Items.Count-1].Selected = true;
                    }
                    else
                    {
                        to.Items.Insert(index+1, i);
                        to.Items[index+1].Selected = true;
                    }
                }
                i.EnsureVisible();
                to.Columns[0].Width = -1;
                ShowCustomNameColumn( from );
                ShowCustomNameColumn( to   );
            }
            fromItems.Clear();
            // Clears the source list and adds its remaining items back in their current order.
            foreach ( System.Windows.Forms.ListViewItem i in from.Items ) fromItems.Add(i) ;
            from.Items.Clear();
            from.Items.AddRange( fromItems.ToArray() );
            to  .EndUpdate();
            from.EndUpdate();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            ExchangeListBoxItem( listViewHidden, listViewShown );
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ExchangeListBoxItem( listViewShown, listViewHidden );
        }

        /// <summary>
        /// Indices are handled in ascending order so each item moves one place up past an
        /// unselected neighbour. Nothing moves if the topmost selection is already at index 0.
        /// Example: selection 2 and 3 becomes 1 and 2.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            var list = new List<int>();
            foreach ( var i in listViewShown.SelectedIndices ) list.Add((int)i) ;
            list.Sort();
            if ( list.Count > 0 && list[0] > 0 )
            {
                foreach ( var i in list )
                {
                    var item = listViewShown.Items[i];
                    listViewShown.Items.Remove(item);
                    listViewShown.Items.Insert(i-1, item);
                }
                listViewShown.Items[list[0]-1].EnsureVisible();
            }
        }

        /// <summary>
        /// Indices are handled in descending order so lower items do not shift the ones still to
        /// move. After removal, an item whose target is past the end is appended instead of
        /// inserted. Example: five items with index 3 selected: removal leaves four, 4 exceeds 3,
        /// so the item is appended at index 4.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            var list = new List<int>();
            foreach ( var i in listViewShown.SelectedIndices ) list.Add((int)i) ;
            list.Sort();
            list.Reverse();
            if ( list.Count > 0 && list[0] < listViewShown.Items.Count-1 )
            {
                foreach ( var i in list )
                {
                    var item = listViewShown.Items[i];
                    listViewShown.Items.Remove(item);
                    if ( i+1 > listViewShown.Items.Count-1 )
                        listViewShown.Items.Add(item);
                    else
                        listViewShown.Items.Insert(i+1, item);
                }
                listViewShown.Items[list[0]+1].EnsureVisible();
            }
        }

        /// <summary>
        /// F2 starts label editing on the first selected item in either list.
        /// </summary>
        private void listView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var listView = (System.Windows.Forms.ListView)sender;

            if ( e.KeyData == System.Windows.Forms.Keys.F2 && listView.SelectedItems.Count > 0 )
                listView.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Delegate for BeginInvoke, so the item text is set again after the label edit event has
        /// finished.
        /// </summary>
        private delegate void ListViewForceItemUpdate(System.Windows.Forms.ListViewItem item, string text);
        private void listViewForceItemUpdate(System.Windows.Forms.ListViewItem item, string text)
        {
            item.Text = text;
        }

        /// <summary>
        /// A null label means the edit was cancelled, and nothing changes. A non-empty label that
        /// differs from the original name marks the item as renamed by storing the original name in
        /// the second subitem.
        /// </summary>
        private void listView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            var listView = (System.Windows.Forms.ListView)sender;
            var item     = listView.Items[e.Item];
            var text     = item.SubItems[2].Text;
            var newText  = e.Label;
            if ( newText != null )
            {
                if (  !string.IsNullOrEmpty(newText) && ! newText.Equals(text) )
                {
                    item.SubItems[1].Text = text;
                }
                else
                {
                    // An empty label, or one equal to the original name, reverts the item: the
                    // original text is restored, the second subitem cleared, and the text set
                    // again through BeginInvoke once the control has applied the edited label.
                    item.Text = text;
                    item.SubItems[1].Text = string.Empty;
                    listView.BeginInvoke( new ListViewForceItemUpdate (listViewForceItemUpdate), item, text);
                }
                ShowCustomNameColumn( listView );
            }
        }

        /// <summary>
        /// Shows the Original Name column only when some item has a non-empty second subitem.
        /// Otherwise the header is hidden and the name column takes the full width.
        /// </summary>
        private void ShowCustomNameColumn( System.Windows.Forms.ListView listView )
        {
            if ( listView != null )
            {
                bool fShowCustomText = false;
                foreach ( System.Windows.Forms.ListViewItem item in listView.Items )
                    if ( item.SubItems[1] != null && ! string.IsNullOrEmpty(item.SubItems[1].Text) )
                    {
                        fShowCustomText = true;
                        break;
                    }
                // Detached while resizing so that width and header changes made here do not
                // re-enter this method through listView_SizeChanged.
                listView.SizeChanged -= listView_SizeChanged;
                int availableWidth = listView.Width - 6;
                if ( listView.Columns.Count >= 2 )
                {
                    if ( fShowCustomText )
                    {
                        listView.Columns[0].Width = -1;
                        var widthColumn1 = listView.Columns[0].Width;
                        // The second column gets the rest of the width, or its content width if
                        // that is larger. Example: width 267 gives 261 available; a first column
                        // of 100 leaves 161.
                        var widthColumn2 = availableWidth - widthColumn1;
                        listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                        listView.Columns[1].AutoResize( System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent );
                        if ( widthColumn2 > listView.Columns[1].Width )
                            listView.Columns[1].Width = widthColumn2;
                    }
                    else
                    {
                        listView.HeaderStyle      = System.Windows.Forms.ColumnHeaderStyle.None;
                        listView.Columns[0].Width = availableWidth;
                        listView.Columns[1].Width = 0;
                    }
                }
                listView.SizeChanged += listView_SizeChanged;
            }
        }

        private void listView_SizeChanged(object sender, EventArgs e)
        {
            var listView = (System.Windows.Forms.ListView)sender;
            ShowCustomNameColumn( listView );
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            // Renaming needs exactly one selection, the same condition that enables this button.
            if ( listViewShown.SelectedItems.Count == 1 )
                listViewShown.SelectedItems[0].BeginEdit();
        }

        private void listViewShown_DoubleClick(object sender, EventArgs e)
        {
            // Double-click renaming is allowed only when custom text is allowed, the same flag
            // that makes the rename button visible.
            if ( allowCustomText && listViewShown.SelectedItems.Count == 1 )
                listViewShown.SelectedItems[0].BeginEdit();
        }

        private void listViewShown_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonRename.Enabled = listViewShown.SelectedItems.Count == 1;
        }
    }
}
