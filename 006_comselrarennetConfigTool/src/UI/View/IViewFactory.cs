/*
 * Creates one view per screen: the main view, the device tree view, and the config views for host,
 * network, volumes, single volume, system, Recs, device and port, each returned as its own
 * interface.
 */
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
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
