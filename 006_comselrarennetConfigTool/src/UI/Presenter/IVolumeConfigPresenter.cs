/*
 * The single-volume presenter handles init, check, mount, unmount, refresh, lock and unlock
 * clicks.
 */
namespace com.selraren.netConfigTool.UI.Presenter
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
