using com.selraren.Logging;
using com.selraren.ServiceAPI;
using JulMar.Atapi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;

namespace com.selraren.TapiConnector
{
    using Logging = com.selraren.Logging.Logging;
    using CallState = JulMar.Atapi.CallState;

    /// <summary>
    /// holds call information
    /// </summary>
    public class Call : IDisposable
    {
        /// <summary>
        /// counter for instance in instantiation
        /// </summary>
        static int instanceCounter;

        /// <summary>
        /// back-reference to TAPI Connector
        /// </summary>
        TapiConnector tapiConnector;

        /// <summary>
        /// associated Tapi Calls
        /// </summary>
        internal LinkedList<RelatedTapiCall> relatedTapiCalls = new LinkedList<RelatedTapiCall>();
        internal class RelatedTapiCall
        {
            /// <summary>
            /// called line
            /// </summary>
            public Line Line { get; set; }

            /// <summary>
            /// TAPI call
            /// </summary>
            public TapiCall TapiCall { get; set; }

            /// <summary>
            /// call has been connected
            /// </summary>
            public bool Connected { get; set; }

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="tapiCall"></param>
            /// <param name="line"></param>
            /// <param name="connected"></param>
            public RelatedTapiCall(TapiCall tapiCall, Line line, bool connected)
            {
                Connected = connected;
                TapiCall = tapiCall;
                Line = line;
            }
        }

        /// <summary>
        /// id that was sent to eyeSDN as UID
        /// </summary>
        private ulong? sentUid = null;

        /// <summary>
        /// setup time that was sent to eyeSDN
        /// </summary>
        private DateTime? sentSetupTime = null;

        /// <summary>
        /// alerting time that was sent to eyeSDN
        /// </summary>
        private DateTime? sentAlertingTime = null;

        /// <summary>
        /// connected time that was sent to eyeSDN
        /// </summary>
        private DateTime? sentConnectedTime = null;

        /// <summary>
        /// true if one of the associated Tapi Calls indicated that it has been connected
        /// </summary>
        private bool connected = false;

        /// <summary>
        /// time when the call was transferred
        /// </summary>
        private DateTime? transferTime = null;

        /// <summary>
        /// transfer time that was sent to eyeSDN
        /// </summary>
        private DateTime? sentTransferTime = null;

        /// <summary>
        /// disconnect time that was sent to eyeSDN
        /// </summary>
        private DateTime? sentDisconnectTime = null;

        /// <summary>
        /// call origination
        /// </summary>
        private Origination? origination = null;

        /// <summary>
        /// origination that was sent to eyeSDN
        /// </summary>
        private Origination sentOrigination = Origination.invalid;

        /// <summary>
        /// call (key) that was sent to eyeSDN
        /// </summary>
        private string sentKey = string.Empty;

        /// <summary>
        /// Ids of calls related to this call
        /// </summary>
        private readonly List<long> relatedIds = new List<long>();

        /// <summary>
        /// handles of calls related to this call
        /// </summary>
        private readonly List<SafeHandle> relatedHandles = new List<SafeHandle>();

        /// <summary>
        /// timer for idle
        /// </summary>
        readonly Timer idleTimer;

        /// <summary>
        /// call is idle
        /// </summary>
        bool isIdle = false;

        /// <summary>
        /// calling party number that was sent to EyeSDN
        /// </summary>
        private string sentCallingPartyNumber = string.Empty;

        /// <summary>
        /// called party number that was sent to EyeSDN
        /// </summary>
        private string sentCalledPartyNumber = string.Empty;

        /// <summary>
        /// calling party name that was sent to EyeSDN
        /// </summary>
        private string sentCallingPartyName = string.Empty;

        /// <summary>
        /// called party name that was sent to EyeSDN
        /// </summary>
        private string sentCalledPartyName = string.Empty;

        /// <summary>
        /// name of first line that was sent to EyeSDN
        /// </summary>
        private string sentFirstLine = string.Empty;

        /// <summary>
        /// name of last line that was sent to EyeSDN
        /// </summary>
        private string sentLastLine = string.Empty;

        /// <summary>
        /// first extension that was sent to EyeSDN
        /// </summary>
        private string sentFirstExtension = string.Empty;

        /// <summary>
        /// last extension that was sent to EyeSDN
        /// </summary>
        private string sentLastExtension = string.Empty;

        /// <summary>
        /// agent name that was sent to eyeSDN
        /// </summary>
        private string sentFirstAgentName = string.Empty;

