/*
 * Declares the Recs page actions: launching the config tool and unlocking.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IRecsConfigPresenter : IPresenter
	{
        void LaunchConfigToolPressed();
        void UnlockClicked();
    }
}
