/*
 * Speaks a semicolon-separated text line protocol for line-state and call-recording control, on
 * top of the Queue base class. Outgoing commands (recording control, extended call info and notes)
 * are built as strings, passed through LogMessage so the registered notification sees them, and
 * then sent with SendMsg. A read loop in ProcessMessages splits each incoming line and picks a
 * handler by its first field and its field count. It then decodes timestamps and numbers and
 * forwards typed parameter objects to the ILineStateNotification. Each parsed call-state,
 * extended-info or comment reply also rewrites protocolVersion, which decides the layout of later
 * AddExtendedCallInfo messages and whether AddNote sends anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

namespace com.selraren.ServiceAPI.Rel4
{
    class QueueLineState : Queue
    {
        /// <summary>
        /// Views the inherited notification field as the line-state interface. The constructor
        /// always hands in an ILineStateNotification, so the cast holds for objects built here.
        /// Every Process helper and LogMessage checks the result for null before calling it.
        /// </summary>
        ILineStateNotification lineStateNotification => (ILineStateNotification)notification;

        /// <summary>
        /// GuessProtocolVersion picks the value from the field count of a parsed server message
        /// and, for long messages, from the Version string.
        /// </summary>
        enum LineStateProtocolVersion
        {
            V1,                     // short messages
            V2,                     // long messages, release before 4.10.1
            V3,                     // long messages, release 4.10.1 and later
        };

        /// <summary>
        /// The read loop writes this whenever a call-state, extended-info or comment reply parses.
        /// Until then it keeps the enum default V1, so early AddExtendedCallInfo calls use the
        /// short layout and AddNote sends nothing.
        /// </summary>
        LineStateProtocolVersion protocolVersion;

        /// <summary>
        /// Hands host, port and the notification target to Queue; the target comes back through the
        /// inherited notification field that lineStateNotification casts.
        /// </summary>
        public QueueLineState(string host, int tcpPort, ILineStateNotification lineStateNotification) : base(host, tcpPort, Int32.MaxValue, lineStateNotification)
        {
        }

        /// <summary>
        /// Short messages always mean V1. For long messages, the Version string is cut at the first
        /// '-' and the part before it is compared as a System.Version with 4.10.1: equal or higher
        /// gives V3, lower gives V2.
        /// </summary>
        LineStateProtocolVersion GuessProtocolVersion(bool longMessages)
        {
            if (longMessages == false)
                return LineStateProtocolVersion.V1;

            // Example: a Version of "4.10.2-7" keeps "4.10.2", which compares above 4.10.1 and
            // yields V3, while "4.9" yields V2 because minor 9 is below 10. Text that
            // System.Version cannot parse makes this constructor throw.
            Version releaseVersion = new Version(Version.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries)[0]);
            Version releaseVersionOfFirstV3LineStateProtocol = new Version("4.10.1");
            if (releaseVersion.CompareTo(releaseVersionOfFirstV3LineStateProtocol) >= 0)
                return LineStateProtocolVersion.V3;

            return LineStateProtocolVersion.V2;
        }

        /// <summary>
        /// Finalization calls the base Dispose with false when the object was never disposed
        /// explicitly.
        /// </summary>
        ~QueueLineState()
        {
            Dispose(false);
        }

        /// <summary>
        /// Name of the queue - overridden virtual function
        /// </summary>
        protected override string QueueName 
        {
            get { return "LineState"; }
        }

        /// <summary>
        /// Check if the queue is ok. The LineStateProtocol is always OK.
        /// </summary>
        /// <returns>true</returns>
        protected override bool CheckConnection()
        {
            return true;
        }

        /// <summary>
        /// Each recording command has the form letter;UTC send time;serial+port;uid, where K, D, S,
        /// P and M pick the action. Serial and port are joined without a separator, so "A123" and
        /// "A" become "A123A". LogMessage reports the text as client-originated and returns it
        /// unchanged for SendMsg.
        /// </summary>
        public void KeepRecording(string serial, string portName, ulong uid)
        {
            SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "K;" + GenerateMessageTime() + ";" + serial + portName + ";" + uid.ToString()));
        }

        public void DropRecording(string serial, string portName, ulong uid)
        {
            SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "D;" + GenerateMessageTime() + ";" + serial + portName + ";" + uid.ToString()));
        }

        public void StartRecording(string serial, string portName, ulong uid)
        {
            SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "S;" + GenerateMessageTime() + ";" + serial + portName + ";" + uid.ToString()));
        }

        public void StopRecording(string serial, string portName, ulong uid)
        {
            SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "P;" + GenerateMessageTime() + ";" + serial + portName + ";" + uid.ToString()));
        }

        public void MuteRecording(string serial, string portName, ulong uid)
        {
            SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "M;" + GenerateMessageTime() + ";" + serial + portName + ";" + uid.ToString()));
        }

        /// <summary>
        /// Returns true for an empty string too, since the loop then finds no non-space character;
        /// as a result, AddExtendedCallInfo sends an empty entry as a single space.
        /// </summary>
        static bool IsOnlySpace(string s)
        {
            foreach (char c in s)
            {
                if (c != ' ')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one extended-info line and sends it, unless eventTimeType is None, in which case
        /// nothing is sent. Fields: event letter, UTC send time, serial+port (empty unless both are
        /// non-null), uid, event time encoded in UTC, channel, call reference, party numbers (with
        /// names for V2/V3), teleservice as its integer value, origination as its enum name, then
        /// the ext values. ext must not be null, and only its first ten entries are used.
        /// </summary>
        public void AddExtendedCallInfo(
            string serial, 
            string portName, 
            ulong? uid, 
            EventTimeType eventTimeType,
            DateTime? eventTime,
            int? channel, 
            int? callRef, 
            string callingPartyNumber,
            string callingPartyName,
            string calledPartyNumber, 
            string calledPartyName, 
            string redirectPartyNumber, 
            string redirectPartyName, 
            string connectPartyNumber, 
            string connectPartyName,
            TeleService? teleService, 
            Origination? origination, 
            string[] ext)
        {
            string extString = string.Empty;
            // Every entry, null included, starts with its own ';' so field positions stay fixed,
            // and a null entry leaves an empty field. With ext {"a", null, "b"} the result is
            // ";a;;b".
            for (int i = 0; i < 10 && i < ext.Length; i++)
            {
                extString += ";";
                if (ext[i] == null)
                    continue;

                // An all-space or empty value gets one extra leading space, so "" is sent as " "
                // and two spaces are sent as three.
                if (IsOnlySpace(ext[i]))
                {
                    extString += " ";
                    extString += ext[i];
                }
                else if (ext[i].Length > 64)
                {
                    // Longer entries are cut to their first 64 characters before semicolons are
                    // replaced, so a 70-character value goes out as 64 characters.
                    extString += ext[i].Remove(64).Replace(';', ' ');
                }
                else
                {
                    // Semicolons inside a value become spaces so it stays one field of the
                    // ';'-separated line.
                    extString += ext[i].Replace(';', ' ');
                }
            }

            string channelString = string.Empty;
            // A null or negative channel or call reference becomes an empty field; 0 is sent as
            // "0".
            if (channel != null && channel>=0)
                channelString = channel.ToString();

            string callRefString = string.Empty;
            if (callRef != null && callRef >= 0)
                callRefString = callRef.ToString();

            string eventType;
            switch (eventTimeType)
            {
                case EventTimeType.Setup:
                    eventType = "E";
                    break;
                case EventTimeType.Ring:
                    eventType = "R";
                    break;
                case EventTimeType.Connect:
                    eventType = "C";
                    break;
                case EventTimeType.Transfer:
                    eventType = "T";
                    break;
                case EventTimeType.Disconnect:
                    eventType = "X";
                    break;
                case EventTimeType.None:
                default:
                    eventType = "";
                    break;
            }
            // The letter mapping runs first, but None stops here, so no message goes out for it.
            if (eventTimeType == EventTimeType.None)
                return;

            // The layout follows protocolVersion as set by the most recently parsed server reply,
            // or V1 if none has parsed yet.
            switch (protocolVersion)
            {
                case LineStateProtocolVersion.V1:
                    // Short layout: the party names are dropped. The literal ';' after origination
                    // plus the leading ';' of extString leaves one empty field between origination
                    // and the first ext value.
                    SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client,
                        eventType + ";" +
                        GenerateMessageTime() + ";" +
                        (serial != null && portName != null ? serial + portName : "") + ";" +
                        (uid != null ? uid.ToString() : "") + ";" +
                        (eventTime != null ? EncodeTimestamp(eventTime.Value.ToUniversalTime()) : "") + ";" +
                        channelString + ";" +
                        callRefString + ";" +
                        callingPartyNumber + ";" +
                        calledPartyNumber + ";" +
                        redirectPartyNumber + ";" +
                        connectPartyNumber + ";" +
                        (teleService != null ? ((int)teleService.Value).ToString() : "") +
                        ";" +
                        (origination != null ? origination.ToString() : "") + ";" +
                        extString));
                    break;
                case LineStateProtocolVersion.V2:
                case LineStateProtocolVersion.V3:
                    // Long layout, shared by V2 and V3: each party number is followed by its name,
                    // and otherwise the fields match the V1 line.
                    SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client,
                    eventType + ";" +
                    GenerateMessageTime() + ";" +
                    (serial != null && portName != null ? serial + portName : "") + ";" +
                    (uid !=null? uid.ToString() : "") + ";" +
                    (eventTime != null? EncodeTimestamp(eventTime.Value.ToUniversalTime()) : "") + ";" +
                    channelString + ";" +
                    callRefString + ";" +
                    callingPartyNumber + ";" +
                    callingPartyName + ";" +
                    calledPartyNumber + ";" +
                    calledPartyName + ";" +
                    redirectPartyNumber + ";" +
                    redirectPartyName + ";" +
                    connectPartyNumber + ";" +
                    connectPartyName + ";" +
                    (teleService != null ? ((int)teleService.Value).ToString() : "") +
                    ";" +
                    (origination != null ? origination.ToString() : "") + ";" +
                    extString));
                    break;
            }
        }

        /// <summary>
        /// Sends only under V3. Under V1 or V2, including before any server reply has set the
        /// version, the note is dropped without any error.
        /// </summary>
        public void AddNote(ulong uid, string note)
        {
            switch (protocolVersion)
            {
                case LineStateProtocolVersion.V3:
                    // The serial+port field is left empty (two adjacent ';'). Any ';', line feed
                    // or carriage return in the note becomes a space, so it stays a single field
                    // on a single line.
                    SendMsg(LogMessage(DateTime.Now, MessageOrigination.Client, "N;" + GenerateMessageTime() + ";;" + uid.ToString() + ";" + note.Replace(';',' ').Replace('\n', ' ').Replace('\r', ' ')));
                    break;
            }
        }
        /// <summary>
        /// reads and parses all messages from server untiled killed - overridden virtual function
        /// </summary>
        protected override void ProcessMessages()
        {		 
            // Polls the stop event without waiting and handles one line per pass; the event is
            // tested only between messages.
            while (!threadStopEvent.WaitOne(0,false))
            {
                DateTime messageTime, eventTime;
                // Surrounding whitespace is trimmed before the line is logged and split.
                string message = ReadMessage().Trim();
                DateTime now = DateTime.Now;

                LogMessage(now, MessageOrigination.Server, message);

                // Splitting keeps empty fields, so the field counts tested below depend on every
                // ';'. An empty line yields one empty field and falls to the default case.
                string[] messageParts = message.Split(new char[]{';'});
                // Dispatch is on the first field and is case-sensitive, so "N" and "n" are
                // distinct codes that share a handler.
                switch (messageParts[0])
                {
                    case "I":
                    case "A":
                    case "C":
                    case "K":
                    case "S":
                    case "P":
                    case "D":
                    case "M":
                    case "L":
                    case "X":
                    case "f":
                    case "d":
                    case "R":
                    case "p":
                    case "r":
                    case "s":
                    case "t":
                    case "u":
                        // Call-state messages need parsable timestamps in field 1 (send time) and
                        // field 2 (event time); the number of fields then picks the layout and the
                        // protocol version.
                        if (messageParts.Length >= 12 &&
                            DecodeTimeStamp(messageParts[1], out messageTime) &&
                            DecodeTimeStamp(messageParts[2], out eventTime))
                        {
                            switch (messageParts.Length)
                            {
                                // 12 fields: short layout without a uid, which is passed as 0; the
                                // names are empty strings.
                                case 12:
                                    protocolVersion = GuessProtocolVersion(false);
                                    ProcessCallStateChange(
                                        now, messageTime, eventTime,
                                        messageParts[3],
                                        messageParts[4],
                                        messageParts[0],
                                        0,
                                        messageParts[5], "",
                                        messageParts[6], "",
                                        messageParts[7], "",
                                        messageParts[8], "",
                                        DecodeOptionalInt(messageParts[9]),
                                        messageParts[10],
                                        DecodeInt(messageParts[11]));
                                    break;
                                // 13 fields: short layout with the uid appended as field 12.
                                case 13:
                                    protocolVersion = GuessProtocolVersion(false);
                                    ProcessCallStateChange(
                                        now, messageTime, eventTime,
                                        messageParts[3],
                                        messageParts[4],
                                        messageParts[0],
                                        DecodeOptionalULong(messageParts[12]),
                                        messageParts[5], "",
                                        messageParts[6], "",
                                        messageParts[7], "",
                                        messageParts[8], "",
                                        DecodeOptionalInt(messageParts[9]),
                                        messageParts[10],
                                        DecodeInt(messageParts[11]));
                                    break;
                                // 17 fields: long layout with a name after each party number and
                                // the uid last; this also chooses V2 or V3 from the Version
                                // string.
                                case 17:
                                    protocolVersion = GuessProtocolVersion(true);
                                    ProcessCallStateChange(
                                        now, messageTime, eventTime,
                                        messageParts[3],
                                        messageParts[4],
                                        messageParts[0],
                                        DecodeOptionalULong(messageParts[16]),
                                        messageParts[5],
                                        messageParts[6],
                                        messageParts[7],
                                        messageParts[8],
                                        messageParts[9],
                                        messageParts[10],
                                        messageParts[11],
                                        messageParts[12],
                                        DecodeOptionalInt(messageParts[13]),
                                        messageParts[14],
                                        DecodeInt(messageParts[15]));
                                    break;
                                // Any other count of 12 or more, such as 14, is reported as a
                                // client parse error.
                                default:
                                    ProcessClientParseError(now, message);
                                    break;
                            }
                        }
                        else
                        {
                            ProcessClientParseError(now, message);
                        }
                        break;
                    case "E":
                    case "F":
                        // Extended-info replies: "E" passes success as true and "F" as false.
                        if (messageParts.Length >= 23 &&
                            DecodeTimeStamp(messageParts[1], out messageTime) &&
                            DecodeTimeStamp(messageParts[2], out eventTime))
                        {
                            switch (messageParts.Length)
                            {
                                // 23 fields: short layout, with ten ext values in fields 13 to 22
                                // and empty names.
                                case 23:
                                    protocolVersion = GuessProtocolVersion(false);
                                    ProcessExtendedCallInformationReply(
                                        now, messageTime, eventTime,
                                        messageParts[3],    // serialPort
                                        messageParts[4],    // queueName
                                        messageParts[5],    // callingParty
                                        "",
                                        messageParts[6],    // calledParty
                                        "",
                                        messageParts[7],    // redirectingParty
                                        "",
                                        messageParts[8],    // connectedParty
                                        "",
                                        DecodeOptionalInt(messageParts[9]),    // teleservice
                                        messageParts[10],    // originationStr
                                        DecodeInt(messageParts[11]),    // cause
                                        DecodeOptionalULong(messageParts[12]),    // uid
                                        messageParts[13],    // ext0
                                        messageParts[14],    // ext1
                                        messageParts[15],    // ext2
                                        messageParts[16],    // ext3
                                        messageParts[17],    // ext4
                                        messageParts[18],    // ext5
                                        messageParts[19],    // ext6
                                        messageParts[20],    // ext7
                                        messageParts[21],    // ext8
                                        messageParts[22],    // ext9
                                        (messageParts[0] == "E"));    // success
                                    break;
                                // 27 fields: long layout; the four names shift cause, uid and the
                                // ext values four places further along.
                                case 27:
                                    protocolVersion = GuessProtocolVersion(true);
                                    ProcessExtendedCallInformationReply(
                                        now, messageTime, eventTime,
                                        messageParts[3],    // serialPort
                                        messageParts[4],    // queueName
                                        messageParts[5],    // callingParty
                                        messageParts[6],    // callingPartyName
                                        messageParts[7],    // calledParty
                                        messageParts[8],    // calledPartyName
                                        messageParts[9],    // redirectingParty
                                        messageParts[10],    // redirectingPartyName
                                        messageParts[11],    // connectedParty
                                        messageParts[12],    // connectedPartyName
                                        DecodeOptionalInt(messageParts[13]),    // teleservice
                                        messageParts[14],    // originationStr
                                        DecodeInt(messageParts[15]),    // cause
                                        DecodeOptionalULong(messageParts[16]),    // uid
                                        messageParts[17],    // ext0
                                        messageParts[18],    // ext1
                                        messageParts[19],    // ext2
                                        messageParts[20],    // ext3
                                        messageParts[21],    // ext4
                                        messageParts[22],    // ext5
                                        messageParts[23],    // ext6
                                        messageParts[24],    // ext7
                                        messageParts[25],    // ext8
                                        messageParts[26],    // ext9
                                        (messageParts[0] == "E"));    // success
                                    break;
                                default:
                                    ProcessClientParseError(now, message);
                                    break;
                            }
                        }
                        else
                        {
                            ProcessClientParseError(now, message);
                        }
                        break;
                    case "N":
                    case "n":
                        // Comment replies must have exactly 18 fields, in the long layout with the
                        // comment in field 17, and "N" marks success. They always count as long
                        // messages.
                        if (messageParts.Length == 18 &&
                            DecodeTimeStamp(messageParts[1], out messageTime) &&
                            DecodeTimeStamp(messageParts[2], out eventTime))
                        {
                            protocolVersion = GuessProtocolVersion(true);
                            ProcessCommentReply(
                                now, messageTime, eventTime,
                                messageParts[3],    // serialPort
                                messageParts[4],    // queueName
                                messageParts[5],    // callingParty
                                messageParts[6],    // callingPartyName
                                messageParts[7],    // calledParty
                                messageParts[8],    // calledPartyName
                                messageParts[9],    // redirectingParty
                                messageParts[10],   // redirectingPartyName
                                messageParts[11],   // connectedParty
                                messageParts[12],   // connectedPartyName
                                DecodeOptionalInt(messageParts[13]),    // teleservice
                                messageParts[14],   // originationStr
                                DecodeInt(messageParts[15]),    // cause
                                DecodeOptionalULong(messageParts[16]),  // uid
                                messageParts[17],   // comment
                                (messageParts[0] == "N"));    // success
                        }
                        else
                        {
                            ProcessClientParseError(now, message);
                        }
                        break;
                    case "0":
                    case "1":
                        // Layer-1 state messages use only the timestamps, field 3 and the code "0"
                        // or "1", and they leave protocolVersion unchanged.
                        if (messageParts.Length >= 12 &&
                            DecodeTimeStamp(messageParts[1], out messageTime) &&
                            DecodeTimeStamp(messageParts[2], out eventTime))
                        {
                            ProcessL1StateChange(
                                now, messageTime, eventTime,
                                messageParts[3],
                                messageParts[0]);
                        }
                        else
                        {
                            ProcessClientParseError(now, message);
                        }
                        break;
                    case "?":
                        if (messageParts.Length >= 3 &&
                            DecodeTimeStamp(messageParts[1], out messageTime))
                        {
                            // Splitting into at most three parts keeps semicolons inside the
                            // server's error text, so "?;<time>;bad;x" gives cut[2] = "bad;x".
                            string[] cut = message.Split(new char[]{';'},3);
                            ProcessServerParseError(now, messageTime, cut[2]);
                        }
                        else
                        {
                            ProcessClientParseError(now, message);
                        }
                        break;
                    // Unknown first fields are reported as client parse errors, and the loop
                    // continues with the next line.
                    default:
                        ProcessClientParseError(now, message);
                        break;
                }

            }
        }

        /// <summary>
        /// Returns null for any text Int32.TryParse rejects, an empty field included, so an absent
        /// value stays distinct from zero.
        /// </summary>
        static int? DecodeOptionalInt(string s)
        {
            int value;
            if (!Int32.TryParse(s, out value))
                return null;
            return value;
        }

        /// <summary>
        /// Negative, empty or non-numeric uid text gives null.
        /// </summary>
        static ulong? DecodeOptionalULong(string s)
        {
            ulong value;
            if (!UInt64.TryParse(s, out value))
                return null;
            return value;
        }

        /// <summary>
        /// Unlike DecodeOptionalInt, an unparsable or empty field becomes 0.
        /// </summary>
        static int DecodeInt(string s)
        {
            int value;
            if (!Int32.TryParse(s, out value))
                return 0;
            return value;
        }

        /// <summary>
        /// Expects dd.MM.yyyy-HH:mm:ss.ffffff, where the last part is microseconds. Splitting on
        /// '.', '-' and ':' yields seven parts, and the microseconds are added as 100 ns ticks, so
        /// "123456" adds 1234560 ticks, which is 0.123456 s. The result has
        /// DateTimeKind.Unspecified.
        /// </summary>
        bool DecodeTimeStamp(string messagePart, out DateTime timestamp)
        {
            bool ok = false;
            try
            {
                string[] sDate = messagePart.Split(new char[]{'.', '-', ':'});

                // Timestamps have the form dd.MM.yyyy-HH:mm:ss.ffffff, where ffffff=microseconds
                timestamp = new DateTime(
                    new DateTime(
                        Int32.Parse(sDate[2]),  // year
                        Int32.Parse(sDate[1]),  // month
                        Int32.Parse(sDate[0]),  // day
                        Int32.Parse(sDate[3]),  // hours
                        Int32.Parse(sDate[4]),  // minutes
                        Int32.Parse(sDate[5]))  // seconds
                        .Ticks +
                        Int32.Parse(sDate[6]) * 10); // microseconds
                ok = true;
            }
            catch
            {
                // Any failure, such as too few parts, non-numeric text or an out-of-range day,
                // ends here: the timestamp becomes DateTime.MinValue and the method returns false,
                // which the callers turn into a client parse error.
                timestamp = DateTime.MinValue;
            }
            return ok;
        }

        /// <summary>
        /// Writes the same dd.MM.yyyy-HH:mm:ss.ffffff form that DecodeTimeStamp reads, using the
        /// components of the given value as they are; the callers in this class pass UTC values.
        /// </summary>
        string EncodeTimestamp(DateTime timestamp)
        {
            string strTime = "";
            strTime += timestamp.Day.ToString("D2") + "."
                + timestamp.Month.ToString("D2") + "."
                + timestamp.Year.ToString("D4") + "-";
            strTime += timestamp.Hour.ToString("D2") + ":"
                + timestamp.Minute.ToString("D2") + ":"
                + timestamp.Second.ToString("D2") + ".";
            // Only millisecond precision is kept: 45 ms becomes "045000", so the last three
            // microsecond digits are always zero.
            strTime += timestamp.Millisecond.ToString("D3") + "000";
            return strTime;
        }

        /// <summary>
        /// The send time of every outgoing message: the current time, converted to UTC.
        /// </summary>
        string GenerateMessageTime()
        {
            return  EncodeTimestamp(DateTime.Now.ToUniversalTime());
        }

        /// <summary>
        /// Packs the decoded fields into a CallStateChangeParameter for the notification target;
        /// without a target, the data is discarded.
        /// </summary>
        void ProcessCallStateChange(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, string eventStr, ulong? uid,
            string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName, int? teleServiceNum, string originationStr, int cause)
        {
            if (lineStateNotification != null)
            {
                CallStateChangeParameter param = new CallStateChangeParameter(now, messageTime, eventTime, serialPortStr, queueName, eventStr, uid,
                    callingParty, callingPartyName,
                    calledParty, calledPartyName,
                    redirectParty, redirectPartyName,
                    connectedParty, connectedPartyName,
                    teleServiceNum, originationStr, cause);
                lineStateNotification.CallStateChange(param);
            }
        }

        /// <summary>
        /// The ten ext strings are gathered into an array in their received order before the
        /// parameter is built.
        /// </summary>
        void ProcessExtendedCallInformationReply(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, string callingParty, string callingPartyName, string calledParty,
            string calledPartyName, string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName, int? teleserviceNum, string originationStr, int cause, ulong? uid, 
            string ext0, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, string ext8, string ext9, bool success)
        {
            if (lineStateNotification != null)
            {
                ExtendedCallInformationParameter param = new ExtendedCallInformationParameter(now, messageTime, eventTime, serialPortStr, queueName, callingParty, callingPartyName, calledParty, 
                    calledPartyName, redirectParty, redirectPartyName, connectedParty, connectedPartyName, teleserviceNum, originationStr, cause, uid, new string[] { ext0, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9 }, success);
                lineStateNotification.ExtendedCallInformationReply(param);
            }
        }

        void ProcessCommentReply(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, string callingParty, string callingPartyName, string calledParty, 
            string calledPartyName, string redirectParty, string redirectPartyName, string connectedParty, string connectedPartyName, int? teleserviceNum, string originationStr, int cause, ulong? uid, 
            string comment, bool success)
        {
            if (lineStateNotification != null)
            {
                CommentParameter param = new CommentParameter(now, messageTime, eventTime, serialPortStr, queueName, callingParty, callingPartyName, calledParty, 
                    calledPartyName, redirectParty, redirectPartyName, connectedParty, connectedPartyName, teleserviceNum, originationStr, cause, uid, comment, success);
                lineStateNotification.CommentReply(param);
            }
        }

        /// <summary>
        /// Carries only the timestamps, the serial/port field and the "0" or "1" code.
        /// </summary>
        void ProcessL1StateChange(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string eventStr)
        {
            if (lineStateNotification != null)
            {
                L1StateChangeParameter param = new L1StateChangeParameter(now, messageTime, eventTime, serialPortStr, eventStr);
                lineStateNotification.L1StateChange(param);
            }
        }

        void ProcessServerParseError(DateTime now, DateTime sendTime, string message)
        {
            if (lineStateNotification != null)
            {
                // The server's send time is passed to ParameterBase.AdjustTimestamp together with
                // the local receive time.
                ErrorIndicationParameter param = new ErrorIndicationParameter(MessageOrigination.Server, ParameterBase.AdjustTimestamp(now, sendTime, sendTime), message);
                lineStateNotification.ErrorIndication(param);
            }
        }

        void ProcessClientParseError(DateTime now, string message)
        {
            if (lineStateNotification != null)
            {
                // Client-side parse errors carry the local receive time and the whole trimmed line
                // as their text.
                ErrorIndicationParameter param = new ErrorIndicationParameter(MessageOrigination.Client, now, message);
                lineStateNotification.ErrorIndication(param);
            }
        }

        /// <summary>
        /// Reports the text to the target's Log with its origin and time, then returns it
        /// unchanged, so outgoing commands can be logged inline inside the SendMsg argument.
        /// </summary>
        string LogMessage(DateTime now, MessageOrigination origination, string message)
        {
            if (lineStateNotification != null)
            {
                LogParameter param = new LogParameter() { Origination = origination, Timestamp = now, Message = message };
                lineStateNotification.Log(param);
            }
            return message;
        }
    };
}
