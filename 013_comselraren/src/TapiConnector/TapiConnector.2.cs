/*
 * Runs the connector's lifecycle from a background thread that repeats every 30 seconds. Each pass
 * reads the recording-service host and port from local configuration, and reconnects the remote
 * registry and license management when those change or the remote registry is missing. It then
 * reads the dial prefixes and the enabled flag remotely, checks the license and sets Enabled.
 * Setting Enabled creates or disposes the EyeSDN and TAPI call trackers. Line event handlers call
 * callStateChange while holding the public mutex; it matches TAPI calls to Call objects in a
 * dictionary, creating new ones. A separate table keeps setup times of ringing inbound calls not
 * yet matched and drops them after ten minutes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using JulMar.Atapi;              // TAPI
using com.selraren.Licensing;  // License management
using com.selraren.recsClient; // client library for recording service
using Microsoft.Win32;

namespace com.selraren.tapiConnector
{
    public class TapiConnector : IDisposable
    { 
        /// <summary>
        /// Created and disposed together with tapiCallTracker by the Enabled setter; null while the
        /// connector is disabled.
        /// </summary>
        public EyeSDNCallTracker eyeSDNCallTracker;

        private TapiCallTracker  tapiCallTracker;
        /// <summary>
        /// Tracked calls keyed by Call.Key; updateCall and deleteCall lock the dictionary itself.
        /// </summary>
        private Dictionary<String , Call> calls = new Dictionary<string,Call>();
        /// <summary>
        /// Maps a calling party number to the time its ringing inbound call was reported without a
        /// matching Call. Entries older than ten minutes are purged on every updateCall that takes
        /// a state parameter.
        /// </summary>
        private Dictionary<String , DateTime> pendingInboundCalls = new Dictionary<string, DateTime>();

        private String outboundDialPrefixString;
        /// <summary>
        /// Derived from the prefix string by deleting spaces and splitting on commas: "0, 00" gives
        /// ["0", "00"], and an empty string gives one empty entry.
        /// </summary>
        private String[] outboundDialPrefixes;

        private bool tapiEnabled;
        /// <summary>
        /// These start as null and 0, so the first configuration pass always sees changed
        /// connection data.
        /// </summary>
        private String recSHost;
        private int    recSPort;

        private Thread thread;
        /// <summary>
        /// Manual-reset: once Dispose sets it, it stays set. This ends the configuration loop and
        /// stops Enabled from turning on again.
        /// </summary>
        private EventWaitHandle threadStopEvent;

        /// <summary>
        /// Public lock shared with Line and TapiCallTracker; it serialises TAPI event handling and
        /// line setup across all lines.
        /// </summary>
        public Object mutex = new Object(); 

        /// <summary>
        /// Serialises changes of Enabled between the configuration thread and Dispose.
        /// </summary>
        private readonly Object enabledLock = new Object();

        #region Constructor

        public TapiConnector()
        { 
            Logging.info("Starting TAPI connector " + VersionInfo.FileVersion );

            threadStopEvent = new EventWaitHandle(false , EventResetMode.ManualReset);
            // As a background thread it does not keep the process alive. The constructor returns
            // at once, and the trackers exist only after a configuration pass enables them.
            thread = new Thread(this.configThread);
            thread.Name = "TAPI Connector configuration";
            thread.IsBackground = true;
            thread.Start();

        }
        #endregion

        #region  Release

        protected virtual void Dispose(bool disposing)
		{  
            if (disposing)
            {
                // The stop event is set before disabling so that a configuration pass running
                // alongside Dispose cannot switch the trackers back on, because the setter refuses
                // true once the event is set.
                threadStopEvent.Set();
                Enabled = false;
            }
        }

        ~TapiConnector()
        {
            Dispose(false);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region config thread 

        /// <summary>
        /// Returns a usable license handle, with 0 meaning none. An existing handle is kept if
        /// CheckResource still accepts it; otherwise a fresh resource is allocated. For example,
        /// handle 5 rejected becomes 0 and then AllocResource runs. Without a license manager the
        /// result is 0.
        /// </summary>
        private static ulong checkLicense(LicenseManagement licenseManagement, ulong licenseHandle)
        {
            if (licenseManagement != null)
            {
                if (licenseHandle != 0)
                {
                    if (!licenseManagement.CheckResource(licenseHandle))
                    {
                        licenseHandle = 0;
                    }
                }

                if (licenseHandle == 0)
                {
                    licenseHandle = licenseManagement.AllocResource(ResourceType.eOther, null, null, null);
                }
            }
            else 
            {
                licenseHandle = 0;
            }

            return licenseHandle;
        }

        private void configThread()
        {
            IRegistry localConfig = new LocalRegistry();
            IRegistry remoteConfig = null;

            RecsLicenseRpc licenseRpc = null;
            LicenseManagement licenseManagement = null;
            UInt64 licenseHandle = 0;
             
            // Polls the stop event without waiting; the real pause is the 30-second wait at the
            // end of each pass.
            while (!threadStopEvent.WaitOne(0, false))
            {
                bool connectionDataChanged = false;

                // get recs connection parameters
                if (localConfig != null)
                {
                    try
                    {
                        // get values from local config
                        string tapiRecsHost = localConfig.GetString("TapiRecsHost");
                        int tapiRecsPort = localConfig.GetInt("TapiRecsPort");

                        // compare local values with previous values
                        if (tapiRecsHost != recSHost || tapiRecsPort != recSPort)
                        {
                            connectionDataChanged = true;
                            recSHost = tapiRecsHost;
                            recSPort = tapiRecsPort;
                        }
                    }
                    catch
                    {
                        // initialize local registry with default values, if an value could not be read
                        try
                        {
                            // The defaults are written back so the next pass can read them. If
                            // either write throws, the in-memory host and port keep their previous
                            // values.
                            Logging.error("Could not read host address of recording service from local registry -> using default value localhost:20000");
                            localConfig.SetString("TapiRecsHost", "");
                            localConfig.SetInt("TapiRecsPort", 20000);
                            connectionDataChanged = true;
                            recSHost = "";
                            recSPort = 20000;
                        }
                        catch
                        {
                            Logging.error("Could not write to local registry");
                        }
                    }
                }
                else if ("" != recSHost || 20000 != recSPort)
                {
                    Logging.error("Could not read local registry -> using default value for recording service address: localhost:20000");
                    
                    connectionDataChanged = true;
                    recSHost = "";
                    recSPort = 20000; 
                }

                // check if a connection shall be established
                // precondition: a new connection must be established every time connection data changed also if a connectio is alreasy open
                if (connectionDataChanged || remoteConfig == null) 
                {
                    // The trackers are shut down before the connections are replaced, since
                    // EyeSDNCallTracker was built with the previous host and port.
                    Enabled = false;
                    try
                    {
                        Logging.info("Connecting to recording service @ " + recSHost + ":" + recSPort.ToString() + " ...");
                        
                        // connect to remote registry
                        freeRemoteRegistry(ref remoteConfig);
                        remoteConfig = new RemoteRegistry(recSHost, recSPort);

                        // connect to license management
                        freeLicenseManagement(ref licenseRpc, ref licenseManagement);
                        connectToLicenseManagement(ref licenseRpc, ref licenseManagement);
                    }
                    catch
                    {
                        Logging.error("Failed to connect to remote registry and license management @ " + recSHost + ":" + recSPort.ToString());
                        
                        // Leaving remoteConfig null makes the next pass retry the whole
                        // connection.
                        freeRemoteRegistry(ref remoteConfig);
                        freeLicenseManagement(ref licenseRpc, ref licenseManagement);
                    }
                }

                if (remoteConfig != null)
                {
                    try
                    {
                        // get configuration 
                        string tapiOutboundDialPrefix = remoteConfig.GetString("TapiOutboundDialPrefix");
                        // This local tapiEnabled shadows the field: it holds the remote flag, not
                        // the current state.
                        bool tapiEnabled = (remoteConfig.GetInt("TapiEnabled") != 0);
                        
                       // derive data for tapi connector
                       if (tapiOutboundDialPrefix != outboundDialPrefixString || tapiEnabled != Enabled)
                        {
                            // Any change disables first, so the trackers are rebuilt with the new
                            // prefixes. A new prefix while enabled therefore causes a disable and
                            // a fresh enable in the same pass.
                            Enabled = false;
                            
                            outboundDialPrefixString = tapiOutboundDialPrefix;
                            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(" ");
                            outboundDialPrefixes = r.Replace(tapiOutboundDialPrefix, "").Split( ',' );
                        }

                        // check license
                        UInt64 handle = checkLicense(licenseManagement, licenseHandle);
                        bool licenseOk = handle != 0;
                        if (licenseOk)
                        {
                            // A failed check leaves the stored handle untouched, so the next pass
                            // checks it again before allocating a new one.
                            licenseHandle = handle;
                        }
                        else
                        {
                            Logging.warning("could not verify TAPI license or license is invalid");
                        }

                        // set lauch condition for tapi connector
                        Enabled = tapiEnabled && licenseOk;

                        // repair configuration
                        setExtensionFieldsIfRequired(remoteConfig, Enabled);
                    }
                    catch (QueueCONFIG.IllegalQuery)
                    {
                        // A rejected remote query disables the connector and writes an empty
                        // prefix and a disabled flag, so later passes can read both values and the
                        // connector stays off.
                        Enabled = false;
                        try
                        {
                            remoteConfig.SetString("TapiOutboundDialPrefix", "");
                            remoteConfig.SetInt("TapiEnabled", 0);
                        }
                        catch
                        {
                            Logging.info("Could not write to remote registry @ " + recSHost + ":" + recSPort.ToString());
                        }
                    }
                    catch (Queue.BrokenConnectionException)
                    {
                        Logging.warning("Lost connection to remote registry @ " + recSHost + ":" + recSPort.ToString());
                        // Only the registry is released; the next pass sees it null and reconnects
                        // both the registry and license management.
                        Enabled = false;
                        freeRemoteRegistry(ref remoteConfig);
                    }
                }

                // Waits 30 seconds, or less if Dispose sets the stop event.
                threadStopEvent.WaitOne(30000, false);
            }
        }

        /// <summary>
        /// Keeps TapiExtensionFields consistent with the enabled state: non-empty when enabled,
        /// empty when disabled. Both mismatches, and a rejected read, land in the catch, which
        /// writes "ext0,ext1" or an empty string. A failing write propagates to the configuration
        /// loop.
        /// </summary>
        private static void setExtensionFieldsIfRequired(IRegistry remoteConfig, bool enabled)
        {
            if (remoteConfig != null)
            {
                try
                {
                    string tapiExtensionFields = remoteConfig.GetString("TapiExtensionFields");
                    if (enabled && String.IsNullOrEmpty(tapiExtensionFields))
                    {
                        throw new QueueCONFIG.IllegalQuery();
                    }
                    if (!enabled && !String.IsNullOrEmpty(tapiExtensionFields))
                    {
                        throw new QueueCONFIG.IllegalQuery();
                    }
                }
                catch (QueueCONFIG.IllegalQuery)
                {
                    remoteConfig.SetString("TapiExtensionFields", enabled ? "ext0,ext1" : "");
                }
            }
        }

        private void connectToLicenseManagement(ref RecsLicenseRpc licenseRpc , ref LicenseManagement licenseManagement)
        {
            freeLicenseManagement(ref licenseRpc , ref licenseManagement);

            // License requests go to the same host and port as the remote registry.
            licenseRpc = new RecsLicenseRpc(recSHost, recSPort, 60);
            LicenseManagement.Init(licenseRpc);

            licenseManagement = LicenseManagement.Instance;
            // A null instance is treated as a lost connection: everything is released, and the
            // configuration loop's catch retries on a later pass.
            if (licenseManagement == null)
            {
                freeLicenseManagement(ref licenseRpc , ref licenseManagement);
                throw new Queue.BrokenConnectionException();
            }
        }

        /// <summary>
        /// The variable is passed by reference, so the caller's copy becomes null, which is what
        /// triggers reconnection on the next pass.
        /// </summary>
        private static void freeRemoteRegistry(ref IRegistry remoteConfig)
        {
            if (remoteConfig != null)
            { 
                remoteConfig.Dispose();
                remoteConfig = null;
            }
        }

        /// <summary>
        /// The license manager is disposed before the RPC channel it was initialised with.
        /// </summary>
        private static void freeLicenseManagement(ref RecsLicenseRpc licenseRpc , ref LicenseManagement licenseManagement)
        {
            if (licenseManagement != null)
            {
                licenseManagement.Dispose();
                licenseManagement = null;
            }
            if (licenseRpc != null)
            {
                licenseRpc.Dispose();
                licenseRpc = null;
            }
        }
        #endregion 

        #region accessors

        public String[] OutboundDialPrefixes
        {
            get
            {
                return outboundDialPrefixes;
            }

        }

        public bool Enabled
        {
            get
            {
                return tapiEnabled;
            }
            set
            {
                // Only enabledLock is held here. TapiCallTracker's constructor takes mutex itself
                // while it opens lines.
                lock (enabledLock)
                {
                // Does nothing when the value is unchanged, and refuses to turn on once the stop
                // event is set. Turning off disposes the EyeSDN tracker before the TAPI tracker;
                // turning on creates them in the same order, using the current host and port.
                if (tapiEnabled != value && !(value && threadStopEvent.WaitOne(0, false)))
                {
                    if (tapiEnabled)
                    {
                        eyeSDNCallTracker.Dispose();
                        eyeSDNCallTracker = null;
                        
                        tapiCallTracker.Dispose();
                        tapiCallTracker = null;
                        
                        Logging.info("TAPI connector disabled");
                    }

                    tapiEnabled = value;

                    if (tapiEnabled)
                    {
                        Logging.info("TAPI connector enabled");
                        
                        eyeSDNCallTracker = new EyeSDNCallTracker(this , recSHost, recSPort);
                        tapiCallTracker = new TapiCallTracker(this);
                    }
                }
                }
            }
        }
        #endregion
        
        #region call handling

        private string originStr(QueueLineState.Origination origination)
        {
            switch (origination)
            {
                case QueueLineState.Origination.eInbound:
                    return "inbound ";
                case QueueLineState.Origination.eOutbound:
                    return "outbound ";
                default:
                    return "unknown ";
            }
        }
        
        // handling of pending inbound calls, signalling telephony services withekut tapi
        
        // removes outdated pending inbound calls from pending calls table
        private void cleanupPendingInboundCalls()
        {
            // An entry is outdated when it is older than ten minutes: one added 11 minutes ago
            // goes, one added 9 minutes ago stays. Keys are collected first and removed afterwards
            // because a Dictionary cannot be changed while its keys are being enumerated.
            lock (pendingInboundCalls)
            { 
                // collect outdated entries
                List<String> toBeDeleted = new List<string>();
                foreach (string number in pendingInboundCalls.Keys)
                {
                    DateTime setupTime;
                    if (pendingInboundCalls.TryGetValue(number, out setupTime))
                    {
                        if (setupTime < DateTime.Now.Subtract(TimeSpan.FromMinutes(10)))
                        {
                            toBeDeleted.Add(number);
                        }
                    }
                }

                // remove outdated entries
                foreach (string number in toBeDeleted)
                {
                    pendingInboundCalls.Remove(number);
                }
            }
        }
        
        // returns the setup time of pending inbound call instance and removes it from pending calls list
        public DateTime getSetupTimeOfPendingInboundCall(String number)
        {
            // Returns DateTime.MinValue when the number is not pending. A found entry is consumed,
            // so a second lookup for the same number also gets MinValue.
            DateTime setupTime = DateTime.MinValue;
            lock (pendingInboundCalls)
            {
                if (!pendingInboundCalls.TryGetValue(number, out setupTime))
                {
                    setupTime = DateTime.MinValue;
                }
                else
                {
                    pendingInboundCalls.Remove(number);
                }
            }
            return setupTime;
        }

        // returns call instance which is of call direction inbound and its calling party number math with calling party
        private Call findInboundCallMatchingCallingParty(String callingParty)
        { 
            // Returns the first inbound call with this calling number in dictionary enumeration
            // order, or null.
            Call call = null;
            lock(calls)
            {
                foreach (Call callInstance in calls.Values)
                {
                    if (callInstance.Origination == QueueLineState.Origination.eInbound && callInstance.CallingPartyNumber == callingParty)
                    {
                        call = callInstance;
                        break;
                    }
                }
            }
            return call;
        }

        public void updateCall(QueueLineState.CallStateChangeParameter parameter)
        {
            // remove old entries in pending inbound call table
            cleanupPendingInboundCalls();

            // if an inbound call ringing, manage setup time
            if (parameter.origination == QueueLineState.Origination.eInbound && parameter.callState == QueueLineState.CallState.eRinging)
            {
                // A number that is already pending keeps its first timestamp. Otherwise the time
                // goes to an existing inbound Call with that calling number, or is stored as
                // pending. The calls lock is taken inside this lock.
                lock (pendingInboundCalls)
                { 
                    // get timestamp of setup time of known pending call
                    DateTime setupTime;
                    if (!pendingInboundCalls.TryGetValue(parameter.callingParty, out setupTime))
                    { 
                        // if caller id is not known, try to find an inbound call matching the calling party
                        Call call = findInboundCallMatchingCallingParty(parameter.callingParty);
                        if (call != null)
                        {
                            call.SetupTime = parameter.eventTime;
                        }
                        else
                        { 
                            pendingInboundCalls.Add(parameter.callingParty, parameter.eventTime);
                        }
                    }
                }
            }
        }

        public void updateCall(Call call)
        {
            bool entryExists = false;
            lock (calls)
            {
                 // A call whose key is already present is ignored, and the stored instance is
                 // kept.
                 entryExists = calls.ContainsKey(call.Key);
                 if (!entryExists)
                 {
                     calls.Add(call.Key, call);
                 }
            }
        }

        public void deleteCall(Call call)
        {
            Logging.debug("Removing " + call.ToString());

            lock (calls)
            {
                calls.Remove(call.Key);
                // The call is disposed as well as removed, so callers must not use it afterwards.
                call.Dispose();
            }
        }
        // checks if call is in call state none, idle or unknown
        private bool isInFinalCallState(TapiCall tapiCall)
        {
            // None, Idle and Unknown count as final; any other state means the call is live.
            switch (tapiCall.CallState)
            {
                case CallState.None      : 
                case CallState.Idle      : 
                case CallState.Unknown   :  
                    return true;
                default                  : break;
            }
            return false;
        }
       

        public void callStateChange(
                    Line                line, 
                    TapiCall            tapiCall  , 
                    ConnectModes        mode , 
                    CallState           oldState )
        {
            // clean up transferred calls and unrelate transferred calls
            cleanUpTransferredCalls();

            // Matching uses Call.idAndAddressMatch rather than the dictionary key.
            Call call = findCall(tapiCall);

            // if a new call is to handled
            if (call == null && ! isInFinalCallState(tapiCall))
            {
                // A TAPI call first seen in a final state is not tracked; only a live call creates
                // a new Call entry.
                call = new Call(this, tapiCall);
                calls.Add(call.Key, call);
            }
            
            if (call != null)
            {
                if (!call.process(line, tapiCall, mode, oldState))
                {
                    // When process returns false, the call is marked idle but stays in the
                    // dictionary.
                    call.IsIdle = true;
                }
            }
            logAllCalls();
        }
        
        private void logAllCalls()
        {
            // Logs every tracked call with all of its related TAPI calls. This runs after each
            // state change, so the log grows with the number of calls.
            foreach (Call call in calls.Values)
            {
                Logging.debug("call " + call.Instance + ":");
                Logging.incIndent();
                foreach (Call.RelatedTapiCall relatedTapiCall in call.relatedTapiCalls)
                {
                    Logging.debug("tapiCall " + relatedTapiCall.tapiCall + " (" +
                                                 relatedTapiCall.tapiCall.CallState + ", " +
                                                 relatedTapiCall.tapiCall.CallReason + ", " +
                                                 relatedTapiCall.tapiCall.CallerId + "->" +
                                                 relatedTapiCall.tapiCall.CalledId + " c:" + 
                                                 relatedTapiCall.tapiCall.ConnectedId + " r:" +
                                                 relatedTapiCall.tapiCall.RedirectingId + " R:" +
                                                 relatedTapiCall.tapiCall.RedirectionId + ", " +
                                                 relatedTapiCall.tapiCall.RelatedId + ", " +
                                                 relatedTapiCall.tapiCall.Address.Address + ", " +
                                                 relatedTapiCall.line.Name + ")");
                }
                Logging.decIndent();
            }
        }
        
        private Call findCall(TapiCall tapiCall)
        {
            foreach (Call call in calls.Values)
            {
                if (call.idAndAddressMatch(tapiCall))
                {
                    return call;
                }
            }
            return null;
        }
        
        private void cleanUpTransferredCalls()
        {
            // clean up transferred calls
            List<Call> statesToBeIdled = new List<Call>();
            foreach (Call call in calls.Values)
            {
                // Calls whose cleanup returns false are collected and marked idle only after the
                // scan of the dictionary is complete.
                if (!call.cleanUpTransferredCalls())
                {
                    statesToBeIdled.Add(call);
                }
            }

            // unrelate transferred calls
            foreach (Call call in statesToBeIdled)
            {
                call.IsIdle = true;
            }
        }
        #endregion
    }
}
