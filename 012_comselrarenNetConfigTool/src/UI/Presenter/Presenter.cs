/*
 * Common base for presenters: it keeps the factory used to create further presenters, requires a
 * ViewDisposed handler and defaults LocalizationChanged to no action.
 */
namespace com.selraren.NetConfigTool.UI.Presenter
{
	public abstract class Presenter : IPresenter
	{
		protected Presenter(IPresenterFactory factory) 
		{ 
			Factory = factory; 
		}
		
		public abstract void ViewDisposed();

		protected IPresenterFactory Factory { get; private set; }

		public virtual void LocalizationChanged() { /* Do nothing here */ }
	}
}
