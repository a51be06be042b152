/*
 * Keeps the client side of a line-state queue on top of the Queue base class. processMessages
 * reads semicolon-separated lines, checks their field counts and timestamps, and turns each line
 * into a typed parameter handed to the IQueueLineStateNotification given to the constructor. The
 * recording, extended-info and note methods build outgoing lines for sendMsg. Every line in either
 * direction first passes through logMessage, which reports it to the log callback. The
 * protocolVersion field links both directions: parsed replies set it from their field count and
 * the server Version, and it then picks the layout of addExtendedCallInfo and whether addNote
 * sends anything.
 */
using System;

namespace com.selraren.recsClient
{
	public class QueueLineState : Queue
	{
		/// <summary>
		/// Tags log and error reports: Server for lines read in processMessages and for errors the
		/// server reports, Client for lines this class sends and for parse errors it detects
		/// itself.
		/// </summary>
		public enum MessageOrigination
		{
			Server,
			Client
		};

		public class ParameterBase
		{
			/// <summary>
			/// Moves a server-clock time onto the local clock. The server stamps the message with
			/// messageTime, the local clock reads now on receipt, and the result keeps the event's
			/// distance before messageTime. Example: now 10:00:05 local, messageTime 08:00:03 and
			/// timestamp 08:00:01 give 08:00:01 + 2:00:02 = 10:00:03. The shift absorbs time-zone
			/// difference, clock skew and transit delay together.
			/// </summary>
			public static DateTime adjustTimestamp( DateTime now, DateTime messageTime, DateTime timestamp )
			{
				// An event stamped after its own message is clamped to messageTime, so the result
				// is never later than now.
				if ( timestamp > messageTime )
					timestamp = messageTime;
				return ( timestamp + ( now - messageTime ) );
			}
		};

		/// <summary>
		/// Common header of line events: message time, adjusted event time, and the serial and port
		/// decoded from one field.
		/// </summary>
		public class StateParameter : ParameterBase
		{
			public StateParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr )
			{
				// decodeTimeStamp yields an unspecified-kind DateTime, which ToLocalTime treats as
				// UTC. This field therefore gets only the zone conversion, while eventTime is also
				// skew-corrected.
				this.messageTime = messageTime.ToLocalTime();
				this.eventTime = adjustTimestamp( now, messageTime, eventTime );
				// A 9-character field is 8 serial characters plus a 1-character port, e.g.
				// "ABCDEFGH2" gives serial "ABCDEFGH" and port "2". Any other length is kept whole
				// as serial with an empty port. The send methods rebuild this field by joining
				// serial and portName with no separator.
				if ( serialPortStr.Length == 9 )
				{
					this.serial = serialPortStr.Substring( 0, 8 );
					this.portName = serialPortStr.Substring( 8, 1 );
				}
				else
				{
					this.serial = serialPortStr;
					this.portName = "";
				}
			}

			public DateTime messageTime;
			public DateTime eventTime;
			public string serial;
			public string portName;			
		};

		public enum L1State
		{
			Activated,
			Deactivated
		 };

		/// <summary>
		/// Built from lines whose first field is "1" or "0"; processMessages passes that field as
		/// eventStr.
		/// </summary>
		public class L1StateChangeParameter : StateParameter
		{
			public L1StateChangeParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string eventStr ) 
				                         : base( now, messageTime, eventTime, serialPortStr )
			{
				// Only "1" means Activated; "0" and any other text give Deactivated.
				this.l1State = eventStr == "1" ? L1State.Activated : L1State.Deactivated;
			}

