/*
 * Presenter for a port page. Its title joins the item's Serial and Name with a dash (Serial "A1"
 * and Name "3" give "A1-3" in the title text), and it reports no pending changes. Its one action
 * calls StartOrActivate on the port's ConfigTool with the item's credential.
 */
using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class PortConfigPresenter : ConfigPresenter, IPortConfigPresenter
	{
		private IPortConfigView view;
		private readonly PortConfigItem portConfigItem;

		public PortConfigPresenter(IPresenterFactory presenterfactory, IPortConfigView view, PortConfigItem portConfigItem)
			: base (presenterfactory, view, portConfigItem)
		{
			this.view = view;
			this.portConfigItem = portConfigItem;
		}

		public override void ViewDisposed()
		{
			view = null;
			base.ViewDisposed();
		}

		public override string Title { get { return string.Format(L.SOf("Port {0} Settings"), portConfigItem.Serial + "-" + portConfigItem.Name); } }

		public override bool ChangesPending { get { return false; } }

		public void LaunchConfigToolPressed()
		{
			portConfigItem.ConfigTool.StartOrActivate(portConfigItem.Credential);
		}
	}
}
