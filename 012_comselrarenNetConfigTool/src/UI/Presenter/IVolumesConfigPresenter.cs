/*
 * Declares the lock and unlock handlers of the volumes overview page.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IVolumesConfigPresenter : IPresenter
	{
        void LockClicked();
        void UnlockClicked();
    }
}
