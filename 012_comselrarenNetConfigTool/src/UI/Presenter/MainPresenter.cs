/*
 * Coordinates the device tree with the configuration page shown beside it. Selecting an item
 * fetches its page presenter from a cache keyed by item Id; on a miss, the factory creates the
 * presenter and it is initialised once. It is then activated, and its title and item type are
 * copied to the main view. Leaving an item asks for confirmation when the current page reports
 * pending changes. Removing an item disposes its cached presenter and resets the main view to the
 * root title.
 */
using System.Collections.Generic;
using com.selraren.NetConfigTool.UI.View;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class MainPresenter : Presenter, IMainPresenter
	{
		private readonly IDeviceTreePresenter deviceTreePresenter;
		private ConfigPresenter currentConfigPresenter;
		private IMainView view;
		/// <summary>
		/// One presenter per item Id, kept until ItemRemoved disposes it.
		/// </summary>
		private readonly Dictionary<string, ConfigPresenter> configPresenters = new Dictionary<string, ConfigPresenter>();

		public MainPresenter(IPresenterFactory factory, IMainView view) : base(factory)
		{
			this.view = view;
			deviceTreePresenter = Factory.CreateDeviceTreePresenter(this);
			this.view.ConfigTitle = L.SOf("Call Recording Configuration Center");
			this.view.ConfigItemType = ConfigItemType.Root;
		}
										
		public override void ViewDisposed()
		{
			view = null;
		}	
		
		public bool ItemDeselected(IConfigItem item)
		{
			bool dontDeselect = false;
					
			if (view != null && currentConfigPresenter != null && currentConfigPresenter.ChangesPending)
			{
				MessageBoxAnswer result = view.ShowMessageBox(L.SOf("Question"), L.SOf("You have unsaved changes on the current configuration page. Do you still want to switch to another page?"), MessageBoxIconType.Question, MessageBoxAnswer.Yes | MessageBoxAnswer.No, MessageBoxAnswer.Yes);  
				
				if (result == MessageBoxAnswer.No)
				{
					dontDeselect = true;
				}   
			}
			
			// Returns true to allow the switch; only a No answer blocks it.
			return !dontDeselect;
		}
		
		public void NewItemSelected(IConfigItem item)
		{
			ConfigPresenter configPresenter = null;
			
			if (item != null)
			{
				if (!configPresenters.TryGetValue(item.Id, out configPresenter)) 
				{
					IPresenter presenter = Factory.CreateConfigPresenter(item);
					if (presenter != null) 
					{
						configPresenter = presenter as ConfigPresenter;
					}

					if (configPresenter != null)
					{	
						// Init runs before caching, so each page loads its model only on first
						// selection, not on later reselection.
						configPresenter.Init();
						configPresenters.Add(item.Id, configPresenter);
					}
				}
				
				if (configPresenter != null)
				{				
					configPresenter.Activate();
				
					if (view != null)
					{
						view.ConfigTitle = configPresenter.Title;
						view.ConfigItemType = configPresenter.ConfigItem.ItemType;
					}
				}
			}
			
			// Also set to null when no presenter exists, so ChangesPending is not consulted on the
			// next deselection.
			currentConfigPresenter = configPresenter;
		}
		
		public void ItemRemoved(IConfigItem item)
		{
			if (item != null)
			{ 
				ConfigPresenter configPresenter = null;
			
				if (configPresenters.TryGetValue(item.Id, out configPresenter))
				{
					configPresenters.Remove(item.Id);
					configPresenter.Dispose();
				
					if (view != null)
					{
						view.ConfigTitle = L.SOf("Call Recording Configuration Center");
						view.ConfigItemType = ConfigItemType.Root;
					}
				}
			}
		}
		
		public bool IsItemRemovable(IConfigItem item)
		{
			bool isRemovable = false;

			if (item != null) 
			{
				if (item.ItemType == ConfigItemType.Host) 
				{
					isRemovable = true;
				}
			}

			return isRemovable;
		}
	}
}
