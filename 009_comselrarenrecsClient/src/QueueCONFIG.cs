/*
 * Talks to a remote "CONFIG" queue through the base Queue connection: every public method builds a
 * command string (a short prefix such as "?k" or "!d", or a text command such as "alloc resource")
 * and passes it to runCommand. runCommand reconnects if needed, sends the command, reads one reply
 * under a lock, and throws IllegalQuery when the reply starts with "illegal". Replies are returned
 * as they are, split on commas or semicolons, or parsed to numbers. Text values and multi-field
 * arguments go through Escape/Unescape with backslash escape maps. License replies are parsed into
 * LicenseFileInformation.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren.recsClient
{
	public class QueueCONFIG : Queue
	{
		/// <summary>
		/// Remote path separator: DirectoryNames, MakeDirectory and FileNames replace the local
		/// Path.DirectorySeparatorChar with it before sending.
		/// </summary>
		public static char NetDirectorySeparatorChar = '\\';
		/// <summary>
		/// Separates the fields of multi-field commands such as "?y" and "alloc resource". Its
		/// first character is copied into the two delimiter escape maps when each instance is
		/// created, so changing it later does not update existing instances, and an empty value
		/// makes construction throw.
		/// </summary>
		public static String Delimiter = "/";

		/// <summary>
		/// Held by runCommand around connect, send and read, so replies from concurrent callers on
		/// one instance cannot be swapped.
		/// </summary>
		private object flagLock = new object();
		/// <summary>
		/// Used by GetText to turn "\n" and "\r" sequences in a reply back into CR and LF.
		/// </summary>
		private readonly Dictionary<char, char> crLfUnescapeMap = new Dictionary<char, char>()
		{
			{ 'n', '\n' },
			{ 'r', '\r' }
		};
		/// <summary>
		/// Used by SetText, so a CR or LF in the value cannot end the command line early.
		/// </summary>
		private readonly Dictionary<char, char> crLfEscapeMap = new Dictionary<char, char>()
		{
			{ '\n', 'n' },
			{ '\r', 'r' }
		};
		/// <summary>
		/// For fields joined by Delimiter: a tag such as "a/b" is sent as "a\sb", so it cannot be
		/// taken for a field break.
		/// </summary>
		private readonly Dictionary<char, char> crLfDelimiterEscapeMap = new Dictionary<char, char>()
		{
			{ '\n', 'n' },
			{ '\r', 'r' },
			{ Delimiter[0], 's' }
		};
		private readonly Dictionary<char, char> crLfDelimiterUnescapeMap = new Dictionary<char, char>()
		{
			{ 'n', '\n' },
			{ 'r', '\r' },
			{ 's', Delimiter[0] }
		};
		/// <summary>
		/// Decodes hardware ids, whose ';' and ':' arrive as "\s" and "\c" so the
		/// semicolon-separated list can be split safely.
		/// </summary>
		private static readonly Dictionary<char, char> crLfSCUnescapeMap = new Dictionary<char, char>()
		{
			{ 'n', '\n' },
			{ 'r', '\r' },
			{ 's', ';' },
			{ 'c', ':' }
		};

		/// <summary>
		/// Connects and selects the queue right away; runCommand repeats both steps whenever the
		/// base class reports it is not connected.
		/// </summary>
		public QueueCONFIG(String host, int tcpPort)
			: base(host, tcpPort)
		{
			connect();		 // init tcpSocket
			selectQueue(getQueueName());
		}
		~QueueCONFIG()
		{
			Dispose(false);
		}

		/// <summary>
		/// Queue name that the constructor and runCommand pass to selectQueue.
		/// </summary>
		protected override String getQueueName()
		{
			return "CONFIG";
		}

		 /// <summary>
		 /// CONFIG.runCommand
		 /// </summary>
		 /// <param name="str"></param>
		 /// <returns></returns>
		 /// <exception cref="IllegalQuery" />
		private String runCommand(String str)
		{
			String retStr;
			// The check, reconnect, send and read form one unit, so another thread cannot send
			// between this command and its reply.
			lock (flagLock) {
				if (!this.connected) {
					this.connect();		 // init tcpSocket
					this.selectQueue(this.getQueueName());
				}
				this.sendMsg(str);
				retStr = readMessage();
				int illegal = "illegal".Length;
				// Any reply beginning with "illegal" raises IllegalQuery carrying the command
				// text, not the reply text.
				if (retStr.Length >= illegal && retStr.Substring(0, illegal).CompareTo("illegal") == 0) {
					throw new IllegalQuery(str);
				}
			}
			return retStr;
		}

		// Delete a subkey and all its subkeys and values
		public void DeleteSubKey(String key)
		{
			runCommand("!k" + key);
		}
		// Enumerate the subkeys of the given key
		public IEnumerable<String> SubKeyNames(String key)
		{
			String retStr = runCommand("?k" + key);

			// new exception
			if (retStr == null) {
				throw new IllegalQuery();
			}
			int illegal = "illegal".Length;
			if (retStr.Length >= illegal && retStr.Substring(0, illegal).CompareTo("illegal") == 0) {
				throw new IllegalQuery(retStr);
			}
			// An empty reply gives an array holding one empty string, not an empty array.
			return retStr.Split(',');
		}
		// Enumerate the value names of the given key
		public IEnumerable<String> ValueNames(String key)
		{
			String retStr = runCommand("?e" + key);
			// new exception
			if (retStr == null) {
				throw new IllegalQuery();
			}

			int illegal = "illegal".Length;
			if (retStr.Length >= illegal && retStr.Substring(0, illegal).CompareTo("illegal") == 0) {
				throw new IllegalQuery(retStr);
			}
			return retStr.Split(',');
		}
		public int GetInt(String name)
		{
			String str = runCommand("?d" + name);
			// Reads the reply as unsigned first, so "4294967295" becomes -1 through the cast in
			// the default unchecked context. A negative reply such as "-5" overflows uint.Parse
			// and is read by int.Parse instead.
			try {
					return (int)uint.Parse(str);
			} catch (System.OverflowException) {
				return int.Parse(str);
			}
		}
		public void SetInt(String name, int val)
		{
			// Name and value are sent unescaped, e.g. name "x", val 5 gives "!dx=5".
			String retStr = runCommand("!d" + name + "=" + val);
			retStr.CompareTo("OK");
		}
		public String GetString(String name)
		{
			String retStr = runCommand("?s" + name);
			return retStr;
		}
		public void SetString(String name, String val)
		{
			String retStr = runCommand("!s" + name + "=" + val);
			retStr.CompareTo("OK");
		}
		public String GetText(String name)
		{
			String retStr = runCommand("?t" + name);
			return Unescape(retStr, crLfUnescapeMap);
		}
		public void SetText(String name, String val)
		{
			// Escapes the whole command, name included: backslashes are doubled, and a value "a",
			// LF, "b" is sent as "a\nb".
			String retStr = runCommand(Escape("!t" + name + "=" + val, crLfEscapeMap));
			retStr.CompareTo("OK");
		}
		public void DeleteValue(String name)
		{
			// Sends the same "!k" command as DeleteSubKey.
			runCommand("!k" + name);
		}
		public void RestartDevice(String name)
		{
			runCommand("!r" + name);
		}
		public void GlobalRestart()
		{
			runCommand("!g");
		}
		public int GetDeviceArgs(String name)
		{
			String retStr = runCommand("?a" + name);
			// Throws FormatException if the reply is not an integer.
			return int.Parse(retStr);
		}
		public void SetDeviceArgs(String name, int args)
		{
			runCommand("!a" + name + "=" + args);
		}
		public void RemoveDevice(String name)
		{
			runCommand("!x" + name);
		}
		public String[] VolumeNames()
		{
			String retStr = runCommand("?v");
			// Empty entries are kept, so an empty reply yields one empty string.
			return retStr.Split(';');
		}

		public String[] DirectoryNames(String path)
		{
			// '/' -> \ on non-windows systems
			String retStr = runCommand("?p" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar));
			return retStr.Split(';');
		}
		public void MakeDirectory(String path)
		{
			// '/' -> \ on non-windows systems
			runCommand("!p" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar));
		}
		public String[] FileNames(String path)
		{
			// '/' -> \ on non-windows systems
			String retStr = runCommand("?f" + path.Replace(Path.DirectorySeparatorChar, NetDirectorySeparatorChar));
			return retStr.Split(';');
		}
		public String[] GetInterfaces()
		{
			String retStr = runCommand("?i");
			// Empty entries are dropped, so an empty reply yields an empty array.
			return retStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}
		public String GetMacAddress(String interfaceName)
		{
			String retStr = runCommand("?m" + interfaceName);
			return retStr;
		}
		public String GetSystemId()
		{
			return runCommand("?j");
		}
		public String LicenseDecode(String hash)
		{
			return runCommand("?l" + hash.Trim());
		}
		public void NewDevice(String serial, String dataSource, String hash = null)
		{
			// Example: serial "S1", dataSource " src ", hash "h" sends "!nS1=src|h". A null or
			// empty hash leaves out the "|" part.
			runCommand("!n" + serial + "=" + dataSource.Trim() + (String.IsNullOrEmpty(hash) ? "" : "|" + hash.Trim()));
		}
		public String[] GetOperatingDevices()
		{
			String retStr = runCommand("?o");
			// Splits on commas and spaces alike, so "a, b" gives ["a", "b"].
			return retStr.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}
		public int GetVoltage(String serial, int port)
		{
			int voltage;
			// With serial "S1" and port 2 this sends "?yS1/2". An unparsable reply returns 0, the
			// same as a reported 0.
			String retStr = runCommand("?y" + serial + Delimiter + port);
			if (!Int32.TryParse(retStr, out voltage)) {
				voltage = 0;
			}
			return voltage;
		}
		public int GetChannelLimit(String serial, int port)
		{
			int channelLimit;
			String retStr = runCommand("?c" + serial + Delimiter + port);
			if (!Int32.TryParse(retStr, out channelLimit)) {
				channelLimit = 0;
			}
			return channelLimit;
		}
		public int GetAllocTimeout()
		{
			int timeout;
			String retStr = runCommand("get alloc timeout");
			if (!Int32.TryParse(retStr, out timeout)) {
				timeout = 0;
			}
			return timeout;
		}
		public void DisableAllocTimeout()
		{
			runCommand("disable alloc timeout");
		}

		public ulong AllocResource(int type, String tag, LicenseAllocatorIdentifier identifier)
		{
			// A null identifier leaves the last field empty.
			String id = (identifier == null) ? "" : identifier.ToString();
			ulong retval;
			// Example: type 3, tag "a/b" and an identifier (1, "x:y") send "alloc resource
			// 3/a\sb/1:x\\cy". ToString gives "1:x\cy", and Escape then doubles its backslash.
			String retStr = runCommand("alloc resource " + type + Delimiter + Escape(tag, crLfDelimiterEscapeMap) + Delimiter + Escape(id, crLfDelimiterEscapeMap));
			// 0 is returned when the reply is not an unsigned number.
			if (!UInt64.TryParse(retStr, out retval)) {
				retval = 0;
			}
			return retval;
		}
		public void FreeResource(ulong handle)
		{
			runCommand("free resource " + handle);
		}
		public void FreeResourceTag(int type, String tag)
		{
			runCommand("free resource tag " + type + Delimiter + Escape(tag, crLfDelimiterEscapeMap));
		}
		public bool CheckResourceHandle(ulong handle)
		{
			bool valid = true;
			try {
					runCommand("check resource handle " + handle);
			} catch (IllegalQuery e) {
				// Only an IllegalQuery whose message is exactly "invalid resource handle" means
				// false. Any other IllegalQuery is rethrown, and other exceptions pass through.
				if (e.Message == "invalid resource handle") {
					valid = false;
				} else {
					throw e;
				}
			}
			return valid;
		}
		public LicenseFileInformation ProbeLicense(String language, String content)
		{
			// A null language is sent as an empty field.
			if (language == null) {
				language = "";
			}
			String retStr = runCommand("probe license " + language + Delimiter + Escape(content, crLfDelimiterEscapeMap));
			LicenseFileInformation licenseInfo = new LicenseFileInformation();
			// Returns null rather than throwing when the reply does not parse.
			if (!licenseInfo.Parse(retStr)) {
				licenseInfo = null;
			}
			return licenseInfo;
		}
		public String RegisterLicense(String content)
		{
			return runCommand("register license " + Escape(content, crLfDelimiterEscapeMap));
		}
		public void DeregisterLicense(String serial)
		{
			runCommand("deregister license " + serial);
		}
		public String ReadLicense(String serial)
		{
			return runCommand("read license " + serial);
		}
		public String[] ListLicenses()
		{
			String retStr = runCommand("list licenses");
			return retStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}
		public LicenseFileInformation GetLicenseInfo(String serial, String language)
		{
			if (language == null) {
				language = "";
			}
			String retStr = runCommand("get license info " + serial + Delimiter + language);
			LicenseFileInformation licenseInfo = new LicenseFileInformation();
			if (!licenseInfo.Parse(retStr)) {
				licenseInfo = null;
			}
			return licenseInfo;
		}
		public String[] ListHardwareIds()
		{
			String retStr = runCommand("list hardware ids");
			// Ids encode their own semicolons as "\s", so splitting on raw ';' cannot cut an id.
			// Each piece is unescaped afterwards.
			String[] encodedIds = retStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			List<String> ids = new List<String>();
			foreach (String encodedId in encodedIds) {
				ids.Add(Unescape(encodedId, crLfSCUnescapeMap));
			}
			return ids.ToArray();
		}

		// static helpers
		static String Escape(String str, IDictionary<char, char> charMap)
		{
			// A null str gives "". A null map copies str unchanged, without doubling backslashes.
			StringBuilder sb = new StringBuilder();
			if (str != null) {
				char c1;
				foreach (char chr in str) {
					if (charMap != null) {
						// Backslashes are doubled first so that Unescape can tell a literal
						// backslash from an escape. With crLfDelimiterEscapeMap, "a/b\c" becomes
						// "a\sb\\c".
						if (chr == '\\') {
							sb.Append("\\\\");
						} else if (!charMap.TryGetValue(chr, out c1)) {
							sb.Append(chr);
						} else {
							sb.Append('\\');
							sb.Append(c1);
						}
					} else {
						sb.Append(chr);
					}
				}
			}
			return sb.ToString();
		}
		static String Unescape(String str, IDictionary<char, char> charMap)
		{
			// Reverses Escape: "\\" gives one backslash, and a backslash followed by a map key
			// gives the mapped character. An unknown escape such as "\q" is kept as both
			// characters. A backslash at the very end is dropped, because esc is still set when
			// the loop ends. A null str throws.
			StringBuilder sb = new StringBuilder();
			bool esc = false;
			char c;
			foreach (char chr in str) {
				if (charMap != null) {
					if (!esc) {
						if (chr == '\\') {
							esc = true;
							continue;
						} else {
							sb.Append(chr);
						}
					} else {
						if (chr == '\\') {
							sb.Append('\\');
						} else if (!charMap.TryGetValue(chr, out c)) {
							sb.Append('\\');
							sb.Append(chr);
						} else {
							sb.Append(c);
						}
						esc = false;
					}
				} else {
					sb.Append(chr);
				}
			}
			return sb.ToString();
		}

		// exceptions
		public class IllegalQuery : Exception
		{
			public IllegalQuery() : base() {}
			/// <summary>
			/// runCommand passes the failing command text as the message.
			/// </summary>
			public IllegalQuery(String message) : base(message) {}
			public IllegalQuery(String message, Exception inner) : base(message, inner) {}
			protected IllegalQuery(SerializationInfo info, StreamingContext context) {}
		}

		/// <summary>
		/// Filled only by Parse from a license reply; ProbeLicense and GetLicenseInfo return null
		/// instead of a half-filled object when Parse fails.
		/// </summary>
		public class LicenseFileInformation
		{
			/// <summary>
			/// Flags can combine: a reply "3" parses as Expired | ReleaseMissmatch, since
			/// Enum.Parse accepts numbers as well as names.
			/// </summary>
			[Flags] public enum Validity
			{
				Valid             = 0x00,
				Expired           = 0x01,
				ReleaseMissmatch  = 0x02,
				BindingFailed     = 0x04
			}

			// properties
			public String Serial { get; private set; }
			public bool IsBaseLicense { get; private set; }
			public bool CanBeExported { get; private set; }
			public bool CanBeWritten { get; private set; }
			public bool CanBeDeleted { get; private set; }
			public LicenseFileInformation.Validity Valid { get; private set; }
			public DateTime Created { get; private set; }
			/// <summary>
			/// Null when the reply's expiry timestamp lies past the cutoff in ParseTimeStamp.
			/// </summary>
			public DateTime? Expiry { get; private set; }
			public int MaxSoftwareRelease { get; private set; }
			public String Description { get; private set; }
			public String Resources { get; private set; }
			public String Bindings { get; private set; }
			public String AllowedUsers { get; private set; }
			/// <summary>
			/// Holds every key:value pair outside the thirteen required keys; it stays empty for
			/// the positional format.
			/// </summary>
			public IDictionary<String, String> SupplementaryData { get; private set; }

			private static readonly Dictionary<char, char> crLfSCUnescapeMap = new Dictionary<char, char>()
			{
				{ 'n', '\n' },
				{ 'r', '\r' },
				{ 's', ';' },
				{ 'c', ':' }
			};
			internal LicenseFileInformation()
			{
				SupplementaryData = new Dictionary<String, String>();
			}

			/// <summary>
			/// Needs at least ten ';' fields. If the first field starts with "serial:", every field
			/// must be key:value; otherwise fields 0–9 are read by position and later fields are
			/// ignored. Any exception, such as a missing key, a bad number or a duplicate key,
			/// makes it return false. Properties already set before the failure keep their values.
			/// </summary>
			internal bool Parse(String infoStr)
			{
				bool success = true;
				try {
						String[] data = infoStr.Split(';');
						if (data.Length < 10) {
							success = false;
						} else if (data[0].StartsWith("serial:")) {
							// new, key:value format, parse to dictionary
							Dictionary<String, String> values = new Dictionary<String, String>();
							foreach (String dataPair in data) {
								String[] pair = dataPair.Split(':');
								// Values encode ':' as "\c", so a field should split into two
								// parts. An empty field, such as one left by a trailing ';', fails
								// here.
								if (pair.Length != 2) {
									success = false;
									break;
								}
								values.Add(pair[0], Unescape(pair[1], crLfSCUnescapeMap));
							}
							if (success) {
								// required values
								Serial = values["serial"];
								IsBaseLicense = (int.Parse(values["isBase"]) != 0);
								CanBeExported = (int.Parse(values["canBeExported"]) != 0);
								CanBeWritten = (int.Parse(values["canBeWritten"]) != 0);
								CanBeDeleted = (int.Parse(values["canBeDeleted"]) != 0);
								Valid = (LicenseFileInformation.Validity)Enum.Parse(typeof(LicenseFileInformation.Validity), values["validity"]);
								// Created must not be null, so a creation time past the cutoff
								// throws here and Parse returns false.
								Created = ParseTimeStamp(values["created"]).Value;
								Expiry = ParseTimeStamp(values["expiry"]);
								MaxSoftwareRelease = int.Parse(values["maxRelease"]);
								Description = values["description"];
								Resources = values["resources"];
								Bindings = values["bindings"];
								AllowedUsers = values["allowedUsers"];
								// optional supplementary data
								List<String> keys = new List<String>() {
									"serial",
									"isBase",
									"canBeExported",
									"canBeWritten",
									"canBeDeleted",
									"validity",
									"created",
									"expiry",
									"maxRelease",
									"description",
									"resources",
									"bindings",
									"allowedUsers"
								};
								foreach (KeyValuePair<String, String> entry in values) {
									if (!keys.Contains(entry.Key)) {
										SupplementaryData.Add(entry);
									}
								}
							}
						} else {
							// old, fixed position format, parse fix
							Serial = data[0];
							IsBaseLicense = (int.Parse(data[1]) != 0);
							CanBeExported = true;
							CanBeWritten = true;
							CanBeDeleted = true;
							Valid = (LicenseFileInformation.Validity)Enum.Parse(typeof(LicenseFileInformation.Validity), data[2]);
							Created = ParseTimeStamp(data[3]).Value;
							Expiry = ParseTimeStamp(data[4]);
							MaxSoftwareRelease = int.Parse(data[5]);
							Description = Unescape(data[6], crLfSCUnescapeMap);
							Resources = Unescape(data[7], crLfSCUnescapeMap);
							Bindings = Unescape(data[8], crLfSCUnescapeMap);
							AllowedUsers = Unescape(data[9], crLfSCUnescapeMap);
						}
				} catch {
					success = false;
				}
				return success;
			}

			private static DateTime? ParseTimeStamp(String str)
			{
				// Expects six numbers in the order year, month, day, hour, minute, second, joined
				// by any of the four separators. Fewer parts or non-numbers throw, and Parse
				// catches that.
				String[] ts = str.Split(new char[4] { '/', '.', '-', ':' });
				DateTime? dateTime = new DateTime(int.Parse(ts[0]), int.Parse(ts[1]), int.Parse(ts[2]), int.Parse(ts[3]), int.Parse(ts[4]), int.Parse(ts[5]));
				// Any timestamp after this cutoff is returned as null.
				DateTime? legalDate = new DateTime(2038, 1, 1);
				if (dateTime > legalDate) {
					dateTime = null;
				}
				return dateTime;
			}
		}

		/// <summary>
		/// Holds an ordered list of scope/name pairs that ToString joins as "scope:name" items
		/// separated by commas. For example, (1, "a") then (2, "b:c") gives "1:a,2:b\cc".
		/// </summary>
		public class LicenseAllocatorIdentifier {
			List<Identity> identities = new List<Identity>();

			// types
			class Identity {
				public int scope;
				public String name;

				public Identity(int scope, String name) {
					this.scope = scope;
					this.name = name;
				}
			}

			// methods
			public LicenseAllocatorIdentifier(int scope, String name) {
				AppendIdentity(scope, name);
			}

			public void AppendIdentity(int scope, String name) {
				identities.Add(new Identity(scope, name));
			}

			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				foreach (Identity identity in identities) {
					if (sb.Length != 0) {
						sb.Append(',');
					}
					sb.Append(identity.scope);
					sb.Append(':');
					// A ':' inside a name is written as "\c" so the name cannot be confused with
					// the scope separator.
					sb.Append(identity.name.Replace(":", "\\c"));
				}
				return sb.ToString();
			}
		}
	}
}
