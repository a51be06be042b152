/*
 * Declares the single-volume page's actions: init, check, unmount, mount, refresh, lock and
 * unlock.
 */
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IVolumeConfigPresenter : IPresenter
	{
        void InitClicked();
        void CheckClicked();
        void UmountClicked();
        void MountClicked();
        void RefreshClicked();
        void LockClicked();
        void UnlockClicked();
    }
}
