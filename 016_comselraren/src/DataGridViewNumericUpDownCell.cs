/*
 * A grid cell that holds int or long values and edits them in a NumericUpDown that the grid hosts.
 * When editing starts, the cell sets the spin box's range to the value type's limits and loads the
 * current value. While the cell is editing, EditedValue reads the decimal back as the value type,
 * and typed text is parsed through decimal the same way. Each change marks the grid's current cell
 * dirty so the grid commits it.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Grid cell for whole numbers (int or long), edited in a spin box.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewMyCell
    {
        private readonly Type valueType;

        /// <summary>
        /// With no argument, the cell holds int.
        /// </summary>
        public DataGridViewNumericUpDownCell() : this(typeof(int))
        {
        }

        /// <summary>
        /// Any type other than int gets the long range in the editor, while conversions still
        /// target valueType.
        /// </summary>
        public DataGridViewNumericUpDownCell(Type valueType)
        {
            this.valueType = valueType;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (DataGridView.EditingControl is EditingControl ctl)
            {
                // The range follows valueType, so converting the spin box's decimal back cannot
                // overflow the target type.
                ctl.Minimum = valueType == typeof(int) ? int.MinValue : long.MinValue;
                ctl.Maximum = valueType == typeof(int) ? int.MaxValue : long.MaxValue;
                // A null value, such as a new row's, shows as 0.
                ctl.Value = Value == null ? 0 : Convert.ToDecimal(Value);
                if (valueChangedEventHandler != null)
                {
                    ctl.ValueChanged += valueChangedEventHandler;
                }
            }
        }

        public override object EditedValue
        {
            get
            {
                if (IsInEditMode && DataGridView.EditingControl is EditingControl ctl)
                {
                    // Convert.ChangeType rounds a fractional decimal to a whole number of
                    // valueType.
                    return Convert.ChangeType(ctl.Value, valueType);
                }
                return Value;
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // Text that does not parse gives null instead of throwing. For example, "42" becomes
            // 42 as an int and "4x" becomes null.
            return decimal.TryParse(formattedValue?.ToString(), out decimal value) ? Convert.ChangeType(value, valueType) : null;
        }

        public override Type EditType => typeof(EditingControl);

        public override Type ValueType => valueType;

        public override object DefaultNewRowValue => 0;

        /// <summary>
        /// The spin box that edits the cell.
        /// </summary>
        public class EditingControl : NumericUpDown, IDataGridViewEditingControl
        {
            public DataGridView EditingControlDataGridView { get; set; }
            public int EditingControlRowIndex { get; set; }
            public bool EditingControlValueChanged { get; set; }
            public Cursor EditingPanelCursor => Cursors.Default;
            public bool RepositionEditingControlOnValueChange => false;

            public object EditingControlFormattedValue
            {
                get => Value.ToString();
                // Text that does not parse sets 0, and a parsed number is clamped into
                // Minimum..Maximum, because setting Value outside that range throws. For example,
                // 1e12 becomes int.MaxValue under the int range.
                set => Value = decimal.TryParse(value?.ToString(), out decimal v) ? Math.Max(Minimum, Math.Min(Maximum, v)) : 0;
            }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) => EditingControlFormattedValue;

            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
                Font = dataGridViewCellStyle.Font;
            }

            public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
            {
                // Masking with KeyCode drops Shift, Ctrl and Alt, so these keys stay with the
                // control even with a modifier held.
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Home:
                    case Keys.End:
                        return true;
                }
                // Other keys go to the control unless the grid wants them.
                return !dataGridViewWantsInputKey;
            }

            public void PrepareEditingControlForEdit(bool selectAll)
            {
                if (selectAll)
                {
                    Select(0, Text.Length);
                }
            }

            protected override void OnValueChanged(EventArgs e)
            {
                // Flags the edit and notifies the grid, so it treats the cell as changed and
                // commits the value when editing ends.
                EditingControlValueChanged = true;
                EditingControlDataGridView?.NotifyCurrentCellDirty(true);
                base.OnValueChanged(e);
            }
        }
    }
}
