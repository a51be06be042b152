/*
 * Creates one view for each page kind: main window, device tree, host, network, volumes, single
 * volume, system, Recs, device and port pages, each typed as its interface.
 */
namespace com.selraren.NetConfigTool.UI.View
{
	public interface IViewFactory
	{
		IMainView CreateMainView();
        IDeviceTreeView CreateDeviceTreeView();
		IHostConfigView CreateHostConfigView();
        INetworkConfigView CreateNetworkConfigView();
        IVolumesConfigView CreateVolumesConfigView();
        IVolumeConfigView CreateVolumeConfigView();
        ISystemConfigView CreateSystemConfigView();
        IRecsConfigView CreateRecsConfigView();
        IDeviceConfigView CreateDeviceConfigView();
        IPortConfigView CreatePortConfigView();
    }
}
