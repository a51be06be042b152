/*
 * Shared base of the state presenters. On init it adds one view group per group state in the model
 * and remembers, by group Id, the handle the view returns; whenever the model reports a changed
 * group, that group is re-rendered through the subclass's CreateGroupInfo. Dispose removes every
 * group it added before disposing the view.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public abstract class StatePresenter : Presenter, IStatePresenter
	{
		public StatePresenter(IPresenterFactory presenterFactory, IStateModel model, IStateView view, IConfigModel configModel, StateService stateService, IMainPresenter mainPresenter)
			: base(presenterFactory, view)
		{
			this.model = model;
			this.view = view;
			this.mainPresenter = mainPresenter;

			// The model is initialised here so its GroupStates are ready when init runs.
			this.model.Init(configModel, stateService);
		}

		public override void Dispose()
		{
			foreach (int groupStatesValue in groupStates.Values)
			{
				this.view.RemoveGroup(groupStatesValue);
			}
			base.Dispose();
		}

		public override void init()
		{
			model.GroupStateChanged += new GroupStateChangedEventHandler(this.model_GroupStateChanged);
			foreach (IGroupState groupState in model.GroupStates)
			{
				groupStates[groupState.Id] = view.AddGroup(CreateGroupInfo(groupState));
			}
		}

		public void Show()
		{
			view.ShowView();
		}

		/// <summary>
		/// Clicking a group's state image opens the configuration dialog through the main
		/// presenter.
		/// </summary>
		public void GroupStateImageClicked()
		{
			mainPresenter.ConfigurationClicked();
		}

		protected abstract GroupInfo CreateGroupInfo(IGroupState groupState);

		private void model_GroupStateChanged(IStateModel stateModel, IGroupState groupState)
		{
			view.UpdateGroup(groupStates[groupState.Id], CreateGroupInfo(groupState));
		}

		/// <summary>
		/// Maps group Id to the handle returned by view.AddGroup, which UpdateGroup and RemoveGroup
		/// need.
		/// </summary>
		private readonly Dictionary<string, int> groupStates = new Dictionary<string, int>();

		protected IStateModel model;
		private readonly IStateView view;
		private readonly IMainPresenter mainPresenter;
	}
}
