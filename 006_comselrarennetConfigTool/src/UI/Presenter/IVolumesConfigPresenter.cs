/*
 * Presenter for the volume list, handling only lock and unlock clicks.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IVolumesConfigPresenter : IPresenter
    {
        void LockClicked();
        void UnlockClicked();
    }
}
