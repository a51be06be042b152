/*
 * A grid cell that takes its value from a list of arbitrary objects, shows the chosen object's
 * ToString text and is edited in a drop-down list. Each cell has its own Items list; the column
 * exposes the template's list, and Clone copies the entries into the new cell. When editing
 * starts, InitializeEditingControl fills the grid's editing control from Items, selects the
 * current value and attaches the stored SelectedIndexChanged and ValueChanged handlers, and
 * DetachEditingControl removes them again. Text is mapped back to an item by comparing ToString
 * results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewMyComboBoxCell : DataGridViewMyCell
    {
        /// <summary>
        /// Holds one handler: adding replaces the stored one, and removing clears it whatever
        /// handler is passed.
        /// </summary>
        private EventHandler selectedIndexChangedEventHandler = null;

        public event EventHandler SelectedIndexChanged
        {
            add
            {
                this.selectedIndexChangedEventHandler = value;
            }
            remove
            {
                this.selectedIndexChangedEventHandler = null;
            }
        }

        public DataGridViewMyComboBoxCell() : base()
        {
            this.Items = new List<object>();
        }

        public override object Clone()
        {
            // Creates a fresh cell and copies only the item references; anything else on the cell
            // starts at its default.
            var dataGridViewMyComboBoxCell = new DataGridViewMyComboBoxCell();

            foreach (var item in this.Items)
            {
                dataGridViewMyComboBoxCell.Items.Add(item);
            }

            return dataGridViewMyComboBoxCell;
        }

        // Sets the value of the editing control to the current cell value.
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewMyComboBoxEditingControl ctl = this.DataGridView.EditingControl as DataGridViewMyComboBoxEditingControl;
            if (ctl != null)
            {
                // The editing control may still hold another cell's entries, so it is cleared
                // before this cell's Items are added.
                ctl.Items.Clear();
                foreach (var item in this.Items)
                {
                    ctl.Items.Add(item);
                }
                // The selection is made before the handlers are attached, so this initial
                // selection does not reach them.
                ctl.SelectedItem = this.Value;

                if (this.selectedIndexChangedEventHandler != null)
                {
                    // These subscriptions are undone in DetachEditingControl, so a reused editing
                    // control does not build up repeated handlers across edits.
                    ctl.SelectedIndexChanged += this.selectedIndexChangedEventHandler;
                }

                if (this.valueChangedEventHandler != null)
                {
                    // A selection change in the control raises SelectedIndexChanged and then
                    // ValueChanged, so the two stored handlers run in that order.
                    ctl.ValueChanged += this.valueChangedEventHandler;
                }
            }
        }

        public override void DetachEditingControl()
        {
            DataGridViewMyComboBoxEditingControl ctl = this.DataGridView?.EditingControl as DataGridViewMyComboBoxEditingControl;
            if (ctl != null)
            {
                if (this.selectedIndexChangedEventHandler != null)
                {
                    // Removes whichever handlers are stored now, before the base class releases
                    // the control.
                    ctl.SelectedIndexChanged -= this.selectedIndexChangedEventHandler;
                }

                if (this.valueChangedEventHandler != null)
                {
                    ctl.ValueChanged -= this.valueChangedEventHandler;
                }
            }

            base.DetachEditingControl();
        }

        // Determines the value of the cell when in edit mode.
        public override object EditedValue
        {
            get
            {
                if (!this.IsInEditMode)
                {
                    return this.Value;
                }

                // If in edit mode, return the string format for
                // parsing.
                return this.ParseFormattedValue(this.EditedFormattedValue, null, null, null);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null)
            {
                return "";
            }

            // Shows the item's ToString text; null shows as empty.
            return value.ToString();
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue != null)
            {
                foreach (var item in this.Items)
                {
                    // Matching is by text, so the first entry wins when two entries share one.
                    // Example: with items 1 and "1", text "1" returns the int 1.
                    if (item.ToString() == formattedValue.ToString())
                    {
                        return item;
                    }
                }
                return null;
            }

            return null;
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Painting works the same as in the other custom cells: paintParts is ignored, the
            // text is inset by 2 pixels, and selected cells use selection colours.
            string formattedString = formattedValue != null ? formattedValue.ToString() : null;
            StringFormat format = new StringFormat(StringFormat.GenericDefault)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };

            Rectangle textBounds = new Rectangle(cellBounds.X + 2, cellBounds.Y, cellBounds.Width - 4, cellBounds.Height);

            if ((cellState & DataGridViewElementStates.Selected) != 0)
            {
                graphics.FillRectangle(new SolidBrush(cellStyle.SelectionBackColor), cellBounds);
                graphics.DrawString(formattedString, cellStyle.Font, new SolidBrush(cellStyle.SelectionForeColor), textBounds, format);
            }
            else
            {
                graphics.FillRectangle(new SolidBrush(cellStyle.BackColor), cellBounds);
                graphics.DrawString(formattedString, cellStyle.Font, new SolidBrush(cellStyle.ForeColor), textBounds, format);
            }

            this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }

        public List<object> Items { get; }

        // Specify the type of the cell's editing control.
        public override Type EditType => typeof(DataGridViewMyComboBoxEditingControl);

        // Specify the type of the cell's value member.
        public override Type ValueType
        {
            get
            {
                // The value type is taken from the first item's runtime type, for example int for
                // items 3 and 5, and is null while Items is empty.
                if (this.Items.Count > 0)
                {
                    return this.Items[0].GetType();
                }

                return null;
            }
        }

        // Specify the type of the cell's formatted value.
        public override Type FormattedValueType => typeof(string);

        // Specify the type of the cell's default value.
        public override object DefaultNewRowValue => null;
    }
}
