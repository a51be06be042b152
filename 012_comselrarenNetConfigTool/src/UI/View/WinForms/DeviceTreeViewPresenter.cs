/*
 * An empty view class whose base is parameterised by the device-tree presenter interface.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
	public class DeviceTreeViewPresenter : View<IDeviceTreePresenter>
	{
        public DeviceTreeViewPresenter()
		{
		}
	}
}
