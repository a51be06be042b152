using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public abstract class Presenter : IPresenter
	{
		public abstract void init();

		protected Presenter(IPresenterFactory factory, IViewBase view)
		{
			this.Factory = factory;
			ViewBase = view;
		}

		public virtual void Dispose()
		{
			// Disposing a presenter always disposes its view as well.
			ViewBase.Dispose();
		}

		/// <summary>
		/// Returns the presenter factory.
		/// </summary>
		protected IPresenterFactory Factory { get; private set; }

		public IViewBase ViewBase { get; private set; }

		/// <summary>
		/// Inform all contained modules that the localization has changed.
		/// </summary>
		public virtual void LocalizationChanged()
		{
		}
	}
}
