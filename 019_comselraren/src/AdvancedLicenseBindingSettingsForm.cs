/*
 * Lets the user edit a list of license bindings in a dialog and returns the edited list through
 * the Bindings property. The constructor turns the incoming collection into list items, each
 * holding its Binding in Tag. Add, Change and Remove edit only the list view, and Bindings is
 * rebuilt from the items only when Apply is clicked, so cancelling leaves Bindings as the
 * collection given to the constructor. UpdateButtonStates runs after every edit and every
 * selection change so the buttons match the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Licensing = com.selraren.Licensing;

namespace com.selraren {
    public partial class AdvancedLicenseBindingSettingsForm : SheetForm, ILocalizableComponent {
        private L.AutoUpdater localizationUpdater;

        /// <summary>
        /// A null bindings argument becomes an empty collection, so FillListView and callers never
        /// read a null Bindings. InitializeComponent must run before FillListView and
        /// UpdateButtonStates because both use the controls, and parent must not be null because
        /// its Icon is read.
        /// </summary>
        public AdvancedLicenseBindingSettingsForm(Form parent, Licensing.BindingCollection bindings) {
            Bindings = bindings;
            if (Bindings == null) {
                Bindings = new Licensing.BindingCollection();
            }

            InitializeComponent();

            this.Icon = parent.Icon;

            this.localizationUpdater = new L.AutoUpdater(this);
            FillListView();
            UpdateButtonStates();
        }

        public void LocalizeComponent() {
            this.Text = L.SOf("Advanced License Binding Settings");
            this.buttonAdd.Text = L.SOf("Add");
            this.buttonChange.Text = L.SOf("Change");
            this.buttonRemove.Text = L.SOf("Remove");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        public Licensing.BindingCollection Bindings { get; private set; }

        private void FillListView() {
            foreach (Licensing.Binding binding in Bindings) {
                // Bindings whose text is empty get no item, so they also disappear from Bindings
                // after Apply.
                if (!string.IsNullOrEmpty(binding.ToString())) {
                    ListViewItem item = new ListViewItem(binding.ToString()) { Tag = binding };
                    listView.Items.Add(item);
                }
            }
            // Set after the items are added so the width takes the filled rows into account.
            columnId.Width = -2; // AutoSize header
        }

        private void buttonAdd_Click(object sender, EventArgs e) {
            // Passing null opens the binding dialog for a new entry. Because the list sorts
            // ascending, the added item takes its sorted place rather than the end.
            using (LicenseBindingForm dlg = new LicenseBindingForm(this, null)) {
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    if (!string.IsNullOrEmpty(dlg.Binding.ToString())) {
                        ListViewItem item = new ListViewItem(dlg.Binding.ToString()) { Tag = dlg.Binding };
                        listView.Items.Add(item);
                    }
                }
            }
            UpdateButtonStates();
        }

        private void buttonChange_Click(object sender, EventArgs e) {
            if (listView.SelectedItems.Count == 1) {
                int index = listView.SelectedItems[0].Index;
                Licensing.Binding binding = listView.Items[index].Tag as Licensing.Binding;
                using (LicenseBindingForm dlg = new LicenseBindingForm(this, binding)) {
                    if (dlg.ShowDialog(this) == DialogResult.OK) {
                        // The old item is removed before the empty-text check, so confirming the
                        // dialog with an empty binding deletes the entry, just as Remove would.
                        listView.Items.RemoveAt(index);

                        if (!string.IsNullOrEmpty(dlg.Binding.ToString())) {
                            ListViewItem item = new ListViewItem(dlg.Binding.ToString()) { Tag = dlg.Binding };
                            listView.Items.Insert(index, item);
                        }
                    }
                }
            }
            UpdateButtonStates();
        }

        private void buttonRemove_Click(object sender, EventArgs e) {
            if (listView.SelectedItems.Count == 1) {
                int index = listView.SelectedItems[0].Index;
                listView.Items.RemoveAt(index);
            }
            UpdateButtonStates();
        }

        private void UpdateButtonStates() {
            // MultiSelect is off, so the count is zero or one; Change and Remove need one. Apply
            // stays disabled while the list is empty.
            buttonChange.Enabled = buttonRemove.Enabled = (listView.SelectedItems.Count == 1);
            buttonApply.Enabled = (listView.Items.Count > 0);
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateButtonStates();
        }

        private void buttonApply_Click(object sender, EventArgs e) {
            // A new collection replaces Bindings instead of changing the one passed in; items
            // without a Binding tag or with empty text are left out.
            Bindings = new Licensing.BindingCollection();
            foreach (ListViewItem item in listView.Items) {
                Licensing.Binding binding = item.Tag as Licensing.Binding;
                if (binding != null && !string.IsNullOrEmpty(binding.ToString())) {
                    Bindings.Add(binding);
                }
            }
        }
    }
}
