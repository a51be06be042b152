/*
 * A dialog for editing one licence binding, which has a kind and a text value. The constructor
 * maps the binding's runtime type to a combo box index from 0 to 3. LocalizeComponent refills the
 * combo items in that same order. The Binding property maps the index back to a new binding
 * object, so all three places must keep one shared index order.
 */
namespace com.selraren
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits one licence binding: its kind and its value.
    /// </summary>
    public class LicenseBindingForm : SheetForm, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelApplyCancel;
        private Label labelKind;
        private Label labelValue;
        private ThemedComboBox comboBoxKind;
        private TextBox textBoxValue;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;

        /// <summary>
        /// Without a binding the dialog starts with a System ID binding and an empty value.
        /// </summary>
        public LicenseBindingForm(Form parent, Licensing.Binding binding)
        {
            this.InitializeComponent();
            this.Icon = parent.Icon;
            this.localizationUpdater = new L.AutoUpdater(this);
            // Type tests run in this order, and anything unmatched falls to index 0, including a
            // null binding.
            if (binding is Licensing.SerialNumberBinding)
            {
                // Setting SelectedIndex to 1–3 needs at least that many items, and
                // InitializeComponent adds none.
                this.comboBoxKind.SelectedIndex = 1;
            }
            else if (binding is Licensing.MacAddressBinding)
            {
                this.comboBoxKind.SelectedIndex = 2;
            }
            else if (binding is Licensing.BaseBinding)
            {
                this.comboBoxKind.SelectedIndex = 3;
            }
            else
            {
                this.comboBoxKind.SelectedIndex = 0;
            }
            // A null binding or a null Value both leave the box empty.
            this.textBoxValue.Text = binding?.Value ?? "";
        }

        public void LocalizeComponent()
        {
            this.Text = L.SOf("License Binding");
            this.labelKind.Text = L.SOf("Binding type");
            this.labelValue.Text = L.SOf("Value");
            // Items.Clear resets the selection, so the index is saved first and restored
            // afterwards. This keeps the chosen kind across a language change.
            int selected = this.comboBoxKind.SelectedIndex;
            this.comboBoxKind.Items.Clear();
            this.comboBoxKind.Items.Add(L.SOf("System ID"));
            this.comboBoxKind.Items.Add(L.SOf("Serial number"));
            this.comboBoxKind.Items.Add(L.SOf("MAC address"));
            this.comboBoxKind.Items.Add(L.SOf("Base ID"));
            this.comboBoxKind.SelectedIndex = selected;
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// A new binding of the selected kind with the trimmed value.
        /// </summary>
        public Licensing.Binding Binding
        {
            get
            {
                // Surrounding whitespace is dropped, so "  A1 " yields "A1".
                string value = this.textBoxValue.Text.Trim();
                // Each read builds a fresh object. Index 0 and −1 (nothing selected) both produce
                // a SystemIdBinding.
                switch (this.comboBoxKind.SelectedIndex)
                {
                    case 1:
                        return new Licensing.SerialNumberBinding(value);
                    case 2:
                        return new Licensing.MacAddressBinding(value);
                    case 3:
                        return new Licensing.BaseBinding(value);
                    default:
                        return new Licensing.SystemIdBinding(value);
                }
            }
        }

        /// <summary>
        /// Apply and Cancel carry DialogResult values and are set as the Accept and Cancel buttons.
        /// Enter, Esc or a click therefore closes a modal showing with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
            this.labelKind = new Label();
            this.labelValue = new Label();
            this.comboBoxKind = new ThemedComboBox();
            this.textBoxValue = new TextBox();
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 2;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.labelKind, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.comboBoxKind, 1, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.labelValue, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxValue, 1, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 2);
            this.tableLayoutPanelDialog.SetColumnSpan(this.tableLayoutPanelApplyCancel, 2);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            // 
            // labelKind, labelValue
            // 
            this.labelKind.Anchor = AnchorStyles.Left;
            this.labelKind.AutoSize = true;
            this.labelKind.Name = "labelKind";
            this.labelValue.Anchor = AnchorStyles.Left;
            this.labelValue.AutoSize = true;
            this.labelValue.Name = "labelValue";
            // 
            // comboBoxKind
            // 
            this.comboBoxKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxKind.Dock = DockStyle.Fill;
            this.comboBoxKind.Name = "comboBoxKind";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Dock = DockStyle.Fill;
            this.textBoxValue.MinimumSize = new Size(220, 0);
            this.textBoxValue.Name = "textBoxValue";
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.Anchor = AnchorStyles.Right;
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.ColumnCount = 2;
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 0, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            // 
            // buttonApply, buttonCancel
            // 
            this.buttonApply.DialogResult = DialogResult.OK;
            this.buttonApply.MinimumSize = new Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            // 
            // LicenseBindingForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "LicenseBindingForm";
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
