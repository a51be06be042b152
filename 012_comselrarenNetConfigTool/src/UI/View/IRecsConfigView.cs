/*
 * Adds only an UnlockVisible flag to the common config view.
 */
namespace com.selraren.NetConfigTool.UI.View
{
    public interface IRecsConfigView : IView<UI.Presenter.IRecsConfigPresenter>, IViewBase, IConfigView
    {
        bool UnlockVisible { get; set; }
    }
}
