/*
 * Presenter for a port page. It titles the page with the device serial and port name, never
 * reports pending changes, and launches or brings up the configuration tool on request.
 */
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.View;

namespace com.selraren.netConfigTool.UI.Presenter
{
    public class PortConfigPresenter : ConfigPresenter, IPortConfigPresenter
    {
        #region Private Data Members

        IPortConfigView view;
        PortConfigItem portConfigItem;
        #endregion

        #region Constructor
        public PortConfigPresenter(IPresenterFactory presenterfactory, IPortConfigView view, PortConfigItem portConfigItem)
            : base(presenterfactory, view, portConfigItem)
        {
            this.view = view;
            this.portConfigItem = portConfigItem;
        }

        #endregion

        #region IPresenter Members

        public override void ViewDisposed()
        {
            view = null;
            base.ViewDisposed();
        }

        #endregion

        #region Properties

        public override string Title
        {
            get
            {
                // Example: serial "ABC" and port "1" give "Port ABC-1 Settings", with the format
                // localized.
                return string.Format(L.sOf("Port {0} Settings"), portConfigItem.Serial + "-" + portConfigItem.Name);
            }
        }

        public override bool ChangesPending
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Public methods

        public void LaunchConfigToolPressed()
        {
            // Uses the ConfigToolService that HostConfigItem passed in from the port's recording
            // service item.
            portConfigItem.ConfigTool.StartOrActivate();
        }

        #endregion
    }
}
