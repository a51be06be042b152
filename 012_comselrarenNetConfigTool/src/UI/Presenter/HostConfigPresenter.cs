/*
 * Presenter for a host page: its title joins a label, a colon and the item name by concatenation
 * rather than a format string, and it reports no pending changes, so leaving the page never
 * prompts.
 */
using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class HostConfigPresenter : ConfigPresenter, IHostConfigPresenter
	{
		private readonly HostConfigItem hostConfigItem;
		private IHostConfigView view;

		public HostConfigPresenter(IPresenterFactory presenterfactory, IHostConfigView view, HostConfigItem hostConfigItem)
			: base (presenterfactory, view, hostConfigItem)
		{
			this.view = view;
			this.hostConfigItem = hostConfigItem;
		}

		/// <summary>
		/// Clears the typed view before the base reference.
		/// </summary>
		public override void ViewDisposed()
		{
			view = null;
			base.ViewDisposed();
		}

		public override string Title { get { return L.SOf("Host") + ": " + ConfigItem.Name; } }

		public override bool ChangesPending { get { return false; } }
	}
}
