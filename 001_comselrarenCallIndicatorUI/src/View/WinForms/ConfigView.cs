/*
 * A WinForms dialog for editing a list of groups and three display options. It keeps no state of
 * its own: button clicks, list selection, display-mode changes and LED-count changes are passed to
 * Presenter, and the presenter fills and updates the dialog through UpdateGroupList and the
 * IConfigView properties. The state icons are added in the constructor after InitializeComponent,
 * and their order gives the indices that UpdateGroupList relies on. LocalizeComponent rebuilds the
 * display-mode combo box every time it runs and keeps the mode that was selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ConfigView : ViewOfConfigPresenter, IConfigView, ILocalizableComponent
    {
        #region Member data

        private L.AutoUpdater localizationUpdater;

        private ThemedButton buttonAdd;
        private ThemedButton buttonCancel;
        private ThemedButton buttonDown;
        private ThemedButton buttonEdit;
        private ThemedButton buttonOk;
        private ThemedButton buttonRemove;
        private ThemedButton buttonUp;
        private IContainer components;
        private ThemedGroupBox groupBoxOptions;
        private ColumnHeader columnHeader;
        private ImageList imageListGroupState;
        private Label labelDisplayMode;
        private Label labelNumLeds;
        private ListView listViewGroups;
        private TableLayoutPanel tableLayoutPanelControls;
        private TableLayoutPanel tableLayoutPanelDialogue;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelOptions;
        /// <summary>
        /// List that comboBoxDisplayMode is bound to; LocalizeComponent empties and refills it so
        /// the item texts follow the current language.
        /// </summary>
        private BindingList<DisplayModeItem> displayModeItems = new BindingList<DisplayModeItem>();
        private ThemedComboBox comboBoxDisplayMode;
        private NumericUpDown numericUpDownLeds;
        private ThemedCheckBox checkBoxShowLabels;

        #endregion

        #region Constructors

        public ConfigView(IViewBase parent) : base(parent)
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            // The order gives the state image indices: 0 is running, 1 is error and 2 is locked,
            // matching the StateImageIndex choice in UpdateGroupList. The image list only exists
            // after InitializeComponent.
            imageListGroupState.Images.Add(DefaultResources.device_running);
            imageListGroupState.Images.Add(DefaultResources.error_modifier);
            imageListGroupState.Images.Add(DefaultResources.locked_modifier);
        }

        #endregion

        #region IConfigView implementation

        public void LocalizeComponent()
        {
            // Presenter can be null here, so the call is guarded; when it is set, it is told
            // before any text changes.
            if (Presenter != null)
                Presenter.LocalizationChanged();

            // Localize:
            Text = L.SOf("Configuration");
            buttonAdd.Text = L.SOf("Add");
            buttonEdit.Text = L.SOf("Edit");
            buttonRemove.Text = L.SOf("Remove");
            buttonUp.Text = L.SOf("Up");
            buttonDown.Text = L.SOf("Down");
            buttonOk.Text = L.SOf("OK");
            buttonCancel.Text = L.SOf("Cancel");
            labelDisplayMode.Text = L.SOf("Display mode");
            labelNumLeds.Text = L.SOf("Number of LEDs");
            checkBoxShowLabels.Text = L.SOf("Show labels");

            // The selected mode is saved before the items are rebuilt so the same mode can be
            // selected again afterwards. The data source is detached first so the combo box is not
            // bound to a list while it is being cleared.
            object current = comboBoxDisplayMode.SelectedValue;
            comboBoxDisplayMode.DataSource = null;
            displayModeItems.Clear();
            displayModeItems.Add(new DisplayModeItem(L.SOf("Channel allocation"), GroupViewModeEnum.ChannelList));
            displayModeItems.Add(new DisplayModeItem(L.SOf("Workload"), GroupViewModeEnum.UsageBar));
            // The member names are set before the data source is attached again, so SelectedValue
            // returns a GroupViewModeEnum as soon as binding starts.
            comboBoxDisplayMode.DisplayMember = "Display";
            comboBoxDisplayMode.ValueMember = "Mode";
            comboBoxDisplayMode.DataSource = displayModeItems;
            if (current != null)
                comboBoxDisplayMode.SelectedValue = current;
        }

        /// <summary>
        /// Rebuilds every row from groups and restores the selection by position, not by group. For
        /// example, if row 2 was selected and the groups are re-sent in a new order, row 2 is
        /// selected again and may hold a different group; if the new list has only two rows,
        /// nothing is selected.
        /// </summary>
        public void UpdateGroupList(ICollection<IGroupConfigModel> groups)
        {
            int selIndex = -1;
            if (listViewGroups.SelectedIndices.Count > 0)
                selIndex = listViewGroups.SelectedIndices[0];

            listViewGroups.Items.Clear();
            int index = 0;
            foreach (IGroupConfigModel groupModel in groups)
            {
                ListViewItem item = new ListViewItem(groupModel.Label)
                {
                    Tag = groupModel,
                    StateImageIndex = groupModel.State == Model.GroupStateEnum.Locked ? 2 : 
                        groupModel.State == Model.GroupStateEnum.Problem ? 1 : 0
                };
                listViewGroups.Items.Add(item);

                if (selIndex == index)
                    item.Selected = true;
                index++;
            }
            // A width of -2 makes the only column size itself to fill the list.
            columnHeader.Width = -2;
        }

        public IGroupConfigModel SelectedGroup
        {
            get
            {
                // Returns null when no row is selected, for example after UpdateGroupList cleared
                // a selection that no longer exists.
                if (listViewGroups.SelectedItems.Count <= 0)
                    return null;

                return listViewGroups.SelectedItems[0].Tag as IGroupConfigModel;
            }
            set
            {
                // Rows are matched by reference to the model object. If no row holds value, the
                // current selection stays as it is; because MultiSelect is off, selecting a row
                // clears any other selection.
                foreach (ListViewItem item in listViewGroups.Items)
                {
                    if (item.Tag as IGroupConfigModel == value)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
        }

        public GroupViewModeEnum DisplayMode
        {
            get
            { 
                // Falls back to UsageBar while nothing is selected, such as during the rebuild in
                // LocalizeComponent.
                return comboBoxDisplayMode.SelectedValue != null ? 
                    (GroupViewModeEnum) comboBoxDisplayMode.SelectedValue : GroupViewModeEnum.UsageBar; 
            }
            set { comboBoxDisplayMode.SelectedValue = value; }
        }

        public int NumberOfLeds
        {
            // The control allows 0 to 1000 with no decimal places, so the cast keeps the value.
            // The setter throws for values outside that range, as NumericUpDown does.
            get { return (int) numericUpDownLeds.Value; }
            set { numericUpDownLeds.Value = value; }
        }

        public bool NumberOfLedsEnabled
        {
            get { return numericUpDownLeds.Enabled; }
            set
            {
                // The label is enabled and disabled together with the control so that it looks
                // dimmed as well.
                numericUpDownLeds.Enabled = value;
                labelNumLeds.Enabled = value;
            }
        }

        public bool ShowLabels
        {
            get { return checkBoxShowLabels.Checked; }
            set { checkBoxShowLabels.Checked = value; }
        }
        
        public bool AddEnabled
        {
            get { return buttonAdd.Enabled; }
            set { buttonAdd.Enabled = value; }
        }

        public bool EditEnabled
        {
            get { return buttonEdit.Enabled; }
            set { buttonEdit.Enabled = value; }
        }

        public bool RemoveEnabled
        {
            get { return buttonRemove.Enabled; }
            set { buttonRemove.Enabled = value; }
        }

        public bool UpEnabled
        {
            get { return buttonUp.Enabled; }
            set { buttonUp.Enabled = value; }
        }

        public bool DownEnabled
        {
            get { return buttonDown.Enabled; }
            set { buttonDown.Enabled = value; }
        }

        public bool OkEnabled
        {
            get { return buttonOk.Enabled; }
            set { buttonOk.Enabled = value; }
        }

        #endregion

        #region Event handlers

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            Presenter.AddClicked();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Presenter.EditClicked();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            Presenter.RemoveClicked();
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            Presenter.UpClicked();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            Presenter.DownClicked();
        }

        /// <summary>
        /// Because buttonOk has DialogResult.OK, a modally shown dialog closes after this handler
        /// runs.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Presenter.OkClicked();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Presenter.CancelClicked();
        }

        private void listViewGroups_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (Presenter != null)
                Presenter.SelectedGroupChanged();
        }

        /// <summary>
        /// Has the same effect as the Edit button, and it is called whatever EditEnabled is set to.
        /// </summary>
        private void listViewGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Presenter.EditClicked();
        }

        private void comboBoxDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Presenter != null)
                Presenter.DisplayModeChanged();
        }

        private void numericUpDownLeds_ValueChanged(object sender, EventArgs e)
        {
            if (Presenter != null)
                Presenter.NumLedsChanged();
        }

        #endregion

        #region Implementation of Dispose method

        protected override void Dispose(bool disposing)
        {
            // components owns imageListGroupState, which was created with it in
            // InitializeComponent.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region IDE Generated code

        /// <summary>
        /// The dialog has three rows: the list and its buttons (this row takes the spare height),
        /// the options group, and OK/Cancel. The list spans all six rows of its table. Add, Edit
        /// and Remove sit at the top and Up and Down at the bottom, with the empty fourth row
        /// stretching between them. CancelButton makes Escape trigger Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanelDialogue = new TableLayoutPanel();
            tableLayoutPanelOkCancel = new TableLayoutPanel();
            buttonOk = new ThemedButton();
            buttonCancel = new ThemedButton();
            tableLayoutPanelControls = new TableLayoutPanel();
            buttonRemove = new ThemedButton();
            buttonEdit = new ThemedButton();
            buttonAdd = new ThemedButton();
            listViewGroups = new ListView();
            columnHeader = new ColumnHeader();
            buttonDown = new ThemedButton();
            buttonUp = new ThemedButton();
            groupBoxOptions = new ThemedGroupBox();
            tableLayoutPanelOptions = new TableLayoutPanel();
            labelNumLeds = new Label();
            labelDisplayMode = new Label();
            comboBoxDisplayMode = new ThemedComboBox();
            numericUpDownLeds = new NumericUpDown();
            checkBoxShowLabels = new ThemedCheckBox();
            imageListGroupState = new ImageList(components);
            tableLayoutPanelDialogue.SuspendLayout();
            tableLayoutPanelOkCancel.SuspendLayout();
            tableLayoutPanelControls.SuspendLayout();
            groupBoxOptions.SuspendLayout();
            tableLayoutPanelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) numericUpDownLeds).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanelDialogue
            // 
            tableLayoutPanelDialogue.ColumnCount = 1;
            tableLayoutPanelDialogue.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialogue.Controls.Add(tableLayoutPanelOkCancel, 0, 2);
            tableLayoutPanelDialogue.Controls.Add(tableLayoutPanelControls, 0, 0);
            tableLayoutPanelDialogue.Controls.Add(groupBoxOptions, 0, 1);
            tableLayoutPanelDialogue.Dock = DockStyle.Fill;
            tableLayoutPanelDialogue.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelDialogue.Location = new Point(0, 0);
            tableLayoutPanelDialogue.Name = "tableLayoutPanelDialogue";
            tableLayoutPanelDialogue.Padding = new Padding(9);
            tableLayoutPanelDialogue.RowCount = 3;
            tableLayoutPanelDialogue.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialogue.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialogue.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialogue.Size = new Size(444, 351);
            tableLayoutPanelDialogue.TabIndex = 0;
            // 
            // tableLayoutPanelOkCancel
            // 
            tableLayoutPanelOkCancel.AutoSize = true;
            tableLayoutPanelOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOkCancel.ColumnCount = 3;
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOkCancel.Controls.Add(buttonOk, 1, 0);
            tableLayoutPanelOkCancel.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelOkCancel.Dock = DockStyle.Fill;
            tableLayoutPanelOkCancel.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelOkCancel.Location = new Point(12, 291);
            tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            tableLayoutPanelOkCancel.Padding = new Padding(0, 15, 0, 0);
            tableLayoutPanelOkCancel.RowCount = 1;
            tableLayoutPanelOkCancel.RowStyles.Add(new RowStyle());
            tableLayoutPanelOkCancel.Size = new Size(420, 48);
            tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.AutoSize = true;
            buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Font = new Font("Segoe UI", 8.25F);
            buttonOk.Image = null;
            buttonOk.Location = new Point(231, 18);
            buttonOk.MinimumSize = new Size(90, 27);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(90, 27);
            buttonOk.TabIndex = 0;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += buttonOk_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 8.25F);
            buttonCancel.Image = null;
            buttonCancel.Location = new Point(327, 18);
            buttonCancel.MinimumSize = new Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 27);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // tableLayoutPanelControls
            // 
            tableLayoutPanelControls.AutoSize = true;
            tableLayoutPanelControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelControls.ColumnCount = 2;
            tableLayoutPanelControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelControls.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelControls.Controls.Add(buttonRemove, 1, 2);
            tableLayoutPanelControls.Controls.Add(buttonEdit, 1, 1);
            tableLayoutPanelControls.Controls.Add(buttonAdd, 1, 0);
            tableLayoutPanelControls.Controls.Add(listViewGroups, 0, 0);
            tableLayoutPanelControls.Controls.Add(buttonDown, 1, 5);
            tableLayoutPanelControls.Controls.Add(buttonUp, 1, 4);
            tableLayoutPanelControls.Dock = DockStyle.Fill;
            tableLayoutPanelControls.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelControls.Location = new Point(12, 12);
            tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            tableLayoutPanelControls.RowCount = 6;
            tableLayoutPanelControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelControls.RowStyles.Add(new RowStyle());
            tableLayoutPanelControls.Size = new Size(420, 195);
            tableLayoutPanelControls.TabIndex = 1;
            // 
            // buttonRemove
            // 
            buttonRemove.AutoSize = true;
            buttonRemove.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonRemove.Font = new Font("Segoe UI", 8.25F);
            buttonRemove.Image = null;
            buttonRemove.Location = new Point(327, 69);
            buttonRemove.MinimumSize = new Size(90, 27);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Size = new Size(90, 27);
            buttonRemove.TabIndex = 4;
            buttonRemove.Text = "Remove";
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += buttonRemove_Click;
            // 
            // buttonEdit
            // 
            buttonEdit.AutoSize = true;
            buttonEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonEdit.Font = new Font("Segoe UI", 8.25F);
            buttonEdit.Image = null;
            buttonEdit.Location = new Point(327, 36);
            buttonEdit.MinimumSize = new Size(90, 27);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Size = new Size(90, 27);
            buttonEdit.TabIndex = 3;
            buttonEdit.Text = "Edit";
            buttonEdit.UseVisualStyleBackColor = true;
            buttonEdit.Click += buttonEdit_Click;
            // 
            // buttonAdd
            // 
            buttonAdd.AutoSize = true;
            buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonAdd.Font = new Font("Segoe UI", 8.25F);
            buttonAdd.Image = null;
            buttonAdd.Location = new Point(327, 3);
            buttonAdd.MinimumSize = new Size(90, 27);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new Size(90, 27);
            buttonAdd.TabIndex = 2;
            buttonAdd.Text = "Add";
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += buttonAdd_Click;
            // 
            // listViewGroups
            // 
            listViewGroups.Columns.AddRange(new ColumnHeader[] {
            columnHeader});
            listViewGroups.Dock = DockStyle.Fill;
            listViewGroups.Font = new Font("Segoe UI", 8.25F);
            listViewGroups.FullRowSelect = true;
            listViewGroups.HeaderStyle = ColumnHeaderStyle.None;
            listViewGroups.HideSelection = false;
            listViewGroups.Location = new Point(3, 3);
            listViewGroups.MultiSelect = false;
            listViewGroups.Name = "listViewGroups";
            tableLayoutPanelControls.SetRowSpan(listViewGroups, 6);
            listViewGroups.Size = new Size(318, 189);
            listViewGroups.StateImageList = imageListGroupState;
            listViewGroups.TabIndex = 0;
            listViewGroups.UseCompatibleStateImageBehavior = false;
            listViewGroups.View = System.Windows.Forms.View.Details;
            listViewGroups.ItemSelectionChanged += listViewGroups_ItemSelectionChanged;
            listViewGroups.MouseDoubleClick += listViewGroups_MouseDoubleClick;
            // 
            // buttonDown
            // 
            buttonDown.AutoSize = true;
            buttonDown.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonDown.Font = new Font("Segoe UI", 8.25F);
            buttonDown.Image = null;
            buttonDown.Location = new Point(327, 165);
            buttonDown.MinimumSize = new Size(90, 27);
            buttonDown.Name = "buttonDown";
            buttonDown.Size = new Size(90, 27);
            buttonDown.TabIndex = 6;
            buttonDown.Text = "Down";
            buttonDown.UseVisualStyleBackColor = true;
            buttonDown.Click += buttonDown_Click;
            // 
            // buttonUp
            // 
            buttonUp.AutoSize = true;
            buttonUp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonUp.Font = new Font("Segoe UI", 8.25F);
            buttonUp.Image = null;
            buttonUp.Location = new Point(327, 132);
            buttonUp.MinimumSize = new Size(90, 27);
            buttonUp.Name = "buttonUp";
            buttonUp.Size = new Size(90, 27);
            buttonUp.TabIndex = 5;
            buttonUp.Text = "Up";
            buttonUp.UseVisualStyleBackColor = true;
            buttonUp.Click += buttonUp_Click;
            // 
            // groupBoxOptions
            // 
            groupBoxOptions.AutoSize = true;
            groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxOptions.Controls.Add(tableLayoutPanelOptions);
            groupBoxOptions.Dock = DockStyle.Fill;
            groupBoxOptions.Font = new Font("Segoe UI", 8.25F);
            groupBoxOptions.Location = new Point(12, 213);
            groupBoxOptions.Name = "groupBoxOptions";
            groupBoxOptions.Size = new Size(420, 72);
            groupBoxOptions.TabIndex = 2;
            groupBoxOptions.TabStop = false;
            groupBoxOptions.Text = "Options";
            // 
            // tableLayoutPanelOptions
            // 
            tableLayoutPanelOptions.AutoSize = true;
            tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelOptions.ColumnCount = 5;
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelOptions.Controls.Add(labelNumLeds, 3, 0);
            tableLayoutPanelOptions.Controls.Add(labelDisplayMode, 0, 0);
            tableLayoutPanelOptions.Controls.Add(comboBoxDisplayMode, 1, 0);
            tableLayoutPanelOptions.Controls.Add(numericUpDownLeds, 4, 0);
            tableLayoutPanelOptions.Controls.Add(checkBoxShowLabels, 0, 1);
            tableLayoutPanelOptions.Dock = DockStyle.Fill;
            tableLayoutPanelOptions.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelOptions.Location = new Point(3, 18);
            tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            tableLayoutPanelOptions.RowCount = 2;
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
            tableLayoutPanelOptions.Size = new Size(414, 51);
            tableLayoutPanelOptions.TabIndex = 0;
            // 
            // labelNumLeds
            // 
            labelNumLeds.AutoSize = true;
            labelNumLeds.Dock = DockStyle.Fill;
            labelNumLeds.Font = new Font("Segoe UI", 8.25F);
            labelNumLeds.Location = new Point(219, 0);
            labelNumLeds.Name = "labelNumLeds";
            labelNumLeds.Size = new Size(89, 28);
            labelNumLeds.TabIndex = 2;
            labelNumLeds.Text = "Number of LEDs";
            labelNumLeds.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDisplayMode
            // 
            labelDisplayMode.AutoSize = true;
            labelDisplayMode.Dock = DockStyle.Fill;
            labelDisplayMode.Font = new Font("Segoe UI", 8.25F);
            labelDisplayMode.Location = new Point(3, 0);
            labelDisplayMode.Name = "labelDisplayMode";
            labelDisplayMode.Size = new Size(88, 28);
            labelDisplayMode.TabIndex = 0;
            labelDisplayMode.Text = "Display mode";
            labelDisplayMode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxDisplayMode
            // 
            comboBoxDisplayMode.Anchor = AnchorStyles.Left;
            comboBoxDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDisplayMode.Font = new Font("Segoe UI", 8.25F);
            comboBoxDisplayMode.FormattingEnabled = true;
            comboBoxDisplayMode.Location = new Point(97, 3);
            comboBoxDisplayMode.Name = "comboBoxDisplayMode";
            comboBoxDisplayMode.Size = new Size(96, 21);
            comboBoxDisplayMode.TabIndex = 3;
            comboBoxDisplayMode.SelectedIndexChanged += comboBoxDisplayMode_SelectedIndexChanged;
            // 
            // numericUpDownLeds
            // 
            numericUpDownLeds.Anchor = AnchorStyles.Left;
            numericUpDownLeds.Font = new Font("Segoe UI", 8.25F);
            numericUpDownLeds.Location = new Point(314, 3);
            numericUpDownLeds.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            numericUpDownLeds.Name = "numericUpDownLeds";
            numericUpDownLeds.Size = new Size(97, 22);
            numericUpDownLeds.TabIndex = 4;
            numericUpDownLeds.ValueChanged += numericUpDownLeds_ValueChanged;
            // 
            // checkBoxShowLabels
            // 
            checkBoxShowLabels.AutoSize = true;
            checkBoxShowLabels.Dock = DockStyle.Fill;
            checkBoxShowLabels.Font = new Font("Segoe UI", 8.25F);
            checkBoxShowLabels.Image = null;
            checkBoxShowLabels.ImageSize = new Size(0, 0);
            checkBoxShowLabels.Location = new Point(3, 31);
            checkBoxShowLabels.Name = "checkBoxShowLabels";
            checkBoxShowLabels.Size = new Size(88, 17);
            checkBoxShowLabels.TabIndex = 5;
            checkBoxShowLabels.Text = "Show labels";
            checkBoxShowLabels.TextAlign = ContentAlignment.MiddleRight;
            checkBoxShowLabels.UseVisualStyleBackColor = true;
            // 
            // imageListGroupState
            // 
            imageListGroupState.ColorDepth = ColorDepth.Depth8Bit;
            imageListGroupState.ImageSize = new Size(16, 16);
            imageListGroupState.TransparentColor = Color.Transparent;
            // 
            // ConfigView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(444, 351);
            Controls.Add(tableLayoutPanelDialogue);
            Font = new Font("Segoe UI", 8.25F);
            Name = "ConfigView";
            Text = "Configure Groups";
            tableLayoutPanelDialogue.ResumeLayout(false);
            tableLayoutPanelDialogue.PerformLayout();
            tableLayoutPanelOkCancel.ResumeLayout(false);
            tableLayoutPanelOkCancel.PerformLayout();
            tableLayoutPanelControls.ResumeLayout(false);
            tableLayoutPanelControls.PerformLayout();
            groupBoxOptions.ResumeLayout(false);
            groupBoxOptions.PerformLayout();
            tableLayoutPanelOptions.ResumeLayout(false);
            tableLayoutPanelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) numericUpDownLeds).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// The property names Display and Mode must match the DisplayMember and ValueMember strings
        /// in LocalizeComponent; if they are renamed, the combo box shows or returns the wrong
        /// values.
        /// </summary>
        public class DisplayModeItem
        {
            public DisplayModeItem(string display, GroupViewModeEnum mode)
            {
                Display = display;
                Mode = mode;
            }

            public string Display { get; set; }

            public GroupViewModeEnum Mode { get; set; }
        }

        #endregion
    }
}
