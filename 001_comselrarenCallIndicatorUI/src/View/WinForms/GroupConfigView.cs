/*
 * Dialog view for editing one group: a label, an optional channel limit, and an ordered list of
 * selected ports picked from a host/device/port tree of available ports. The presenter pushes data
 * in through UpdateAvailablePortsTree, UpdateSelectedPortsList and the properties. The view passes
 * clicks, text changes and selection changes back as presenter calls, and asks it to Validate
 * after edits. Both lists are rebuilt from scratch on every update, so the view remembers the
 * selected item's Id and reselects it afterwards. Boolean flags switch event handling off while
 * the view changes the lists itself, so programmatic clears and reselections do not reach the
 * presenter as user actions.
 */
namespace com.selraren.CallIndicator.UI.View.WinForms
{
    using System;
    using System.Windows.Forms;
    using com.selraren.CallIndicator.UI.Model;
    using System.Collections.Generic;
    using System.Linq;
    using com.selraren.CallIndicator.UI.Presenter;
    using com.selraren;

    public partial class GroupConfigView : ViewOfGroupConfigPresenter, IGroupConfigView, ILocalizableComponent
    {
        /// <summary>
        /// Localization interface.
        /// </summary>
        private L.AutoUpdater localizationUpdater = null;
        /// <summary>
        /// Id of the node last selected in the available-ports list, kept across rebuilds of that
        /// list; null means there is nothing to reselect.
        /// </summary>
        private string selectedAvailablePortItemId = null;
        /// <summary>
        /// Id of the last selected row in the selected-ports list, used the same way by
        /// UpdateSelectedPortsList.
        /// </summary>
        private string selectedPortItemId = null;
        /// <summary>
        /// Cleared while the view removes available-port rows itself, during a rebuild or while the
        /// presenter handles a removal, so those removals are not reported as user removals.
        /// </summary>
        private bool handleListViewAvailablePortItemRemoved = true;
        /// <summary>
        /// This flag and the next one are cleared by the restore methods while they set Selected in
        /// code, so the matching ItemSelectionChanged handler ignores those changes.
        /// </summary>
        private bool handleSelectedAvailablePortIndexChanged = true;
        private bool handleSelectedPortIndexChanged = true;

        public GroupConfigView(IViewBase parent)
            : base(parent)
        {
            // InitializeComponent must run first because it creates imageListTreeIcons and every
            // control used below.
            this.InitializeComponent();
            this.localizationUpdater = new L.AutoUpdater(this);

            // The designer makes the list 16x16, and the composite overlay images are resized to
            // that size so all entries match.
            var imageWidth = this.imageListTreeIcons.ImageSize.Width;
            var imageHeight = this.imageListTreeIcons.ImageSize.Height;

            // The order of these Add calls fixes the indexes GetImageIndexFromNodeType returns: 0
            // plain computer, 1 computer with error overlay, 2 computer with locked overlay, 3
            // recording device, 4 port. Reordering them swaps the icons.
            this.imageListTreeIcons.Images.Add(DefaultResources.computer);
            this.imageListTreeIcons.Images.Add(ImageResizer.Resize((new AnnotatedImage(DefaultResources.computer)
            {
                OverlayImage = DefaultResources.error_modifier,
                OverlayMask = DefaultResources.modifier_mask
            }).CompositeImage, imageWidth, imageHeight, false));
            this.imageListTreeIcons.Images.Add(ImageResizer.Resize((new AnnotatedImage(DefaultResources.computer)
            {
                OverlayImage = DefaultResources.locked_modifier,
                OverlayMask = DefaultResources.modifier_mask
            }).CompositeImage, imageWidth, imageHeight, false));

            this.imageListTreeIcons.Images.Add(DefaultResources.recording_device);
            this.imageListTreeIcons.Images.Add(DefaultResources.port);
        }

