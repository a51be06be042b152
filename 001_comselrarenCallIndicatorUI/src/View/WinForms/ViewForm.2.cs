/*
 * Generic base for WinForms form views that adds a Presenter of type T and accepts any IViewBase
 * as parent.
 */
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public abstract class ViewForm<T> : ViewBaseForm, IView<T> where T : IPresenter
    {
        protected ViewForm(IViewBase parentView) : base(parentView)
        {
        }

        protected ViewForm()
        { }

        public T Presenter
        {
            get;
            set;
        }
    }
}
