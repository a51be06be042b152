/*
 * Connects to a recording control service at host and port, receives its line-state notifications
 * and pairs TAPI calls with the service's call identification. IdentifyCall sends a request and
 * keeps the returned request id against the Call. CallIdentificationReply later takes that entry
 * out, stores the service's uid on the Call and has the Call post its extended information. Call
 * state and extended information replies are handed to the owning TapiConnector through
 * UpdateCall. Connection changes are logged while holding that connector's Mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.selraren.Logging;
using com.selraren.ServiceAPI;

namespace com.selraren.TapiConnector
{
    public class EyeSDNCallTracker : ILineStateNotification, IServiceConnectionStateNotification, IDisposable
    {
        private readonly TapiConnector tapiConnector;
        private readonly string host;
        private readonly int tcpPort;
        /// <summary>
        /// Last layer-1 state per 'serial/port' key, used only to log changes.
        /// </summary>
        private readonly Dictionary<string, L1State> l1Activated;

        private IRecordingControlServiceClient recordingControlService;
        /// <summary>
        /// Identify requests awaiting a reply, keyed by request id. Every access to it locks this
        /// dictionary itself.
        /// </summary>
        private readonly Dictionary<string, Call> pendingCallIdentifyRequests;

        public EyeSDNCallTracker(TapiConnector tapiConnector, string host, int tcpPort, ICredential credential)
        {
            this.tapiConnector = tapiConnector;
            this.host = host;
            this.tcpPort = tcpPort;
            l1Activated = new Dictionary<string, L1State>();
            pendingCallIdentifyRequests = new Dictionary<string, Call>();
            recordingControlService = RecordingControlServiceClientFactory.Create(host, tcpPort, null, null, credential);
            // Registering this object makes the client deliver its events to the notification
            // methods below, from this point on.
            recordingControlService.RegisterLineStateNotification(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the client. The finalizer path, with disposing false,
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logging.Logging.Info("Shutting down call tracker");
                recordingControlService.Dispose();
                recordingControlService = null;
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~EyeSDNCallTracker()
        {
            Dispose(false);
        }

        /// <summary>
        /// Drops every pending identify request that still points at this Call, so a later reply
        /// for it finds no entry and is ignored.
        /// </summary>
        public void DeleteCall(Call call)
        {
            lock (pendingCallIdentifyRequests)
            {
                // ToList copies the matches first, because removing keys while enumerating the
                // dictionary would throw.
                foreach (var kvp in pendingCallIdentifyRequests.Where(kvp => ReferenceEquals(kvp.Value, call)).ToList())
                {
                    pendingCallIdentifyRequests.Remove(kvp.Key);
                }
            }
        }

        /// <summary>
        /// A name is sent only when its number is empty; when a number is present, the name slot
        /// gets an empty string. For example, callingParty '201' with callingPartyName 'Desk' sends
        /// '201' and ''.
        /// </summary>
        public void IdentifyCall(Call call, ulong? uid, DateTime eventTime, EventTimeType eventTimeType, string callingParty, string callingPartyName, string calledParty, string calledPartyName, Origination? origination)
        {
            string requestId = null;
            try
            {
                requestId = recordingControlService.IdentifyCall(eventTimeType, eventTime, // when
                    null, null, // path, node
                    uid, null, // uid, cid
                    callingParty, string.IsNullOrEmpty(callingParty) ? callingPartyName : "", calledParty,
                    string.IsNullOrEmpty(calledParty) ? calledPartyName : "", "", "", "", "", null, origination);
                // The request is recorded only after IdentifyCall returned an id. If the call
                // throws, nothing is stored and this attempt gives the Call no uid.
                lock (pendingCallIdentifyRequests)
                {
                    pendingCallIdentifyRequests[requestId] = call;
                }
            }
            catch
            {
                Logging.Logging.Error("Could not identify call");
            }
        }

        public void PostExtendedCallInfo(ulong uid, string[] ext)
        {
            try
            {
                recordingControlService.AddInfo(uid, ext);
            }
            catch
            {
                Logging.Logging.Error("Could not post extended call information");
            }
        }

        /// <summary>
        /// The key joins serial and port name, e.g. 'A1/P2'. The first state seen for a key is
        /// stored without a log line; later states are logged only when they differ from the stored
        /// one.
        /// </summary>
        public void L1StateChange(IL1StateChangeParameter parameter)
        {
            string l1Name = parameter.Serial + "/" + parameter.PortName;

            if (!l1Activated.TryGetValue(l1Name, out L1State oldState))
            {
                l1Activated.Add(l1Name, parameter.L1State);
            }
            else if (oldState != parameter.L1State)
            {
                l1Activated.Remove(l1Name);
                l1Activated.Add(l1Name, parameter.L1State);
                Logging.Logging.Debug(DebugFlag.EyeSDNConnector, (parameter.L1State == L1State.Activated ? "Activated" : "Deactivated") + " L1 @ " + l1Name);
            }
        }

        public void CallStateChange(ICallStateChangeParameter parameter)
        {
            tapiConnector.UpdateCall(parameter);
        }

        /// <summary>
        /// Replies with an unknown request id are ignored, as are replies already answered or whose
        /// entry DeleteCall removed. A failed identification still removes the entry and leaves the
        /// Call's Uid untouched.
        /// </summary>
        public void CallIdentificationReply(ICallIdentificationParameter parameter)
        {
            lock (pendingCallIdentifyRequests)
            {
                if (pendingCallIdentifyRequests.ContainsKey(parameter.RequestId))
                {
                    Call call = pendingCallIdentifyRequests[parameter.RequestId];
                    pendingCallIdentifyRequests.Remove(parameter.RequestId);
                    if (parameter.Success)
                    {
                        call.Uid = parameter.Uid;
                        call.PostExtendedCallInfo();
                    }
                }
            }
        }

        public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter)
        {
            tapiConnector.UpdateCall(parameter);
        }

        /// <summary>
        /// Comment replies are accepted and ignored.
        /// </summary>
        public void CommentReply(ICommentParameter parameter)
        {
        }

        public void ServiceConnectionStateChange(bool connected)
        {
            lock (tapiConnector.Mutex)
            {
                // Version is only queried when connected, and a query that throws is reported as
                // 'unknown version'. On disconnect, the text has no version part.
                string version = "";
                if (connected)
                {
                    try
                    {
                        version = recordingControlService.Version;
                    }
                    catch
                    {
                        version = "unknown version";
                    }
                }
                var basestr = "LineState queue @ " + host + ":" + tcpPort + " " + version;
                if (connected)
                {
                    Logging.Logging.Info("Connected to " + basestr);
                }
                else
                {
                    Logging.Logging.Warning("Disconnected from " + basestr);
                }
            }
        }

        public void ErrorIndication(IErrorIndicationParameter parameter)
        {
            Logging.Logging.Error("Error message from LineState queue @ " + host + ":" + tcpPort + ": " + parameter.Message);
        }

        public void Log(ILogParameter parameter)
        {
            Logging.Logging.Debug(DebugFlag.EyeSDNConnector, "recS " + parameter.Origination + ": " + parameter.Message);
        }
    }
}
