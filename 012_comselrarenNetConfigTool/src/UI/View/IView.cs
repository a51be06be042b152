/*
 * Links a view to its presenter type; T must be an IPresenter.
 */
using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View
{
    public interface IView<T> : IViewBase where T : IPresenter
    {
        T Presenter { get; set; }
    }
}
