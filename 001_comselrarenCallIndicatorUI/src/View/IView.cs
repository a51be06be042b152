/*
 * Links a view to its presenter type, which must implement IPresenter.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public interface IView<T> : IViewBase where T : IPresenter
    {
        T Presenter { get; set; }
    }
}
