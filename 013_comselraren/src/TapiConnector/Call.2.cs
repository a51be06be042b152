/*
 * Tracks one logical call built from one or more TAPI call legs (TapiCall objects from
 * JulMar.Atapi). It works out whether the call is inbound or outbound, records setup, alerting,
 * connect, transfer and disconnect times, and posts party, line, extension and agent details to
 * the connector's eyeSDNCallTracker only when they differ from the last post. The connector feeds
 * each leg through process, which adds the leg, settles origination, updates times by call state
 * and returns false once every leg is down. idMatch and idAndAddressMatch decide whether a new leg
 * belongs to this call. Setting IsIdle starts a five-minute timer that, under the connector's
 * mutex, asks the connector to delete the call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JulMar.Atapi;
using System.Runtime.InteropServices;
using System.Timers;
using com.selraren.recsClient;

namespace com.selraren.tapiConnector
{
    public class Call : IDisposable
    {
        /// <summary>
        /// Shared by all instances and incremented in the constructor, so each Call gets its own
        /// instance number for its key and log lines.
        /// </summary>
        private static int instanceCounter = 0;
        /// <summary>
        /// Built once in the constructor as "TC-" + machine name + "-" + instance, e.g. "TC-HOST-3"
        /// for the fourth call on machine HOST.
        /// </summary>
        private string key;
        /// <summary>
        /// The sent* fields hold the values of the last post; postExtendedCallInfoIfChanged posts
        /// only when a current value differs from them. sentKey starts empty while Key never is, so
        /// the first call to that method always posts.
        /// </summary>
        private string sentKey = String.Empty;
        private int instance;
        private long id;
        /// <summary>
        /// Collects the Id of every added leg and each non-zero RelatedId; idMatch uses it to
        /// recognise further legs of the same call.
        /// </summary>
        private List<long> relatedIds = new List<long>();
        private List<SafeHandle> relatedHandles = new List<SafeHandle>();
        /// <summary>
        /// Legs in arrival order; the first and last connected legs found here supply the party
        /// numbers, names, lines, extensions and agent names.
        /// </summary>
        internal LinkedList<RelatedTapiCall> relatedTapiCalls = new LinkedList<RelatedTapiCall>();
        private TapiConnector tapiConnector;
        private DateTime? setupTime;
        private DateTime? sentSetupTime;
        private DateTime? alertingTime;
        private DateTime? sentAlertingTime;
        private DateTime? connectedTime;
        private DateTime? sentConnectedTime;
        /// <summary>
        /// Becomes true when a leg reaches Connected or Conferenced in Monitored or Owner mode;
        /// only then is a disconnect time recorded and posted.
        /// </summary>
        private bool connected;
        private DateTime? transferTime;
        private DateTime? sentTransferTime;
        private DateTime? disconnectTime;
        private DateTime? sentDisconnectTime;
        private ulong? uid = null;
        private ulong? sentUid = null;
        /// <summary>
        /// Null until setOrigination decides; once it has a value, setOrigination never changes it.
        /// </summary>
        private QueueLineState.Origination? origination;
        private string sentCallingPartyNumber = String.Empty;
        private string sentCalledPartyNumber = String.Empty;
        private QueueLineState.Origination sentOrigination;
        private string sentCallingPartyName = String.Empty;
        private string sentCalledPartyName = String.Empty;
        private string sentFirstLine = String.Empty;
        private string sentLastLine = String.Empty;
        private string sentFirstExtension = String.Empty;
        private string sentLastExtension = String.Empty;
        private string sentFirstAgentName = String.Empty;
        private string sentLastAgentName = String.Empty;
        private System.Timers.Timer idleTimer;
        private bool isIdle;

        /// <summary>
        /// Takes CallId and setup time from the first leg. That leg is not yet in relatedTapiCalls;
        /// process adds it.
        /// </summary>
        public Call (TapiConnector tapiConnector, TapiCall tapiCall)
        {
            instance = instanceCounter++;
            this.tapiConnector = tapiConnector;
            id = tapiCall.Id;
            if (tapiCall.RelatedId != 0)
            {
                relatedIds.Add(tapiCall.RelatedId);
            }
            key = "TC-" + Environment.MachineName + "-" + Instance.ToString();
            if (tapiCall.CallReason == CallReasons.Transfer)
            {
                transferTime = fixTime(tapiCall.LastEventTime);
            }
            else
            {
                transferTime = null;
            }
            this.setupTime = fixTime(tapiCall.LastEventTime);
            this.alertingTime = null;
            this.connectedTime = null;
            this.transferTime = null;
            this.disconnectTime = null;
            // 300000 ms is five minutes; the timer only runs while IsIdle is true.
            this.idleTimer = new System.Timers.Timer(300000);
            this.idleTimer.Elapsed += new ElapsedEventHandler(idleTimer_Elapsed);
            Logging.debug (ToIdString() + ": Created call (inst=" + Instance.ToString() + ")");
        }
        private void startIdleTimer()
        {
            this.idleTimer.Start();
        }
        private void stopIdleTimer()
        {
            this.idleTimer.Stop();
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the connector's mutex is
        /// taken before the call is removed from the connector.
        /// </summary>
        private void idleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (tapiConnector.mutex) {
                tapiConnector.deleteCall (this);
            }
        }

        /// <summary>
        /// Any timestamp before 1 January 2000 is replaced by the current local time, e.g. a leg
        /// reporting DateTime.MinValue gets DateTime.Now.
        /// </summary>
        private static DateTime fixTime(DateTime t)
        {
            if (t < DateTime.Parse("1.1.2000"))
            {
                return DateTime.Now;
            }
            return t;
        }

        /// <summary>
        /// Only the disposing path stops the timer and drops the connector reference. Afterwards
        /// tapiConnector is null, so process, the prefix lookup and posting must not be called on a
        /// disposed call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logging.debug (ToIdString() + ": Deleted call (inst=" + Instance.ToString() + ")");
                this.idleTimer.Stop();
                this.tapiConnector = null;
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Call()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only a real change of state starts or stops the timer. Setting true again while already
        /// idle does not restart the five-minute countdown.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                return isIdle;
            }
            set
            {
                if (!this.isIdle && value)
                {
                    this.isIdle = value;
                    startIdleTimer();
                    Logging.debug(ToIdString () + ": Call becomes idle (inst=" + Instance.ToString() + ")");
                } 
                else if (this.isIdle && !value)
                {
                    this.isIdle = value;
                    stopIdleTimer ();
                    Logging.debug(ToIdString () + ": Call no longer being idle (inst=" + Instance.ToString() + ")");
                }
            }
        }

        public string Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// All party properties read the first leg marked connected. Until some leg is connected
        /// they return an empty string, even if legs exist.
        /// </summary>
        public string CallingPartyNumber
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall != null ? relatedTapiCall.tapiCall.CallerId : string.Empty;
            }
        }

        public string CallingPartyName
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall != null ?  relatedTapiCall.tapiCall.CallerName : string.Empty;
            }
        }

        public string CalledPartyNumber
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty : relatedTapiCall.tapiCall.CalledId;
            }
        }

        public string CalledPartyName
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty  : relatedTapiCall.tapiCall.CalledName;
            }
        }

        public string RedirectPartyNumber
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty : relatedTapiCall.tapiCall.RedirectionId;
            }
        }

        public string RedirectPartyName
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty : relatedTapiCall.tapiCall.RedirectionName;
            }
        }

        public string ConnectPartyNumber
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty : relatedTapiCall.tapiCall.ConnectedId;
            }
        }

        public string ConnectPartyName
        {
            get
            {
                RelatedTapiCall relatedTapiCall = FirstConnectedTapiCall;
                return relatedTapiCall == null ? string.Empty : relatedTapiCall.tapiCall.ConnectedName;
            }
        }

        public ulong? Uid
        {
            get
            {
                return uid;
            }
            set
            {
                uid = value;
            }
        }

        public DateTime? SetupTime
        {
            get
            {
                return setupTime;
            }
            set
            {
                setupTime = value;
            }
        }

        public DateTime? AlertingTime
        {
            get
            {
                return alertingTime;
            }
        }

        public DateTime? ConnectedTime
        {
            get
            {
                return connectedTime;
            }
        }

        /// <summary>
        /// Only inbound calls expose their transfer time; for outbound or unknown calls this is
        /// null, so their posts carry no transfer event.
        /// </summary>
        public DateTime? TransferTime
        {
            get
            {
                return Origination == QueueLineState.Origination.In ? transferTime : null;
            }
        }

        public DateTime? DisconnectTime
        {
            get
            {
                return disconnectTime;
            }
        }

        public QueueLineState.Origination Origination
        {
            get
            {
                return origination.HasValue ? origination.Value : QueueLineState.Origination.Unknown;
            }
        }

        /// <summary>
        /// Decides in two stages and does nothing once origination is set. Stage one runs only in
        /// states with complete numbers: a called number starting with an outbound dial prefix
        /// means Out, else a calling number with such a prefix means In. Stage two falls back to
        /// the leg's CallOrigin flags. Example with prefixes {"0"}: a Connected leg called
        /// "0301234" becomes Out in stage one.
        /// </summary>
        private void setOrigination(TapiCall tapiCall)
        {
            if (!origination.HasValue)
            {
                if (arePartyNumbersComplete(tapiCall))
                {
                    if (! string.IsNullOrEmpty(findMatchingOutboundDialPrefix(tapiCall.CalledId)))
                    {
                        origination = QueueLineState.Origination.Out;
                    }
                    else if (!string.IsNullOrEmpty(findMatchingOutboundDialPrefix(tapiCall.CallerId)))
                    {
                        origination = QueueLineState.Origination.In;
                    }
                }
                Logging.debug ("Call (" + instance.ToString() + ", " + CallId.ToString() + "): Calling:" + tapiCall.CallerId + " Called: " + tapiCall.CalledId + " -> " + (origination.HasValue ? origination.Value : QueueLineState.Origination.Unknown));
            }
            // Stage two runs when stage one found nothing, including when numbers were incomplete.
            // External or Inbound flags give In at once. Outbound gives Out only with complete
            // numbers and a dial-prefix match.
            if (!origination.HasValue)
            {
                CallOrigins callOrigin = tapiCall.CallOrigin;
                if ((callOrigin & CallOrigins.External) == CallOrigins.External)
                {
                    origination = QueueLineState.Origination.In;
                }
                else if ((callOrigin & CallOrigins.Inbound) == CallOrigins.Inbound)
                {
                    origination = QueueLineState.Origination.In;
                }
                else if ((callOrigin & CallOrigins.Outbound) == CallOrigins.Outbound)
                {
                    if (origination.HasValue)
                    {
                        Logging.debug(ToIdString() + ": origination already has a value (" + origination.Value + ")");
                    }
                    else if (! arePartyNumbersComplete (tapiCall))
                    {
                        Logging.debug(ToIdString() + ": party numbers are not complete in call state " + tapiCall.CallState);
                    }
                    else if (findMatchingOutboundDialPrefix (tapiCall.CalledId) == null)
                    {
                        Logging.debug(ToIdString() + ": called party number does not start with one of \"" + string.Join (",", tapiConnector.OutboundDialPrefixes) + "\"");
                    }
                    else
                    {
                        origination = QueueLineState.Origination.Out;
                    }
                }
                Logging.debug ("Call (" + instance.ToString() + ", " + CallId.ToString() + "): Call origin " + callOrigin.ToString() + " -> " + (origination.HasValue ? origination.Value : QueueLineState.Origination.Unknown));
            }
        }

        /// <summary>
        /// Returns the first non-empty prefix that number starts with, or null if none does. If an
        /// empty prefix is met before any match, the result is "" instead. Example: {"0", ""} with
        /// "0301" gives "0"; {"", "0"} gives "", because the empty entry is seen before the match.
        /// </summary>
        private string findMatchingOutboundDialPrefix (string number)
        {
            string matchingOutboundDialPrefix = null;
            bool hasEmptyPrefix = false;
            foreach (var outboundNumberPrefix in tapiConnector.OutboundDialPrefixes)
            {
                if (string.IsNullOrEmpty (outboundNumberPrefix))
                {
                    hasEmptyPrefix = true;
                }
                else if (number.StartsWith (outboundNumberPrefix))
                {
                    matchingOutboundDialPrefix = outboundNumberPrefix;
                    break;
                }
            }
            if (hasEmptyPrefix)
            {
                matchingOutboundDialPrefix = string.Empty;
            }
            return matchingOutboundDialPrefix;
        }

        /// <summary>
        /// Party numbers count as complete only in these states; any other state, including Idle
        /// and Disconnected, gives false.
        /// </summary>
        private bool arePartyNumbersComplete(TapiCall tapiCall)
        {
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
                    return false;
            }
        }

        public long CallId
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the list used for matching.
        /// </summary>
        public long[] RelatedIds
        {
            get
            {
                return relatedIds.ToArray ();
            }
        }

        public int Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Extension is the address string of the leg's TAPI address, or null when there is no such
        /// leg.
        /// </summary>
        private string Extension(RelatedTapiCall relatedTapiCall)
        {
            return relatedTapiCall == null ? null : relatedTapiCall.tapiCall.Address.Address;
        }

        private string FirstExtension
        {
            get
            {
                return  Extension (FirstConnectedTapiCall);
            }
        }

        private string LastExtension
        {
            get
            {
                return Extension (LastConnectedTapiCall);
            }
        }

        private string LineName(RelatedTapiCall relatedTapiCall)
        {
            return relatedTapiCall == null ? null : relatedTapiCall.line.Name;
        }

        private string FirstLine
        {
            get
            {
                return LineName(FirstConnectedTapiCall);
            }
        }

        private string LastLine
        {
            get
            {
                return LineName(LastConnectedTapiCall);
            }
        }

        /// <summary>
        /// For inbound calls the called party is taken as the agent, for outbound calls the caller;
        /// with unknown origination no name is given.
        /// </summary>
        private string AgentName(RelatedTapiCall relatedTapiCall)
        {
            if (relatedTapiCall == null)
            {
                return null;
            }
            switch (Origination)
            {
                case QueueLineState.Origination.In:
                    return relatedTapiCall.tapiCall.CalledName;
                case QueueLineState.Origination.Out:
                    return relatedTapiCall.tapiCall.CallerName;
                default:
                    return null;
            }
        }

        /// <summary>
        /// First and last agent, line and extension come from the first and last connected legs.
        /// With a single connected leg, first and last are the same.
        /// </summary>
        private string FirstAgentName
        {
            get
            {
                return AgentName(FirstConnectedTapiCall);
            }
        }

        private string LastAgentName
        {
            get
            {
                return AgentName(LastConnectedTapiCall);
            }
        }

        // Test if the passed tapiCall is one of the related calls of this call or vice versa
        public bool idMatch(TapiCall tapiCall)
        {
            // A leg matches on a known call handle, on its non-zero Id or on its non-zero
            // RelatedId, where each Id is checked against CallId and relatedIds. Zero Ids are
            // skipped so unrelated legs without Ids do not match each other.
            if (relatedHandles.Contains(tapiCall.CallHandle) ||
                (tapiCall.Id != 0 &&
                 (CallId == tapiCall.Id || relatedIds.Contains(tapiCall.Id))) ||
                 (tapiCall.RelatedId != 0 && 
                  (CallId == tapiCall.RelatedId || relatedIds.Contains(tapiCall.RelatedId))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This only applies when connectedId is non-empty and equals this call's calling number,
        /// or its called number when the call is outbound or of unknown origination.
        /// It then matches if any leg sits on the address callerId, or if the newest leg sits on
        /// address.
        /// </summary>
        private bool addressMatch(string callerId, string connectedId, string address)
        {
            // Party numbers come from the first connected leg, so before any leg is connected they
            // are empty and a non-empty connectedId can never match.
            bool isMatched = false;
            bool isAddressMatch = false;
            if (!String.IsNullOrEmpty(connectedId))
            {
                switch (Origination)
                {
                    case QueueLineState.Origination.Unknown:
                        isAddressMatch = CallingPartyNumber == connectedId || CalledPartyNumber == connectedId;
                        break;
                    case QueueLineState.Origination.In:
                        isAddressMatch = CallingPartyNumber == connectedId;
                        break;
                    case QueueLineState.Origination.Out:
                        isAddressMatch = CalledPartyNumber == connectedId;
                        break;
                }
            }
            if (isAddressMatch)
            {
                // An empty callerId skips the leg scan, but the newest-leg address check below
                // still runs.
                if (!String.IsNullOrEmpty(callerId))
                {
                    foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
                    {
                        if (relatedTapiCall.tapiCall.Address.Address == callerId)
                        {
                            isMatched = true;
                            break;
                        }
                    }
                }
                RelatedTapiCall lastRelatedTapiCall = relatedTapiCalls.Last != null ? relatedTapiCalls.Last.Value : null;
                if (lastRelatedTapiCall != null && lastRelatedTapiCall.tapiCall.Address.Address == address)
                {
                    isMatched = true;
                }
            }
            Logging.debug("Address match (" + callerId + ", " + connectedId + ", " + address + ") for Call (" + instance.ToString() + ", " + CallId.ToString() + "): Origination=" + Origination.ToString() + ", Calling=" + CallingPartyNumber + ", Called=" + CalledPartyNumber + ", LastExt=" + LastExtension + " -> " + isAddressMatch + ", " + isMatched);
            return isMatched;
        }

        // Test if the passed tapiCall is one of the related calls of this call or vice versa
        public bool idAndAddressMatch(TapiCall tapiCall)
        {
            // The address fallback is tried only for calls that are not idle; an idle call is
            // matched only by handle or Id.
            bool match = idMatch (tapiCall);
            if (!match && !IsIdle)
            {
                match = addressMatch(tapiCall.CallerId, tapiCall.ConnectedId, tapiCall.Address.Address);
            }
            return match;
        }

        /// <summary>
        /// Only Connected and Conferenced count as connected for a leg's connected flag.
        /// </summary>
        private bool isConnectedState(CallState state)
        {
            switch (state)
            {
                case CallState.Connected:
                case CallState.Conferenced:
                    return true;
                default:
                    return false;
            }
        }

        // Add TapiCall to list of related TapiCalls
        private void addNewTapiCall(TapiCall tapiCall, Line line)
        {
            // Legs are de-duplicated by reference. A leg's connected flag can only go from false
            // to true, so a leg that later drops still counts as connected for the first and last
            // connected lookups.
            bool isConnected = isConnectedState(tapiCall.CallState);
            bool isInList = false;
            foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
            {
                if (relatedTapiCall.tapiCall == tapiCall)
                {
                    isInList = true;
                    if (!relatedTapiCall.connected)
                    {
                        relatedTapiCall.connected = isConnected;
                    }
                    break;
                }
            }
            if (! isInList)
            {
                relatedTapiCalls.AddLast(new RelatedTapiCall(tapiCall, line, isConnected));
            }
            // The leg's Id is added even when it is zero; RelatedId is added only when non-zero.
            if (! relatedIds.Contains(tapiCall.Id))
            {
                relatedIds.Add(tapiCall.Id);
            }
            if (! relatedIds.Contains(tapiCall.RelatedId) && tapiCall.RelatedId != 0)
            {
                relatedIds.Add(tapiCall.RelatedId);
            }
            if (! relatedHandles.Contains(tapiCall.CallHandle))
            {
                relatedHandles.Add(tapiCall.CallHandle);
            }
        }

        private RelatedTapiCall FirstTapiCall
        {
            get
            {
                LinkedListNode<RelatedTapiCall> first = relatedTapiCalls.First;
                return first == null ? null : first.Value;
            }
        }

        /// <summary>
        /// Walks from the oldest leg and returns the first connected one, or null.
        /// </summary>
        private RelatedTapiCall FirstConnectedTapiCall
        {
            get
            {
                for (LinkedListNode<RelatedTapiCall> current = relatedTapiCalls.First; current != null; current = current.Next)
                {
                    if (current.Value.connected)
                    {
                        return current.Value;
                    }
                }
                return null;
            }
        }

        private RelatedTapiCall LastTapiCall
        {
            get
            {
                LinkedListNode<RelatedTapiCall> last = relatedTapiCalls.Last;
                return last == null ? null : last.Value;
            }
        }

        /// <summary>
        /// Walks back from the newest leg and returns the last connected one, or null.
        /// </summary>
        private RelatedTapiCall LastConnectedTapiCall
        {
            get
            {
                for (LinkedListNode<RelatedTapiCall> current = relatedTapiCalls.Last; current != null; current = current.Previous)
                {
                    if (current.Value.connected)
                    {
                        return current.Value;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Disconnected, Idle and None count as down. An empty leg list also gives true.
        /// </summary>
        private bool AllTapiCallsDisconnected
        {
            get
            {
                bool allDisconnected = true;
                foreach (RelatedTapiCall relatedTapiCall in relatedTapiCalls)
                {
                    if (relatedTapiCall.tapiCall.CallState != CallState.Disconnected && relatedTapiCall.tapiCall.CallState != CallState.Idle && relatedTapiCall.tapiCall.CallState != CallState.None)
                    {
                        allDisconnected = false;
                        break;
                    }
                }
                return allDisconnected;
            }
        }

        // Add Tapi call an re-deliver it to gather new information
        public bool process (Line line, TapiCall tapiCall, ConnectModes mode, CallState oldState)
        {
            bool returnValue = true;
            this.IsIdle = false;
            bool firstTapiCall = false;
            if (relatedTapiCalls.Count == 0)
            {
                firstTapiCall = true;
            }
            addNewTapiCall (tapiCall, line);
            setOrigination(tapiCall);
            // Only for the first leg of an inbound call. The connector may report an earlier setup
            // time for a pending inbound call with this calling number. DateTime.MinValue means
            // none is known. If the first leg is not connected, CallingPartyNumber is still empty
            // here.
            if (firstTapiCall && Origination == QueueLineState.Origination.In)
            {
                DateTime patchedSetupTime = tapiConnector.getSetupTimeOfPendingInboundCall(this.CallingPartyNumber);
                if (patchedSetupTime != DateTime.MinValue) {
                    Logging.debug("Call (" + instance.ToString() + ", " + this.CallId.ToString() + "): patching call setup time " + setupTime + " -> " + patchedSetupTime);
                    setupTime = patchedSetupTime;
                }
            }
            Logging.debug ("Call (" + instance.ToString() + ", " + this.CallId.ToString() + "): processing " + ToString (mode));
            // The transfer time is taken from the first leg with reason Transfer and never
            // overwritten.
            if (tapiCall.CallReason == CallReasons.Transfer && !transferTime.HasValue)
            {
                this.transferTime = fixTime(tapiCall.LastEventTime);
            }
            switch (tapiCall.CallState)
            {
                case CallState.Idle:
                case CallState.Disconnected:
                    // A call that never connected gets no disconnect time and no final post; it
                    // only reports false so the caller can end it.
                    if (AllTapiCallsDisconnected)
                    {
                        if (connected)
                        {
                            this.disconnectTime = fixTime(tapiCall.LastEventTime);
                            if (Origination != QueueLineState.Origination.Unknown)
                            {
                                postExtendedCallInfoIfChanged ();
                            }
                        }
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                    }
                    break;
                case CallState.Offering:
                case CallState.Ringback:
                    // Alerting is recorded once, from the first Offering or Ringback leg whose
                    // reason is Direct.
                    if (tapiCall.CallReason == CallReasons.Direct && !this.alertingTime.HasValue)
                    {
                        this.alertingTime = fixTime(tapiCall.LastEventTime);
                    }
                    break;
                case CallState.Connected:
                case CallState.Conferenced:
                    // Legs seen in other connect modes still get their own connected flag from
                    // their state, but do not mark the call connected or set connectedTime.
                    if (mode == ConnectModes.Monitored || mode == ConnectModes.Owner)
                    {
                        this.connected = true;
                        if (tapiCall.CallReason == CallReasons.Direct && !this.connectedTime.HasValue)
                        {
                            this.connectedTime = fixTime(tapiCall.LastEventTime);
                        }
                        // Nothing is posted while origination is unknown.
                        if (Origination != QueueLineState.Origination.Unknown)
                        {
                            postExtendedCallInfoIfChanged();
                        }
                   }
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// For outbound calls the matched dial prefix is cut from the called number and all
        /// non-digits are removed. Example with prefix "0": "0 30-1234" becomes " 30-1234", then
        /// "301234". For inbound calls only the prefix is cut from the calling number and other
        /// characters stay.
        /// </summary>
        private void postExtendedCallInfoIfChanged()
        {
            string calledPartyNumber = CalledPartyNumber; 
            string callingPartyNumber = CallingPartyNumber;
            switch (Origination)
            {
                case (QueueLineState.Origination.Out):
                    string outboundDialPrefix = findMatchingOutboundDialPrefix (CalledPartyNumber);
                    if (!string.IsNullOrEmpty (outboundDialPrefix))
                    {
                        calledPartyNumber = CalledPartyNumber.Substring(outboundDialPrefix.Length);
                    }
                    calledPartyNumber = Regex.Replace(calledPartyNumber, @"[^0-9]+", "", RegexOptions.Compiled);
                    break;
                case (QueueLineState.Origination.In):
                    string inboundDialPrefix = findMatchingOutboundDialPrefix(CallingPartyNumber);
                    if (!string.IsNullOrEmpty (inboundDialPrefix))
                    {
                        callingPartyNumber = CallingPartyNumber.Substring(inboundDialPrefix.Length);
                    }
                    break;
            }
            // The far-side fields are compared as null: outbound calls carry no calling number or
            // name, inbound calls no called number or name. A change in any one compared value
            // triggers a full re-post.
            if (Uid != sentUid || ConnectedTime != sentConnectedTime || SetupTime != sentSetupTime || AlertingTime != sentAlertingTime || TransferTime != sentTransferTime || DisconnectTime != sentDisconnectTime || !((Origination == QueueLineState.Origination.Out ? null : callingPartyNumber) == sentCallingPartyNumber && (Origination == QueueLineState.Origination.In ? null : calledPartyNumber) == sentCalledPartyNumber && Origination.Equals(sentOrigination) && (Origination == QueueLineState.Origination.Out ? null : CallingPartyName) == sentCallingPartyName && (Origination == QueueLineState.Origination.In ? null : CalledPartyName) == sentCalledPartyName && FirstLine == sentFirstLine && LastLine == sentLastLine && FirstExtension == sentFirstExtension && LastExtension == sentLastExtension && FirstAgentName == sentFirstAgentName && LastAgentName == sentLastAgentName && Key.Equals(sentKey)))
            {
                this.sentUid = Uid;
                this.sentSetupTime = SetupTime;
                this.sentAlertingTime = AlertingTime;
                this.sentConnectedTime = ConnectedTime;
                this.sentTransferTime = TransferTime;
                this.sentDisconnectTime = DisconnectTime;
                this.sentCallingPartyNumber = Origination == QueueLineState.Origination.Out ? null : callingPartyNumber;
                this.sentCalledPartyNumber = Origination == QueueLineState.Origination.In ? null : calledPartyNumber;
                this.sentOrigination = Origination;
                this.sentCallingPartyName = Origination == QueueLineState.Origination.Out ? null : CallingPartyName;
                this.sentCalledPartyName = Origination == QueueLineState.Origination.In ? null : CalledPartyName;
                this.sentFirstLine = FirstLine;
                this.sentLastLine = LastLine;
                this.sentFirstExtension = FirstExtension;
                this.sentLastExtension = LastExtension;
                this.sentFirstAgentName = FirstAgentName;
                this.sentLastAgentName = LastAgentName;
                this.sentKey = Key;
                Logging.debug (ToIdString () + ": Posting extended call info: uid=" + sentUid.ToString () + " setupTime=" + sentSetupTime.ToString () + " alertingTime=" + sentAlertingTime.ToString () + " connectedTime=" + sentConnectedTime.ToString () + " transferTime=" + sentTransferTime.ToString () + " disconnectTime=" + sentDisconnectTime.ToString () + " callingNumber=" + sentCallingPartyNumber + " calledNumber=" + sentCalledPartyNumber + " origination=" + sentOrigination.ToString () + (sentCallingPartyName == null ? "" : " callingName=" + sentCallingPartyName) + (sentCalledPartyName == null ? "" : " calledName=" + sentCalledPartyName) + (sentFirstLine == null ? "" : " firstLine=" + sentFirstLine) + (sentLastLine == null ? "" : " lastLine=" + sentLastLine) + (sentFirstExtension == null ? "" : " firstExtension=" + sentFirstExtension) + (sentLastExtension == null ? "" : " lastExtension=" + sentLastExtension) + (sentFirstAgentName == null ? "" : " firstAgent=" + sentFirstAgentName) + (sentLastAgentName == null ? "" : " lastAgent=" + sentLastAgentName) + " key=" + sentKey);
                // One post goes out per recorded timestamp, in the order setup, alerting, connect,
                // transfer, disconnect. Each post carries the full set of just-saved values, so
                // any change re-posts every known timestamp.
                EventTime[] eventTimes = { new EventTime(this.setupTime, QueueLineState.EventTimeType.Setup), new EventTime(this.alertingTime, QueueLineState.EventTimeType.Alerting), new EventTime(this.connectedTime, QueueLineState.EventTimeType.Connect), new EventTime(this.TransferTime, QueueLineState.EventTimeType.Transfer), new EventTime(this.disconnectTime, QueueLineState.EventTimeType.Disconnect) };
                foreach (var eventTime in eventTimes)
                {
                    if (eventTime.time.HasValue)
                    {
                        tapiConnector.eyeSDNCallTracker.postExtendedCallInfo(sentUid, eventTime.time.Value, eventTime.type, sentCallingPartyNumber, sentCallingPartyName, sentCalledPartyNumber, sentCalledPartyName, sentOrigination, sentFirstExtension, sentLastExtension, sentFirstLine, sentLastLine, sentCallingPartyName, sentCalledPartyName, sentFirstAgentName, sentLastAgentName, null, sentKey);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a possibly missing timestamp with its event type so the post loop can skip the
        /// missing ones.
        /// </summary>
        private class EventTime
        {
            public DateTime? time;
            public QueueLineState.EventTimeType type;

            public EventTime (DateTime? eventTime, QueueLineState.EventTimeType eventTimeType)
            {
                time = eventTime;
                type = eventTimeType;
            }
        };

        /// <summary>
        /// The trailing space lets ToString put "call" directly after it.
        /// </summary>
        private string originStr(QueueLineState.Origination origination)
        {
            switch (origination)
            {
                case QueueLineState.Origination.In:
                    return "inbound ";
                case QueueLineState.Origination.Out:
                    return "outbound ";
                default:
                    return "unknown ";
            }
        }

        public override string ToString()
        {
            return ToString(0);
        }

        /// <summary>
        /// Produces, e.g., "inbound call 0301234-&gt;201 (ID=5, inst=3, key=TC-HOST-3)"; the
        /// numbers are empty while no leg is connected.
        /// </summary>
        public string ToString(ConnectModes mode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(originStr(Origination));
            s.Append("call ");
            s.Append(CallingPartyNumber);
            s.Append("->");
            s.Append(CalledPartyNumber);
            s.Append(" (ID=");
            s.Append(CallId.ToString());
            s.Append(", inst=");
            s.Append(Instance.ToString());
            s.Append(", key=");
            s.Append(Key);
            s.Append(")");
            return s.ToString();
        }

        /// <summary>
        /// Format is "Call (instance, CallId" followed by every related Id, then ")".
        /// </summary>
        public string ToIdString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("Call (");
            s.Append(Instance.ToString());
            s.Append(", ");
            s.Append(CallId.ToString());
            foreach (long relatedId in relatedIds)
            {
                s.Append(", ");
                s.Append(relatedId.ToString());
            }
            s.Append(")");
            return s.ToString();
        }

        /// <summary>
        /// When CallId is non-zero, drops legs that no longer match by handle or Id; their Ids and
        /// handles stay in the lookup lists. Returns true while any remaining leg is still up.
        /// </summary>
        public bool cleanUpTransferredCalls()
        {
            if (CallId != 0)
            {
                LinkedListNode<RelatedTapiCall> next;
                for (LinkedListNode<RelatedTapiCall> current = relatedTapiCalls.First; current != null; current = next)
                {
                    // Next is read before Remove because a removed LinkedListNode no longer links
                    // to its neighbours.
                    next = current.Next;
                    if (! idMatch(current.Value.tapiCall))
                    {
                        relatedTapiCalls.Remove(current);
                    }
                }
            }
            return ! AllTapiCallsDisconnected;
        }

        /// <summary>
        /// A leg with the line it was seen on and its connected flag, which only ever changes from
        /// false to true.
        /// </summary>
        internal class RelatedTapiCall
        {
            public Line line;
            public TapiCall tapiCall;
            public bool connected;

            public RelatedTapiCall(TapiCall tapiCall, Line line, bool connected)
            {
                this.connected = connected;
                this.tapiCall = tapiCall;
                this.line = line;
            }
        }

    }
}
