/*
 * The network config presenter reacts to lock, unlock, apply and restore clicks.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface INetworkConfigPresenter : IPresenter
    {
        void LockClicked();
        void UnlockClicked();
        void ApplyClicked();
        void RestoreClicked();
    }
}
