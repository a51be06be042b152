/*
 * A generic form base that hides the inherited Presenter with a typed auto-property of T, so
 * derived views call their presenter's interface without casts.
 */
using System.Windows.Forms;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public abstract class ViewForm<T> : ViewBaseForm
    {
        protected ViewForm(IViewBase parentView) : base(parentView)
        {
        }

        protected ViewForm() : base()
        {
        }

        /// <summary>
        /// Because this uses new rather than override, code holding a ViewBaseForm reference sees
        /// the base Presenter and not this property.
        /// </summary>
        public new T Presenter
        {
            get;
            set;
        }
    }
}
