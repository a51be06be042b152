/*
 * Builds each presenter together with its view. The view comes from the injected view factory, the
 * presenter receives this factory and the view, and the view's Presenter property is then pointed
 * back at the presenter. The presenter must exist before that assignment, because until then the
 * view has no presenter to hold. CreateConfigPresenter chooses the builder from the item's
 * ItemType, and the device tree presenter gets a fresh DeviceTreeModel each time it is created.
 */
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class PresenterFactory : IPresenterFactory
	{
		private readonly IViewFactory viewFactory;
		
		/// <summary>
		/// Holds the last presenter built by CreateMainPresenter.
		/// </summary>
		private IMainPresenter mainPresenter;

		public PresenterFactory(IViewFactory viewFactory)
		{
			this.viewFactory = viewFactory;
		}

		public IMainPresenter CreateMainPresenter()
		{
			IMainView mainView = viewFactory.CreateMainView();
			// The main presenter's constructor itself calls CreateDeviceTreePresenter, so the tree
			// presenter and its view exist before the main view is linked on the next line.
			mainPresenter = new MainPresenter(this, mainView);				
			mainView.Presenter = mainPresenter;
			return mainPresenter;
		}
		
		public IDeviceTreePresenter CreateDeviceTreePresenter(IMainPresenter mainPresenter)
		{
			IDeviceTreeView deviceTreeView = viewFactory.CreateDeviceTreeView();
			// Passing mainPresenter in lets tree selections and removals reach the main presenter.
			IDeviceTreePresenter deviceTreePresenter = new DeviceTreePresenter(this, deviceTreeView, new DeviceTreeModel(), mainPresenter);	
			deviceTreeView.Presenter = deviceTreePresenter;
			return deviceTreePresenter;
		}
		
		public IPresenter CreateConfigPresenter(IConfigItem configItem)
		{	
			IPresenter presenter = null;

			// Item types with no case here, such as Root, yield null, which MainPresenter treats
			// as no page. Each as cast yields null if the item's class does not match its
			// ItemType, and that null is passed on to the presenter's constructor.
			switch (configItem.ItemType) 
			{
				case ConfigItemType.Host:
					presenter = CreateHostConfigPresenter(configItem as HostConfigItem);
					break;
					
				case ConfigItemType.NetworkSettings:
					presenter = CreateNetworkConfigPresenter(configItem as NetworkConfigItem);
					break;

				case ConfigItemType.Volumes:
					presenter = CreateVolumesConfigPresenter(configItem as VolumesConfigItem);
					break;
                    
				case ConfigItemType.Volume:
					presenter = CreateVolumeConfigPresenter(configItem as VolumeConfigItem);
					break;

				case ConfigItemType.System:
					presenter = CreateSystemConfigPresenter(configItem as SystemConfigItem);
					break;

				case ConfigItemType.RecordingService:
					presenter = CreateRecsConfigPresenter(configItem as RecsConfigItem);
					break;
					
				// Device and Volumes items are unselectable in the tree, so through the device
				// tree their pages are requested only when the item has no sub-items.
				case ConfigItemType.Device:
					presenter = CreateDeviceConfigPresenter(configItem as DeviceConfigItem);
					break;
					
				case ConfigItemType.Port:
					presenter = CreatePortConfigPresenter(configItem as PortConfigItem);
					break;
			}

			return presenter;
		}		
		
		private IHostConfigPresenter CreateHostConfigPresenter(HostConfigItem configItem)
		{	
			// Each builder below follows the same three steps: create the view, construct the
			// presenter with it, then set the view's back-reference.
			IHostConfigView hostView = viewFactory.CreateHostConfigView();
			IHostConfigPresenter hostPresenter = new HostConfigPresenter(this, hostView, configItem);	
			hostView.Presenter = hostPresenter;
			return hostPresenter;
		}	
		
		private INetworkConfigPresenter CreateNetworkConfigPresenter(NetworkConfigItem configItem)
		{	
			INetworkConfigView networkView = viewFactory.CreateNetworkConfigView();
			INetworkConfigPresenter networkPresenter = new NetworkConfigPresenter(this, networkView, configItem);	
			networkView.Presenter = networkPresenter;
			return networkPresenter;
		}	
		
		private IVolumesConfigPresenter CreateVolumesConfigPresenter(VolumesConfigItem configItem)
		{	
			IVolumesConfigView volumesView = viewFactory.CreateVolumesConfigView();
			IVolumesConfigPresenter volumesPresenter = new VolumesConfigPresenter(this, volumesView, configItem);	
			volumesView.Presenter = volumesPresenter;
			return volumesPresenter;
		}
		
		private IVolumeConfigPresenter CreateVolumeConfigPresenter(VolumeConfigItem configItem)
		{	
			IVolumeConfigView volumeView = viewFactory.CreateVolumeConfigView();
			IVolumeConfigPresenter volumePresenter = new VolumeConfigPresenter(this, volumeView, configItem);	
			volumeView.Presenter = volumePresenter;
			return volumePresenter;
		}
		
		private ISystemConfigPresenter CreateSystemConfigPresenter(SystemConfigItem configItem)
		{	
			ISystemConfigView systemView = viewFactory.CreateSystemConfigView();
			ISystemConfigPresenter systemPresenter = new SystemConfigPresenter(this, systemView, configItem);	
			systemView.Presenter = systemPresenter;
			return systemPresenter;
		}
		
		private IRecsConfigPresenter CreateRecsConfigPresenter(RecsConfigItem configItem)
		{	
			IRecsConfigView recsView = viewFactory.CreateRecsConfigView();
			IRecsConfigPresenter recsPresenter = new RecsConfigPresenter(this, recsView, configItem);	
			recsView.Presenter = recsPresenter;
			return recsPresenter;
		}		
         
		private IDeviceConfigPresenter CreateDeviceConfigPresenter(DeviceConfigItem configItem)
		{	
			IDeviceConfigView deviceView = viewFactory.CreateDeviceConfigView();
			IDeviceConfigPresenter devicePresenter = new DeviceConfigPresenter(this, deviceView, configItem);	
			deviceView.Presenter = devicePresenter;
			return devicePresenter;
		}
         
		private IPortConfigPresenter CreatePortConfigPresenter(PortConfigItem configItem)
		{	
			IPortConfigView portView = viewFactory.CreatePortConfigView();
			IPortConfigPresenter portPresenter = new PortConfigPresenter(this, portView, configItem);	
			portView.Presenter = portPresenter;
			return portPresenter;
		}
	}
}
