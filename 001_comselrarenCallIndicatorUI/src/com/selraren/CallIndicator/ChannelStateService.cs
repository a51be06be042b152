/*
 * Tracks the effective state and party details of one channel on a port by combining its own
 * call-derived state with the state of the owning PortStateService. Call updates arrive through
 * CallChanged, which copies the party fields and then sets State. Port changes arrive through the
 * subscription made in the constructor. Either path works out the combined state before and after
 * the change, and StateChanged is raised only when the two differ. A change caused by the channel
 * itself is also passed up to the port service, while a change caused by the port is raised only
 * locally, guarded by the portStateChanged flag.
 */
using com.selraren.CallIndicator.UI.Model;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator
{
    public class ChannelStateService
    {
        public delegate void StateChangedEventHandler(ChannelStateService sender, ChannelStateEnum oldValue, ChannelStateEnum newValue);
        public event StateChangedEventHandler StateChanged;

        /// <summary>
        /// Raw state from the last call update; readers should use State, which folds in the port's
        /// state.
        /// </summary>
        private ChannelStateEnum state;
        private readonly PortStateService portStateService;
        /// <summary>
        /// Set only while a port change is being handled, so OnStateChanged does not report that
        /// change back to the port service that caused it.
        /// </summary>
        private bool portStateChanged;

        /// <summary>
        /// Uid of the call whose details are shown; it becomes zero after a null call clears the
        /// channel.
        /// </summary>
        private ulong callUid;

        public ChannelStateService(PortStateService portStateService, string name)
        {
            this.portStateService = portStateService;
            this.portStateService.StateChanged += portState_StateChanged;
            Name = name;
        }

        public string Name { get; private set; }
        public string Id
        {
            get { return BuildId(portStateService, Name); }
        }
        public string PortName
        {
            get { return portStateService.Name; }
        }
        public string CustomPortName
        {
            get { return portStateService.CustomName; }
        }
        public string Serial
        {
            get { return portStateService.Serial; }
        }
        public string HostName
        {
            get { return portStateService.HostName; }
        }

        public ChannelStateEnum State
        {
            get { return GetAccumulatedState(portStateService.State, state); }
            set
            {
                if (state != value)
                {
                    // Old and new are both combined values, so a raw change hidden by a missing or
                    // deactivated port raises no event. Example: with the port Deactivated,
                    // setting raw Idle to Connected gives Deactivated both times, so nothing is
                    // raised.
                    var oldValue = State;
                    state = value;
                    var newValue = State;
                    if (oldValue != newValue)
                        OnStateChanged(oldValue, newValue);
                }
            }
        }
        public string CallingPartyNumber { get; private set; }
        public string CallingPartyName { get; private set; }
        public string CalledPartyNumber { get; private set; }
        public string CalledPartyName { get; private set; }
        public Origination CallOrigination { get; private set; }

        /// <summary>
        /// A Missing or Deactivated port overrides the channel. Otherwise raw Missing, Deactivated
        /// and Idle all read as Idle, so an active port with a raw Deactivated channel reports
        /// Idle, while Connecting and Connected pass through unchanged.
        /// </summary>
        private static ChannelStateEnum GetAccumulatedState(PortStateService.StateEnum portState, ChannelStateEnum channelState)
        {
            switch (portState)
            {
                case PortStateService.StateEnum.Missing:
                    return ChannelStateEnum.Missing;
                case PortStateService.StateEnum.Deactivated:
                    return ChannelStateEnum.Deactivated;
                default:
                    switch (channelState)
                    {
                        case ChannelStateEnum.Missing:
                        case ChannelStateEnum.Deactivated:
                        case ChannelStateEnum.Idle:
                            return ChannelStateEnum.Idle;
                        default:
                            return channelState;
                    }
            }
        }

        private void portState_StateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue)
        {
            portStateChanged = true;
            // Both values use the same raw channel state and differ only in the port state, so
            // only a port change that shows through the combination is reported.
            var state = GetAccumulatedState(oldValue, this.state);
            var accState = GetAccumulatedState(newValue, this.state);
            if (state != accState)
                OnStateChanged(state, accState);
            portStateChanged = false;
        }

        public static string BuildId(PortStateService portState, string name)
        {
            // Example: a port Id of P and a channel name of 1 give P/1.
            return portState.Id + "/" + name;
        }

        public void CallChanged(Call call, CallState callState)
        {
            if (call != null)
            {
                // Updates for a different call are dropped unless that call is active, so an ended
                // call cannot overwrite the details of the call the channel is showing.
                if (callUid != call.Uid && !call.Active)
                    return;
                // Party fields are set before State, so StateChanged handlers already see the new
                // call's details.
                CallingPartyNumber = call.CallingPartyNumber;
                CallingPartyName = call.CallingPartyName;
                CalledPartyNumber = call.CalledPartyNumber;
                CalledPartyName = call.CalledPartyName;
                CallOrigination = call.Origination;
                callUid = call.Uid;

                // Connected takes precedence over the call state. Otherwise only Initiated or
                // Alerting mean Connecting, and every other state returns the channel to Idle.
                if (call.Connected)
                    State = ChannelStateEnum.Connected;
                else
                {
                    switch (callState)
                    {
                        case CallState.Initiated:
                        case CallState.Alerting:
                            State = ChannelStateEnum.Connecting;
                            break;
                        default:
                            State = ChannelStateEnum.Idle;
                            break;
                    }
                }
            }
            else
            {
                // A null call clears the details, sets Origination.invalid and resets the tracked
                // uid to zero. After that, only an active call or one with uid zero is taken next.
                CallingPartyNumber = string.Empty;
                CallingPartyName = string.Empty;
                CalledPartyNumber = string.Empty;
                CalledPartyName = string.Empty;
                CallOrigination = Origination.invalid;
                State = ChannelStateEnum.Idle;
                callUid = 0;
            }
        }

        private void OnStateChanged(ChannelStateEnum oldValue, ChannelStateEnum newValue)
        {
            if (StateChanged != null)
                StateChanged(this, oldValue, newValue);
            // Local handlers always run; the port service is told only when the change did not
            // come from the port.
            if (!portStateChanged)
                portStateService.OnChannelStateChanged(this, oldValue, newValue);
        }
    }
}
