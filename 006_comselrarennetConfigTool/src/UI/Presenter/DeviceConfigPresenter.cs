/*
 * Presenter for a device page. It keeps its own typed view, titles the page with the device name
 * and never reports pending changes, so MainPresenter never asks before leaving it.
 */
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class DeviceConfigPresenter : ConfigPresenter, IDeviceConfigPresenter
    {

        IDeviceConfigView view;
       
        public DeviceConfigPresenter(IPresenterFactory presenterfactory, IDeviceConfigView view, 
            DeviceConfigItem deviceConfigItem)
            : base(presenterfactory, view, deviceConfigItem)
        {
            this.view = view;
        }

        public override void ViewDisposed()
        {
            // Clears the typed reference, then lets the base clear ConfigView, so no reference to
            // the disposed view remains.
            view = null;
            base.ViewDisposed();
        }


        public override string Title
        {
            get
            {
                return string.Format(L.sOf("Device {0} Settings"), this.ConfigItem.Name);
            }
        }

        public override bool ChangesPending
        {
            get
            {
                return false;
            }
        }
    }
}
