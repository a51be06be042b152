using System;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /// <summary>
    /// Presenter for the dialog that edits one port and its filters.
    /// </summary>
    public interface IPortConfigPresenter : IPresenter, IDisposable, IModalPresenter
    {
        /**
         * ok-button clicked
         */
        void OkClicked();

        /**
         * cancel-button clicked
         */
        void CancelClicked();

        /**
         * validates if everything is complete and enables/disables the ok button
         */
        void Validate();

        /**
         * model of the presenter
         */ 
        IPortConfigModel Model { get; }
    }
}