			public L1State l1State;
		};

		/// <summary>
		/// Decodes the party, service, cause and uid fields shared by call-state, extended-info and
		/// comment replies. The name fields arrive empty for the short V1 layouts.
		/// </summary>
		public class CallParameter : StateParameter
		{
			public string	queueName;
			public string	callingParty;
			public string	callingPartyName;
			public string	calledParty;
			public string	calledPartyName;
			public string	redirectParty;
			public string	redirectPartyName;
			public string	connectedParty;
			public string 	connectedPartyName;
			public TeleService	teleService;
			public Origination	origination;
			public int		cause;
			public ulong	uid;

			public CallParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, 
				                  string uidStr, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
								  string redirectPartyName, string connectedParty, string connectedPartyName, 
								  string teleserviceStr, string originationStr, string causeStr ) 
								: base( now, messageTime, eventTime, serialPortStr )
			{
				// A missing or non-numeric uid leaves uid at 0, the same value as the literal "0"
				// that processMessages passes for 12-field lines.
				ulong.TryParse( uidStr, out this.uid );
				int tmpService;
				// teleService must be an integer matching a defined TeleService value. Non-numbers
				// and undefined numbers both become TeleService.invalid.
				if ( int.TryParse( teleserviceStr, out tmpService ) )
				{
					if ( Enum.IsDefined( typeof(TeleService), tmpService ) )
						this.teleService = (TeleService)Enum.ToObject( typeof(TeleService), tmpService );
					else
						this.teleService = TeleService.invalid;
				}
				else
					this.teleService = TeleService.invalid;
				// A cause that does not parse becomes 0, which cannot be told apart from a real
				// cause of 0.
				int.TryParse( causeStr, out this.cause );
				// Origination is matched by member name, case-sensitively, so only "TE", "NT" or
				// "invalid" are accepted. A numeric string such as "0", or a lower-case "te",
				// falls back to invalid.
				if ( Enum.IsDefined( typeof(Origination), originationStr ) )
					this.origination = (Origination)Enum.Parse( typeof(Origination), originationStr );
				else
					this.origination = Origination.invalid;
				this.queueName = queueName;
				this.callingParty = callingParty;
				this.callingPartyName = callingPartyName;
				this.calledParty = calledParty;
				this.calledPartyName = calledPartyName;
				this.redirectParty = redirectParty;
				this.redirectPartyName = redirectPartyName;
				this.connectedParty = connectedParty;
				this.connectedPartyName = connectedPartyName;
			}
		};

		/// <summary>
		/// Each member is produced by one single-character event code in CallStateChangeParameter.
		/// The same set of codes selects the call-state branch in processMessages.
		/// </summary>
		public enum CallState
		{
			Initiated = 0,
			Alerting,
			ConnectedRecordAutomatically,
			ConnectedTaggedForDeletion,
			ConnectedRecordManually,
			ConnectedPaused,
			ConnectedDeleted,
			ConnectedMuted,
			ConnectedLocked,
			ConnectedFilteredOut,
			ConnectedFax,
			DisconnectedWaitingForCallMatch,
			Released,
			RetrievedRecordAutomatically,
			RetrievedTaggedForDeletion,
			RetrievedLocked,
			RetrievedFilteredOut,
			Parked,
		};

		/// <summary>
		/// The event code arrives as m[0] and is mapped to callState after the base constructor has
		/// decoded the remaining fields.
		/// </summary>
		public class CallStateChangeParameter : CallParameter
		{
			public CallStateChangeParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, 
				                             string eventStr, string uidStr, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
											 string redirectPartyName, string connectedParty, string connectedPartyName, 
											 string teleserviceStr, string originationStr, string causeStr )
											 : base( now, messageTime, eventTime, serialPortStr, queueName, uidStr, callingParty, callingPartyName, calledParty, 
											         calledPartyName, redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
													 teleserviceStr, originationStr, causeStr )
			{
				switch ( eventStr )
				{
					case "I":
						this.callState = CallState.Initiated;
						break;
					case "A":
						this.callState = CallState.Alerting;
						break;
					case "C":
						this.callState = CallState.ConnectedRecordAutomatically;
						break;
					case "K":
						this.callState = CallState.ConnectedTaggedForDeletion;
						break;
					case "S":
						this.callState = CallState.ConnectedRecordManually;
						break;
					case "P":
						this.callState = CallState.ConnectedPaused;
						break;
					case "D":
						this.callState = CallState.ConnectedDeleted;
						break;
					case "M":
						this.callState = CallState.ConnectedMuted;
						break;
					case "L":
						this.callState = CallState.ConnectedLocked;
						break;
					case "X":
						this.callState = CallState.ConnectedFilteredOut;
						break;
					case "f":
						this.callState = CallState.ConnectedFax;
						break;
					case "d":
						this.callState = CallState.DisconnectedWaitingForCallMatch;
						break;
					case "R":
						this.callState = CallState.Released;
						break;
					case "r":
						this.callState = CallState.RetrievedRecordAutomatically;
						break;
					case "s":
						this.callState = CallState.RetrievedTaggedForDeletion;
						break;
					case "t":
						this.callState = CallState.RetrievedLocked;
						break;
					case "u":
						this.callState = CallState.RetrievedFilteredOut;
						break;
					case "p":
						this.callState = CallState.Parked;
						break;
					// Unlisted codes map to Released. processMessages routes only the listed codes
					// here, so it never reaches this branch.
					default:
						this.callState = CallState.Released;
						break;
				}
			}

			public CallState callState;
		};

		/* event type for extended call information */
		public enum EventTimeType
		{
			/// <summary>
			/// With None, addExtendedCallInfo sends nothing. The other members map to the
			/// single-letter codes E, R, C, T and X.
			/// </summary>
			None,
			Setup,
			Ring,
			Connect,
			Transfer,
			Disconnect
		};

		/// <summary>
		/// Reply to extended call info: an "E" line sets success to true and an "F" line sets it to
		/// false. The ten ext fields follow uid.
		/// </summary>
		public class ExtendedCallInformationParameter : CallParameter
		{
			public ExtendedCallInformationParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, 
				                             string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
											 string redirectPartyName, string connectedParty, string connectedPartyName, 
											 string teleserviceStr, string originationStr, string causeStr, string uidStr, string ext0, string ext1, 
											 string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, string ext8, string ext9,
											 bool success  )
											 : base( now, messageTime, eventTime, serialPortStr, queueName, uidStr, callingParty, callingPartyName, calledParty, 
											         calledPartyName, redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
													 teleserviceStr, originationStr, causeStr )
			{
				// Always holds exactly ten entries, in wire order ext0 to ext9.
				this.ext = new string[] { ext0, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9 };
				this.success = success;
			}

			public string[] ext;
			public bool success;
		};

		/// <summary>
		/// Parsed by name in CallParameter, with invalid as the fallback. addExtendedCallInfo sends
		/// the member name as text.
		/// </summary>
		public enum Origination
		{
			TE,
			NT,
			invalid
		};

		/// <summary>
		/// Reply to a note: "N" sets success to true and "n" sets it to false. Only the 18-field
		/// layout with party names is accepted.
		/// </summary>
		public class CommentParameter : CallParameter
		{
			public CommentParameter( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName, 
				                             string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
											 string redirectPartyName, string connectedParty, string connectedPartyName, 
											 string teleserviceStr, string originationStr, string causeStr, string uidStr, string comment, 
											 bool success )
											 : base( now, messageTime, eventTime, serialPortStr, queueName, uidStr, callingParty, callingPartyName, calledParty, 
											         calledPartyName, redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
													 teleserviceStr, originationStr, causeStr )
			{
				this.comment = comment;
				this.success = success;
			}

			public string comment;
			public bool success;
			public int callref;
		}

		/// <summary>
		/// Reports either a line this client could not parse (Client, local receive time, whole
		/// line) or an error the server sent back (Server, receive time, text after the second
		/// semicolon).
		/// </summary>
		public class ErrorIndicationParameter
		{
			public ErrorIndicationParameter( MessageOrigination location, DateTime messageTime, string message )
			{
				this.location = location;
				this.messageTime = messageTime;
				this.message = message;
			}

			public MessageOrigination location;
			public DateTime messageTime;
			public string message;
		}

		/// <summary>
		/// Filled by logMessage for every line sent or received; timestamp is the local time when
		/// the line was handled.
		/// </summary>
		public class LogParameter
		{
			public MessageOrigination origination;
			public DateTime timestamp;
			public string message;
		};

		/// <summary>
		/// The notification is stored by the base class and read back through
		/// queueLineStateNotification. Every callback site checks it for null first, so a null
		/// notification turns all reporting into no-ops.
		/// </summary>
		public QueueLineState( string host, int tcpPort, IQueueLineStateNotification queueLineStateNotification ) 
			                                                            : base(host, tcpPort, queueLineStateNotification)
		{
		}

		/// <summary>
		/// Short replies without party names mean V1. Long ones mean V2 or V3, depending on the
		/// server Version string.
		/// </summary>
		LineStateProtocolVersion guessProtocolVersion( bool longMessages )
		{
			if (!longMessages)
				return LineStateProtocolVersion.V1;

			// Only the part before the first '-' is compared, e.g. "4.10.2-beta" compares 4.10.2.
			// A leading part that System.Version cannot parse makes its constructor throw.
			string versionStr = Version;
			string[] tmpVersions = versionStr.Split(new char[] {'-'}, StringSplitOptions.RemoveEmptyEntries);
			Version version = new Version(tmpVersions[0]);
			Version compareVersion = new Version("4.10.1");

			// System.Version treats missing components as smaller, so "4.10" is below 4.10.1 and
			// gives V2, while "4.10.1" and "4.11" give V3.
			return ( version.CompareTo(compareVersion) >= 0 ? LineStateProtocolVersion.V3 : LineStateProtocolVersion.V2 );
		}

		/// <summary>
		/// Hands finalization to the base class's Dispose with disposing set to false.
		/// </summary>
		~QueueLineState()
		{
			Dispose( false );
		}

		/// <summary>
		/// Supplies the queue name the base class asks for.
		/// </summary>
		override protected string getQueueName()
		{
			return "LineState";
		}

		/// <summary>
		/// Sends "K;&lt;UTC send time&gt;;&lt;serial&gt;&lt;port&gt;;&lt;uid&gt;"; the local now
		/// only stamps the log entry. The four methods below differ only in the leading code. Each
		/// code is the same letter processMessages maps to a connected state: K tagged for
		/// deletion, D deleted, S manual recording, P paused, M muted.
		/// </summary>
		public void keepRecording( string serial, string portName, ulong uid )
		{
			DateTime now = DateTime.Now;
			sendMsg( logMessage( now, MessageOrigination.Client, "K;" + generateMessageTime() + ";" + serial + portName + ";" + uid.ToString() ) );
		}

		public void dropRecording( string serial, string portName, ulong uid )
		{
			DateTime now = DateTime.Now;
			sendMsg( logMessage( now, MessageOrigination.Client, "D;" + generateMessageTime() + ";" + serial + portName + ";" + uid.ToString() ) );
		}

		public void startRecording( string serial, string portName, ulong uid )
		{
			DateTime now = DateTime.Now;
			sendMsg( logMessage( now, MessageOrigination.Client, "S;" + generateMessageTime() + ";" + serial + portName + ";" + uid.ToString() ) );
		}

		public void stopRecording( string serial, string portName, ulong uid )
		{
			DateTime now = DateTime.Now;
			sendMsg( logMessage( now, MessageOrigination.Client, "P;" + generateMessageTime() + ";" + serial + portName + ";" + uid.ToString() ) );
		}

		public void muteRecording( string serial, string portName, ulong uid )
		{
			DateTime now = DateTime.Now;
			sendMsg( logMessage( now, MessageOrigination.Client, "M;" + generateMessageTime() + ";" + serial + portName + ";" + uid.ToString() ) );
		}

        /// <summary>
        /// True when s holds no character other than ' ', which includes the empty string. Tabs and
        /// other whitespace count as content.
        /// </summary>
        private static bool isOnlySpace(string s)
        {
            foreach (char c in s)
            {
                if (c != ' ')
                {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Builds one extended-info line and sends it only when eventTimeType is not None. Null
		/// arguments become empty fields, as do negative channel or callRef values, and eventTime
		/// is sent in UTC. The field layout depends on protocolVersion, which stays V1 until a
		/// reply has set it.
		/// </summary>
		public void addExtendedCallInfo( string serial, string portName, Nullable<ulong> uid, EventTimeType eventTimeType, Nullable<DateTime> eventTime,
										  Nullable<int> channel, Nullable<int> callRef, string callingPartyNumber,
			                              string callingPartyName, string calledPartyNumber, string calledPartyName, string redirectPartyNumber, string redirectPartyName,
										  string connectPartyNumber, string connectPartyName, Nullable<TeleService> teleService, Nullable<Origination> origination, 
										  string[] ext )
		{
			// extStr holds one ';'-prefixed field per ext entry, at most ten; fewer entries give
			// fewer fields, and a null entry gives an empty field. Other values are cut to their
			// first 64 characters, then ';' becomes ' ' so a value cannot split into extra fields.
			// Example: { "a;b", null } yields ";a b;".
			string extStr = String.Empty;
			int i;
			for ( i = 0; i < 10 && i < ext.Length; ++i )
			{
				extStr += ';';
				if ( ext[i] != null )
				{
                    // if string contains only spaces, space is removed by filtergroup
                    if (isOnlySpace(ext[i]))
                    {
                        // The extra space keeps a blank value non-empty after that removal. An
                        // empty string also lands here, so "" is sent as " " and "  " as "   ".
                        extStr += " ";
                        extStr += ext[i];
                    }
                    else if (ext[i].Length > 64) /* each ext field is limited to 64 chars */
						extStr += ext[i].Remove(64).Replace(';', ' ');
					else
						extStr += ext[i].Replace(';', ' ');
				}
			}

			// A nullable comparison is false for null, so only values of zero or more are written.
			// A value of -1 gives an empty field, just like null.
			string channelStr = String.Empty;
			if ( channel != null && channel >= 0 )
				channelStr = channel.ToString();
			string callRefStr = String.Empty;
			if ( callRef != null && callRef >= 0 )
				callRefStr = callRef.ToString();
			// This code is written as the first field. None maps to "" but is never sent, because
			// of the check below.
			string eventTimeTypeStr;
			switch ( eventTimeType )
			{
				case EventTimeType.Setup:      eventTimeTypeStr = "E"; break;
				case EventTimeType.Ring:       eventTimeTypeStr = "R"; break;
				case EventTimeType.Connect:    eventTimeTypeStr = "C"; break;
				case EventTimeType.Transfer:   eventTimeTypeStr = "T"; break;
				case EventTimeType.Disconnect: eventTimeTypeStr = "X"; break;
				default:                       eventTimeTypeStr = "" ; break;
			}
			
			if ( eventTimeType != EventTimeType.None )
			{
				// protocolVersion holds whatever the most recently parsed reply set, so the layout
				// follows the shape of the server's latest reply.
				switch( protocolVersion )
				{
					case LineStateProtocolVersion.V1:
					{
						// V1 sends numbers only and drops every party name, even when one is
						// supplied. Origination is followed by its own ';' and then by extStr's
						// leading ';', so an empty field sits between origination and ext0, e.g.
						// "...;TE;;x" for ext { "x" }.
						string str = String.Empty;
						str =   eventTimeTypeStr + ";"
							  + generateMessageTime() + ";"
							  + ((serial != null && portName != null)? (serial + portName) : "") + ";"
							  + (uid != null? uid.ToString() : "") + ";"
							  + (eventTime != null? encodeTimestamp( eventTime.Value.ToUniversalTime() ) : "") + ";"
							  + channelStr + ";"
							  + callRefStr + ";"
							  + (callingPartyNumber != null? callingPartyNumber :  "") + ";"
							  + (calledPartyNumber != null? calledPartyNumber :  "") + ";"
							  + (redirectPartyNumber != null? redirectPartyNumber :  "") + ";"
							  + (connectPartyNumber != null? connectPartyNumber :  "") + ";"
							  + (teleService != null? ((int)teleService).ToString() :  "") + ";"
							  + (origination != null? origination.ToString() :  "") + ";" + extStr;
							// Logged and sent with Client origination; logMessage returns the line
							// unchanged for sendMsg.
							DateTime now1 = DateTime.Now;
							sendMsg( logMessage( now1, MessageOrigination.Client, str ) );
						break;
					}
					// V2 and V3 share one layout that puts each party name right after its number,
					// giving eight party fields instead of four.
					case LineStateProtocolVersion.V2:
					case LineStateProtocolVersion.V3:
					{
						string str = eventTimeTypeStr + ";"
							       + generateMessageTime() + ";"
							       + ((serial != null && portName != null)? (serial + portName) : "") + ";"
							       + (uid != null? uid.ToString() : "") + ";"
							       + (eventTime != null? encodeTimestamp( eventTime.Value.ToUniversalTime() ) : "") + ";"
							       + channelStr + ";"
							       + callRefStr + ";"
							       + (callingPartyNumber != null? callingPartyNumber :  "") + ";"
							       + (callingPartyName != null? callingPartyName :  "") + ";"
							       + (calledPartyNumber != null? calledPartyNumber :  "") + ";"
							       + (calledPartyName != null? calledPartyName :  "") + ";"
							       + (redirectPartyNumber != null? redirectPartyNumber :  "") + ";"
							       + (redirectPartyName != null? redirectPartyName :  "") + ";"
							       + (connectPartyNumber != null? connectPartyNumber :  "") + ";"
							       + (connectPartyName != null? connectPartyName :  "") + ";"
							       + (teleService != null? ((int)teleService).ToString() :  "") + ";"
							       + (origination != null? origination.ToString() :  "") + ";" + extStr;
							DateTime now2 = DateTime.Now;
							sendMsg(logMessage(now2, MessageOrigination.Client, str));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Attaches a note to a recording, for V3 servers only. Under V1 or V2 the call returns
		/// without sending or logging anything.
		/// </summary>
		public void addNote( string serial, string portName, ulong uid, string note )
		{
			switch( protocolVersion )
			{
				case LineStateProtocolVersion.V1:
				case LineStateProtocolVersion.V2:
					break;
				case LineStateProtocolVersion.V3:
				{
					DateTime now = DateTime.Now;
					// Message "N;<UTC time>;<serial><port>;<uid>;<note>". Semicolons and line
					// breaks in the note become spaces, so the note stays the last field of a
					// single line.
					string msg = "N;" + generateMessageTime() + ";" + ((serial != null && portName != null)? (serial + portName) : "") 
							   + ";" + uid + ";" + note.Replace( ';', ' ' ).Replace( '\n', ' ' ).Replace( '\r', ' ' );
					sendMsg( logMessage(now, MessageOrigination.Client, msg ) );
					break;
				}
			}
		}

		/// <summary>
		/// Runs until threadStopEvent is set, polling it with a zero timeout before each read. Each
		/// line is trimmed, logged as Server, split on every ';' and dispatched on its first field.
		/// A malformed line becomes a Client error indication, and the loop moves on to the next
		/// line. The call-state, extended-info and comment branches also update protocolVersion
		/// before their callback runs.
		/// </summary>
		override protected void processMessages()
		{
			while ( !threadStopEvent.WaitOne(0, false) )
			{
				string message = readMessage().Trim();

				DateTime now = DateTime.Now;
				logMessage( now, MessageOrigination.Server, message );

				string[] m = message.Split( new char[] { ';' } );
				switch( m[0] )
				{
					// L1 lines ("1" or "0", message time, event time, serial+port, ...) must have
					// at least 12 fields, though only the first four are read.
					case "1": case "0":
					{
						if ( m.Length < 12 )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime messageTime;
						if ( !decodeTimeStamp( m[1], out messageTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime eventTime;
						if ( !decodeTimeStamp( m[2], out eventTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						processL1StateChange( now, messageTime, eventTime, m[3], m[0] );
						break;
					}
					// Call-state codes, the same set that CallStateChangeParameter maps.
					case "I": case "A": case "C": case "K": case "S": case "P": case "D": case "M": case "L": case "X":
					case "f": case "d": case "R": case "p": case "r": case "s": case "t": case "u":
					{
						if ( m.Length < 12 )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime messageTime;
						if ( !decodeTimeStamp( m[1], out messageTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime eventTime;
						if ( !decodeTimeStamp( m[2], out eventTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						// The field count picks the layout, and only 12, 13 and 17 are accepted.
						// Any other count of 12 or more is reported as a parse error.
						switch ( m.Length )
						{
							default:
								processClientParseError( now, message );
								break;
							// 12 fields: V1 without uid or names, so uid is "0" and the names are
							// empty. m[3] is serial+port, m[4] the queue, m[5..8] the calling,
							// called, redirect and connected numbers, m[9] teleservice, m[10]
							// origination and m[11] cause.
							case 12:
								protocolVersion = guessProtocolVersion(false);
								processCallStateChange( now, messageTime, eventTime, m[3], m[4], m[0], "0", m[5], "", 
														m[6], "", m[7], "", m[8], "", m[9], m[10], m[11] );
								break;
							// 13 fields: the same as 12, plus uid in m[12].
							case 13:
								protocolVersion = guessProtocolVersion(false);
								processCallStateChange( now, messageTime, eventTime, m[3], m[4], m[0], m[12], m[5], "", 
														m[6], "", m[7], "", m[8], "", m[9], m[10], m[11] );
								break;
							// 17 fields: each party number is followed by its name in m[5..12],
							// then teleservice in m[13], origination in m[14], cause in m[15] and
							// uid in m[16].
							case 17:
								protocolVersion = guessProtocolVersion(true);
								processCallStateChange( now, messageTime, eventTime, m[3], m[4], m[0], m[16], m[5], m[6], 
									                    m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15] );
								break;
						}
						break;
					}
					// Extended-info replies: "E" reports success and "F" failure.
					case "E": case "F":
					{
						if ( m.Length < 23 )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime messageTime;
						if ( !decodeTimeStamp( m[1], out messageTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime eventTime;
						if ( !decodeTimeStamp( m[2], out eventTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						switch ( m.Length )
						{
							default:
								processClientParseError( now, message );
								break;
							// 23 fields, no names: numbers in m[5..8], teleservice in m[9],
							// origination in m[10], cause in m[11], uid in m[12], and the ten ext
							// values in m[13..22].
							case 23:
								protocolVersion = guessProtocolVersion(false);
								processExtendedCallInformationReply( now, messageTime, eventTime, m[3], m[4], 
									                                 m[5], "", m[6], "", m[7], "", m[8], "", m[9], m[10], m[11],
                                                                     m[12], m[13], m[14], m[15], m[16], m[17], m[18], m[19],
                                                                     m[20], m[21], m[22], m[0] == "E" );
								break;
							// 27 fields: numbers and names interleaved in m[5..12], then
							// teleservice, origination, cause and uid in m[13..16], and ext in
							// m[17..26].
							case 27:
								protocolVersion = guessProtocolVersion(true);
								processExtendedCallInformationReply( now, messageTime, eventTime, m[3], m[4], 
									                                 m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14],
                                                                     m[15], m[16], m[17], m[18], m[19], m[20], m[21], m[22],
                                                                     m[23], m[24], m[25], m[26], m[0] == "E");
								break;
						}
						break;
					}

					// Note replies must have exactly 18 fields, laid out like a 17-field call
					// state plus the comment in m[17]. They always count as long messages.
					case "N": case "n":
					{
						if ( m.Length != 18 )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime messageTime;
						if ( !decodeTimeStamp( m[1], out messageTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime eventTime;
						if ( !decodeTimeStamp( m[2], out eventTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						protocolVersion = guessProtocolVersion(true);
						processCommentReply( now, messageTime, eventTime, m[3], m[4], m[5], m[6], m[7], m[8],
					                         m[9], m[10], m[11], m[12], m[13], m[14], m[15], m[16], m[17], m[0] == "N" );
						break;
					}

					case "?": // error
					{
						if ( m.Length < 3 )
						{
							processClientParseError( now, message );
							continue;
						}
						DateTime sendTime;
						if ( !decodeTimeStamp( m[1], out sendTime ) )
						{
							processClientParseError( now, message );
							continue;
						}
						// Splitting into at most three parts keeps the server text whole, so
						// "?;<time>;bad;field" passes "bad;field" on.
						processServerParseError( now, sendTime, message.Split( new char[] { ';' }, 3 )[2] );
						break;
					}
					// An unknown first field, including the empty field of a blank line, is
					// reported together with the whole line.
					default:
					{
						processClientParseError( now, message );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Splitting on '.', '-' and ':' gives day, month, year, hour, minute, second and
		/// microseconds. The microseconds times 10 become ticks, so 123456 adds 1234560 ticks
		/// (123.456 ms). Missing parts, non-numbers and out-of-range values are all caught and
		/// yield false with DateTime.MinValue. Parts beyond the seventh are ignored, and the result
		/// has unspecified kind.
		/// </summary>
		private bool decodeTimeStamp( string messagePart, out DateTime timestamp )
		{
			bool result = false;
			try
			{
				string[] timestampParts = messagePart.Split( new char[] { '.', '-', ':' } );
				timestamp = new DateTime( 
					        new DateTime( int.Parse( timestampParts[2] ), int.Parse( timestampParts[1] ), int.Parse( timestampParts[0] ), 
					                      int.Parse(timestampParts[3]), int.Parse( timestampParts[4] ), int.Parse( timestampParts[5] ) ).Ticks +
					                      int.Parse(timestampParts[6])*10);
				result = true;
			}
			catch
			{
				timestamp = DateTime.MinValue;
			}
			return ( result );
		}

		/// <summary>
		/// Inverse of decodeTimeStamp at millisecond precision: milliseconds are written as three
		/// digits plus "000", so the last part reads as microseconds (7 ms becomes "007000"). No
		/// zone conversion happens here; every caller passes a UTC value.
		/// </summary>
		private string encodeTimestamp( DateTime timestamp )
		{
			string result = "";
			result =   timestamp.Day.ToString("D2") + "." + timestamp.Month.ToString("D2") + "." + timestamp.Year.ToString("D4") + "-";
			
			result += timestamp.Hour.ToString("D2") + ":" + timestamp.Minute.ToString("D2") + ":" 
			        + timestamp.Second.ToString("D2") + "." + timestamp.Millisecond.ToString("D3") + "000";
			
			return ( result );
		}

		/// <summary>
		/// Stamp for the second field of every outgoing line: the current time converted to UTC.
		/// </summary>
		private string generateMessageTime()
		{
			DateTime now = DateTime.Now;
			return ( encodeTimestamp( now.ToUniversalTime() ) );
		}

		/// <summary>
		/// Each process method below builds its parameter only when a notification is attached,
		/// then calls the matching callback from within processMessages.
		/// </summary>
		private void processCallStateChange( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName,
											 string eventStr, string uidStr, string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
											 string redirectPartyName, string connectedParty, string connectedPartyName, 
											 string teleserviceStr, string originationStr, string causeStr )
		{
			if ( queueLineStateNotification != null )
			{
				CallStateChangeParameter parameter = new CallStateChangeParameter( now, messageTime, eventTime, serialPortStr, queueName, eventStr, 
					                                                               uidStr, callingParty, callingPartyName, calledParty, calledPartyName, 
																				   redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
																				   teleserviceStr, originationStr, causeStr );
				queueLineStateNotification.callStateChange( parameter );
			}
		}

		private void processExtendedCallInformationReply( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName,
			                             string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
										 string redirectPartyName, string connectedParty, string connectedPartyName, string teleserviceStr, string originationStr, 
										 string causeStr, string uidStr, string ext0, string ext1, string ext2, string ext3, string ext4, string ext5, 
										 string ext6, string ext7, string ext8, string ext9, bool success )
		{
			if ( queueLineStateNotification != null )
			{
				ExtendedCallInformationParameter parameter = new ExtendedCallInformationParameter( now, messageTime, eventTime, serialPortStr, queueName, 
					                                                               callingParty, callingPartyName, calledParty, calledPartyName, 
																				   redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
																				   teleserviceStr, originationStr, causeStr, uidStr, ext0, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9, success );
				queueLineStateNotification.extendedCallInformationReply( parameter );
			}
		}

		private void processCommentReply( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string queueName,
			                             string callingParty, string callingPartyName, string calledParty, string calledPartyName, string redirectParty, 
										 string redirectPartyName, string connectedParty, string connectedPartyName, string teleserviceStr, string originationStr, 
										 string causeStr, string uidStr, string comment, bool success )
		{
			if ( queueLineStateNotification != null)
			{
				CommentParameter parameter = new CommentParameter( now, messageTime, eventTime, serialPortStr, queueName, 
					                                               callingParty, callingPartyName, calledParty, calledPartyName, 
																   redirectParty, redirectPartyName, connectedParty, connectedPartyName, 
																   teleserviceStr, originationStr, causeStr, uidStr, comment, success );
				queueLineStateNotification.commentReply( parameter );
			}
		}

		private void processL1StateChange( DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string eventStr )
		{
			if ( queueLineStateNotification != null)
			{
				L1StateChangeParameter parameter = new L1StateChangeParameter( now, messageTime, eventTime, serialPortStr, eventStr );
				queueLineStateNotification.l1StateChange( parameter );
			}
		}

		/// <summary>
		/// Passing sendTime as both arguments skips the clamp and gives sendTime + (now −
		/// sendTime), which is exactly now. The reported time is therefore the local receive time.
		/// </summary>
		private void processServerParseError( DateTime now, DateTime sendTime, string message )
		{
			if ( queueLineStateNotification != null )
			{
				ErrorIndicationParameter parameter = new ErrorIndicationParameter( MessageOrigination.Server, 
					                                                               ParameterBase.adjustTimestamp( now, sendTime, sendTime ), message );
				queueLineStateNotification.errorIndication( parameter );
			}
		}

		/// <summary>
		/// Used for every locally detected problem: a wrong field count, a bad timestamp or an
		/// unknown code. message is the whole trimmed line.
		/// </summary>
		private void processClientParseError( DateTime now, string message )
		{
			if ( queueLineStateNotification != null )
			{
				ErrorIndicationParameter parameter = new ErrorIndicationParameter( MessageOrigination.Client, now, message );
				queueLineStateNotification.errorIndication( parameter );
			}
		}

		/// <summary>
		/// V1 carries no party names, V2 adds them, and V3 also allows addNote. The field holds its
		/// default, V1, until the first reply is parsed.
		/// </summary>
		private enum LineStateProtocolVersion { V1, V2, V3 };
		private LineStateProtocolVersion protocolVersion;

		/// <summary>
		/// Casts the notification stored by the base class back to the line-state interface on
		/// every access.
		/// </summary>
		private IQueueLineStateNotification queueLineStateNotification => (IQueueLineStateNotification)queueNotification;

		/// <summary>
		/// Reports a line to the log callback and returns it unchanged, so the send paths can wrap
		/// their outgoing text in this call. processMessages ignores the return value. It is called
		/// both from processMessages and from the send methods' callers.
		/// </summary>
		private string logMessage( DateTime now, MessageOrigination origination, string message )
		{
			if ( queueLineStateNotification != null )
			{
				LogParameter parameter = new LogParameter();
				parameter.origination = origination;
				parameter.timestamp   = now;
				parameter.message     = message;
				queueLineStateNotification.log( parameter );
			}
			return ( message );
		}
	}
}
