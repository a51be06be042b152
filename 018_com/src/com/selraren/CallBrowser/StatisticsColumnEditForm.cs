/*
 * Runs a dialog that defines one statistics column: the user picks a measure (a field and an
 * operation) from a combo box, may pick a filter with a colored history button, and gives a name.
 * The caller sets Column after construction to fill the controls, and OK writes the control values
 * back into that same Column object. The name is suggested from the measure and filter until the
 * user types a name of their own. Each add, edit, remove or selection of a filter updates the
 * caller's FilterCollection at once, whether or not the dialog is later confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static com.selraren.ColumnDefinition;

namespace com.selraren.CallBrowser
{
  public class StatisticsColumnEditForm
      : SheetForm, ILocalizableComponent
  {
    /// <summary>
    /// The fields are assigned first and the combo box is filled only after InitializeComponent has
    /// created it. Adding items leaves the selection empty, so OK starts disabled.
    /// </summary>
    public StatisticsColumnEditForm(
      ColumnDefinition colDef,
      ICollection<ColumnNames> extensionFields,
      ColoredHistoryItemCollection filterHistory,
      FilterCollection usedFilters
      )
    {
      this.colDef = colDef;
      this.extensionFields = extensionFields;
      this.usedFilters = usedFilters;
      this.InitializeComponent();
      this.localizationUpdater = new Localization.AutoUpdater(this);
      this.FillComboBoxValues();
      buttonFilter.Items = filterHistory;
      // The disabled image is the find icon with a modifier overlay drawn over it through a mask.
      buttonFilter.DisableImage = new AnnotatedImage(DefaultResources.edit_find)
      {
        OverlayImage = DefaultResources.no_modifier,
        OverlayMask = DefaultResources.modifier_mask
      }.CompositeImage;
      buttonOk.Enabled = this.ValidateInput();
    }

    /// <summary>
    /// Field.None gets one Count entry. Every other field gets one entry for each operation except
    /// Count and Invalid. For example, 3 fields besides None and 2 such operations give 1 + 3 × 2 =
    /// 7 entries.
    /// </summary>
    private void FillComboBoxValues()
    {
      foreach (StatisticsDefinition.Field field in Enum.GetValues(typeof(StatisticsDefinition.Field)))
      {
        if (field == StatisticsDefinition.Field.None)
        {
          this.comboBoxField.Items.Add(new FieldComboBoxItem(field, StatisticsDefinition.Operation.Count));
        }
        else
        {
          foreach (StatisticsDefinition.Operation operation in Enum.GetValues(typeof(StatisticsDefinition.Operation)))
          {
            switch (operation)
            {
              case StatisticsDefinition.Operation.Count:
                break;
              case StatisticsDefinition.Operation.Invalid:
                break;
              default:
                this.comboBoxField.Items.Add(new FieldComboBoxItem(field, operation));
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// The getter returns the stored object itself, and buttonOk_Click changes that object in
    /// place, so the caller sees the edits through the instance it passed in.
    /// </summary>
    public StatisticsDefinition.Column Column
    {
      get
      {
        return this.column;
      }
      set
      {
        this.column = value;
        // The loop does not stop at the first match. If no item matches, the previous selection
        // stays.
        foreach (FieldComboBoxItem item in this.comboBoxField.Items)
        {
          if (item.Field == value.Field && item.Operation == value.Operation)
          {
            this.comboBoxField.SelectedItem = item;
          }
        }
        // A name not found in usedFilters gives null, which leaves the filter button inactive.
        Filter filter = this.ResolveFilter(value.FilterName);
        this.buttonFilter.DefaultObject = filter;
        this.buttonFilter.DefaultObjectActive = (filter != null);
        // The name is set last: selecting the measure and the filter above suggests a name, which
        // would replace the column's own.
        this.textBoxName.Text = this.column.Name;
        this.buttonOk.Enabled = this.ValidateInput();
      }
    }

    public void LocalizeComponent()
    {
      this.Text = Localization.SOf("Define statistics column");
      this.labelField.Text = Localization.SOf("Measure");
      this.labelName.Text = Localization.SOf("column name", "Name");
      this.labelFilter.Text = Localization.SOf("Filter");
      this.buttonOk.Text = Localization.SOf("OK");
      this.buttonCancel.Text = Localization.SOf("Cancel");
      this.buttonFilter.AddNewItemEntryText = Localization.SOf("Create new filter");
      this.buttonFilter.EditCurrentItemText = Localization.SOf("Modify current filter");
      this.buttonFilter.RemoveCurrentItemText = Localization.SOf("Remove current filter");
      this.buttonFilter.NewItemTemplateText = Localization.SOf("filter name template", "Filter");
    }

    /// <summary>
    /// Returns the first filter whose name is exactly equal, compared case-sensitively, or null if
    /// there is none.
    /// </summary>
    private Filter ResolveFilter(string name)
    {
      foreach (Filter filter in this.usedFilters.Filters)
      {
        if (filter.Name == name)
        {
          return filter;
        }
      }
      return null;
    }

    /// <summary>
    /// The name is overwritten only while it is unedited or empty. Resetting Modified keeps later
    /// measure or filter changes suggesting names. For example, a description "Sum X" with filter
    /// "F" gives "Sum X [F]".
    /// </summary>
    private void SuggestName()
    {
      if (!this.textBoxName.Modified || string.IsNullOrEmpty(this.textBoxName.Text))
      {
        if (this.comboBoxField.SelectedItem != null)
        {
          string text = ((FieldComboBoxItem)this.comboBoxField.SelectedItem).Description;
          if (!string.IsNullOrEmpty(text))
          {
            if (!string.IsNullOrEmpty(this.filterName))
            {
              text = text + " [" + this.filterName + "]";
            }
            this.textBoxName.Text = text;
            // Setting Text raises TextChanged, which checks the OK state again before Modified is
            // cleared here.
            this.textBoxName.Modified = false;
          }
        }
      }
    }

    private void UpdateFilterState(Filter filter)
    {
      // No filter is stored as an empty string, so buttonOk_Click writes "" rather than null into
      // FilterName.
      this.filterName = ((filter == null) ? "" : filter.Name);
      Font font;
      if (string.IsNullOrEmpty(this.filterName))
      {
        this.textBoxFilter.Text = Localization.SOf("Deactivated");
        // A new Font is built from the text box's current font each time, changing only its style.
        font = new Font(this.textBoxFilter.Font, FontStyle.Regular);
      }
      else
      {
        this.textBoxFilter.Text = (string.IsNullOrEmpty(this.filterName) ? Localization.SOf("Activated") : this.filterName);
        font = new Font(this.textBoxFilter.Font, FontStyle.Bold);
      }
      this.textBoxFilter.Font = font;
      // The filter name is part of the suggested name, so the suggestion is refreshed here.
      this.SuggestName();
    }

    /// <summary>
    /// OK is allowed only with a non-empty name and a selected measure. buttonOk_Click relies on
    /// this when it casts SelectedItem.
    /// </summary>
    private bool ValidateInput()
    {
      bool active = false;
      if (!string.IsNullOrEmpty(this.textBoxName.Text) && this.comboBoxField.SelectedIndex >= 0)
      {
        active = true;
      }
      return active;
    }

    private void textBoxName_TextChanged(object sender, EventArgs e)
    {
      this.buttonOk.Enabled = this.ValidateInput();
    }

    private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.SuggestName();
      this.buttonOk.Enabled = this.ValidateInput();
    }

    /// <summary>
    /// The button's DialogResult closes the form, and this handler copies the controls into column
    /// first.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
      this.column.Name = this.textBoxName.Text;
      this.column.Operation = ((FieldComboBoxItem)this.comboBoxField.SelectedItem).Operation;
      this.column.Field = ((FieldComboBoxItem)this.comboBoxField.SelectedItem).Field;
      this.column.FilterName = this.filterName;
    }

    /// <summary>
    /// Opens the filter editor on a new filter that is named from the template and given the
    /// history's next color. If the editor is cancelled, e.Object is left unset.
    /// </summary>
    private void buttonFilter_AddingNewItem(object sender, ColoredHistoryItemEventArgs e)
    {
      using (DisplayFilterForm displayFilterForm = new DisplayFilterForm(this.colDef, this.extensionFields, false, true))
      {
        Filter displayObject = new Filter
        {
          Name = buttonFilter.Items.CreateNewDisplayText(Localization.SOf("filter name template", "Filter")),
          Color = buttonFilter.Items.CreateNewColor()
        };
        displayFilterForm.Filter = displayObject;
        displayFilterForm.HideDateFields = true;
        if (displayFilterForm.ShowDialog(this) == DialogResult.OK)
        {
          e.Object = displayFilterForm.Filter;
        }
      }
    }

    /// <summary>
    /// Only Filter objects are edited. The dialog is disposed whether or not it was shown.
    /// </summary>
    private void buttonFilter_EditingItem(object sender, ColoredHistoryItemEventArgs e)
    {
      using (DisplayFilterForm displayFilterForm = new DisplayFilterForm(this.colDef, this.extensionFields, false, true))
      {
        if (e.Object is Filter filter)
        {
          displayFilterForm.Filter = filter;
          displayFilterForm.HideDateFields = true;
          if (displayFilterForm.ShowDialog(this) == DialogResult.OK)
          {
            e.Object = displayFilterForm.Filter;
          }
        }
      }
    }

    /// <summary>
    /// A newly effective filter is recorded in usedFilters. A null object still goes through
    /// UpdateFilterState, which shows "Deactivated" and clears filterName.
    /// </summary>
    private void buttonFilter_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e)
    {
      if (e.Object is Filter filter)
      {
        this.usedFilters.Add(filter);
      }
      this.UpdateFilterState(e.Object as Filter);
    }

    private void coloredHistoryButton_RemovingItem(object sender, ColoredHistoryItemEventArgs e)
    {
      if (e.Object is Filter o)
      {
        this.usedFilters.Remove(o);
      }
    }

    private void coloredHistoryButton_AddedNewItem(object sender, ColoredHistoryItemEventArgs e)
    {
      if (e.Object is Filter filter)
      {
        this.usedFilters.Add(filter);
      }
    }

    /// <summary>
    /// The old and new objects decide the change: both filters give a Replace, only the old gives a
    /// Remove, only the new gives an Add, and neither does nothing.
    /// </summary>
    private void coloredHistoryButton_EditedItem(object sender, ColoredHistoryItemEventArgs e)
    {
      Filter filter = e.OldObject as Filter;
      Filter filter2 = e.Object as Filter;
      if (filter != null)
      {
        if (filter2 != null)
        {
          this.usedFilters.Replace(filter, filter2);
          return;
        }
        this.usedFilters.Remove(filter);
        return;
      }
      else
      {
        if (filter2 != null)
        {
          this.usedFilters.Add(filter2);
        }
        return;
      }
    }

    /// <summary>
    /// Only the designer container is disposed here. The controls are disposed through
    /// base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.tableLayoutPanelDialog = new TableLayoutPanel();
      this.tableLayoutPanelOkCancel = new TableLayoutPanel();
      this.buttonOk = new ThemedButton();
      this.buttonCancel = new ThemedButton();
      this.tableLayoutPanelContent = new TableLayoutPanel();
      this.labelField = new Label();
      this.labelName = new Label();
      this.comboBoxField = new ThemedComboBox();
      this.labelFilter = new Label();
      this.textBoxName = new TextBox();
      this.tableLayoutPanelFilter = new TableLayoutPanel();
      this.textBoxFilter = new TextBox();
      this.buttonFilter = new ThemedColoredHistoryButton();
      this.tableLayoutPanelDialog.SuspendLayout();
      this.tableLayoutPanelOkCancel.SuspendLayout();
      this.tableLayoutPanelContent.SuspendLayout();
      this.tableLayoutPanelFilter.SuspendLayout();
      base.SuspendLayout();
      this.tableLayoutPanelDialog.AutoSize = true;
      this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDialog.ColumnCount = 1;
      this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelContent, 0, 0);
      this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
      this.tableLayoutPanelDialog.Location = new Point(0, 0);
      this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
      this.tableLayoutPanelDialog.Padding = new Padding(9);
      this.tableLayoutPanelDialog.RowCount = 2;
      this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelDialog.Size = new Size(294, 186);
      this.tableLayoutPanelDialog.TabIndex = 0;
      this.tableLayoutPanelOkCancel.AutoSize = true;
      this.tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOkCancel.ColumnCount = 3;
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
      this.tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
      this.tableLayoutPanelOkCancel.Location = new Point(12, 126);
      this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
      this.tableLayoutPanelOkCancel.Padding = new Padding(0, 15, 0, 0);
      this.tableLayoutPanelOkCancel.RowCount = 1;
      this.tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelOkCancel.Size = new Size(270, 48);
      this.tableLayoutPanelOkCancel.TabIndex = 0;
      this.buttonOk.AutoSize = true;
      this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.buttonOk.DialogResult = DialogResult.OK;
      this.buttonOk.Location = new Point(81, 18);
      this.buttonOk.MinimumSize = new Size(90, 27);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new Size(90, 27);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "OK";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
      this.buttonCancel.AutoSize = true;
      this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(177, 18);
      this.buttonCancel.MinimumSize = new Size(90, 27);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(90, 27);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.tableLayoutPanelContent.AutoSize = true;
      this.tableLayoutPanelContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelContent.ColumnCount = 2;
      this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelContent.Controls.Add(this.labelField, 0, 0);
      this.tableLayoutPanelContent.Controls.Add(this.labelName, 0, 1);
      this.tableLayoutPanelContent.Controls.Add(this.comboBoxField, 1, 0);
      this.tableLayoutPanelContent.Controls.Add(this.labelFilter, 0, 2);
      this.tableLayoutPanelContent.Controls.Add(this.textBoxName, 1, 1);
      this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelFilter, 1, 2);
      this.tableLayoutPanelContent.Dock = DockStyle.Fill;
      this.tableLayoutPanelContent.Location = new Point(12, 12);
      this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
      this.tableLayoutPanelContent.RowCount = 3;
      this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelContent.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelContent.Size = new Size(270, 108);
      this.tableLayoutPanelContent.TabIndex = 1;
      this.labelField.Anchor = AnchorStyles.Right;
      this.labelField.AutoSize = true;
      this.labelField.Location = new Point(9, 7);
      this.labelField.Name = "labelField";
      this.labelField.Size = new Size(29, 13);
      this.labelField.TabIndex = 1;
      this.labelField.Text = "Field";
      this.labelField.TextAlign = ContentAlignment.MiddleRight;
      this.labelName.Anchor = AnchorStyles.Right;
      this.labelName.AutoSize = true;
      this.labelName.Location = new Point(3, 33);
      this.labelName.Name = "labelName";
      this.labelName.Size = new Size(35, 13);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "Name";
      this.labelName.TextAlign = ContentAlignment.MiddleRight;
      this.comboBoxField.DisplayMember = "Description";
      this.comboBoxField.Dock = DockStyle.Fill;
      this.comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxField.FormattingEnabled = true;
      this.comboBoxField.Location = new Point(44, 3);
      this.comboBoxField.Name = "comboBoxField";
      this.comboBoxField.Size = new Size(223, 21);
      this.comboBoxField.TabIndex = 6;
      this.comboBoxField.ValueMember = "Value";
      this.comboBoxField.SelectedIndexChanged += new EventHandler(this.comboBoxField_SelectedIndexChanged);
      this.labelFilter.Anchor = AnchorStyles.Right;
      this.labelFilter.AutoSize = true;
      this.labelFilter.Location = new Point(9, 74);
      this.labelFilter.Name = "labelFilter";
      this.labelFilter.Size = new Size(29, 13);
      this.labelFilter.TabIndex = 3;
      this.labelFilter.Text = "Filter";
      this.labelFilter.TextAlign = ContentAlignment.MiddleRight;
      this.textBoxName.Dock = DockStyle.Fill;
      this.textBoxName.Location = new Point(44, 30);
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new Size(223, 20);
      this.textBoxName.TabIndex = 7;
      this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
      this.tableLayoutPanelFilter.AutoSize = true;
      this.tableLayoutPanelFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelFilter.ColumnCount = 2;
      this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanelFilter.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanelFilter.Controls.Add(this.textBoxFilter, 0, 0);
      this.tableLayoutPanelFilter.Controls.Add(this.buttonFilter, 1, 0);
      this.tableLayoutPanelFilter.Dock = DockStyle.Fill;
      this.tableLayoutPanelFilter.Location = new Point(41, 53);
      this.tableLayoutPanelFilter.Margin = new Padding(0);
      this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
      this.tableLayoutPanelFilter.RowCount = 1;
      this.tableLayoutPanelFilter.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelFilter.Size = new Size(229, 55);
      this.tableLayoutPanelFilter.TabIndex = 4;
      this.textBoxFilter.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
      this.textBoxFilter.Location = new Point(3, 17);
      this.textBoxFilter.Name = "textBoxFilter";
      this.textBoxFilter.ReadOnly = true;
      this.textBoxFilter.Size = new Size(166, 20);
      this.textBoxFilter.TabIndex = 0;
      this.textBoxFilter.Text = "undefined";
      this.buttonFilter.AddNewItemEntryText = "Add new item";
      this.buttonFilter.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
      this.buttonFilter.AutoSize = true;
      this.buttonFilter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.buttonFilter.DefaultObject = null;
      this.buttonFilter.DefaultObjectActive = false;
      this.buttonFilter.DisableTooTipText = null;
      this.buttonFilter.EditCurrentItemText = "Edit";
      this.buttonFilter.ImageScalingSize = new Size(27, 27);
      this.buttonFilter.Location = new Point(175, 10);
      this.buttonFilter.MinimumSize = new Size(27, 32);
      this.buttonFilter.Name = "coloredHistoryButton";
      this.buttonFilter.NewItemTemplateText = "Item";
      this.buttonFilter.NormalImage = DefaultResources.edit_find;
      this.buttonFilter.NormalToolTipText = null;
      this.buttonFilter.RemoveCurrentItemText = "Remove";
      this.buttonFilter.Size = new Size(51, 34);
      this.buttonFilter.TabIndex = 2;
      this.buttonFilter.AddedNewItem += new ColoredHistoryButton.AddedNewItemEventHandler(this.coloredHistoryButton_AddedNewItem);
      this.buttonFilter.AddingNewItem += new ColoredHistoryButton.AddingNewItemEventHandler(this.buttonFilter_AddingNewItem);
      this.buttonFilter.EffectiveObjectChanged += new ColoredHistoryButton.EffectiveObjectChangedEventHandler(this.buttonFilter_EffectiveObjectChanged);
      this.buttonFilter.EditedItem += new ColoredHistoryButton.EditedItemEventHandler(this.coloredHistoryButton_EditedItem);
      this.buttonFilter.RemovingItem += new ColoredHistoryButton.RemovingItemEventHandler(this.coloredHistoryButton_RemovingItem);
      this.buttonFilter.EditingItem += new ColoredHistoryButton.EditingItemEventHandler(this.buttonFilter_EditingItem);
      base.AcceptButton = this.buttonOk;
      this.AutoSize = true;
      base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      base.CancelButton = this.buttonCancel;
      base.ClientSize = new Size(294, 186);
      base.Controls.Add(this.tableLayoutPanelDialog);
      base.Name = "StatisticsColumnEditForm";
      this.Text = "Define Statistics Column";
      this.tableLayoutPanelDialog.ResumeLayout(false);
      this.tableLayoutPanelDialog.PerformLayout();
      this.tableLayoutPanelOkCancel.ResumeLayout(false);
      this.tableLayoutPanelOkCancel.PerformLayout();
      this.tableLayoutPanelContent.ResumeLayout(false);
      this.tableLayoutPanelContent.PerformLayout();
      this.tableLayoutPanelFilter.ResumeLayout(false);
      this.tableLayoutPanelFilter.PerformLayout();
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    /// <summary>
    /// The default instance lets OK write its values even when the caller never sets Column.
    /// </summary>
    private StatisticsDefinition.Column column = new StatisticsDefinition.Column();

    private ColumnDefinition colDef;

    private ICollection<ColumnNames> extensionFields;

    /// <summary>
    /// Holds the name of the currently effective filter, or "". It is read by SuggestName and by
    /// buttonOk_Click.
    /// </summary>
    private string filterName;

    /// <summary>
    /// Shared with the caller. The filter handlers in this form change it directly.
    /// </summary>
    private FilterCollection usedFilters;

    private Localization.AutoUpdater localizationUpdater;

    private IContainer components;

    private TableLayoutPanel tableLayoutPanelDialog;

    private TableLayoutPanel tableLayoutPanelOkCancel;

    private ThemedButton buttonOk;

    private ThemedButton buttonCancel;

    private TableLayoutPanel tableLayoutPanelContent;

    private Label labelName;

    private Label labelField;

    private Label labelFilter;

    private TableLayoutPanel tableLayoutPanelFilter;

    private TextBox textBoxFilter;

    private ThemedComboBox comboBoxField;

    private TextBox textBoxName;

    private ThemedColoredHistoryButton buttonFilter;

    /// <summary>
    /// Comes before the other members of the type. DisplayMember binds to Description, and
    /// ValueMember binds to Value, which returns the item itself.
    /// </summary>
    public sealed class FieldComboBoxItem
    {
      public string Description
      {
        get
        {
          // Count entries are only created for Field.None, so they show the operation name alone.
          if (Operation != StatisticsDefinition.Operation.Count)
          {
            return StatisticsDefinition.ToString(Operation) + " " + StatisticsDefinition.ToString(Field);
          }
          return StatisticsDefinition.ToString(Operation);
        }
      }

      public FieldComboBoxItem Value
      {
        get
        {
          return this;
        }
      }

      public FieldComboBoxItem(StatisticsDefinition.Field field, StatisticsDefinition.Operation operation)
      {
        Field = field;
        Operation = operation;
      }

      public StatisticsDefinition.Field Field { get; }

      public StatisticsDefinition.Operation Operation { get; }
    }
  }
}
