/*
 * The sheet counterpart of ViewForm: it derives from ViewBaseSheetForm and hides that class's
 * Presenter with a typed auto-property of T.
 */
using System.Windows.Forms;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public abstract class ViewSheetForm<T> : ViewBaseSheetForm
    {
        protected ViewSheetForm(IViewBase parentView) : base(parentView)
        {
        }

        protected ViewSheetForm() : base()
        {
        }

        public new T Presenter
        {
            get;
            set;
        }
    }
}
