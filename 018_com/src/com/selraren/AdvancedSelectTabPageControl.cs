/*
 * Binds a search Expression to a tab page of WinForms controls. The controls cover calling and
 * called party text, a recorded date range, a time-of-day window, a device name, a call direction,
 * and a grid of field/operation/value restriction rows. UpdateControls pushes the expression into
 * the controls, and ReadFromControls rebuilds the expression from them. The shared
 * updatingControls flag makes ReadFromControls do nothing while controls are being filled or
 * relocalized. The grid event handlers keep each row's operation list and value cell type matched
 * to its chosen field, using colDef.
 */
namespace com.selraren {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Filter;
    using L = Localization;

    public partial class AdvancedSelectTabPageControl : SelectTabPageControl, ILocalizableComponent {

        /// <summary>
        /// Working Expression that the controls read from and write to; constructor and setter
        /// store a new instance, never the caller's reference.
        /// </summary>
        private Expression expression;
        /// <summary>
        /// Supplies field texts, visibility, allowed operations and value cell types; may be null,
        /// as in the parameterless constructor.
        /// </summary>
        private columnDefinition colDef;
        /// <summary>
        /// Delete button column; it is added after InitializeComponent, so it sits after the field,
        /// operation and value columns.
        /// </summary>
        private DataGridViewImageButtonColumn deleteColumn;
        /// <summary>
        /// Field a grid row held when its edit began; compared against later picks so operation and
        /// value are only reset on a real change, and cleared in CellEndEdit.
        /// </summary>
        private FieldName editingFieldName;
        /// <summary>
        /// Help icon whose tooltip was last shown by pictureBoxHelp_Click, or null; lets a second
        /// click on the same icon hide it.
        /// </summary>
        private Control controlShowingToolTip;

        /// <summary>
        /// While true, ReadFromControls returns at once, so filling controls in code is not written
        /// back into expression.
        /// </summary>
        private bool updatingControls;
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Chains to the full constructor with null select, colDef and expression, and date fields
        /// shown.
        /// </summary>
        public AdvancedSelectTabPageControl() : this(null, null, null, false) { }
        public AdvancedSelectTabPageControl(Select select, columnDefinition colDef, Expression expression, bool hideDateFields)
            : base(select, hideDateFields)
        {
            this.colDef = colDef;
            this.expression = new Expression(expression);

            InitializeComponent();

            // LocalizeComponent sets both delays again, so these values only last until it runs.
            toolTipPlaceholder.InitialDelay = 2000;
            toolTipPlaceholder.AutoPopDelay = 50000;

            // The Columns.Add below triggers no row logic itself; RowsAdded later enables this
            // column's button only on committed rows.
            deleteColumn = new DataGridViewImageButtonColumn(DefaultResources.edit_delete_32x32);
            dataGridViewRestrictions.Columns.Add(deleteColumn);

            // Init fields category with colDef
            if (colDef != null)
            {
                // Widens the field column by the widest visible field text. Example: designer
                // width 38 and widest text 120 px give 158; adjustColumnsWidth later sets an
                // absolute width instead.
                float maxTextWidth = 0;
                foreach (columnDefinition.columnNames columnName in colDef.showColumns)
                    if (columnName.ToString()[0] != '_' /* columns starting with underscore are for internal use only (e.g. color for internal calls) */
                        && this.colDef.isVisible(columnName))
                    {
                        string columnText = colDef.colText(columnName);
                        fieldColumn.Items.Add(new FieldName(columnName, columnText));
                        SizeF textSize = TextRenderer.MeasureText(columnText, dataGridViewRestrictions.Font);
                        if (textSize.Width > maxTextWidth)
                        {
                            maxTextWidth = textSize.Width;
                        }
                    }
                fieldColumn.Width += (int)maxTextWidth;
            }

            // With EditOnEnter a focused cell enters edit mode at once, so the combo editing
            // controls and their SelectedIndexChanged events come up on a single click.
            dataGridViewRestrictions.EditMode = DataGridViewEditMode.EditOnEnter;

            // Created last, after every control it may need exists.
            localizationUpdater = new L.AutoUpdater(this);
        }

