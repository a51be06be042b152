/*
 * A drop-down-list ComboBox that the grid hosts to edit the custom combo-box cells. A selection
 * change sets EditingControlValueChanged, marks the grid's current cell dirty, lets the base class
 * raise SelectedIndexChanged and then raises the control's own ValueChanged event. Its formatted
 * value is the selected item object itself, not text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewMyComboBoxEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private EventHandler valueChangedEventHandler = null;

        public DataGridViewMyComboBoxEditingControl()
            : base()
        {
            // DropDownList allows only listed items to be chosen, and no free text can be typed.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue
        // property.
        public object EditingControlFormattedValue
        {
            get
            {
                return SelectedItem;
            }
            set
            {
                // Selects the first entry that Equals value; null or an unmatched value leaves the
                // selection unchanged. This uses Equals, while the cell's parsing compares
                // ToString text.
                if (value != null)
                {
                    foreach (var item in this.Items)
                    {
                        if (item.Equals(value))
                        {
                            SelectedItem = item;
                            return;
                        }
                    }
                }
            }
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style.
            this.Font = dataGridViewCellStyle.Font;
        }
        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the ComboBox handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // Left and Right are not listed, so those keys, like any other key not listed,
                    // go to the grid.
                    return true;
                default:
                    return false;
            }
        }
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }
        public bool RepositionEditingControlOnValueChange => false;
        public DataGridView EditingControlDataGridView { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }
        // Add an event that is raised when the value of the
        // editing control changes.
        public event EventHandler ValueChanged
        {
            add
            {
                // Unlike the cell's single-handler events, these accessors combine handlers, so
                // several can be subscribed at once.
                this.valueChangedEventHandler += value;
            }
            remove
            {
                this.valueChangedEventHandler -= value;
            }
        }

        // Convert override mechanism to event.
        private void OnValueChanged(EventArgs e)
        {
            this.valueChangedEventHandler?.Invoke(this, e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Notify the DataGridView that the contents of the cell
            // have changed.
            this.EditingControlValueChanged = true;

            if (EditingControlDataGridView != null)
            {
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }

            base.OnSelectedIndexChanged(e);
            // Runs after the base raises SelectedIndexChanged, so SelectedIndexChanged subscribers
            // run before ValueChanged subscribers.
            OnValueChanged(e);
        }
    }
}