        /// <summary>
        /// agent name that was sent to eyeSDN
        /// </summary>
        private string sentLastAgentName = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="tapiConnector"></param>
        /// <param name="tapiCall"></param>
        public Call(TapiConnector tapiConnector, TapiCall tapiCall)
        {
            // Instance comes from a static counter that is incremented without a lock, so two
            // calls built at the same moment on different threads could get the same instance
            // number and therefore the same Key.
            Instance = instanceCounter++;
            this.tapiConnector = tapiConnector;
            CallId = tapiCall.Id;
            if (tapiCall.RelatedId != 0)
                relatedIds.Add(tapiCall.RelatedId);
            // The key combines the machine name with the instance number, for example
            // "TC-HOST1-7". It is unique only within one process run, because the counter starts
            // again at zero after every restart.
            Key = string.Format("TC-{0}-{1}", Environment.MachineName, Instance);
            // This transfer time is overwritten with null a few lines further down, so whatever
            // value it holds at this point never survives construction.
            transferTime = tapiCall.CallReason != CallReasons.Transfer ? null : (DateTime?)FixTime(tapiCall.LastEventTime);
            SetupTime = FixTime(tapiCall.LastEventTime);
            AlertingTime = null;
            ConnectedTime = null;
            transferTime = null;
            DisconnectTime = null;

            // An idle call is deleted after 5 * 60000 ms, which is 300000 ms or five minutes.
            // System.Timers.Timer repeats by default, so Elapsed can fire again every five minutes
            // until the timer is stopped.
            idleTimer = new Timer(5 * 60000);
            idleTimer.Elapsed += this.idleTimer_Elapsed;

            Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Created call (inst={1})", ToIdString(), Instance));
        }

        /// <summary>
        /// starts the idle timer
        /// </summary>
        private void StartIdleTimer()
        {
            idleTimer.Start();
        }

        /// <summary>
        /// stop the idle timer
        /// </summary>
        private void StopIdleTimer()
        {
            idleTimer.Stop();
        }

        /// <summary>
        /// deletes the call from the dictionary
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so deleting the call has to take the
            // connector's mutex. Any other code that changes the call collection must hold the
            // same lock.
            lock (tapiConnector.Mutex)
            {
                tapiConnector.DeleteCall(this);
            }
        }

        /// <summary>
        /// returns the current time if the time is before 2000/01/01
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static DateTime FixTime(DateTime t)
        {
            // TAPI can report an unset or default event time. Any time before 1 January 2000 is
            // therefore replaced with the local current time. DateTime.Parse uses the current
            // culture, so the date string "1.1.2000" is read according to the machine's regional
            // settings.
            return t < DateTime.Parse("1.1.2000") ? DateTime.Now : t;
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
        {
            // The finalizer calls this method with disposing false and does nothing. This is
            // because the timer and the connector may already have been finalized by then.
            if (disposing)
            {
                Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Deleted call (inst={1})", ToIdString(), Instance));
                idleTimer.Stop();
                // The connector reference is cleared after the first dispose, so a second Dispose
                // does not ask the tracker to delete the call again.
                if ((tapiConnector != null) && (tapiConnector.eyeSDNCallTracker != null))
                {
                    tapiConnector.eyeSDNCallTracker.DeleteCall(this);
                }
                tapiConnector = null;
            }
        }

        /// <summary>
        /// IDispose implementation
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// destructor
        /// </summary>
		~Call()
        {
            Dispose(false);
        }
 
        /// <summary>
        /// returns, if the call is idle
        /// </summary>
        public bool IsIdle
        {
            get
            {
                return isIdle;
            }

            set
            {
                // Only a real change of state starts or stops the timer. Setting IsIdle to true
                // again does not restart the five-minute countdown, and setting it to false again
                // does not log anything.
                if ((!isIdle) && value)
                {
                    isIdle = true;
                    StartIdleTimer();
                    Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Call becomes idle (inst={1})", ToIdString(), Instance));
                }
                else if (isIdle && (!value))
                {
                    isIdle = false;
                    StopIdleTimer();
                    Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Call no longer being idle (inst={1})", ToIdString(), Instance));
                }
            }
        }

        /// <summary>
        /// key
        /// </summary>
        public string Key { get; }

        /// <summary>
        /// calling party number
        /// </summary>
        public string CallingPartyNumber
        {
            // All party properties read from the first connected leg. They return empty strings
            // until some leg has reached the Connected or Conferenced state.
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.CallerId; }
        }