        /// <summary>
        /// Sets all visible texts from the current language and then resizes labels and columns to
        /// the new text lengths.
        /// </summary>
        public void LocalizeComponent()
        {
            // Guards against the Items.Clear, Text and resize changes below being read back into
            // expression as user edits.
            updatingControls = true;
            groupBoxCallsFrom.Text = L.sOf("Calls from (calling party number or name)");
            labelFromIncl.Text = L.sOf("Including");
            labelFromExcl.Text = L.sOf("Excluding");
            groupBoxCallsTo.Text = L.sOf("Calls to (called party number or name)");
            labelToIncl.Text = L.sOf("Including");
            labelToExcl.Text = L.sOf("Excluding");
            groupBoxRecorded.Text = L.sOf("Recorded");
            groupBoxTimeOfDay.Text = L.sOf("Time of day");
            dateTimePickerFromTime.CustomFormat = L.sOf("HH:mm:ss");
            dateTimePickerToTime.CustomFormat = L.sOf("HH:mm:ss");
            labelTimeFrom.Text = L.sOf("time range", "From");
            labelTimeTo.Text = L.sOf("time range", "To");
            labelDevice.Text = L.sOf("On telephone circuit");
            labelDirection.Text = L.sOf("Call direction");
            groupBoxCallParameters.Text = L.sOf("Call parameters");
            comboBoxDir.Items.Clear();
            comboBoxDir.Items.AddRange(new object[] { L.sOf("All calls"), L.sOf("Inbound calls"), L.sOf("Outbound calls") });
            comboBoxDir.Text = (string) comboBoxDir.Items[0];
            groupBoxFurtherRestrictions.Text = L.sOf("Advanced Search");
            fieldColumn.HeaderText = L.sOf("Field");
            opColumn.HeaderText = L.sOf("Operation");
            valueColumn.HeaderText = L.sOf("Value");
            toolTipPlaceholder.SetToolTip(pictureBoxHelp1, GetToolTip());
            toolTipPlaceholder.SetToolTip(pictureBoxHelp2, GetToolTip());
            toolTipPlaceholder.ToolTipTitle = L.sOf("Search Assistance");
            // Setting AutomaticDelay also resets the other delays in WinForms, so it must come
            // before InitialDelay and AutoPopDelay or it would overwrite them.
            toolTipPlaceholder.AutomaticDelay = 0;
            toolTipPlaceholder.InitialDelay = 10;
            toolTipPlaceholder.AutoPopDelay = 32000;

            // Each group gets one common width so its controls line up in their table column.
            adjustControlWidth(new Control[] { labelFromExcl, labelFromIncl, labelToExcl, labelToIncl, labelDevice, labelDirection });
            adjustControlWidth(new Control[] { labelTimeFrom, labelTimeTo });
            adjustColumnsWidth();
            updatingControls = false;
        }

        /// <summary>
        /// Two passes: find the largest preferred width, then give it to every control. Example:
        /// preferred widths 52, 67 and 68 all become 68. Labels lose AutoSize so the fixed width is
        /// kept.
        /// </summary>
        private void adjustControlWidth(Control[] controls)
        {
            int maxWidth = 0;
            foreach (Control control in controls)
                if (maxWidth < control.PreferredSize.Width)
                    maxWidth = control.PreferredSize.Width;
            foreach (Control control in controls)
            {
                if (control is Label) (control as Label).AutoSize = false;
                control.Width = maxWidth;
            }
        }

