/*
 * Declares the button handlers of the network settings page: lock, unlock, apply and restore.
 */
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface INetworkConfigPresenter : IPresenter
	{
        void LockClicked();
        void UnlockClicked();
        void ApplyClicked();
        void RestoreClicked();
    }
}
