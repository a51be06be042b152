using System;
using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /// <summary>
    /// Base of all presenters; the factory calls init once after creation.
    /// </summary>
    public interface IPresenter : IDisposable
    {
        /**
         * called if the localization of all widgets are updated
         */
        void LocalizationChanged();

        /**
         * called by IPresenterFactory to init the presenter
         */
        void init();

        IViewBase ViewBase { get; }
    }
}
