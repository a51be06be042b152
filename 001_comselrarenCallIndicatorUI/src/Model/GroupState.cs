/*
 * Holds the runtime state of one display group. StateModel builds it from a group config and fills
 * it with FilterredPortState objects through AddPortState. It sums the available channels and
 * chains the channel lists across its ports, and it derives one group state from the host states
 * of those ports. Channel, port and host notifications from the ports are passed up to the
 * StateModel, which raises the public events.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.selraren.CallIndicator.UI.Model
{
    class GroupState : IGroupState
    {
        private readonly StateModel stateModel;
        private readonly IGroupConfigModel groupConfigModel;

        private readonly List<FilterredPortState> portStates = new List<FilterredPortState>();
        private GroupStateEnum state;

        public GroupState(StateModel stateModel, string id, IGroupConfigModel groupConfigModel)
        {
            this.stateModel = stateModel;
            this.groupConfigModel = groupConfigModel;
            Id = id;
            // A null or empty label falls back to the id, so an unlabeled second group shows as
            // "2".
            this.Name = string.IsNullOrEmpty(this.groupConfigModel.Label) ? this.Id : this.groupConfigModel.Label;
        }

        public string Name { get; private set; }
        public int ChannelLimit => groupConfigModel.ChannelLimit;

        public string Id { get; private set; }

        /// <summary>
        /// Recomputed on every read from the ports' current counts; a group with no ports gives 0.
        /// </summary>
        public int AvailableChannels
        {
            get
            {
                var num = 0;
                foreach (var p in portStates)
                {
                    num += p.AvailableChannels;
                }

                return num;
            }
        }

        /// <summary>
        /// Chains the ports' channel lists lazily, in port order. A group with no ports gives null
        /// rather than an empty sequence.
        /// </summary>
        public IEnumerable<IChannelState> ChannelStates
        {
            get
            {
                IEnumerable<IChannelState> r = null;
                foreach (var p in portStates)
                {
                    if (r == null)
                    {
                        r = p.ChannelStates;
                    }
                    else
                    {
                        r = r.Concat(p.ChannelStates);
                    }
                }
                return r;
            }
        }

        public GroupStateEnum State
        {
            get
            {
                return state;
            }
            // Notifies the model only when the value actually changes.
            private set
            {
                if (state != value)
                {
                    state = value;
                    OnStateChanged();
                }
            }
        }

        public void AddPortState(FilterredPortState portState)
        {
            portStates.Add(portState);
        }

        private void OnStateChanged()
        {
            this.stateModel?.OnGroupStateChanged(stateModel, this);
        }

        public void OnChannelStateChanged(IChannelState channelState)
        {
            this.stateModel?.OnChannelStateChanged(this.stateModel, this, channelState);
        }

        public void OnPortStateChanged(FilterredPortState portState)
        {
            this.stateModel?.OnPortStateChanged(this.stateModel, this, portState);
        }

        /// <summary>
        /// Recomputes the group state from the host of every port. The host just reported uses
        /// newValue, other hosts use their current State, and a disposed port counts as Unknown.
        /// Missing outranks Locked, which outranks Unknown; otherwise the group is Normal. For
        /// example, ports on a Missing host and a Locked host give Problem.
        /// </summary>
        public void OnHostStateChanged(string hostName, HostStateService.StateEnum newValue)
        {
            var hasMissing = false;
            var hasLock = false;
            var hasUnknown = false;
            foreach (var ps in this.portStates)
            {
                var hostState = ps.HostStateService;
                var state = hostState == null ?
                    HostStateService.StateEnum.Unknown :
                    (hostState.HostName == hostName) ? newValue : hostState.State;

                switch (state)
                {
                    case HostStateService.StateEnum.Unknown:
                        hasUnknown = true;
                        break;
                    case HostStateService.StateEnum.Missing:
                        hasMissing = true;
                        break;
                    case HostStateService.StateEnum.Locked:
                        hasLock = true;
                        break;
                }
            }

            State = hasMissing ?
                    GroupStateEnum.Problem :
                    hasLock ?
                        GroupStateEnum.Locked :
                        hasUnknown ?
                            GroupStateEnum.Unknown :
                            GroupStateEnum.Normal;

            // Notifies the model on every host change, whether or not State changed; when State
            // did change, the setter has already notified once.
            this.stateModel?.OnGroupStateChanged(this.stateModel, this);
        }
    }
}
