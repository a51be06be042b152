using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

using com.selraren.Data;
using com.selraren.NetConfigTool.Domain.Services;

namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a collection of configuration tree items.
    /// </summary>
    public class ConfigItemCollection : ObservableCollection<IConfigItem>, IConfigItemCollection
    {
        private readonly IConfigItem parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigItemCollection(IConfigItem parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Called when items have been added to or removed from the collection.
        /// </summary>
        /// <param name="e">the event arguments</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The parent is set before StartSubItemDiscovery so that discovery can read ParentItem
            // and RootItem. Both happen before the base class raises CollectionChanged.
            if (e.NewItems != null && e.Action != NotifyCollectionChangedAction.Move)
            {
                foreach (object newItem in e.NewItems)
                {
                    ConfigItem configItem = newItem as ConfigItem;
                    if (configItem != null)
                    {
                        configItem.ParentItem = this.parent;
                        configItem.StartSubItemDiscovery();
                    }
                }
            }
            if (e.OldItems != null && e.Action != NotifyCollectionChangedAction.Move)
            {
                foreach (object oldItem in e.OldItems)
                {
                    ConfigItem configItem = oldItem as ConfigItem;
                    if (configItem != null)
                    {
                        // Discovery is stopped while the item still has its parent. The parent is
                        // cleared afterwards so the item stops following the old parent's state.
                        configItem.StopSubItemDiscovery();
                        configItem.ParentItem = null;
                    }
                }
            }
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Called when all items are removed from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (IConfigItem item in this.Items)
            {
                ConfigItem configItem = item as ConfigItem;
                if (configItem != null)
                {
                    configItem.StopSubItemDiscovery();
                    configItem.ParentItem = null;
                }
            }
            base.ClearItems();
        }

        /// <summary>
        /// Recursively removes items.
        /// </summary>
        /// <param name="item">the item to be removed</param>
        /// <returns>true if an item has been removed</returns>
        public bool RecursiveRemove(IConfigItem item)
        {
            bool itemRemoved = false;
            // Works on a copy because the recursive calls remove elements from the collection
            // being walked. Children go first, bottom-up, so each one is stopped before its
            // parent.
            foreach (ConfigItem subItem in new List<IConfigItem>(item.SubItems))
            {
                item.SubItems.RecursiveRemove(subItem);
            }
            itemRemoved = this.Remove(item);
            if (!itemRemoved)
            {
                // When the item is not a direct child, the search goes depth-first through the
                // children and stops at the first successful removal.
                foreach (IConfigItem otherItem in this.Items)
                {
                    if (((ConfigItem)otherItem).SubItems.RecursiveRemove(item))
                    {
                        itemRemoved = true;
                        break;
                    }
                }
            }
            return itemRemoved;
        }

        /// <summary>
        /// Converts the collection into an array.
        /// </summary>
        /// <returns>the config items</returns>
        public IConfigItem[] ToArray()
        {
            // Returns a snapshot, so later changes to the collection do not affect the array.
            IConfigItem[] items = new IConfigItem[this.Items.Count];
            this.Items.CopyTo(items, 0);
            return items;
        }
    }
}
