using System;
using System.Xml.Serialization;
using System.Diagnostics;
using com.selraren.ServiceAPI;

namespace com.selraren.Data
{
    /// <summary>
    /// Client-side view of one monitored call; recording commands are forwarded to the host through
    /// the owning port and probe.
    /// </summary>
    public class Call
    {

        /// <summary>
        /// Initializes a new instance of the Call class.
        /// </summary>
        /// <param name="port">Reference to parent port.</param>
        public Call(Port port, string queueName, AudioFormat audioFormat)
        {
            // Starts with empty strings so the party presentations return empty text rather than
            // null before the first state message.
            CallState = global::com.selraren.ServiceAPI.CallState.Released;
            CallingPartyNumber = string.Empty;
            CallingPartyName = string.Empty;
            CalledPartyNumber = string.Empty;
            CalledPartyName = string.Empty;
            RedirectPartyNumber = string.Empty;
            RedirectPartyName = string.Empty;
            ConnectedPartyNumber = string.Empty;
            ConnectedPartyName = string.Empty;
            // MinValue marks a call that has not yet connected; Duration and ProcessMessage both
            // test for it.
            StartTime = DateTime.MinValue;

            this.Port = port;
            QueueName = queueName;

            AutomaticPlayStarted = false;

            AudioFormat = audioFormat;
        }

        #region Public Properties

        /// <summary>
        /// Reference to parent port.
        /// </summary>
        public Port Port { get; private set; }

        /// <summary>
        /// The queue that this call belongs to
        /// </summary>
        public string QueueName { get; private set; }

        /// <summary>
        /// Current state of the call.
        /// </summary>
        public CallState CallState { get; private set; }

        /// <summary>
        /// States if the call is currently muted.
        /// </summary>
        public bool Muted { get; private set; }

        /// <summary>
        /// Calling Party Number
        /// </summary>
        public string CallingPartyNumber { get; private set; }

        /// <summary>
        /// Calling Party Name
        /// </summary>
        public string CallingPartyName { get; private set; }

        /// <summary>
        /// Called Party Number
        /// </summary>
        public string CalledPartyNumber { get; private set; }

        /// <summary>
        /// Called Party Name
        /// </summary>
        public string CalledPartyName { get; private set; }

        /// <summary>
        /// Redirect Party Number
        /// </summary>
        public string RedirectPartyNumber { get; private set; }

        /// <summary>
        /// Redirect Party Name
        /// </summary>
        public string RedirectPartyName { get; private set; }

        /// <summary>
        /// Connected Number
        /// </summary>
        public string ConnectedPartyNumber { get; private set; }

        /// <summary>
        /// Connected Party Name
        /// </summary>
        public string ConnectedPartyName { get; private set; }

        /// <summary>
        /// The TS of the call.
        /// </summary>
        public TeleService TeleService { get; private set; }

        /// <summary>
        /// The start time of the call
        /// </summary>
        public DateTime StartTime { get; private set; }


        /// <summary>
        /// The origination of the call
        /// </summary>
        public Origination Origination { get; private set; }

        /// <summary>
        /// The UID of the call
        /// </summary>
        public UInt64 Uid { get; private set; }

        /// <summary>
        /// Extended parameter Ext0
        /// </summary>
        public string Ext0 { get; private set; }

        /// <summary>
        /// Extended parameter Ext1
        /// </summary>
        public string Ext1 { get; private set; }

        /// <summary>
        /// Extended parameter Ext2
        /// </summary>
        public string Ext2 { get; private set; }

        /// <summary>
        /// Extended parameter Ext3
        /// </summary>
        public string Ext3 { get; private set; }

        /// <summary>
        /// Extended parameter Ext4
        /// </summary>
        public string Ext4 { get; private set; }

        /// <summary>
        /// Extended parameter Ext5
        /// </summary>
        public string Ext5 { get; private set; }

        /// <summary>
        /// Extended parameter Ext6
        /// </summary>
        public string Ext6 { get; private set; }

        /// <summary>
        /// Extended parameter Ext7
        /// </summary>
        public string Ext7 { get; private set; }

        /// <summary>
        /// Extended parameter Ext8
        /// </summary>
        public string Ext8 { get; private set; }

        /// <summary>
        /// Extended parameter Ext9
        /// </summary>
        public string Ext9 { get; private set; }

        /// <summary>
        /// Should the call be played
        /// </summary>
        public bool AutomaticPlayStarted { get; set; }

        /// <summary>
        /// The audio format of the call recording
        /// </summary>
        public AudioFormat AudioFormat { get; set; }


        /// <summary>
        /// The comment of the call
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// Returns the best presentation of the calling party number and name from the given call
        /// </summary>
        public string CallingParty
        {
            get
            {
                // When both number and name are empty this returns the name, which may be empty or
                // null.
                if (string.IsNullOrEmpty(CallingPartyNumber))
                {
                    return CallingPartyName;
                }
                if (string.IsNullOrEmpty(CallingPartyName))
                {
                    return CallingPartyNumber;
                }
                // Shows the name first, as in "Alice (1234)", while RedirectParty and
                // ConnectedParty put the number first with no space.
                return CallingPartyName + " (" + CallingPartyNumber + ")";
            }
        }

