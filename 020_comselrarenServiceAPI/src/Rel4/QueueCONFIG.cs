/*
 * A line-oriented client for the "CONFIG" queue of the service. Each public method builds one text
 * command and sends it through RunCommand. Commands are either a two-character prefix such as "?k"
 * or "!d" followed by arguments, or a word phrase such as "alloc resource". RunCommand holds a
 * per-instance lock across reconnecting, sending and reading, so each reply is paired with its own
 * request. The reply string is then split on commas, semicolons or spaces, parsed as a number, or
 * reversed with the CharacterEscape map matching the one used when sending.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Security;

namespace com.selraren.ServiceAPI.Rel4 {

    internal class QueueCONFIG : Queue {
        /// <summary>
        /// Guards the request/reply exchange in RunCommand, so concurrent callers on one instance
        /// cannot read each other's replies.
        /// </summary>
        private readonly object flagLock = new object();
        /// <summary>
        /// Construction connects and selects the CONFIG queue immediately; RunCommand repeats the
        /// same Connect/SelectQueue pair whenever Connected becomes false.
        /// </summary>
        public QueueCONFIG(string host, int tcpPort) : base(host, tcpPort, 20000) {
            Connect();
            SelectQueue(QueueName);
        }

        /// <summary>
        /// Finalizer path of the base class dispose pattern, passing false because it runs without
        /// a caller.
        /// </summary>
        ~QueueCONFIG() {
            Dispose(false);
        }

        /// <summary>
        /// Probes the link with a system-id request; any exception from that round trip, including
        /// IllegalConfigurationRequest and BrokenConnectionException, is reported as false rather
        /// than thrown.
        /// </summary>
        protected override bool CheckConnection() {
            try {
                GetSystemId();
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Used both by the constructor and by the reconnect branch in RunCommand to re-select this
        /// queue.
        /// </summary>
        protected override string QueueName {
            get {
                return "CONFIG";
            }
        }

        /// <summary>
        /// Enter sits before the try, so the finally only releases a lock that was actually taken.
        /// The reply is read while still holding the lock, keeping request and reply in one
        /// critical section.
        /// </summary>
        private string RunCommand(string str) {
            System.Threading.Monitor.Enter(flagLock);
            try {
                if (!Connected) {
                    Connect();
                    SelectQueue(QueueName);
                }
                SendMsg(str);
                string retv = ReadMessage();
                // The length check keeps Substring from throwing on short replies. Any reply
                // starting with "illegal", e.g. "illegal key", becomes an
                // IllegalConfigurationRequest built from the sent command.
                if (retv.Length >= 7 && retv.Substring(0, 7).CompareTo("illegal") == 0) {
                    throw new IllegalConfigurationRequest(str);
                } else if (retv == "disconnected") {
                    // A literal "disconnected" reply is turned into an exception instead of being
                    // returned as data.
                    throw new BrokenConnectionException();
                }
                return retv;
            } finally {
                System.Threading.Monitor.Exit(flagLock);
            }
        }

        /// <summary>
        /// The reply is discarded, so only "illegal…" or "disconnected" replies surface as errors.
        /// </summary>
        public void DeleteSubKey(string key) {
            string command = "!k" + key;
            string message = RunCommand(command);
        }

        /// <summary>
        /// The reply is a comma-separated list of paths; each entry has a leading copy of key plus
        /// one '/' or '\' removed. Example: key "net", reply "net/eth0,net\wlan0" gives "eth0" and
        /// "wlan0". Entries without that prefix pass through unchanged, and an empty reply yields a
        /// single empty string.
        /// </summary>
        public IEnumerable<string> SubKeyNames(string key) {
            string command = "?k" + key;
            string message = RunCommand(command);
            if (message == null) {
                throw new IllegalConfigurationRequest();
            }
            string[] results = message.Split(',');
            string[] retv = new string[results.Length];
            // Regex.Escape makes characters such as '.' in key match literally; a null key becomes
            // "", so only a leading separator is stripped.
            Regex rx = new Regex("^" + Regex.Escape(key ?? "") + @"[/\\]");
            for (int i = 0; i < results.Length; i++) {
                retv[i] = rx.Replace(results[i], "");
            }
            return retv;
        }

        /// <summary>
        /// Unlike SubKeyNames, entries are returned as sent, with no prefix stripping.
        /// </summary>
        public IEnumerable<string> ValueNames(string key) {
            string command = "?e" + key;
            string message = RunCommand(command);
            if (message == null) {
                throw new IllegalConfigurationRequest();
            }
            string[] retv = message.Split(',');
            return retv;
        }

        /// <summary>
        /// Parses as uint first and casts, so in the default unchecked context "4294967295" becomes
        /// -1. A negative reply such as "-5" makes uint.Parse throw OverflowException, and
        /// int.Parse then returns -5. Non-numeric replies throw FormatException.
        /// </summary>
        public int GetInt(string name) {
            string command = "?d" + name;
            string message = RunCommand(command);
            try {
                return (int)uint.Parse(message);
            } catch (OverflowException) {
                return int.Parse(message);
            }
        }

        /// <summary>
        /// Sends "!d&lt;name&gt;=&lt;value&gt;"; any reply other than exactly "OK" is treated as a
        /// rejected request.
        /// </summary>
        public void SetInt(string name, int val) {
            string command = "!d" + name + "=" + val.ToString();
            string message = RunCommand(command);
            if (message.CompareTo("OK") != 0) {
                throw new IllegalConfigurationRequest();
            }
        }

        public string GetString(string name) {
            string command = "?s" + name;
            string message = RunCommand(command);
            return message;
        }

        public void SetString(string name, string val) {
            string command = "!s" + name + "=" + val;
            string message = RunCommand(command);
            if (message.CompareTo("OK") != 0) {
                throw new IllegalConfigurationRequest();
            }
        }

        /// <summary>
        /// The reply is reversed with CrLfUnescapeMap, the counterpart of the map SetText applies,
        /// so the two methods must change together.
        /// </summary>
        public string GetText(string name) {
            string command = "?t" + name;
            string message = RunCommand(command);
            return CharacterEscape.Unescape(message, CharacterEscape.CrLfUnescapeMap);
        }

        public void SetText(string name, string val) {
            // The value is escaped with CrLfEscapeMap before being appended after '='; GetText
            // reverses it.
            string command = "!t" + name + "=" + CharacterEscape.Escape(val, CharacterEscape.CrLfEscapeMap);
            string message = RunCommand(command);
            if (message.CompareTo("OK") != 0) {
                throw new IllegalConfigurationRequest();
            }
        }

        /// <summary>
        /// Sends the same "!k" prefix as DeleteSubKey, and likewise ignores the reply.
        /// </summary>
        public void DeleteValue(string name) {
            string command = "!k"+name;
            string message = RunCommand(command);
        }

        public void RestartDevice(string name) {
            string command = "!r"+name;
            string message = RunCommand(command);
        }

        /// <summary>
        /// Takes no argument; the reply is ignored.
        /// </summary>
        public void GlobalRestart() {
            string command = "!g";
            string message = RunCommand(command);
        }

        /// <summary>
        /// Uses int.Parse, so a non-numeric reply throws FormatException, unlike GetVoltage and
        /// GetChannelLimit, which fall back to 0.
        /// </summary>
        public int GetDeviceArgs(string name) {
            string command = "?a"+name;
            string result = RunCommand(command);
            int retv;
            retv = int.Parse(result);
            return retv;
        }

        public void SetDeviceArgs(string name, int args) {
            string command = "!a"+name+"="+args.ToString();
            string message = RunCommand(command);
        }

        public void RemoveDevice(string name) {
            string command = "!x"+name;
            string message = RunCommand(command);
        }

        /// <summary>
        /// Paths are rewritten from the local separator to '\' before sending; where the local
        /// separator is already '\', the Replace does nothing.
        /// </summary>
        private static char NetDirectorySeparatorChar = '\\';
        /// <summary>
        /// Splits on ';' without removing empty entries, so an empty reply returns one empty
        /// string.
        /// </summary>
        public string[] VolumeNames() {
            string command = "?v";
            string message = RunCommand(command);
            return message.Split(';');
        }

        public string[] DirectoryNames(string path) {
            string command = "?p" + path.Replace(System.IO.Path.DirectorySeparatorChar, NetDirectorySeparatorChar);
            string message = RunCommand(command);
            return message.Split(';');
        }

        public void MakeDirectory(string path) {
            string command = "!p" + path.Replace(System.IO.Path.DirectorySeparatorChar, NetDirectorySeparatorChar);
            string message = RunCommand(command);
        }

        public string[] FileNames(string path) {
            string command = "?f" + path.Replace(System.IO.Path.DirectorySeparatorChar, NetDirectorySeparatorChar);
            string message = RunCommand(command);
            return message.Split(';');
        }

        /// <summary>
        /// Empty entries are removed, so an empty reply gives an empty array and a trailing comma
        /// adds nothing.
        /// </summary>
        public string[] GetInterfaces() {
            string command = "?i";
            string message = RunCommand(command);
            string[] retv = message.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            return retv;
        }

        public string GetMacAddress(string interfaceName) {
            string command = "?m"+interfaceName;
            string message = RunCommand(command);
            return message;
        }

        public string GetSystemId() {
            string command = "?j";
            string message = RunCommand(command);
            return message;
        }

        /// <summary>
        /// Separates fields in the "?y"/"?c" commands and in the word-style license and resource
        /// commands.
        /// </summary>
        private static string Delimiter = "/";
        public string LicenseDecode(string hash) {
            // Surrounding whitespace in the hash is trimmed before sending.
            string command = "?l"+hash.Trim();
            string result = RunCommand(command);
            return result;
        }

        /// <summary>
        /// Builds "!n&lt;serial&gt;=&lt;dataSource&gt;[|&lt;hash&gt;]", with dataSource and hash
        /// trimmed. Example: serial "A1", dataSource " src ", hash "h" gives "!nA1=src|h"; a null
        /// or empty hash drops the "|" part entirely.
        /// </summary>
        public void NewDevice(string serial, string dataSource, string hash=null) {
            string arg = string.IsNullOrEmpty(hash) ? "" : "|" + hash.Trim();
            string command = "!n"+serial+"="+dataSource.Trim()+arg;
            RunCommand(command);
        }

        public string[] GetOperatingDevices() {
            string command = "?o";
            string message = RunCommand(command);
            // Splits on both commas and spaces, so "a, b" yields "a" and "b" with no empty
            // entries.
            string[] retv = message.Split(new char[]{',', ' '}, StringSplitOptions.RemoveEmptyEntries);
            return retv;
        }

        /// <summary>
        /// Sends "?y&lt;serial&gt;/&lt;port&gt;". A non-numeric reply returns 0, which cannot be
        /// told apart from a real 0.
        /// </summary>
        public int GetVoltage(string serial, int port) {
            string command = "?y"+serial+Delimiter+port.ToString();
            string result = RunCommand(command);
            int retv;
            if (!Int32.TryParse(result, out retv)) {
                retv = 0;
            }
            return retv;
        }

        public int GetChannelLimit(string serial, int port) {
            string command = "?c"+serial+Delimiter+port.ToString();
            string result = RunCommand(command);
            int retv;
            if (!Int32.TryParse(result, out retv)) {
                retv = 0;
            }
            return retv;
        }

        /// <summary>
        /// Uses the word-style command set; the reply falls back to 0 if it does not parse as an
        /// int.
        /// </summary>
        public int GetAllocTimeout() {
            string command = "get alloc timeout";
            string result = RunCommand(command);
            int retv;
            if (!Int32.TryParse(result, out retv)) {
                retv = 0;
            }
            return retv;
        }

        public void DisableAllocTimeout() {
            string command = "disable alloc timeout";
            RunCommand(command);
        }

        /// <summary>
        /// Sends "alloc resource &lt;type&gt;/&lt;tag&gt;/&lt;identifier&gt;". Tag and identifier
        /// go through CrLfDelimiterEscapeMap, the map used wherever a value sits between
        /// Delimiter-separated fields. A null identifier leaves the third field empty, and an
        /// unparsable reply returns handle 0.
        /// </summary>
        public UInt64 AllocResource(int type, string tag, LicenseAllocatorIdentifier identifier) {
            string arg2 = identifier == null ? "" : identifier.ToString();
            string command = "alloc resource "+type.ToString()+Delimiter+CharacterEscape.Escape(tag, CharacterEscape.CrLfDelimiterEscapeMap)+Delimiter+CharacterEscape.Escape(arg2, CharacterEscape.CrLfDelimiterEscapeMap);
            string result = RunCommand(command);
            UInt64 retv;
            if (!UInt64.TryParse(result, out retv)) {
                retv = 0;
            }
            return retv;
        }

        public void FreeResource(UInt64 handle) {
            string command = "free resource "+handle.ToString();
            RunCommand(command);
        }

        /// <summary>
        /// Same field layout as AllocResource, minus the identifier.
        /// </summary>
        public void FreeResourceTag(int type, string tag) {
            string command = "free resource tag "+type.ToString()+Delimiter+CharacterEscape.Escape(tag, CharacterEscape.CrLfDelimiterEscapeMap);
            RunCommand(command);
        }

        /// <summary>
        /// Returns false only when the request fails with an IllegalConfigurationRequest whose
        /// Message is exactly "invalid resource handle". Any other failure is rethrown, and a
        /// normal reply means true.
        /// </summary>
        public bool CheckResourceHandle(UInt64 handle) {
            bool retv = true;
            string command = "check resource handle "+handle.ToString();
            try {
                RunCommand(command);
            } catch (IllegalConfigurationRequest e) {
                if (e.Message == "invalid resource handle") {
                    retv = false;
                } else {
                    throw e;
                }
            }
            return retv;
        }

        /// <summary>
        /// A null language becomes an empty first field. If LicenseFileInformation.Parse rejects
        /// the reply, null is returned instead of a partly filled object.
        /// </summary>
        public ILicenseFileInformation ProbeLicense(string language, string content) {
            if (language == null) language = "";
            string command = "probe license "+language+Delimiter+CharacterEscape.Escape(content, CharacterEscape.CrLfDelimiterEscapeMap);
            string result = RunCommand(command);
            LicenseFileInformation retv = new LicenseFileInformation();
            if (!retv.Parse(result)) {
                retv = null;
            }
            return retv;
        }

        /// <summary>
        /// The license content is escaped with the same delimiter-aware map as ProbeLicense.
        /// </summary>
        public string RegisterLicense(string content) {
            string command = "register license "+CharacterEscape.Escape(content, CharacterEscape.CrLfDelimiterEscapeMap);
            string result = RunCommand(command);
            return result;
        }

        public void DeregisterLicense(string serial) {
            string command = "deregister license "+serial;
            RunCommand(command);
        }

        public string ReadLicense(string serial) {
            string command = "read license "+serial;
            string result = RunCommand(command);
            return result;
        }

        /// <summary>
        /// Entries are separated by ';', and empty entries are dropped.
        /// </summary>
        public string[] ListLicenses() {
            string command = "list licenses";
            string message = RunCommand(command);
            string[] retv = message.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
            return retv;
        }

        public ILicenseFileInformation GetLicenseInfo(string serial, string language) {
            if (language == null) language = "";
            string command = "get license info "+serial+Delimiter+language;
            string result = RunCommand(command);
            LicenseFileInformation retv = new LicenseFileInformation();
            if (!retv.Parse(result)) {
                retv = null;
            }
            return retv;
        }

        /// <summary>
        /// Splits on ';' first, then unescapes each entry with CrLfSCUnescapeMap, so escaped
        /// separators inside an entry survive the split.
        /// </summary>
        public string[] ListHardwareIds() {
            string command = "list hardware ids";
            string message = RunCommand(command);
            string[] semiInfo = message.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
            string[] retv = Array.ConvertAll(semiInfo, (string s) => {return CharacterEscape.Unescape(s, CharacterEscape.CrLfSCUnescapeMap);});
            return retv;
        }

        /// <summary>
        /// Fields are space-separated positional arguments, each escaped with SpaceEscapeMap so an
        /// embedded space cannot shift later fields. The SecureString password is converted to a
        /// plain string for the command text. The last field is 1 or 0 for changePassword.
        /// </summary>
        public void UserAdd(string userName, string displayName, string groupName, string phoneNumber, string emailAddress, SecureString password, bool changePassword) {
            string command = string.Format("user add {0} {1} {2} {3} {4} {5} {6}", CharacterEscape.Escape(userName, CharacterEscape.SpaceEscapeMap),
                CharacterEscape.Escape(displayName, CharacterEscape.SpaceEscapeMap), CharacterEscape.Escape(groupName, CharacterEscape.SpaceEscapeMap),
                CharacterEscape.Escape(phoneNumber, CharacterEscape.SpaceEscapeMap), CharacterEscape.Escape(emailAddress, CharacterEscape.SpaceEscapeMap),
                CharacterEscape.Escape(SecureStringHelper.CreateString(password), CharacterEscape.SpaceEscapeMap), changePassword ? 1 : 0);
            RunCommand(command);
        }

        /// <summary>
        /// Field {5} is 0 when enabled is true and 1 when false, the opposite direction to the
        /// changePassword flag in field {6}.
        /// </summary>
        public void UserEdit(string userName, string displayName, string groupName, string phoneNumber, string emailAddress, bool enabled, bool changePassword) {
            string command = string.Format("user edit {0} {1} {2} {3} {4} {5} {6}", CharacterEscape.Escape(userName, CharacterEscape.SpaceEscapeMap),
                CharacterEscape.Escape(displayName, CharacterEscape.SpaceEscapeMap), CharacterEscape.Escape(groupName, CharacterEscape.SpaceEscapeMap),
                CharacterEscape.Escape(phoneNumber, CharacterEscape.SpaceEscapeMap), CharacterEscape.Escape(emailAddress, CharacterEscape.SpaceEscapeMap),
                enabled ? 0 : 1, changePassword ? 1 : 0);
            RunCommand(command);
        }

        public void UserDel(string userName) {
            string command = "user del "+CharacterEscape.Escape(userName, CharacterEscape.SpaceEscapeMap);
            RunCommand(command);
        }

        public void UserPassword(string userName, SecureString password) {
            string command = "user password "+CharacterEscape.Escape(userName, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(SecureStringHelper.CreateString(password), CharacterEscape.SpaceEscapeMap);
            RunCommand(command);
        }

        /// <summary>
        /// The public key uses CrLfSpaceEscapeMap, so both line breaks and spaces in it stay inside
        /// the second field.
        /// </summary>
        public void UserAddKey(string userName, string pubkey) {
            string command = "user key "+CharacterEscape.Escape(userName, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(pubkey, CharacterEscape.CrLfSpaceEscapeMap);
            RunCommand(command);
        }

        /// <summary>
        /// Splits the reply on spaces, then unescapes each name, so names containing escaped spaces
        /// come back whole.
        /// </summary>
        public string[] UserList() {
            string command = "user list";
            string message = RunCommand(command);
            string[] semiInfo = message.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
            string[] retv = Array.ConvertAll(semiInfo, (string s) => {return CharacterEscape.Unescape(s, CharacterEscape.SpaceUnescapeMap);});
            return retv;
        }

        /// <summary>
        /// The reply is space-separated "key:value" tokens; e.g. "name:bob group:admin" gives
        /// {name=bob, group=admin}. Only the text between the first and second colon is kept as the
        /// value. A token without ':' throws IndexOutOfRangeException, and a repeated key throws
        /// ArgumentException from Dictionary.Add.
        /// </summary>
        public IDictionary<string, string> UserShow(string username) {
            string message = RunCommand("user show "+CharacterEscape.Escape(username, CharacterEscape.SpaceEscapeMap));
            string[] semiInfo = message.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> userParams = new Dictionary<string, string>();
            Array.ForEach(semiInfo, (s) => {var keyval = s.Split(':'); userParams.Add(CharacterEscape.Unescape(keyval[0], CharacterEscape.SpaceCUnescapeMap), CharacterEscape.Unescape(keyval[1], CharacterEscape.CrLfCSpaceUnescapeMap));});
            return userParams;
        }

        public string[] GroupList() {
            string command = "group list";
            string message = RunCommand(command);
            string[] semiInfo = message.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
            string[] retv = Array.ConvertAll(semiInfo, (string s) => {return CharacterEscape.Unescape(s, CharacterEscape.SpaceUnescapeMap);});
            return retv;
        }

        /// <summary>
        /// The group name uses SpaceEscapeMap, and the returned JSON is unescaped with the CrLf map
        /// matching SetGroupJson and AddGroup.
        /// </summary>
        public string GetGroupJson(string groupname) {
            string command = "group get "+CharacterEscape.Escape(groupname, CharacterEscape.SpaceEscapeMap);
            string result = RunCommand(command);
            return CharacterEscape.Unescape(result, CharacterEscape.CrLfUnescapeMap);
        }

        /// <summary>
        /// The name and JSON are separated by a single space; escaping keeps the name to one token,
        /// while the JSON, escaped only for CR/LF by map, is everything after it.
        /// </summary>
        public void SetGroupJson(string groupname, string json) {
            string command = "group set "+CharacterEscape.Escape(groupname, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(json, CharacterEscape.CrLfEscapeMap);
            RunCommand(command);
        }

        public void AddGroup(string groupname, string json) {
            string command = "group add "+CharacterEscape.Escape(groupname, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(json, CharacterEscape.CrLfEscapeMap);
            RunCommand(command);
        }

        public void DelGroup(string groupname) {
            string command = "group del "+CharacterEscape.Escape(groupname, CharacterEscape.SpaceEscapeMap);
            RunCommand(command);
        }

        /// <summary>
        /// The field order sent is forUser, hostname, port, adminName, password, which differs from
        /// the parameter order; the password is converted from SecureString to plain text for the
        /// command.
        /// </summary>
        public void RegisterSystemKey(string hostname, int port, string adminName, SecureString adminPassword, string forUser) {
            string command = "register system key "+CharacterEscape.Escape(forUser, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(hostname, CharacterEscape.SpaceEscapeMap)+" "+port.ToString()+" "+CharacterEscape.Escape(adminName, CharacterEscape.SpaceEscapeMap)+" "+CharacterEscape.Escape(SecureStringHelper.CreateString(adminPassword), CharacterEscape.SpaceEscapeMap);
            RunCommand(command);
        }
    }

}
