/*
 * Declares the port page presenter, whose only action launches the config tool.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
    public interface IPortConfigPresenter : IPresenter
    {
        void LaunchConfigToolPressed();
    }
}
