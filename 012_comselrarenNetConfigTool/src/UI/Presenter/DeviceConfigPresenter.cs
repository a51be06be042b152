/*
 * Presenter for a device page that adds only its own title and a typed view reference; it reports
 * no pending changes, so switching away never prompts.
 */
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class DeviceConfigPresenter : ConfigPresenter, IDeviceConfigPresenter
	{
		private IDeviceConfigView view;

		public DeviceConfigPresenter(IPresenterFactory presenterfactory, IDeviceConfigView view, DeviceConfigItem deviceConfigItem)
			: base (presenterfactory, view, deviceConfigItem)
		{
			this.view = view;
		}

		/// <summary>
		/// Clears the typed reference and then the base one.
		/// </summary>
		public override void ViewDisposed()
		{
			view = null;
			base.ViewDisposed();
		}

		public override string Title { get { return string.Format(L.SOf("Device {0} Settings"), ConfigItem.Name); } }

		public override bool ChangesPending { get { return false; } }
	}
}
