/*
 * Base for nodes in a tree of configuration items, where each item owns an observable collection
 * of sub-items that sets their parent links. Each item listens to its parent's state changes and
 * to its children's collection changes. Operation state flows downward, since a parent's state can
 * mask its children's. Sub-item additions and removals bubble upward, so the root hears of every
 * change in the tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace com.selraren.netConfigTool
{
	public class OperationStateChangedEventArgs : EventArgs
	{
		private ConfigItemOperationState operationState;
		public OperationStateChangedEventArgs(ConfigItemOperationState operationState)
		{
			this.operationState = operationState;
		}

		public ConfigItemOperationState OperationState
		{
			get { return operationState; }
		}
	}

	public class ChangesPendingChangedEventArgs : EventArgs
	{
		private bool changesPending;
		public ChangesPendingChangedEventArgs(bool changesPending)
		{
			this.changesPending = changesPending;
		}

		public bool ChangesPending
		{
			get { return changesPending; }
		}
	}

	public class SubItemCollectionChangedEventArgs : EventArgs
	{
		public IEnumerable<ConfigItem> NewItems { get; set; }
		public IEnumerable<ConfigItem> OldItems { get; set; }
	}

	public abstract class ConfigItem : IConfigItem
	{
		private bool changesPending = false;
		private ConfigItem parent = null;
		private ConfigItemCollection subItems = null;

		protected ConfigItem()
		{
			// Subscribed in the base constructor, so any item added later, even from a subclass
			// constructor, goes through subItems_CollectionChanged.
			subItems = new ConfigItemCollection(this);
			subItems.CollectionChanged += new NotifyCollectionChangedEventHandler(subItems_CollectionChanged);
		}

		public abstract string Id { get; }
		public abstract string Name { get; }

		private ConfigItemOperationState operationState = ConfigItemOperationState.Idle;
		public ConfigItemOperationState OperationState
		{
			get
			{
				// A child reports Idle whenever its parent is Idle, Starting or in Failure, and
				// its own stored state otherwise; e.g. a child storing Neutral under a Failure
				// parent reads Idle.
				if(parent == null)
					return operationState;
				switch(parent.OperationState)
				{
					case ConfigItemOperationState.Idle:
					case ConfigItemOperationState.Starting:
					case ConfigItemOperationState.Failure:
						return ConfigItemOperationState.Idle;
					default:
						return operationState;
				}
			}
			set
			{
				// Compares the stored field, not the parent-masked value, so the event fires on a
				// real change of this item's own state.
				if(operationState != value)
				{
					operationState = value;
					OnOperationStatedChanged();
				}
			}
		}
		public event OperationStateChangedEventHandler OperationStateChanged;
		private void OnOperationStatedChanged()
		{
			// The event carries the effective, parent-masked state, not the raw field.
			if(OperationStateChanged != null)
				OperationStateChanged(this, new OperationStateChangedEventArgs(this.OperationState));
		}

		public bool ChangesPending
		{
			get { return changesPending; }
			set
			{
				if(changesPending != value)
				{
					changesPending = value;
					OnChangesPendingChanged();
				}
			}
		}
		public event ChangesPendingChangedEventHandler ChangesPendingChanged;
		private void OnChangesPendingChanged()
		{
			if(ChangesPendingChanged != null)
				ChangesPendingChanged(this, new ChangesPendingChangedEventArgs(ChangesPending));
		}

		public virtual string PropertiesText
		{
			get { return String.Empty; }
		}

		public virtual IConfigItem ParentItem
		{
			get { return parent; }
			internal set
			{
				// Only ConfigItem parents are tracked, so any other IConfigItem ends up as null;
				// the handler moves from the old parent's event to the new one's.
				if(value != parent)
				{
					ConfigItem newParent = value as ConfigItem;
					if(parent != null)
					{
						try
						{
							parent.OperationStateChanged -= parent_OperationStateChanged;
						}
						catch { }
					}
					if(newParent != null)
					{
						newParent.OperationStateChanged += parent_OperationStateChanged;
					}
					parent = newParent;
				}
			}
		}
		public IConfigItem RootItem
		{
			get
			{
				IConfigItem root = this;
				// Walks ParentItem links upward; an item without a parent is its own root.
				while(root.ParentItem != null)
					root = root.ParentItem;
				return root;
			}
		}
		private void parent_OperationStateChanged(object sender, OperationStateChangedEventArgs e)
		{
			// Re-raising here lets a parent's state change reach every descendant, each reporting
			// its own recomputed state.
			OnOperationStatedChanged();
		}

		private string parentIdPrefix = String.Empty;
		protected string ParentIdPrefix
		{
			get
			{
				// The prefix is cached, so after the parent is cleared the last computed value is
				// still returned; e.g. under a parent with Id "P" it is "P/".
				if(ParentItem != null)
					parentIdPrefix = ParentItem.Id + "/";
				return parentIdPrefix;
			}
		}

		public abstract ConfigItemType ItemType { get; }

		public virtual IConfigItemCollection SubItems
		{
			get { return subItems; }
		}

		public virtual void StartSubItemDiscovery() {}
		public virtual void StopSubItemDiscovery() {}

		protected void OnSubItemCollectionChanged(IEnumerable<ConfigItem> newItems, IEnumerable<ConfigItem> oldItems)
		{
			if(SubItemCollectionChanged != null)
				SubItemCollectionChanged(this, new SubItemCollectionChangedEventArgs()
				                               	{
				                               		NewItems = newItems,
				                               		OldItems = oldItems
				                               	});
		}
		public event SubItemCollectionChangedEventHandler SubItemCollectionChanged;

		private void subItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			List<ConfigItem> newItems = null;
			List<ConfigItem> oldItems = null;
			// Each added child is hooked up so changes deep in its subtree bubble up through this
			// item; a Reset, as raised by Clear, carries neither list, so the event goes out with
			// both null.
			if(e.NewItems != null)
			{
				newItems = new List<ConfigItem>();
				foreach(ConfigItem newItem in e.NewItems)
				{
					newItem.SubItemCollectionChanged += item_SubItemCollectionChanged;
					newItems.Add(newItem);
				}
			}
			if(e.OldItems != null)
			{
				oldItems = new List<ConfigItem>();
				foreach(ConfigItem oldItem in e.OldItems)
				{
					oldItem.SubItemCollectionChanged -= item_SubItemCollectionChanged;
					oldItems.Add(oldItem);
				}
			}
			OnSubItemCollectionChanged(newItems, oldItems);
		}

		private void item_SubItemCollectionChanged(object sender, SubItemCollectionChangedEventArgs e)
		{
			// Forwards a descendant's lists unchanged, with this item as the sender.
			OnSubItemCollectionChanged(e.NewItems, e.OldItems);
		}
	}
}
