/*
 * The Recs config presenter exposes a single config-tool launch handler, matching the port
 * presenter.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IRecsConfigPresenter : IPresenter
    {
        void LaunchConfigToolPressed();
    }
}