        /// <summary>
        /// Returns the best presentation of the called party number and name from the given call
        /// </summary>
        public string CalledParty
        {
            get
            {
                if (string.IsNullOrEmpty(CalledPartyNumber))
                {
                    return CalledPartyName;
                }
                if (string.IsNullOrEmpty(CalledPartyName))
                {
                    return CalledPartyNumber;
                }
                return CalledPartyName + " (" + CalledPartyNumber + ")";
            }
        }
        /// <summary>
        /// Returns the best presentation of the redirect party number and name from the given call
        /// </summary>
        public string RedirectParty
        {
            get
            {
                if (string.IsNullOrEmpty(RedirectPartyNumber))
                {
                    return RedirectPartyName;
                }
                if (string.IsNullOrEmpty(RedirectPartyName))
                {
                    return RedirectPartyNumber;
                }
                return RedirectPartyNumber + "(" + RedirectPartyName + ")";
            }
        }
        /// <summary>
        /// Returns the best presentation of the connected party number and name from the given call
        /// </summary>
        public string ConnectedParty
        {
            get
            {
                if (string.IsNullOrEmpty(ConnectedPartyNumber))
                {
                    return ConnectedPartyName;
                }
                if (string.IsNullOrEmpty(ConnectedPartyName))
                {
                    return ConnectedPartyNumber;
                }
                return ConnectedPartyNumber + "(" + ConnectedPartyName + ")";
            }
        }

