/*
 * Holds one item's children and keeps each child's parent link and discovery in step with
 * membership: added items get the owner as parent and start discovery, and removed ones stop and
 * detach.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace com.selraren.netConfigTool
{
	public class ConfigItemCollection : ObservableCollection<IConfigItem>, IConfigItemCollection
	{
		private IConfigItem parent;

		public ConfigItemCollection(IConfigItem parent)
		{
			this.parent = parent;
		}

		protected override void ClearItems()
		{
			// Clear raises a Reset without OldItems, so items are stopped and detached here first.
			foreach(IConfigItem item in this.Items)
			{
				ConfigItem configItem = item as ConfigItem;
				if(configItem != null)
				{
					configItem.StopSubItemDiscovery();
					configItem.ParentItem = null;
				}
			}
			base.ClearItems();
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// Moves are skipped because the item stays in the collection; this runs before base
			// raises the event, so handlers see items already attached.
			if(e.NewItems != null && e.Action != NotifyCollectionChangedAction.Move)
			{
				foreach(IConfigItem item in e.NewItems)
				{
					ConfigItem configItem = item as ConfigItem;
					if(configItem != null)
					{
						configItem.ParentItem = parent;
						configItem.StartSubItemDiscovery();
					}
				}
			}
			if(e.OldItems != null && e.Action != NotifyCollectionChangedAction.Move)
			{
				foreach(IConfigItem item in e.OldItems)
				{
					ConfigItem configItem = item as ConfigItem;
					if(configItem != null)
					{
						configItem.StopSubItemDiscovery();
						configItem.ParentItem = null;
					}
				}
			}
			base.OnCollectionChanged(e);
		}

		public bool RecursiveRemove(IConfigItem item)
		{
			bool removed = false;

			// The copy is needed because the recursive call removes from item.SubItems while it is
			// being enumerated; the item's subtree is emptied bottom-up before the item itself is
			// looked for.
			var subItems = new List<IConfigItem>(item.SubItems);
			foreach(ConfigItem subItem in subItems)
				item.SubItems.RecursiveRemove(subItem);

			removed = this.Remove(item);
			if(!removed)
			{
				// If the item is not a direct child, each child's subtree is searched in turn,
				// stopping at the first successful removal.
				foreach(ConfigItem subItem in this.Items)
				{
					if(subItem.SubItems.RecursiveRemove(item))
					{
						removed = true;
						break;
					}
				}
			}
			return removed;
		}

		public IConfigItem[] ToArray()
		{
			IConfigItem[] array = new IConfigItem[this.Items.Count];
			this.Items.CopyTo(array, 0);
			return array;
		}
	}
}
