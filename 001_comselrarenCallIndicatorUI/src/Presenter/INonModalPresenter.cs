/*
 * Contract for a presenter shown without blocking; Show returns nothing.
 */
namespace com.selraren.CallIndicator.UI.Presenter
{
    public interface INonModalPresenter
    {
        void Show();
    }
}
