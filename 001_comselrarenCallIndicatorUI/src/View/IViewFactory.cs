/*
 * Creates each view. Every view except the main one takes the parent view it opens from.
 */
namespace com.selraren.CallIndicator.UI.View
{
    public interface IViewFactory
    {
        IMainView CreateMainView();

        IStateView CreateStateView(IViewBase parentView);

        IConfigView CreateConfigView(IViewBase parentView);

        IGroupConfigView CreateGroupConfigView(IViewBase parentView);

        IPortConfigView CreatePortConfigView(IViewBase parentView);
    }
}
