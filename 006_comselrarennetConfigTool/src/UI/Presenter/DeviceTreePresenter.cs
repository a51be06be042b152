using System;
using System.Collections.Generic;
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;
using System.Linq;

namespace com.selraren.netConfigTool.UI.Presenter
{
    /// <summary>
    /// Connects the tree view to the model. It redraws on model events, passes selection and
    /// removal on to the main presenter, and moves the selection off items that cannot be selected.
    /// </summary>
    public class DeviceTreePresenter : Presenter, IDeviceTreePresenter
    {
        #region Private Data Members
        private IDeviceTreeModel model;
        private IDeviceTreeView view;
        private IMainPresenter mainPresenter;
        #endregion

        #region Constructor

        /// <summary>
        /// Fields are set before subscribing because the handlers read them.
        /// </summary>
        public DeviceTreePresenter(IPresenterFactory factory, IDeviceTreeView view, IDeviceTreeModel model, 
            IMainPresenter mainPresenter)
            : base(factory)
        {
            this.model = model;
            this.view = view;
            this.mainPresenter = mainPresenter;

            // Subscribe to events in the model, since we are listeners to the
            // data in there
            this.model.ChangesPendingChanged += new com.selraren.netConfigTool.UI.Model.DeviceTreeChangesPendingChanged(model_ChangesPendingChanged);
            this.model.OperationStateChanged += new com.selraren.netConfigTool.UI.Model.DeviceTreeOperationStateChanged(model_OperationStateChanged);
            this.model.SubItemCollectionChanged += new com.selraren.netConfigTool.UI.Model.DeviceTreeSubItemCollectionChanged(model_SubItemCollectionChanged);
        }

        #endregion

        #region IPresenter Members

        /// <summary>
        /// A full redraw, so translated item names are refreshed.
        /// </summary>
        public override void LocalizationChanged()
        {
            if (view != null)
            {
                view.UpdateTree(model.RootItem);
            }
            
        }

        public override void ViewDisposed()
        {
            view = null;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Order matters: redraw first, then drop the pages of removed items, then check the
        /// selection again, since the selected item may have gained sub items.
        /// </summary>
        private void model_SubItemCollectionChanged(IEnumerable<IConfigItem> oldItems, IEnumerable<IConfigItem> newItems)
        {
            // tell the view to update, so we see some changes on the user interface
            if (view != null)
            {
                view.UpdateTree(model.RootItem);
            }

            // if anything old items has been removed from collection, call item removed
            if (oldItems != null)
            {
                foreach (IConfigItem item in oldItems)
                {
                    mainPresenter.ItemRemoved(item);
                }
            }

            // now, if we change an important item of the device tree, maybe we want to
            // change the configuration maske (depending on whether e.g. a volume has
            // been selected or not.
            if (view != null)
            {
                AutoSelectFirstSubItemIfItemIsNotSelectable(view.SelectedTreeItem);
            }
           
        }

        /// <summary>
        /// Refreshes only the one item, not the whole tree.
        /// </summary>
        private void model_OperationStateChanged(IConfigItem configItem, ConfigItemOperationState operationState)
        {
            if (view != null)
            {
                view.UpdateTreeItem(configItem);
            }
        }

        private void model_ChangesPendingChanged(IConfigItem configItem, bool changesPending)
        {
            if (view != null)
            {
                view.UpdateTreeItem(configItem);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// When the selection is redirected to a sub item, the main presenter is not told about the
        /// original item.
        /// </summary>
        public void NewItemSelected(IConfigItem item)
        {
            if (!AutoSelectFirstSubItemIfItemIsNotSelectable(item))
            {
                // tell the mainpresenter we've got a new item
                mainPresenter.NewItemSelected(item);
            }
        }

        public bool ItemDeselected(IConfigItem item)
        {
            return mainPresenter.ItemDeselected(item);
        }

        /// <summary>
        /// Only Volumes and Device items cannot be selected.
        /// </summary>
        private bool IsItemSelectable(IConfigItem item)
        {
            bool selectable = true;

            switch (item.ItemType)
            {
                case ConfigItemType.Volumes:
                case ConfigItemType.Device:
                    selectable = false;
                    break;
            }

            return selectable;
        }

        /// <summary>
        /// Picks the sub item that sorts first by Name with culture-aware compare, e.g. "Port B",
        /// "Port A" gives "Port A". Returns true only when the selection was changed. An item with
        /// no sub items stays selected.
        /// </summary>
        private bool AutoSelectFirstSubItemIfItemIsNotSelectable(IConfigItem item)
        {
            // if we have a view
            if (view != null)
            {
                // check if we actually have a selectable item. In case, we don't
                // pick the first server to select
                if (item != null && !IsItemSelectable(item) && item.SubItems.Count > 0)
                {
                    IConfigItem[] items = item.SubItems.ToArray();

                    Array.Sort(items, (i1, i2) => i1.Name.CompareTo(i2.Name));

                    view.SelectedTreeItem = items[0];
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #region IDeviceTreePresenter Members


        public void AddingHostItem(string hostAddress)
        {
            model.AddHostItem(hostAddress);
        }

        #endregion


        public void RemovingItem(IConfigItem item)
        {
            model.RemoveItem(item);
        }

        #region IDeviceTreePresenter Members


        public bool IsItemRemovable(IConfigItem item)
        {
            return mainPresenter.IsItemRemovable(item);
        }

        #endregion

        #endregion

    }
}
