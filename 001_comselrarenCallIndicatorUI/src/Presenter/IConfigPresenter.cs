using com.selraren.CallIndicator.UI.Model;
using System;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /// <summary>
    /// Presenter for the configuration dialog. It edits Model, which can be a copy so that Cancel
    /// can drop the changes.
    /// </summary>
    public interface IConfigPresenter : IPresenter, IDisposable, IModalPresenter
    {
        /**
         * called if the add-group-button is clicked
         */
        void AddClicked();

        /**
         * called if the edit-group-button is clicked
         */
        void EditClicked();

        /**
         * called if the remove-group-button is clicked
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
         * called if the ok-button is clicked
         */
        void OkClicked();

        /**
         * called if the canel-button is clicked
         */
        void CancelClicked();

        /*
         * called if the selected group changed
         */
        void SelectedGroupChanged();

        /**
         * called if a radio button of display modes clicked
         */
        void DisplayModeChanged();

        /**
         * called if number of leds changed
         */
        void NumLedsChanged();

        /**
         * the configuration model instance edited by this presenter
         */
        IConfigModel Model
        {
            get;
        }
    }
}
