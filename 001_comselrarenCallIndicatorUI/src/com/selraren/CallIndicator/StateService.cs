/*
 * Owns a HostService and turns its host, probe, port and call notifications into updates on
 * HostStateService objects, then re-raises every host, probe, port and channel state change on its
 * own events. Hosts are tracked in a dictionary keyed by host name. An entry appears when the
 * first reference to a HostStateService is taken and leaves when the last one is disposed, through
 * the callbacks given at construction. AddHost hands out those references, and notifications for
 * hosts without an entry are dropped. Changes flow upward from channel to port, probe and host
 * services and end here in the On...Changed methods.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator
{
    public class StateService
    {
        public delegate void AddingHostEventHandler(AddingHostEventArgs eventArgs);
        public event AddingHostEventHandler AddingHost;

        public delegate void HostStateChangedEventHandler(HostStateService sender, HostStateService.StateEnum oldValue, HostStateService.StateEnum newValue);
        public event HostStateChangedEventHandler HostStateChanged;

        public delegate void ProbeStateChangedEventHandler(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue);
        public event ProbeStateChangedEventHandler ProbeStateChanged;

        public delegate void PortStateChangedEventHandler(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue);
        public event PortStateChangedEventHandler PortStateChanged;

        public delegate void ChannelStateChangedEventHandler(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue);
        public event ChannelStateChangedEventHandler ChannelStateChanged;

        private readonly HostService hostService;

        public StateService()
        {
            hostService = new HostService();

            hostService.AddingHost += hostService_AddingHost;
            hostService.HostConnected += hostService_HostConnected;
            hostService.HostConnectionFailed += hostService_HostConnectionFailed;
            hostService.HostDisconnected += hostService_HostDisconnected;
            hostService.PortActivated += hostService_PortActivated;
            hostService.PortDeactivated += hostService_PortDeactivated;
            hostService.ProbeAdded += hostService_ProbeAdded;
            hostService.ProbeRemoved += hostService_ProbeRemoved;
            hostService.CallChanged += hostService_CallChanged;
        }

        /// <summary>
        /// For a new name, the reference is taken first so that OnFirstHostReferenceAdded registers
        /// the entry; then the initial state is set, and then the host is passed to HostService. A
        /// known name just gains another reference, and the entry stays until every returned
        /// reference is disposed. Example: a connected host moves the new state from Unknown to
        /// Present, which raises HostStateChanged at once.
        /// </summary>
        public ReferenceCountedObject<HostStateService>.Reference AddHost(Host host)
        {
            lock (hostStateServices)
            {
                ReferenceCountedObject<HostStateService>.Reference reference;
                HostStateService hostState;
                if (!hostStateServices.TryGetValue(host.Name, out hostState))
                {
                    hostState = new HostStateService(this, host.Name, OnFirstHostReferenceAdded, OnLastHostReferenceRemoved);
                    // Monitor locks are re-entrant, so the callback's lock on hostStateServices
                    // succeeds on this thread.
                    reference = hostState.GetReference();
                    hostState.State = GetHostState(host);
                    hostService.AddHost(host, true);
                }
                else
                    reference = hostState.GetReference();
                return reference;
            }
        }
        /// <summary>
        /// Only adds a reference to a host that is already tracked; returns null for an unknown
        /// name instead of creating one.
        /// </summary>
        public ReferenceCountedObject<HostStateService>.Reference AddHost(string hostName)
        {
            lock (hostStateServices)
            {
                HostStateService hostState;
                return hostStateServices.TryGetValue(hostName, out hostState) ? hostState.GetReference() : null;
            }
        }

        public Host GetHost(string hostName)
        {
            // Linear search over the hosts that HostService holds; returns null when none matches
            // the name.
            foreach (var host in hostService.Hosts)
                if (host.Name == hostName)
                    return host;
            return null;
        }
        public HostStateService.StateEnum GetHostState(string hostName)
        {
            lock (hostStateServices)
            {
                HostStateService hostState;
                // Untracked names read as Unknown, the same value a new state starts with.
                return hostStateServices.TryGetValue(hostName, out hostState) ? hostState.State : HostStateService.StateEnum.Unknown;
            }
        }

        /// <summary>
        /// Drops the lookup entry even when references are still outstanding. Disposing those
        /// references later removes an entry only if it still holds that same state.
        /// </summary>
        public void RemoveHost(string hostName)
        {
            lock (hostStateServices)
            {
                HostStateService hostState;
                if (hostStateServices.TryGetValue(hostName, out hostState))
                    hostStateServices.Remove(hostName);
                // HostService is asked to drop the host even when no state entry existed.
                var host = GetHost(hostName);
                if (host != null)
                    hostService.RemoveHost(host);
            }
        }

        /// <summary>
        /// Keyed by host name; HostStateService.Id equals its HostName, so the key used by the
        /// reference callbacks matches the one AddHost looks up.
        /// </summary>
        private readonly Dictionary<string, HostStateService> hostStateServices = new Dictionary<string, HostStateService>();
        public IEnumerable<HostStateService> HostStateServices { get { return hostStateServices.Values; } }

        private void OnFirstHostReferenceAdded(HostStateService hostState)
        {
            lock (hostStateServices)
                hostStateServices[hostState.Id] = hostState;
        }
        private void OnLastHostReferenceRemoved(HostStateService hostState)
        {
            lock (hostStateServices)
            {
                HostStateService current;
                // Example: after RemoveHost and a fresh AddHost for the same name, disposing a
                // reference to the old object leaves the new entry in place.
                if (hostStateServices.TryGetValue(hostState.Id, out current) && current == hostState)
                    hostStateServices.Remove(hostState.Id);
            }
        }

        /// <summary>
        /// Returns null for hosts without an entry, which makes each HostService handler below
        /// ignore them.
        /// </summary>
        private HostStateService GetHostStateService(Host host)
        {
            lock (hostStateServices)
            {
                HostStateService hostState;
                if (hostStateServices.TryGetValue(host.Name, out hostState))
                    return hostState;
            }
            return null;
        }

        private void hostService_AddingHost(AddingHostEventArgs eventArgs)
        {
            if (AddingHost != null)
                AddingHost(eventArgs);
        }

        /// <summary>
        /// Connected wins. A disconnected host reads as Locked after an authentication failure and
        /// as Missing otherwise, and a null host reads as Unknown.
        /// </summary>
        private static HostStateService.StateEnum GetHostState(Host host)
        {
            if (host == null)
                return HostStateService.StateEnum.Unknown;
            if (host.Connected)
                return HostStateService.StateEnum.Present;
            return host.AuthenticationFailed ? HostStateService.StateEnum.Locked : HostStateService.StateEnum.Missing;
        }

        /// <summary>
        /// Connected, failed and disconnected notifications all recompute the state from the Host
        /// itself rather than from the kind of event.
        /// </summary>
        private void hostService_HostConnected(Host host)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.State = GetHostState(host);
        }
        private void hostService_HostConnectionFailed(Host host)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.State = GetHostState(host);
        }
        private void hostService_HostDisconnected(Host host)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.State = GetHostState(host);
        }

        private void hostService_ProbeAdded(Host host, Probe probe)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.ProbeAdded(probe);
        }
        private void hostService_ProbeRemoved(Host host, Probe probe)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.ProbeRemoved(probe);
        }

        private void hostService_PortActivated(Host host, Probe probe, Port port)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.PortActivated(probe, port);
        }
        private void hostService_PortDeactivated(Host host, Probe probe, Port port)
        {
            var state = GetHostStateService(host);
            if (state != null)
                state.PortDeactivated(probe, port);
        }

        private void hostService_CallChanged(Host host, Probe probe, Port port, Call call, CallState callState)
        {
            // Notifications with a null call are not forwarded, so clearing a channel through a
            // null call does not come from this path.
            if (call != null)
            {
                var state = GetHostStateService(host);
                if (state != null)
                    state.CallChanged(probe, port, call, callState);
            }
        }

        /// <summary>
        /// Final hop of the upward chain; these four methods only re-raise the change on this
        /// service's events.
        /// </summary>
        public void OnHostStateChanged(HostStateService sender, HostStateService.StateEnum oldValue, HostStateService.StateEnum newValue)
        {
            if (HostStateChanged != null)
                HostStateChanged(sender, oldValue, newValue);
        }
        public void OnProbeStateChanged(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue)
        {
            if (ProbeStateChanged != null)
                ProbeStateChanged(sender, oldValue, newValue);
        }
        public void OnPortStateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue)
        {
            if (PortStateChanged != null)
                PortStateChanged(sender, oldValue, newValue);
        }
        public void OnChannelStateChanged(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (ChannelStateChanged != null)
                ChannelStateChanged(sender, oldValue, newValue);
        }
    }
}
