/*
 * Lets a grid column hold DateTime values that are shown in a fixed day, month, year and time
 * pattern and edited in a DateTimePicker. The cell formats its value with the pattern held in its
 * Style.Format, parses edited text back with DateTime.Parse, and draws itself in Paint. When
 * editing starts, InitializeEditingControl copies the cell value into the picker and hooks the
 * handler stored by DataGridViewMyCell to the picker's ValueChanged. Each change in the picker
 * then marks the grid's current cell dirty before the event is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewDateTimePickerCell : DataGridViewMyCell
    {
        public DataGridViewDateTimePickerCell()
            : base()
        {
            // Gives the cell the same pattern the editing control uses as CustomFormat;
            // GetFormattedValue reads it back from here.
            this.Style.Format = "dd. MMM. yyyy, HH:mm:ss";
        }

        // Sets the value of the editing control to the current cell value.
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid creates the control of the type named by EditType before this call, and the
            // as-cast relies on that.
            DataGridViewDateTimePickerEditingControl ctl = this.DataGridView.EditingControl as DataGridViewDateTimePickerEditingControl;

            // A null cell value opens the picker at the current time; any other value must be a
            // DateTime, or the cast throws.
            ctl.Value = this.Value == null ? DateTime.Now : (DateTime)this.Value;

            // The base class stores a single handler, so at most that one is added to the picker
            // here.
            if (this.valueChangedEventHandler != null)
            {
                ctl.ValueChanged += this.valueChangedEventHandler;
            }
        }

        // Determines the value of the cell when in edit mode.
        public override object EditedValue
        {
            get
            {
                // Outside edit mode the stored value is returned unchanged. In edit mode the
                // displayed text is parsed again, and DateTime.Parse throws FormatException on
                // text the current culture cannot read.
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
                // An empty string for null makes Paint draw no text; any other value must be a
                // DateTime.
                return "";
            }

            return ((DateTime)value).ToString(this.Style.Format);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (formattedValue == null)
            {
                return null;
            }

            return DateTime.Parse(formattedValue.ToString());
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
            // The text is inset by 2 pixels on each side and centred vertically. paintParts is not
            // consulted, so background, text and border are drawn on every call.
            string formattedString = formattedValue != null ? formattedValue.ToString() : null;
            StringFormat format = new StringFormat(StringFormat.GenericDefault)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };

            Rectangle textBounds = new Rectangle(cellBounds.X + 2, cellBounds.Y, cellBounds.Width - 4, cellBounds.Height);

            // Selected cells use the style's selection colours for both the fill and the text.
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

            // The border is drawn last so that it sits over the filled background.
            this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }

        // Specify the type of the cell's editing control.
        public override Type EditType => typeof(DataGridViewDateTimePickerEditingControl);

        // Specify the type of the cell's value member.
        public override Type ValueType => typeof(DateTime);

        // Specify the type of the cell's default value.
        public override object DefaultNewRowValue => DateTime.Now;
    }

    class DataGridViewDateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public DataGridViewDateTimePickerEditingControl()
        {
            // Matches the cell's Style.Format pattern; Format must be Custom for CustomFormat to
            // take effect.
            this.CustomFormat = "dd. MMM. yyyy, HH:mm:ss";
            this.Format = DateTimePickerFormat.Custom;
            // Without the check box the picker cannot be put into an unchecked state.
            this.ShowCheckBox = false;
        }

        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue
        // property.
        public object EditingControlFormattedValue
        {
            get
            {
                DateTime value = this.Value;
                // Formatted with the literal pattern rather than CustomFormat, so both must be
                // kept in step.
                return value.ToString("dd. MMM. yyyy, HH:mm:ss");
            }
            set
            {
                // Values that are not strings are ignored; strings go through DateTime.Parse,
                // which throws on text it cannot read.
                if (value is string s)
                {
                    this.Value = DateTime.Parse(s);
                }
            }
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // Besides the font, only the drop-down calendar's text and background colours follow
            // the cell style.
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }
        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the DateTimePicker handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // These navigation keys stay with the picker, so it can move between date
                    // parts; returning false leaves any other key to the grid.
                    return true;
                default:
                    return false;
            }
        }
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }
        /// <summary>
        /// False means the grid does not resize or move the control when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange => false;
        public DataGridView EditingControlDataGridView { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => base.Cursor;
        /// <summary>
        /// The flag and the dirty notice come before base.OnValueChanged raises ValueChanged, so
        /// the handlers, including the one the cell attached, already see the cell as dirty.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Notify the DataGridView that the contents of the cell
            // have changed.
            this.EditingControlValueChanged = true;

            if (this.EditingControlDataGridView != null)
            {
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }

            base.OnValueChanged(eventargs);
        }
    }
}
