/*
 * Defines event argument types for sub-item clicks, end of in-place editing, adding and removal,
 * and a list control with add and remove buttons. The add button runs Add, which checks
 * MaxListEntries and asks AddingItem handlers for a name. When no name comes back and an
 * EditControl is set, StartEditing lays that control over the new item; Enter, Escape or leaving
 * the control then leads to EndEditing, which raises SubItemEndEditing. editedItem is the state
 * StartEditing and EndEditing share. The remove button deletes the selected items one by one
 * through RemoveItem. UpdateButtons keeps both buttons' enabled state in step with the item count
 * and the selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Identifies a list view item and the index of one of its sub-items.
    /// </summary>
    public class SubItemEventArgs : EventArgs
    {
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; }
        /// <summary>
        /// Sub-item index within Item.SubItems; raised from a click, it is -1 when the click hit no
        /// sub-item.
        /// </summary>
        public int SubItem { get; }
    }

    /// <summary>
    /// The end of editing a sub-item: DisplayText is the text entered, Cancel whether the edit
    /// was abandoned.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel)
            : base(item, subItem)
        {
            DisplayText = display;
            Cancel = cancel;
        }

        /// <summary>
        /// Holds the editor's text even when Cancel is true. Handlers may change either property,
        /// but EndEditing reads neither back.
        /// </summary>
        public string DisplayText { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    /// <summary>
    /// Raised by the add button before an item is added; a handler names it or cancels it.
    /// </summary>
    public class EditableListViewAddingItemArgs : EventArgs
    {
        /// <summary>
        /// Null asks for in-place editing of a new item with empty text; any other value becomes
        /// the item's text.
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// When set, Add adds nothing.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public class EditableListViewItemsAddedOrRemovedArgs : EventArgs
    {
        /// <summary>
        /// Raised after the item has already left the list.
        /// </summary>
        public EditableListViewItemsAddedOrRemovedArgs(ListViewItem item)
        {
            Item = item;
        }

        public ListViewItem Item { get; }
    }

    /// <summary>
    /// A titled list with add and remove buttons. Add asks AddingItem for the new item's name; an
    /// item without a name is typed in place with EditControl (Enter accepts, Escape or leaving
    /// the control cancels) and ends with SubItemEndEditing. Remove takes out the selected items
    /// (ItemRemoved for each). At most MaxListEntries items are added.
    /// </summary>
    public class EditableListView : UserControl
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly ListView listView = new ListView();
        /// <summary>
        /// Supplied from outside and only positioned by this control; it needs no particular
        /// parent.
        /// </summary>
        private Control editControl;
        /// <summary>
        /// The item being edited, or null when no edit is open.
        /// </summary>
        private ListViewItem editedItem;

        public event EventHandler<EditableListViewAddingItemArgs> AddingItem;
        public event EventHandler<EditableListViewItemsAddedOrRemovedArgs> ItemRemoved;
        public event EventHandler<ListViewItemSelectionChangedEventArgs> ItemSelectionChanged;
        public event SubItemEventHandler SubItemClicked;
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        public EditableListView()
        {
            SuspendLayout();
            LabelTitle = new Label { AutoSize = true };
            LabelItem = new Label { AutoSize = true };
            ButtonAdd = new ThemedButton { Text = "+", AutoSize = true, MinimumSize = new Size(27, 27) };
            // Starts disabled because nothing is selected yet.
            ButtonRemove = new ThemedButton { Text = "-", AutoSize = true, MinimumSize = new Size(27, 27), Enabled = false };
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.Columns.Add(new ColumnHeader());
            listView.Dock = DockStyle.Fill;
            listView.ItemSelectionChanged += (sender, e) =>
            {
                ButtonRemove.Enabled = listView.SelectedItems.Count > 0;
                ItemSelectionChanged?.Invoke(this, e);
            };
            listView.MouseClick += ListView_MouseClick;
            listView.SizeChanged += (sender, e) => OnSizeChanged(e);
            ButtonAdd.Click += (sender, e) => Add();
            ButtonRemove.Click += (sender, e) => RemoveSelected();
            var buttons = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.TopDown, Margin = new Padding(0) };
            buttons.Controls.Add(ButtonAdd);
            buttons.Controls.Add(ButtonRemove);
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.RowCount = 3;
            // Column 0 and row 1 take all the remaining space, so the list grows with the control
            // while the title, buttons and item label keep their natural size.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle());
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle());
            table.Controls.Add(LabelTitle, 0, 0);
            table.Controls.Add(listView, 0, 1);
            table.Controls.Add(buttons, 1, 1);
            table.Controls.Add(LabelItem, 0, 2);
            Controls.Add(table);
            // No limit unless one is set.
            MaxListEntries = int.MaxValue;
            ResumeLayout(false);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Label LabelTitle { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Label LabelItem { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ThemedButton ButtonAdd { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ThemedButton ButtonRemove { get; }

        /// <summary>
        /// The control items are typed in with; it is shown over the item being edited.
        /// </summary>
        [Browsable(false)]
        public Control EditControl
        {
            get => editControl;
            set
            {
                // Unhooks the old control, so a replaced editor no longer ends edits here.
                if (editControl != null)
                {
                    editControl.KeyDown -= EditControl_KeyDown;
                    editControl.Leave -= EditControl_Leave;
                }
                editControl = value;
                if (editControl != null)
                {
                    // Kept hidden until StartEditing shows it.
                    editControl.Visible = false;
                    editControl.KeyDown += EditControl_KeyDown;
                    editControl.Leave += EditControl_Leave;
                }
            }
        }

        public int MaxListEntries { get; set; }

        /// <summary>
        /// Whether a neighbour of the removed items is selected afterwards.
        /// </summary>
        public bool ReselectAfterRemove { get; set; }

        [Browsable(false)]
        public ListView.ListViewItemCollection Items => listView.Items;

        [Browsable(false)]
        public ListView.SelectedListViewItemCollection SelectedItems => listView.SelectedItems;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ListView.ColumnHeaderCollection Columns => listView.Columns;

        public ImageList SmallImageList { get => listView.SmallImageList; set => listView.SmallImageList = value; }
        public ImageList StateImageList { get => listView.StateImageList; set => listView.StateImageList = value; }

        [Browsable(false)]
        public Size ListViewClientSize { get => listView.ClientSize; set => listView.ClientSize = value; }

        public void BeginUpdate() => listView.BeginUpdate();
        public void EndUpdate() => listView.EndUpdate();

        public ListViewItem AddItem(string text)
        {
            return AddItem(new ListViewItem(text));
        }

        public ListViewItem AddItem(ListViewItem item)
        {
            // MaxListEntries is not checked here; only the add button path checks it.
            // UpdateButtons disables the add button once the limit is reached.
            listView.Items.Add(item);
            UpdateButtons();
            return item;
        }

        public void RemoveItem(ListViewItem item)
        {
            // Null items and items belonging to another list are ignored.
            if (item != null && item.ListView == listView)
            {
                listView.Items.Remove(item);
                ItemRemoved?.Invoke(this, new EditableListViewItemsAddedOrRemovedArgs(item));
                UpdateButtons();
            }
        }

        public void ClearItems()
        {
            // Unlike RemoveItem, clearing raises no ItemRemoved.
            listView.Items.Clear();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // With MaxListEntries 3 and three items, the add button is disabled.
            ButtonAdd.Enabled = listView.Items.Count < MaxListEntries;
            ButtonRemove.Enabled = listView.SelectedItems.Count > 0;
        }

        private void Add()
        {
            if (listView.Items.Count >= MaxListEntries)
            {
                return;
            }
            var args = new EditableListViewAddingItemArgs();
            AddingItem?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            // An empty string stands in when no name was given.
            var item = AddItem(args.ItemName ?? "");
            if (args.ItemName == null && editControl != null)
            {
                StartEditing(item);
            }
        }

        private void RemoveSelected()
        {
            // Taken before any removal, so the reselection below can find a neighbour.
            int index = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : -1;
            // Iterates over a copy because each RemoveItem call changes SelectedItems.
            foreach (ListViewItem item in new System.Collections.ArrayList(listView.SelectedItems))
            {
                RemoveItem(item);
            }
            if (ReselectAfterRemove && listView.Items.Count > 0 && index >= 0)
            {
                // With A, B, C, D, E and C and D selected, index is 2; three items remain, so E is
                // selected. With A, B, C and only C selected, Math.Min(2, 1) selects B.
                listView.Items[Math.Min(index, listView.Items.Count - 1)].Selected = true;
            }
        }

        private void StartEditing(ListViewItem item)
        {
            editedItem = item;
            item.EnsureVisible();
            var bounds = item.Bounds;
            // The item bounds are in list-view client coordinates; going through screen
            // coordinates maps them into the editor's parent.
            var location = editControl.Parent != null ? editControl.Parent.PointToClient(listView.PointToScreen(bounds.Location)) : bounds.Location;
            // At least 100 pixels wide; the editor keeps its own height.
            editControl.Bounds = new Rectangle(location, new Size(Math.Max(bounds.Width, 100), editControl.Height));
            editControl.Text = item.Text;
            editControl.Visible = true;
            editControl.BringToFront();
            // Focus is needed so that moving away later raises Leave, which cancels the edit.
            editControl.Focus();
        }

        private void EndEditing(bool cancel)
        {
            if (editedItem == null)
            {
                return;
            }
            var item = editedItem;
            // Cleared before anything else, so any further call, such as Leave after Enter has
            // already ended the edit, returns at once.
            editedItem = null;
            editControl.Visible = false;
            if (!cancel)
            {
                // On cancel the item keeps its text; an item just added by Add stays with empty
                // text.
                item.Text = editControl.Text;
            }
            // Always reports sub-item 0, because only the item's main text is edited.
            SubItemEndEditing?.Invoke(this, new SubItemEndEditingEventArgs(item, 0, editControl.Text, cancel));
        }

        private void EditControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndEditing(e.KeyCode == Keys.Escape);
                // SuppressKeyPress keeps the key from reaching the editor as a character.
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void EditControl_Leave(object sender, EventArgs e)
        {
            // Leaving the editor counts as cancelling.
            EndEditing(true);
        }

        private void ListView_MouseClick(object sender, MouseEventArgs e)
        {
            var hit = listView.HitTest(e.Location);
            if (hit.Item != null)
            {
                SubItemClicked?.Invoke(this, new SubItemEventArgs(hit.Item, hit.Item.SubItems.IndexOf(hit.SubItem)));
            }
        }
    }
}
