/*
 * The system config presenter handles clicks for lock and unlock, password change, firmware image
 * open and update, support image open and upload, reboot, shutdown, factory defaults and time
 * sync.
 */
namespace com.selraren.netConfigTool.UI.Presenter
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