        public void LocalizeComponent()
        {
            // The presenter is told first, then each caption on the dialog and on the embedded
            // editable list is set again. Presenter can still be null when this runs early, hence
            // the check.
            if (this.Presenter != null)
            {
                this.Presenter.LocalizationChanged();
            }

            this.Text = L.SOf("Group configuration");
            this.labelLabel.Text = L.SOf("Label");
            this.labelSelectedPorts.Text = L.SOf("Selected ports");
            this.checkBoxChannelLimit.Text = L.SOf("Number of LEDs");
            this.groupBoxPortSelection.Text = L.SOf("Port selection");
            this.buttonEdit.Text = L.SOf("Edit");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonOk.Text = L.SOf("OK");

            this.listViewAvailablePorts.LabelTitle.Text = L.SOf("Available ports");
            this.listViewAvailablePorts.LabelItem.Text = L.SOf("Host Address");
        }

        /// <summary>
        /// Adds the node as one row, then its children depth-first, each one indent level deeper
        /// and sorted by Name, so the flat ListView reads as a tree. For example, host "B" with
        /// devices "y" and "x" gives rows B (indent 0), x (1), x's ports (2), y (1). Each row's Tag
        /// is the node itself, which the selection and lookup code relies on.
        /// </summary>
        private void AddNodeToAvailablePortsTree(ISubTreeNode node, int indentCount)
        {
            var item = new ListViewItem(node.Name)
            {
                UseItemStyleForSubItems = false,
                IndentCount = indentCount,
                Tag = node,
                ImageIndex = GetImageIndexFromNodeType(node)
            };

            this.listViewAvailablePorts.AddItem(item);

            var subNodes = node.SubNodes.ToArray();

            Array.Sort(subNodes, (ISubTreeNode n1, ISubTreeNode n2) =>
            {
                return n1.Name.CompareTo(n2.Name);
            });

            foreach (var n in subNodes)
            {
                this.AddNodeToAvailablePortsTree(n, indentCount + 1);
            }
        }

        /// <summary>
        /// A host maps to 1 when in Error, 2 when Locked and 0 otherwise; a device maps to 3 and
        /// any other node to 4. These values must follow the Add order in the constructor.
        /// </summary>
        private static int GetImageIndexFromNodeType(ISubTreeNode node)
        {
            if (node is IHostTreeNode)
            {
                switch (node.State)
                {
                    case NodeState.Error:
                        return 1;

                    case NodeState.Locked:
                        return 2;

                    default:
                        return 0;
                }
            }

            if (node is IDeviceTreeNode)
            {
                return 3;
            }

            return 4;
        }

        public string Label
        {
            get { return this.textBoxLabel.Text; }
            set { this.textBoxLabel.Text = value; }
        }

        public int ChannelLimit
        {
            // The decimal is truncated to int, and the designer's Minimum of 1 keeps the result at
            // least 1.
            get { return (int)this.numericUpDownChannelLimit.Value; }
            set
            {
                // Zero and negative values are ignored and the previous value stays. A value above
                // Maximum makes NumericUpDown throw ArgumentOutOfRangeException, so
                // MaxChannelLimit should be set first.
                if (value > 0)
                {
                    this.numericUpDownChannelLimit.Value = value;
                }
            }
        }

        public int MaxChannelLimit
        {
            get { return (int)this.numericUpDownChannelLimit.Maximum; }
            set { this.numericUpDownChannelLimit.Maximum = value; }
        }

        public bool ChannelLimitEnabled
        {
            get { return this.checkBoxChannelLimit.Checked; }
            set
            {
                // Changing Checked raises CheckedChanged only when the value differs, and that
                // handler calls Presenter.ChannelLimitCheckChanged; the up-down control is enabled
                // to match here directly.
                this.checkBoxChannelLimit.Checked = value;
                this.numericUpDownChannelLimit.Enabled = value;
            }
        }

