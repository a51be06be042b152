/*
 * Connects the device tree view to its model and to the main presenter. Model events redraw either
 * the whole tree or one item, and removals are passed on so the main presenter can drop its cached
 * pages. Selections from the view go through a rule that replaces an unselectable item (Device or
 * Volumes) that has children with its first child by name. Selectable items, and unselectable ones
 * with no children, reach the main presenter. Adding and removing items is handed to the model.
 */
using System;
using System.Collections.Generic;

using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.UI.View;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class DeviceTreePresenter : Presenter, IDeviceTreePresenter
	{
		private readonly IDeviceTreeModel model;
		private IDeviceTreeView view;
		private readonly IMainPresenter mainPresenter;

		public DeviceTreePresenter(IPresenterFactory factory, IDeviceTreeView view, IDeviceTreeModel model, IMainPresenter mainPresenter)
			: base(factory)
		{
			this.model = model;
			this.view = view;
			this.mainPresenter = mainPresenter;

			this.model.ChangesPendingChanged += new DeviceTreeChangesPendingChanged(model_ChangesPendingChanged);
			this.model.OperationStateChanged += new DeviceTreeOperationStateChanged(model_OperationStateChanged);
			this.model.SubItemCollectionChanged += new DeviceTreeSubItemCollectionChanged(model_SubItemCollectionChanged);
		}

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

		private void model_SubItemCollectionChanged(IEnumerable<IConfigItem> oldItems, IEnumerable<IConfigItem> newItems)
		{
			if (view != null)
			{
				view.UpdateTree(model.RootItem);
			}

			// Order matters: redraw first, then report each removed item, then re-apply the
			// selection rule to whatever the view now has selected.
			if (oldItems != null) 
			{
				foreach (IConfigItem item in oldItems)
				{
					mainPresenter.ItemRemoved(item);
				}
			}

			if (view != null) 
			{
				AutoSelectFirstSubItemIfItemIsNotSelectable(view.SelectedTreeItem); 
			}
		}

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

		public void Shown() 
		{ 
			model.Populate(); 
		}

		public void NewItemSelected(IConfigItem item) 
		{
			// When the rule picks a child instead, the main presenter is not told about this item
			// here.
			if (!AutoSelectFirstSubItemIfItemIsNotSelectable(item)) 
			{
				mainPresenter.NewItemSelected(item);
			}
		}

		public bool ItemDeselected(IConfigItem item)
		{
			return mainPresenter.ItemDeselected(item);
		}

		private bool IsItemSelectable(IConfigItem item) 
		{
			bool isSelectable = true;

			switch (item.ItemType) 
			{
				case (ConfigItemType.Volumes):
				case (ConfigItemType.Device):
					isSelectable = false;
					break;
			}

			return isSelectable;
		}

		private bool AutoSelectFirstSubItemIfItemIsNotSelectable(IConfigItem item) 
		{
			if (view != null) 
			{
				// Example: a Device item with children named "b" and "a" is sorted to ["a", "b"],
				// and "a" becomes the selected tree item.
				if (item != null && !IsItemSelectable(item) && item.SubItems.Count > 0)
				{
					IConfigItem [] displayedConfigitems = item.SubItems.ToArray();
					Array.Sort(displayedConfigitems, delegate(IConfigItem i1, IConfigItem i2) {return i1.Name.CompareTo(i2.Name);});
					view.SelectedTreeItem = displayedConfigitems[0];
					return true; 
				}

				return false; 
			}

			return false;
		}

		public void AddingHostItem(string hostAddress)
		{
			model.AddHostItem(hostAddress);            
		}

		public void RemovingItem(IConfigItem item)
		{
			model.RemoveItem(item);
		}

		public bool IsItemRemovable(IConfigItem item)
		{
			return mainPresenter.IsItemRemovable(item);
		}
	}
}
