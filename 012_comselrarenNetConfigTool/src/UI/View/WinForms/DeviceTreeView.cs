/*
 * Shows a tree of IConfigItem objects as an indented, editable list and passes user actions on to
 * Presenter. UpdateTree rebuilds every row depth-first, with children sorted by name, while
 * UpdateTreeItem refreshes one row's text and icon and switches to the UI thread when needed. Each
 * row's Tag holds its IConfigItem; rows are found by reference, but the selection survives a
 * rebuild by item Id through selectedItemId. Flags shared by the handlers keep rebuilds and
 * internal removals away from Presenter, and they undo a deselection that the presenter refuses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Presenter;
using System.Drawing;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// The list stands in for a tree: a row's depth comes only from IndentCount, and its icon comes
    /// from the item's state and type.
    /// </summary>
    public class DeviceTreeView : DeviceTreeViewPresenter, IDeviceTreeView, ILocalizableComponent
    {
        /// <summary>
        /// Set once Presenter.ItemDeselected refuses a deselection. While it is set, further
        /// deselections are ignored and selections are reverted instead of being reported.
        /// </summary>
        private bool cancelingSelection = false;
        /// <summary>
        /// Second step of a refused deselection: the next selected event clears both flags after a
        /// final restore.
        /// </summary>
        private bool cancelingStage2 = false;

        /// <summary>
        /// When false, ItemRemoved does not call Presenter.RemovingItem, so rows cleared or dropped
        /// by this class are not treated as removals by the user.
        /// </summary>
        private bool handleListViewItemRemoved = true;
        /// <summary>
        /// When false, ItemSelectionChanged does nothing; RestoreSelectedItem clears it while it
        /// sets Selected itself.
        /// </summary>
        private bool handleSelectedIndexChanged = true;
        /// <summary>
        /// Id of the single selected item, kept so the same item can be reselected after the rows
        /// are rebuilt with new objects.
        /// </summary>
        private string selectedItemId;
        
        /// <summary>
        /// Icons in groups of nine, one group per OperationState; SetItemState picks index state *
        /// 9 + type.
        /// </summary>
        ImageList imageListNodeTypes=new ImageList();

        public DeviceTreeView()
        {
            InitializeComponent();

            this.Disposed+=new EventHandler(DeviceTreeView_Disposed);
            this.Load+=new EventHandler(DeviceTreeView_Load);

            imageListNodeTypes.ImageSize=new Size(24,24);
			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network_settings);
			imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
			imageListNodeTypes.Images.Add(DefaultResources.volume);
			imageListNodeTypes.Images.Add(DefaultResources.system_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_device);
			imageListNodeTypes.Images.Add(DefaultResources.port);
			imageListNodeTypes.Images.Add(DefaultResources.network);

			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network_settings);
			imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
			imageListNodeTypes.Images.Add(DefaultResources.volume);
			imageListNodeTypes.Images.Add(DefaultResources.system_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_device);
			imageListNodeTypes.Images.Add(DefaultResources.port);
			imageListNodeTypes.Images.Add(DefaultResources.network);
			
			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network_settings);
			imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
			imageListNodeTypes.Images.Add(DefaultResources.volume);
			imageListNodeTypes.Images.Add(DefaultResources.system_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_device);
			imageListNodeTypes.Images.Add(DefaultResources.port);
			imageListNodeTypes.Images.Add(DefaultResources.network);

			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network_settings);
			imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
			imageListNodeTypes.Images.Add(DefaultResources.volume);
			imageListNodeTypes.Images.Add(DefaultResources.system_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_device);
			imageListNodeTypes.Images.Add(DefaultResources.port);
			imageListNodeTypes.Images.Add(DefaultResources.network);

			imageListNodeTypes.Images.Add(DefaultResources.network);
			imageListNodeTypes.Images.Add(DefaultResources.network_settings);
			imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
			imageListNodeTypes.Images.Add(DefaultResources.volume);
			imageListNodeTypes.Images.Add(DefaultResources.system_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
			imageListNodeTypes.Images.Add(DefaultResources.recording_device);
			imageListNodeTypes.Images.Add(DefaultResources.port);

			// Locked, VolumeMounted and VolumeUnmounted have no images of their own; their groups
			// repeat the plain ones, Root slot first.
			for (int state = (int)ConfigItemOperationState.Locked; state < (int)ConfigItemOperationState.Max; state++)
			{
				imageListNodeTypes.Images.Add(DefaultResources.network);
				imageListNodeTypes.Images.Add(DefaultResources.network);
				imageListNodeTypes.Images.Add(DefaultResources.network_settings);
				imageListNodeTypes.Images.Add(DefaultResources.volumes_group);
				imageListNodeTypes.Images.Add(DefaultResources.volume);
				imageListNodeTypes.Images.Add(DefaultResources.system_settings);
				imageListNodeTypes.Images.Add(DefaultResources.recording_service_settings);
				imageListNodeTypes.Images.Add(DefaultResources.recording_device);
				imageListNodeTypes.Images.Add(DefaultResources.port);
			}

			// Rows get their ImageIndex from this list in SetItemState.
			listView.SmallImageList=imageListNodeTypes;

            // The hidden textBoxEdit serves as the in-place editor; SubItemEndEditing reports what
            // was typed.
            listView.EditControl = textBoxEdit;

            listView.MaxListEntries = int.MaxValue;

            listView.ItemRemoved += new EventHandler <EditableListViewItemsAddedOrRemovedArgs>(listView_ItemRemoved);
            listView.ButtonRemove.EnabledChanged += new EventHandler(ButtonRemove_EnabledChanged);

            // Kept in a field for the life of the view; nothing else here reads it.
            localizationUpdater = new L.AutoUpdater(this);
        }

        void DeviceTreeView_Disposed(object sender, EventArgs e)
        {
            Presenter.ViewDisposed();
        }

        void DeviceTreeView_Load(object sender, EventArgs e)
        {
            // The model is filled only once the tree is shown.
            Presenter.Shown();
        }

        #region local use only
        /// <summary>
        /// Presenter is checked because this can run while it is still null.
        /// </summary>
        public void LocalizeComponent()
        {
            listView.LabelItem.Text=L.sOf("Host Address");

            if (this.Presenter != null)
            {
                Presenter.LocalizationChanged();
            }
        }

        #endregion

        #region IDeviceTreeView Members

        private void AddNodeToTree(IConfigItem item, int indentCount)
        {
            // Row text is "PropertiesText (Name)" or just Name; Tag links the row back to its item
            // for lookup and selection.
            ListViewItem listViewItem = new ListViewItem(BuildItemName(item));
            listViewItem.UseItemStyleForSubItems = false;
            listViewItem.IndentCount =indentCount;
            listViewItem.Tag = item;
            SetItemState(item, listViewItem);

            listView.AddItem(listViewItem);

            // Children are sorted by Name with string.CompareTo, which compares by culture. They
            // are added right after their parent one level deeper, so the flat list reads as a
            // pre-order tree.
            IConfigItem[] subItems=item.SubItems.ToArray();
            Array.Sort<IConfigItem>(subItems, delegate(IConfigItem i1, IConfigItem i2)
                                          {
                                              return i1.Name.CompareTo(i2.Name);
                                          });

            foreach (IConfigItem subItem in subItems)
            {
                AddNodeToTree(subItem, indentCount + 1);
            }
        }

        private static string BuildItemName(IConfigItem item)
        {
            string itemName;
            // Example: Name "a" and PropertiesText "b" give "b (a)"; a null or empty
            // PropertiesText gives "a".
            if (!string.IsNullOrEmpty(item.PropertiesText))
            {
                itemName = item.PropertiesText + " (" + item.Name + ")";
            }
            else
            {
                itemName = item.Name;
            }
            return itemName;
        }

        public void UpdateTree(IConfigItem rootItem)
        {
            listView.BeginUpdate();
            listView.SuspendLayout();
            // Clearing must not tell the presenter to remove anything.
            handleListViewItemRemoved = false;

            // ClearItems can run the selection handlers, which may overwrite selectedItemId; the
            // saved Id is put back so RestoreSelectedItem can find the same item among the new
            // rows.
            string temp = selectedItemId;
            listView.ClearItems();
            selectedItemId = temp;
            
            handleListViewItemRemoved = true;

            // The root item itself gets no row; its children start at indent 0.
            IConfigItem[] subItems=rootItem.SubItems.ToArray();
            Array.Sort<IConfigItem>(subItems, delegate(IConfigItem i1, IConfigItem i2)
                {
                    return i1.Name.CompareTo(i2.Name);
                });

            foreach (IConfigItem subItem in subItems)
            {
                AddNodeToTree(subItem, 0);
            }
            RestoreSelectedItem();

            // A width of -1 makes WinForms size each column to its longest item.
            listView.Columns[0].Width = -1;
            listView.Columns[1].Width = -1;

            listView.ResumeLayout();
            listView.EndUpdate();
        }

        public void UpdateTreeItem(IConfigItem configItem)
        {
            // A login thread can change an item's state; the list is updated on its own thread.
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, so the call returns before the row is updated.
                BeginInvoke((MethodInvoker)delegate { UpdateTreeItem(configItem); });
                return;
            }

            // Found by reference; if the tree has since been rebuilt with other objects, no row
            // matches and nothing changes.
            ListViewItem listViewItem = FindListViewItem(configItem);
            if (listViewItem != null)
            {
                listViewItem.Text = BuildItemName(configItem);
                SetItemState(configItem, listViewItem);
            }
            
        }

        private static void SetItemState(IConfigItem configItem, ListViewItem listViewItem)
        {
            // Requires ItemType 0 to 8 and one nine-image group per state. For example, state 2
            // and type 4 give index 22.
            listViewItem.ImageIndex = (int)configItem.OperationState * 9 + (int)configItem.ItemType;
        }

        /// <summary>
        /// Gets or sets selected item in tree
        /// </summary>
        public IConfigItem SelectedTreeItem
        {
            get
            {
                if (listView.SelectedItems.Count > 0)
                {
                    return listView.SelectedItems[0].Tag as IConfigItem;
                }
                return null;
            }
            set
            {
                // The setter leaves the selection handler on, so selecting a row reaches
                // Presenter.NewItemSelected like a click; an unknown item does nothing.
                ListViewItem listViewItem = FindListViewItem(value);
                if (listViewItem != null)
                {
                    listViewItem.Selected = true;
                }
            }
        }

        private ListViewItem FindListViewItem(IConfigItem configItem)
        {
            foreach (ListViewItem lvi in listView.Items)
            {
                // Interfaces cannot overload ==, so this is a reference comparison.
                if (lvi.Tag == configItem)
                {
                    return lvi;
                }
            }
            return null;
        }

        private void SaveSelectedItemId()
        {
            // With none or several rows selected, the Id stays null.
            selectedItemId = null;
            if (listView.SelectedItems.Count == 1)
            {
                IConfigItem configItem = listView.SelectedItems[0].Tag as IConfigItem;
                if (configItem != null)
                {
                    selectedItemId = configItem.Id;
                }
            }
        }

        private void RestoreSelectedItem()
        {
            // The old flag value is saved and put back, so nested calls leave the handler state as
            // it was.
            bool temp = handleSelectedIndexChanged;
            handleSelectedIndexChanged = false;

            bool foundItem;
            IConfigItem configItem;

            foreach (ListViewItem lvi in listView.Items)
            {
                foundItem = false;
                configItem = lvi.Tag as IConfigItem;
                if (configItem != null)
                {
                    if (configItem.Id == selectedItemId)
                    {
                        foundItem = true;
                    }
                }

                // Selected is written only when it would change, so rows that already match raise
                // no events.
                if (foundItem != lvi.Selected)
                {
                    lvi.Selected = foundItem;
                }
            }

            handleSelectedIndexChanged = temp;
        }
        #endregion

        #region private callbacks
        void listView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // Only a confirmed edit reaches the presenter. In both cases the edited row itself is
            // removed, with the removal handler off.
            if (!e.Cancel)
            {
                Presenter.AddingHostItem(e.DisplayText);
            }

            handleListViewItemRemoved = false;
            listView.RemoveItem(e.Item);
            handleListViewItemRemoved = true;
            
        }

        void listView_ItemRemoved(object sender, EditableListViewItemsAddedOrRemovedArgs e)
        {
            if (handleListViewItemRemoved)
            {
                // Rows without an IConfigItem tag, such as a half-added row, are ignored.
                IConfigItem configItem = e.Item.Tag as IConfigItem;
                if (configItem != null)
                {
                    // Guards against re-entry if the presenter removes rows while handling this
                    // one.
                    handleListViewItemRemoved = false;
                    Presenter.RemovingItem(configItem);
                    handleListViewItemRemoved = true;
                }
            }
        }

        void ButtonRemove_EnabledChanged(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                IConfigItem configItem = listView.SelectedItems[0].Tag as IConfigItem;
                // This can only turn the button off. Doing so raises EnabledChanged again, but
                // then Enabled is false and stays false, so the handler does not loop.
                listView.ButtonRemove.Enabled = listView.ButtonRemove.Enabled && Presenter.IsItemRemovable(configItem);
            }
        }

        void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (handleSelectedIndexChanged)
            {
                IConfigItem configItem = e.Item.Tag as IConfigItem;
                if (configItem != null)
                {
                    // Deselection: if the presenter refuses, cancelling starts and the method
                    // falls through; if it accepts, or a cancel is already running, the method
                    // returns.
                    if (!e.IsSelected)
                    {
                        if (!cancelingSelection && !Presenter.ItemDeselected(configItem))
                        {
                            cancelingSelection = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (!cancelingSelection)
                    {
                        // The Id is saved after the presenter has been told, so a later rebuild
                        // reselects this item.
                        Presenter.NewItemSelected(configItem);
                        SaveSelectedItemId();
                        return;
                    }
                    else if (cancelingStage2)
                    {
                        // Stage two: restore once more, then end the cancel.
                        BeginInvoke((MethodInvoker)delegate
                                        {
                                            RestoreSelectedItem();
                                            cancelingStage2 = false;
                                            cancelingSelection = false;
                                        });
                        return;
                    }
                    else
                    {
                        // The restore is posted so it runs after the ListView has finished the
                        // change it is reporting. It puts the saved item back, with the handler
                        // off, and moves to stage two.
                        BeginInvoke((MethodInvoker)delegate
                                        {
                                            RestoreSelectedItem();
                                            cancelingStage2 = true;
                                        });
                    }  
                }
            }
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes child controls such as listView and textBoxEdit through
            // the Controls collection.
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxEdit = new System.Windows.Forms.TextBox();
            this.listView = new EditableListView();
            this.SuspendLayout();
            // 
            // textBoxEdit
            // 
            this.textBoxEdit.Location = new System.Drawing.Point(13, 31);
            this.textBoxEdit.Name = "textBoxEdit";
            this.textBoxEdit.Size = new System.Drawing.Size(100, 20);
            this.textBoxEdit.TabIndex = 1;
            this.textBoxEdit.Visible = false;
            // 
            // listView
            // 
            this.listView.AutoSize = true;
            this.listView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listView.ButtonAdd.AutoSize = true;
            this.listView.ButtonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listView.ButtonAdd.Location = new System.Drawing.Point(0, 0);
            this.listView.ButtonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.listView.ButtonAdd.MinimumSize = new System.Drawing.Size(27, 27);
            this.listView.ButtonAdd.Name = "buttonAdd";
            this.listView.ButtonAdd.Size = new System.Drawing.Size(27, 27);
            this.listView.ButtonAdd.TabIndex = 0;
            this.listView.ButtonAdd.Text = "+";
            this.listView.ButtonAdd.UseVisualStyleBackColor = true;
            this.listView.ButtonRemove.AutoSize = true;
            this.listView.ButtonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listView.ButtonRemove.Location = new System.Drawing.Point(27, 0);
            this.listView.ButtonRemove.Margin = new System.Windows.Forms.Padding(0);
            this.listView.ButtonRemove.MinimumSize = new System.Drawing.Size(27, 27);
            this.listView.ButtonRemove.Name = "buttonRemove";
            this.listView.ButtonRemove.Size = new System.Drawing.Size(27, 27);
            this.listView.ButtonRemove.TabIndex = 1;
            this.listView.ButtonRemove.Text = "-";
            this.listView.ButtonRemove.UseVisualStyleBackColor = true;
            this.listView.Columns.Add(new System.Windows.Forms.ColumnHeader());
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.LabelItem.AutoSize = true;
            this.listView.LabelItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.LabelItem.Location = new System.Drawing.Point(57, 0);
            this.listView.LabelItem.Name = "labelItem";
            this.listView.LabelItem.Size = new System.Drawing.Size(84, 27);
            this.listView.LabelItem.TabIndex = 2;
            this.listView.LabelItem.Text = "Host Address";
            this.listView.LabelItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listView.LabelTitle.AutoSize = true;
            this.listView.LabelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.LabelTitle.Location = new System.Drawing.Point(3, 0);
            this.listView.LabelTitle.Name = "labelTitle";
            this.listView.LabelTitle.Size = new System.Drawing.Size(144, 13);
            this.listView.LabelTitle.TabIndex = 2;
            this.listView.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.listView.LabelTitle.Visible = false;
            this.listView.ListViewClientSize = new System.Drawing.Size(140, 107);
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.ReselectAfterRemove = false;
            this.listView.Size = new System.Drawing.Size(150, 150);
            this.listView.TabIndex = 0;
            this.listView.SubItemEndEditing += new SubItemEndEditingEventHandler(this.listView_SubItemEndEditing);
            this.listView.ItemSelectionChanged += new System.EventHandler<System.Windows.Forms.ListViewItemSelectionChangedEventArgs>(this.listView_ItemSelectionChanged);
            // 
            // DeviceTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxEdit);
            this.Controls.Add(this.listView);
            this.Name = "DeviceTreeView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Left null by InitializeComponent, so Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private EditableListView listView;
        private TextBox textBoxEdit;
        private L.AutoUpdater localizationUpdater;
        #endregion
    }
}
