/*
 * Creates the WinForms views that presenters obtain through the factory interface. CreateMainView
 * must be called first: it builds the MainForm that MainView, Run, CreateDeviceTreeView and every
 * config-view creator rely on. Each config view is created hidden, added to the main view's config
 * panel and docked to fill it, so all of them share that one area. Run then starts the message
 * loop on the form.
 */
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
	public class ViewFactory : IViewFactory
	{
        /// <summary>
        /// Set by CreateMainView and null until then.
        /// </summary>
        MainForm mainForm;

		public ViewFactory()
		{
		}

        public MainView MainView
        {
            get
            {
                // Before CreateMainView this property yields null rather than throwing.
                if (mainForm != null)
                {
                    return mainForm.MainView;
                }

                return null;
            }
        }

        public void Run()
        {
            // Blocks until the form closes, so any setup must come before it.
            System.Windows.Forms.Application.Run(mainForm);
        }

        public IMainView CreateMainView()
        {
            // Calling this again replaces the form, and later creators attach to the new one.
            mainForm = new MainForm();

            return this.MainView;
        }

        public IDeviceTreeView CreateDeviceTreeView()
        {
            // Needs CreateMainView to have run, since MainView is null before that.
            return MainView.DeviceTree;
        }


        void ActivateConfigView(Control view)
        {
            // Hidden before being added, so a newly created view does not show over whichever view
            // is visible.
            view.Visible = false;

            MainView.ConfigControlPanel.Controls.Add(view);
            // Fill docking makes every added view cover the same whole panel area.
            view.Dock = DockStyle.Fill;
        }

        public IHostConfigView CreateHostConfigView()
        {
            var hostConfigView = new HostConfigView();

            ActivateConfigView(hostConfigView);

            return hostConfigView;
        }

        public INetworkConfigView CreateNetworkConfigView()
        {
            var networkConfigView = new NetworkConfigView();

            ActivateConfigView(networkConfigView);

            return networkConfigView;
        }

        public IVolumesConfigView CreateVolumesConfigView()
        {
            VolumesConfigView VolumesConfigView = new VolumesConfigView();

            ActivateConfigView(VolumesConfigView);

            return VolumesConfigView;
        }

        public IVolumeConfigView CreateVolumeConfigView()
        {
            VolumeConfigView VolumeConfigView = new VolumeConfigView();

            ActivateConfigView(VolumeConfigView);

            return VolumeConfigView;
        }

        public ISystemConfigView CreateSystemConfigView()
        {
            SystemConfigView systemConfigView = new SystemConfigView();

            ActivateConfigView(systemConfigView);

            return systemConfigView;
        }

        public IRecsConfigView CreateRecsConfigView()
        {
            RecsConfigView recsConfigView = new RecsConfigView();

            ActivateConfigView(recsConfigView);

            return recsConfigView;
        }

        public IDeviceConfigView CreateDeviceConfigView()
        {
            DeviceConfigView deviceConfigView = new DeviceConfigView();

            ActivateConfigView(deviceConfigView);

            return deviceConfigView;
        }

        public IPortConfigView CreatePortConfigView()
        {
            PortConfigView portConfigView = new PortConfigView();

            ActivateConfigView(portConfigView);

            return portConfigView;
        }
    }
}
