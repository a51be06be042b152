/*
 * Builds the runtime group states from a configuration and relays their notifications as public
 * events. Init numbers the groups from 1 in config order. For each configured port, it gets a host
 * reference from the StateService and wraps that reference in a FilterredPortState. A channel
 * change raises ChannelStateChanged, then GroupStateChanged, then StateChanged; a port or group
 * change raises the last two.
 */
using System.Collections.Generic;

namespace com.selraren.CallIndicator.UI.Model
{
    class StateModel : IStateModel
    {
        public event ChannelStateChangedEventHandler ChannelStateChanged;
        public event GroupStateChangedEventHandler GroupStateChanged;
        public event StateChangedEventHandler StateChanged;

        private readonly List<IGroupState> groupStates =
            new List<IGroupState>();

        public StateModel()
        {
        }

        /// <summary>
        /// Appends to any groups already present; a second Init does not clear the earlier ones.
        /// </summary>
        public void Init(IConfigModel configModel, StateService stateService)
        {
            var gId = 0;
            foreach (var configGroup in configModel.Groups)
            {
                gId++;
                var groupState = new GroupState(this, gId.ToString(), configGroup);
                foreach (var p in configGroup.Ports)
                {
                    // Each port state subscribes to host events and loads the current state in its
                    // constructor, before its group is added to GroupStates.
                    var filteredPortState = new FilterredPortState(
                        groupState,
                        p,
                        stateService.AddHost(p.HostName));
                    groupState.AddPortState(filteredPortState);
                }
                this.groupStates.Add(groupState);
            }
        }

        public ICollection<IGroupState> GroupStates
        {
            get
            {
                return this.groupStates;
            }
        }

        public void OnStateChanged(IStateModel stateModel)
        {
            StateChanged?.Invoke(stateModel);
        }

        public void OnGroupStateChanged(IStateModel stateModel, IGroupState groupState)
        {
            // GroupStateChanged is always followed by StateChanged.
            GroupStateChanged?.Invoke(stateModel, groupState);
            OnStateChanged(stateModel);
        }

        public void OnPortStateChanged(IStateModel stateModel, IGroupState groupState, FilterredPortState portState)
        {
            OnGroupStateChanged(stateModel, groupState);
        }

        public void OnChannelStateChanged(IStateModel stateModel, IGroupState groupState, IChannelState channelState)
        {
            ChannelStateChanged?.Invoke(stateModel, groupState, channelState);
            OnGroupStateChanged(stateModel, groupState);
        }
    }
}