        /// <summary>
        /// Returns the amount of time this call has had an active connection, or returns min value if this call has never been connected
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                var res = TimeSpan.MinValue;
                // StartTime stays at MinValue until the call connects, so Duration returns
                // TimeSpan.MinValue as a "never connected" marker.
                if (StartTime > DateTime.MinValue)
                    res = DateTime.Now.Subtract(StartTime);
                return res;
            }
        }

        /// <summary>
        /// States if this call is currently connected
        /// </summary>
        public bool Connected
        {
            get
            {
                // Besides connected states this includes setup and teardown states such as
                // Alerting and Disconnected, so true means the call is anywhere in its lifetime.
                switch (CallState)
                {
                    case global::com.selraren.ServiceAPI.CallState.Initiated:
                    case global::com.selraren.ServiceAPI.CallState.Alerting:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedRecordAutomatically:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedTaggedForDeletion:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedRecordManually:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedPaused:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedDeleted:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedMuted:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedLocked:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedFilteredOut:
                    case global::com.selraren.ServiceAPI.CallState.ConnectedFax:
                    case global::com.selraren.ServiceAPI.CallState.DisconnectedWaitingForCallMatch:
                    case global::com.selraren.ServiceAPI.CallState.RetrievedRecordAutomatically:
                    case global::com.selraren.ServiceAPI.CallState.RetrievedTaggedForDeletion:
                    case global::com.selraren.ServiceAPI.CallState.RetrievedLocked:
                    case global::com.selraren.ServiceAPI.CallState.RetrievedFilteredOut:
                    case global::com.selraren.ServiceAPI.CallState.Parked: return true;
                    default: return false;
                }
            }
        }

        /// <summary>
        /// States if this call is active i.e. does not represent hardware resources.
        /// </summary>
        public bool Active
        {
            get
            {
                // Only Released counts as inactive; every other state,
                // including unknown ones, is active.
                switch (CallState)
                {
                    case global::com.selraren.ServiceAPI.CallState.Released: return false;
                    default: return true;
                }
            }
        }

        /// <summary>
        /// Returns the channel name of the call based upon the queue name
        /// </summary>
        public string ChannelName
        {
            // Expects the queue name to contain a '/', taking the text after the first one, so
            // "a/b/c" gives "b"; a name without a slash throws.
            get { return this.QueueName.Split('/')[1]; }
        }

        #endregion Public Properties


        /// <summary>
        /// Called if this call should be recorded regardless configuration
        /// </summary>
        public void KeepRecording()
        {
            ProcessCallStateChange(Port.Probe.Host.KeepRecording(Port.Probe.Name, Port.Name, Uid));
        }

        /// <summary>
        /// Called if this call should not be recorded regardless configuration
        /// </summary>
        public void DropRecording()
        {
            ProcessCallStateChange(Port.Probe.Host.DropRecording(Port.Probe.Name, Port.Name, Uid));
        }

        /// <summary>
        /// Called if this call should be recorded
        /// </summary>
        public void StartRecording()
        {
            ProcessCallStateChange(Port.Probe.Host.StartRecording(Port.Probe.Name, Port.Name, Uid));
        }

        /// <summary>
        /// Called if this call should stop being recorded
        /// </summary>
        public void StopRecording()
        {
            ProcessCallStateChange(Port.Probe.Host.StopRecording(Port.Probe.Name, Port.Name, Uid));
        }

        /// <summary>
        /// Called if this call should be muted
        /// </summary>
        public void MuteRecording()
        {
            ProcessCallStateChange(Port.Probe.Host.MuteRecording(Port.Probe.Name, Port.Name, Uid));
        }

        /// <summary>
        /// Applies the host's reply to a recording command and then tells the host the call
        /// changed.
        /// </summary>
        private void ProcessCallStateChange(CallState? callState)
        {
            // A null reply from the host leaves state untouched and raises no change notification.
            if (callState == null) return;

            UpdateCallState(callState.Value);
            // Reports this.CallState, which after a mute is still the earlier state, so
            // subscribers must check Muted to see the mute.
            Port.Probe.Host.OnCallChanged(Port.Probe.Host, Port.Probe, Port, this, this.CallState);
        }
        /// <summary>
        /// A ConnectedMuted reply only sets Muted and keeps the previous CallState; any other state
        /// replaces CallState and clears Muted.
        /// </summary>
        private void UpdateCallState(CallState callState)
        {
            if (callState == global::com.selraren.ServiceAPI.CallState.ConnectedMuted)
                Muted = true;
            else
            {
                CallState = callState;
                Muted = false;
            }
        }

        /// <summary>
        /// Write a call note to the SR.
        /// </summary>
        /// <param name="note">Text of the call note.</param>
        public void AddNotes(string note, string additionalNote)
        {
            Port.Probe.Host.AddNotes(Port.Probe.Name, Port.Name, Uid, note, additionalNote);
            // Local fields are updated after the host call, so they stay unchanged if that call
            // throws.
            Comment = note;
            // The additional note is kept in Ext8, the same field that extended call information
            // later overwrites.
            Ext8 = additionalNote;
        }

         /// <summary>
         /// Adds real time media for this call
         /// </summary>
         /// <param name="enable">Is Real
         /// Time Media Enabled</param>
         /// <param name="inboundSdp">The inbound sdp of the real time media channel</param>
         /// <param name="outboundSdp">The outbound sdp of the real time media channel</param>
         public void EnableRtpMedia(bool enable, string inboundSdp, string outboundSdp)
        {
            Port.Probe.Host.EnableRtpMedia(enable, Uid, inboundSdp, outboundSdp);
        }

        /// <summary>
        /// Process the call state change parameter
        /// </summary>
        /// <param name="parameter">The call state change parameter</param>
        public bool ProcessMessage(ICallStateChangeParameter parameter)
        {
            var isValidState = false;
            try
            {
                // Locks on the call itself; the extended info and comment handlers take the same
                // lock so updates from different messages do not interleave.
                lock (this)
                {
                    UpdateCallState(parameter.CallState);

                    // Released messages update the state only; party details, Uid
                    // and TeleService keep their last values and the method returns false.
                    if (parameter.CallState != global::com.selraren.ServiceAPI.CallState.Released)
                    {
                        CallingPartyNumber = parameter.CallingParty;
                        CallingPartyName = parameter.CallingPartyName;
                        CalledPartyNumber = parameter.CalledParty;
                        CalledPartyName = parameter.CalledPartyName;
                        RedirectPartyNumber = parameter.RedirectParty;
                        RedirectPartyName = parameter.RedirectPartyName;
                        ConnectedPartyNumber = parameter.ConnectedParty;
                        ConnectedPartyName = parameter.ConnectedPartyName;
                        TeleService = parameter.TeleService;
                        Origination = parameter.Origination;
                        Uid = parameter.Uid;

                        isValidState = true;
                    }

                    // The start time is taken from the first message that puts the call in a
                    // Connected state and is never moved afterwards.
                    if (Connected && StartTime == DateTime.MinValue)
                        StartTime = parameter.EventTime;
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and the method returns whatever isValidState had reached,
                // so a partial update can return false.
                Logging.Exception(e);
            }
            return isValidState;
        }

        /// <summary>
        /// Process the extended call information
        /// </summary>
        /// <param name="parameter">The extended call information</param>
        public void ProcessExtendedCallInformationReply(IExtendedCallInformationParameter parameter)
        {
            lock (this)
            {
                // Expects at least ten entries in Ext; a shorter array throws out of this method
                // with earlier fields already assigned.
                Ext0 = parameter.Ext[0];
                Ext1 = parameter.Ext[1];
                Ext2 = parameter.Ext[2];
                Ext3 = parameter.Ext[3];
                Ext4 = parameter.Ext[4];
                Ext5 = parameter.Ext[5];
                Ext6 = parameter.Ext[6];
                Ext7 = parameter.Ext[7];
                Ext8 = parameter.Ext[8];
                Ext9 = parameter.Ext[9];
            }
        }

        /// <summary>
        /// Process the call comment
        /// </summary>
        /// <param name="parameter">The call comment</param>
        public void ProcessCommentReply(ICommentParameter parameter)
        {
            lock (this)
            {
                Comment = parameter.Comment;
            }
        }
    }
}