        public void UpdateAvailablePortsTree(IPortTreeRootNode tree)
        {
            // Rebuilds the whole list: top-level hosts sorted by Name, each followed by its
            // subtree, then the previous selection is reselected by Id.
            this.listViewAvailablePorts.BeginUpdate();
            this.listViewAvailablePorts.SuspendLayout();

            // ClearItems removes every row, and with the flag off those removals are not passed to
            // Presenter.RemovingHostNode.
            this.handleListViewAvailablePortItemRemoved = false;
            // The saved Id is copied and written back so that it survives whatever the clearing
            // does to the selection state.
            var selectedPortItemId = this.selectedAvailablePortItemId;
            this.listViewAvailablePorts.ClearItems();
            this.selectedAvailablePortItemId = selectedPortItemId;
            this.handleListViewAvailablePortItemRemoved = true;

            var subNodes = tree.Hosts.ToArray();
            Array.Sort(subNodes, (ISubTreeNode i1, ISubTreeNode i2) =>
            {
                return i1.Name.CompareTo(i2.Name);
            });

            foreach (var node in subNodes)
            {
                this.AddNodeToAvailablePortsTree(node, 0);
            }

            this.RestoreSelectedAvailablePortItem();
            // A width of -2 makes the ListView autosize the column.
            this.listViewAvailablePorts.Columns[0].Width = -2;
            this.listViewAvailablePorts.ResumeLayout();
            this.listViewAvailablePorts.EndUpdate();
        }

