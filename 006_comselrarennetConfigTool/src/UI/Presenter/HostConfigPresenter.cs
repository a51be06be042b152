/*
 * Presenter for a host page. It keeps the host item and a typed view, titles the page with the
 * host's name list and never reports pending changes.
 */
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class HostConfigPresenter : ConfigPresenter, IHostConfigPresenter
    {

        HostConfigItem hostConfigItem;
        IHostConfigView view;

        public HostConfigPresenter(IPresenterFactory presenterfactory, IHostConfigView view,
            HostConfigItem hostConfigItem)
            : base(presenterfactory, view, hostConfigItem)
        {
            this.view = view;
            this.hostConfigItem = hostConfigItem;
        }

        public override void ViewDisposed()
        {
            view = null;
            base.ViewDisposed();
        }

        public override string Title
        {
            get
            {
                // Only the "Host" label is localized; the separator is fixed. Example: a host
                // named "srv1, A" gives "Host: srv1, A".
                return L.sOf("Host") + ": " + this.ConfigItem.Name;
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
