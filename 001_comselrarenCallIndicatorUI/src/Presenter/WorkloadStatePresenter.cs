/*
 * Renders each group as a usage bar of numberOfLeds LEDs: connected channels first, then
 * connecting, idle and disabled ones, padded with None. The last usable LED is marked Overflow
 * when active channels exceed the shown capacity. The group label, label visibility and the
 * translated group state are filled into the same GroupInfo.
 */
using System;
using System.Linq;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class WorkloadStatePresenter : StatePresenter, IStatePresenter
	{
		public WorkloadStatePresenter(IPresenterFactory presenterFactory, IStateView view, IStateModel model, IConfigModel configModel, StateService stateService, IMainPresenter mainPresenter)
			: base(presenterFactory, model, view, configModel, stateService, mainPresenter)
		{
			// Read once from the configuration; the main presenter rebuilds this presenter after a
			// configuration change, which picks up new values.
			numberOfLeds = configModel.NumberOfLeds;
			showLabels = configModel.ShowLabels;
		}

		protected override GroupInfo CreateGroupInfo(IGroupState groupState)
		{
			GroupInfo groupInfo = new GroupInfo();
			groupInfo.Label = groupState.Name;
			groupInfo.ShowLabels = showLabels;

			// Calculate number of channels in each state
			int numIdle = 0;
			int numDisabled = 0;
			foreach (IChannelState channelState in groupState.ChannelStates)
			{
				switch (channelState.State)
				{
					case ChannelStateEnum.Connecting:
						++groupInfo.NumConnecting;
						break;

					case ChannelStateEnum.Connected:
						++groupInfo.NumConnected;
						break;

					case ChannelStateEnum.Idle:
					// Filtered-out channels count as idle, and any state not listed here counts as
					// disabled.
					case ChannelStateEnum.FilterredOut:
						++numIdle;
						break;

					default:
						++numDisabled;
						break;
				}
			}
			groupInfo.NumChannels = groupState.AvailableChannels;

			// Limit number of actual channels by channel limit
			int numChannels = 0;
			// A positive channel limit caps the usable LEDs; e.g. limit 4 with 10 LEDs gives
			// numChannels 4, leaving LEDs 5 to 10 None. Zero or a negative limit means no cap.
			if (groupState.ChannelLimit > 0)
			{
				numChannels = Math.Min(groupState.ChannelLimit, numberOfLeds);
				groupInfo.NumChannels = Math.Min(groupInfo.NumChannels, groupState.ChannelLimit);
			}
			else
			{
				numChannels = numberOfLeds;
			}

			// Create LED array
			groupInfo.LedStates = new LedStateEnum[numberOfLeds];
			int iNumChannels = 0;
			// Each loop also stops at numChannels, so the fill order sets priority: connected
			// channels take LEDs before connecting, idle and disabled ones.
			for (int i = 0; i < groupInfo.NumConnected && iNumChannels < numChannels; ++i, ++iNumChannels)
			{
				groupInfo.LedStates[iNumChannels] = LedStateEnum.Connected;
			}
			for (int i = 0; i < groupInfo.NumConnecting && iNumChannels < numChannels; ++i, ++iNumChannels)
			{
				groupInfo.LedStates[iNumChannels] = LedStateEnum.Connecting;
			}
			for (int i = 0; i < numIdle && iNumChannels < numChannels; ++i, ++iNumChannels)
			{
				groupInfo.LedStates[iNumChannels] = LedStateEnum.Idle;
			}
			for (int i = 0; i < numDisabled && iNumChannels < numChannels; ++i, ++iNumChannels)
			{
				groupInfo.LedStates[iNumChannels] = LedStateEnum.Disabled;
			}
			for (int i = iNumChannels; i < numberOfLeds; ++i)
			{
				groupInfo.LedStates[i] = LedStateEnum.None;
			}
			// Example: numChannels 4 with 3 connected and 2 connecting gives 5 > 4, so the LED at
			// index 3, which held Connecting, becomes Overflow.
			if (groupInfo.NumConnected + groupInfo.NumConnecting > numChannels)
			{
				groupInfo.LedStates[numChannels - 1] = LedStateEnum.Overflow;
			}

			// Translate group state
			switch (groupState.State)
			{
				// Unknown is shown as Normal; a value not listed leaves State at its default.
				case Model.GroupStateEnum.Unknown:
				case Model.GroupStateEnum.Normal:
					groupInfo.State = View.GroupStateEnum.Normal;
					break;

				case Model.GroupStateEnum.Locked:
					groupInfo.State = View.GroupStateEnum.Locked;
					break;

				case Model.GroupStateEnum.Problem:
					groupInfo.State = View.GroupStateEnum.Problem;
					break;
			}
			return groupInfo;
		}

		private readonly int numberOfLeds;
		private readonly bool showLabels;
	}
}
