/*
 * Edits a call-search filter through a tab page: text boxes for calling and called parties, a
 * recorded date range, two time-of-day pickers, a device name, a call direction and a grid of
 * field/operation/value restrictions. The control works on its own copy of a Filter.Expression.
 * UpdateControls pushes that copy into the controls and ReadFromControls pulls the controls back
 * into it. The updatingControls flag blocks the pull while a push or relocalization runs. Grid
 * events keep each row's operation list and value cell matched to its chosen field, using colDef.
 * Edits in the text boxes, pickers, direction combo and grid are reported through AnyValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    public class AdvancedDisplayFilterTabPageControl : FilterTabPageControl, ILocalizableComponent
    {
        /// <summary>
        /// Private copy of the filter being edited; the constructor and the AdvancedExpression
        /// setter each build a new Expression from the value passed in, so edits here never touch
        /// the caller's object.
        /// </summary>
        private Filter.Expression expression;
        /// <summary>
        /// Supplies the selectable fields, their display text, the operations allowed per field and
        /// the value cell type per field.
        /// </summary>
        private ColumnDefinition colDef;
        private DataGridViewImageButtonColumn deleteColumn;
        /// <summary>
        /// Field a row held when editing of its field cell began; compared with the newly chosen
        /// field so that re-picking the same field keeps the row's operation and value.
        /// </summary>
        private FieldName editingFieldName;
        /// <summary>
        /// Help icon whose tooltip is currently shown by a click, or null; lets a second click on
        /// the same icon hide it again.
        /// </summary>
        private Control controlShowingToolTip;
        /// <summary>
        /// True while UpdateControls or LocalizeComponent writes into the controls, so
        /// ReadFromControls ignores the change events those writes raise.
        /// </summary>
        private bool updatingControls;
        private L.AutoUpdater localizationUpdater;

        public AdvancedDisplayFilterTabPageControl()
            : this(null, null, null, false)
        {
        }

        public AdvancedDisplayFilterTabPageControl(DisplayFilterForm select, ColumnDefinition colDef, Filter.Expression expression, bool hideDateFields) : base(select, hideDateFields)
        {
            this.colDef = colDef;
            // Copy first, before InitializeComponent, so the expression exists when designer-wired
            // events start firing.
            this.expression = new Filter.Expression(expression);

            InitializeComponent();

            // LocalizeComponent sets its own delays, which replace these whenever it runs.
            toolTipPlaceholder.InitialDelay = 2000;
            toolTipPlaceholder.AutoPopDelay = 50000;
            // Added after the designer's three columns, so the delete button is always the last
            // column.
            deleteColumn = new DataGridViewImageButtonColumn(DefaultResources.edit_delete);
            dataGridViewRestrictions.Columns.Add(deleteColumn);

            if (colDef != null)
            {
                float fieldWidth = 0f;
                foreach (ColumnDefinition.ColumnNames name in colDef.ShowColumns)
                {
                    // Enum names beginning with an underscore and fields the user may not see are
                    // left out of the field list.
                    if (name.ToString()[0] != '_' && this.colDef.IsVisibleForUser(name))
                    {
                        string text = colDef.ColText(name);
                        fieldColumn.Items.Add(new FieldName(name, text));
                        Size tb = TextRenderer.MeasureText(text, dataGridViewRestrictions.Font);
                        if (tb.Width > fieldWidth)
                            fieldWidth = tb.Width;
                    }
                }

                // Grows the designer width by the widest field text; with the designer's 38 and a
                // widest text of 120 px the column becomes 158.
                fieldColumn.Width += (int)fieldWidth;
            }

            dataGridViewRestrictions.EditMode = DataGridViewEditMode.EditOnEnter;

            localizationUpdater = new L.AutoUpdater(this);
        }

        public void LocalizeComponent()
        {
            updatingControls = true;
            groupBoxCallsFrom.Text = L.SOf("Calls from (calling party number or name)");
            labelFromIncl.Text = L.SOf("Including");
            labelFromExcl.Text = L.SOf("Excluding");
            groupBoxCallsTo.Text = L.SOf("Calls to (called party number or name)");
            labelToIncl.Text = L.SOf("Including");
            labelToExcl.Text = L.SOf("Excluding");
            groupBoxRecorded.Text = L.SOf("Recorded");
            groupBoxTimeOfDay.Text = L.SOf("Time of day");
            dateTimePickerFromTime.CustomFormat = L.SOf("HH:mm:ss");
            dateTimePickerToTime.CustomFormat = L.SOf("HH:mm:ss");
            labelTimeFrom.Text = L.SOf("time range", "From");
            labelTimeTo.Text = L.SOf("time range", "To");
            labelDevice.Text = L.SOf("On telephone circuit");
            labelDirection.Text = L.SOf("Call direction");
            groupBoxCallParameters.Text = L.SOf("Call parameters");
            // The combo index is cast straight to CallOrigination.Direction in ReadFromControls
            // and back in UpdateControls, so these three items must stay in enum order, with index
            // 0 meaning no direction restriction. Re-adding them also resets the selection to the
            // first item.
            this.comboBoxDir.Items.Clear();
            this.comboBoxDir.Items.AddRange(new object[] {
                L.SOf("All calls"),
                L.SOf("Inbound calls"),
                L.SOf("Outbound calls")});
            this.comboBoxDir.Text = (string)comboBoxDir.Items[0];
            groupBoxFurtherRestrictions.Text = L.SOf("Advanced Search");
            fieldColumn.HeaderText = L.SOf("Field");
            opColumn.HeaderText = L.SOf("Operation");
            valueColumn.HeaderText = L.SOf("Value");

            // Both help icons show the same text from GetToolTip.
            toolTipPlaceholder.SetToolTip(pictureBoxHelp1, GetToolTip());
            toolTipPlaceholder.SetToolTip(pictureBoxHelp2, GetToolTip());
            toolTipPlaceholder.ToolTipTitle = L.SOf("Search Assistance");
            // Setting AutomaticDelay resets the other ToolTip delays, so it must come before
            // InitialDelay and AutoPopDelay or those two would be overwritten.
            toolTipPlaceholder.AutomaticDelay = 0;
            toolTipPlaceholder.InitialDelay = 10;
            toolTipPlaceholder.AutoPopDelay = 32000;

            // Labels in one group get a common width so their text boxes line up; labels in the
            // two groups are sized independently.
            AdjustControlWidth(new Control[] { labelFromExcl, labelFromIncl, labelToExcl, labelToIncl, labelDevice, labelDirection });
            AdjustControlWidth(new Control[] { labelTimeFrom, labelTimeTo });

            AdjustColumnsWidth();
            updatingControls = false;
        }

        /// <summary>
        /// Gives every control in the array the largest PreferredSize width among them; for
        /// preferred widths 60, 75 and 68 all three become 75.
        /// </summary>
        private void AdjustControlWidth(Control[] controls)
        {
            int maxWidth = 0;

            foreach (Control c in controls)
            {
                if (maxWidth < c.PreferredSize.Width)
                    maxWidth = c.PreferredSize.Width;
            }

            foreach (Control c in controls)
            {
                Label l = c as Label;
                // AutoSize is switched off on labels, otherwise a label would shrink back to its
                // own text width and undo the assignment below.
                if (l != null)
                    l.AutoSize = false;

                c.Width = maxWidth;
            }
        }

        /// <summary>
        /// Recomputes the field column width from the current, possibly relocalized, field texts.
        /// Unlike the constructor it sets the width instead of adding to it, so repeated calls do
        /// not keep widening the column.
        /// </summary>
        private void AdjustColumnsWidth()
        {
            if (colDef != null)
            {
                float fieldWidth = 0f;
                foreach (ColumnDefinition.ColumnNames name in colDef.ShowColumns)
                {
                    if (name.ToString()[0] != '_' && colDef.IsVisibleForUser(name))
                    {
                        Size tb = TextRenderer.MeasureText(colDef.ColText(name), dataGridViewRestrictions.Font);
                        if (tb.Width > fieldWidth)
                            fieldWidth = tb.Width;
                    }
                }

                // Leaves room for the drop-down button; with a widest text of 120 px and a 17 px
                // scroll bar the column becomes 137.
                fieldColumn.Width = (int)fieldWidth + SystemInformation.VerticalScrollBarWidth;
                // The operation and value columns size themselves (AutoSizeMode AllCells and Fill);
                // a width below their minimum, such as a list view's -2 and -1, throws.
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Filter.Expression AdvancedExpression
        {
            get
            {
                return expression;
            }

            set
            {

                // Copies the value; controls are refreshed only once the page is loaded, otherwise
                // the copy waits until the controls are first filled.
                expression = new Filter.Expression(value);
                if (loaded)
                    UpdateControls();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Filter.ExpressionBase ExpressionBase
        {
            get
            {
                return AdvancedExpression;
            }

            set
            {
                // Only a Filter.Expression is accepted; any other type, and null, ends in
                // InvalidCastException.
                if (value is Filter.Expression fc)
                    AdvancedExpression = fc;
                else
                    throw new InvalidCastException();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsEmpty
        {
            get
            {
                // Once loaded, the controls are the current state and are checked directly,
                // because the expression may not yet hold the latest edits; before that the
                // expression is checked.
                if (loaded)
                {
                    if (textBoxFromExcl.Text.Length != 0)
                        return false;
                    if (textBoxFromIncl.Text.Length != 0)
                        return false;
                    if (textBoxToExcl.Text.Length != 0)
                        return false;
                    if (textBoxToIncl.Text.Length != 0)
                        return false;

                    if (dateTimeRangeControlRecorded.Range.MinimumValid == true)
                        return false;
                    if (dateTimeRangeControlRecorded.Range.MaximumValid == true)
                        return false;
                    if (dateTimePickerFromTime.Checked == true)
                        return false;
                    if (dateTimePickerToTime.Checked == true)
                        return false;

                    if (textBoxDevice.Text.Length != 0)
                        return false;
                    if (comboBoxDir.SelectedIndex != 0)
                        return false;

                    // The grid's empty new-entry row always counts as one row, so more than one
                    // row means at least one restriction.
                    if (dataGridViewRestrictions.Rows.Count > 1)
                        return false;
                }
                else
                {
                    if (expression.CallsFromExcl.Length != 0)
                        return false;
                    if (expression.CallsFromIncl.Length != 0)
                        return false;
                    if (expression.CallsToExcl.Length != 0)
                        return false;
                    if (expression.CallsToIncl.Length != 0)
                        return false;

                    if (expression.DateFromActive == true)
                        return false;
                    if (expression.DateToActive == true)
                        return false;
                    if (expression.TimeFromActive == true)
                        return false;
                    if (expression.TimeToActive == true)
                        return false;

                    if (expression.DeviceName.Length != 0)
                        return false;

                    if (expression.CallDir != CallOrigination.Direction.All)
                        return false;

                    if (expression.restrictions.Count > 0)
                        return false;
                }

                return true;
            }
        }


        protected override void ReadFromControls()
        {
            // Skipped during UpdateControls and LocalizeComponent, so change events raised while
            // the controls are being filled cannot overwrite the expression with half-filled
            // values.
            if (!updatingControls)
            {
                // The expression's name is kept in the parent's caption; UpdateControls writes it
                // back there.
                if (Parent != null)
                    expression.Name = Parent.Text;

                expression.CallsFromExcl = textBoxFromExcl.Text;
                expression.CallsFromIncl = textBoxFromIncl.Text;
                expression.CallsToExcl = textBoxToExcl.Text;
                expression.CallsToIncl = textBoxToIncl.Text;

                expression.DateFromActive = dateTimeRangeControlRecorded.Range.MinimumValid;
                expression.DateFrom = dateTimeRangeControlRecorded.Range.Minimum;
                expression.DateToActive = dateTimeRangeControlRecorded.Range.MaximumValid;
                expression.DateTo = dateTimeRangeControlRecorded.Range.Maximum;

                expression.TimeFromActive = dateTimePickerFromTime.Checked;
                expression.TimeFrom = dateTimePickerFromTime.Value.TimeOfDay;
                expression.TimeToActive = dateTimePickerToTime.Checked;
                expression.TimeTo = dateTimePickerToTime.Value.TimeOfDay;

                expression.DeviceName = textBoxDevice.Text;
                expression.CallDir = (CallOrigination.Direction)comboBoxDir.SelectedIndex;

                // The restrictions list is cleared and rebuilt from the grid under a lock, so code
                // locking the same list never sees it half-filled.
                lock (expression.restrictions)
                {
                    expression.restrictions.Clear();
                    foreach (DataGridViewRow viewRow in dataGridViewRestrictions.Rows)
                    {
                        DataGridViewMyComboBoxCell fieldComboBox = (DataGridViewMyComboBoxCell)viewRow.Cells[fieldColumn.Index];
                        DataGridViewMyCell operationComboBox = (DataGridViewMyCell)viewRow.Cells[opColumn.Index];
                        DataGridViewMyCell valueComboBox = (DataGridViewMyCell)viewRow.Cells[valueColumn.Index];

                        // Rows missing a field, operation or value, such as the new-entry row, are
                        // not turned into restrictions.
                        if (    fieldComboBox != null && fieldComboBox.Value != null
                            && operationComboBox != null && operationComboBox.Value != null
                            && valueComboBox != null && valueComboBox.Value != null)
                        {
                            FieldName fieldName = (FieldName)fieldComboBox.Value;
                            Filter.Expression.Restriction r = new Filter.Expression.Restriction()
                            {
                                Field = fieldName.Name,
                                Operation = operationComboBox.Value.ToString(),
                                Value = valueComboBox.EditedValue,
                            };
                            
                            expression.restrictions.Add(r);
                        }
                    }
                }
            }
        }

        protected override void UpdateControls()
        {

            updatingControls = true;
            if (Parent != null)
                Parent.Text = expression.Name;

            textBoxFromExcl.Text = expression.CallsFromExcl;
            textBoxFromIncl.Text = expression.CallsFromIncl;
            textBoxToExcl.Text = expression.CallsToExcl;
            textBoxToIncl.Text = expression.CallsToIncl;

            Range<DateTime> rd = new Range<DateTime>()
            {
                Minimum = expression.DateFrom,
                MinimumValid = expression.DateFromActive,
                Maximum = expression.DateTo,
                MaximumValid = expression.DateToActive,
            };

            dateTimeRangeControlRecorded.Range = rd;

            // The picker needs a full DateTime, so the time of day is placed on a fixed date; a
            // TimeFrom of 13:45:30.5 becomes 2000-01-01 13:45:30, dropping the milliseconds.
            dateTimePickerFromTime.Value = new DateTime(2000, 1, 1, expression.TimeFrom.Hours, expression.TimeFrom.Minutes, expression.TimeFrom.Seconds);
            dateTimePickerFromTime.Checked = expression.TimeFromActive;
            dateTimePickerToTime.Value = new DateTime(2000, 1, 1, expression.TimeTo.Hours, expression.TimeTo.Minutes, expression.TimeTo.Seconds);
            dateTimePickerToTime.Checked = expression.TimeToActive;

            textBoxDevice.Text = expression.DeviceName;
            comboBoxDir.SelectedIndex = (int)expression.CallDir;

            // Rows are rebuilt from scratch; each Rows.Add below raises RowsAdded, which enables
            // that row's delete button and editable cells.
            dataGridViewRestrictions.Rows.Clear();

            lock (expression.restrictions)
            {
                foreach (Filter.Expression.Restriction r in expression.restrictions)
                {
                    // Each row is built from clones of the row template and of each column's cell
                    // template so that no cell is shared between rows.
                    DataGridViewRow viewRow = (DataGridViewRow)dataGridViewRestrictions.RowTemplate.Clone();

                    // column "Field"
                    DataGridViewMyComboBoxCell fieldCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions.Columns[fieldColumn.Index].CellTemplate.Clone();
                    // Equal by field to the FieldName items in the column's list, so the matching
                    // item is shown even though this is a new object.
                    fieldCell.Value = new FieldName(r.Field, colDef.ColText(r.Field));
                    viewRow.Cells.Add(fieldCell);

                    // column "Operation"
                    DataGridViewMyComboBoxCell operationCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions.Columns[opColumn.Index].CellTemplate.Clone();
                    // Items must be filled before Value is set, so the stored operation is one of
                    // the cell's choices.
                    operationCell.Items.Clear();
                    operationCell.Items.AddRange(colDef.GetPossibleOperations(r.Field));
                    operationCell.Value = r.Operation;
                    viewRow.Cells.Add(operationCell);

                    // column "Value"
                    DataGridViewMyCell value = colDef.CreateFilterDataGridViewCell(r.Field);
                    value.Value = r.Value;
                    viewRow.Cells.Add(value);

                    dataGridViewRestrictions.Rows.Add(viewRow);
                }
            }

            // Recorded dates are shown but locked when the base class says date fields are hidden.
            groupBoxRecorded.Enabled = !hideDateFields;
            updatingControls = false;
        }

        /// <summary>
        /// Keeps the grid's last, empty row inert: its operation and value cells get their own
        /// clones and are read-only until a field is picked. When a new empty row appears at index
        /// i, the row above it at i - 1 is the one the user just started, so its delete button and
        /// its operation and value cells are switched on. Rows added by UpdateControls are not new
        /// rows and are switched on directly.
        /// </summary>
        private void dataGridViewRestrictions_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridViewRow viewRow = dataGridViewRestrictions.Rows[e.RowIndex];

            if (viewRow.IsNewRow)
            {
                DataGridViewMyComboBoxCell fieldCell = viewRow.Cells[fieldColumn.Index] as DataGridViewMyComboBoxCell;
                if (fieldCell != null)
                {
                    fieldCell.SelectedIndexChanged += fieldCell_SelectedIndexChanged;
                }

                viewRow.Cells[opColumn.Index] = (DataGridViewCell)(viewRow.Cells[opColumn.Index].Clone());
                viewRow.Cells[valueColumn.Index] = (DataGridViewCell)(viewRow.Cells[valueColumn.Index].Clone());

                viewRow.Cells[opColumn.Index].ReadOnly = true;
                viewRow.Cells[valueColumn.Index].ReadOnly = true;

                // At index 0 there is no row above, so nothing else is switched on.
                viewRow = e.RowIndex > 0 ? dataGridViewRestrictions.Rows[e.RowIndex - 1] : null;
            }

            if (viewRow != null)
            {
                ((DataGridViewImageButtonCell)viewRow.Cells[deleteColumn.Index]).Enabled = true;

                viewRow.Cells[opColumn.Index].ReadOnly = false;
                viewRow.Cells[valueColumn.Index].ReadOnly = false;
            }

            dataGridViewRestrictions.Invalidate();
            // A new row can bring wider content, so the field column is resized.
            AdjustColumnsWidth();

            AnyValueChanged(sender, e);

        }

        private void dataGridViewRestrictions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a negative row index, and the last row is the empty new-entry
            // row, so neither is deleted.
            if (e.ColumnIndex == deleteColumn.Index && e.RowIndex >= 0 && e.RowIndex != dataGridViewRestrictions.RowCount - 1)
            {
                dataGridViewRestrictions.Rows.RemoveAt(e.RowIndex);
                AnyValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Replaces the row's value cell with the type the field needs, set to that type's default,
        /// and refills the operation list with the field's operations, selecting the first. Called
        /// only when the field actually changes, so an existing operation and value survive
        /// re-picking the same field.
        /// </summary>
        private void UpdateValueCellType(ColumnDefinition.ColumnNames fieldName, int rowIndex)
        {
            DataGridViewMyCell vc = colDef.CreateFilterDataGridViewCell(fieldName);
            vc.Value = vc.DefaultNewRowValue;
            dataGridViewRestrictions[valueColumn.Index, rowIndex] = vc;

            DataGridViewMyComboBoxCell cb = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[opColumn.Index, rowIndex];
            object[] possibleOps = colDef.GetPossibleOperations(fieldName);
            cb.Items.Clear();
            cb.Items.AddRange(possibleOps);
            cb.Value = possibleOps[0];

            AnyValueChanged();
        }

        /// <summary>
        /// Raised by the combo editing control while the user picks a field; the row index comes
        /// from that control.
        /// </summary>
        private void fieldCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewMyComboBoxEditingControl cell = sender as DataGridViewMyComboBoxEditingControl;

            if (cell != null)
            {
                FieldName fn = cell.SelectedItem as FieldName;

                if (fn != null)
                {
                    // editingFieldName is null when the cell had no field before editing, so any
                    // choice counts as a change.
                    if (editingFieldName != null)
                    {
                        /* Aenderung der Value-Eigenschaft durch Aenderung der Typvorgabe in Abhaengigkeit von Field */
                        if (editingFieldName.Name != fn.Name)
                        {
                            UpdateValueCellType(fn.Name, cell.EditingControlRowIndex);
                        }
                    }
                    else
                    {
                        UpdateValueCellType(fn.Name, cell.EditingControlRowIndex);
                    }
                }
            }
        }

        private void opCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            AnyValueChanged();
        }

        private void valueCell_ValueChanged(object sender, EventArgs e)
        {
            AnyValueChanged();
        }


        /// <summary>
        /// Remembers the field the cell held before editing and subscribes to the change events of
        /// the cell being edited, so picking a field, an operation or a value is seen while the
        /// editor is still open.
        /// </summary>
        private void dataGridViewRestrictions_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewMyCell cell;

            if (e.ColumnIndex == fieldColumn.Index)
            {
                DataGridViewMyComboBoxCell boxCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (boxCell.Value != null)
                {
                    editingFieldName = (FieldName)boxCell.Value;
                    boxCell.SelectedIndexChanged += fieldCell_SelectedIndexChanged;
                }
            }
            else if (e.ColumnIndex == opColumn.Index)
            {
                DataGridViewMyComboBoxCell boxCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (boxCell.Value != null)
                {
                    boxCell.SelectedIndexChanged += opCell_SelectedIndexChanged;
                }
            }

            cell = (DataGridViewMyCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];

            if (cell != null)
            {
                cell.ValueChanged += valueCell_ValueChanged;
            }
        }

        /// <summary>
        /// Applies the field choice again when editing ends, which covers a commit without a
        /// selection-change event, then forgets the remembered field so the next edit starts clean.
        /// </summary>
        private void dataGridViewRestrictions_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == fieldColumn.Index)
            {
                DataGridViewMyComboBoxCell cell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (cell.Value != null)
                {
                    FieldName fn = (FieldName)cell.Value;

                    if (editingFieldName != null)
                    {
                        /* Aenderung der Value-Eigenschaft durch Aenderung der Typvorgabe in Abhaengigkeit von Field */
                        if (editingFieldName.Name != fn.Name)
                        {
                            UpdateValueCellType(fn.Name, cell.RowIndex);
                        }
                    }
                    else
                    {
                        UpdateValueCellType(fn.Name, cell.RowIndex);
                    }
                }

                editingFieldName = null;
            }
            else
            {
                // Edits in the operation or value column are reported when the cell editor closes.
                AnyValueChanged();
            }
        }

        private void AnyValueChanged(object sender, EventArgs e)
        {
            AnyValueChanged();
        }
        #region Helpers

        /// <summary>
        /// Handling DataError keeps DataGridView from showing its own error dialog; the exception
        /// message is written to the console.
        /// </summary>
        private void dataGridViewRestrictions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Console.WriteLine("DataError exception: " + e.Exception.Message.ToString());
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Toggles the help tooltip by click: clicking the icon already showing it hides it;
        /// clicking another icon hides the old one and shows the text at the icon's right edge,
        /// halfway down, for 10000 ms.
        /// </summary>
        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;

            if (c != null)
            {
                if (c == controlShowingToolTip)
                {
                    toolTipPlaceholder.Hide(controlShowingToolTip);
                    controlShowingToolTip = null;
                }
                else
                {
                    if (controlShowingToolTip != null)
                    {
                        toolTipPlaceholder.Hide(controlShowingToolTip);
                    }

                    toolTipPlaceholder.Show(GetToolTip(), c, c.Width, c.Height / 2, 10000);
                    controlShowingToolTip = c;
                }
            }
        }

        private void pictureBoxHelp_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pictureBoxHelp_MouseLeave(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipPlaceholder = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxFurtherRestrictions = new ThemedGroupBox();
            this.dataGridViewRestrictions = new System.Windows.Forms.DataGridView();
            this.groupBoxTimeOfDay = new ThemedGroupBox();
            this.tableLayoutPanelTimeOfDay = new System.Windows.Forms.TableLayoutPanel();
            this.labelTimeFrom = new System.Windows.Forms.Label();
            this.labelTimeTo = new System.Windows.Forms.Label();
            this.dateTimePickerFromTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerToTime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxRecorded = new ThemedGroupBox();
            this.dateTimeRangeControlRecorded = new DateTimeRangeControl();
            this.groupBoxCallsTo = new ThemedGroupBox();
            this.tableLayoutPanelCallsTo = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxHelp2 = new ThemedPictureBox();
            this.labelToIncl = new System.Windows.Forms.Label();
            this.labelToExcl = new System.Windows.Forms.Label();
            this.textBoxToExcl = new System.Windows.Forms.TextBox();
            this.textBoxToIncl = new System.Windows.Forms.TextBox();
            this.groupBoxCallsFrom = new ThemedGroupBox();
            this.tableLayoutPanelCallsFrom = new System.Windows.Forms.TableLayoutPanel();
            this.labelFromIncl = new System.Windows.Forms.Label();
            this.labelFromExcl = new System.Windows.Forms.Label();
            this.textBoxFromIncl = new System.Windows.Forms.TextBox();
            this.textBoxFromExcl = new System.Windows.Forms.TextBox();
            this.pictureBoxHelp1 = new ThemedPictureBox();
            this.groupBoxCallParameters = new ThemedGroupBox();
            this.tableLayoutPanelCallParameters = new System.Windows.Forms.TableLayoutPanel();
            this.labelDevice = new System.Windows.Forms.Label();
            this.textBoxDevice = new System.Windows.Forms.TextBox();
            this.comboBoxDir = new ThemedComboBox();
            this.labelDirection = new System.Windows.Forms.Label();
            this.dataGridViewMyComboBoxColumn1 = new DataGridViewMyComboBoxColumn();
            this.dataGridViewMyComboBoxColumn2 = new DataGridViewMyComboBoxColumn();
            this.dataGridViewMyTextBoxColumn1 = new DataGridViewMyTextBoxColumn();
            this.fieldColumn = new DataGridViewMyComboBoxColumn();
            this.opColumn = new DataGridViewMyComboBoxColumn();
            this.valueColumn = new DataGridViewMyTextBoxColumn();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.groupBoxFurtherRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRestrictions)).BeginInit();
            this.groupBoxTimeOfDay.SuspendLayout();
            this.tableLayoutPanelTimeOfDay.SuspendLayout();
            this.groupBoxRecorded.SuspendLayout();
            this.groupBoxCallsTo.SuspendLayout();
            this.tableLayoutPanelCallsTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp2)).BeginInit();
            this.groupBoxCallsFrom.SuspendLayout();
            this.tableLayoutPanelCallsFrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp1)).BeginInit();
            this.groupBoxCallParameters.SuspendLayout();
            this.tableLayoutPanelCallParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipPlaceholder
            // 
            this.toolTipPlaceholder.AutoPopDelay = 32000;
            this.toolTipPlaceholder.InitialDelay = 100;
            this.toolTipPlaceholder.ReshowDelay = 100;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxFurtherRestrictions, 0, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxTimeOfDay, 0, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxRecorded, 0, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallsTo, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallsFrom, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxCallParameters, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.RowCount = 6;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(372, 498);
            this.tableLayoutPanelDialog.TabIndex = 6;
            // 
            // groupBoxFurtherRestrictions
            // 
            this.groupBoxFurtherRestrictions.AutoSize = true;
            this.groupBoxFurtherRestrictions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxFurtherRestrictions.Controls.Add(this.dataGridViewRestrictions);
            this.groupBoxFurtherRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFurtherRestrictions.Location = new System.Drawing.Point(3, 419);
            this.groupBoxFurtherRestrictions.MinimumSize = new System.Drawing.Size(0, 100);
            this.groupBoxFurtherRestrictions.Name = "groupBoxFurtherRestrictions";
            this.groupBoxFurtherRestrictions.Size = new System.Drawing.Size(374, 100);
            this.groupBoxFurtherRestrictions.TabIndex = 5;
            this.groupBoxFurtherRestrictions.TabStop = false;
            this.groupBoxFurtherRestrictions.Text = "Further restrictions";
            // 
            // dataGridViewRestrictions
            // 
            this.dataGridViewRestrictions.AllowUserToResizeColumns = false;
            this.dataGridViewRestrictions.AllowUserToResizeRows = false;
            this.dataGridViewRestrictions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewRestrictions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewRestrictions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewRestrictions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRestrictions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fieldColumn,
            this.opColumn,
            this.valueColumn});
            this.dataGridViewRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRestrictions.Location = new System.Drawing.Point(3, 18);
            this.dataGridViewRestrictions.MinimumSize = new System.Drawing.Size(0, 100);
            this.dataGridViewRestrictions.MultiSelect = false;
            this.dataGridViewRestrictions.Name = "dataGridViewRestrictions";
            this.dataGridViewRestrictions.RowHeadersVisible = false;
            this.dataGridViewRestrictions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewRestrictions.RowTemplate.Height = 28;
            this.dataGridViewRestrictions.ShowEditingIcon = false;
            this.dataGridViewRestrictions.Size = new System.Drawing.Size(368, 100);
            this.dataGridViewRestrictions.TabIndex = 41;
            this.dataGridViewRestrictions.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewRestrictions_CellBeginEdit);
            this.dataGridViewRestrictions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRestrictions_CellClick);
            this.dataGridViewRestrictions.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRestrictions_CellEndEdit);
            this.dataGridViewRestrictions.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewRestrictions_DataError);
            this.dataGridViewRestrictions.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewRestrictions_RowsAdded);
            // 
            // groupBoxTimeOfDay
            // 
            this.groupBoxTimeOfDay.AutoSize = true;
            this.groupBoxTimeOfDay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTimeOfDay.Controls.Add(this.tableLayoutPanelTimeOfDay);
            this.groupBoxTimeOfDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTimeOfDay.Location = new System.Drawing.Point(3, 364);
            this.groupBoxTimeOfDay.Name = "groupBoxTimeOfDay";
            this.groupBoxTimeOfDay.Size = new System.Drawing.Size(374, 49);
            this.groupBoxTimeOfDay.TabIndex = 6;
            this.groupBoxTimeOfDay.TabStop = false;
            this.groupBoxTimeOfDay.Text = "Time of day";
            // 
            // tableLayoutPanelTimeOfDay
            // 
            this.tableLayoutPanelTimeOfDay.AutoSize = true;
            this.tableLayoutPanelTimeOfDay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTimeOfDay.ColumnCount = 4;
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTimeOfDay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.labelTimeFrom, 0, 0);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.labelTimeTo, 2, 0);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.dateTimePickerFromTime, 1, 0);
            this.tableLayoutPanelTimeOfDay.Controls.Add(this.dateTimePickerToTime, 3, 0);
            this.tableLayoutPanelTimeOfDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimeOfDay.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelTimeOfDay.Name = "tableLayoutPanelTimeOfDay";
            this.tableLayoutPanelTimeOfDay.RowCount = 1;
            this.tableLayoutPanelTimeOfDay.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTimeOfDay.Size = new System.Drawing.Size(368, 28);
            this.tableLayoutPanelTimeOfDay.TabIndex = 0;
            // 
            // labelTimeFrom
            // 
            this.labelTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeFrom.AutoSize = true;
            this.labelTimeFrom.Location = new System.Drawing.Point(3, 7);
            this.labelTimeFrom.Name = "labelTimeFrom";
            this.labelTimeFrom.Size = new System.Drawing.Size(52, 13);
            this.labelTimeFrom.TabIndex = 0;
            this.labelTimeFrom.Text = "between";
            this.labelTimeFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTimeTo
            // 
            this.labelTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeTo.AutoSize = true;
            this.labelTimeTo.Location = new System.Drawing.Point(177, 7);
            this.labelTimeTo.Name = "labelTimeTo";
            this.labelTimeTo.Size = new System.Drawing.Size(72, 13);
            this.labelTimeTo.TabIndex = 1;
            this.labelTimeTo.Text = "and";
            this.labelTimeTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFromTime
            // 
            this.dateTimePickerFromTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerFromTime.Checked = false;
            this.dateTimePickerFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerFromTime.Location = new System.Drawing.Point(61, 3);
            this.dateTimePickerFromTime.MinimumSize = new System.Drawing.Size(110, 0);
            this.dateTimePickerFromTime.Name = "dateTimePickerFromTime";
            this.dateTimePickerFromTime.ShowCheckBox = true;
            this.dateTimePickerFromTime.ShowUpDown = true;
            this.dateTimePickerFromTime.Size = new System.Drawing.Size(110, 22);
            this.dateTimePickerFromTime.TabIndex = 2;
            this.dateTimePickerFromTime.ValueChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // dateTimePickerToTime
            // 
            this.dateTimePickerToTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePickerToTime.Checked = false;
            this.dateTimePickerToTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerToTime.Location = new System.Drawing.Point(255, 3);
            this.dateTimePickerToTime.MinimumSize = new System.Drawing.Size(110, 0);
            this.dateTimePickerToTime.Name = "dateTimePickerToTime";
            this.dateTimePickerToTime.ShowCheckBox = true;
            this.dateTimePickerToTime.ShowUpDown = true;
            this.dateTimePickerToTime.Size = new System.Drawing.Size(110, 22);
            this.dateTimePickerToTime.TabIndex = 3;
            this.dateTimePickerToTime.ValueChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // groupBoxRecorded
            // 
            this.groupBoxRecorded.AutoSize = true;
            this.groupBoxRecorded.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxRecorded.Controls.Add(this.dateTimeRangeControlRecorded);
            this.groupBoxRecorded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRecorded.Location = new System.Drawing.Point(3, 254);
            this.groupBoxRecorded.Name = "groupBoxRecorded";
            this.groupBoxRecorded.Size = new System.Drawing.Size(374, 104);
            this.groupBoxRecorded.TabIndex = 3;
            this.groupBoxRecorded.TabStop = false;
            this.groupBoxRecorded.Text = "Recorded";
            // 
            // dateTimeRangeControlRecorded
            // 
            this.dateTimeRangeControlRecorded.AutoSize = true;
            this.dateTimeRangeControlRecorded.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dateTimeRangeControlRecorded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeRangeControlRecorded.IconVisible = false;
            this.dateTimeRangeControlRecorded.Location = new System.Drawing.Point(3, 18);
            this.dateTimeRangeControlRecorded.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimeRangeControlRecorded.Name = "dateTimeRangeControlRecorded";
            this.dateTimeRangeControlRecorded.ShowCheckBox = true;
            this.dateTimeRangeControlRecorded.Size = new System.Drawing.Size(368, 83);
            this.dateTimeRangeControlRecorded.TabIndex = 0;
            this.dateTimeRangeControlRecorded.ValueChanged += new DateTimeRangeControl.ValueChangedEventHandler(this.AnyValueChanged);
            // 
            // groupBoxCallsTo
            // 
            this.groupBoxCallsTo.AutoSize = true;
            this.groupBoxCallsTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallsTo.Controls.Add(this.tableLayoutPanelCallsTo);
            this.groupBoxCallsTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallsTo.Location = new System.Drawing.Point(3, 171);
            this.groupBoxCallsTo.Name = "groupBoxCallsTo";
            this.groupBoxCallsTo.Size = new System.Drawing.Size(374, 77);
            this.groupBoxCallsTo.TabIndex = 2;
            this.groupBoxCallsTo.TabStop = false;
            this.groupBoxCallsTo.Text = "Calls to (called party)";
            // 
            // tableLayoutPanelCallsTo
            // 
            this.tableLayoutPanelCallsTo.AutoSize = true;
            this.tableLayoutPanelCallsTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallsTo.ColumnCount = 3;
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallsTo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsTo.Controls.Add(this.pictureBoxHelp2, 2, 0);
            this.tableLayoutPanelCallsTo.Controls.Add(this.labelToIncl, 0, 0);
            this.tableLayoutPanelCallsTo.Controls.Add(this.labelToExcl, 0, 1);
            this.tableLayoutPanelCallsTo.Controls.Add(this.textBoxToExcl, 1, 1);
            this.tableLayoutPanelCallsTo.Controls.Add(this.textBoxToIncl, 1, 0);
            this.tableLayoutPanelCallsTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallsTo.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallsTo.Name = "tableLayoutPanelCallsTo";
            this.tableLayoutPanelCallsTo.RowCount = 2;
            this.tableLayoutPanelCallsTo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsTo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsTo.Size = new System.Drawing.Size(368, 56);
            this.tableLayoutPanelCallsTo.TabIndex = 5;
            // 
            // pictureBoxHelp2
            // 
            this.pictureBoxHelp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxHelp2.Image = DefaultResources.help_tooltip;
            this.pictureBoxHelp2.Location = new System.Drawing.Point(345, 18);
            this.pictureBoxHelp2.Name = "pictureBoxHelp2";
            this.tableLayoutPanelCallsTo.SetRowSpan(this.pictureBoxHelp2, 2);
            this.pictureBoxHelp2.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxHelp2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHelp2.TabIndex = 40;
            this.pictureBoxHelp2.TabStop = false;
            this.pictureBoxHelp2.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
            this.pictureBoxHelp2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
            // 
            // labelToIncl
            // 
            this.labelToIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToIncl.AutoSize = true;
            this.labelToIncl.Location = new System.Drawing.Point(3, 7);
            this.labelToIncl.Name = "labelToIncl";
            this.labelToIncl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelToIncl.Size = new System.Drawing.Size(67, 13);
            this.labelToIncl.TabIndex = 0;
            this.labelToIncl.Text = "including";
            this.labelToIncl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelToExcl
            // 
            this.labelToExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelToExcl.AutoSize = true;
            this.labelToExcl.Location = new System.Drawing.Point(3, 35);
            this.labelToExcl.Name = "labelToExcl";
            this.labelToExcl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelToExcl.Size = new System.Drawing.Size(67, 13);
            this.labelToExcl.TabIndex = 1;
            this.labelToExcl.Text = "excluding";
            this.labelToExcl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxToExcl
            // 
            this.textBoxToExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxToExcl.Location = new System.Drawing.Point(76, 31);
            this.textBoxToExcl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxToExcl.Name = "textBoxToExcl";
            this.textBoxToExcl.Size = new System.Drawing.Size(263, 22);
            this.textBoxToExcl.TabIndex = 3;
            this.textBoxToExcl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // textBoxToIncl
            // 
            this.textBoxToIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxToIncl.Location = new System.Drawing.Point(76, 3);
            this.textBoxToIncl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxToIncl.Name = "textBoxToIncl";
            this.textBoxToIncl.Size = new System.Drawing.Size(263, 22);
            this.textBoxToIncl.TabIndex = 2;
            this.textBoxToIncl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // groupBoxCallsFrom
            // 
            this.groupBoxCallsFrom.AutoSize = true;
            this.groupBoxCallsFrom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallsFrom.Controls.Add(this.tableLayoutPanelCallsFrom);
            this.groupBoxCallsFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallsFrom.Location = new System.Drawing.Point(3, 88);
            this.groupBoxCallsFrom.Name = "groupBoxCallsFrom";
            this.groupBoxCallsFrom.Size = new System.Drawing.Size(374, 77);
            this.groupBoxCallsFrom.TabIndex = 1;
            this.groupBoxCallsFrom.TabStop = false;
            this.groupBoxCallsFrom.Text = "Calls from (calling party)";
            // 
            // tableLayoutPanelCallsFrom
            // 
            this.tableLayoutPanelCallsFrom.AutoSize = true;
            this.tableLayoutPanelCallsFrom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallsFrom.ColumnCount = 3;
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallsFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallsFrom.Controls.Add(this.labelFromIncl, 0, 0);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.labelFromExcl, 0, 1);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.textBoxFromIncl, 1, 0);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.textBoxFromExcl, 1, 1);
            this.tableLayoutPanelCallsFrom.Controls.Add(this.pictureBoxHelp1, 2, 0);
            this.tableLayoutPanelCallsFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallsFrom.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallsFrom.Name = "tableLayoutPanelCallsFrom";
            this.tableLayoutPanelCallsFrom.RowCount = 2;
            this.tableLayoutPanelCallsFrom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsFrom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallsFrom.Size = new System.Drawing.Size(368, 56);
            this.tableLayoutPanelCallsFrom.TabIndex = 5;
            // 
            // labelFromIncl
            // 
            this.labelFromIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFromIncl.AutoSize = true;
            this.labelFromIncl.Location = new System.Drawing.Point(3, 7);
            this.labelFromIncl.Name = "labelFromIncl";
            this.labelFromIncl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFromIncl.Size = new System.Drawing.Size(67, 13);
            this.labelFromIncl.TabIndex = 0;
            this.labelFromIncl.Text = "including";
            this.labelFromIncl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFromExcl
            // 
            this.labelFromExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFromExcl.AutoSize = true;
            this.labelFromExcl.Location = new System.Drawing.Point(3, 35);
            this.labelFromExcl.Name = "labelFromExcl";
            this.labelFromExcl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFromExcl.Size = new System.Drawing.Size(67, 13);
            this.labelFromExcl.TabIndex = 1;
            this.labelFromExcl.Text = "excluding";
            this.labelFromExcl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxFromIncl
            // 
            this.textBoxFromIncl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFromIncl.Location = new System.Drawing.Point(76, 3);
            this.textBoxFromIncl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxFromIncl.Name = "textBoxFromIncl";
            this.textBoxFromIncl.Size = new System.Drawing.Size(263, 22);
            this.textBoxFromIncl.TabIndex = 2;
            this.textBoxFromIncl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // textBoxFromExcl
            // 
            this.textBoxFromExcl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFromExcl.Location = new System.Drawing.Point(76, 31);
            this.textBoxFromExcl.MinimumSize = new System.Drawing.Size(100, 0);
            this.textBoxFromExcl.Name = "textBoxFromExcl";
            this.textBoxFromExcl.Size = new System.Drawing.Size(263, 22);
            this.textBoxFromExcl.TabIndex = 3;
            this.textBoxFromExcl.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // pictureBoxHelp1
            // 
            this.pictureBoxHelp1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxHelp1.Image = DefaultResources.help_tooltip;
            this.pictureBoxHelp1.Location = new System.Drawing.Point(345, 18);
            this.pictureBoxHelp1.Name = "pictureBoxHelp1";
            this.tableLayoutPanelCallsFrom.SetRowSpan(this.pictureBoxHelp1, 2);
            this.pictureBoxHelp1.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxHelp1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHelp1.TabIndex = 4;
            this.pictureBoxHelp1.TabStop = false;
            this.pictureBoxHelp1.MouseLeave += new System.EventHandler(this.pictureBoxHelp_MouseLeave);
            this.pictureBoxHelp1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxHelp_MouseMove);
            // 
            // groupBoxCallParameters
            // 
            this.groupBoxCallParameters.AutoSize = true;
            this.groupBoxCallParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCallParameters.Controls.Add(this.tableLayoutPanelCallParameters);
            this.groupBoxCallParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCallParameters.Location = new System.Drawing.Point(3, 3);
            this.groupBoxCallParameters.Name = "groupBoxCallParameters";
            this.groupBoxCallParameters.Size = new System.Drawing.Size(374, 79);
            this.groupBoxCallParameters.TabIndex = 4;
            this.groupBoxCallParameters.TabStop = false;
            this.groupBoxCallParameters.Text = "Call parameters";
            // 
            // tableLayoutPanelCallParameters
            // 
            this.tableLayoutPanelCallParameters.AutoSize = true;
            this.tableLayoutPanelCallParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCallParameters.ColumnCount = 2;
            this.tableLayoutPanelCallParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCallParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallParameters.Controls.Add(this.labelDevice, 0, 0);
            this.tableLayoutPanelCallParameters.Controls.Add(this.textBoxDevice, 1, 0);
            this.tableLayoutPanelCallParameters.Controls.Add(this.comboBoxDir, 1, 1);
            this.tableLayoutPanelCallParameters.Controls.Add(this.labelDirection, 0, 1);
            this.tableLayoutPanelCallParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCallParameters.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelCallParameters.Name = "tableLayoutPanelCallParameters";
            this.tableLayoutPanelCallParameters.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanelCallParameters.RowCount = 3;
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCallParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCallParameters.Size = new System.Drawing.Size(368, 58);
            this.tableLayoutPanelCallParameters.TabIndex = 40;
            // 
            // labelDevice
            // 
            this.labelDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(3, 7);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelDevice.Size = new System.Drawing.Size(68, 13);
            this.labelDevice.TabIndex = 4;
            this.labelDevice.Text = "on device";
            this.labelDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDevice
            // 
            this.textBoxDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDevice.Location = new System.Drawing.Point(77, 3);
            this.textBoxDevice.Name = "textBoxDevice";
            this.textBoxDevice.Size = new System.Drawing.Size(288, 22);
            this.textBoxDevice.TabIndex = 4;
            this.textBoxDevice.TextChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // comboBoxDir
            // 
            this.comboBoxDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDir.Items.AddRange(new object[] {
            "All",
            "Inbound",
            "Outbound"});
            this.comboBoxDir.Location = new System.Drawing.Point(77, 31);
            this.comboBoxDir.Name = "comboBoxDir";
            this.comboBoxDir.Size = new System.Drawing.Size(288, 21);
            this.comboBoxDir.TabIndex = 39;
            this.comboBoxDir.SelectedIndexChanged += new System.EventHandler(this.AnyValueChanged);
            // 
            // labelDirection
            // 
            this.labelDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDirection.AutoSize = true;
            this.labelDirection.Location = new System.Drawing.Point(3, 35);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelDirection.Size = new System.Drawing.Size(68, 13);
            this.labelDirection.TabIndex = 5;
            this.labelDirection.Text = "direction";
            this.labelDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridViewMyComboBoxColumn1
            // 
            this.dataGridViewMyComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewMyComboBoxColumn1.HeaderText = "Field";
            this.dataGridViewMyComboBoxColumn1.Name = "dataGridViewMyComboBoxColumn1";
            this.dataGridViewMyComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMyComboBoxColumn1.Width = 38;
            // 
            // dataGridViewMyComboBoxColumn2
            // 
            this.dataGridViewMyComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewMyComboBoxColumn2.HeaderText = "Operation";
            this.dataGridViewMyComboBoxColumn2.Name = "dataGridViewMyComboBoxColumn2";
            this.dataGridViewMyComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewMyTextBoxColumn1
            // 
            this.dataGridViewMyTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewMyTextBoxColumn1.HeaderText = "Value";
            this.dataGridViewMyTextBoxColumn1.Name = "dataGridViewMyTextBoxColumn1";
            this.dataGridViewMyTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // fieldColumn
            // 
            this.fieldColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.fieldColumn.HeaderText = "Field";
            this.fieldColumn.Name = "fieldColumn";
            this.fieldColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.fieldColumn.Width = 38;
            // 
            // opColumn
            // 
            this.opColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.opColumn.HeaderText = "Operation";
            this.opColumn.Name = "opColumn";
            this.opColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.opColumn.Width = 66;
            // 
            // valueColumn
            // 
            this.valueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.valueColumn.HeaderText = "Value";
            this.valueColumn.MinimumWidth = 100;
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AdvancedDisplayFilterTabPageControl
            // 
            this.AutoSize = false;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "AdvancedDisplayFilterTabPageControl";
            this.Size = new System.Drawing.Size(372, 498);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.groupBoxFurtherRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRestrictions)).EndInit();
            this.groupBoxTimeOfDay.ResumeLayout(false);
            this.groupBoxTimeOfDay.PerformLayout();
            this.tableLayoutPanelTimeOfDay.ResumeLayout(false);
            this.tableLayoutPanelTimeOfDay.PerformLayout();
            this.groupBoxRecorded.ResumeLayout(false);
            this.groupBoxRecorded.PerformLayout();
            this.groupBoxCallsTo.ResumeLayout(false);
            this.groupBoxCallsTo.PerformLayout();
            this.tableLayoutPanelCallsTo.ResumeLayout(false);
            this.tableLayoutPanelCallsTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp2)).EndInit();
            this.groupBoxCallsFrom.ResumeLayout(false);
            this.groupBoxCallsFrom.PerformLayout();
            this.tableLayoutPanelCallsFrom.ResumeLayout(false);
            this.tableLayoutPanelCallsFrom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp1)).EndInit();
            this.groupBoxCallParameters.ResumeLayout(false);
            this.groupBoxCallParameters.PerformLayout();
            this.tableLayoutPanelCallParameters.ResumeLayout(false);
            this.tableLayoutPanelCallParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ThemedGroupBox groupBoxCallsFrom;
        private ThemedGroupBox groupBoxCallsTo;
        private ThemedGroupBox groupBoxRecorded;
        private ThemedGroupBox groupBoxCallParameters;
        private ThemedGroupBox groupBoxFurtherRestrictions;
        private System.Windows.Forms.Label labelFromIncl;
        private System.Windows.Forms.Label labelFromExcl;
        private System.Windows.Forms.Label labelToExcl;
        private System.Windows.Forms.Label labelToIncl;
        private System.Windows.Forms.TextBox textBoxFromIncl;
        private System.Windows.Forms.TextBox textBoxFromExcl;
        private System.Windows.Forms.TextBox textBoxToExcl;
        private System.Windows.Forms.TextBox textBoxToIncl;
        private System.Windows.Forms.TextBox textBoxDevice;
        private System.Windows.Forms.Label labelDirection;
        private System.Windows.Forms.Label labelDevice;
        private ThemedComboBox comboBoxDir;
        private System.Windows.Forms.DataGridView dataGridViewRestrictions;
        private System.Windows.Forms.ToolTip toolTipPlaceholder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCallsFrom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCallsTo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCallParameters;
        private DataGridViewMyComboBoxColumn dataGridViewMyComboBoxColumn1;
        private DataGridViewMyComboBoxColumn dataGridViewMyComboBoxColumn2;
        private DataGridViewMyTextBoxColumn dataGridViewMyTextBoxColumn1;
        private ThemedGroupBox groupBoxTimeOfDay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTimeOfDay;
        private System.Windows.Forms.Label labelTimeFrom;
        private System.Windows.Forms.Label labelTimeTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerToTime;
        private DateTimeRangeControl dateTimeRangeControlRecorded;
        private ThemedPictureBox pictureBoxHelp1;
        private ThemedPictureBox pictureBoxHelp2;
        /// <summary>
        /// The three columns the grid actually shows, in this order; the image button column added
        /// in the constructor follows them.
        /// </summary>
        private DataGridViewMyComboBoxColumn fieldColumn;
        private DataGridViewMyComboBoxColumn opColumn;
        private DataGridViewMyTextBoxColumn valueColumn;

        /// <summary>
        /// Item shown in the field column's combo: ToString gives the display text, while equality
        /// and hash use only the column name, so two items with different text for the same field
        /// are equal.
        /// </summary>
        public class FieldName
        {
            public FieldName(ColumnDefinition.ColumnNames name, string text)
            {
                this.Name = name;
                this.Text = text;
            }

            public string Text { get; }
            public ColumnDefinition.ColumnNames Name { get; }

            public override string ToString()
            {
                return Text;
            }

            public override bool Equals(object obj)
            {
                // Lets a FieldName built in UpdateControls select the matching item that the
                // constructor put in the list.
                return Name == ((FieldName)obj).Name;
            }

            public override int GetHashCode()
            {
                // Uses the enum's integer value, matching Equals, which compares only Name.
                return (int)Name;
            }
        }
    }
}
