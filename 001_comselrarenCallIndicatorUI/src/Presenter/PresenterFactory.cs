/*
 * Creates each presenter together with its view, sets the view's Presenter back-reference and
 * calls init before returning it. Child views get their parent presenter's ViewBase as owner; the
 * state and config views use the main presenter stored by CreateMainPresenter, so that method has
 * to run before them. Optional model arguments fall back to new empty models.
 */
using com.selraren.CallIndicator.UI.View;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class PresenterFactory : IPresenterFactory
	{
		public PresenterFactory(IViewFactory viewFactory)
		{
			this.viewFactory = viewFactory;
		}

		public IMainPresenter CreateMainPresenter()
		{
			IMainView view = viewFactory.CreateMainView();
			// Stored before init because the main presenter's init builds a state presenter
			// through this factory, which reads this field for the owning view.
			mainPresenter = new MainPresenter(this, view);
			// The back-reference is set before init so that view callbacks raised during init
			// reach the presenter.
			view.Presenter = mainPresenter;
			mainPresenter.init();
			return mainPresenter;
		}

		public IStatePresenter CreateUsageBarStatePresenter(IMainPresenter mainPresenter, IConfigModel configModel, StateService stateService)
		{
			// The owner view comes from the stored main presenter field, not from the
			// mainPresenter parameter, which is only handed on to the new presenter.
			IStateView view = viewFactory.CreateStateView(this.mainPresenter.ViewBase);
			IStatePresenter presenter = new WorkloadStatePresenter(this, view, new StateModel(), configModel, stateService, mainPresenter);
			view.Presenter = presenter;
			presenter.init();
			return presenter;
		}

		public IStatePresenter CreateChannelStatePresenter(IMainPresenter mainPresenter, IConfigModel configModel, StateService stateService)
		{
			IStateView view = viewFactory.CreateStateView(this.mainPresenter.ViewBase);
			IStatePresenter presenter = new ChannelStatePresenter(this, view, new StateModel(), configModel, stateService, mainPresenter);
			view.Presenter = presenter;
			presenter.init();
			return presenter;
		}

		public IConfigPresenter CreateConfigPresenter(StateService stateService, IConfigModel model = null)
		{
			IConfigView view = viewFactory.CreateConfigView(this.mainPresenter.ViewBase);
			// Without a model, the dialog starts from a new empty configuration.
			IConfigPresenter presenter = new ConfigPresenter(this, view, model ?? new ConfigModel(), stateService);
			view.Presenter = presenter;
			presenter.init();
			return presenter;
		}

		public IGroupConfigPresenter CreateGroupConfigPresenter(IConfigPresenter configPresenter, StateService stateService, IConfigModel configModel, IGroupConfigModel groupConfigModel = null)
		{
			IGroupConfigView view = viewFactory.CreateGroupConfigView(configPresenter.ViewBase);
			IGroupConfigPresenter presenter = new GroupConfigPresenter(this, view, configModel, groupConfigModel ?? new GroupConfigModel(), stateService);
			view.Presenter = presenter;
			presenter.init();
			return presenter;
		}

		public IPortConfigPresenter CreatePortConfigPresenter(IGroupConfigPresenter groupConfigPresenter, StateService stateService, IPortConfigModel model = null)
		{
			IPortConfigView view = viewFactory.CreatePortConfigView(groupConfigPresenter.ViewBase);
			IPortConfigPresenter presenter = new PortConfigPresenter(this, view, model ?? new PortConfigModel(), stateService);
			view.Presenter = presenter;
			presenter.init();
			return presenter;
		}

		readonly IViewFactory viewFactory;

		IMainPresenter mainPresenter;
	}
}
