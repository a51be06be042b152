/*
 * Tracks one probe on a host: its own Present or Missing state, combined with the host's state,
 * and a PortStateService for each port, keyed by port name. The constructor subscribes to the
 * host's StateChanged and seeds a port entry for every port the probe reports, marked Activated or
 * Deactivated. Port notifications from HostStateService are routed to the matching port, which is
 * created on first mention. Changes from ports, channels and the probe itself are raised on local
 * events and passed up to the host. The exception is a host-driven change, when the
 * hostStateChanged flag keeps them local.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator
{
    public class ProbeStateService
    {
        public delegate void StateChangedEventHandler(ProbeStateService sender, StateEnum oldValue, StateEnum newValue);
        public event StateChangedEventHandler StateChanged;

        public delegate void PortStateChangedEventHandler(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue);
        public event PortStateChangedEventHandler PortStateChanged;

        public delegate void ChannelStateChangedEventHandler(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue);
        public event ChannelStateChangedEventHandler ChannelStateChanged;

        public enum StateEnum
        {
            Unknown,
            Missing,
            Present
        }

        /// <summary>
        /// Raw state set through HostStateService; State folds in the host's state.
        /// </summary>
        private StateEnum state;
        private readonly SortedDictionary<string, PortStateService> portStateServices = new SortedDictionary<string, PortStateService>();

        private readonly HostStateService hostStateService;

        /// <summary>
        /// True only inside hostStateService_StateChanged; while it is set, no change raised during
        /// that call is forwarded to the host.
        /// </summary>
        private bool hostStateChanged;

        public ProbeStateService(HostStateService hostStateService, Probe probe)
        {
            this.hostStateService = hostStateService;
            this.hostStateService.StateChanged += hostStateService_StateChanged;
            // The probe name serves as the serial and as the key in the host's probe dictionary.
            Serial = probe.Name;

            foreach (var port in probe.Ports)
                GetOrAddPortState(port).State = port.Activated ? PortStateService.StateEnum.Activated : PortStateService.StateEnum.Deactivated;
        }


        public string Serial { get; private set; }
        public string Name { get { return Serial; } }
        public string Id { get { return BuildId(HostName, Serial); } }
        public string HostName { get { return hostStateService.Id; } }

        public StateEnum State
        {
            get { return GetAccumulatedState(hostStateService.State, state); }

            set
            {
                if (state != value)
                {
                    // Old and new are both combined values, so a raw change hidden by a Missing or
                    // Locked host raises no event.
                    var oldValue = State;
                    state = value;
                    var newValue = GetAccumulatedState(hostStateService.State, state);
                    if (oldValue != newValue)
                        OnStateChanged(oldValue, newValue);
                }
            }
        }

        private void hostStateService_StateChanged(HostStateService sender, HostStateService.StateEnum oldValue, HostStateService.StateEnum newValue)
        {
            hostStateChanged = true;
            // Both values use the same raw probe state; only the host state differs. Example: host
            // Present to Locked with raw Present gives Present then Missing and raises a change,
            // while raw Missing gives Missing twice and raises nothing.
            var state = GetAccumulatedState(oldValue, this.state);
            var accState = GetAccumulatedState(newValue, this.state);
            if (state != accState)
                OnStateChanged(state, accState);
            hostStateChanged = false;
        }

        /// <summary>
        /// A Missing or Locked host forces Missing; Unknown and Present let the raw probe state
        /// through.
        /// </summary>
        private static StateEnum GetAccumulatedState(HostStateService.StateEnum hostState, StateEnum probeState)
        {
            switch (hostState)
            {
                case HostStateService.StateEnum.Missing:
                case HostStateService.StateEnum.Locked:
                    return StateEnum.Missing;
                default:
                    return probeState;
            }
        }

        /// <summary>
        /// Snapshot copied under the lock and ordered by port name.
        /// </summary>
        public IEnumerable<PortStateService> PortStateServices { get { lock (portStateServices) return new List<PortStateService>(portStateServices.Values); } }

        public static string BuildId(string hostName, string serial)
        {
            // Example: host h1 and serial S7 give h1:S7; the host part comes from the host's Id.
            return hostName + ":" + serial;
        }

        private PortStateService GetOrAddPortState(Port port)
        {
            lock (portStateServices)
            {
                PortStateService portState;
                // Ports are created on demand, so a deactivation or call for a new port also adds
                // an entry.
                if (!portStateServices.TryGetValue(port.Name, out portState))
                {
                    portState = new PortStateService(this, port);
                    portStateServices[port.Name] = portState;
                }
                return portState;
            }
        }

        public void PortActivated(Port port)
        {
            GetOrAddPortState(port).State = PortStateService.StateEnum.Activated;
        }
        public void PortDeactivated(Port port)
        {
            GetOrAddPortState(port).State = PortStateService.StateEnum.Deactivated;
        }

        public void CallChanged(Port port, Call call, CallState callState)
        {
            GetOrAddPortState(port).CallChanged(call, callState);
        }

        private void OnStateChanged(StateEnum oldValue, StateEnum newValue)
        {
            if (StateChanged != null)
                StateChanged(this, oldValue, newValue);
            // Local handlers always run; the host is told only when the change did not come from
            // the host.
            if (!hostStateChanged)
                hostStateService.OnProbeStateChanged(this, oldValue, newValue);
        }
        public void OnPortStateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue)
        {
            if (PortStateChanged != null)
                PortStateChanged(sender, oldValue, newValue);
            // A port change raised while the host is being handled is also kept local.
            if (!hostStateChanged)
                hostStateService.OnPortStateChanged(sender, oldValue, newValue);
        }
        public void OnChannelStateChanged(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (ChannelStateChanged != null)
                ChannelStateChanged(sender, oldValue, newValue);
            if (!hostStateChanged)
                hostStateService.OnChannelStateChanged(sender, oldValue, newValue);
        }
    }
}
