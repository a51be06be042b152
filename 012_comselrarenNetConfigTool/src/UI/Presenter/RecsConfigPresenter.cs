/*
 * Presenter for a recording-service page. It titles the page after the parent host and shows an
 * unlock button only while the item's OperationState is Locked. It runs a login dialog on unlock
 * and calls StartOrActivate on the item's ConfigTool.
 */
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public class RecsConfigPresenter : ConfigPresenter, IRecsConfigPresenter
	{
		private IRecsConfigView view;
		private readonly RecsConfigItem recsConfigItem;

		public RecsConfigPresenter(IPresenterFactory presenterfactory, IRecsConfigView view, RecsConfigItem recsConfigItem)
			: base (presenterfactory, view, recsConfigItem)
		{
			this.view = view;
			this.recsConfigItem = recsConfigItem;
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
				// Falls back from HostNameOrSerial to HostAddress when the former is null or
				// empty, and to an empty name when the parent is not a HostConfigItem.
				string hostName = "";
				HostConfigItem parentHostConfigItem = recsConfigItem.ParentItem as HostConfigItem; 
					
				if (parentHostConfigItem != null) 
				{ 
					hostName = !string.IsNullOrEmpty(parentHostConfigItem.HostNameOrSerial) ? parentHostConfigItem.HostNameOrSerial : parentHostConfigItem.HostAddress; 
				}
				
				return string.Format(L.SOf("{0} Recording Service Settings"), hostName);
			} 
		}

		public override bool ChangesPending { get { return false; } }
		
		public override void LoadModel()
		{
			// Runs through Init when the page is first created, so the button reflects the state
			// at that moment.
			ShowOrHideUnlockButton();
			base.LoadModel();
		}

		private void ShowOrHideUnlockButton()
		{
			view.UnlockVisible = recsConfigItem.OperationState == ConfigItemOperationState.Locked;
		}

		public void UnlockClicked()
		{
			// The worker is disposed when ShowLoginDialog returns, and the button is then
			// re-evaluated from the item's current OperationState.
			using (RecsConfigItemLoginDialogWorker worker = new RecsConfigItemLoginDialogWorker(recsConfigItem))
			{
				view.ShowLoginDialog<RecsConfigItem>(recsConfigItem.HostName, recsConfigItem.Port, worker);
			}
			ShowOrHideUnlockButton();
		}

		public void LaunchConfigToolPressed()
		{
			recsConfigItem.ConfigTool.StartOrActivate(recsConfigItem.Credential);
		}
	}
}
