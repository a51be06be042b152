/*
 * Modal dialog for one port, with a name, local and remote party filter strings and an OK enable
 * flag.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public interface IPortConfigView : IView<IPortConfigPresenter>, IModalView
    {
        string Name { get; set; }

        string LocalPartyFilter { get; set; }

        string RemotePartyFilter { get; set; }

        bool OkEnabled { get; set; }
    }
}
