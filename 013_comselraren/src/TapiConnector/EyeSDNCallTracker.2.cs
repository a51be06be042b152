/*
 * Bridges a line-state queue server and the TapiConnector. The constructor creates a
 * QueueLineState for the given host and port and registers this object as its notification target.
 * Call-state events and extended-call-information replies therefore arrive here and are handed to
 * TapiConnector.updateCall, while postExtendedCallInfo sends call details the other way. Layer-1
 * state is tracked per serial and port so that only changes are logged. Connection changes are
 * logged while holding the connector's mutex, and Dispose releases the queue connection.
 */
using System;
using System.Collections.Generic;

using com.selraren.recsClient;

namespace com.selraren.tapiConnector
{
    public class EyeSDNCallTracker : IQueueLineStateNotification, IQueueNotification, IDisposable
    {
        private TapiConnector                     tapiConnector;
        private QueueLineState                    queueLineState;
        private string                            host;
        private int                               tcpPort;
        /// <summary>
        /// Holds the last layer-1 state seen for each serial/portName key; it is used only to
        /// detect changes for the debug log.
        /// </summary>
        private Dictionary<string,QueueLineState.L1State> l1Activated = new Dictionary<string,QueueLineState.L1State>(); 
        
        public EyeSDNCallTracker(TapiConnector tapiConnector, string host, int tcpPort)
        {
            this.tapiConnector = tapiConnector;
            this.host          = host;
            this.tcpPort       = tcpPort;
            queueLineState     = new QueueLineState(host, tcpPort, this);
        }

        /// <summary>
        /// Only the explicit Dispose path closes the queue. From the finalizer, managed objects are
        /// not touched, so Dispose(false) does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logging.info("Shutting down EyeSDN call tracker");
                queueLineState.Dispose();
                // After this, queueLineState is null, so a later postExtendedCallInfo fails inside
                // its try block and only logs an error.
                queueLineState = null;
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

        public void postExtendedCallInfo(ulong? uid, DateTime eventTime, QueueLineState.EventTimeType eventTimeType, string callingParty, string callingPartyName, string calledParty, string calledPartyName, QueueLineState.Origination? origination, string[] ext)
        {
            try
            {
                // Fields the caller does not supply go out as null or empty strings. A party name
                // is sent only when its number is null or empty; when the number is known, the
                // name is replaced by an empty string.
                queueLineState.addExtendedCallInfo(null,                                               // serial
                                                   null,                                               // portName
                                                    uid,                                               // uid
                                                    eventTimeType,                                     // eventTimeType
                                                    eventTime,                                         // eventTime
                                                    null,                                              // ctreference
                                                    null,                                              // ctchannel
                                                    callingParty,                                      // callingParty
                                                    string.IsNullOrEmpty(callingParty)
                                                        ? callingPartyName : "",
                                                    calledParty,                                       // calledParty
                                                    string.IsNullOrEmpty(calledParty)
                                                        ? calledPartyName : "",                        // calledPartyName
                                                    "",                                                // dialedNumber
                                                    "",                                                // userUserInformation
                                                    "",                                                // namePresenation
                                                    "",                                                // numberPresentation
                                                    null,                                              // teleService
                                                    origination,                                       // origination
                                                    ext                                                // ext
                                                   );
            }
            catch
            {
                // Any failure from the queue is reduced to this log line, and the caller gets no
                // exception.
                Logging.error("Could not post extended call information");
            }
        }

        public void l1StateChange(QueueLineState.L1StateChangeParameter parameter)
        {
            QueueLineState.L1State l1State = default(QueueLineState.L1State);
            string l1Key = parameter.serial + "/" + parameter.portName;
            // The first report for a port is stored without logging, so only later transitions
            // appear in the log.
            if (!l1Activated.TryGetValue(l1Key, out l1State))
            {
                l1Activated.Add(l1Key, parameter.l1State);
            }
            else
            {
                if (l1State != parameter.l1State)
                {
                    l1Activated.Remove(l1Key);
                    l1Activated.Add(l1Key, parameter.l1State);

                    // The message says Activated when the new state equals the enum's default
                    // value and Deactivated for any other value.
                    Logging.debug(((parameter.l1State == default(QueueLineState.L1State)) ? "Activated" : "Deactivated") + " L1 @ " + l1Key);
                }
            }
        }
        
        /// <summary>
        /// Call-state events and extended-information replies both go to the same overloaded
        /// updateCall.
        /// </summary>
        public void callStateChange(QueueLineState.CallStateChangeParameter parameter)
        {
            tapiConnector.updateCall(parameter);
        }

        public void extendedCallInformationReply(QueueLineState.ExtendedCallInformationParameter parameter)
        {
            tapiConnector.updateCall(parameter);
        }

        /// <summary>
        /// Comment replies are accepted and ignored.
        /// </summary>
        public void commentReply(QueueLineState.CommentParameter parameter)
        {
        }

        public void queueStateChange(bool connected)
        {
            string version;

            // Only this callback takes the connector's mutex, so its log lines are serialized with
            // other code holding that lock.
            lock (tapiConnector.mutex)
            {
                version = ""; 
                if (connected)
                {
                    try
                    { 
                        // Version is read only while connected. If the read fails, "unknown
                        // version" is logged instead of aborting the notification.
                        version = queueLineState.Version; 
                    }
                    catch
                    {
                        version = "unknown version";
                    }
                }
                if (connected)
                    Logging.info("Connected to EyeSDN LineState queue @ " + host + ":" + tcpPort.ToString() + " " + version);
                else
                    Logging.warning("Disconnected from EyeSDN LineState queue @ " + host + ":" + tcpPort.ToString() + " " + version);
            }
        }

        public void errorIndication(QueueLineState.ErrorIndicationParameter parameter)
        {
            Logging.error("Error message from EyeSDN LineState queue @ " + host + ":" + tcpPort.ToString() + ": " + parameter.message);
        }

        public void log(QueueLineState.LogParameter parameter)
        {
            // Keeps the queue's own timestamp instead of the local time, and logs at debug level
            // only.
            Logging.debug(parameter.timestamp, "EyeSDN " + parameter.origination + ": " + parameter.message);
        }
    }
}
