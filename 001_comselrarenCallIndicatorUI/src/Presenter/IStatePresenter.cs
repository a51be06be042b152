/*
 * State display presenter, shown non-modally, that handles clicks on the group state image.
 */
using System;

namespace com.selraren.CallIndicator.UI.Presenter
{
    public interface IStatePresenter : IPresenter, INonModalPresenter, IDisposable
    {
        void GroupStateImageClicked();
    }
}
