/*
 * Holds the state of one monitored host and a ProbeStateService for each probe on it, keyed by
 * probe name. Notifications from StateService are routed to the matching probe, which is created
 * the first time it is mentioned. Probe, port and channel changes travel the other way through the
 * On...Changed methods, which raise this object's events and then pass the change on to the owning
 * StateService. Instances are reference counted through the base class, and StateService uses the
 * first-reference and last-reference callbacks to keep its host lookup in step.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator
{
    public class HostStateService : ReferenceCountedObject<HostStateService>
    {
        public delegate void StateChangedEventHandler(HostStateService sender, StateEnum oldValue, StateEnum newValue);
        public event StateChangedEventHandler StateChanged;

        public delegate void ProbeStateChangedEventHandler(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue);
        public event ProbeStateChangedEventHandler ProbeStateChanged;

        public delegate void PortStateChangedEventHandler(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue);
        public event PortStateChangedEventHandler PortStateChanged;

        public delegate void ChannelStateChangedEventHandler(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue);
        public event ChannelStateChangedEventHandler ChannelStateChanged;

        /// <summary>
        /// Unknown is the default value, so a new instance starts there until StateService assigns
        /// the real state; ProbeStateService treats Missing and Locked alike, as Missing.
        /// </summary>
        public enum StateEnum
        {
            Unknown,
            Missing,
            Present,
            Locked
        }

        private readonly StateService stateService;

        private StateEnum state;
        /// <summary>
        /// Sorted by name, so the ProbeStateServices snapshot comes out in name order; access is
        /// guarded by locking the dictionary itself.
        /// </summary>
        private readonly SortedDictionary<string, ProbeStateService> probeStates = new SortedDictionary<string, ProbeStateService>();

        public HostStateService(StateService stateService, string hostName, OnFirstReferenceAddedDelegate onFirstReferenceAdded, OnLastReferenceRemovedDelegate onLastReferenceRemoved)
            : base(onFirstReferenceAdded, onLastReferenceRemoved)
        {
            this.stateService = stateService;
            HostName = hostName;
        }
        public string HostName { get; private set; }
        public string Name
        {
            get { return HostName; }
        }
        public string Id
        {
            get { return HostName; }
        }

        public IEnumerable<ProbeStateService> ProbeStateServices
        {
            get
            {
                lock (probeStates)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while other
                    // threads add probes.
                    return new List<ProbeStateService>(probeStates.Values);
                }
            }
        }
        public StateEnum State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    var oldValue = state;
                    state = value;
                    // StateChanged handlers run before StateService hears of the change; each
                    // ProbeStateService subscribes here so it can recompute its combined state.
                    OnStateChanged(oldValue, state);
                }
            }
        }

        private ProbeStateService GetOrAddProbeState(Probe probe)
        {
            lock (probeStates)
            {
                ProbeStateService probeState;
                // Probes are created on demand, so even a removal or port notification for an
                // unseen probe leaves an entry behind.
                if (!probeStates.TryGetValue(probe.Name, out probeState))
                {
                    probeState = new ProbeStateService(this, probe);
                    probeStates[probe.Name] = probeState;
                }
                return probeState;
            }
        }

        public void ProbeAdded(Probe probe)
        {
            GetOrAddProbeState(probe).State = ProbeStateService.StateEnum.Present;
        }
        public void ProbeRemoved(Probe probe)
        {
            GetOrAddProbeState(probe).State = ProbeStateService.StateEnum.Missing;
        }

        public void PortActivated(Probe probe, Port port)
        {
            GetOrAddProbeState(probe).PortActivated(port);
        }
        public void PortDeactivated(Probe probe, Port port)
        {
            GetOrAddProbeState(probe).PortDeactivated(port);
        }
        public void CallChanged(Probe probe, Port port, Call call, CallState callState)
        {
            GetOrAddProbeState(probe).CallChanged(port, call, callState);
        }

        private void OnStateChanged(StateEnum oldValue, StateEnum newValue)
        {
            if (StateChanged != null)
                StateChanged(this, oldValue, newValue);
            // Every host change is forwarded, whereas probe and channel services hold back changes
            // caused by their parent.
            stateService.OnHostStateChanged(this, oldValue, newValue);
        }

        /// <summary>
        /// Called by a ProbeStateService for its own, port or channel changes; each of these three
        /// methods raises the local event and then forwards the values unchanged to StateService.
        /// </summary>
        public void OnProbeStateChanged(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue)
        {
            if (ProbeStateChanged != null)
                ProbeStateChanged(sender, oldValue, newValue);
            stateService.OnProbeStateChanged(sender, oldValue, newValue);
        }
        public void OnPortStateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue)
        {
            if (PortStateChanged != null)
                PortStateChanged(sender, oldValue, newValue);
            stateService.OnPortStateChanged(sender, oldValue, newValue);
        }
        public void OnChannelStateChanged(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (ChannelStateChanged != null)
                ChannelStateChanged(sender, oldValue, newValue);
            stateService.OnChannelStateChanged(sender, oldValue, newValue);
        }
    }
}
