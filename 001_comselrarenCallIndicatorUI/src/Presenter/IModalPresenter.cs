/*
 * Contract for a presenter shown modally; Show returns the user's dialog answer.
 */
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.Presenter
{
    using View;

    public interface IModalPresenter
    {
        MessageBoxAnswer Show();
    }
}
