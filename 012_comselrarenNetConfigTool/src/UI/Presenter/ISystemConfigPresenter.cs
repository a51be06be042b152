/*
 * Declares the system page's button handlers: lock and unlock, password change, choosing and
 * applying a firmware image, choosing and uploading a support image, reboot, shutdown, factory
 * defaults and time synchronization.
 */
using System.Windows.Forms;
using com.selraren.NetConfigTool.UI.Model;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface ISystemConfigPresenter : IPresenter
	{
        void LockClicked();
        void UnlockClicked();
        void ChangePasswordClicked();
        void OpenFirmwareImageClicked();
        void UpdateFirmwareClicked();
        void OpenSupportImageClicked();
        void UploadSupportImageClicked();
        void RebootClicked();
        void ShutdownClicked();
        void FactoryDefaultsClicked();
        void SynchronizeTimeClicked();
    }
}
