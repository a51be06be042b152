/*
 * Turns a model group state into the GroupInfo that the state view draws: its label, counts of
 * connecting and connected channels, one LED state per channel and an overall group state. The
 * base class calls CreateGroupInfo, and the ShowLabels setting is read once from the config model
 * when the presenter is built.
 */
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;
using ModelGroupStateEnum = com.selraren.CallIndicator.UI.Model.GroupStateEnum;
using ViewGroupStateEnum = com.selraren.CallIndicator.UI.View.GroupStateEnum;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class ChannelStatePresenter : StatePresenter, IStatePresenter, IPresenter, INonModalPresenter
	{
        private readonly bool showLabels = false;

		public ChannelStatePresenter(IPresenterFactory presenterFactory, IStateView view, IStateModel model, IConfigModel configModel, StateService stateService, IMainPresenter mainPresenter)
			: base(presenterFactory, model, view, configModel, stateService, mainPresenter)
		{
			showLabels = configModel.ShowLabels;
		}

		#region Implementation of StatePresenterBase

		protected override GroupInfo CreateGroupInfo(IGroupState groupState)
		{
			GroupInfo groupInfo = new GroupInfo
			{
				Label = groupState.Name,
                ShowLabels = showLabels
			};

			// The first pass counts channels so the LED array can be sized before the second pass
			// fills it, and also tallies Connecting and Connected channels.
			int numChannelStates = 0;

			foreach (IChannelState channel in groupState.ChannelStates)
			{
				numChannelStates++;
				switch (channel.State)
				{
					case ChannelStateEnum.Connecting:
						groupInfo.NumConnecting++;
						break;

					case ChannelStateEnum.Connected:
						groupInfo.NumConnected++;
						break;
				}
			}

            // NumChannels comes from the group's AvailableChannels, not from the number of channel
            // states, so the two can differ.
            groupInfo.NumChannels = groupState.AvailableChannels;

			// One LED per channel state, in enumeration order: states Idle, Connected, Missing
			// give LEDs Idle, Connected, Disabled. FilterredOut shows as Idle, and Unknown,
			// Missing and Deactivated all show as Disabled.
			groupInfo.LedStates = new LedStateEnum[numChannelStates];
			int i = 0;
			foreach (IChannelState channelState in groupState.ChannelStates)
			{
				switch (channelState.State)
				{
					case ChannelStateEnum.Unknown:
					case ChannelStateEnum.Missing:
					case ChannelStateEnum.Deactivated:
						groupInfo.LedStates[i] = LedStateEnum.Disabled;
						break;

                    case ChannelStateEnum.Idle:
                    case ChannelStateEnum.FilterredOut:
						groupInfo.LedStates[i] = LedStateEnum.Idle;
						break;

					case ChannelStateEnum.Connecting:
						groupInfo.LedStates[i] = LedStateEnum.Connecting;
						break;

					case ChannelStateEnum.Connected:
						groupInfo.LedStates[i] = LedStateEnum.Connected;
						break;
				}
				i++;
			}

			// An Unknown model state is shown as Normal; Locked and Problem map to the view value
			// of the same name.
			switch (groupState.State)
			{
				case ModelGroupStateEnum.Unknown:
				case ModelGroupStateEnum.Normal:
					groupInfo.State = ViewGroupStateEnum.Normal;
					break;

				case ModelGroupStateEnum.Locked:
					groupInfo.State = ViewGroupStateEnum.Locked;
					break;

				case ModelGroupStateEnum.Problem:
					groupInfo.State = ViewGroupStateEnum.Problem;
					break;
			}
			return groupInfo;
		}

		#endregion
	}
}
