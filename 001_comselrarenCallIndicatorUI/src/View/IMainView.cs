/*
 * Main window contract, which adds only a width setter to the presenter link.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public interface IMainView : IView<IMainPresenter>
    {
        void SetWidth(int width);
    }
}
