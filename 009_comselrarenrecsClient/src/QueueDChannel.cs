using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace com.selraren.recsClient
{
    /// <summary>
    /// This queue receives the state of the layer 1 interface and the trace of the
    /// D-channel.
    /// </summary>
    public class QueueDChannel : Queue
    {
        /// <summary>
        /// Levels of L1-states
        /// </summary>
        public enum L1State
        {
            /// <summary>
            /// Activate request sent by TE.
            /// </summary>
            TE_ACTIVATED,
            /// <summary>
            /// Deactivate request sent by TE.
            /// </summary>
            TE_DEACTIVATED,
            /// <summary>
            /// Activate request sent by NT.
            /// </summary>
            NT_ACTIVATED,
            /// <summary>
            /// Deactivate request sent by NT.
            /// </summary>
            NT_DEACTIVATED
        };

        /// <summary>
        /// Struct used for message L1StateChange.
        /// </summary>
        public struct L1StateChangeParameter
        {
            /// <summary>
            /// Time of the event.
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Type of the event.
            /// </summary>
            public L1State l1State;
        };

        /// <summary>
        /// Struct used for message ntTeMessage.
        /// </summary>
        public struct NtTeMessageParameter
        {
            /// <summary>
            /// Time of the event.
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Emitter of the message.
            /// </summary>
            public NetworkElement org;
            /// <summary>
            /// Message frame.
            /// </summary>
            public byte[] frame;
        };

        /// <summary>
        /// Struct used for message l2InstanceCnt
        /// </summary>
        public struct L2InstanceCntParameter
        {
            /// <summary>
            /// Time of the event.
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Number of instances.
            /// </summary>
            public int num;
        };

        /// <summary>
        /// Levels of protocol identifiers
        /// </summary>
        public enum Protocol
        {
            /// <summary>
            /// DSS1
            /// </summary>
            DSS1,
            /// <summary>
            /// DASS2
            /// </summary>
            DASS2,
            /// <summary>
            /// DPNSS
            /// </summary>
            DPNSS,
            /// <summary>
            /// MFC-R2
            /// </summary>
            CAS_MFC_R2
        };

        /// <summary>
        /// Levels of network elements
        /// </summary>
        public enum NetworkElement
        {
            /// <summary>
            /// Network
            /// </summary>
            NT,
            /// <summary>
            /// Terminal
            /// </summary>
            TE
        };

        /// <summary>
        /// Levels of message identifiers
        /// </summary>
        public enum MessageId
        {
            /// <summary>
            /// Call is initiated.
            /// </summary>
            CALL_INITIATED,
            /// <summary>
            /// Call is alerting.
            /// </summary>
            CALL_ALERTING,
            /// <summary>
            /// Call is connected.
            /// </summary>
            CALL_CONNECTED,
            /// <summary>
            /// Call is on hold.
            /// </summary>
            CALL_HOLD,
            /// <summary>
            /// Call is retrieved from hold.
            /// </summary>
            CALL_RETRIEVE,
            /// <summary>
            /// Call is disconnected.
            /// </summary>
            CALL_DISCONNECTED,
            /// <summary>
            /// Call information.
            /// </summary>
            CALL_INFORMATION,
            /// <summary>
            /// Call is released.
            /// </summary>
            CALL_RELEASED
        };

        /// <summary>
        /// Struct used for message ldcc
        /// </summary>
        public struct LdccParameter
        {
            /// <summary>
            /// Time of the event
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Message id
            /// </summary>
            public MessageId messageId;
            /// <summary>
            /// Process id.
            /// </summary>
            public int pid;
            /// <summary>
            /// Emitter.
            /// </summary>
            public NetworkElement org;
            /// <summary>
            /// Originating B-channel.
            /// (CALL_INITIATED only)
            /// </summary>
            public string cha1;
            /// <summary>
            /// Terminating B-channel
            /// </summary>
            public string cha2;
            /// <summary>
            /// Calling number
            /// </summary>
            public string oad;
            /// <summary>
            /// Called number
            /// </summary>
            public string dad;
            /// <summary>
            /// Called number as entered (with additional digits).
            /// </summary>
            public string keypad;
            /// <summary>
            /// Teleservice.
            /// </summary>
            public TeleService tele;
            /// <summary>
            /// Direction of the connection
            /// </summary>
            public NetworkElement dir;
        };

        /// <summary>
        /// Struct used for message cdr
        /// </summary>
        public struct CdrParameter
        {
            /// <summary>
            /// Time of the CDR.
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Protocol.
            /// </summary>
            public Protocol prot;
            /// <summary>
            /// Initiator.
            /// </summary>
            public NetworkElement org;
            /// <summary>
            /// Process id.
            /// </summary>
            public int pid;
            /// <summary>
            /// Time of SETUP.
            /// </summary>
            public DateTime setupTime;
            /// <summary>
            /// Call reference
            /// </summary>
            public int callRef;
            /// <summary>
            /// Teleservice
            /// </summary>
            public TeleService teleService;
            /// <summary>
            /// B-channel number.
            /// </summary>
            public int chanNr;
            /// <summary>
            /// Calling number.
            /// </summary>
            public string aDigit;
            /// <summary>
            /// Called number.
            /// </summary>
            public string bDigit;
            /// <summary>
            /// Called number (keypad).
            /// </summary>
            public string cDigit;
            /// <summary>
            /// Time elapsed from SETUP to ALERT.
            /// </summary>
            public TimeSpan acTime;
            /// <summary>
            /// Time elapsed from SETUP to CONNECT.
            /// </summary>
            public TimeSpan ansTime;
            /// <summary>
            /// Total duration of call.
            /// </summary>
            public TimeSpan relTime;
            /// <summary>
            /// State of call.
            /// </summary>
            public RelState relState;
            /// <summary>
            /// Release cause (raw value).
            /// </summary>
            public int relCause;
            /// <summary>
            /// Release initiator
            /// </summary>
            public NetworkElement relParty;
            /// <summary>
            /// Charging information.
            /// </summary>
            public int charging;
            /// <summary>
            /// Format of number (OAD/DAD).
            /// </summary>
            public int remAdrTyp;
        };

        /// <summary>
        /// State of call.
        /// </summary>
        public enum RelState
        {
            /// <summary>
            /// SETUP SENT / RCVD, not answered, disconnected.
            /// </summary>
            T2,
            /// <summary>
            /// SETUP SENT / RCVD, answered, connected.
            /// </summary>
            T4,
            /// <summary>
            /// SETUP SENT / RCVD, not answered, disconnected.
            /// </summary>
            T6,
            /// <summary>
            /// As T2/T6, but even B-channel is already released.
            /// </summary>
            T7,
            /// <summary>
            /// As T4, but even B-channel is already released.
            /// </summary>
            T10
        };

        /// <summary>
        /// May be null. Every process method then skips parsing and notification entirely, while
        /// processMessages keeps reading lines.
        /// </summary>
        private IQueueDChannelNotification queueDChannelNotification;

        private string queueName;
        private string serial;
        private string portName;
        /// <summary>
        /// -1 marks that no device id was given; getQueueName tests for exactly this value.
        /// </summary>
        private int deviceId = -1;

        /// <summary>
        /// Constructor which uses the queue name.
        ///</summary>
        /// <param name="host">Hostname or IP address of the recsLogd</param>
        /// <param name="tcpPort">Port number of the recsLogd</param>
        /// <param name="queueName">Name of the queue.</param>
        /// <param name="queueDChannelNotification">Interface for notifications. May be null.</param>
        public QueueDChannel(string host, int tcpPort, string queueName, IQueueDChannelNotification queueDChannelNotification)
            : base(host, tcpPort, queueDChannelNotification)
        {
            // Only queueName is set, so getQueueName returns it verbatim. A null queueName falls
            // through to base.getQueueName.
            this.queueDChannelNotification = queueDChannelNotification;
            this.queueName = queueName;
        }

        /// <summary>
        /// Constructor which uses the device id and port.
        /// </summary>
        /// <param name="host">Hostname or IP address of the recsLogd</param>
        /// <param name="tcpPort">Port number of the recsLogd</param>
        /// <param name="deviceId">Id of the device.</param>
        /// <param name="portName">Name of the port (S0-1, PRI-1 etc).</param>
        /// <param name="queueDChannelNotification">Interface for notifications. May be null.</param>
        public QueueDChannel(string host, int tcpPort, int deviceId, string portName, IQueueDChannelNotification queueDChannelNotification)
            : base(host, tcpPort, queueDChannelNotification)
        {
            this.queueDChannelNotification = queueDChannelNotification;
            // Setting deviceId selects the direct id-based branch of getQueueName, which calls
            // ToLower on portName, so portName must not be null.
            this.deviceId = deviceId;
            this.portName = portName;
        }

        /// <summary>
        /// Constructor which uses the serial number and port.
        /// </summary>
        /// <param name="host">Hostname or IP address of the recsLogd</param>
        /// <param name="tcpPort">Port number of the recsLogd</param>
        /// <param name="serial">Serial number of the device.</param>
        /// <param name="portName">Name of the port (S0-1, PRI-1 etc).</param>
        /// <param name="queueDChannelNotification">Interface for notifications. May be null.</param>
        public QueueDChannel(string host, int tcpPort, string serial, string portName, IQueueDChannelNotification queueDChannelNotification)
            : base(host, tcpPort, queueDChannelNotification)
        {
            this.queueDChannelNotification = queueDChannelNotification;
            // serial selects the lookup branch of getQueueName while deviceId stays -1. portName
            // must not be null there either.
            this.serial = serial;
            this.portName = portName;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~QueueDChannel()
        {
            // Runs from the finalizer, so it passes false as in the standard dispose pattern.
            Dispose(false);
        }

        /// <summary>
        /// Returns explicit queue name.
        /// (Only used by event QueueChanged.)
        /// </summary>
        protected override string getQueueName()
        {
            // if explicit queue name is given, simply use it
            if (queueName != null)
            {
                // Precedence is queueName, then deviceId, then serial. Each constructor sets only
                // one of them.
                return queueName;
            }

            // if deviceId is given, build queue name directly
            if (deviceId != -1)
            {
                // Example: deviceId 3 and portName "PRI-1" give "3.pri-1/D".
                return deviceId + "." + portName.ToLower() + "/D";
            }

            // look up serial number
            if (serial != null)
            {
                // find deviceId
                int deviceId = 0;
                List<DeviceInfo> devices;
                List<QueueInfo> queues;

                // The local deviceId shadows the field, so the field keeps -1 and the device list
                // is fetched again on every call.
                getQueueInformation(out devices, out queues);

                // The first device with an exactly equal serial wins. With no match the local
                // stays 0, so the name is built with id 0.
                foreach (DeviceInfo deviceInfo in devices)
                {
                    if (deviceInfo.serial == serial)
                    {
                        deviceId = deviceInfo.id;
                        break;
                    }
                }

                // Build queue name from deviceId and portName
                return deviceId + "." + portName.ToLower() + "/D";
            }

            // Reached only when none of the three was set, as with the first constructor and a
            // null queueName.
            return base.getQueueName();
        }

        /// <summary>
        /// This method is called in the own thread. It receives the D-channel tracing
        /// messages and the LDCC LDCD events and CDRs and notifies the interfaces.
        /// </summary>
        protected override void processMessages()
        {
            DateTime timeStamp;

            // WaitOne(0) only polls the stop event. The loop ends once it is set, checked once per
            // line.
            while (!threadStopEvent.WaitOne(0, false))
            {
                string message;

                message = readMessage();

                // At most three parts: timestamp, category and the rest with its spaces kept, so
                // "TE ACTIVATED" reaches processL1Category whole.
                string[] messageParts = message.Trim().Split(new char[1] { ' ' }, 3);

                // Lines with fewer than three parts or an undecodable timestamp are dropped
                // without notice.
                if (messageParts.Length == 3 && decodeTimeStamp(messageParts[0], out timeStamp))
                {
                    // Category matching is exact and case-sensitive, and unknown categories are
                    // ignored.
                    switch (messageParts[1])
                    {
                        case "L1":
                            processL1Category(timeStamp, messageParts[2]);
                            break;
                        case "NT":
                        case "TE":
                            processNtTeCategory(timeStamp, messageParts[1], messageParts[2]);
                            break;
                        // The category token carries its trailing colon.
                        case "L2InstanceCnt:":
                            processL2InstanceCntCategory(timeStamp, messageParts[2]);
                            break;
                        case "LDCC":
                            processLdccCategory(timeStamp, messageParts[2]);
                            break;
                        case "cdr$":
                            processCdrCategory(timeStamp, messageParts[2]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This method converts a date/time from recsServiced to a .NET date/time variable.
        /// </summary>
        /// <param name="messagePart">String from recsLogd.</param>
        /// <param name="timestamp">The variable receiving the date/time.</param>
        /// <returns>True if successful.</returns>
        private bool decodeTimeStamp(string messagePart, out DateTime timestamp)
        {
            bool success = false;

            try
            {
                // Expects seven numeric fields in the order day, month, year, hour, minute,
                // second, microseconds, separated by any of '.', '-' or ':'. Extra fields are
                // ignored; fewer throw and yield false.
                string[] pieces = messagePart.Split('.', '-', ':');

                // One tick is 100 ns, so the seventh field times 10 adds microseconds: 250 adds
                // 2500 ticks, i.e. 0.25 ms. The result has DateTimeKind.Unspecified.
                timestamp = new DateTime(new DateTime(int.Parse(pieces[2]), int.Parse(pieces[1]), int.Parse(pieces[0]),
                    int.Parse(pieces[3]), int.Parse(pieces[4]), int.Parse(pieces[5])).Ticks + int.Parse(pieces[6]) * 10);

                success = true;
            }
            catch
            {
                // The out parameter must be assigned on every path; MinValue goes with a false
                // result.
                timestamp = DateTime.MinValue;
            }

            return success;
        }

        /// <summary>
        /// This method is called when a new cateogory L1 message is received.
        /// </summary>
        /// <param name="timestamp">The timestamp of the message.</param>
        /// <param name="parameters">The remaining parameters of the message.</param>
        private void processL1Category(DateTime timestamp, string parameters)
        {
            L1StateChangeParameter l1StateChangeParameter;

            if (queueDChannelNotification != null)
            {
                // This catch also swallows exceptions thrown by the listener.
                try
                {
                    // Category: L1, type TE/NT ACTIVATED/DEACTIVATED
                    bool error = false;

                    l1StateChangeParameter = new L1StateChangeParameter();
                    l1StateChangeParameter.timestamp = timestamp;

                    // Exact match with a single space. Any other text leaves error set and sends
                    // no notification.
                    switch (parameters)
                    {
                        case "TE ACTIVATED":
                            l1StateChangeParameter.l1State = L1State.TE_ACTIVATED;
                            break;
                        case "TE DEACTIVATED":
                            l1StateChangeParameter.l1State = L1State.TE_DEACTIVATED;
                            break;
                        case "NT ACTIVATED":
                            l1StateChangeParameter.l1State = L1State.NT_ACTIVATED;
                            break;
                        case "NT DEACTIVATED":
                            l1StateChangeParameter.l1State = L1State.NT_DEACTIVATED;
                            break;
                        default:
                            error = true;
                            break;
                    }

                    if (!error)
                    {
                        queueDChannelNotification.l1StateChange(l1StateChangeParameter);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This method is called when a new message with category NT or TE is received.
        /// </summary>
        /// <param name="timestamp">The timestamp of the message.</param>
        /// <param name="ntTe">The emitter of this message.</param>
        /// <param name="parameters">The remaining parameters of the message.</param>
        private void processNtTeCategory(DateTime timestamp, string ntTe, string parameters)
        {
            if (queueDChannelNotification != null)
            {
                try
                {
                    // Category: NT/TE, text/hex
                    NtTeMessageParameter ntTeMessageParameter;

                    ntTeMessageParameter = new NtTeMessageParameter();

                    // Skips the first four characters; the rest must be hex bytes separated by
                    // single spaces. Text shorter than four characters, a double space or any
                    // token that is not a byte throws, and the whole frame is dropped.
                    string[] hexDumpParts = parameters.Substring(4).Split(' ');

                    ntTeMessageParameter.timestamp = timestamp;
                    // processMessages passes only "NT" or "TE" here, matching the enum names.
                    ntTeMessageParameter.org = (NetworkElement)Enum.Parse(typeof(NetworkElement), ntTe);
                    ntTeMessageParameter.frame = new byte[hexDumpParts.Length];
                    for (int i = 0; i < hexDumpParts.Length; i++)
                    {
                        // Example: "02 01 7F" gives the three-byte frame {0x02, 0x01, 0x7F}.
                        // NumberStyles.HexNumber rejects a "0x" prefix.
                        ntTeMessageParameter.frame[i] = byte.Parse(hexDumpParts[i], NumberStyles.HexNumber);
                    }

                    queueDChannelNotification.ntTeMessage(ntTeMessageParameter);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This method is called when a new message with category L2InstanceCnt is received.
        /// </summary>
        /// <param name="timestamp">The timestamp of the message.</param>
        /// <param name="parameters">The remaining parameters of the message.</param>
        private void processL2InstanceCntCategory(DateTime timestamp, string parameters)
        {
            if (queueDChannelNotification != null)
            {
                try
                {
                    // Category: L2InstanceCnt
                    L2InstanceCntParameter l2InstanceCntParameter;

                    l2InstanceCntParameter = new L2InstanceCntParameter();

                    l2InstanceCntParameter.timestamp = timestamp;
                    // The whole remainder must be one integer. Extra text throws and nothing is
                    // sent.
                    l2InstanceCntParameter.num = int.Parse(parameters);

                    queueDChannelNotification.l2InstanceCnt(l2InstanceCntParameter);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This method is called when a new LDCC message is received.
        /// </summary>
        /// <param name="timestamp">The timestamp of the message.</param>
        /// <param name="parameters">The remaining parameters of the message.</param>
        private void processLdccCategory(DateTime timestamp, string parameters)
        {
            if (queueDChannelNotification != null)
            {
                try
                {
                    // Category: LDCC
                    LdccParameter ldccParameter;

                    ldccParameter = new LdccParameter();

                    string[] parts;
                    // Tokens are split on single spaces, so no value can contain a space.
                    parts = parameters.Split(' ');

                    ldccParameter.timestamp = timestamp;
                    // Enum.Parse is case-sensitive and also accepts numeric text, including
                    // numbers with no named member. An unknown name throws and drops the event.
                    ldccParameter.messageId = (MessageId)Enum.Parse(typeof(MessageId), parts[0]);
                    // Only these fields are reset. org, tele and dir keep their default values
                    // when their keys are absent, so a missing org reads as NT.
                    ldccParameter.pid = 0;
                    ldccParameter.cha1 = string.Empty;
                    ldccParameter.cha2 = string.Empty;
                    ldccParameter.oad = string.Empty;
                    ldccParameter.dad = string.Empty;
                    ldccParameter.keypad = string.Empty;

                    for (int i = 1; i < parts.Length; i++)
                    {
                        // Splits at every '=', so a value containing '=' is cut there. A known key
                        // without '=' throws on pieces[1] and drops the whole event. Unknown keys
                        // are ignored, and a repeated key overwrites the earlier value.
                        string[] pieces = parts[i].Split('=');

                        switch (pieces[0])
                        {
                            case "pid":
                                ldccParameter.pid = int.Parse(pieces[1]);
                                break;
                            case "org":
                                ldccParameter.org = (NetworkElement)Enum.Parse(typeof(NetworkElement), pieces[1]);
                                break;
                            case "cha1":
                                ldccParameter.cha1 = pieces[1];
                                break;
                            case "cha2":
                                ldccParameter.cha2 = pieces[1];
                                break;
                            case "oad":
                                ldccParameter.oad = pieces[1];
                                break;
                            case "dad":
                                ldccParameter.dad = pieces[1];
                                break;
                            case "keypad":
                                ldccParameter.keypad = pieces[1];
                                break;
                            case "tele":
                                ldccParameter.tele = (TeleService)Enum.Parse(typeof(TeleService), pieces[1]);
                                break;
                            case "dir":
                                ldccParameter.dir = (NetworkElement)Enum.Parse(typeof(NetworkElement), pieces[1]);
                                break;
                        }
                    }

                    queueDChannelNotification.ldcc(ldccParameter);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This method is called when a new CDR arrives.
        /// </summary>
        /// <param name="timestamp">The timestamp of the message.</param>
        /// <param name="parameters">The remaining parameters of the message.</param>
        private void processCdrCategory(DateTime timestamp, string parameters)
        {
            if (queueDChannelNotification != null)
            {
                try
                {
                    CdrParameter cdrParameter;

                    cdrParameter = new CdrParameter();

                    // Allocated once and reused for every token.
                    char[] equalSign = new char[1] { '=' };
                    string[] parts;
                    // The loop below starts at index 1, so parts[0] is never read; only tokens
                    // from the second on count as key=value.
                    parts = parameters.Split(' ');
                    
                    cdrParameter.timestamp = timestamp;
                    // Defaults for absent keys: DSS1 for prot, and zero, empty or MinValue for the
                    // others set here. org, relState and relParty are not set here and default to
                    // NT, T2 and NT; teleService takes its default value.
                    cdrParameter.prot = Protocol.DSS1;
                    cdrParameter.pid = 0;
                    cdrParameter.setupTime = DateTime.MinValue;
                    cdrParameter.callRef = 0;
                    cdrParameter.chanNr = 0;
                    cdrParameter.aDigit = string.Empty;
                    cdrParameter.bDigit = string.Empty;
                    cdrParameter.cDigit = string.Empty;
                    cdrParameter.acTime = TimeSpan.Zero;
                    cdrParameter.ansTime = TimeSpan.Zero;
                    cdrParameter.relTime = TimeSpan.Zero;
                    cdrParameter.relCause = 0;
                    cdrParameter.charging = 0;
                    cdrParameter.remAdrTyp = 0;

                    for (int i = 1; i < parts.Length; i++)
                    {
                        string[] pieces = parts[i].Split(equalSign);

                        switch (pieces[0])
                        {
                            case "prot":
                                cdrParameter.prot = (Protocol)Enum.Parse(typeof(Protocol), pieces[1]);
                                break;
                            case "org":
                                cdrParameter.org = (NetworkElement)Enum.Parse(typeof(NetworkElement), pieces[1]);
                                break;
                            case "pid":
                                cdrParameter.pid = int.Parse(pieces[1]);
                                break;
                            case "setupTime":
                                // Six fields without a fraction. A malformed value throws and
                                // drops the whole CDR.
                                cdrParameter.setupTime = parseTimeStamp(pieces[1]);
                                break;
                            case "callRef":
                                cdrParameter.callRef = int.Parse(pieces[1]);
                                break;
                            case "teleService":
                                cdrParameter.teleService = (TeleService)Enum.Parse(typeof(TeleService), pieces[1]);
                                break;
                            case "chanNr":
                                cdrParameter.chanNr = int.Parse(pieces[1]);
                                break;
                            case "aDigit":
                                cdrParameter.aDigit = pieces[1];
                                break;
                            case "bDigit":
                                cdrParameter.bDigit = pieces[1];
                                break;
                            case "cDigit":
                                cdrParameter.cDigit = pieces[1];
                                break;
                            case "acTime":
                                // Durations arrive as milliseconds.
                                cdrParameter.acTime = parseTimeSpan(pieces[1]);
                                break;
                            case "ansTime":
                                cdrParameter.ansTime = parseTimeSpan(pieces[1]);
                                break;
                            case "relTime":
                                cdrParameter.relTime = parseTimeSpan(pieces[1]);
                                break;
                            case "relState":
                                cdrParameter.relState = (RelState)Enum.Parse(typeof(RelState), pieces[1]);
                                break;
                            case "relCause":
                                cdrParameter.relCause = int.Parse(pieces[1]);
                                break;
                            case "relParty":
                                cdrParameter.relParty = (NetworkElement)Enum.Parse(typeof(NetworkElement), pieces[1]);
                                break;
                            case "charging":
                                cdrParameter.charging = int.Parse(pieces[1]);
                                break;
                            case "remAdrTyp":
                                cdrParameter.remAdrTyp = int.Parse(pieces[1]);
                                break;
                        }
                    }

                    queueDChannelNotification.cdr(cdrParameter);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Converts a timestamp with dot between date and time to a .NET DateTime structure.
        /// </summary>
        private DateTime parseTimeStamp(string s)
        {
            // Field order is day, month, year, hour, minute, second; fields after the sixth are
            // ignored. Bad input throws to the caller.
            string[] pieces = s.Split('.', '-', ':');

            return new DateTime(int.Parse(pieces[2]), int.Parse(pieces[1]), int.Parse(pieces[0]),
                int.Parse(pieces[3]), int.Parse(pieces[4]), int.Parse(pieces[5]));
        }

        /// <summary>
        /// Converts a millisecond value to a .NET TimeSpan structure.
        /// </summary>
        private TimeSpan parseTimeSpan(string s)
        {
            // The int is widened to long before the multiplication, so large millisecond counts do
            // not overflow: "1500" gives 15,000,000 ticks, i.e. 1.5 s. Negative values give
            // negative spans.
            return new TimeSpan(int.Parse(s) * TimeSpan.TicksPerMillisecond);
        }
    }
}
