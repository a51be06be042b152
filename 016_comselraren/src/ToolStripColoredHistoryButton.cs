/*
 * Drives a toolbar split button from a ColoredHistoryItemCollection. The button part toggles
 * DefaultObjectActive, or asks for a new item when there is no default object. The drop-down is
 * rebuilt from the items each time it opens; it selects an item or runs the add, edit, remove and
 * clear commands. Every change of the default object goes through OnDefaultObjectChanged, which
 * raises events, drops activity when no default is left and refreshes the look. Handlers of the
 * adding, editing and removing events pass objects back through the args' Object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Split button over a history of items (filters): the first item is the default object,
    /// which the button part switches on and off; the drop-down lists the items (with their
    /// colours) and offers new, edit, remove and clear. The effective object is the default object
    /// while it is active, else null. With no items the button part adds a new one.
    /// </summary>
    public class ToolStripColoredHistoryButton : ToolStripSplitButton
    {
        private ColoredHistoryItemCollection items = new ColoredHistoryItemCollection();
        /// <summary>
        /// Backs DefaultObjectActive; OnDefaultObjectChanged clears it whenever the default object
        /// becomes null.
        /// </summary>
        private bool defaultObjectActive;
        private Image normalImage;
        private Image disableImage;

        public event EventHandler<ColoredHistoryItemEventArgs> DefaultObjectChanged;
        public event EventHandler<ColoredHistoryItemEventArgs> DefaultObjectActiveChanged;
        public event EventHandler<ColoredHistoryItemEventArgs> AddingNewItem;
        public event EventHandler<ColoredHistoryItemEventArgs> AddedNewItem;
        public event EventHandler<ColoredHistoryItemEventArgs> EditingItem;
        public event EventHandler<ColoredHistoryItemEventArgs> EditedItem;
        public event EventHandler<ColoredHistoryItemEventArgs> RemovingItem;
        public event EventHandler<ColoredHistoryItemEventArgs> EffectiveObjectChanged;

        public ToolStripColoredHistoryButton()
        {
            // A ContextMenuStrip replaces the default drop-down, and FillDropDown rebuilds its
            // entries on each opening so they match the current items and state.
            DropDown = new ContextMenuStrip();
            DropDownOpening += (sender, e) => FillDropDown();
            ShowColors = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColoredHistoryItemCollection Items
        {
            get => items;
            set
            {
                // A null collection is replaced by an empty one, so the other members can use
                // items without null checks.
                items = value ?? new ColoredHistoryItemCollection();
                UpdateAppearance();
            }
        }

        public object DefaultObject
        {
            get => items.DefaultItem;
            set
            {
                // Null is ignored, and so is a value equal to the current default, so
                // DefaultObjectChanged fires only on a real change and null cannot clear the
                // default here.
                if (value != null && !Equals(value, items.DefaultItem))
                {
                    items.DefaultItem = value;
                    OnDefaultObjectChanged();
                }
            }
        }

        [Browsable(false)]
        public object DefaultItem => items.DefaultItem;

        public bool DefaultObjectActive
        {
            get => defaultObjectActive;
            set
            {
                // The two events fire only when the value changes, but the appearance is refreshed
                // on every set.
                if (value != defaultObjectActive)
                {
                    defaultObjectActive = value;
                    DefaultObjectActiveChanged?.Invoke(this, new ColoredHistoryItemEventArgs(DefaultObject, value));
                    EffectiveObjectChanged?.Invoke(this, new ColoredHistoryItemEventArgs(EffectiveObject, value));
                }
                UpdateAppearance();
            }
        }

        [Browsable(false)]
        public object EffectiveObject => defaultObjectActive ? DefaultObject : null;

        public bool ShowColors { get; set; }
        public string AddNewItemEntryText { get; set; }
        public string EditCurrentItemText { get; set; }
        public string RemoveCurrentItemText { get; set; }
        public string ClearItemsText { get; set; }
        public string NewItemTemplateText { get; set; }
        public string NormalToolTipText { get; set; }
        public string NormalButtonText { get; set; }
        public string DisableToolTipText { get; set; }
        public string DisableButtonText { get; set; }
        public string NewItemToolTipText { get; set; }
        public string NewItemButtonText { get; set; }

        /// <summary>
        /// Shown while the default object is inactive (a click activates it).
        /// </summary>
        public Image NormalImage
        {
            get => normalImage;
            set { normalImage = value; UpdateAppearance(); }
        }

        /// <summary>
        /// Shown while the default object is active (a click deactivates it).
        /// </summary>
        public Image DisableImage
        {
            get => disableImage;
            set { disableImage = value; UpdateAppearance(); }
        }

        protected virtual ToolStripMenuItem CreateMenuItem(string text)
            => new ToolStripMenuItem(text);

        protected virtual ToolStripMenuItem CreateMenuItem(string text, Image image)
            => new ToolStripMenuItem(text, image);

        protected override void OnButtonClick(EventArgs e)
        {
            base.OnButtonClick(e);
            // With no default object the click offers a new item; otherwise it toggles activity,
            // raising the activity and effective-object events each time.
            if (DefaultObject == null)
            {
                AddNewItem();
            }
            else
            {
                DefaultObjectActive = !DefaultObjectActive;
            }
        }

        private void FillDropDown()
        {
            DropDownItems.Clear();
            foreach (object o in items)
            {
                // A colour swatch is shown only when ShowColors is on and the collection maps the
                // object to a non-empty colour.
                ToolStripMenuItem item = ShowColors && !items.ObjectToColor(o).IsEmpty
                    ? CreateMenuItem(items.ObjectToDisplayText(o), ColorImage(items.ObjectToColor(o)))
                    : CreateMenuItem(items.ObjectToDisplayText(o));
                // Uses reference comparison: only the entry that is the default object itself is
                // checked, and only while it is active.
                item.Checked = defaultObjectActive && o == DefaultObject;
                item.Click += (sender, e) => SelectItem(o);
                DropDownItems.Add(item);
            }
            if (items.Count > 0)
            {
                DropDownItems.Add(new ToolStripSeparator());
            }
            // Commands with null or empty text are left out; edit and remove are disabled without
            // a default object, and clear is disabled without items.
            AddCommand(AddNewItemEntryText, true, AddNewItem);
            AddCommand(EditCurrentItemText, DefaultObject != null, EditItem);
            AddCommand(RemoveCurrentItemText, DefaultObject != null, RemoveItem);
            AddCommand(ClearItemsText, items.Count > 0, ClearItems);
        }

        private void AddCommand(string text, bool enabled, Action action)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var item = CreateMenuItem(text);
                item.Enabled = enabled;
                item.Click += (sender, e) => action();
                DropDownItems.Add(item);
            }
        }

        private static Image ColorImage(Color color)
        {
            // A 16x16 icon: the fill covers pixels 2 to 13, and DrawRectangle with size 11
            // outlines the same pixels, 2 to 13, framing the swatch with a 2-pixel margin.
            var image = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(image))
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, 2, 2, 12, 12);
                g.DrawRectangle(Pens.Black, 2, 2, 11, 11);
            }
            return image;
        }

        /// <summary>
        /// Selecting a different object makes it the default and raises the change. Selecting the
        /// current one only activates it, which raises no events if it is already active.
        /// </summary>
        private void SelectItem(object o)
        {
            if (o != DefaultObject)
            {
                items.DefaultItem = o;
                OnDefaultObjectChanged();
            }
            DefaultObjectActive = true;
        }

        private void AddNewItem()
        {
            var e = new ColoredHistoryItemEventArgs(null, true);
            AddingNewItem?.Invoke(this, e);
            // A handler supplies the new object in e.Object; if none does, nothing changes.
            // Otherwise the object becomes the default and is activated, so EffectiveObjectChanged
            // fires once: from OnDefaultObjectChanged if it was already active, else from the
            // DefaultObjectActive setter.
            if (e.Object != null)
            {
                items.DefaultItem = e.Object;
                AddedNewItem?.Invoke(this, e);
                OnDefaultObjectChanged();
                DefaultObjectActive = true;
            }
        }

        private void EditItem()
        {
            object old = DefaultObject;
            var e = new ColoredHistoryItemEventArgs(old, defaultObjectActive);
            EditingItem?.Invoke(this, e);
            // Only a different object (by reference) is written to items[0]; EditedItem gets both
            // the old and the new object.
            if (e.Object != null && e.Object != old)
            {
                items[0] = e.Object;
                EditedItem?.Invoke(this, new ColoredHistoryItemEventArgs(old, e.Object, defaultObjectActive));
                OnDefaultObjectChanged();
            }
        }

        private void RemoveItem()
        {
            var e = new ColoredHistoryItemEventArgs(DefaultObject, defaultObjectActive);
            RemovingItem?.Invoke(this, e);
            // The handler may swap e.Object, and that object is the one removed;
            // OnDefaultObjectChanged then reports whatever default the collection holds next.
            items.Remove(e.Object);
            OnDefaultObjectChanged();
        }

        private void ClearItems()
        {
            items.Clear();
            OnDefaultObjectChanged();
        }

        private void OnDefaultObjectChanged()
        {
            DefaultObjectChanged?.Invoke(this, new ColoredHistoryItemEventArgs(DefaultObject, defaultObjectActive));
            // Losing the default object also deactivates, raising the activity and
            // effective-object events if it was active. A remaining, active default raises
            // EffectiveObjectChanged because the effective object may now be a different one.
            if (DefaultObject == null)
            {
                DefaultObjectActive = false;
            }
            else if (defaultObjectActive)
            {
                EffectiveObjectChanged?.Invoke(this, new ColoredHistoryItemEventArgs(EffectiveObject, true));
            }
            UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            if (DefaultObject == null)
            {
                SetLook(normalImage, NewItemButtonText, NewItemToolTipText);
            }
            else if (defaultObjectActive)
            {
                SetLook(disableImage ?? normalImage, DisableButtonText, DisableToolTipText);
            }
            else
            {
                SetLook(normalImage, NormalButtonText, NormalToolTipText);
            }
        }

        private void SetLook(Image image, string text, string toolTipText)
        {
            // A null image or text leaves the current one in place, but the tooltip is always
            // assigned, so a null tooltip text clears it.
            if (image != null)
            {
                Image = image;
            }
            if (text != null)
            {
                Text = text;
            }
            ToolTipText = toolTipText;
        }
    }
}
