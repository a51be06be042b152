/*
 * Runs a dialog that defines one statistics column: a measure (a field paired with an operation)
 * picked from a combo box, a display name, and an optional filter chosen through a colored history
 * button. The constructor fills the measure list and hands the filter history to the button, and a
 * caller may then assign Column to preload the controls. Choosing a measure or a filter suggests a
 * name unless the user has typed one. Filter events keep the shared usedFilters collection in
 * step, and OK copies the choices into the Column object.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using selraren;

#endregion

namespace com.selraren {
    public class StatisticsColumnEditForm : SheetForm, ILocalizableComponent {
        private columnDefinition colDef;
        /// <summary>
        /// Passed with colDef to every Select dialog opened for adding or editing a filter.
        /// </summary>
        private ICollection<columnDefinition.columnNames> extensionFields;
        /// <summary>
        /// Name of the current effective filter, set only by updateFilterState, and empty when no
        /// filter is active; it feeds the suggested name and is stored into the column on OK.
        /// </summary>
        private string filterName;
        /// <summary>
        /// Shared collection that this form changes directly on filter add, edit and remove;
        /// resolveFilter searches it when a column is loaded.
        /// </summary>
        private FilterCollection usedFilters;
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public StatisticsColumnEditForm(columnDefinition colDef, ICollection<columnDefinition.columnNames> extensionFields,
                                        ColoredHistoryItemCollection filterHistory, FilterCollection usedFilters) {
            this.colDef = colDef;
            this.extensionFields = extensionFields;
            this.usedFilters = usedFilters;

            // The controls exist only after this call, so every line below that touches them must
            // come after it.
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);

            fillComboBoxValues();
            coloredHistoryButton.Items = filterHistory;

            // Right after filling, no measure is selected and the name is empty, so OK starts
            // disabled.
            buttonOk.Enabled = validate();
        }

        /// <summary>
        /// Adds one item for each field and operation pair, skipping Count and Invalid, plus a
        /// single None entry paired with Count; items follow enum value order. With two fields
        /// besides None and three operations besides Count and Invalid, the list holds 1 + 2×3 = 7
        /// items.
        /// </summary>
        void fillComboBoxValues() {
            foreach (StatisticsDefinition.Field field in Enum.GetValues(typeof(StatisticsDefinition.Field))) {
                // None is paired only with Count, so the None entry is the only item that shows
                // just the operation's text.
                if (field == StatisticsDefinition.Field.None) {
                    comboBoxField.Items.Add(new FieldComboBoxItem(StatisticsDefinition.Field.None, StatisticsDefinition.Operation.Count));
                    continue;
                }

                foreach (StatisticsDefinition.Operation operation in Enum.GetValues(typeof(StatisticsDefinition.Operation))) {
                    switch (operation) {
                        case StatisticsDefinition.Operation.Count:
                            continue;
                        case StatisticsDefinition.Operation.Invalid:
                            continue;
                        default:
                            comboBoxField.Items.Add(new FieldComboBoxItem(field, operation));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A default instance lets OK write its values even when the caller never assigns Column.
        /// </summary>
        private StatisticsDefinition.Column column = new StatisticsDefinition.Column();
        public StatisticsDefinition.Column Column {
            get { return column; }
            set {
                column = value;

                // The loop does not stop at a match, so the last matching item wins; with no match
                // the selection stays as it was. Setting SelectedItem raises SelectedIndexChanged,
                // which runs suggestName and validate.
                foreach (FieldComboBoxItem item in comboBoxField.Items) {
                    if (item.Field == value.Field && item.Operation == value.Operation) {
                        comboBoxField.SelectedItem = item;
                    }
                }

                {
                    // The column stores only a filter name, so it is looked up in usedFilters; a
                    // name not found there gives null and leaves the button with no active default
                    // filter.
                    Filter filter = resolveFilter(value.FilterName);
                    coloredHistoryButton.DefaultObject = filter;
                    coloredHistoryButton.DefaultObjectActive = filter != null;
                    // The name is set last: selecting the measure and the filter above suggests a
                    // name, which would replace the column's own.
                    textBoxName.Text = column.Name;
                    buttonOk.Enabled = validate();
                }
            }
        }

        public void LocalizeComponent() {
            Text = L.sOf("Define statistics column");
            labelField.Text = L.sOf("Measure");
            labelName.Text = L.sOf("column name", "Name");
            labelFilter.Text = L.sOf("Filter");
            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");
            coloredHistoryButton.AddNewItemEntryText = L.sOf("Create new filter");
            coloredHistoryButton.EditCurrentItemText = L.sOf("Modify current filter");
            coloredHistoryButton.RemoveCurrentItemText = L.sOf("Remove current filter");
            coloredHistoryButton.NewItemTemplateText = L.sOf("filter name template", "Filter");
        }

        /// <summary>
        /// Linear search that returns the first filter whose Name equals name exactly, or null when
        /// none does.
        /// </summary>
        private Filter resolveFilter(string name) {
            foreach (Filter filter in usedFilters.Filters) {
                if (filter.Name == name) {
                    return filter;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the name only while the user has not edited it or has left it empty. Resetting
        /// Modified after the assignment keeps later measure or filter changes able to suggest
        /// again. With description D and filter F, the suggestion is "D [F]"; without a filter it
        /// is just "D".
        /// </summary>
        private void suggestName() {
            if (!textBoxName.Modified || string.IsNullOrEmpty(textBoxName.Text)) {
                if (comboBoxField.SelectedItem != null) {
                    // if there is no filter... filterName is empty
                    string suggestedName = ((FieldComboBoxItem)comboBoxField.SelectedItem).Description;
                    if (!string.IsNullOrEmpty(suggestedName)) {
                        if (!string.IsNullOrEmpty(filterName)) {
                            suggestedName = suggestedName + " [" + filterName + "]";
                        }
                        textBoxName.Text = suggestedName;
                        textBoxName.Modified = false;
                    }
                }
            }
        }

        private void updateFilterState(Filter filter) {
            // A null filter or one with an empty name both count as no filter.
            filterName = (filter == null) ? "" : filter.Name;
            Font filterFont;
            if (string.IsNullOrEmpty(filterName)) {
                textBoxFilter.Text = L.sOf("Deactivated");
                // A new Font is built from the box's current font, so only the style switches
                // between regular for no filter and bold for an active one.
                filterFont = new Font(textBoxFilter.Font, FontStyle.Regular);
            } else {
                textBoxFilter.Text = (string.IsNullOrEmpty(filterName)) ? L.sOf("Activated") : filterName;
                filterFont = new Font(textBoxFilter.Font, FontStyle.Bold);
            }

            textBoxFilter.Font = filterFont;

            // Re-suggested so that a generated name picks up or drops the filter suffix.
            suggestName();
        }

        /// <summary>
        /// Valid only when the name is non-empty and a measure is selected; OK's handler depends on
        /// this to cast SelectedItem.
        /// </summary>
        private bool validate() {
            bool valid = false;
            if (!string.IsNullOrEmpty(textBoxName.Text) && comboBoxField.SelectedIndex >= 0) {
                valid = true;
            }
            return valid;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e) {
            buttonOk.Enabled = validate();
        }

        private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e) {
            suggestName();
            buttonOk.Enabled = validate();
        }

        /// <summary>
        /// Combo entry for one measure: the combo shows Description, and Value returns the item
        /// itself, so the selection is always a FieldComboBoxItem.
        /// </summary>
        public sealed class FieldComboBoxItem {
            private StatisticsDefinition.Field field;
            private StatisticsDefinition.Operation operation;

            public FieldComboBoxItem(StatisticsDefinition.Field field, StatisticsDefinition.Operation operation) {
                this.field = field;
                this.operation = operation;
            }

            public string Description {
                get {
                    if (operation == StatisticsDefinition.Operation.Count) {
                        return StatisticsDefinition.ToString(operation);
                    }

                    return StatisticsDefinition.ToString(operation) + " " + StatisticsDefinition.ToString(field);
                }
            }

            public FieldComboBoxItem Value { get { return this; } }

            public StatisticsDefinition.Field Field {
                get { return field; }
            }

            public StatisticsDefinition.Operation Operation {
                get { return operation; }
            }
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult OK; Cancel leaves the column untouched.
        /// Because the column object is changed in place, a column passed to the Column setter is
        /// the one that gets updated.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            column.Name = textBoxName.Text;
            column.Operation = ((FieldComboBoxItem)comboBoxField.SelectedItem).Operation;
            column.Field = ((FieldComboBoxItem)comboBoxField.SelectedItem).Field;
            column.FilterName = filterName;
        }

        /// <summary>
        /// Opens Select with a fresh filter whose name and color the history generates, date fields
        /// hidden; e.Object is set only if the user confirms, so cancelling adds nothing.
        /// </summary>
        private void buttonFilter_AddingNewItem(object sender, ColoredHistoryItemEventArgs e) {
            using (Select select = new Select(colDef, extensionFields)) {
                Filter filter = new Filter();
                filter.Name = coloredHistoryButton.Items.createNewDisplayText(L.sOf("filter name template", "Filter"));
                filter.Color = coloredHistoryButton.Items.createNewColor();
                select.Filter = filter;
                select.HideDateFields = true;
                if (select.ShowDialog(this) == DialogResult.OK) {
                    e.Object = select.Filter;
                }
            }
        }

        /// <summary>
        /// Only Filter objects are edited; the existing instance goes into Select, and e.Object is
        /// replaced only on OK.
        /// </summary>
        private void buttonFilter_EditingItem(object sender, ColoredHistoryItemEventArgs e) {
            using (Select select = new Select(colDef, extensionFields)) {
                Filter filter = e.Object as Filter;
                if (filter != null) {
                    select.Filter = filter;
                    select.HideDateFields = true;
                    if (select.ShowDialog(this) == DialogResult.OK) {
                        e.Object = select.Filter;
                    }
                }
            }
        }

        /// <summary>
        /// Records the newly effective filter in usedFilters and refreshes the filter box and
        /// suggested name; a null object turns the filter display to deactivated.
        /// </summary>
        private void buttonFilter_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e) {
            Filter filter = e.Object as Filter;
            if (filter != null) usedFilters.Add(filter);
            updateFilterState(filter);
        }

        private void coloredHistoryButton_RemovingItem(object sender, ColoredHistoryItemEventArgs e) {
            Filter filter = e.Object as Filter;
            // Keeps usedFilters in step with items removed from the history; non-filter objects
            // are ignored.
            if (filter != null) usedFilters.Remove(filter);
        }

        private void coloredHistoryButton_AddedNewItem(object sender, ColoredHistoryItemEventArgs e) {
            Filter filter = e.Object as Filter;
            if (filter != null) usedFilters.Add(filter);
        }

        /// <summary>
        /// Maps an edit onto usedFilters: old and new present replace, only old removes, only new
        /// adds, neither does nothing.
        /// </summary>
        private void coloredHistoryButton_EditedItem(object sender, ColoredHistoryItemEventArgs e) {
            Filter oldFilter = e.OldObject as Filter;
            Filter filter = e.Object as Filter;
            if (oldFilter != null) {
                if (filter != null) {
                    usedFilters.Replace(oldFilter, filter);
                } else {
                    usedFilters.Remove(oldFilter);
                }
            } else {
                if (filter != null) {
                    usedFilters.Add(filter);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is disposed only when disposing explicitly and only if the designer
            // created it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new selraren.ThemedButton();
            this.buttonCancel = new selraren.ThemedButton();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.labelField = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.comboBoxField = new selraren.ThemedComboBox();
            this.labelFilter = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelFilter = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.coloredHistoryButton = new selraren.ThemedColoredHistoryButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.tableLayoutPanelFilter.SuspendLayout();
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
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(294, 186);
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
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 126);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(270, 48);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(81, 18);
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
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(177, 18);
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
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.labelField, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.labelName, 0, 1);
            this.tableLayoutPanelContent.Controls.Add(this.comboBoxField, 1, 0);
            this.tableLayoutPanelContent.Controls.Add(this.labelFilter, 0, 2);
            this.tableLayoutPanelContent.Controls.Add(this.textBoxName, 1, 1);
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelFilter, 1, 2);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            this.tableLayoutPanelContent.RowCount = 3;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(270, 108);
            this.tableLayoutPanelContent.TabIndex = 1;
            // 
            // labelField
            // 
            this.labelField.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelField.AutoSize = true;
            this.labelField.Location = new System.Drawing.Point(9, 7);
            this.labelField.Name = "labelField";
            this.labelField.Size = new System.Drawing.Size(29, 13);
            this.labelField.TabIndex = 1;
            this.labelField.Text = "Field";
            this.labelField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelName
            // 
            this.labelName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 33);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxField
            // 
            this.comboBoxField.DisplayMember = "Description";
            this.comboBoxField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.FormattingEnabled = true;
            this.comboBoxField.Location = new System.Drawing.Point(44, 3);
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.Size = new System.Drawing.Size(223, 21);
            this.comboBoxField.TabIndex = 6;
            this.comboBoxField.ValueMember = "Value";
            this.comboBoxField.SelectedIndexChanged += new System.EventHandler(this.comboBoxField_SelectedIndexChanged);
            // 
            // labelFilter
            // 
            this.labelFilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(9, 74);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(29, 13);
            this.labelFilter.TabIndex = 3;
            this.labelFilter.Text = "Filter";
            this.labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(44, 30);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(223, 20);
            this.textBoxName.TabIndex = 7;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // tableLayoutPanelFilter
            // 
            this.tableLayoutPanelFilter.AutoSize = true;
            this.tableLayoutPanelFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFilter.ColumnCount = 2;
            this.tableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFilter.Controls.Add(this.textBoxFilter, 0, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.coloredHistoryButton, 1, 0);
            this.tableLayoutPanelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFilter.Location = new System.Drawing.Point(41, 53);
            this.tableLayoutPanelFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
            this.tableLayoutPanelFilter.RowCount = 1;
            this.tableLayoutPanelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFilter.Size = new System.Drawing.Size(229, 55);
            this.tableLayoutPanelFilter.TabIndex = 4;
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilter.Location = new System.Drawing.Point(3, 17);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.ReadOnly = true;
            this.textBoxFilter.Size = new System.Drawing.Size(166, 20);
            this.textBoxFilter.TabIndex = 0;
            this.textBoxFilter.Text = "undefined";
            // 
            // coloredHistoryButton
            // 
            this.coloredHistoryButton.AddNewItemEntryText = "Add new item";
            this.coloredHistoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.coloredHistoryButton.AutoSize = true;
            this.coloredHistoryButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.coloredHistoryButton.DefaultObject = null;
            this.coloredHistoryButton.DefaultObjectActive = false;
            this.coloredHistoryButton.DisableImage = global::com.selraren.DefaultResources.edit_find_disable_32x32;
            this.coloredHistoryButton.DisableTooTipText = null;
            this.coloredHistoryButton.EditCurrentItemText = "Edit";
            this.coloredHistoryButton.ImageScalingSize = new System.Drawing.Size(27, 27);
            this.coloredHistoryButton.Location = new System.Drawing.Point(175, 10);
            this.coloredHistoryButton.MinimumSize = new System.Drawing.Size(27, 32);
            this.coloredHistoryButton.Name = "coloredHistoryButton";
            this.coloredHistoryButton.NewItemTemplateText = "Item";
            this.coloredHistoryButton.NormalImage = global::com.selraren.DefaultResources.edit_find_32x32;
            this.coloredHistoryButton.NormalToolTipText = null;
            this.coloredHistoryButton.RemoveCurrentItemText = "Remove";
            this.coloredHistoryButton.Size = new System.Drawing.Size(51, 34);
            this.coloredHistoryButton.TabIndex = 2;
            this.coloredHistoryButton.AddedNewItem += new selraren.ColoredHistoryButton.AddedNewItemEventHandler(this.coloredHistoryButton_AddedNewItem);
            this.coloredHistoryButton.AddingNewItem += new selraren.ColoredHistoryButton.AddingNewItemEventHandler(this.buttonFilter_AddingNewItem);
            this.coloredHistoryButton.EffectiveObjectChanged += new selraren.ColoredHistoryButton.EffectiveObjectChangedEventHandler(this.buttonFilter_EffectiveObjectChanged);
            this.coloredHistoryButton.EditedItem += new selraren.ColoredHistoryButton.EditedItemEventHandler(this.coloredHistoryButton_EditedItem);
            this.coloredHistoryButton.RemovingItem += new selraren.ColoredHistoryButton.RemovingItemEventHandler(this.coloredHistoryButton_RemovingItem);
            this.coloredHistoryButton.EditingItem += new selraren.ColoredHistoryButton.EditingItemEventHandler(this.buttonFilter_EditingItem);
            // 
            // StatisticsColumnEditForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(294, 186);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "StatisticsColumnEditForm";
            this.Text = "Define Statistics Column";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.tableLayoutPanelFilter.ResumeLayout(false);
            this.tableLayoutPanelFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private selraren.ThemedButton buttonOk;
        private selraren.ThemedButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelField;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private selraren.ThemedComboBox comboBoxField;
        private System.Windows.Forms.TextBox textBoxName;
        /// <summary>
        /// Its six events, wired in InitializeComponent, route adding, editing, removing and
        /// selecting filters to the handlers above.
        /// </summary>
        private selraren.ThemedColoredHistoryButton coloredHistoryButton;
    }
}
