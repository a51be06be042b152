/*
 * Dialog that edits a statistics report definition: its name, time range, sample interval, two
 * display options and an ordered list of columns. The Definition setter loads a definition into
 * the controls, rebuilds usedFilters and refills the list view, where each row's Tag holds its
 * Column object. Add, Edit and Remove change rows through StatisticsColumnEditForm or directly,
 * keep usedFilters in step through Use and Unuse, and refresh the button states. Pressing OK
 * writes the controls, the row order and the still-referenced filters back into the same
 * definition object, which the caller then reads through Definition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class StatisticsDefinitionForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Working filter set for this dialog, refilled by the Definition setter and handed to
        /// every StatisticsColumnEditForm; Use and Unuse record which column references which
        /// filter name.
        /// </summary>
        FilterCollection usedFilters = new FilterCollection();
        /// <summary>
        /// The object being edited; only buttonOk_Click writes the control values into it, so it
        /// keeps its loaded values until OK is pressed.
        /// </summary>
        StatisticsDefinition definition;
        /// <summary>
        /// Supplies ColumnDefinitions and ExtensionFields to the column edit dialog in Add and
        /// Edit.
        /// </summary>
        readonly CallBrowserForm.Session session;
        readonly ColumnDefinition colDef;
        /// <summary>
        /// Shared with the column edit dialog; the Definition setter sets its DefaultItem once for
        /// each filter of the loaded definition.
        /// </summary>
        public readonly ColoredHistoryItemCollection filterHistoryItems;
        Localization.AutoUpdater localizationUpdater;

        public StatisticsDefinitionForm(CallBrowserForm.Session session, ColoredHistoryItemCollection filterHistoryItems)
        {
            this.session = session;
            this.colDef = session.ColumnDefinitions;
            this.filterHistoryItems = filterHistoryItems;

            InitializeComponent();
            // Built after InitializeComponent, so the controls that LocalizeComponent writes to
            // already exist when this form is handed to the updater.
            localizationUpdater = new Localization.AutoUpdater(this);

            // The list starts empty here, so OK and all four list buttons start disabled.
            SetOkButtonState();
            SetListViewButtonStates();
        }

        public StatisticsDefinition Definition
        {
            get
            {
                return this.definition;
            }
            set
            {
                this.definition = value;

                // An empty definition gets defaults: the current calendar month, a daily interval
                // and both options off. Example: on 15 March the range is 1 March 00:00:00 to 31
                // March 23:59:59.
                if (this.definition.Equals(StatisticsDefinition.Empty))
                {
                    this.textBoxName.Text = Localization.SOf("New statistics report");
                    
                    DateTime now = DateTime.Now;
                    // Beginning of month
                    DateTime firstDayInPeriod = new DateTime(now.Year, now.Month, 1);
                    // End of month: beginning of the next month minus one second
                    DateTime lastDayInPeriod = firstDayInPeriod.AddMonths(1).AddSeconds(-1);

                    this.dateTimeRangeControl.Range = new Range<DateTime>
                    {
                        Minimum = firstDayInPeriod,
                        Maximum = lastDayInPeriod,
                    };

                    this.radioButtonDaily.Checked = true;
                    this.checkBoxShowFilterNames.Checked = false;
                    this.checkBoxHideEmptyRows.Checked = false;
                }
                else
                {
                    this.textBoxName.Text = value.Name;
                    this.dateTimeRangeControl.Range = value.TimeRange;
                    // An interval that matches no case leaves the radio buttons as they were.
                    switch (value.SampleInterval)
                    {
                        case StatisticsDefinition.IntervalType.Hourly:
                            this.radioButtonHourly.Checked = true;
                            break;
                        case StatisticsDefinition.IntervalType.Daily:
                            this.radioButtonDaily.Checked = true;
                            break;
                        case StatisticsDefinition.IntervalType.Weekly:
                            this.radioButtonWeekly.Checked = true;
                            break;
                        case StatisticsDefinition.IntervalType.Monthly:
                            this.radioButtonMonthly.Checked = true;
                            break;
                        case StatisticsDefinition.IntervalType.Quarterly:
                            this.radioButtonQuarterly.Checked = true;
                            break;
                        case StatisticsDefinition.IntervalType.Yearly:
                            this.radioButtonYearly.Checked = true;
                            break;
                    }

                    this.checkBoxShowFilterNames.Checked = value.ShowFilterNames;
                    this.checkBoxHideEmptyRows.Checked = value.HideEmptyRows;
                }

                // Runs for both branches, so usedFilters always holds exactly the loaded
                // definition's filters, each added as a new Filter built from the original.
                this.usedFilters.Clear();
                foreach (Filter filter in value.Filters)
                {
                    this.usedFilters.Add(new Filter(filter));

                    // Hack to make shure that the items in usedFilters are shared with the
                    // filter drop down menu!
                    filterHistoryItems.DefaultItem = new Filter(filter);
                }

                // Each column is registered with usedFilters under its FilterName before its row
                // is added, so usage marks match the rows shown.
                this.listViewColumns.Items.Clear();
                foreach (StatisticsDefinition.Column column in value.Columns)
                {
                    // Check wether filters are used and mark them as used in usedFilters
                    this.usedFilters.Use(column.FilterName, column);

                    AddListViewItem(column);
                }
                // Sizing and button states are redone because the list content was replaced.
                AdjustListViewColumnWidths();
                SetOkButtonState();
                SetListViewButtonStates();
            }
        }

        /// <summary>
        /// The two sub-items are created empty so ModifyListViewItem can index cells 1 and 2.
        /// </summary>
        void AddListViewItem(StatisticsDefinition.Column column)
        {
            ListViewItem listViewItem = new ListViewItem(column.Name);
            listViewItem.SubItems.Add("");
            listViewItem.SubItems.Add("");
            this.listViewColumns.Items.Add(listViewItem);

            ModifyListViewItem(column, listViewItem);
        }

        /// <summary>
        /// Every row's text and Tag come from here; the other handlers cast Tag back to a Column,
        /// so a row must pass through this method before use. The filter cell stays blank when the
        /// column has no filter.
        /// </summary>
        void ModifyListViewItem(StatisticsDefinition.Column column, ListViewItem item)
        {
            item.Text = column.Name;
            item.SubItems[1].Text = column.ToFieldOperationString();
            item.SubItems[2].Text = column.FilterDefined ? column.FilterName : "";
            item.Tag = column;
        }

        /// <summary>
        /// For each header, width -1 sizes to the content and -2 to the header text; the larger of
        /// the two is kept, and 60 is used when neither is positive. Example: content 80 and header
        /// 55 give 80.
        /// </summary>
        void AdjustListViewColumnWidths()
        {
            foreach (ColumnHeader listColumn in listViewColumns.Columns)
            {
                listColumn.Width = -1;
                int auto = listColumn.Width;
                listColumn.Width = -2;
                if (listColumn.Width > auto)
                {
                    auto = listColumn.Width;
                }
                listColumn.Width = (auto > 0) ? auto : 60;
            }
        }

        public void LocalizeComponent()
        {
            this.Text = Localization.SOf("Define statistics report");
            this.labelName.Text = Localization.SOf("statistics report name", "Name");
            this.groupBoxPeriod.Text = Localization.SOf("Period");
            this.groupBoxInterval.Text = Localization.SOf("Sample interval");
            this.groupBoxOptions.Text = Localization.SOf("Options");
            this.groupBoxColumns.Text = Localization.SOf("Columns");
            this.radioButtonHourly.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Hourly);
            this.radioButtonDaily.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Daily);
            this.radioButtonWeekly.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Weekly);
            this.radioButtonMonthly.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Monthly);
            this.radioButtonQuarterly.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Quarterly);
            this.radioButtonYearly.Text = StatisticsDefinition.ToString(StatisticsDefinition.IntervalType.Yearly);
            this.checkBoxShowFilterNames.Text = Localization.SOf("Show additional line with filter names");
            this.checkBoxHideEmptyRows.Text = Localization.SOf("Hide empty lines");
            this.buttonAdd.Text = Localization.SOf("Add");
            this.buttonEdit.Text = Localization.SOf("Change");
            this.buttonRemove.Text = Localization.SOf("Remove");
            this.buttonUp.Text = Localization.SOf("Up");
            this.buttonDown.Text = Localization.SOf("Down");
            this.buttonOk.Text = Localization.SOf("OK");
            this.buttonCancel.Text = Localization.SOf("Cancel");
            this.columnHeaderName.Text = Localization.SOf("column name", "Name");
            this.columnHeaderField.Text = Localization.SOf("Measure");
            this.columnHeaderFilter.Text = Localization.SOf("Filter");
        }

        /// <summary>
        /// Up is disabled on the first row and Down on the last; with no selection all four are
        /// disabled. Example: three rows with index 2 selected enable Up and disable Down.
        /// </summary>
        void SetListViewButtonStates()
        {
            if (this.listViewColumns.SelectedItems.Count > 0)
            {
                this.buttonRemove.Enabled =
                    this.buttonEdit.Enabled = true;
                this.buttonDown.Enabled =
                    (this.listViewColumns.SelectedItems[0].Index < this.listViewColumns.Items.Count - 1);
                this.buttonUp.Enabled =
                    (this.listViewColumns.SelectedItems[0].Index > 0);
            }
            else
            {
                this.buttonRemove.Enabled =
                    this.buttonEdit.Enabled =
                    this.buttonDown.Enabled =
                    this.buttonUp.Enabled = false;
            }
        }

        /// <summary>
        /// A report needs at least one column before it can be confirmed.
        /// </summary>
        void SetOkButtonState()
        {
            this.buttonOk.Enabled = this.listViewColumns.Items.Count > 0;
        }

        /// <summary>
        /// Makes the column's name unique among the other rows by trying the original name, then
        /// the original plus " 1", " 2" and so on. The row whose Tag is this same column is
        /// skipped, so a column never clashes with itself. Example: with "Calls" and "Calls 1"
        /// present, a new "Calls" tries "Calls", then "Calls 1", then takes "Calls 2".
        /// </summary>
        void CheckAndModifyColumnName(StatisticsDefinition.Column column)
        {
            string name = column.Name;
            int postfix = 1;
            while (true)
            {
                bool isUnique = true;
                foreach (ListViewItem item in this.listViewColumns.Items)
                {
                    if (item.Tag != column)
                    {
                        if (item.Text == name)
                        {
                            isUnique = false;
                            break;
                        }
                    }
                }
                if (isUnique) break;
                // The postfix is always appended to the original column.Name, not to the previous
                // attempt, so names read "Calls 2" and never "Calls 1 2".
                name = column.Name + " " + postfix.ToString();
                postfix++;
            }
            column.Name = name;
        }

        /// <summary>
        /// Redraws every row from its Tag, not only the row just added or changed.
        /// </summary>
        void UpdateListViewItems()
        {
            foreach (ListViewItem item in this.listViewColumns.Items)
            {
                StatisticsDefinition.Column column = (StatisticsDefinition.Column)item.Tag;
                ModifyListViewItem(column, item);
            }
        }

        /// <summary>
        /// buttonOk has DialogResult OK, so the dialog closes after this handler has written back
        /// the values.
        /// </summary>
        void buttonOk_Click(object sender, EventArgs e)
        {
            // Fill in the properties of this.Definition that are stored in a text box, a check box,
            // or in radio buttons(!)
            this.definition.Name = this.textBoxName.Text;
            this.definition.TimeRange = this.dateTimeRangeControl.Range;
            // The checks run in order and the last checked button wins; if none is checked
            // SampleInterval keeps its earlier value.
            if (this.radioButtonHourly.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Hourly;
            if (this.radioButtonDaily.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Daily;
            if (this.radioButtonWeekly.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Weekly;
            if (this.radioButtonMonthly.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Monthly;
            if (this.radioButtonQuarterly.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Quarterly;
            if (this.radioButtonYearly.Checked)
                this.definition.SampleInterval = StatisticsDefinition.IntervalType.Yearly;
			this.definition.ShowFilterNames = this.checkBoxShowFilterNames.Checked;
			this.definition.HideEmptyRows = this.checkBoxHideEmptyRows.Checked;

            // Synchronize definition with used filters.
            // Clear first.
            this.definition.Filters.Clear();
            // Filters are matched to columns by name. Example: if only one column uses filter "A",
            // removing that column drops "A" from Filters here even though usedFilters still lists
            // it.
            foreach (Filter usedFilter in this.usedFilters.Filters)
            {
                // Check whether the filter is really used
                bool isUsed = false;
                foreach (ListViewItem item in this.listViewColumns.Items)
                {
                    StatisticsDefinition.Column column = (StatisticsDefinition.Column)item.Tag;
                    if (column.FilterName == usedFilter.Name)
                    {
                        isUsed = true;
                        break;
                    }
                }
                if (isUsed)
                {
                    this.definition.Filters.Add(usedFilter);
                }
            }

            // Synchronize definition with underlying list
            this.definition.Columns.Clear();
            // Column order in the report follows the row order, so Up and Down decide the order in
            // the definition.
            foreach (ListViewItem item in this.listViewColumns.Items)
            {
                this.definition.Columns.Add((StatisticsDefinition.Column)item.Tag);
            }
        }

        void buttonAdd_Click(object sender, EventArgs e)
        {
            // The dialog gets usedFilters, so filters chosen there are visible to later columns;
            // the using block disposes the dialog after it closes.
            using (StatisticsColumnEditForm dialog = new StatisticsColumnEditForm(session.ColumnDefinitions, session.ExtensionFields,
                this.filterHistoryItems, this.usedFilters))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    StatisticsDefinition.Column column = dialog.Column;
                    // The new row is not in the list yet, so its name is checked against every
                    // existing row; renaming happens before Use and before the row is added.
                    CheckAndModifyColumnName(column);
                    this.usedFilters.Use(column.FilterName, column);
                    AddListViewItem(column);
                    UpdateListViewItems();
                    AdjustListViewColumnWidths();
                }
            }
            // Runs whether the dialog was confirmed or cancelled.
            SetOkButtonState();
            SetListViewButtonStates();
        }

        /// <summary>
        /// Edit does nothing unless exactly one row is selected.
        /// </summary>
        void buttonEdit_Click(object sender, EventArgs e)
        {
            if (this.listViewColumns.SelectedItems.Count == 1)
            {
                using (StatisticsColumnEditForm dialog = new StatisticsColumnEditForm(session.ColumnDefinitions, session.ExtensionFields,
                    this.filterHistoryItems, this.usedFilters))
                {
                    ListViewItem item = this.listViewColumns.SelectedItems[0];
                    StatisticsDefinition.Column oldColumn = (StatisticsDefinition.Column)item.Tag;
                    // The dialog starts from the column currently stored in the row's Tag.
                    dialog.Column = oldColumn;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        StatisticsDefinition.Column newColumn = dialog.Column;
                        CheckAndModifyColumnName(newColumn);
                        // The old column's usage is released before the new one is recorded, so a
                        // filter the edit stops using is no longer marked for it.
                        this.usedFilters.Unuse(oldColumn);
                        this.usedFilters.Use(newColumn.FilterName, newColumn);
                        // The existing row is reused; its Tag now points to the new column.
                        ModifyListViewItem(newColumn, item);
                        UpdateListViewItems();
                        AdjustListViewColumnWidths();
                    }
                }
            }
        }

        /// <summary>
        /// The row leaves the list before its column releases its filter; the selection becomes
        /// empty, so the button refresh disables the list buttons.
        /// </summary>
        void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listViewColumns.SelectedItems.Count == 1)
            {
                ListViewItem item = this.listViewColumns.SelectedItems[0];
                this.listViewColumns.Items.Remove(item);

                StatisticsDefinition.Column column = (StatisticsDefinition.Column)item.Tag;

                this.usedFilters.Unuse(column);
            }

            SetOkButtonState();
            SetListViewButtonStates();
        }

        /// <summary>
        /// Moves the selected row up one place by removing it and reinserting it at index - 1; the
        /// first row stays put. This handler does not call SetListViewButtonStates.
        /// </summary>
        void buttonUp_Click(object sender, EventArgs e)
        {
            if (this.listViewColumns.SelectedItems.Count == 1)
            {
                ListViewItem item = this.listViewColumns.SelectedItems[0];
                int index = item.Index;
                if (index > 0)
                {
                    this.listViewColumns.Items.Remove(item);
                    this.listViewColumns.Items.Insert(index - 1, item);
                }
            }
        }

        /// <summary>
        /// Mirror of buttonUp_Click: reinserts at index + 1, and the last row stays put.
        /// </summary>
        void buttonDown_Click(object sender, EventArgs e)
        {
            if (this.listViewColumns.SelectedItems.Count == 1)
            {
                ListViewItem item = this.listViewColumns.SelectedItems[0];
                int index = item.Index;
                if (index < this.listViewColumns.Items.Count - 1)
                {
                    this.listViewColumns.Items.Remove(item);
                    this.listViewColumns.Items.Insert(index + 1, item);
                }
            }
        }

        /// <summary>
        /// Keeps Edit, Remove, Up and Down in step with the selection.
        /// </summary>
        void listViewColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetListViewButtonStates();
        }

        /// <summary>
        /// Sizes the columns once more after the form is displayed, in addition to the sizing done
        /// by the Definition setter.
        /// </summary>
        void StatisticsDefinitionForm_Shown(object sender, EventArgs e)
        {
            // Adjust ListView column widths
            AdjustListViewColumnWidths();
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; the initial date range set here is replaced whenever
        /// the Definition setter runs.
        /// </summary>
        private void InitializeComponent()
        {
            Range<DateTime> range = new Range<DateTime>();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxColumns = new ThemedGroupBox();
            this.tableLayoutPanelColumns = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUp = new ThemedButton();
            this.buttonDown = new ThemedButton();
            this.buttonRemove = new ThemedButton();
            this.buttonEdit = new ThemedButton();
            this.buttonAdd = new ThemedButton();
            this.listViewColumns = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderField = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilter = new System.Windows.Forms.ColumnHeader();
            this.groupBoxPeriod = new ThemedGroupBox();
            this.dateTimeRangeControl = new DateTimeRangeControl();
            this.groupBoxInterval = new ThemedGroupBox();
            this.tableLayoutPanelInterval = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonHourly = new ThemedRadioButton();
            this.radioButtonDaily = new ThemedRadioButton();
            this.radioButtonWeekly = new ThemedRadioButton();
            this.radioButtonMonthly = new ThemedRadioButton();
            this.radioButtonQuarterly = new ThemedRadioButton();
            this.radioButtonYearly = new ThemedRadioButton();
            this.tableLayoutPanelName = new System.Windows.Forms.TableLayoutPanel();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.groupBoxOptions = new ThemedGroupBox();
            this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxHideEmptyRows = new ThemedCheckBox();
            this.checkBoxShowFilterNames = new ThemedCheckBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.groupBoxColumns.SuspendLayout();
            this.tableLayoutPanelColumns.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.groupBoxPeriod.SuspendLayout();
            this.groupBoxInterval.SuspendLayout();
            this.tableLayoutPanelInterval.SuspendLayout();
            this.tableLayoutPanelName.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.tableLayoutPanelOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(764, 484);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 439);
            this.tableLayoutPanelOkCancel.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(740, 33);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(551, 3);
            this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(647, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.AutoSize = true;
            this.tableLayoutPanelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.ColumnCount = 2;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxColumns, 0, 3);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxPeriod, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxInterval, 1, 1);
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelName, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.groupBoxOptions, 1, 2);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 4;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(740, 415);
            this.tableLayoutPanelContent.TabIndex = 1;
            // 
            // groupBoxColumns
            // 
            this.groupBoxColumns.AutoSize = true;
            this.groupBoxColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelContent.SetColumnSpan(this.groupBoxColumns, 2);
            this.groupBoxColumns.Controls.Add(this.tableLayoutPanelColumns);
            this.groupBoxColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxColumns.Location = new System.Drawing.Point(3, 260);
            this.groupBoxColumns.Name = "groupBoxColumns";
            this.groupBoxColumns.Size = new System.Drawing.Size(734, 283);
            this.groupBoxColumns.TabIndex = 2;
            this.groupBoxColumns.TabStop = false;
            this.groupBoxColumns.Text = "Columns";
            // 
            // tableLayoutPanelColumns
            // 
            this.tableLayoutPanelColumns.AutoSize = true;
            this.tableLayoutPanelColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelColumns.ColumnCount = 2;
            this.tableLayoutPanelColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelColumns.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelColumns.Controls.Add(this.listViewColumns, 0, 0);
            this.tableLayoutPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColumns.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelColumns.Name = "tableLayoutPanelColumns";
            this.tableLayoutPanelColumns.RowCount = 1;
            this.tableLayoutPanelColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelColumns.Size = new System.Drawing.Size(728, 264);
            this.tableLayoutPanelColumns.TabIndex = 0;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 1;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.buttonUp, 0, 3);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonDown, 0, 4);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonEdit, 0, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(629, 3);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 5;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 258);
            this.tableLayoutPanelButtons.TabIndex = 0;
            // 
            // buttonUp
            // 
            this.buttonUp.AutoSize = true;
            this.buttonUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUp.Location = new System.Drawing.Point(3, 195);
            this.buttonUp.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(90, 27);
            this.buttonUp.TabIndex = 4;
            this.buttonUp.Text = "Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.AutoSize = true;
            this.buttonDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDown.Location = new System.Drawing.Point(3, 228);
            this.buttonDown.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(90, 27);
            this.buttonDown.TabIndex = 3;
            this.buttonDown.Text = "Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemove.Location = new System.Drawing.Point(3, 69);
            this.buttonRemove.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(90, 27);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.AutoSize = true;
            this.buttonEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonEdit.Location = new System.Drawing.Point(3, 36);
            this.buttonEdit.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(90, 27);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAdd.Location = new System.Drawing.Point(3, 3);
            this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(90, 27);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewColumns
            // 
            this.listViewColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderField,
            this.columnHeaderFilter});
            this.listViewColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewColumns.FullRowSelect = true;
            this.listViewColumns.HideSelection = false;
            this.listViewColumns.Location = new System.Drawing.Point(3, 3);
            this.listViewColumns.MinimumSize = new System.Drawing.Size(100, 100);
            this.listViewColumns.MultiSelect = false;
            this.listViewColumns.Name = "listViewColumns";
            this.listViewColumns.Size = new System.Drawing.Size(620, 258);
            this.listViewColumns.TabIndex = 1;
            this.listViewColumns.UseCompatibleStateImageBehavior = false;
            this.listViewColumns.View = System.Windows.Forms.View.Details;
            this.listViewColumns.SelectedIndexChanged += new System.EventHandler(this.listViewColumns_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            // 
            // columnHeaderField
            // 
            this.columnHeaderField.Text = "Field";
            // 
            // columnHeaderFilter
            // 
            this.columnHeaderFilter.Text = "Filter";
            // 
            // groupBoxPeriod
            // 
            this.groupBoxPeriod.AutoSize = true;
            this.groupBoxPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPeriod.Controls.Add(this.dateTimeRangeControl);
            this.groupBoxPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPeriod.Location = new System.Drawing.Point(3, 35);
            this.groupBoxPeriod.Name = "groupBoxPeriod";
            this.tableLayoutPanelContent.SetRowSpan(this.groupBoxPeriod, 2);
            this.groupBoxPeriod.Size = new System.Drawing.Size(345, 219);
            this.groupBoxPeriod.TabIndex = 0;
            this.groupBoxPeriod.TabStop = false;
            this.groupBoxPeriod.Text = "Period";
            // 
            // dateTimeRangeControl
            // 
            this.dateTimeRangeControl.AutoSize = true;
            this.dateTimeRangeControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dateTimeRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimeRangeControl.Location = new System.Drawing.Point(3, 16);
            this.dateTimeRangeControl.Name = "dateTimeRangeControl";
            range.Maximum = new System.DateTime(2013, 8, 31, 23, 59, 59, 0);
            range.MaximumValid = true;
            range.Minimum = new System.DateTime(2013, 8, 1, 0, 0, 0, 0);
            range.MinimumValid = true;
            range.Overlapping = false;
            this.dateTimeRangeControl.Range = range;
            this.dateTimeRangeControl.ShowCheckBox = false;
            this.dateTimeRangeControl.Size = new System.Drawing.Size(339, 200);
            this.dateTimeRangeControl.TabIndex = 0;
            // 
            // groupBoxInterval
            // 
            this.groupBoxInterval.AutoSize = true;
            this.groupBoxInterval.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxInterval.Controls.Add(this.tableLayoutPanelInterval);
            this.groupBoxInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInterval.Location = new System.Drawing.Point(354, 35);
            this.groupBoxInterval.Name = "groupBoxInterval";
            this.groupBoxInterval.Size = new System.Drawing.Size(383, 88);
            this.groupBoxInterval.TabIndex = 1;
            this.groupBoxInterval.TabStop = false;
            this.groupBoxInterval.Text = "Sample interval";
            // 
            // tableLayoutPanelInterval
            // 
            this.tableLayoutPanelInterval.AutoSize = true;
            this.tableLayoutPanelInterval.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInterval.ColumnCount = 2;
            this.tableLayoutPanelInterval.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelInterval.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonHourly, 0, 0);
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonDaily, 0, 1);
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonWeekly, 0, 2);
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonMonthly, 1, 0);
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonQuarterly, 1, 1);
            this.tableLayoutPanelInterval.Controls.Add(this.radioButtonYearly, 1, 2);
            this.tableLayoutPanelInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInterval.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelInterval.Name = "tableLayoutPanelInterval";
            this.tableLayoutPanelInterval.RowCount = 3;
            this.tableLayoutPanelInterval.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInterval.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInterval.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInterval.Size = new System.Drawing.Size(377, 69);
            this.tableLayoutPanelInterval.TabIndex = 0;
            // 
            // radioButtonHourly
            // 
            this.radioButtonHourly.AutoSize = true;
            this.radioButtonHourly.Location = new System.Drawing.Point(3, 3);
            this.radioButtonHourly.Name = "radioButtonHourly";
            this.radioButtonHourly.Size = new System.Drawing.Size(53, 17);
            this.radioButtonHourly.TabIndex = 0;
            this.radioButtonHourly.TabStop = true;
            this.radioButtonHourly.Text = "hourly";
            this.radioButtonHourly.UseVisualStyleBackColor = true;
            // 
            // radioButtonDaily
            // 
            this.radioButtonDaily.AutoSize = true;
            this.radioButtonDaily.Location = new System.Drawing.Point(3, 26);
            this.radioButtonDaily.Name = "radioButtonDaily";
            this.radioButtonDaily.Size = new System.Drawing.Size(46, 17);
            this.radioButtonDaily.TabIndex = 1;
            this.radioButtonDaily.TabStop = true;
            this.radioButtonDaily.Text = "daily";
            this.radioButtonDaily.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeekly
            // 
            this.radioButtonWeekly.AutoSize = true;
            this.radioButtonWeekly.Location = new System.Drawing.Point(3, 49);
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.Size = new System.Drawing.Size(58, 17);
            this.radioButtonWeekly.TabIndex = 2;
            this.radioButtonWeekly.TabStop = true;
            this.radioButtonWeekly.Text = "weekly";
            this.radioButtonWeekly.UseVisualStyleBackColor = true;
            // 
            // radioButtonMonthly
            // 
            this.radioButtonMonthly.AutoSize = true;
            this.radioButtonMonthly.Location = new System.Drawing.Point(191, 3);
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.Size = new System.Drawing.Size(61, 17);
            this.radioButtonMonthly.TabIndex = 3;
            this.radioButtonMonthly.TabStop = true;
            this.radioButtonMonthly.Text = "monthly";
            this.radioButtonMonthly.UseVisualStyleBackColor = true;
            // 
            // radioButtonQuarterly
            // 
            this.radioButtonQuarterly.AutoSize = true;
            this.radioButtonQuarterly.Location = new System.Drawing.Point(191, 26);
            this.radioButtonQuarterly.Name = "radioButtonQuarterly";
            this.radioButtonQuarterly.Size = new System.Drawing.Size(65, 17);
            this.radioButtonQuarterly.TabIndex = 4;
            this.radioButtonQuarterly.TabStop = true;
            this.radioButtonQuarterly.Text = "quarterly";
            this.radioButtonQuarterly.UseVisualStyleBackColor = true;
            // 
            // radioButtonYearly
            // 
            this.radioButtonYearly.AutoSize = true;
            this.radioButtonYearly.Location = new System.Drawing.Point(191, 49);
            this.radioButtonYearly.Name = "radioButtonYearly";
            this.radioButtonYearly.Size = new System.Drawing.Size(57, 17);
            this.radioButtonYearly.TabIndex = 5;
            this.radioButtonYearly.TabStop = true;
            this.radioButtonYearly.Text = "annual";
            this.radioButtonYearly.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelName
            // 
            this.tableLayoutPanelName.AutoSize = true;
            this.tableLayoutPanelName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelName.ColumnCount = 2;
            this.tableLayoutPanelContent.SetColumnSpan(this.tableLayoutPanelName, 2);
            this.tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelName.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanelName.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelName.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelName.Name = "tableLayoutPanelName";
            this.tableLayoutPanelName.RowCount = 1;
            this.tableLayoutPanelName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelName.Size = new System.Drawing.Size(734, 26);
            this.tableLayoutPanelName.TabIndex = 3;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 26);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(44, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(687, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.AutoSize = true;
            this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptions.Location = new System.Drawing.Point(354, 129);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(383, 125);
            this.groupBoxOptions.TabIndex = 4;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // tableLayoutPanelOptions
            // 
            this.tableLayoutPanelOptions.AutoSize = true;
            this.tableLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOptions.ColumnCount = 1;
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxHideEmptyRows, 0, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.checkBoxShowFilterNames, 0, 0);
            this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOptions.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            this.tableLayoutPanelOptions.RowCount = 3;
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptions.Size = new System.Drawing.Size(377, 106);
            this.tableLayoutPanelOptions.TabIndex = 0;
            // 
            // checkBoxHideEmptyRows
            // 
            this.checkBoxHideEmptyRows.AutoSize = true;
            this.checkBoxHideEmptyRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxHideEmptyRows.Location = new System.Drawing.Point(3, 26);
            this.checkBoxHideEmptyRows.Name = "checkBoxHideEmptyRows";
            this.checkBoxHideEmptyRows.Size = new System.Drawing.Size(371, 17);
            this.checkBoxHideEmptyRows.TabIndex = 0;
            this.checkBoxHideEmptyRows.Text = "Hide empty rows";
            this.checkBoxHideEmptyRows.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowFilterNames
            // 
            this.checkBoxShowFilterNames.AutoSize = true;
            this.checkBoxShowFilterNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxShowFilterNames.Location = new System.Drawing.Point(3, 3);
            this.checkBoxShowFilterNames.Name = "checkBoxShowFilterNames";
            this.checkBoxShowFilterNames.Size = new System.Drawing.Size(371, 17);
            this.checkBoxShowFilterNames.TabIndex = 1;
            this.checkBoxShowFilterNames.Text = "Show filter name in column headers";
            this.checkBoxShowFilterNames.UseVisualStyleBackColor = true;
            // 
            // StatisticsDefinitionForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(764, 484);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "StatisticsDefinitionForm";
            this.Text = "Define statistics report";
            this.Shown += new System.EventHandler(this.StatisticsDefinitionForm_Shown);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.groupBoxColumns.ResumeLayout(false);
            this.groupBoxColumns.PerformLayout();
            this.tableLayoutPanelColumns.ResumeLayout(false);
            this.tableLayoutPanelColumns.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.groupBoxPeriod.ResumeLayout(false);
            this.groupBoxPeriod.PerformLayout();
            this.groupBoxInterval.ResumeLayout(false);
            this.groupBoxInterval.PerformLayout();
            this.tableLayoutPanelInterval.ResumeLayout(false);
            this.tableLayoutPanelInterval.PerformLayout();
            this.tableLayoutPanelName.ResumeLayout(false);
            this.tableLayoutPanelName.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.tableLayoutPanelOptions.ResumeLayout(false);
            this.tableLayoutPanelOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null unless a designer component is added; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private ThemedButton buttonOk;
        private ThemedButton buttonCancel;
        private TableLayoutPanel tableLayoutPanelContent;
        private ThemedGroupBox groupBoxPeriod;
        private ThemedGroupBox groupBoxInterval;
        private TableLayoutPanel tableLayoutPanelInterval;
        private ThemedRadioButton radioButtonHourly;
        private ThemedRadioButton radioButtonDaily;
        private ThemedRadioButton radioButtonWeekly;
        private ThemedRadioButton radioButtonMonthly;
        private ThemedRadioButton radioButtonQuarterly;
        private ThemedRadioButton radioButtonYearly;
        private ThemedGroupBox groupBoxColumns;
        private TableLayoutPanel tableLayoutPanelColumns;
        private TableLayoutPanel tableLayoutPanelButtons;
        private ThemedButton buttonRemove;
        private ThemedButton buttonEdit;
        private ThemedButton buttonAdd;
        /// <summary>
        /// MultiSelect is false, so SelectedItems[0] is the whole selection in every handler.
        /// </summary>
        private ListView listViewColumns;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderField;
        private ColumnHeader columnHeaderFilter;
        private DateTimeRangeControl dateTimeRangeControl;
        private ThemedButton buttonUp;
        private ThemedButton buttonDown;
        private TableLayoutPanel tableLayoutPanelName;
        private Label labelName;
        private TextBox textBoxName;
        private ThemedGroupBox groupBoxOptions;
        private ThemedCheckBox checkBoxHideEmptyRows;
        private TableLayoutPanel tableLayoutPanelOptions;
        private ThemedCheckBox checkBoxShowFilterNames;
    }
}
