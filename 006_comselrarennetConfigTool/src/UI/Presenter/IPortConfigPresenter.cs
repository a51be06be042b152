/*
 * The port config presenter adds one handler, for launching a config tool.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IPortConfigPresenter : IPresenter
    {
        void LaunchConfigToolPressed();
    }
}
