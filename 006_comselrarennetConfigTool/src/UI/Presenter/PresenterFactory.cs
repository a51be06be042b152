/*
 * Builds presenters and wires each one to a view obtained from the injected IViewFactory. Every
 * creation follows one pattern: ask the view factory for a view, construct the presenter with this
 * factory, that view and any model or item it needs, then set view.Presenter so the view and
 * presenter refer to each other. Config presenters are chosen by the item's ItemType.
 */
using L=com.brivavik.Language.Language;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class PresenterFactory : IPresenterFactory
    {
        /// <summary>
        /// Source of every view this factory pairs with a presenter.
        /// </summary>
        private IViewFactory viewFactory;
        /// <summary>
        /// Set by CreateMainPresenter; the device tree presenter receives its main presenter as a
        /// parameter, not from this field.
        /// </summary>
        private IMainPresenter mainPresenter;

        public PresenterFactory(IViewFactory viewFactory)
        {
            this.viewFactory = viewFactory;
        }

        #region IPresenterFactory Members


        public IMainPresenter CreateMainPresenter()
        {
            IMainView view = viewFactory.CreateMainView();

            // view.Presenter is assigned only after the presenter's constructor has returned.
            this.mainPresenter = new MainPresenter(this, view);
            view.Presenter = mainPresenter;

            return mainPresenter;
        }

        public IDeviceTreePresenter CreateDeviceTreePresenter(IMainPresenter mainPresenter)
        {
            IDeviceTreeView view = viewFactory.CreateDeviceTreeView();

            // Each call creates a new DeviceTreeModel for the tree presenter it returns.
            IDeviceTreePresenter presenter = new DeviceTreePresenter(this, view, new UI.Model.DeviceTreeModel(), mainPresenter);
            view.Presenter = presenter;

            return presenter;
        }

        /// <summary>
        /// Picks the presenter for a tree item by its ItemType. A type not listed here yields null,
        /// and because every case casts with as, an item whose class does not match its ItemType
        /// reaches the creator as null.
        /// </summary>
        public IPresenter CreateConfigPresenter(IConfigItem configItem)
        {
            IPresenter result = null;

            switch (configItem.ItemType)
            {
                case ConfigItemType.Host:
                    {
                        result = CreateHostConfigPresenter(configItem as HostConfigItem);
                        break;
                    }
                case ConfigItemType.NetworkSettings:
                    {
                        result = CreateNetworkConfigPresenter(configItem as NetworkConfigItem);
                        break;
                    }
                case ConfigItemType.Volumes:
                    {
                        result = CreateVolumesConfigPresenter(configItem as VolumesConfigItem);
                        break;
                    }
                case ConfigItemType.Volume:
                    {
                        result = CreateVolumeConfigPresenter(configItem as VolumeConfigItem);
                        break;
                    }
                case ConfigItemType.System:
                    {
                        result = CreateSystemConfigPresenter(configItem as SystemConfigItem);
                        break;
                    }
                case ConfigItemType.RecordingService:
                    {
                        result = CreateRecsConfigPresenter(configItem as RecsConfigItem);
                        break;
                    }
                case ConfigItemType.Device:
                    {
                        result = CreateDeviceConfigPresenter(configItem as DeviceConfigItem);
                        break;
                    }
                case ConfigItemType.Port:
                    {
                        result = CreatePortConfigPresenter(configItem as PortConfigItem);
                        break;
                    }
            }

            return result;
        }

        #endregion


  

        /// <summary>
        /// Every config creator below repeats this: a new view from the view factory, a new
        /// presenter bound to the given item, then the view's back-reference to that presenter.
        /// </summary>
        private IHostConfigPresenter CreateHostConfigPresenter(HostConfigItem configItem)
        {
            IHostConfigView view = viewFactory.CreateHostConfigView();

            IHostConfigPresenter presenter = new HostConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private INetworkConfigPresenter CreateNetworkConfigPresenter(NetworkConfigItem configItem)
        {
            INetworkConfigView view = viewFactory.CreateNetworkConfigView();

            INetworkConfigPresenter presenter = new NetworkConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private IVolumesConfigPresenter CreateVolumesConfigPresenter(VolumesConfigItem configItem)
        {
            IVolumesConfigView view = viewFactory.CreateVolumesConfigView();

            IVolumesConfigPresenter presenter = new VolumesConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private IVolumeConfigPresenter CreateVolumeConfigPresenter(VolumeConfigItem configItem)
        {
            IVolumeConfigView view = viewFactory.CreateVolumeConfigView();

            IVolumeConfigPresenter presenter = new VolumeConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private ISystemConfigPresenter CreateSystemConfigPresenter(SystemConfigItem configItem)
        {
            ISystemConfigView view = viewFactory.CreateSystemConfigView();

            ISystemConfigPresenter presenter = new SystemConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private IRecsConfigPresenter CreateRecsConfigPresenter(RecsConfigItem configItem)
        {
            IRecsConfigView view = viewFactory.CreateRecsConfigView();

            // The item is stored by RecsConfigPresenter for its title and for launching the item's
            // config tool.
            IRecsConfigPresenter presenter = new RecsConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private IDeviceConfigPresenter CreateDeviceConfigPresenter(DeviceConfigItem configItem)
        {
            IDeviceConfigView view = viewFactory.CreateDeviceConfigView();

            IDeviceConfigPresenter presenter = new DeviceConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }

        private IPortConfigPresenter CreatePortConfigPresenter(PortConfigItem configItem)
        {
            IPortConfigView view = viewFactory.CreatePortConfigView();

            IPortConfigPresenter presenter = new PortConfigPresenter(this, view, configItem);
            view.Presenter = presenter;

            return presenter;
        }
    }
}
