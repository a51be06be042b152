/*
 * Tracks one call on a channel of a port and exposes its parties for display. processMessage takes
 * call-state events and copies the state, party fields and Uid into the object, and the reply
 * handler fills the extended fields; both run under a lock on the instance. Connected and Active
 * are derived from CallState, and Duration counts from the first event seen in a connected state.
 * The recording commands and addNotes pass the probe name, port name and Uid to the port's probe
 * host, so they address a recording only once an event has supplied a Uid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selraren.recsClient;

using com.selraren.recsClient.QueueLineState;
using com.selraren.recsClient.Queue;
using com.selraren.Data.Audio;

namespace com.selraren.Data
{
    public class Call
    {
        public Call(
            Port port,
            Channel channel,
            com.selraren.Data.Audio.BaseAudio.AudioFormat audioFormat)
        {
            // Party strings start empty, so the display properties return an empty string rather
            // than null before the first event. Ext0 to Ext9, Comment, TeleService, Origination
            // and Uid keep their defaults until an event or reply sets them.
            CallState = com.selraren.recsClient.QueueLineState.CallState.IDLE;
            CallingPartyNumber = String.Empty;
            CallingPartyName = String.Empty;
            CalledPartyNumber = String.Empty;
            CalledPartyName = String.Empty;
            RedirectPartyNumber = String.Empty;
            RedirectPartyName = String.Empty;
            ConnectedPartyNumber = String.Empty;
            ConnectedPartyName = String.Empty;
            // MinValue marks that no connected event has been seen yet; both Duration and
            // processMessage test for it.
            StartTime = DateTime.MinValue;
            Port = port;
            Channel = channel;
            AutomaticPlayStarted = false;
            AudioFormat = audioFormat;
        }

        // called
        public Port Port { get; private set; }
        public com.selraren.recsClient.QueueLineState.CallState CallState { get; private set; }
        public bool Muted { get; private set; }
        public string CallingPartyNumber { get; private set; }
        public string CallingPartyName { get; private set; }
        public string CalledPartyNumber { get; private set; }
        public string CalledPartyName { get; private set; }
        public string RedirectPartyNumber { get; private set; }
        public string RedirectPartyName { get; private set; }
        public string ConnectedPartyNumber { get; private set; }
        public string ConnectedPartyName { get; private set; }
        public com.selraren.recsClient.Queue.TeleService TeleService { get; private set; }
        public DateTime StartTime { get; private set; }
        public Channel Channel { get; private set; }
        public com.selraren.recsClient.QueueLineState.Origination Origination { get; private set; }
        public ulong Uid { get; private set; }
        public string Ext0 { get; private set; }
        public string Ext1 { get; private set; }
        public string Ext2 { get; private set; }
        public string Ext3 { get; private set; }
        public string Ext4 { get; private set; }
        public string Ext5 { get; private set; }
        public string Ext6 { get; private set; }
        public string Ext7 { get; private set; }
        public string Ext8 { get; private set; }
        public string Ext9 { get; private set; }
        /// <summary>
        /// No method of this class changes it after construction; callers set and test it.
        /// </summary>
        public bool AutomaticPlayStarted { get; set; }
        public com.selraren.Data.Audio.BaseAudio.AudioFormat AudioFormat { get; set; }

        // calling
        public string Comment { get; private set; }


        // public
        // __________________________________________________________

        // utils
        public string CallingParty
        {
            get {
                // Prefers the name with the number in parentheses, and falls back to whichever
                // part is non-empty. For example, name "Reception" with number "100" gives
                // "Reception (100)", and an empty number gives "Reception". With both parts empty,
                // the name is returned as it is.
                if (String.IsNullOrEmpty(CallingPartyNumber))
                {
                    return CallingPartyName;
                }
                else if (String.IsNullOrEmpty(CallingPartyName))
                {
                    return CallingPartyNumber;
                }
                return CallingPartyName + " (" + CallingPartyNumber + ")";
            }
        }

        public string CalledParty
        {
            get
            {
                if (String.IsNullOrEmpty(CalledPartyNumber))
                {
                    return CalledPartyName;
                }
                else if (String.IsNullOrEmpty(CalledPartyName))
                {
                    return CalledPartyNumber;
                }
                return CalledPartyName + " (" + CalledPartyNumber + ")";
            }
        }

        public string RedirectParty
        {
            get
            {
                if (String.IsNullOrEmpty(RedirectPartyNumber))
                {
                    return RedirectPartyName;
                }
                else if (String.IsNullOrEmpty(RedirectPartyName))
                {
                    return RedirectPartyNumber;
                }
                // Reverses the CallingParty layout: the number comes first and no space precedes
                // the parenthesis, so number "200" with name "Desk" gives "200(Desk)".
                return RedirectPartyNumber + "(" + RedirectPartyName + ")";
            }
        }

        public string ConnectedParty
        {
            get
            {
                if (String.IsNullOrEmpty(ConnectedPartyNumber))
                {
                    return ConnectedPartyName;
                }
                else if (String.IsNullOrEmpty(ConnectedPartyName))
                {
                    return ConnectedPartyNumber;
                }
                // Uses the same number-first layout as RedirectParty.
                return ConnectedPartyNumber + "(" + ConnectedPartyName + ")";
            }
        }

        public TimeSpan Duration
        {
            get
            {
                // Returns TimeSpan.MinValue as a sentinel until StartTime is set. After that, the
                // result is local DateTime.Now minus the event time that processMessage stored, so
                // the value keeps growing on each read, even after the call ends.
                TimeSpan returnValue = TimeSpan.MinValue;

                if (StartTime > DateTime.MinValue)
                {
                    returnValue = DateTime.Now.Subtract(StartTime);
                }
                return returnValue;
            }
        }

        public bool Connected
        {
            get
            {
                // Lists the states counted as connected. RELEASE, IDLE, LOGGED_OUT and any state
                // not listed fall through to false.
                switch (CallState)
                {
                    case com.selraren.recsClient.QueueLineState.CallState.RTP_OFFERED:
                    case com.selraren.recsClient.QueueLineState.CallState.CALL_ACCEPTED:
                    case com.selraren.recsClient.QueueLineState.CallState.CALL_PROCEEDING:
                    case com.selraren.recsClient.QueueLineState.CallState.ALERTING:
                    case com.selraren.recsClient.QueueLineState.CallState.CONNECTED:
                    case com.selraren.recsClient.QueueLineState.CallState.HOLD:
                    case com.selraren.recsClient.QueueLineState.CallState.PARK:
                    case com.selraren.recsClient.QueueLineState.CallState.UNHOLD:
                    case com.selraren.recsClient.QueueLineState.CallState.DTMF:
                    case com.selraren.recsClient.QueueLineState.CallState.CONF:
                    case com.selraren.recsClient.QueueLineState.CallState.TRANSFER_ALERTING:
                    case com.selraren.recsClient.QueueLineState.CallState.TRANSFER_COMPLETE:
                    case com.selraren.recsClient.QueueLineState.CallState.TRANSFER_SETUP:
                        return true;
                    case com.selraren.recsClient.QueueLineState.CallState.RELEASE:
                    case com.selraren.recsClient.QueueLineState.CallState.IDLE:
                    default:
                        break;

                }
                return false;
            }
        }

        public bool Active
        {
            get
            {
                // Only RELEASE, IDLE and LOGGED_OUT count as inactive. Every other state makes the
                // call active, including states that Connected reports as false, and
                // Channel.ActiveCall searches for this flag.
                switch (CallState)
                {
                    case com.selraren.recsClient.QueueLineState.CallState.RELEASE:
                    case com.selraren.recsClient.QueueLineState.CallState.IDLE:
                    case com.selraren.recsClient.QueueLineState.CallState.LOGGED_OUT:
                        return false;
                }
                return true;
            }
        }


        // commands
        public void keepRecording()
        {
            // Each recording command forwards the probe name, port name and Uid. Uid stays zero
            // until processMessage has copied one.
            Port.Probe.Host.keepRecording(Port.Probe.Name, Port.Name, Uid);
        }

        public void dropRecording()
        {
            Port.Probe.Host.dropRecording(Port.Probe.Name, Port.Name, Uid);
        }


        public void startRecording()
        {
            Port.Probe.Host.startRecording(Port.Probe.Name, Port.Name, Uid);
        }

        public void stopRecording()
        {
            Port.Probe.Host.stopRecording(Port.Probe.Name, Port.Name, Uid);
        }

        public void muteRecording()
        {
            Port.Probe.Host.muteRecording(Port.Probe.Name, Port.Name, Uid);
        }

        public void addNotes(string note, string additionalNote)
        {
            Port.Probe.Host.addNotes(Port.Probe.Name, Port.Name, Uid, note, additionalNote);

            // update Comment
            this.Comment = note;
            // Ext8 is also filled by processExtendedCallInformationReply, so a later reply
            // overwrites the note stored here. The host is called first, so if that call throws,
            // Comment and Ext8 keep their old values.
            this.Ext8 = additionalNote;

        }

        // call backs (events)
        // __________________________________________________________
        public bool processMessage(CallStateChangeParameter parameter)
        {
            // Returns true only when the event carried party data, which is for any state other
            // than IDLE and LOGGED_OUT. An exception, such as from a null parameter, is logged and
            // the method returns false.
            bool returnValue = false;
            try
            {
                lock (this)
                {
                    // A HOLD event leaves CallState at its previous value and only sets Muted; any
                    // other event stores the new state and clears Muted. For example, the events
                    // CONNECTED, HOLD, CONNECTED give Muted false, true, false, with CallState
                    // CONNECTED throughout.
                    if (parameter.callState != recsClient.QueueLineState.CallState.HOLD)
                    {
                        this.CallState = parameter.callState;
                        this.Muted = false;
                    }
                    else
                    {
                        // Mute
                        this.Muted = true;
                    }

                    // only valid calls must have a value in call state
                    if (parameter.callState != recsClient.QueueLineState.CallState.IDLE &&
                        parameter.callState != recsClient.QueueLineState.CallState.LOGGED_OUT)
                    {
                        // The event's values replace the stored ones on RELEASE and HOLD events
                        // too, so an empty field in the event clears what was stored.
                        this.CallingPartyNumber = parameter.callingParty;
                        this.CallingPartyName = parameter.callingPartyName;
                        this.CalledPartyNumber = parameter.calledParty;
                        this.CalledPartyName = parameter.calledPartyName;
                        this.RedirectPartyNumber = parameter.redirectParty;
                        this.RedirectPartyName = parameter.redirectPartyName;
                        this.ConnectedPartyNumber = parameter.connectedParty;
                        this.ConnectedPartyName = parameter.connectedPartyName;
                        this.TeleService = parameter.teleService;
                        this.Origination = parameter.origination;
                        this.Uid = parameter.uid;
                        returnValue = true;
                    }

                    // Connected reads the CallState assigned just above. The start time therefore
                    // comes from the first event that puts the call into a connected state, and it
                    // is never reset afterwards.
                    if (Connected == true && StartTime == System.DateTime.MinValue)
                    {
                        this.StartTime = parameter.eventTime;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.exception(ex);
            }
            return returnValue;
        }

        // process replies
        public void processExtendedCallInformationReply(ExtendedCallInformationParameter parameter)
        {
            lock (this)
            {
                // ext must hold at least ten entries. A shorter one throws, and unlike
                // processMessage, nothing here catches the exception.
                this.Ext0 = parameter.ext[0];
                this.Ext1 = parameter.ext[1];
                this.Ext2 = parameter.ext[2];
                this.Ext3 = parameter.ext[3];
                this.Ext4 = parameter.ext[4];
                this.Ext5 = parameter.ext[5];
                this.Ext6 = parameter.ext[6];
                this.Ext7 = parameter.ext[7];
                this.Ext8 = parameter.ext[8];
                this.Ext9 = parameter.ext[9];
            }
        }

        public void processCommentReply(CommentParameter parameter)
        {
            lock (this)
            {
            }
        }
    }
}
