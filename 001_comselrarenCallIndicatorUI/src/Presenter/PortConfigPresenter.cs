/*
 * Edits a port's local and remote party filters in a modal dialog. Filters are shown as
 * comma-separated text and checked by a regex in Validate. On Ok they are split back into lists in
 * a clone of the port, which then becomes Model; Cancel discards the clone.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class PortConfigPresenter : ModalPresenter, IPortConfigPresenter, IPresenter, IModalPresenter
	{
		private IPortConfigModel newModel;
		private readonly IPortConfigView view;
		private readonly StateService stateService;
		private readonly Regex validateFilterRegex;
		private readonly Regex splitFilterRegex;

		public PortConfigPresenter(IPresenterFactory presenterFactory, IPortConfigView view, IPortConfigModel model, StateService stateService)
			: base(presenterFactory, view)
		{
			Model = model;
			newModel = Model.Clone();

			this.view = view;
			this.stateService = stateService;
			// Accepts an empty field or comma-separated tokens of digits, '*' and '?', with spaces
			// around them: "12*, 3?" passes, while "12a" and "1,,2" fail.
			validateFilterRegex = new Regex("^( *([0-9*?]+) *(, *([0-9*?]+) *)*)?$");
			splitFilterRegex = new Regex(" *, *");
		}

		#region Implementation of ModalPresenter

		public override void init()
		{
			view.LocalPartyFilter = string.Join(", ", newModel.LocalPartyFilter.ToArray());
			view.RemotePartyFilter = string.Join(", ", newModel.RemotePartyFilter.ToArray());
			Validate();
		}

		#endregion
		
		#region Implementation of IPortConfigPresenter

		public void OkClicked()
		{
			// The lists are cleared and rebuilt, not appended to: " 12 , 3* " becomes the two
			// filters "12" and "3*".
			newModel.LocalPartyFilter.Clear();
			// Leading or trailing spaces are trimmed before splitting; empty pieces are dropped
			// rather than stored as filters.
			foreach (string localParty in splitFilterRegex.Split(view.LocalPartyFilter.Trim()))
			{
				if (!string.IsNullOrEmpty(localParty))
				{
					newModel.LocalPartyFilter.Add(localParty);
				}
			}

			newModel.RemotePartyFilter.Clear();
			foreach (string remoteParty in splitFilterRegex.Split(view.RemotePartyFilter.Trim()))
			{
				if (!string.IsNullOrEmpty(remoteParty))
				{
					newModel.RemotePartyFilter.Add(remoteParty);
				}
			}

			Model = newModel;

			newModel = Model.Clone();
		}

		public void CancelClicked()
		{
			newModel = Model.Clone();
		}

		public void Validate()
		{
			// init calls this too, so Ok starts disabled whenever the stored filters, joined with
			// commas, would not pass.
			view.OkEnabled = validateFilterRegex.IsMatch(view.LocalPartyFilter)
				&& validateFilterRegex.IsMatch(view.RemotePartyFilter);
		}

		#endregion

		#region Implementation of IPresenter

		public IPortConfigModel Model { get; private set; }

		#endregion
	}
}
