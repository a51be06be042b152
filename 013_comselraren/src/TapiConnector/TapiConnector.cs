/*
 * Runs a background loop that, about every 30 seconds, reads the recording service host and port
 * from the local registry. It connects a remote registry and license management to that address,
 * then switches the connector on or off from the remote settings and the license result. Switching
 * on creates the two call trackers; switching off disposes them and clears the call dictionaries.
 * The public UpdateCall, CallStateChange and DeleteCall methods keep a table of Call objects keyed
 * by Call.Key, plus short-lived inbound setup times keyed by calling number. Construction starts
 * the loop; Dispose signals it to stop and turns the connector off.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using com.selraren.ServiceAPI;
using com.selraren.Licensing;
using com.selraren.Logging;
using com.selraren.registry;

namespace com.selraren.TapiConnector
{
    /// <summary>
    /// Cleanup happens only through Dispose(), because the finalizer path releases nothing.
    /// </summary>
    public class TapiConnector : IDisposable
    {
        public           object            Mutex { get; set; } = new object();
        /// <summary>
        /// Created and disposed only inside the Enabled setter, and null whenever the connector is
        /// disabled.
        /// </summary>
        public           EyeSDNCallTracker eyeSDNCallTracker;
        private          TapiCallTracker   tapiCallTracker;

        /// <summary>
        /// Live calls keyed by Call.Key. UpdateCall, DeleteCall, CallStateChange and the lookups
        /// lock on this dictionary itself while they read or change it.
        /// </summary>
        private readonly Dictionary<string, Call> calls                           = new Dictionary<string, Call>();
        /// <summary>
        /// In this class it is only cleared, when the connector is switched off.
        /// </summary>
        private readonly Dictionary<string, Call> pendingCallIdentifyRequests     = new Dictionary<string, Call>();
        /// <summary>
        /// Holds the setup time of an inbound Initiated event, keyed by calling party number. An
        /// entry stays until GetSetupTimeOfPendingInboundCall claims it or it is more than ten
        /// minutes old.
        /// </summary>
        private readonly Dictionary<string, DateTime> pendingInboundCalls         = new Dictionary<string, DateTime>();

        /// <summary>
        /// Comma-separated TapiOutboundDialPrefix with every space removed; for example " 0, 00"
        /// becomes ["0", "00"], and an empty setting becomes a single empty entry. It is null until
        /// the first successful remote read.
        /// </summary>
        public string[] OutboundDialPrefixes { get; private set; }
        /// <summary>
        /// The last raw prefix string; comparing against it is how the loop detects a changed
        /// setting.
        /// </summary>
        private string outboundDialPrefixString;
        private bool   tapiEnabled;

        private readonly Thread           thread;
        /// <summary>
        /// Manual reset, so once set it stays signalled and every later WaitOne(0) in the loop and
        /// in the Enabled setter sees it.
        /// </summary>
        private readonly EventWaitHandle  threadStopEvent;
        // serialises Enabled between the configuration thread and Dispose
        private readonly object           enabledLock = new object();
        /// <summary>
        /// The same credential is passed to the remote registry, the license RPC and the EyeSDN
        /// call tracker.
        /// </summary>
        private readonly ICredential      credential;

        /// <summary>
        /// Written only by the configuration thread. It starts as null, so the first value read
        /// from the local registry always counts as a change.
        /// </summary>
        private string recSHost;
        private int    recSPort;

        /// <summary>
        /// Stays None unless --verbose is given; while None, the loop lets the remote logDebugMask
        /// set the debug mask.
        /// </summary>
        private DebugFlag debugFlag;

        private readonly string tapiUser = "###tapiconnector";

        public TapiConnector(CmdLineArguments.Arguments args)
        {
            if (!string.IsNullOrEmpty(args.logFile))
            {
                // the log file takes what the console shows (Info), or with --verbose Debug
                Logging.Logging.LogFileMinLogLevel = Logging.Level.Info;
                Logging.Logging.SetLogFileName(args.logFile);
            }

            if (args.verbose)
            {
                Logging.Logging.LogFileMinLogLevel = Logging.Level.Debug;
                Logging.Logging.ConsoleMinLogLevel = Logging.Level.Debug;
                // Remembering the flag stops the configuration loop from overwriting this mask
                // with the remote logDebugMask.
                debugFlag = Logging.DebugFlag.Tapi;
                Logging.Logging.DebugMask = (uint)debugFlag;
            }

            Logging.Logging.Info("Starting TAPI connector " + VersionInfo.FileVersion);

            credential = new RsaPubKeyCredential(tapiUser, SystemKey.GetSystemKey());

            threadStopEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            thread = new Thread(ConfigThread) {Name = "TAPI Connector configuration"};
            // As a background thread it does not keep the process alive when Dispose is never
            // called.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The stop event is set before Enabled is cleared, because the Enabled setter refuses to
        /// switch on once the event is set. This way the loop cannot re-enable the trackers
        /// afterwards. Dispose returns without waiting for the thread to finish.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                threadStopEvent.Set();
                Enabled = false;
            }
        }

        public virtual void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(false) releases nothing, so trackers are torn down only through Dispose().
        /// </summary>
        ~TapiConnector()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns a usable license handle, or 0 when there is none. A nonzero handle that
        /// CheckResource rejects is reset to 0, and a 0 handle triggers AllocResource. For example,
        /// with handle 5 and the resource no longer valid, a fresh allocation is tried, and its
        /// result, possibly 0, is returned. Without license management the result is always 0.
        /// </summary>
        private static ulong CheckLicense(Licensing.LicenseManagement licenseManagement, ulong licenseHandle)
        {
            if (licenseManagement != null)
            {
                if (licenseHandle != 0 && !licenseManagement.CheckResource(licenseHandle))
                {
                    licenseHandle = 0;
                }

                if (licenseHandle == 0)
                {
                    licenseHandle = licenseManagement.AllocResource(Licensing.ResourceType.CAS, null, null, null);
                }
            }
            else
            {
                licenseHandle = 0;
            }

            return licenseHandle;
        }

        /// <summary>
        /// The connection objects and the license handle are kept across loop passes, so a pass
        /// only rebuilds what has changed or failed. The three flags let each warning appear once
        /// per failure run, and a later success resets them.
        /// </summary>
        private void ConfigThread()
        {
            IRegistry localConfig = new LocalRegistry();
            IRegistry remoteConfig = null;
            RecsLicenseRpc licenseRpc = null;
            LicenseManagement licenseManagement = null;
            ulong licenseHandle = 0;

            const int sleepTime = 30000;    // sleep time between connections [ms]

            bool errorLocalConfigRegShown = false;
            bool errorRegConnectionShown  = false;
            bool licenseErrorShown = false;

            // wait for stop event or sleep time (i.e. do processing)
            while (!threadStopEvent.WaitOne(0, false))
            {
                // read recording service host from local configuration
                bool hostHasChanged = false;

                if (localConfig != null)
                {
                    try
                    {
                        string str = localConfig.GetString("TapiRecsHost");
                        int    num = localConfig.GetInt("TapiRecsPort");

                        // Changing host or port later forces a reconnect below.
                        if (str != recSHost || num != recSPort)
                        {
                            // TapiRecsHost or TapiRecsPort has changed
                            hostHasChanged = true;
                            recSHost = str;
                            recSPort = num;
                        }

                        errorLocalConfigRegShown = false;
                    }
                    catch
                    {
                        // Writing the defaults means the next pass can read them and does not land
                        // in this catch again.
                        try
                        {
                            // TapiRecsPort or TapiRecsHost does not exist in local registry so write it
                            if (!errorLocalConfigRegShown)
                            {
                                Logging.Logging.Warning("Could not read host address of recording service from local registry -> using default value localhost:20000");
                                errorLocalConfigRegShown = true;
                            }

                            localConfig.SetString("TapiRecsHost", "");
                            localConfig.SetInt("TapiRecsPort", RemoteRegistryLoginDialogWorker.DefaultTcpPort);

                            hostHasChanged = true;
                            recSHost = "";
                            recSPort = RemoteRegistryLoginDialogWorker.DefaultTcpPort;
                        }
                        catch
                        {
                            Logging.Logging.Error("Could not write to local registry");
                        }
                    }
                }
                else
                {
                    if (recSHost != "" || recSPort != RemoteRegistryLoginDialogWorker.DefaultTcpPort)
                    {
                        if (!errorLocalConfigRegShown)
                        {
                            Logging.Logging.Warning("Could not read local registry -> using default value for recording service address: localhost:20000");
                            errorLocalConfigRegShown = true;
                        }

                        hostHasChanged = true;
                        recSHost = "";
                        recSPort = RemoteRegistryLoginDialogWorker.DefaultTcpPort;
                    }
                }

                // Switching off first means the trackers never keep running against a connection
                // that is being replaced.
                if (hostHasChanged || remoteConfig == null)
                {
                    // host has changed or remote configuration does not exist --> try to create it
                    Enabled = false;

                    try
                    {
                        if (!errorRegConnectionShown)
                        {
                            Logging.Logging.Info($"Connecting to recording service @ {recSHost}:{recSPort} ...");
                        }

                        // The old registry is disposed before a new one is made, so the two never
                        // coexist.
                        FreeRemoteRegistry(ref remoteConfig);

                        remoteConfig = new RemoteRegistry(recSHost, recSPort, null, null, credential, false /* no debug messages */);

                        FreeLicenseManagement(ref licenseRpc, ref licenseManagement);
                        ConnectToLicenseManagement(ref licenseRpc, ref licenseManagement);

                        errorRegConnectionShown = false;
                    }
                    catch
                    {
                        // Both connections are freed, which leaves remoteConfig null; the next
                        // pass, about 30 seconds later, retries the connection.
                        if (!errorRegConnectionShown)
                        {
                            Logging.Logging.Error($"Failed to connect to remote registry and license management @ {recSHost}:{recSPort}");
                            errorRegConnectionShown = true;
                        }

                        FreeRemoteRegistry(ref remoteConfig);
                        FreeLicenseManagement(ref licenseRpc, ref licenseManagement);
                    }
                }

                // read the configuration
                if (remoteConfig != null)
                {
                    // read log server and log level
                    string logHost = recSHost;
                    // These defaults survive a partial read. If logServer is read but logPort
                    // throws, logHost keeps the remote value while the port stays 20000 and the
                    // mask stays 0.
                    int logPort = 20000;
                    int logDebugMask = 0;

                    try
                    {
                        logHost      = remoteConfig.GetString("logServer");
                        logPort      = remoteConfig.GetInt("logPort");
                        logDebugMask = remoteConfig.GetInt("logDebugMask");
                    }
                    catch { }

                    Logging.Logging.SetSyslogServer(logHost, logPort);
                    Logging.Logging.SyslogMinLogLevel = Logging.Level.Debug;

                    // A mask given with --verbose takes priority over the remote setting.
                    if (debugFlag == Logging.DebugFlag.None)
                    {
                        Logging.Logging.DebugMask = (uint)logDebugMask;
                    }

                    try
                    {
                        string outboundDialPrefix = remoteConfig.GetString("TapiOutboundDialPrefix");
                        bool   enabled = remoteConfig.GetInt("TapiEnabled") != 0;

                        if (outboundDialPrefix != outboundDialPrefixString || enabled != Enabled)
                        {
                            Enabled = false;

                            outboundDialPrefixString = outboundDialPrefix;
                            // The pattern is a single space, so only spaces are removed; tabs and
                            // other whitespace stay in the prefixes.
                            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(" ");
                            OutboundDialPrefixes = r.Replace(outboundDialPrefix, "").Split(',');
                        }   

                        // The license is rechecked on every pass. On failure licenseHandle keeps
                        // its old value, so the next pass first checks that handle again before
                        // allocating.
                        ulong newLicenseHandle = CheckLicense(licenseManagement, licenseHandle);
                        bool licenseOk = (newLicenseHandle != 0);
                        if (licenseOk)
                        {
                            licenseHandle = newLicenseHandle;
                            licenseErrorShown = false;
                        }
                        else
                        {
                            if (!licenseErrorShown)
                            {
                                Logging.Logging.Warning("could not verify TAPI license or license is invalid");
                                licenseErrorShown = true;
                            }
                        }

                        // The connector runs only when the remote setting asks for it and a
                        // license handle was obtained.
                        Enabled = enabled && licenseOk;

                        // Called after Enabled is updated, so it sees whether the connector
                        // actually ended up running rather than only what the setting asked for.
                        SetExtensionFieldsIfRequired(remoteConfig, Enabled);
                    }
                    catch (IllegalQuery)
                    {
                        // TapiOutboundDialPrefix does not exist on recording service -> disable TAPI
                        Enabled = false;

                        // Writing empty defaults creates the missing keys, so the next pass reads
                        // them and the connector stays disabled until TapiEnabled is set to
                        // nonzero.
                        try
                        {
                            remoteConfig.SetString("TapiOutboundDialPrefix", "");
                            remoteConfig.SetInt("TapiEnabled", 0);
                        }
                        catch
                        {
                            Logging.Logging.Warning($"Could not write to remote registry @ {recSHost}:{recSPort}");
                        }
                    }
                    catch
                    {
                        // rsp connection lost!?
                        Logging.Logging.Warning($"Lost connection to remote registry @ {recSHost}:{recSPort}");
                        // Freeing the registry leaves remoteConfig null, which makes the next pass
                        // reconnect. That reconnect also frees and rebuilds license management.
                        Enabled = false;
                        FreeRemoteRegistry(ref remoteConfig);
                    }
                }

                // wait for stop event or sleep time (i.e. do processing)
                threadStopEvent.WaitOne(sleepTime, false);
            }
        }

        /// <summary>
        /// Keeps TapiExtensionFields consistent with the running state: "ext0,ext1" is written when
        /// enabled and the field is empty, and "" is written when disabled and the field is not
        /// empty. A missing key that raises IllegalQuery ends in the same write. Throwing
        /// IllegalQuery inside the try sends both mismatch cases to that one write. Any other
        /// non-empty value is left untouched while enabled.
        /// </summary>
        private static void SetExtensionFieldsIfRequired(IRegistry remoteConfig, bool enabled)
        {
            if (remoteConfig != null)
            {
                try
                {
                    string extFields = remoteConfig.GetString("TapiExtensionFields");

                    // make it as empty string if it does not match with enabled value
                    if (enabled && string.IsNullOrEmpty(extFields))
                    {
                        throw new IllegalQuery();
                    }
                    else if (!enabled && !string.IsNullOrEmpty(extFields))
                    {
                        throw new IllegalQuery();
                    }
                }
                catch (IllegalQuery)
                {
                    remoteConfig.SetString("TapiExtensionFields", enabled ? "ext0,ext1" : "");
                }
            }
        }

        /// <summary>
        /// Any exception here, including BrokenConnectionException when no instance results,
        /// reaches the caller's catch in the loop, which frees both objects.
        /// </summary>
        private void ConnectToLicenseManagement(ref RecsLicenseRpc licenseRpc, ref LicenseManagement licenseManagement)
        {
            // free all
            FreeLicenseManagement(ref licenseRpc, ref licenseManagement);

            // The timeout argument is in seconds: one minute gives 60.
            licenseRpc = new RecsLicenseRpc(recSHost, recSPort, credential, (int)TimeSpan.FromMinutes(1).TotalSeconds);
            LicenseManagement.Init(licenseRpc);
            licenseManagement = LicenseManagement.Instance;

            if (licenseManagement == null)
            {
                FreeLicenseManagement(ref licenseRpc, ref licenseManagement);
                throw new BrokenConnectionException();
            }
        }

        /// <summary>
        /// Nulling the reference through ref makes repeated calls harmless, and a null reference
        /// tells the loop to reconnect.
        /// </summary>
        private static void FreeRemoteRegistry(ref IRegistry remoteConfig)
        {
            remoteConfig?.Dispose();
            remoteConfig = null;
        }

        /// <summary>
        /// The management object is disposed before the RPC it was initialised with.
        /// </summary>
        private static void FreeLicenseManagement(ref RecsLicenseRpc licenseRpc, ref LicenseManagement licenseManagement)
        {
            licenseManagement?.Dispose();
            licenseManagement = null;

            licenseRpc?.Dispose();
            licenseRpc = null;
        }

        /// <summary>
        /// The getter reads without the lock, so a reader may briefly see the old value while the
        /// setter is rebuilding trackers.
        /// </summary>
        public bool Enabled
        {
            get { return tapiEnabled; }
            set
            {
                lock (enabledLock)
                {
                    // Does nothing when the value is unchanged, and refuses to switch on once the
                    // stop event is set. Switching off is always allowed.
                    if (tapiEnabled != value && !(value && threadStopEvent.WaitOne(0, false)))
                    {
                        // Tear-down runs before the flag changes, so trackers and dictionaries are
                        // empty by the time Enabled reads false.
                        if (tapiEnabled)
                        {
                            // disable TAPI
                            eyeSDNCallTracker?.Dispose();
                            eyeSDNCallTracker = null;

                            tapiCallTracker?.Dispose();
                            tapiCallTracker = null;

                            calls.Clear();
                            pendingCallIdentifyRequests.Clear();
                            pendingInboundCalls.Clear();

                            Logging.Logging.Notice("TAPI connector disabled");
                        }

                        // set value
                        tapiEnabled = value;

                        if (tapiEnabled)
                        {
                            // enable TAPI
                            Logging.Logging.Notice("TAPI connector enabled");

                            // The tracker uses the host and port current at this moment; a later
                            // address change goes through a disable and enable cycle that
                            // recreates it.
                            eyeSDNCallTracker = new EyeSDNCallTracker(this, recSHost, recSPort, credential);
                            tapiCallTracker = new TapiCallTracker(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// TE maps to "outbound " and NT to "inbound ". The trailing space lets the result sit
        /// directly in front of "call" in log messages.
        /// </summary>
        private string OriginStr(Origination origination)
        {
            switch (origination)
            {
                case Origination.TE: return "outbound ";
                case Origination.NT:  return "inbound ";
            }

            return "unknown ";
        }

        /// <summary>
        /// The call key is the tenth entry, Ext[9], so replies with fewer than ten entries are only
        /// logged. On a successful match to a known call its Uid is set. The dictionary lock is
        /// held only for the lookup, so the Uid is assigned outside it.
        /// </summary>
        public void UpdateCall(IExtendedCallInformationParameter parameter)
        {
            if (parameter.Ext.Length >= 10)
            {
                string key = parameter.Ext[9];
                Call call;

                bool found;
                lock (calls)
                {
                    found = calls.TryGetValue(key, out call);
                }

                if (found)
                {
                    if (parameter.Success)
                    {
                        Logging.Logging.Debug(DebugFlag.Tapi, $"Matching {call} -> UID {parameter.Uid} (server time: {parameter.MessageTime})");

                        call.Uid = parameter.Uid;
                    }
                    else
                    {
                        Logging.Logging.Debug(DebugFlag.Tapi, $"Mismatching {call} (server time: {parameter.MessageTime})");
                    }
                }
                else
                {
                    if (parameter.Success)
                    {
                        // this can happen if the call has already been cleared
                        Logging.Logging.Debug(DebugFlag.Tapi, $"Matching call with key '{key}' already cleared or unknown (server time: {parameter.MessageTime})");
                    }
                    else
                    {
                        Logging.Logging.Debug(DebugFlag.Tapi, $"Mismatching {OriginStr(parameter.Origination)} call {parameter.CallingParty}->{parameter.CalledParty} (server time: {parameter.MessageTime})");
                    }
                }
            }
            else
            {
                Logging.Logging.Warning("Missing key in extended call information reply");
            }
        }

        /// <summary>
        /// Keys are collected first and removed afterwards, because a Dictionary cannot be changed
        /// while it is being enumerated. An entry stamped eleven minutes ago is dropped, while one
        /// stamped nine minutes ago stays.
        /// </summary>
        private void CleanupPendingInboundCalls()
        {
            lock (pendingInboundCalls)
            {
                List<string> forRemoval = new List<string>();

                foreach (string phoneNumber in pendingInboundCalls.Keys)
                {
                    if (pendingInboundCalls.TryGetValue(phoneNumber, out DateTime time))
                    {
                        if (time < DateTime.Now.Subtract(TimeSpan.FromMinutes(10)))
                        {
                            forRemoval.Add(phoneNumber);
                        }
                    }
                }

                foreach (string phoneNumber in forRemoval)
                {
                    pendingInboundCalls.Remove(phoneNumber);
                }
            }
        }

        /// <summary>
        /// A setup time can be claimed only once: it is removed when returned, so a second call for
        /// the same number gets DateTime.MinValue, which also means no pending call.
        /// </summary>
        public DateTime GetSetupTimeOfPendingInboundCall(string number)
        {
            DateTime time = DateTime.MinValue;

            lock(pendingInboundCalls)
            {
                if (pendingInboundCalls.TryGetValue(number, out time))
                {
                    pendingInboundCalls.Remove(number);
                }
                else
                {
                    time = DateTime.MinValue;
                }
            }

            return time;
        }
        
        /// <summary>
        /// Returns the first inbound call with that calling number in dictionary enumeration order.
        /// The caller in UpdateCall already holds the pendingInboundCalls lock, so the lock order
        /// is pendingInboundCalls, then calls.
        /// </summary>
        private Call FindInboundCallMatchingCallingParty(string callingParty)
        {
            Call result = null;

            // look for existing call mathcing the calling party
            lock (calls)
            {
                foreach (Call call in calls.Values)
                {
                    if (call.Origination == Origination.NT && call.CallingPartyNumber == callingParty)
                    {
                        result = call;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only inbound Initiated events are recorded. While a number is already pending, later
        /// events for it are ignored and the first setup time is kept. If a matching inbound Call
        /// already exists, its SetupTime is set directly instead of being parked.
        /// </summary>
        public void UpdateCall(ICallStateChangeParameter parameter)
        {
            CleanupPendingInboundCalls();

            if (parameter.Origination == Origination.NT && parameter.CallState == CallState.Initiated)
            {
                lock (pendingInboundCalls)
                {
                    if (!pendingInboundCalls.TryGetValue(parameter.CallingParty, out _))
                    {
                        Call call = FindInboundCallMatchingCallingParty(parameter.CallingParty);

                        if (call != null)
                        {
                            call.SetupTime = parameter.EventTime;
                        }
                        else
                        {
                            pendingInboundCalls.Add(parameter.CallingParty, parameter.EventTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A duplicate key leaves the call already stored in place, and the new object is not
        /// added.
        /// </summary>
        public void UpdateCall(Call call)
        {
            lock (calls)
            {
                if (!calls.ContainsKey(call.Key))
                {
                    calls.Add(call.Key, call);
                }
            }
        }

        /// <summary>
        /// The call is disposed while still under the lock, so no other locked lookup can find it
        /// half disposed.
        /// </summary>
        public void DeleteCall(Call call)
        {
            Logging.Logging.Debug(DebugFlag.Tapi, $"Removing {call}");

            lock (calls)
            {
                calls.Remove(call.Key);
                call.Dispose();
            }
        }

        /// <summary>
        /// None, Idle and Unknown count as final. For these, CallStateChange does not create a new
        /// Call.
        /// </summary>
        private bool IsInFinalCallState(JulMar.Atapi.TapiCall tapiCall)
        {
            JulMar.Atapi.CallState state = tapiCall.CallState;
            return state == JulMar.Atapi.CallState.None || state == JulMar.Atapi.CallState.Idle || state == JulMar.Atapi.CallState.Unknown;
        }

        /// <summary>
        /// Transferred calls are cleaned up before the lookup, so an idled call is already marked
        /// before the event is processed. A new Call is created only for a call that is not in a
        /// final state, which drops events for unknown calls that have already ended. When Process
        /// returns false, the call is marked idle rather than removed.
        /// </summary>
        public void CallStateChange(Line line, JulMar.Atapi.TapiCall tapiCall, JulMar.Atapi.ConnectModes mode, JulMar.Atapi.CallState oldState)
        {
            CleanUpTransferredCalls();

            Call call;
            lock (calls)
            {
                call = FindCall(tapiCall);
                if (call == null && !IsInFinalCallState(tapiCall))
                {
                    call = new Call(this, tapiCall);
                    calls.Add(call.Key, call);
                }
            }

            if (call != null)
            {
                if (!call.Process(line, tapiCall, mode, oldState))
                {
                    call.IsIdle = true;
                }
            }

            LogAllCalls();
        }

        /// <summary>
        /// IncIndent and DecIndent are paired in try/finally, so a property that throws while a
        /// message is built cannot leave the log indent out of balance.
        /// </summary>
        private void LogAllCalls()
        {
            lock (calls)
            {
                foreach (Call call in calls.Values)
                {
                    Logging.Logging.Debug(DebugFlag.Tapi, $"call {call.Instance}:");
                    Logging.Logging.IncIndent();
                    try
                    {
                        foreach (Call.RelatedTapiCall relatedCall in call.relatedTapiCalls)
                        {
                            JulMar.Atapi.TapiCall tapiCall = relatedCall.TapiCall;
                            Logging.Logging.Debug(DebugFlag.Tapi, $"tapiCall {tapiCall} ({tapiCall.CallState}, {tapiCall.CallReason}, {tapiCall.CallerId}->{tapiCall.CalledId} c:{tapiCall.ConnectedId} r:{tapiCall.RedirectingId} R:{tapiCall.RedirectionId}, {tapiCall.RelatedId}, {tapiCall.Address.Address}, {relatedCall.Line.Name})");
                        }
                    }
                    finally
                    {
                        Logging.Logging.DecIndent();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first call whose id and address match. The lock is re-entrant, so calling
        /// this from inside CallStateChange's lock is allowed.
        /// </summary>
        private Call FindCall(JulMar.Atapi.TapiCall tapiCall)
        {
            lock (calls)
            {
                foreach (Call call in calls.Values)
                {
                    if (call.IdAndAddressMatch(tapiCall))
                    {
                        return call;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Calls whose own cleanup returns false are marked idle after the lock is released; they
        /// are not removed from the dictionary here.
        /// </summary>
        private void CleanUpTransferredCalls()
        {
            List<Call> forRemoval = new List<Call>();

            lock (calls)
            {
                foreach (Call call in calls.Values)
                {
                    if (!call.CleanUpTransferredCalls())
                    {
                        forRemoval.Add(call);
                    }
                }
            }

            foreach (Call call in forRemoval)
            {
                call.IsIdle = true;
            }
        }
    }
}
