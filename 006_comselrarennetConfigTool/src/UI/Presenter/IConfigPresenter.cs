/*
 * Presenter for one config item, exposing its title and pending-changes flag, with init, activate,
 * load and remove steps.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IConfigPresenter
    {
        string Title { get; }
        bool ChangesPending { get; }
        IConfigItem ConfigItem { get; }
        void Init();
        void Activate();
        void LoadModel();
        void Remove();
    }
}
