/*
 * Non-modal state window that tracks groups by integer handle. AddGroup returns the handle that
 * UpdateGroup and RemoveGroup take.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public interface IStateView : IView<IStatePresenter>, INonModalView
    {
        int AddGroup(GroupInfo groupInfo);

        void UpdateGroup(int handle, GroupInfo groupInfo);

        void RemoveGroup(int handle);
    }
}
