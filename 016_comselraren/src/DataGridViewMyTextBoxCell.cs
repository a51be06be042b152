/*
 * A text cell whose value type is chosen at construction. For int, long, uint or ulong, entered
 * text is parsed as decimal, or as hexadecimal when it starts with 0x, and stored as that number;
 * any other type keeps the text. The cell records in isHex whether the last parsed text was hex,
 * and GetFormattedValue then shows values in lowercase hex with a 0x prefix. Editing uses the
 * grid's standard text box: InitializeEditingControl loads the value's text and hooks the stored
 * ValueChanged handler to the box's TextChanged and, through ctl_KeyPress, to its KeyPress, and
 * DetachEditingControl removes both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewMyTextBoxCell : DataGridViewMyCell
    {
        /// <summary>
        /// Decides how ParseString converts text and which type ValueType reports to the grid.
        /// </summary>
        private Type valueType;
        /// <summary>
        /// Set by ParseString and read by GetFormattedValue. It applies to whatever value the cell
        /// shows, and Clone sets valueType but not this field.
        /// </summary>
        private bool isHex;

        /// <summary>
        /// Without a type argument the cell keeps text as entered.
        /// </summary>
        public DataGridViewMyTextBoxCell() : this(typeof(string))
        {
        }

        public DataGridViewMyTextBoxCell(Type valueType)
            : base()
        {
            this.valueType = valueType;
        }

        public override object Clone()
        {
            DataGridViewMyTextBoxCell cell = (DataGridViewMyTextBoxCell)base.Clone();
            cell.valueType = this.valueType;
            return cell;
        }

        public override void DetachEditingControl()
        {
            DataGridViewTextBoxEditingControl ctl = this.DataGridView?.EditingControl as DataGridViewTextBoxEditingControl;
            if (ctl != null)
            {
                // The removal runs even if nothing was subscribed, which is a no-op for events.
                ctl.TextChanged -= this.valueChangedEventHandler;
                ctl.KeyPress -= ctl_KeyPress;
            }
            base.DetachEditingControl();
        }

        // Sets the value of the editing control to the current cell value.
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewTextBoxEditingControl ctl = this.DataGridView.EditingControl as DataGridViewTextBoxEditingControl;

            if (ctl != null)
            {
                // Uses the value's own ToString, so a number shown as "0xff" is edited as "255".
                ctl.Text = this.Value == null ? "" : this.Value.ToString();
                if (this.valueChangedEventHandler != null)
                {
                    ctl.TextChanged += this.valueChangedEventHandler;
                    // KeyPress is forwarded only when a ValueChanged handler exists, and both
                    // subscriptions are removed when the edit ends.
                    ctl.KeyPress += ctl_KeyPress;
                }
            }
        }

        private void ctl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes the KeyPressEventArgs on as plain EventArgs, so the handler runs for each key
            // press as well as for each text change.
            valueChangedEventHandler?.Invoke(sender, e);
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

                // In edit mode the raw edited text is returned without parsing, unlike in the
                // other custom cells.
                return this.EditedFormattedValue;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null)
            {
                return "";
            }

            if (!this.isHex)
            {
                return value.ToString();
            }
            else
            {
                // Example: 255 shows as "0xff", and an int -1 shows as "0xffffffff", which
                // Convert.ToInt32 with base 16 reads back as -1.
                return string.Format("0x{0:x}", value);
            }
        }

        private object ParseString(string s)
        {
            if (s != null)
            {
                try
                {
                    // The prefix check ignores case, so "0XFF" also takes the hex path.
                    if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        this.isHex = true;

                        if (this.valueType == typeof(int))
                        {
                            // Convert accepts the 0x prefix when base 16 is given.
                            return Convert.ToInt32(s, 16);
                        }
                        else if (this.valueType == typeof(long))
                        {
                            // For example, "0x1F" becomes 31 as an int or a long.
                            return Convert.ToInt64(s, 16);
                        }
                        else if (this.valueType == typeof(uint))
                        {
                            return Convert.ToUInt32(s, 16);
                        }
                        else if (this.valueType == typeof(ulong))
                        {
                            return Convert.ToUInt64(s, 16);
                        }
                        else
                        {
                            // Text of a string or any other value type is kept as entered, and
                            // shown as it is.
                            this.isHex = false;
                            return s;
                        }
                    }
                    else
                    {
                        // Any decimal entry switches the cell's display back to decimal.
                        this.isHex = false;

                        if (this.valueType == typeof(int))
                        {
                            // Decimal conversion uses the current culture, so "-5" becomes -5 for
                            // int.
                            return Convert.ToInt32(s);
                        }
                        else if (this.valueType == typeof(long))
                        {
                            return Convert.ToInt64(s);
                        }
                        else if (this.valueType == typeof(uint))
                        {
                            return Convert.ToUInt32(s);
                        }
                        else if (this.valueType == typeof(ulong))
                        {
                            return Convert.ToUInt64(s);
                        }
                        else
                        {
                            // Non-numeric text is passed through unchanged, for string and any
                            // other value type, as in the hex branch above.
                            return s;
                        }
                    }
                }
                catch
                {

                }
            }

            // Reached for null input and for any text that Convert rejects, such as "12a" for int
            // or "4294967296" for uint, so the cell receives null instead of an exception.
            return null;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue == null)
            {
                return null;
            }

            // Any formatted object is parsed through its ToString text.
            return ParseString(formattedValue.ToString());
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

        // Specify the type of the cell's editing control.
        public override Type EditType => typeof(DataGridViewTextBoxEditingControl);

        // Specify the type of the cell's value member.
        public override Type ValueType => this.valueType;

        // Specify the type of the cell's default value.
        public override object DefaultNewRowValue => "";
    }
}
