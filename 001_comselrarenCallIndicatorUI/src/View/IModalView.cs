/*
 * Views shown as blocking dialogs, whose ShowView returns the MessageBoxAnswer they closed with.
 */
namespace com.selraren.CallIndicator.UI.View
{
    public interface IModalView : IViewBase
    {
        MessageBoxAnswer ShowView();
    }
}
