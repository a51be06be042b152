/*
 * Creates presenters: the tree presenter receives the main presenter, and config presenters are
 * built from a config item and returned as plain IPresenter.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IPresenterFactory
    {
        IMainPresenter CreateMainPresenter();
        IDeviceTreePresenter CreateDeviceTreePresenter(IMainPresenter mainPresenter);
        IPresenter CreateConfigPresenter(IConfigItem configItem);
    }
}