        public ISubTreeNode SelectedAvailablePortTreeItem
        {
            get
            {
                // Returns the first selected row's node, or null when nothing is selected or the
                // Tag is not an ISubTreeNode.
                if (this.listViewAvailablePorts.SelectedItems.Count > 0)
                {
                    return this.listViewAvailablePorts.SelectedItems[0].Tag as ISubTreeNode;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The match is by reference on Tag, so only a node object from the current tree is
                // found. A null or unknown node leaves the selection unchanged, and other rows are
                // not deselected.
                var item = this.FindAvailablePortsListViewItem(value);
                if (item != null)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Unlike the available tree, these rows keep the order of portList, and each row's Tag is
        /// its PortItem.
        /// </summary>
        public void UpdateSelectedPortsList(ICollection<PortItem> portList)
        {
            this.listViewSelectedPorts.BeginUpdate();
            this.listViewSelectedPorts.SuspendLayout();

            var selectedPortItemId = this.selectedPortItemId;
            this.listViewSelectedPorts.Items.Clear();
            this.selectedPortItemId = selectedPortItemId;

            foreach (var port in portList)
            {
                var item = new ListViewItem(port.Text)
                {
                    Tag = port
                };
                this.listViewSelectedPorts.Items.Add(item);
            }

            this.RestoreSelectedPortItem();
            this.listViewSelectedPorts.Columns[0].Width = -2;

            this.listViewSelectedPorts.ResumeLayout();
            this.listViewSelectedPorts.EndUpdate();

            // Validation runs again because the port list changed.
            if (this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        public PortItem SelectedPortItem
        {
            get
            {
                if (this.listViewSelectedPorts.SelectedItems.Count > 0)
                {
                    return this.listViewSelectedPorts.SelectedItems[0].Tag as PortItem;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Every row is deselected first, so a null or unknown value leaves nothing
                // selected. These changes are not suppressed, so each one reaches
                // listViewSelectedPorts_ItemSelectionChanged and the presenter.
                foreach (var item in this.listViewSelectedPorts.Items)
                {
                    (item as ListViewItem).Selected = false;
                }
                var selectedItem = this.FindSelectedPortsListViewItem(value);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }
            }
        }

        public bool AddEnabled
        {
            get { return this.buttonAdd.Enabled; }
            set { this.buttonAdd.Enabled = value; }
        }

        public bool RemoveEnabled
        {
            get { return this.buttonRemove.Enabled; }
            set { this.buttonRemove.Enabled = value; }
        }

        public bool UpEnabled
        {
            get { return this.buttonUp.Enabled; }
            set { this.buttonUp.Enabled = value; }
        }

        public bool DownEnabled
        {
            get { return this.buttonDown.Enabled; }
            set { this.buttonDown.Enabled = value; }
        }

        public bool EditEnabled
        {
            get { return this.buttonEdit.Enabled; }
            set { this.buttonEdit.Enabled = value; }
        }

        public bool OkEnabled
        {
            get { return this.buttonOk.Enabled; }
            set { this.buttonOk.Enabled = value; }
        }

        /// <summary>
        /// Records the Id only when exactly one row is selected and its Tag is an ISubTreeNode;
        /// otherwise the saved Id becomes null.
        /// </summary>
        private void SaveSelectedAvailablePortItemId()
        {
            this.selectedAvailablePortItemId = null;
            if (this.listViewAvailablePorts.SelectedItems.Count == 1)
            {
                var node = this.listViewAvailablePorts.SelectedItems[0].Tag as ISubTreeNode;
                if (node != null)
                {
                    this.selectedAvailablePortItemId = node.Id;
                }
            }
        }

        private void RestoreSelectedAvailablePortItem()
        {
            // The previous flag value is put back rather than true, so a caller that had already
            // switched handling off keeps it off.
            var handleSelectedIndexChanged = this.handleSelectedAvailablePortIndexChanged;
            this.handleSelectedAvailablePortIndexChanged = false;
            foreach (ListViewItem item in this.listViewAvailablePorts.Items)
            {
                bool selected = false;
                var node = item.Tag as ISubTreeNode;
                if (node != null)
                {
                    if (node.Id == this.selectedAvailablePortItemId)
                        selected = true;
                }

                // Selected is written only when it differs, so rows already in the right state
                // raise no extra events.
                if (selected != item.Selected)
                    item.Selected = selected;
            }
            this.handleSelectedAvailablePortIndexChanged = handleSelectedIndexChanged;
        }

        /// <summary>
        /// Linear search by reference equality on Tag; returns null when no row holds the node.
        /// </summary>
        private ListViewItem FindAvailablePortsListViewItem(ISubTreeNode node)
        {
            foreach (ListViewItem item in this.listViewAvailablePorts.Items)
            {
                if (item.Tag == node)
                {
                    return item;
                }
            }

            return null;
        }

        private void listViewAvailablePorts_AddingItem(object sender, EditableListViewAddingItemArgs e)
        {
            // The presenter supplies the name for the new row, and a null name cancels the add in
            // the editable list.
            e.ItemName = this.Presenter.AddingHostNode();
            if (e.ItemName == null)
            {
                e.Cancel = true;
            }
        }

        private void listViewAvailablePorts_ItemRemoved(object sender, EditableListViewItemsAddedOrRemovedArgs e)
        {
            // Only host rows are passed on. The flag is dropped during the call so that list
            // changes the presenter makes in response are not reported back as removals.
            if (this.handleListViewAvailablePortItemRemoved == true)
            {
                var node = e.Item.Tag as IHostTreeNode;
                if (node != null)
                {
                    this.handleListViewAvailablePortItemRemoved = false;
                    this.Presenter.RemovingHostNode(node);
                    this.handleListViewAvailablePortItemRemoved = true;
                }
            }
        }

        /// <summary>
        /// When the editable list enables its remove button, the presenter can veto it, because
        /// &amp;= can only turn the button off. Turning it off raises this event again, but the
        /// result stays false, so it settles. Nothing changes when zero or several rows are
        /// selected.
        /// </summary>
        private void ButtonRemove_EnabledChanged(object sender, EventArgs e)
        {
            if (this.listViewAvailablePorts.SelectedItems.Count == 1)
            {
                var node = this.listViewAvailablePorts.SelectedItems[0].Tag as ISubTreeNode;
                this.listViewAvailablePorts.ButtonRemove.Enabled &= this.Presenter.IsNodeRemovable(node);
            }
        }

        private void listViewAvailablePorts_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (this.handleSelectedAvailablePortIndexChanged && this.Presenter != null)
            {
                if (e.Item.Tag is ISubTreeNode)
                {
                    if (e.IsSelected)
                    {
                        this.SaveSelectedAvailablePortItemId();
                        // The presenter may log in to a selected host (a modal dialog) and this
                        // list is rebuilt after the log-in: that is done once the list has
                        // finished selecting the item (Mono's ListView goes on with the item it
                        // raised this event for, then removed, and failed).
                        this.BeginInvoke(new MethodInvoker(this.Presenter.SelectedPortTreeNodeChanged));
                        return;
                    }
                    // A deselection is passed to the presenter at once and does not touch the
                    // saved Id.
                    this.Presenter.SelectedPortTreeNodeChanged();
                }
            }
        }

        private void listViewSelectedPorts_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (this.handleSelectedPortIndexChanged == true)
            {
                if (this.Presenter != null)
                {
                    // e is null when RestoreSelectedPortItem calls this handler directly. The Id
                    // is saved only for a selection, but the presenter hears of every change.
                    if ((e != null) && (e.Item.Tag is PortItem) && e.IsSelected)
                    {
                        this.SaveSelectedPortItemId();
                    }
                    this.Presenter.SelectedPortItemChanged();
                }
            }
        }

        /// <summary>
        /// Each button handler calls the presenter without a null check, so Presenter must be set
        /// before the user can click.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            this.Presenter.AddClicked();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            this.Presenter.RemoveClicked();
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            this.Presenter.UpClicked();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            this.Presenter.DownClicked();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            this.Presenter.EditClicked();
        }

        /// <summary>
        /// In the designer buttonOk has DialogResult OK and buttonCancel has Cancel, so after these
        /// handlers a modally shown form closes with that result.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Presenter.OkClicked();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Presenter.CancelClicked();
        }

        private void SaveSelectedPortItemId()
        {
            // The Id is taken only if the row's Tag, set to a PortItem in UpdateSelectedPortsList,
            // is also an ISubTreeNode; otherwise null is stored.
            this.selectedPortItemId = null;
            if (this.listViewSelectedPorts.SelectedItems.Count == 1)
            {
                var node = this.listViewSelectedPorts.SelectedItems[0].Tag as ISubTreeNode;
                if (node != null)
                {
                    this.selectedPortItemId = node.Id;
                }
            }
        }

        private void RestoreSelectedPortItem()
        {
            var handleSelectedIndexChanged = this.handleSelectedPortIndexChanged;
            this.handleSelectedPortIndexChanged = false;
            // Set when any row matched the saved Id.
            bool found = false;
            foreach (ListViewItem item in this.listViewSelectedPorts.Items)
            {
                bool selected = false;
                var node = item.Tag as ISubTreeNode;
                if (node != null)
                {
                    if (node.Id == this.selectedPortItemId)
                    {
                        selected = true;
                        found = true;
                    }
                }

                if (selected != item.Selected)
                    item.Selected = selected;
            }
            this.handleSelectedPortIndexChanged = handleSelectedIndexChanged;
            
            // When no row matched, the handler is called with a null event so the presenter still
            // learns that the selection is gone. This runs after the flag is restored, so it is
            // skipped if the caller had handling switched off.
            if(!found)
            {
                this.listViewSelectedPorts_ItemSelectionChanged(this.listViewSelectedPorts, null);
            }
        }

        private ListViewItem FindSelectedPortsListViewItem(PortItem portItem)
        {
            foreach (ListViewItem item in this.listViewSelectedPorts.Items)
            {
                if (item.Tag == portItem)
                {
                    return item;
                }
            }

            return null;
        }

        private void textBoxLabel_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the label asks the presenter to validate again.
            if (this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        /// <summary>
        /// This handler and the next one only rerun validation, and only when a presenter is set.
        /// </summary>
        private void comboBoxDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        private void numericUpDownMaxLeds_ValueChanged(object sender, EventArgs e)
        {
            if (this.Presenter != null)
            {
                this.Presenter.Validate();
            }
        }

        private void listViewSelectedPorts_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a selected port acts like the Edit button.
            this.Presenter.EditClicked();
        }

        private void textBoxEditHost_Enter(object sender, EventArgs e)
        {
            // While the host edit box has focus the form has no AcceptButton, so pressing Enter
            // does not press OK; Leave puts buttonOk back.
            this.AcceptButton = null;
        }

        private void textBoxEditHost_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = this.buttonOk;
        }

        private void checkBoxChannelLimit_CheckedChanged(object sender, EventArgs e)
        {
            // Reports the new check state to the presenter. The up-down control is enabled or
            // disabled only through the ChannelLimitEnabled setter.
            this.Presenter.ChannelLimitCheckChanged(this.checkBoxChannelLimit.Checked);
        }
    }
}
