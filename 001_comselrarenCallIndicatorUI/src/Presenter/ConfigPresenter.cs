/*
 * Drives the settings dialog: the ordered group list, display mode, LED count and label switch.
 * The constructor clones the incoming config into newModel, the working copy every handler edits,
 * and marks each group Normal, Locked or Problem from its hosts' states. Group add and edit open a
 * group sub-presenter on that copy. OkClicked copies the view settings in and publishes the copy
 * as Model, while CancelClicked throws it away. After each list change the view list is refreshed,
 * the selection restored and the edit, remove and move buttons re-enabled from the selection's
 * position.
 */
using System.Collections.Generic;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;
using GroupStateEnum = com.selraren.CallIndicator.UI.Model.GroupStateEnum;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class ConfigPresenter : ModalPresenter, IConfigPresenter, IPresenter, IModalPresenter
	{
		private readonly IConfigView view;
		private readonly StateService stateService;

        private IConfigModel newModel;

		public ConfigPresenter(IPresenterFactory presenterFactory, IConfigView view, IConfigModel model, StateService stateService)
			: base(presenterFactory, view)
		{
			Model = model;

			this.view = view;
			this.stateService = stateService;

			newModel = model.Clone();
			UpdateGroupStates(newModel.Groups);
		}

		#region Implementation of ConfigPresenterBase

		public override void init()
		{
			view.UpdateGroupList(newModel.Groups);
			view.DisplayMode = newModel.DisplayMode;
			view.NumberOfLeds = newModel.NumberOfLeds;
			view.ShowLabels = newModel.ShowLabels;
			UpdateButtonStates();
		}

		#endregion

		#region Implementation of IPresenter

		public IConfigModel Model { get; private set; }

		#endregion

		#region Implementation of IConfigPresenter

		public void AddClicked()
		{
			// The sub-presenter starts from an empty GroupConfigModel; on Ok its Model is appended
			// at the end of the list, and any other answer changes nothing.
			using (IGroupConfigPresenter subPresenter = Factory.CreateGroupConfigPresenter(this, stateService, newModel, new GroupConfigModel()))
			{
				if (subPresenter.Show() == MessageBoxAnswer.Ok)
				{
					newModel.Groups.Add(subPresenter.Model);
					view.UpdateGroupList(newModel.Groups);
					UpdateButtonStates();
				}
			}
		}

		public void EditClicked()
		{
			IGroupConfigModel existingModel = view.SelectedGroup;
			if (existingModel != null)
			{
				int selectedIndex = newModel.Groups.IndexOf(existingModel);
				if (selectedIndex >= 0)
				{
					// The sub-presenter is given the existing group. On Ok the returned model
					// replaces it at the same index, and Add is used when that index was the last
					// one, because after RemoveAt it equals Count.
					using (IGroupConfigPresenter subPresenter = Factory.CreateGroupConfigPresenter(this, stateService, newModel, existingModel))
					{
						if (subPresenter.Show() == MessageBoxAnswer.Ok)
						{
							newModel.Groups.RemoveAt(selectedIndex);
							if (selectedIndex < newModel.Groups.Count)
							{
								newModel.Groups.Insert(selectedIndex, subPresenter.Model);
							}
							else
							{
								newModel.Groups.Add(subPresenter.Model);
							}
							view.UpdateGroupList(newModel.Groups);
							view.SelectedGroup = newModel.Groups[selectedIndex];
							UpdateButtonStates();
						}
					}
				}
			}
		}

		public void RemoveClicked()
		{
			IGroupConfigModel existingModel = view.SelectedGroup;
			if (existingModel != null)
			{
				int selectedIndex = newModel.Groups.IndexOf(existingModel);
				if (selectedIndex >= 0)
				{
					newModel.Groups.RemoveAt(selectedIndex);

					view.UpdateGroupList(newModel.Groups);

					// Selection moves to the group that slid into the removed slot, or to the new
					// last group: removing index 2 of three selects index 1, and removing the only
					// group leaves nothing selected.
					if (selectedIndex >= newModel.Groups.Count)
					{
						selectedIndex = newModel.Groups.Count - 1;
					}
					if (selectedIndex >= 0 && selectedIndex < newModel.Groups.Count)
					{
						view.SelectedGroup = newModel.Groups[selectedIndex];
					}
					UpdateButtonStates();
				}
			}
		}

		public void UpClicked()
		{
			IGroupConfigModel existingModel = view.SelectedGroup;
			if (existingModel != null)
			{
				int existingIndex = newModel.Groups.IndexOf(existingModel);
				int newIndex = existingIndex - 1;
				if (newIndex >= 0)
				{
					newModel.Groups.RemoveAt(newIndex + 1);
					newModel.Groups.Insert(newIndex, existingModel);

					view.UpdateGroupList(newModel.Groups);
					view.SelectedGroup = existingModel;
					UpdateButtonStates();
				}
			}
		}

		public void DownClicked()
		{
			IGroupConfigModel existingModel = view.SelectedGroup;
			if (existingModel != null)
			{
				int existingIndex = newModel.Groups.IndexOf(existingModel);
				if (existingIndex >= 0)
				{
					int newIndex = existingIndex + 1;
					if (newIndex < newModel.Groups.Count)
					{
						// With groups A, B, C and B selected, removing index 1 leaves A, C;
						// newIndex 2 equals Count, so B is appended, giving A, C, B.
						newModel.Groups.RemoveAt(newIndex - 1);
						if (newIndex < newModel.Groups.Count)
						{
							newModel.Groups.Insert(newIndex, existingModel);
						}
						else
						{
							newModel.Groups.Add(existingModel);
						}

						view.UpdateGroupList(newModel.Groups);
						view.SelectedGroup = existingModel;
						UpdateButtonStates();
					}
				}
			}
		}

		public void OkClicked()
		{
			newModel.DisplayMode = view.DisplayMode;
			newModel.NumberOfLeds = view.NumberOfLeds;
			newModel.ShowLabels = view.ShowLabels;

            // A fresh clone follows so later edits in this presenter do not reach the committed
            // Model.
            Model = newModel;
			newModel = Model.Clone();
		}

		public void CancelClicked()
		{
			newModel = Model.Clone();
		}
		
		public void SelectedGroupChanged()
		{
			UpdateButtonStates();
		}

		private void UpdateButtonStates()
		{
			IGroupConfigModel existingModel = view.SelectedGroup;
			if (existingModel != null)
			{
				view.EditEnabled = view.RemoveEnabled = true;

				int existingIndex = newModel.Groups.IndexOf(existingModel);
				// With three groups, index 0 enables only Down, index 2 only Up and index 1 both.
				view.UpEnabled = existingIndex > 0;
				view.DownEnabled = existingIndex < (newModel.Groups.Count - 1);
			}
			else
			{
                view.UpEnabled = view.DownEnabled = view.EditEnabled = view.RemoveEnabled = false;
			}
		}

		public void DisplayModeChanged()
		{
			view.NumberOfLedsEnabled = view.DisplayMode == GroupViewModeEnum.UsageBar;
		}

		public void NumLedsChanged()
		{
			// Written to the working copy at once, since newModel is what AddClicked and
			// EditClicked hand to the group sub-presenter.
			newModel.NumberOfLeds = view.NumberOfLeds;
		}

		#endregion

		private void UpdateGroupStates(IList<IGroupConfigModel> groupConfigModels)
		{
			foreach (IGroupConfigModel groupConfigModel in groupConfigModels)
			{
				bool foundMissing = false;
				bool foundLocked = false;
				foreach (IPortConfigModel portConfigModel in groupConfigModel.Ports)
				{
					switch (stateService.GetHostState(portConfigModel.HostName))
					{
						case HostStateService.StateEnum.Missing:
							foundMissing = true;
							break;
						case HostStateService.StateEnum.Locked:
							foundLocked = true;
							break;
					}
				}
				// Missing outranks Locked: a group with one Missing host and one Locked host
				// becomes Problem, and a group with no ports is Normal.
				groupConfigModel.State = (foundMissing ? GroupStateEnum.Problem : (foundLocked ? GroupStateEnum.Locked : GroupStateEnum.Normal));
			}
		}
	}
}
