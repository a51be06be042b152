/*
 * Shows seven text values and a mounted flag, each through a property backed by a label or a check
 * box, and forwards each of its seven button clicks to a presenter method. The layout is built in
 * code: a main table holds a group box with a two-column name/value table, above a flow panel of
 * buttons. The Lock and Unlock buttons are also handed to the VolumeConfigViewPresenter base
 * class.
 */
using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Volume page: shows the volume information and runs the volume commands.
    /// </summary>
    public class VolumeConfigView : VolumeConfigViewPresenter, IVolumeConfigView, ILocalizableComponent
    {
        public VolumeConfigView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the buttons; before it runs, both
            // fields are still null.
            LockButton = buttonLock;
            UnlockButton = buttonUnlock;

            localizationUpdater = new L.AutoUpdater(this);
        }

        L.AutoUpdater localizationUpdater;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Under Mono the group box is no longer sized by its content (ConfigView) and kept its
            // first height, which hid the rows below Free: it takes its table's height instead.
            ThemedGroupBox.MonoFit(groupBoxVolume);
        }

        public void LocalizeComponent()
        {
            this.groupBoxVolume.Text = L.SOf("Volume");
            this.labelId.Text = L.SOf("Id");
            this.labelVendor.Text = L.SOf("Vendor");
            this.labelModel.Text = L.SOf("Model");
            this.labelName.Text = L.SOf("Name");
            this.labelSize.Text = L.SOf("Size");
            this.labelFree.Text = L.SOf("Free");
            this.checkBoxMounted.Text = L.SOf("Mounted");
            this.labelSlot.Text = L.SOf("Slot");

            this.buttonInit.Text = L.SOf("Initialize");
            this.buttonCheck.Text = L.SOf("Check");
            this.buttonMount.Text = L.SOf("Mount All");
            this.buttonUmount.Text = L.SOf("Eject All");
            this.buttonRefresh.Text = L.SOf("Refresh");
            this.buttonUnlock.Text = L.SOf("Unlock");
            this.buttonLock.Text = L.SOf("Lock");

            // Presenter is null until it is set after construction, so an early localization pass
            // only translates the texts.
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }
        }

        public string Id
        {
            get { return labelIdValue.Text; }
            set { labelIdValue.Text = value; }
        }

        public string Vendor
        {
            get { return labelVendorValue.Text; }
            set { labelVendorValue.Text = value; }
        }

        public string Model
        {
            get { return labelModelValue.Text; }
            set { labelModelValue.Text = value; }
        }

        /// <summary>
        /// Explicit, so it does not take the place of the control's own Name.
        /// </summary>
        string IVolumeConfigView.Name
        {
            get { return labelNameValue.Text; }
            set { labelNameValue.Text = value; }
        }

        public string VolumeSize
        {
            get { return labelSizeValue.Text; }
            set { labelSizeValue.Text = value; }
        }

        public string Free
        {
            get { return labelFreeValue.Text; }
            set { labelFreeValue.Text = value; }
        }

        public bool Mounted
        {
            // The check box has AutoCheck off, so a user's click does not change it; only this
            // setter does.
            get { return checkBoxMounted.Checked; }
            set { checkBoxMounted.Checked = value; }
        }

        public string Slot
        {
            get { return labelSlotValue.Text; }
            set { labelSlotValue.Text = value; }
        }

        #region Button click events
        /// <summary>
        /// Each handler calls Presenter directly, so Presenter must be set before any button can be
        /// clicked.
        /// </summary>
        void buttonInit_Click(object sender, EventArgs e)
        {
            this.Presenter.InitClicked();
        }

        void buttonCheck_Click(object sender, EventArgs e)
        {
            this.Presenter.CheckClicked();
        }

        void buttonMount_Click(object sender, EventArgs e)
        {
            this.Presenter.MountClicked();
        }

        void buttonUmount_Click(object sender, EventArgs e)
        {
            this.Presenter.UmountClicked();
        }

        void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.Presenter.RefreshClicked();
        }

        void buttonLock_Click(object sender, EventArgs e)
        {
            this.Presenter.LockClicked();
        }

        void buttonUnlock_Click(object sender, EventArgs e)
        {
            this.Presenter.UnlockClicked();
        }
        #endregion

        #region InitializeComponent
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        System.Windows.Forms.GroupBox groupBoxVolume;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelVolume;
        System.Windows.Forms.Label labelId, labelIdValue, labelVendor, labelVendorValue, labelModel, labelModelValue;
        System.Windows.Forms.Label labelName, labelNameValue, labelSize, labelSizeValue, labelFree, labelFreeValue;
        System.Windows.Forms.Label labelSlot, labelSlotValue;
        System.Windows.Forms.CheckBox checkBoxMounted;
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        ThemedButton buttonInit, buttonCheck, buttonMount, buttonUmount, buttonRefresh, buttonLock, buttonUnlock;

        /// <summary>
        /// The value rows are added in call order, from Id at row 0 to Slot at row 6. The Mounted
        /// check box then takes row 7 in the value column, with no name label. Buttons enter the
        /// flow panel in call order, Lock first and Refresh last.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxVolume = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelVolume = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxMounted = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxVolume.SuspendLayout();
            this.tableLayoutPanelVolume.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelVolume: one row per value, name on the left
            // 
            this.tableLayoutPanelVolume.AutoSize = true;
            this.tableLayoutPanelVolume.ColumnCount = 2;
            this.tableLayoutPanelVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelVolume.Name = "tableLayoutPanelVolume";
            AddValueRow(out labelId, out labelIdValue, "Id");
            AddValueRow(out labelVendor, out labelVendorValue, "Vendor");
            AddValueRow(out labelModel, out labelModelValue, "Model");
            AddValueRow(out labelName, out labelNameValue, "Name");
            AddValueRow(out labelSize, out labelSizeValue, "Size");
            AddValueRow(out labelFree, out labelFreeValue, "Free");
            AddValueRow(out labelSlot, out labelSlotValue, "Slot");
            // 
            // checkBoxMounted: shows the state only
            // 
            this.checkBoxMounted.AutoCheck = false;
            this.checkBoxMounted.AutoSize = true;
            this.checkBoxMounted.Name = "checkBoxMounted";
            this.checkBoxMounted.Text = "Mounted";
            this.tableLayoutPanelVolume.Controls.Add(this.checkBoxMounted, 1, this.tableLayoutPanelVolume.RowCount++);
            // 
            // groupBoxVolume
            // 
            this.groupBoxVolume.AutoSize = true;
            this.groupBoxVolume.Controls.Add(this.tableLayoutPanelVolume);
            this.groupBoxVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxVolume.Name = "groupBoxVolume";
            this.groupBoxVolume.Text = "Volume";
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.buttonLock = AddButton("buttonLock", "Lock", this.buttonLock_Click);
            this.buttonUnlock = AddButton("buttonUnlock", "Unlock", this.buttonUnlock_Click);
            this.buttonInit = AddButton("buttonInit", "Initialize", this.buttonInit_Click);
            this.buttonCheck = AddButton("buttonCheck", "Check", this.buttonCheck_Click);
            this.buttonMount = AddButton("buttonMount", "Mount All", this.buttonMount_Click);
            this.buttonUmount = AddButton("buttonUmount", "Eject All", this.buttonUmount_Click);
            this.buttonRefresh = AddButton("buttonRefresh", "Refresh", this.buttonRefresh_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxVolume, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            // 
            // VolumeConfigView
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "VolumeConfigView";
            this.tableLayoutPanelVolume.ResumeLayout(false);
            this.tableLayoutPanelVolume.PerformLayout();
            this.groupBoxVolume.ResumeLayout(false);
            this.groupBoxVolume.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Puts a name label in column 0 and a value label in column 1 of the row numbered by
        /// RowCount. The post-increment in the second Add then raises RowCount, so both labels land
        /// on the same row. Example: with RowCount 0, the Id pair goes to row 0 and RowCount
        /// becomes 1.
        /// </summary>
        private void AddValueRow(out Label label, out Label value, string text)
        {
            label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            // Names follow the field names, for example labelId and labelIdValue; the text given
            // is the English name shown until LocalizeComponent runs.
            label.Name = "label" + text;
            label.Text = text;
            value = new System.Windows.Forms.Label();
            value.AutoSize = true;
            // The bold font is derived from the view's font as it is when InitializeComponent
            // runs.
            value.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            value.Name = "label" + text + "Value";
            this.tableLayoutPanelVolume.Controls.Add(label, 0, this.tableLayoutPanelVolume.RowCount);
            this.tableLayoutPanelVolume.Controls.Add(value, 1, this.tableLayoutPanelVolume.RowCount++);
        }

        /// <summary>
        /// Creates an auto-sized button with a 90×27 minimum, attaches the click handler and
        /// appends the button to the button flow panel; the caller stores the returned button in
        /// its field.
        /// </summary>
        private ThemedButton AddButton(string name, string text, EventHandler click)
        {
            ThemedButton button = new ThemedButton();
            button.AutoSize = true;
            button.MinimumSize = new System.Drawing.Size(90, 27);
            button.Name = name;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            this.flowLayoutPanelButtons.Controls.Add(button);
            return button;
        }
        #endregion
    }
}
