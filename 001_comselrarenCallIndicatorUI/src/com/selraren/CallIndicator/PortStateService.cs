using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator
{
    /// <summary>
    /// Holds the state of one port and its channels. The probe's state can mask it.
    /// </summary>
    public class PortStateService
    {
        public delegate void StateChangedEventHandler(PortStateService sender, StateEnum oldValue, StateEnum newValue);
        public event StateChangedEventHandler StateChanged;

        public enum StateEnum
        {
            Unknown,
            Missing,
            Deactivated,
            Activated
        }

        private StateEnum state;
        private readonly SortedDictionary<string, ChannelStateService> channelStateServices = new SortedDictionary<string, ChannelStateService>();

        private readonly ProbeStateService probeStateService;

        /// <summary>
        /// This is set while a probe change is being handled, because the probe (or its host)
        /// already reports its own change.
        /// </summary>
        private bool probeStateChanged;

        public PortStateService(ProbeStateService probeStateService, Port port)
        {
            this.probeStateService = probeStateService;
            this.probeStateService.StateChanged += probeStateService_StateChanged;
            Name = port.Name;
            CustomName = port.PortName;
            NumberOfBChannels = port.AvailableChannels;
        }

        public string Name { get; private set; }
        public string CustomName { get; private set; }
        public string Serial { get { return probeStateService.Serial; } }
        public string HostName { get { return probeStateService.HostName; } }
        /// <summary>
        /// Probe id and port name joined by a dash, so "hostA:123" and port "A" give "hostA:123-A".
        /// </summary>
        public string Id { get { return probeStateService.Id + "-" + Name; } }

        /// <summary>
        /// The channels of the port; AvailableBChannels counts them only while the port is
        /// activated.
        /// </summary>
        public int NumberOfBChannels { get; private set; }
        public int AvailableBChannels { get { return State == StateEnum.Activated ? NumberOfBChannels : 0; } }

        public IEnumerable<ChannelStateService> ChannelStateServices { get { lock (channelStateServices) return new List<ChannelStateService>(channelStateServices.Values); } }

        public StateEnum State
        {
            get { return GetAccumulatedState(probeStateService.State, state); }

            set
            {
                if (state != value)
                {
                    var oldValue = State;
                    state = value;
                    var newValue = GetAccumulatedState(probeStateService.State, state);
                    if (oldValue != newValue)
                        OnStateChanged(oldValue, newValue);
                }
            }
        }

        private void probeStateService_StateChanged(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue)
        {
            probeStateChanged = true;
            var state = GetAccumulatedState(oldValue, this.state);
            var accState = GetAccumulatedState(newValue, this.state);
            if (state != accState)
                OnStateChanged(state, accState);
            probeStateChanged = false;
        }

        /// <summary>
        /// A Missing probe makes the port read as Missing; otherwise the port's own state shows.
        /// </summary>
        private static StateEnum GetAccumulatedState(ProbeStateService.StateEnum probeState, StateEnum portState)
        {
            switch (probeState)
            {
                case ProbeStateService.StateEnum.Missing:
                    return StateEnum.Missing;
                default:
                    return portState;
            }
        }

        /// <summary>
        /// Creates the channel entry on first use under a lock, keyed by the call's channel name.
        /// </summary>
        private ChannelStateService GetOrAddChannelState(string name)
        {
            lock (channelStateServices)
            {
                ChannelStateService channelState;
                if (!channelStateServices.TryGetValue(name, out channelState))
                {
                    channelState = new ChannelStateService(this, name);
                    channelStateServices[name] = channelState;
                }
                return channelState;
            }
        }

        public void CallChanged(Call call, CallState callState)
        {
            GetOrAddChannelState(call.ChannelName).CallChanged(call, callState);
        }

        private void OnStateChanged(StateEnum oldValue, StateEnum newValue)
        {
            if (StateChanged != null)
                StateChanged(this, oldValue, newValue);
            if (!probeStateChanged)
                probeStateService.OnPortStateChanged(this, oldValue, newValue);
        }
        public void OnChannelStateChanged(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (!probeStateChanged)
                probeStateService.OnChannelStateChanged(sender, oldValue, newValue);
        }
    }
}
