/*
 * Base for dialog presenters: Show displays the modal view and returns the user's answer, which
 * callers compare with MessageBoxAnswer.Ok.
 */
using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public abstract class ModalPresenter : Presenter, IModalPresenter, IPresenter
	{
		private readonly IModalView view;

		protected ModalPresenter(IPresenterFactory factory, IModalView view)
			: base(factory, view)
		{
			this.view = view;
		}
		public MessageBoxAnswer Show()
		{
			return view.ShowView();
		}
	}
}
