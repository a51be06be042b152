/*
 * Views shown without blocking, whose ShowView returns nothing, unlike the modal variant.
 */
namespace com.selraren.CallIndicator.UI.View
{
    public interface INonModalView : IViewBase
    {
        void ShowView();
    }
}
