using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using com.selraren.NetConfigTool.Domain.Services;
using com.selraren.ServiceAPI;
using com.selraren.Data;
using com.selraren.registry;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines the event handler for the OperationStateChanged event.
    /// </summary>
    public class OperationStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationStateChangedEventArgs(ConfigItemOperationState operationState)
        {
            // Carries the effective state at the time the event was raised, which can differ from
            // the stored state.
            this.OperationState = operationState;
        }

        /// <summary>
        /// Gets the operational state.
        /// </summary>
        public ConfigItemOperationState OperationState { get; }
    }

    /// <summary>
    /// Defines the event handler for the ChangesPendingChanged event.
    /// </summary>
    public class ChangesPendingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChangesPendingChangedEventArgs(bool changesPending)
        {
            this.ChangesPending = changesPending;
        }

        /// <summary>
        /// Gets whether there are changes that still need to be applied.
        /// </summary>
        public bool ChangesPending { get; }
    }

    /// <summary>
    /// Defines the event handler for the SubItemCollectionChanged event.
    /// </summary>
    public class SubItemCollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the newly added items.
        /// </summary>
        public IEnumerable<ConfigItem> NewItems { get; set; }

        /// <summary>
        /// Gets or sets the removed items.
        /// </summary>
        public IEnumerable<ConfigItem> OldItems { get; set; }
    }

    /// <summary>
    /// Defines a configuration tree item.
    /// </summary>
    public abstract class ConfigItem : IConfigItem
    {
        /// <summary>
        /// The state stored for this item. The getter reports Idle instead while the parent is
        /// inactive.
        /// </summary>
        private ConfigItemOperationState operationState = ConfigItemOperationState.Idle;

        private bool changesPending = false;

        private ConfigItem parent = null;

        private readonly ConfigItemCollection subItems;

		/// <summary>
		/// Occurs when the operational state has changed.
		/// </summary>
		public event OperationStateChangedEventHandler OperationStateChanged;

		/// <summary>
		/// Occurs when whether there are changes that still need to be applied has changed.
		/// </summary>
		public event ChangesPendingChangedEventHandler ChangesPendingChanged;

		/// <summary>
		/// Occurs when elements have been added to or removed from the collection.
		/// </summary>
		public event SubItemCollectionChangedEventHandler SubItemCollectionChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ConfigItem()
        {
            this.subItems = new ConfigItemCollection(this);
            this.subItems.CollectionChanged += this.subItems_CollectionChanged;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the operation state.
        /// </summary>
        public ConfigItemOperationState OperationState {
            get
            {
                // A root item always reports its own stored state.
                if (this.parent == null)
                {
                    return this.operationState;
                }
                // While the parent is Idle, Starting or Failure, the child reports Idle whatever
                // it stored. For example, a host in Failure shows its recording service as Idle
                // even if that service stored Operational. The stored value shows again once the
                // parent leaves those states.
                switch (this.parent.OperationState)
                {
                    case ConfigItemOperationState.Idle:
                    case ConfigItemOperationState.Starting:
                    case ConfigItemOperationState.Failure: return ConfigItemOperationState.Idle;
                    default: return this.operationState;
                }
            }
            set
            {
                // Compares the stored value, not the effective one. Setting the stored value again
                // raises nothing, even if the parent would mask it.
                if (this.operationState != value)
                {
                    this.operationState = value;
                    this.OnOperationStateChanged();
                }
            }
        }
        private void OnOperationStateChanged()
        {
            if (this.OperationStateChanged != null)
            {
                // Reads the getter, so listeners receive the effective state, not the stored one.
                this.OperationStateChanged(this, new OperationStateChangedEventArgs(this.OperationState));
            }
        }
        

        /// <summary>
        /// Gets or sets whether there are changes that still need to be applied.
        /// </summary>
        public bool ChangesPending
        {
            get { return this.changesPending; }
            set
            {
                // Raises the event only on a real change.
                if (this.changesPending != value)
                {
                    this.changesPending = value;
                    this.OnChangesPendingChanged();
                }
            }
        }
        private void OnChangesPendingChanged()
        {
            if (this.ChangesPendingChanged != null)
            {
                this.ChangesPendingChanged(this, new ChangesPendingChangedEventArgs(this.ChangesPending));
            }
        }


        /// <summary>
        /// Gets the item type.
        /// </summary>
        public abstract ConfigItemType ItemType { get; }

        /// <summary>
        /// Gets text to be displayed in the properties field.
        /// </summary>
        public virtual string PropertiesText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the parent item.
        /// </summary>
        public virtual IConfigItem ParentItem
        {
            get { return this.parent; }
            // Set by ConfigItemCollection when items are added or removed. The child follows its
            // parent's state events because its effective state depends on the parent's.
            internal set
            {
                if (value != this.parent)
                {
                    // A value that is not a ConfigItem leaves the item without a parent.
                    ConfigItem newParent = value as ConfigItem;
                    if (this.parent != null)
                    {
                        try
                        { 
                            this.parent.OperationStateChanged -= parent_OperationStateChanged;
                        }
                        catch
                        {
                        }
                    }
                    if (newParent != null)
                    {
                        // A child re-raises its own OperationStateChanged whenever its parent's
                        // state changes.
                        newParent.OperationStateChanged += parent_OperationStateChanged;
                    }
                    this.parent = newParent;
                }
            }
        }

        /// <summary>
        /// Gets the top-most item.
        /// </summary>
        public IConfigItem RootItem
        {
            get
            {
                // Walks up ParentItem links until an item without a parent is reached.
                IConfigItem currentItem = this;
                while (currentItem.ParentItem != null)
                {
                    currentItem = currentItem.ParentItem;
                }
                return currentItem;
            }
        }

        private void parent_OperationStateChanged(object sender, OperationStateChangedEventArgs e)
        {
            // Re-raised even when this item's effective state did not change.
            this.OnOperationStateChanged();
        }

        /// <summary>
        /// Caches the last computed prefix. An item that was never attached gets an empty prefix,
        /// and a detached item keeps its last one.
        /// </summary>
        private string parentIdPrefix = string.Empty;
        /// <summary>
        /// Gets the parent item id prefix.
        /// </summary>
        protected string ParentIdPrefix
        {
            get
            {
                if (this.ParentItem != null)
                {
                    // Example: a parent with id "Host-a" gives the prefix "Host-a/".
                    this.parentIdPrefix = this.ParentItem.Id + "/";
                }
                return this.parentIdPrefix;
            }
        }

        /// <summary>
        /// Gets the configuration item subitems.
        /// </summary>
        public virtual IConfigItemCollection SubItems
        {
            get { return this.subItems; }
        }

		/// <summary>
		/// Invokes the SubItemCollectionChanged event or sub items have been added or removed.
		/// </summary>
		/// <param name="newItems">the ConfigItems added</param>
		/// <param name="oldItems">the ConfigItems removed</param>
		protected void OnSubItemCollectionChanged(IEnumerable<ConfigItem> newItems, IEnumerable<ConfigItem> oldItems)
        {
            if (this.SubItemCollectionChanged != null)
            {
                // NewItems or OldItems is null when nothing was added or removed.
                SubItemCollectionChangedEventArgs eventArgs = new SubItemCollectionChangedEventArgs
                    {
                        NewItems = newItems,
                        OldItems = oldItems
                    };

                this.SubItemCollectionChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Each added child is subscribed so that changes anywhere below are re-raised from this
        /// item with the original items. Removed children are unsubscribed.
        /// </summary>
        private void subItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            List<ConfigItem> newItems = null;
            if (e.NewItems != null)
            {
                newItems = new List<ConfigItem>();
                foreach (object newItem in e.NewItems)
                {
                    ConfigItem configItem = newItem as ConfigItem;
                    configItem.SubItemCollectionChanged += this.item_SubItemCollectionChanged;
                    newItems.Add(configItem);
                }
            }

            List<ConfigItem> oldItems = null;
            if (e.OldItems != null)
            {
                oldItems = new List<ConfigItem>();
                foreach (object oldItem in e.OldItems)
                {
                    ConfigItem configItem = oldItem as ConfigItem;
                    configItem.SubItemCollectionChanged -= this.item_SubItemCollectionChanged;
                    oldItems.Add(configItem);
                }
            }

            // By this point ConfigItemCollection has already set the parents and started discovery
            // of the added items.
            this.OnSubItemCollectionChanged(newItems, oldItems);
        }

        private void item_SubItemCollectionChanged(object sender, SubItemCollectionChangedEventArgs e)
        {
            this.OnSubItemCollectionChanged(e.NewItems, e.OldItems);
        }

        /// <summary>
        /// To be called if the UI detects a user interest in the contents of this configuration
        /// item, e.g. the user expanding tree item shown in a UI control. May be
        /// called multiple times in succession and must be balanced by calls to
        /// StopSubItemDiscovery().
        /// </summary>
        public virtual void StartSubItemDiscovery()
        {
        }

        /// <summary>
        /// To be called if the UI loses a user interest in the subitems that belong
        /// to this configuration item, e.g. the user collapsing tree item
        /// shown in UI. Must be balanced preceding calls to StartSubItemDiscovery().
        /// </summary>
        public virtual void StopSubItemDiscovery()
        {
        }
    }
}