        /// <summary>
        /// Sets the field column to the widest visible field text plus a vertical scroll bar width,
        /// measured with the grid's font; does nothing when colDef is null.
        /// </summary>
        private void adjustColumnsWidth()
        {
            // Adjust columns width
            if (colDef != null)
            {
                float maxTextWidth = 0;
                foreach (columnDefinition.columnNames columnName in colDef.showColumns)
                    if (columnName.ToString()[0] != '_' /* columns starting with underscore are for internal use only (e.g. color for internal calls) */
                        && colDef.isVisible(columnName))
                    {
                        string columnText = colDef.colText(columnName);
                        SizeF textSize = TextRenderer.MeasureText(columnText, dataGridViewRestrictions.Font);
                        if (textSize.Width > maxTextWidth)
                        {
                            maxTextWidth = textSize.Width;
                        }
                    }
                fieldColumn.Width = (int)maxTextWidth + SystemInformation.VerticalScrollBarWidth;
                opColumn.Width = -2;
                valueColumn.Width = -1;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #region General implementation of abstract class methods

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Expression AdvancedExpression {
            // Returns the working instance itself, so changes made through it affect this
            // control's state.
            get { return expression; }
            // Before the control is loaded only the field changes; once loaded the controls are
            // refilled at once.
            set { expression = new Expression(value); if (loaded) UpdateControls(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override ExpressionBase ExpressionBase {
            get { return AdvancedExpression; }
            // Any other ExpressionBase, including null, fails the type test and throws.
            set { if (value is Expression) AdvancedExpression = value as Expression; else throw new InvalidCastException(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool IsEmpty {
            get {
                // Once loaded the controls are the current truth; before that the stored
                // expression is checked instead.
                if (loaded)
                {
                    if (textBoxFromExcl.Text.Length != 0) return false;
                    if (textBoxFromIncl.Text.Length != 0) return false;
                    if (textBoxToExcl.Text.Length != 0) return false;
                    if (textBoxToIncl.Text.Length != 0) return false;
                    if (dateTimeRangeControlRecorded.Range.MinimumValid) return false;
                    if (dateTimeRangeControlRecorded.Range.MaximumValid) return false;
                    if (dateTimePickerFromTime.Checked) return false;
                    if (dateTimePickerToTime.Checked) return false;
                    if (textBoxDevice.Text.Length != 0) return false;
                    if (comboBoxDir.SelectedIndex != 0) return false;
                    // The grid always holds the new-row placeholder, so more than one row means at
                    // least one restriction row exists, even one still incomplete.
                    if (dataGridViewRestrictions.Rows.Count > 1) return false;
                }
                else
                {
                    if (expression.CallsFromExcl.Length != 0) return false;
                    if (expression.CallsFromIncl.Length != 0) return false;
                    if (expression.CallsToExcl.Length != 0) return false;
                    if (expression.CallsToIncl.Length != 0) return false;

                    if (expression.DateFromActive) return false;
                    if (expression.DateToActive) return false;

                    if (expression.TimeFromActive) return false;
                    if (expression.TimeToActive) return false;

                    if (expression.DeviceName.Length != 0) return false;
                    if (expression.CallDir != origination.originationEnum.anyOriginationEnum) return false;

                    // Unlike the loaded branch, this counts only restrictions that
                    // ReadFromControls kept as complete.
                    if (expression.restrictions.Count > 0) return false;

                }

                return true;
            }
        }

        protected override void ReadFromControls()
        {
            // Skipped while UpdateControls or LocalizeComponent are writing to the controls.
            if (!updatingControls)
            {
                // The parent's text, such as a tab caption, is stored as the expression name.
                if (Parent != null) expression.Name = Parent.Text;
                expression.CallsFromExcl = textBoxFromExcl.Text;
                expression.CallsFromIncl = textBoxFromIncl.Text;
                expression.CallsToExcl = textBoxToExcl.Text;
                expression.CallsToIncl = textBoxToIncl.Text;

                // Dates and times are copied even when inactive; the Active flags alone say
                // whether they apply.
                expression.DateFromActive = dateTimeRangeControlRecorded.Range.MinimumValid;
                expression.DateFrom = dateTimeRangeControlRecorded.Range.Minimum;
                expression.DateToActive = dateTimeRangeControlRecorded.Range.MaximumValid;
                expression.DateTo = dateTimeRangeControlRecorded.Range.Maximum;

                expression.TimeFromActive = dateTimePickerFromTime.Checked;
                // Only the time of day is kept; the picker's date part is dropped.
                expression.TimeFrom = dateTimePickerFromTime.Value.TimeOfDay;
                expression.TimeToActive = dateTimePickerToTime.Checked;
                expression.TimeTo = dateTimePickerToTime.Value.TimeOfDay;

                expression.DeviceName = textBoxDevice.Text;
                // Index 0, 1 or 2 is cast straight to the enum, relying on the item order set in
                // LocalizeComponent.
                expression.CallDir = (origination.originationEnum)comboBoxDir.SelectedIndex;

                // The restriction list is replaced as a whole while locked, so a reader holding
                // the same lock never sees it half rebuilt.
                lock (expression.restrictions)
                {
                    expression.restrictions.Clear();
                    foreach (DataGridViewRow row in dataGridViewRestrictions.Rows)
                    {
                        DataGridViewMyComboBoxCell field = (DataGridViewMyComboBoxCell)row.Cells[fieldColumn.Index];
                        DataGridViewMyCell      op     = (DataGridViewMyCell)row.Cells[opColumn.Index];
                        DataGridViewMyCell      value  = (DataGridViewMyCell)row.Cells[valueColumn.Index];
                        // A row is stored only when field, operation and value all hold a value,
                        // which leaves out the empty new-row placeholder.
                        if (field != null && field.Value != null &&
                            op    != null && op.   Value != null &&
                            value != null && value.Value != null)
                        {
                            Expression.Restriction restriction = new Expression.Restriction();
                            FieldName fieldName = (FieldName)field.Value;
                            restriction.Field = fieldName.Name;
                            // The operation is stored as its text, and the value comes from
                            // EditedValue rather than the cell's Value.
                            restriction.Operation = op.Value.ToString();
                            restriction.Value = value.EditedValue;
                            expression.restrictions.Add(restriction);
                        };
                    }
                }
            }
        }

        protected override void UpdateControls()
        {
            // Kept set until the last line so the assignments and the RowsAdded handler below
            // cannot write a half-filled state back into expression.
            updatingControls = true;

            // Reverse of ReadFromControls: the expression name becomes the parent's text.
            if (Parent != null) Parent.Text = expression.Name;
            textBoxFromExcl.Text = expression.CallsFromExcl;
            textBoxFromIncl.Text = expression.CallsFromIncl;
            textBoxToExcl.Text = expression.CallsToExcl;
            textBoxToIncl.Text = expression.CallsToIncl;

            dateTimeRangeControlRecorded.Range = new Range<DateTime> { Minimum = expression.DateFrom, MinimumValid = expression.DateFromActive, Maximum = expression.DateTo, MaximumValid = expression.DateToActive };

            // The picker needs a full DateTime, so the time is placed on a fixed date and
            // milliseconds are dropped. Example: 13:05:07.250 becomes 13:05:07 on 1 January 2000.
            dateTimePickerFromTime.Value = new DateTime(2000, 1, 1, expression.TimeFrom.Hours, expression.TimeFrom.Minutes, expression.TimeFrom.Seconds);
            dateTimePickerFromTime.Checked = expression.TimeFromActive;
            dateTimePickerToTime.Value = new DateTime(2000, 1, 1, expression.TimeTo.Hours, expression.TimeTo.Minutes, expression.TimeTo.Seconds);
            dateTimePickerToTime.Checked = expression.TimeToActive;

            textBoxDevice.Text = expression.DeviceName;
            // Expects CallDir to be 0, 1 or 2 so it matches an item index.
            comboBoxDir.SelectedIndex = (int) expression.CallDir;

            // The grid is rebuilt from scratch; each Rows.Add below raises RowsAdded, whose
            // non-new-row branch makes the row editable and deletable.
            dataGridViewRestrictions.Rows.Clear();
            lock (expression.restrictions)
            {
                foreach (Expression.Restriction restriction in expression.restrictions)
                {
                    // Rows and cells are cloned from the templates so each row owns its cells;
                    // colDef is used for every restriction and must be set when any exist.
                    DataGridViewRow newRow = (DataGridViewRow)dataGridViewRestrictions.RowTemplate.Clone();
                    DataGridViewMyComboBoxCell field = (DataGridViewMyComboBoxCell)dataGridViewRestrictions.Columns[fieldColumn.Index].CellTemplate.Clone();
                    // Equal to the matching fieldColumn item because FieldName equality compares
                    // only the enum name.
                    field.Value = new FieldName(restriction.Field, colDef.colText(restriction.Field));
                    newRow.Cells.Add(field);
                    DataGridViewMyComboBoxCell op = (DataGridViewMyComboBoxCell)dataGridViewRestrictions.Columns[opColumn.Index].CellTemplate.Clone();
                    op.Items.Clear();
                    // The operation list depends on the field, so it is filled per row before the
                    // stored operation is selected.
                    op.Items.AddRange(colDef.getPossibleOperations(restriction.Field));
                    op.Value = restriction.Operation;
                    newRow.Cells.Add(op);
                    // colDef chooses the value cell type that fits this field.
                    DataGridViewMyCell value = colDef.createDataGridViewCell(restriction.Field);
                    value.Value = restriction.Value;
                    newRow.Cells.Add(value);
                    dataGridViewRestrictions.Rows.Add(newRow);
                }
            }

            // The recorded date group stays visible but is disabled when date fields are hidden.
            groupBoxRecorded.Enabled = !hideDateFields;

            updatingControls = false;
        }
        #endregion

        private void dataGridViewRestrictions_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // NOTE: Always called by Windows when the event occurs, even when these controls are not yet created and the field colDef is null. So tread carefully with the coding here.
            DataGridViewRow theAddedRow = dataGridViewRestrictions.Rows[e.RowIndex];
            
            DataGridViewRow theRowBeforeTheAddedRow;

            if (theAddedRow.IsNewRow)
            // If we have added a new (i.e. empty) cell then there is an existing non-empty row which must be updated (i.e. the one immediately before the added row in the data grid view - note: e.RowIndex-1 might then be -1 if the newly added row comes first)  
            { 
                if (theAddedRow.Cells[fieldColumn.Index] is DataGridViewMyComboBoxCell)
                {
                    DataGridViewMyComboBoxCell theField = theAddedRow.Cells[fieldColumn.Index] as DataGridViewMyComboBoxCell;
                    theField.SelectedIndexChanged += fieldCell_SelectedIndexChanged;
                }
                
                // The placeholder row gets its own operation and value cell instances, and both
                // stay read-only until a field is chosen.
                theAddedRow.Cells[opColumn.Index] = (DataGridViewCell) theAddedRow.Cells[opColumn.Index].Clone();
                theAddedRow.Cells[valueColumn.Index] = (DataGridViewCell) theAddedRow.Cells[valueColumn.Index].Clone();
                theAddedRow.Cells[opColumn.Index].ReadOnly = true;
                theAddedRow.Cells[valueColumn.Index].ReadOnly = true;

                theRowBeforeTheAddedRow = e.RowIndex > 0 ? dataGridViewRestrictions.Rows[e.RowIndex - 1] : null;  
            }
            else
            // If we have added a non-empty row, then that row itself must have its operation and value cells be non read only
            {
                theRowBeforeTheAddedRow = theAddedRow;
            }

            // For a committed row the delete button is enabled and its operation and value become
            // editable.
            if (theRowBeforeTheAddedRow != null)
            // Update the rows immediately before the newly added row
            {
                ((DataGridViewImageButtonCell)theRowBeforeTheAddedRow.Cells[deleteColumn.Index]).Enabled = true;
                theRowBeforeTheAddedRow.Cells[opColumn.Index].ReadOnly = false;
                theRowBeforeTheAddedRow.Cells[valueColumn.Index].ReadOnly = false;
            }

            dataGridViewRestrictions.Invalidate();
            // Column widths are recomputed because rows can change the field column width.
            adjustColumnsWidth();
            AnyValueChanged(sender, e);
        }

        private void dataGridViewRestrictions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the delete column of a real row act; -1 is the header row and the
            // last row is the new-row placeholder, which cannot be deleted.
            if (e.ColumnIndex == deleteColumn.Index && e.RowIndex >= 0 && e.RowIndex != dataGridViewRestrictions.RowCount - 1)
            {
                dataGridViewRestrictions.Rows.RemoveAt(e.RowIndex);
                AnyValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Replaces the row's value cell with the type colDef gives for the field, set to its
        /// default new-row value, then refills the operation list and selects the first entry. The
        /// operation array must not be empty.
        /// </summary>
        private void updateValueCellType(columnDefinition.columnNames fieldName, int rowIndex)
        {
            DataGridViewCell cell = colDef.createDataGridViewCell(fieldName);
            cell.Value = cell.DefaultNewRowValue;
            dataGridViewRestrictions[valueColumn.Index, rowIndex] = cell;
            DataGridViewMyComboBoxCell opCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[opColumn.Index, rowIndex];
            object[] operations = colDef.getPossibleOperations(fieldName);
            opCell.Items.Clear();
            opCell.Items.AddRange(operations);
            opCell.Value = operations[0];
            AnyValueChanged();
        }
        
        /// <summary>
        /// Raised by the editing combo while a field is being picked; its row comes from the
        /// editing control, not from a cell.
        /// </summary>
        private void fieldCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewMyComboBoxEditingControl comboBox = sender as DataGridViewMyComboBoxEditingControl;
            if (comboBox != null)
            {
                FieldName fieldName = comboBox.SelectedItem as FieldName;
                if (fieldName != null)
                {
                    // editingFieldName still holds the field from when the edit began. Example: if
                    // the row held A and A is picked again nothing resets; if B is picked the
                    // operation and value are rebuilt.
                    if (editingFieldName != null)
                    {
                        if (editingFieldName.Name != fieldName.Name)
                        {
                            updateValueCellType(fieldName.Name, comboBox.EditingControlRowIndex);
                        }
                    }
                    else
                    {
                        updateValueCellType(fieldName.Name, comboBox.EditingControlRowIndex);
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
        /// Records the field a row held when editing started, and subscribes the change handlers
        /// for the cell being edited.
        /// </summary>
        private void dataGridViewRestrictions_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == fieldColumn.Index)
            {
                DataGridViewMyComboBoxCell field = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (field.Value != null)
                {
                    // A row with no field yet leaves editingFieldName null, so any pick counts as
                    // a change.
                    editingFieldName = (FieldName)field.Value;
                    field.SelectedIndexChanged += fieldCell_SelectedIndexChanged;
                }
            }
            else if (e.ColumnIndex == opColumn.Index)
            {
                DataGridViewMyComboBoxCell opCell = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (opCell.Value != null)
                {
                    opCell.SelectedIndexChanged += opCell_SelectedIndexChanged;
                }
            }
            DataGridViewMyCell value = (DataGridViewMyCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
            if (value != null)
            {
                value.ValueChanged += valueCell_ValueChanged;
            }
        }

        /// <summary>
        /// Final check when editing leaves a cell: a field change rebuilds the row's operation and
        /// value cells; edits in other columns only signal a change.
        /// </summary>
        private void dataGridViewRestrictions_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == fieldColumn.Index)
            {
                DataGridViewMyComboBoxCell field = (DataGridViewMyComboBoxCell)dataGridViewRestrictions[e.ColumnIndex, e.RowIndex];
                if (field.Value != null)
                {
                    FieldName fieldName = (FieldName)field.Value;
                    if (editingFieldName != null)
                    {
                        if (editingFieldName.Name != fieldName.Name)
                        {
                            updateValueCellType(fieldName.Name, field.RowIndex);
                        }
                    }
                    else
                    {
                        updateValueCellType(fieldName.Name, field.RowIndex);
                    }
                }
                // Cleared so the next edit compares against the field present when that edit
                // begins.
                editingFieldName = null;
            }
            else
            {
                AnyValueChanged();
            }
        }

        private void AnyValueChanged(object sender, EventArgs e)
        {
            AnyValueChanged();
        }

        /// <summary>
        /// Handling DataError keeps the grid from showing its own error dialog; the message goes
        /// only to the console.
        /// </summary>
        private void dataGridViewRestrictions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Console.WriteLine("DataError exception: " + e.Exception.Message.ToString());
        }

        /// <summary>
        /// Toggles the help tooltip. A click on the icon already showing it hides it; a click on
        /// another icon hides the old tooltip first.
        /// </summary>
        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            // Make it work on a PictureBox; for an arbitrary control we would need to set temporarily the theme for that control
            Control control = sender as Control;
            if (control != null)
            {
                if (control == controlShowingToolTip)
                {
                    //Hide the tool tip
                    toolTipPlaceholder.Hide(controlShowingToolTip);
                    controlShowingToolTip = null;
                }
                else
                {
                    //Hide any tool tip currently showing
                    if (controlShowingToolTip != null)
                    {
                        toolTipPlaceholder.Hide(controlShowingToolTip);
                    }

                    //Show the tooltip
                    toolTipPlaceholder.Show(GetToolTip(), control, control.Width, control.Height / 2, 10000);
                    // The tooltip is placed at the icon's right edge, half way down, and shown for
                    // 10000 ms; this field is not cleared when that time runs out.
                    controlShowingToolTip = control;
                }
            }
        }

        private void pictureBoxHelp_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pictureBoxHelp_MouseLeave(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid field item pairing a column enum value with its display text; ToString returns the
        /// text so combo boxes show it.
        /// </summary>
        public class FieldName {
            private columnDefinition.columnNames name;
            private string text;
            public FieldName(columnDefinition.columnNames name, string text)
            {
                this.name = name;
                this.text = text;
            }
            public string Text { get { return text; } }
            public columnDefinition.columnNames Name { get { return name; } }
            public override string ToString()
            {
                return text;
            }
            /// <summary>
            /// Equality ignores the text, so two instances with the same enum value match even
            /// after relocalizing; obj is cast to FieldName without a type check.
            /// </summary>
            public override bool Equals(object obj)
            {
                return name == ((FieldName)obj).name;
            }
            /// <summary>
            /// Uses the enum's integer value, consistent with Equals comparing only the name.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)name;
            }
        }
    }
}
