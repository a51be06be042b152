/*
 * Mirrors one configured port of one host and probe into a fixed set of local B-channel states,
 * applying the configured local- and remote-party filters to calls in progress. The constructor
 * builds the filter regexes, creates channels 1 to MaxChannels, subscribes to the shared host
 * service's channel, port and host events, and then copies the current live state once. Incoming
 * events are matched by host name, probe serial and port name, mapped onto the local channels and
 * forwarded to the owning GroupState. The inOnStateChanged flag, shared by all forwarding paths,
 * drops nested notifications so a port-wide refresh is reported once. Dispose unsubscribes and
 * releases the host reference.
 */
using com.selraren.ServiceAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace com.selraren.CallIndicator.UI.Model
{
    class FilterredPortState : IDisposable
    {
        private readonly GroupState groupState;
        private readonly IPortConfigModel portConfigModel;
        private readonly Regex filterRemoteParty;
        private readonly Regex filterLocalParty;
        /// <summary>
        /// Keyed by B-channel number, 1 to MaxChannels. The sorted order makes ChannelStates list
        /// the channels by number.
        /// </summary>
        private readonly SortedDictionary<int, IChannelState> channelStates =
            new SortedDictionary<int, IChannelState>();
        /// <summary>
        /// Counted reference to the shared host service. Dispose sets it to null, and
        /// HostStateService then returns null.
        /// </summary>
        private ReferenceCountedObject<HostStateService>.Reference hostStateReference;
        /// <summary>
        /// Set while a notification is being forwarded or a port refresh is running; while it is
        /// true, further notifications to the group are dropped.
        /// </summary>
        private bool inOnStateChanged;

        public FilterredPortState(
            GroupState groupState,
            IPortConfigModel portConfigModel,
            ReferenceCountedObject<HostStateService>.Reference hostStateReference)
        {
            this.groupState = groupState;
            this.portConfigModel = portConfigModel;
            this.hostStateReference = hostStateReference;

            // Both regexes are built once here, so later edits to the config's filter lists do not
            // affect this instance.
            this.filterLocalParty = BuildFilterRegex(this.portConfigModel.LocalPartyFilter);
            this.filterRemoteParty = BuildFilterRegex(this.portConfigModel.RemotePartyFilter);

            this.Name = this.portConfigModel.PortName;
            // Example: group "1", host "h1", probe "S1" and port "P0" give "1-h1:S1-P0", and each
            // channel then appends "-B1", "-B2" and so on.
            this.Id = this.groupState.Id + "-" +
                this.portConfigModel.HostName + ":" + this.portConfigModel.ProbeName + "-" + this.Name;

            // Channels exist for every configured slot before any live data arrives. Their State
            // starts as Unknown, the enum's zero value.
            for (var m = 1; m <= portConfigModel.MaxChannels; m++)
            {
                this.channelStates[m] = new ChannelState(this, m);
            }

            // Stays at MaxChannels until the live port reports its AvailableBChannels.
            this.AvailableChannels = portConfigModel.MaxChannels;

            // These handlers keep this object reachable from the shared service until Dispose
            // removes them.
            this.hostStateReference.Object.ChannelStateChanged += GlobalChannelStateChanged;
            this.hostStateReference.Object.PortStateChanged += GlobalPortStateChanged;
            this.hostStateReference.Object.StateChanged += GlobalHostStateChanged;

            // Runs after the channels exist, because UpdateChannelState writes into channelStates.
            this.InitState();
        }

        public HostStateService HostStateService
        {
            get
            {
                // Null after Dispose; GroupState treats that as an Unknown host state.
                return hostStateReference?.Object;
            }
        }

        /// <summary>
        /// Turns wildcard patterns into one anchored alternation: "*" becomes ".*", "?" becomes
        /// ".", and everything else is taken literally through Regex.Escape. For example, ["12*",
        /// "3?"] gives ^((12.*)|(3.))$, so "1234" and "35" match but "412" and "3" do not. An empty
        /// list gives ".*", which matches any string, including the "" used for a missing number.
        /// </summary>
        private Regex BuildFilterRegex(ICollection<string> stringList)
        {
            Regex re = null;
            if (stringList.Count > 0)
            {
                var b = new StringBuilder();
                foreach (var filter in stringList)
                {
                    b.Append(b.Length == 0 ? "^(" : "|");
                    b.Append('(');
                    b.Append(Regex.Escape(filter).Replace("\\*", ".*").Replace("\\?", "."));
                    b.Append(')');
                }
                b.Append(")$");
                re = new Regex(b.ToString());
            }
            else
            {
                re = new Regex(".*");
            }

            return re;
        }

        /// <summary>
        /// Raised for every channel of every port on the host service. Only channels whose host,
        /// probe serial and port name equal this port's config are handled.
        /// </summary>
        private void GlobalChannelStateChanged(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (sender.HostName == this.portConfigModel.HostName &&
                sender.Serial == this.portConfigModel.ProbeName &&
                sender.PortName == this.portConfigModel.PortName)
            {
                UpdateChannelState(sender);
            }
        }

        private void UpdateChannelState(ChannelStateService channelStateService)
        {
            // The channel number is read from the name after its first character, so "B2" gives 2.
            // Names that do not parse, and numbers with no slot (0, or above MaxChannels), are
            // ignored.
            if (int.TryParse(channelStateService.Name.Substring(1), out var nr) &&
                this.channelStates.TryGetValue(nr, out var channelState))
            {
                // The constructor creates every entry as a ChannelState, so the cast gives the
                // type with a settable State.
                var localChannelState = channelState as ChannelState;
                var globalChannelState = channelStateService.State;
                switch (globalChannelState)
                {
                    // Only connecting and connected calls are checked against the filters; idle,
                    // missing, deactivated and unknown states pass through unchanged.
                    case ChannelStateEnum.Connected:
                    case ChannelStateEnum.Connecting:
                        {
                            // A call that fails either filter is shown as FilterredOut. Setting
                            // the same value again does nothing, so repeated events with the same
                            // outcome notify no one.
                            localChannelState.State =
                                this.MatchesFilter(channelStateService) ?
                                    channelStateService.State :
                                    ChannelStateEnum.FilterredOut;
                            break;
                        }
                    default:
                        {
                            localChannelState.State = channelStateService.State;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Refreshes every channel of the matching port while the flag holds back per-channel
        /// notifications, then reports a single port change to the group.
        /// </summary>
        private void GlobalPortStateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue)
        {
            if (sender.HostName == this.portConfigModel.HostName &&
                sender.Serial == this.portConfigModel.ProbeName &&
                sender.Name == this.portConfigModel.PortName)
            {
                this.inOnStateChanged = true;
                this.AvailableChannels = sender.AvailableBChannels;

                foreach (var ch in sender.ChannelStateServices)
                {
                    UpdateChannelState(ch);
                }

                // Cleared before OnPortStateChanged, which would otherwise see the flag set and
                // drop the report.
                this.inOnStateChanged = false;

                OnPortStateChanged();
            }
        }

        /// <summary>
        /// Walks the host's probe and port services to find this port's current data. If the host
        /// name differs, or no probe or port matches, the channels stay Unknown and
        /// AvailableChannels stays at MaxChannels.
        /// </summary>
        private void InitState()
        {
            if (this.hostStateReference.Object.HostName == portConfigModel.HostName)
            {
                foreach (var probe in this.hostStateReference.Object.ProbeStateServices)
                {
                    if (probe.Serial == this.portConfigModel.ProbeName)
                    {
                        foreach (var port in probe.PortStateServices)
                        {
                            if (port.Name == this.portConfigModel.PortName)
                            {
                                this.AvailableChannels = port.AvailableBChannels;

                                foreach (var ch in port.ChannelStateServices)
                                {
                                    UpdateChannelState(ch);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the host name is compared. The group then recomputes its state from the hosts of
        /// all its ports.
        /// </summary>
        private void GlobalHostStateChanged(HostStateService sender, HostStateService.StateEnum oldValue, HostStateService.StateEnum newValue)
        {
            if (sender.HostName == this.portConfigModel.HostName)
            {
                OnHostStateChanged(sender.HostName, newValue);
            }
        }

        /// <summary>
        /// For a call from the network (NT) the called number is the local party; otherwise the calling number is.
        /// A null number is treated as "". An invalid origination never matches, so that channel
        /// shows as FilterredOut.
        /// </summary>
        private bool MatchesFilter(ChannelStateService channelState)
        {
            bool matches = false;
            if (channelState.CallOrigination != Origination.invalid)
            {
                string localParty;
                string remoteParty;
                if (channelState.CallOrigination == Origination.NT)
                {
                    localParty = channelState.CalledPartyNumber ?? "";
                    remoteParty = channelState.CallingPartyNumber ?? "";
                }
                else
                {
                    localParty = channelState.CallingPartyNumber ?? "";
                    remoteParty = channelState.CalledPartyNumber ?? "";
                }

                // Both filters must match. An empty list on one side accepts anything, so a local
                // filter of ["2*"] with no remote filter accepts local "200" from any caller.
                matches = this.filterLocalParty.IsMatch(localParty) && this.filterRemoteParty.IsMatch(remoteParty);
            }
            return matches;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Returns the dictionary's live value collection in channel-number order.
        /// </summary>
        public IEnumerable<IChannelState> ChannelStates
        {
            get
            {
                return this.channelStates.Values;
            }
        }

        public int AvailableChannels { get; private set; }


        /// <summary>
        /// Called by the ChannelState.State setter. During a port refresh, or while another
        /// notification is being forwarded, the flag is set and the change is not passed on.
        /// </summary>
        public void OnChannelStateChanged(IChannelState channelState)
        {
            if (!this.inOnStateChanged)
            {
                this.inOnStateChanged = true;
                groupState.OnChannelStateChanged(channelState);
                this.inOnStateChanged = false;
            }
        }

        private void OnPortStateChanged()
        {
            if (!this.inOnStateChanged)
            {
                this.inOnStateChanged = true;
                this.groupState.OnPortStateChanged(this);
                this.inOnStateChanged = false;
            }
        }

        private void OnHostStateChanged(string hostName, HostStateService.StateEnum newState)
        {
            if (!this.inOnStateChanged)
            {
                this.inOnStateChanged = true;
                this.groupState.OnHostStateChanged(hostName, newState);
                this.inOnStateChanged = false;
            }
        }

        /// <summary>
        /// Unsubscribes all three handlers before disposing the counted reference. A second call
        /// does nothing because the reference is null after the first.
        /// </summary>
        public void Dispose()
        {
            if (this.hostStateReference != null)
            {
                this.hostStateReference.Object.ChannelStateChanged -= GlobalChannelStateChanged;
                this.hostStateReference.Object.PortStateChanged -= GlobalPortStateChanged;
                this.hostStateReference.Object.StateChanged -= GlobalHostStateChanged;
                this.hostStateReference.Dispose();
                this.hostStateReference = null;
            }
        }
    }
}
