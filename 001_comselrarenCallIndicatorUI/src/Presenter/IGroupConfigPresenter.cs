using System;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /// <summary>
    /// Presenter for the dialog that edits one group and its port tree.
    /// </summary>
    public interface IGroupConfigPresenter : IPresenter, IDisposable, IModalPresenter
    {
        /**
         * called if the add-button is clicked
         */
        void AddClicked();

        /**
         * called if the remove-button is clicked
         */
        void RemoveClicked();

        /**
         * called if the up-button is clicked
         */
        void UpClicked();

        /**
         * called if the down-button is clicked
         */
        void DownClicked();

        /**
         * called if the edit-button is clicked
         */
        void EditClicked();

        /**
         * called if the ok-button is clicked
         */
        void OkClicked();

        /**
         * called if the cancel-button is clicked
         */
        void CancelClicked();

        /**
         * called if a new host-node will be added
         */
        string AddingHostNode();

        /**
         * called if a host-node will be removed
         */
        void RemovingHostNode(ISubTreeNode hostNode);

        /**
         * returns true if the given node is removable
         */
        bool IsNodeRemovable(ISubTreeNode node);

        /*
         * called if the selected item in the port-tree changed
         */
        void SelectedPortTreeNodeChanged();

        /**
         * will be called if the selection in the parameter list changed
         */
        void SelectedPortItemChanged();

        /**
         * this method will be called if the "show channel limit" checkbox changed
         */
        void ChannelLimitCheckChanged(bool enabled);

        /**
         * check if eveyrthing is ok and the ok-button can be enabled
         */
        void Validate();

        IGroupConfigModel Model { get; }

    }
}
