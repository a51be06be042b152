/*
 * Describes the modal dialog for editing one group. It holds a label, a channel limit with its own
 * upper bound, a tree of available ports and a list of selected ports. It also carries enable
 * flags for the add, remove, move, edit and OK buttons.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public interface IGroupConfigView : IView<IGroupConfigPresenter>, IModalView
    {
        string Label { get; set; }

        int ChannelLimit { get; set; }

        /// <summary>
        /// Upper bound for ChannelLimit, held as a separate settable value.
        /// </summary>
        int MaxChannelLimit { get; set; }

        bool ChannelLimitEnabled { get; set; }

        void UpdateAvailablePortsTree(IPortTreeRootNode tree);

        ISubTreeNode SelectedAvailablePortTreeItem { get; set; }

        void UpdateSelectedPortsList(ICollection<PortItem> portList);

        PortItem SelectedPortItem { get; set; }

        bool AddEnabled { get; set; }

        bool RemoveEnabled { get; set; }

        bool UpEnabled { get; set; }

        bool DownEnabled { get; set; }

        bool EditEnabled { get; set; }

        bool OkEnabled { get; set; }
    }
}
