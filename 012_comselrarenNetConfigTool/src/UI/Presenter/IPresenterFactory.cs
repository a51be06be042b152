/*
 * Creates presenters. The device tree presenter receives the main presenter, and a config
 * presenter is built for a given config item.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
    public interface IPresenterFactory
    {
        IMainPresenter CreateMainPresenter();
        IDeviceTreePresenter CreateDeviceTreePresenter(IMainPresenter mainPresenter);
        IPresenter CreateConfigPresenter(IConfigItem configItem);
    }
}