        /// <summary>
        /// calling party name (caller display)
        /// </summary>
        public string CallingPartyName
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.CallerName; }
        }

        /// <summary>
        /// called party number
        /// </summary>
        public string CalledPartyNumber
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.CalledId; }
        }

        /// <summary>
        /// called party name (called display)
        /// </summary>
        public string CalledPartyName
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.CalledName; }
        }

        /// <summary>
        /// redirect party number
        /// </summary>
        public string RedirectPartyNumber
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.RedirectionId; }
        }

        /// <summary>
        /// redirect party name
        /// </summary>
        public string RedirectPartyName
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.RedirectionName; }
        }

        /// <summary>
        /// connect party number
        /// </summary>
        public string ConnectPartyNumber
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.ConnectedId; }
        }

        /// <summary>
        /// connect party name
        /// </summary>
        public string ConnectPartyName
        {
            get { return (FirstConnectedTapiCall == null) ? string.Empty : FirstConnectedTapiCall.TapiCall.ConnectedName; }
        }

        /// <summary>
        /// uid of call in DB, null if call is not identified
        /// </summary>
        public ulong? Uid { get; set; }

        /// <summary>
        /// time when call was set up
        /// </summary>
        public DateTime? SetupTime { get; set; }

        /// <summary>
        /// time when call started ringing
        /// </summary>
        public DateTime? AlertingTime { get; private set; }

        /// <summary>
        /// time when call was connected
        /// </summary>
        public DateTime? ConnectedTime { get; private set; }

        /// <summary>
        /// time when call was transferred
        /// </summary>
        public DateTime? TransferTime
        {
            get
            {
                // A transfer time is reported only for inbound calls. For outbound or unknown
                // calls it is hidden, even though the field may hold a value.
                return Origination == Origination.NT ? transferTime : null as DateTime?;
            }
        }

        /// <summary>
        /// time when call was disconnected
        /// </summary>
        public DateTime? DisconnectTime { get; private set; }

        /// <summary>
        /// call origination
        /// </summary>
        public Origination Origination
        {
            get
            {
                return origination.HasValue ? origination.Value : Origination.invalid;
            }
        }

        /// <summary>
        /// sets the call origination
        /// </summary>
        private void SetOrigination(TapiCall tapiCall)
        {
            // Origination is decided once and never changed afterwards. The first pass checks the
            // dial prefixes against the numbers: a called number that starts with an outbound
            // prefix means the call is outbound, and a caller number that starts with one means
            // the call is inbound. The check on the called number comes first.
            if (!origination.HasValue)
            {
                if (ArePartyNumbersComplete(tapiCall))
                {
                    // If the prefix list contains an empty entry, the match result is an empty
                    // string. The call then stays undecided in this pass and falls through to the
                    // CallOrigin flags.
                    if (!string.IsNullOrEmpty(FindMatchingOutboundDialPrefix(tapiCall.CalledId)))
                    {
                        origination = Origination.TE;
                    }
                    else if (!string.IsNullOrEmpty(FindMatchingOutboundDialPrefix(tapiCall.CallerId)))
                    {
                        origination = Origination.NT;
                    }
                }
                Logging.Debug(DebugFlag.CallEvents, string.Format("Call ({0}, {1}): Calling:{2} Called: {3} -> {4}", Instance, CallId, tapiCall.CallerId, tapiCall.CalledId, origination.HasValue ? origination.Value : Origination.invalid));
            }
            // The second pass uses TAPI's CallOrigin flags. An External or Inbound flag means the
            // call is inbound. An Outbound flag only makes the call outbound when the numbers are
            // complete and the called number has a prefix match.
            if (!origination.HasValue)
            {
                CallOrigins callOrigin = tapiCall.CallOrigin;
                if ((callOrigin & CallOrigins.External) != 0)
                    origination = Origination.NT;
                else if ((callOrigin & CallOrigins.Inbound) != 0)
                    origination = Origination.NT;
                else if ((callOrigin & CallOrigins.Outbound) != 0)
                {
                    if (origination.HasValue)
                    {
                        Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: origination already has a value ({1})", ToIdString(), origination.Value));
                    }
                    else if (!ArePartyNumbersComplete(tapiCall))
                    {
                        Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: party numbers are not complete in call state {1}", ToIdString(), tapiCall.CallState));
                    }
                    else if (FindMatchingOutboundDialPrefix(tapiCall.CalledId) == null)
                    {
                        Logging.Debug(DebugFlag.CallEvents, ToIdString() + ": called party number does not start with one of \"" + string.Join(",", tapiConnector.OutboundDialPrefixes) + "\"");
                    }
                    else
                    {
                        origination = Origination.TE;
                    }
                }
                Logging.Debug(DebugFlag.CallEvents, string.Format("Call ({0}, {1}): Call origin {2} -> {3}", Instance, CallId, callOrigin, origination.HasValue ? origination.Value : Origination.invalid));
            }
        }

        /// <summary>
        /// returns the dial prefix that matches the number or null
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string FindMatchingOutboundDialPrefix(string number)
        {
            string prefix = null;
            bool hasEmpty = false;
            // Prefixes are tried in their configured order and the first non-empty match wins. For
            // example, with prefixes "0" and "00", the number "0049..." matches "0".
            foreach (var outboundPrefix in tapiConnector.OutboundDialPrefixes)
            {
                if (string.IsNullOrEmpty(outboundPrefix))
                {
                    hasEmpty = true;
                }
                else if (number.StartsWith(outboundPrefix))
                {
                    prefix = outboundPrefix;
                    break;
                }
            }
            // An empty prefix anywhere in the list overrides any real match and makes the method
            // return an empty string.
            if (hasEmpty)
            {
                prefix = string.Empty;
            }
            return prefix;
        }

        /// <summary>
        /// returns true party numbers are complete
        /// </summary>
        /// <param name="tapiCall"></param>
        /// <returns></returns>
        private bool ArePartyNumbersComplete(TapiCall tapiCall)
        {
            // Caller and called numbers are treated as complete only once the call has reached one
            // of these states. In earlier states, such as Dialtone or Dialing, the numbers may
            // still be partial.
            switch (tapiCall.CallState)
            {
                case CallState.Offering:
                case CallState.Accepted:
                case CallState.Ringback:
                case CallState.Busy:
                case CallState.Connected:
                case CallState.Proceeding:
                case CallState.OnHold:
                case CallState.Conferenced:
                case CallState.OnHoldPendingConference:
                case CallState.OnHoldPendingTransfer:
                    return true;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// returns the call id
        /// </summary>
        public long CallId { get; }

        /// <summary>
        /// return the Ids of the call and all related calls
        /// </summary>
        public long[] RelatedIds
        {
            get { return relatedIds.ToArray(); }
        }

        /// <summary>
        /// instance number
        /// </summary>
        public int Instance { get; }

        /// <summary>
        /// returns the extension of the connected related tapi call
        /// </summary>
        /// <returns></returns>
        private string Extension(RelatedTapiCall relatedTapiCall)
        {
            // Returns null when no leg qualifies. The extension comes from the TAPI address that
            // the leg runs on.
            return relatedTapiCall?.TapiCall.Address.Address;
        }

        /// <summary>
        /// returns the extension of the first related tapi call
        /// </summary>
        /// <returns></returns>
        private string FirstExtension
        {
            get { return Extension(FirstConnectedTapiCall); }
        }

        /// <summary>
        /// returns the extension of the last related tapi call
        /// </summary>
        /// <returns></returns>
        private string LastExtension
        {
            get { return Extension(LastConnectedTapiCall); }
        }

        /// <summary>
        /// returns the line name of the related tapi call
        /// </summary>
        /// <returns></returns>
        private string LineName(RelatedTapiCall relatedTapiCall)
        {
            return relatedTapiCall?.Line.Name;
        }

        /// <summary>
        /// returns the name of the line of the first related tapi call
        /// </summary>
        /// <returns></returns>
        private string FirstLine
        {
            get { return LineName(FirstConnectedTapiCall); }
        }

        /// <summary>
        /// returns the name of the line of the last related tapi call
        /// </summary>
        /// <returns></returns>
        private string LastLine
        {
            get { return LineName(LastConnectedTapiCall); }
        }

        /// <summary>
        /// returns the agent (internal party) of a relatedTapiCall
        /// </summary>
        /// <param name="relatedTapiCall"></param>
        /// <returns></returns>
        private string AgentName(RelatedTapiCall relatedTapiCall)
        {
            // The agent is the internal party. That is the caller on an outbound call and the
            // called party on an inbound call. It is null while the origination is unknown.
            if (relatedTapiCall != null)
            {
                switch (Origination)
                {
                    case Origination.TE:
                            return relatedTapiCall.TapiCall.CallerName;
                    case Origination.NT:
                            return relatedTapiCall.TapiCall.CalledName;
                }
            }
            return null;
        }

        /// <summary>
        /// returns the agent (internal party) of the first related tapi call
        /// </summary>
        /// <returns></returns>
        private string FirstAgentName
        {
            get { return AgentName(FirstConnectedTapiCall); }
        }

        /// <summary>
        /// returns the agent (internal party) of the last related tapi call
        /// </summary>
        /// <returns></returns>
        private string LastAgentName
        {
            get { return AgentName(LastConnectedTapiCall); }
        }

        /// <summary>
        /// returns true if one of id, hCall or hConsulCall fits
        /// </summary>
        /// <param name="tapiCall"></param>
        /// <returns></returns>
        public bool IdMatch(TapiCall tapiCall)
        {
            // A TAPI call belongs to this call when its handle is already known, or when its own
            // id or its related id matches this call's id or one of the related ids. An id of 0 is
            // never used for matching.
            return relatedHandles.Contains(tapiCall.CallHandle)
                || ((tapiCall.Id != 0) && ((CallId == tapiCall.Id) || relatedIds.Contains(tapiCall.Id)))
                || ((tapiCall.RelatedId != 0) && ((CallId == tapiCall.RelatedId) || relatedIds.Contains(tapiCall.RelatedId)));
        }

        /// <summary>
        /// checks if an address matches a connected id
        /// </summary>
        /// <param name="callerId"></param>
        /// <param name="connectedId"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private bool AddressMatch(string callerId, string connectedId, string address)
        {
            bool match = false;
            bool connectedMatch = false;

            // The connected id is compared with the other party's number: the calling number of
            // an inbound call, the called number of an outbound call, either while the origination
            // is unknown.
            if (!string.IsNullOrEmpty(connectedId))
            {
                switch (Origination)
                {
                    case Origination.invalid:
                        connectedMatch = (CallingPartyNumber == connectedId) || (CalledPartyNumber == connectedId);
                        break;
                    case Origination.NT:
                        connectedMatch = CallingPartyNumber == connectedId;
                        break;
                    case Origination.TE:
                        connectedMatch = CalledPartyNumber == connectedId;
                        break;
                }
            }

            // Once the connected party matches, it is enough for the new call's caller id to equal
            // the extension of any existing leg, or for its address to equal the extension of the
            // last leg.
            if (connectedMatch)
            {
                if (!string.IsNullOrEmpty(callerId))
                {
                    foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
                    {
                        if (relatedTapiCall.TapiCall.Address.Address == callerId)
                        {
                            match = true;
                            break;
                        }
                    }
                }

                RelatedTapiCall lastTapiCall = relatedTapiCalls.Last?.Value;
                if ((lastTapiCall != null) && (lastTapiCall.TapiCall.Address.Address == address))
                {
                    match = true;
                }
            }
            Logging.Debug(DebugFlag.CallEvents, string.Format("Address match ({0}, {1}, {2}) for Call ({3}, {4}): Origination={5}, Calling={6}, Called={7}, LastExt={8} -> {9}, {10}",
                callerId, connectedId, address, Instance, CallId, Origination, CallingPartyNumber, CalledPartyNumber, LastExtension, connectedMatch, match));
            return match;
        }

        /// <summary>
        /// returns true if one of id, hCall or hConsulCall fits or, if the call is not idle, the address matches
        /// </summary>
        /// <param name="tapiCall"></param>
        /// <returns></returns>
        public bool IdAndAddressMatch(TapiCall tapiCall)
        {
            bool match = IdMatch(tapiCall);
            if (!match)
            {
                // Matching by address is used only while the call is active. This stops an idle
                // call from taking in unrelated new calls that have the same numbers.
                if (!IsIdle)
                {
                    match = AddressMatch(tapiCall.CallerId, tapiCall.ConnectedId, tapiCall.Address.Address);
                }
            }
            return match;
        }
        /// <summary>
        /// returns true if the tapi call state is one of the connected states
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool IsConnectedState(CallState state)
        {
            switch (state)
            {
                case CallState.Connected:
                case CallState.Conferenced:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// adds a new related tapi call
        /// </summary>
        /// <param name="tapiCall"></param>
        /// <param name="line"></param>
        private void AddNewTapiCall(TapiCall tapiCall, Line line)
        {
            // Each TapiCall object is added only once. A leg is marked as connected once it has
            // seen a connected state and is never unmarked. Its id, related id and handle are also
            // stored, so that later events from it can be matched by IdMatch.
            bool found = false;
            bool connected = IsConnectedState(tapiCall.CallState);
            foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
            {
                if (relatedTapiCall.TapiCall == tapiCall)
                {
                    found = true;
                    if (!relatedTapiCall.Connected)
                    {
                        relatedTapiCall.Connected = connected;
                    }
                    break;
                }
            }
            if (!found)
            {
                relatedTapiCalls.AddLast(new RelatedTapiCall(tapiCall, line, connected));
            }
            if (!relatedIds.Contains(tapiCall.Id))
            {
                relatedIds.Add(tapiCall.Id);
            }
            if ((tapiCall.RelatedId != 0) && (!relatedIds.Contains(tapiCall.RelatedId)))
            {
                relatedIds.Add(tapiCall.RelatedId);
            }
            if (!relatedHandles.Contains(tapiCall.CallHandle))
            {
                relatedHandles.Add(tapiCall.CallHandle);
            }
        }

        /// <summary>
        /// returns the first related Tapi call to get to the call 
        /// </summary>
        /// <returns></returns>
        RelatedTapiCall FirstTapiCall
        {
            get { return relatedTapiCalls.First?.Value; }
        }

        /// <summary>
        /// returns the first connected Tapi call to get to the call 
        /// </summary>
        /// <returns></returns>
        RelatedTapiCall FirstConnectedTapiCall
        {
            get
            {
                for (var node = relatedTapiCalls.First; node != null; node = node.Next)
                {
                    if (node.Value.Connected)
                        return node.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// returns the last related Tapi call to get to the call 
        /// </summary>
        /// <returns></returns>
        RelatedTapiCall LastTapiCall
        {
            get { return relatedTapiCalls.Last?.Value; }
        }

        /// <summary>
        /// returns the last connected Tapi call to get to the call 
        /// </summary>
        /// <returns></returns>
        RelatedTapiCall LastConnectedTapiCall
        {
            get
            {
                for (var node = relatedTapiCalls.Last; node != null; node = node.Previous)
                {
                    if (node.Value.Connected)
                        return node.Value;
                }
                return null;
            }
        }

        /// <summary>
        /// return true if all related Tapi calls are either disconnected, idle or without state
        /// </summary>
        /// <returns></returns>
		bool AllTapiCallsDisconnected
        {
            get
            {
                bool disconnected = true;
                foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
                {
                    // A list with no legs counts as all disconnected.
                    if ((relatedTapiCall.TapiCall.CallState != CallState.Disconnected) && (relatedTapiCall.TapiCall.CallState != CallState.Idle) && (relatedTapiCall.TapiCall.CallState != CallState.None))
                    {
                        disconnected = false;
                        break;
                    }
                }
                return disconnected;
            }
        }

        /// <summary>
        /// process a call event (only some CallStates are relevant, see code)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="tapiCall"></param>
        /// <param name="mode"></param>
        /// <param name="oldState"></param>
        /// <returns>true if call has not yet ended, false if call has ended and should be deleted</returns>
        public bool Process(Line line, TapiCall tapiCall, ConnectModes mode, CallState oldState)
        {
            bool result = true;
            // Any event makes the call active again and stops the idle timer. Idle is set
            // elsewhere.
            IsIdle = false;

            // The list has to be checked before the leg is added. The setup time is corrected only
            // for the first leg of an inbound call.
            bool emptyList = false;
            if (relatedTapiCalls.Count == 0)
            {
                emptyList = true;
            }
            AddNewTapiCall(tapiCall, line);
            SetOrigination(tapiCall);
            if (emptyList && (Origination == Origination.NT))
            {
                DateTime pendingTime = tapiConnector.GetSetupTimeOfPendingInboundCall(CallingPartyNumber);
                // DateTime.MinValue means there is no pending inbound call with this calling
                // number, and in that case the setup time taken from TAPI is kept.
                if (pendingTime != DateTime.MinValue)
                {
                    Logging.Debug(DebugFlag.CallEvents, string.Format("Call ({0}, {1}): patching call setup time {2} -> {3}",
                        Instance, CallId, SetupTime, pendingTime));
                    SetupTime = pendingTime;
                }
            }

            Logging.Debug(DebugFlag.CallEvents, string.Format("Call ({0}, {1}): processing {2}", Instance, CallId, ToString(mode)));

            if ((tapiCall.CallReason == CallReasons.Transfer) && (!transferTime.HasValue))
                transferTime = FixTime(tapiCall.LastEventTime);

            switch (tapiCall.CallState)
            {
                case CallState.Connected:
                case CallState.Conferenced:
                    // Events only count as connected when this connector owns or monitors the
                    // call. Connected time is taken only for direct calls, so a transferred leg
                    // does not change it.
                    if ((mode == ConnectModes.Owner) || (mode == ConnectModes.Monitor))
                    {
                        connected = true;
                        if (tapiCall.CallReason == CallReasons.Direct)
                        {
                            if (!ConnectedTime.HasValue)
                                ConnectedTime = FixTime(tapiCall.LastEventTime);
                        }
                        if (Origination != Origination.invalid)
                        {
                            PostExtendedCallInfoIfChanged();
                        }
                    }
                    break;
                case CallState.Offering:
                case CallState.Ringback:
                    if (tapiCall.CallReason == CallReasons.Direct)
                    {
                        if (!AlertingTime.HasValue)
                            AlertingTime = FixTime(tapiCall.LastEventTime);
                    }
                    break;
                case CallState.Idle:
                case CallState.Disconnected:
                    // The call ends only when every leg has disconnected. A disconnect time is
                    // sent only if the call was ever connected. In both cases the result tells the
                    // caller to delete the call.
                    if (AllTapiCallsDisconnected)
                    {
                        if (connected)
                        {
                            DisconnectTime = FixTime(tapiCall.LastEventTime);
                            if (Origination != Origination.invalid)
                            {
                                PostExtendedCallInfoIfChanged();
                            }
                        }
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;

            }
            return result;
        }

        /// <summary>
        /// posts extended call info only if it has changed
        /// 
        /// Also posts the identification of call
        /// </summary>
        private void PostExtendedCallInfoIfChanged()
        {
            string calledPartyNumber = CalledPartyNumber;
            if (Origination == Origination.TE)
            {
                // On outbound calls everything except digits is removed from the called number, so
                // "+49 (30) 123" becomes "4930123".
                calledPartyNumber = System.Text.RegularExpressions.Regex.Replace(calledPartyNumber, @"[^0-9]+", "",
                  System.Text.RegularExpressions.RegexOptions.Compiled);
            }

            // Until the database has assigned a uid, each known event time is sent as an
            // identification request. Once the uid is set, only changes to lines, extensions and
            // agents are posted.
            if (!Uid.HasValue)
            {
                sentSetupTime = SetupTime;
                sentAlertingTime = AlertingTime;
                sentConnectedTime = ConnectedTime;
                sentTransferTime = TransferTime;
                sentDisconnectTime = DisconnectTime;

                // Only the external party's number and name are sent. The calling side is left
                // null on outbound calls, and the called side is left null on inbound calls.
                sentCallingPartyNumber = (Origination == Origination.TE) ? null : CallingPartyNumber;
                sentCalledPartyNumber = (Origination == Origination.NT) ? null : calledPartyNumber;
                sentOrigination = Origination;
                sentCallingPartyName = (Origination == Origination.TE) ? null : CallingPartyName;
                sentCalledPartyName = (Origination == Origination.NT) ? null : CalledPartyName;

                Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Identifying call: uid={1} setupTime={2} alertingTime={3} connectedTime={4} transferTime={5} disconnectTime={6} ", ToIdString(),
                    sentUid, sentSetupTime, sentAlertingTime, sentConnectedTime, sentTransferTime, sentDisconnectTime) +
                    string.Format("callingNumber={0} calledNumber={1} origination={2}", sentCallingPartyNumber, sentCalledPartyNumber, sentOrigination) +
                    (sentCallingPartyName == null ? "" : " callingName=" + sentCallingPartyName) +
                    (sentCalledPartyName == null ? "" : " calledName=" + sentCalledPartyName));

                foreach (EventTime eventTime in new EventTime[] {
                    new EventTime(SetupTime,        EventTimeType.Setup),
                    new EventTime(AlertingTime,     EventTimeType.Ring),
                    new EventTime(ConnectedTime,    EventTimeType.Connect),
                    new EventTime(TransferTime,     EventTimeType.Transfer),
                    new EventTime(DisconnectTime,   EventTimeType.Disconnect) })
                {
                    if (eventTime.Time.HasValue)
                    {
                        tapiConnector.eyeSDNCallTracker.IdentifyCall(this, sentUid, eventTime.Time.Value, eventTime.Type, sentCallingPartyNumber, sentCallingPartyName, sentCalledPartyNumber, sentCalledPartyName, sentOrigination);
                    }
                }

            }
            else
            {
                PostExtendedCallInfo();
            }
        }

        /// <summary>
        /// Helper class to be able to pass event time and type to
        /// list initializer above
        /// </summary>
        private class EventTime
        {
            public DateTime? Time { get; set; }
            public EventTimeType Type { get; set; }

            public EventTime(DateTime? eventTime, EventTimeType eventTimeType)
            {
                Time = eventTime;
                Type = eventTimeType;
            }
        }

        /// <summary>
        /// posts extended call info
        /// </summary>
        public void PostExtendedCallInfo()
        {
            // Nothing is posted unless at least one first or last value has changed since the last
            // post. The uid is read with .Value, so this method expects Uid to have been set.
            if ((FirstLine != sentFirstLine) || (LastLine != sentLastLine) || (FirstExtension != sentFirstExtension) || (LastExtension != sentLastExtension) || (FirstAgentName != sentFirstAgentName) || (LastAgentName != sentLastAgentName))
            {
                sentUid = Uid;
                sentFirstLine = FirstLine;
                sentLastLine = LastLine;
                sentFirstExtension = FirstExtension;
                sentLastExtension = LastExtension;
                sentFirstAgentName = FirstAgentName;
                sentLastAgentName = LastAgentName;
                sentKey = Key;

                Logging.Debug(DebugFlag.CallEvents, string.Format("{0}: Posting extended call info: uid={1}", ToIdString(), sentUid) +
                    ((sentFirstLine == null) ? "" : " firstLine=" + sentFirstLine) +
                    ((sentLastLine == null) ? "" : " lastLine=" + sentLastLine) +
                    ((sentFirstExtension == null) ? "" : " firstExtension=" + sentFirstExtension) +
                    ((sentLastExtension == null) ? "" : " lastExtension=" + sentLastExtension) +
                    ((sentFirstAgentName == null) ? "" : " firstAgent=" + sentFirstAgentName) +
                    ((sentLastAgentName == null) ? "" : " lastAgent=" + sentLastAgentName));

                tapiConnector.eyeSDNCallTracker.PostExtendedCallInfo(sentUid.Value, new[] { sentFirstExtension, sentLastExtension, sentFirstLine, sentLastLine, sentCallingPartyName, sentCalledPartyName, sentFirstAgentName, sentLastAgentName, null, sentKey });
            }
        }

        /// <summary>
        /// returns origination as string
        /// </summary>
        /// <param name="origination"></param>
        /// <returns></returns>
        private string OriginStr(Origination origination)
        {
            switch (origination)
            {
                case Origination.TE: return "outbound ";
                case Origination.NT: return "inbound ";
            }
            return "unknown ";
        }

        /// <summary>
        /// returns string representation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ToString(ConnectModes.Owner);
        }

        /// <summary>
        /// returns string representation
        /// </summary>
        /// <returns></returns>
        public string ToString(ConnectModes mode)
        {
            var s = new StringBuilder();

            s.Append(OriginStr(Origination));
            s.Append("call ");
            s.Append(CallingPartyNumber);
            s.Append("->");
            s.Append(CalledPartyNumber);
            s.Append(" (ID=");
            s.Append(CallId);
            s.Append(", inst=");
            s.Append(Instance);
            s.Append(", key=");
            s.Append(Key);
            s.Append(")");
            return s.ToString();
        }

        /// <summary>
        /// returns string representation of CallIds
        /// </summary>
        /// <returns></returns>
        public string ToIdString()
        {
            StringBuilder s = new StringBuilder();

            s.Append("Call (");
            s.Append(Instance);
            s.Append(", ");
            s.Append(CallId);
            foreach (long callId in relatedIds)
            {
                s.Append(", ");
                s.Append(callId);
            }
            s.Append(")");

            return s.ToString();
        }

        /// <summary>
        /// removes calls that are not part of this call anymore
        /// returns true if call has related calls left
        /// </summary>
        /// <returns></returns>
		public bool CleanUpTransferredCalls()
        {
            // Legs whose ids or handle no longer match this call are removed, because they have
            // moved to another call through a transfer. The result is true while any remaining leg
            // is not yet disconnected.
            if (CallId != 0)
            {
                LinkedListNode<RelatedTapiCall> nextNode;
                for (var node = relatedTapiCalls.First; node != null; node = nextNode)
                {
                    // The next node is saved before the current one is removed, because after
                    // Remove the removed node's Next is null.
                    nextNode = node.Next;
                    TapiCall tapiCall = node.Value.TapiCall;
                    if (!IdMatch(tapiCall))
                    {
                        relatedTapiCalls.Remove(node);
                    }
                }
            }
            return !AllTapiCallsDisconnected;
        }
    }
}
