// Stand-in for the recording server (not part of this code base). It listens on 127.0.0.1 (and, for
// clients that name this machine, on the addresses of its own name): Rel5 secure websocket services
// recS and iciS at the base port (020 ServiceAPI's clients), or with rel4 the older protocol's RecS
// queues there instead (Rel4Server), its syslog on UDP at the base port of
// 127.0.0.1, and the plain TCP database protocol of 016's dbConnection at the base port + 1. It is
// also the device: calls on a port are injected through StartCall/SetCallState/EndCall (or its
// control file), reach the clients as line-state events and end as rows of the calls table with a
// recording file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using WebSocketSharp.Server;

namespace com.selraren.RecordingServerStandIn
{
    public class RecordingServer : IDisposable
    {
        public const string Version = "5.0.0";
        /// <summary>The layout of the configuration the clients read and write (016 CSharpCSharedVariables.RegistrySchemaVersion).</summary>
        public const int ConfigurationSchemaVersion = 32;
        public const string DefaultDatabase = "recordings";

        readonly List<WebSocketServer> webSocketServers = new List<WebSocketServer>();
        readonly List<GdbServer> gdbServers = new List<GdbServer>();
        readonly List<Rel4Server> rel4Servers = new List<Rel4Server>();
        readonly SyslogServer syslogServer;
        readonly List<Rel5Session> sessions = new List<Rel5Session>();
        readonly Dictionary<ulong, Call> calls = new Dictionary<ulong, Call>();
        readonly HashSet<string> l1Down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);   // "serial/port" whose layer 1 is down
        readonly object lineStates = new object();   // held while an event goes out and while a client subscribes
        long lastUid;

        public string DataDirectory { get; }
        public int Port { get; }
        public State State { get; }
        RSACryptoServiceProvider systemKey;

        /// <summary>This server's own key pair (for its system id and for registering at other servers), made on first use.</summary>
        public RSACryptoServiceProvider SystemKey
        {
            get
            {
                lock (State)
                {
                    var keyFile = Path.Combine(DataDirectory, "systemkey.pem");
                    if (systemKey == null && !File.Exists(keyFile))
                        using (var rsa = new RSACryptoServiceProvider(2048))
                        using (var writer = new StreamWriter(keyFile))
                            RSAPem.ToPem(rsa, null, writer);
                    return systemKey ?? (systemKey = RSAPem.FromPem(File.ReadAllText(keyFile), null));
                }
            }
        }

        /// <summary>Port counts and channels per port by the first letters of a serial number.</summary>
        static readonly Dictionary<string, int[]> deviceTypes = new Dictionary<string, int[]>
        {
            ["S0"] = new[] { 1, 2 }, ["2S"] = new[] { 2, 2 }, ["4S"] = new[] { 4, 2 }, ["E1"] = new[] { 1, 30 }, ["A2"] = new[] { 2, 1 },
            ["A8"] = new[] { 8, 1 }, ["8A"] = new[] { 8, 1 }, ["SI"] = new[] { 1, 30 }, ["ID"] = new[] { 4, 2 }, ["IE"] = new[] { 2, 30 },
            ["IA"] = new[] { 2, 1 }, ["IB"] = new[] { 1, 1 }, ["IC"] = new[] { 2, 1 }, ["IF"] = new[] { 4, 1 },
        };

        /// <summary>With rel4 the base port serves the older protocol (Rel4Server) instead of Rel5, and no certificate is read.</summary>
        public RecordingServer(string dataDirectory, int port, string certificateFile, string adminUser, string adminPassword, bool rel4 = false)
        {
            DataDirectory = Path.GetFullPath(dataDirectory);
            Port = port;
            Directory.CreateDirectory(DataDirectory);
            State = State.Load(Path.Combine(DataDirectory, "state.json"));
            State.EnsureAdmin(adminUser, adminPassword);
            // The server describes itself in its configuration: the version it runs and the schema of its configuration.
            State.SetValue("Version", Version);
            if (State.GetValue("SchemaVersion") == null)
                State.SetValue("SchemaVersion", ConfigurationSchemaVersion.ToString());
            // and the settings it starts with: no mail server, the default storage location, TAPI call matching off
            // (schema 28 adds the party-number modifiers, 32 the agent info; host and port went at 23), no COM ports,
            // and the collector's key without transfer sets.
            foreach (var value in new[] { "smtpHost=", "smtpPort=25", "smtpUser=", "smtpPass=", "smtpTls=0", "smtpFromIdx=-1", "smtpAdminAddressIdx=-1",
                "smtpSubject=", "smtpMsg=", "smtpMinInterval=3600", "DirIdx=0", "folderList/0=" + DefaultDatabase + "|0|0|0",
                "TapiEnabled=0", "TapiOutboundDialPrefix=", "TapiLocalPartyNumberModifier=", "TapiRemotePartyNumberModifier=", "TapiOverwriteAgentInfo=0", "ComPorts=" })
                if (State.GetValue(value.Substring(0, value.IndexOf('='))) == null)
                    State.SetValue(value.Substring(0, value.IndexOf('=')), value.Substring(value.IndexOf('=') + 1));
            lock (State)
                if (State.FindKey("collector") == null)
                {
                    State.FindKey("collector", true);
                    State.Save();
                }
            CallDatabase.Open(DataDirectory, DefaultDatabase, false, true).Dispose();

            var certificate = rel4 ? null : new X509Certificate2(certificateFile, "");
            foreach (var address in ListenAddresses())
            {
                gdbServers.Add(new GdbServer(this, address, port + 1));
                if (rel4)
                {
                    rel4Servers.Add(new Rel4Server(this, address, port));
                    continue;
                }
                var webSocketServer = new WebSocketServer(address, port, true);
                webSocketServer.SslConfiguration.ServerCertificate = certificate;
                webSocketServer.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
                webSocketServer.Log.Output = (data, file) => { };
                webSocketServer.AddWebSocketService("/recS", () => new Rel5Session(this, "recS"));
                webSocketServer.AddWebSocketService("/iciS", () => new Rel5Session(this, "iciS"));
                webSocketServers.Add(webSocketServer);
            }
            syslogServer = new SyslogServer(port);
        }

        public void Start()
        {
            foreach (var webSocketServer in webSocketServers)
                webSocketServer.Start();
            foreach (var rel4Server in rel4Servers)
                rel4Server.Start();
            foreach (var gdbServer in gdbServers)
                gdbServer.Start();
            syslogServer.Start();
        }

        public void Dispose()
        {
            syslogServer.Stop();
            foreach (var gdbServer in gdbServers)
                gdbServer.Stop();
            foreach (var webSocketServer in webSocketServers)
                webSocketServer.Stop();
            foreach (var rel4Server in rel4Servers)
                rel4Server.Stop();
        }

        /// <summary>
        /// 127.0.0.1, and the addresses of this machine's own name as Mono resolves it (its network
        /// interfaces): ConfTool names a source database on the server's own machine by that name.
        /// </summary>
        static IEnumerable<IPAddress> ListenAddresses()
        {
            IEnumerable<IPAddress> own;
            try
            {
                own = Dns.GetHostAddresses(Dns.GetHostName()).Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            }
            catch (System.Net.Sockets.SocketException)
            {
                own = new IPAddress[0];
            }
            return new[] { IPAddress.Loopback }.Concat(own).Distinct().ToList();
        }

        /// <summary>The storage locations of the configuration (folderList\N = "folder|..."): recordings databases named by their folder.</summary>
        public IEnumerable<string> StorageLocations
        {
            get { lock (State) return State.FindKey("folderList")?.Values.Values.Select(v => v.Split('|')[0]).ToList() ?? new List<string>(); }
        }

        internal void AddSession(Rel5Session session) { lock (sessions) sessions.Add(session); }
        internal void RemoveSession(Rel5Session session) { lock (sessions) sessions.Remove(session); }
        Rel5Session[] Sessions { get { lock (sessions) return sessions.ToArray(); } }

        public ulong NewUid()
        {
            lock (calls)
                return (ulong)(lastUid = Math.Max(lastUid + 1, DateTime.UtcNow.Ticks / 10));
        }

        // ---- events ----

        /// <summary>Tells the iciS sessions that use this database which calls came, changed and went.</summary>
        internal void DatabaseChanged(string database, DatabaseChanges changes)
        {
            if (!changes.Any)
                return;
            var data = new JObject { ["inserted"] = new JArray(changes.Inserted), ["updated"] = new JArray(changes.Updated), ["deleted"] = new JArray(changes.Deleted) };
            foreach (var s in Sessions)
                if (s.DatabaseEvents && s.DatabaseName == database)
                    s.SendEvent("eventDatabaseChanged", data);
        }

        internal void LineStateEvent(JObject data)
        {
            lock (lineStates)
            {
                foreach (var s in Sessions)
                    if (s.LineStateEvents)
                        s.SendEvent("eventLineState", data);
                foreach (var rel4Server in rel4Servers)
                    rel4Server.LineStateEvent(data);
            }
        }

        /// <summary>
        /// A client subscribes to the line-state events and is sent first, as the event that made it,
        /// each running call's state since its connect (or setup): the clients learn the running calls
        /// no other way (a call's event marks its port active in them too). No event goes out in
        /// between, so none it gets later is older than these.
        /// </summary>
        internal void SubscribeLineStates(Action subscribe, Action<JObject> send)
        {
            lock (lineStates)
            {
                subscribe();
                List<Call> running;
                lock (calls)
                    running = calls.Values.OrderBy(c => c.Uid).ToList();
                foreach (var call in running)
                    send(EventData(call, call.State, call.Connect == default(DateTime) ? call.Setup : call.Connect));
            }
        }

        // ---- devices: top-level keys of the configuration whose serial names a known device type ----

        public static int[] DeviceType(string serial)
        {
            return serial != null && serial.Length >= 2 && deviceTypes.TryGetValue(serial.Substring(0, 2).ToUpperInvariant(), out var t) ? t : null;
        }

        public IEnumerable<string> Devices()
        {
            lock (State)
                return State.Config.Keys.Keys.Where(k => DeviceType(k) != null).ToList();
        }

        public void AddDevice(string serial, string dataSource = "")
        {
            if (DeviceType(serial) == null)
                throw new ArgumentException("unknown device type: " + serial);
            // The data source belongs to the first port; every port starts with a name, with
            // no storage location or CDR source of its own (-1) and a control mode (read by
            // clients at log-in; 0: clients do not control recording).
            State.SetValue(serial + "/port0/dataSource", dataSource ?? "");
            for (int port = 0; port < DeviceType(serial)[0]; port++)
                foreach (var value in new[] { "Name=", "DirIdx=-1", "CdrIdx=-1", "disablePort=0", "controlMode=0" })
                    if (State.GetValue(serial + "/port" + port + "/" + value.Split('=')[0]) == null)
                        State.SetValue(serial + "/port" + port + "/" + value.Split('=')[0], value.Split('=')[1]);
        }

        public string PortName(string serial, int port)
        {
            return State.GetValue(serial + "/port" + port + "/Name") ?? "";
        }

        static string PortLetter(int port) => ((char)('A' + port)).ToString();

        // ---- calls on the device ----

        class Call
        {
            public ulong Uid;
            public string Serial, CallingParty, CalledParty, ConnectedParty = "", Origination, State, Comment = "";
            public int Port, Channel;
            public DateTime Setup, Connect, Disconnect;
            public string[] Ext = new string[10];
        }

        static string Stamp(DateTime utc) => utc.ToString("dd.MM.yyyy-HH:mm:ss.ffffff", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The data of a call's line-state event, which happened now or at the given time.</summary>
        JObject EventData(Call call, string eventName, DateTime? time = null)
        {
            var now = DateTime.UtcNow;
            return new JObject
            {
                ["eventName"] = eventName, ["uid"] = call.Uid, ["messageTime"] = Stamp(now), ["timestamp"] = Stamp(time ?? now),
                ["source"] = call.Serial + "." + PortLetter(call.Port).ToLowerInvariant() + "/B" + call.Channel,
                ["callingParty"] = call.CallingParty, ["calledParty"] = call.CalledParty, ["connectedParty"] = call.ConnectedParty, ["redirectParty"] = "",
                ["callingPartyName"] = "", ["calledPartyName"] = "", ["connectedPartyName"] = "", ["redirectPartyName"] = "",
                ["teleservice"] = 0, ["origination"] = call.Origination, ["cause"] = 0, ["ext"] = new JArray(call.Ext), ["comment"] = call.Comment,
            };
        }

        internal bool HasCall(ulong uid) => FindCall(uid) != null;

        /// <summary>The uid of the call on a channel of a port of a device; 0 for none.</summary>
        internal ulong CallOn(string serial, int port, int channel)
        {
            lock (calls)
                return calls.Values.FirstOrDefault(c => string.Equals(c.Serial, serial, StringComparison.OrdinalIgnoreCase) && c.Port == port && c.Channel == channel)?.Uid ?? 0;
        }

        Call FindCall(ulong uid)
        {
            lock (calls)
                return calls.TryGetValue(uid, out var call) ? call : null;
        }

        /// <summary>A call begins on a port of a device ("initiated"); origination "TE" (outgoing) or "NT" (incoming).</summary>
        public ulong StartCall(string serial, int port, string callingParty, string calledParty, string origination = "TE")
        {
            var type = DeviceType(serial);
            if (type == null || !Devices().Contains(serial, StringComparer.OrdinalIgnoreCase) || port < 0 || port >= type[0])
                throw new ArgumentException("no such port: " + serial + " " + port);
            var call = new Call { Uid = NewUid(), Serial = serial, Port = port, CallingParty = callingParty ?? "", CalledParty = calledParty ?? "",
                Origination = origination == "NT" ? "NT" : "TE", Setup = DateTime.UtcNow, State = "initiated" };
            lock (calls)
                call.Channel = Enumerable.Range(1, type[1]).FirstOrDefault(c => !calls.Values.Any(o => o.Serial == serial && o.Port == port && o.Channel == c));
            if (call.Channel == 0)
                throw new InvalidOperationException("all channels busy");
            lock (calls)
                calls[call.Uid] = call;
            LineStateEvent(EventData(call, "initiated"));
            return call.Uid;
        }

        /// <summary>The call moves to another line state (e.g. "alerting", "connectedAutomaticallyRecording", "parked").</summary>
        public void SetCallState(ulong uid, string eventName)
        {
            var call = FindCall(uid) ?? throw new ArgumentException("no such call: " + uid);
            if (eventName.StartsWith("connected") && call.Connect == default(DateTime))
            {
                call.Connect = DateTime.UtcNow;
                call.ConnectedParty = call.CalledParty;
            }
            call.State = eventName;
            LineStateEvent(EventData(call, eventName));
        }

        /// <summary>
        /// The call ends ("disconnected", then "released"). A call that was connected and not dropped is
        /// stored in the default database with its recording; its uid is returned, else 0.
        /// </summary>
        public ulong EndCall(ulong uid)
        {
            var call = FindCall(uid) ?? throw new ArgumentException("no such call: " + uid);
            call.Disconnect = DateTime.UtcNow;
            LineStateEvent(EventData(call, "disconnected"));
            lock (calls)
                calls.Remove(uid);
            RtpMedia.Stop(uid);
            LineStateEvent(EventData(call, "released"));
            if (call.Connect == default(DateTime) || call.State == "connectedTaggedForDeletion" || call.State == "connectedDeleted")
                return 0;
            long ms(DateTime t) => (long)(t - call.Setup).TotalMilliseconds;
            var samples = (int)(8 * ms(call.Disconnect) - 8 * ms(call.Connect));
            var row = new Dictionary<string, object>
            {
                ["uid"] = (long)call.Uid, ["name"] = PortName(call.Serial, call.Port), ["serial"] = call.Serial, ["port"] = call.Port,
                ["callingParty"] = call.CallingParty, ["calledParty"] = call.CalledParty, ["connectedParty"] = call.ConnectedParty,
                ["channelType"] = "B", ["timeslot"] = call.Channel, ["teleservice"] = 0,
                ["setupTime"] = call.Setup.ToString("yyyy-MM-dd HH:mm:ss"), ["setupTimeMs"] = call.Setup.Millisecond,
                ["connectTimeMs"] = ms(call.Connect), ["disconnectTimeMs"] = ms(call.Disconnect), ["releaseTimeMs"] = ms(call.Disconnect),
                ["origination"] = call.Origination == "NT" ? 1 : 2, ["comment"] = call.Comment, ["sampleCount"] = samples,
            };
            for (int i = 0; i < 10; i++)
                row["ext" + i] = call.Ext[i] ?? "";
            AddCall(DefaultDatabase, row, Wave(samples));
            return call.Uid;
        }

        /// <summary>A recording as the device writes it: 8 kHz, 8 bit, mono, silence.</summary>
        static byte[] Wave(int samples)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write("RIFF".ToCharArray()); w.Write(36 + samples); w.Write("WAVEfmt ".ToCharArray());
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            w.Write("data".ToCharArray()); w.Write(samples); w.Write(Enumerable.Repeat((byte)0x80, samples).ToArray());
            return ms.ToArray();
        }

        /// <summary>Layer 1 of a port goes up or down ("l1Activated"/"l1Deactivated").</summary>
        public void SetL1State(string serial, int port, bool active)
        {
            lock (l1Down)
                if (active)
                    l1Down.Remove(serial + "/" + port);
                else
                    l1Down.Add(serial + "/" + port);
            var now = Stamp(DateTime.UtcNow);
            LineStateEvent(new JObject { ["eventName"] = active ? "l1Activated" : "l1Deactivated", ["uid"] = 0, ["messageTime"] = now, ["timestamp"] = now,
                ["source"] = serial + "." + PortLetter(port).ToLowerInvariant() + "/D", ["origination"] = "TE", ["cause"] = 0 });
        }

        /// <summary>A device runs unless its block flag (bit 0 of its arguments, "DontStart") is set.</summary>
        public bool IsOperating(string serial)
        {
            return int.TryParse(State.GetValue(serial + "/args") ?? "0", out var args) && (args & 1) == 0;
        }

        /// <summary>The voltage the device measures on a port's line: the line's 48 V while layer 1 is up, none while it is down or the device does not run.</summary>
        public int LineVoltage(string serial, int port)
        {
            lock (l1Down)
                return IsOperating(serial) && !l1Down.Contains(serial + "/" + port) ? 48 : 0;
        }

        // ---- recording control from the clients ----

        internal string ControlRecording(ulong uid, string control)
        {
            var call = FindCall(uid);
            if (call == null || !call.State.StartsWith("connected"))
                return null;
            var state = control == "keep" ? "connectedLocked" : control == "drop" ? "connectedTaggedForDeletion" : control == "record" ? "connectedManuallyRecording"
                : control == "stop" ? "connectedPaused" : control == "mute" ? "connectedMuted" : null;
            if (state != null)
                SetCallState(uid, state);
            return state;
        }

        /// <summary>The line-state data of a call after extension fields or a note were added; null for no such call.</summary>
        internal JObject AddToCall(ulong uid, string[] ext, string comment)
        {
            var call = FindCall(uid);
            if (call == null)
                return null;
            if (ext != null)
                for (int i = 0; i < 10 && i < ext.Length; i++)
                    call.Ext[i] = ext[i] ?? call.Ext[i];
            if (comment != null)
                call.Comment = comment;
            return EventData(call, ext != null ? "extInfo" : "comment");
        }

        /// <summary>The uid of the one current call that matches the given line interface and parties; 0 for none.</summary>
        internal ulong IdentifyCall(ulong? uid, string lineInterface, string calling, string called)
        {
            lock (calls)
            {
                var found = calls.Values.Where(c => (uid == null || c.Uid == uid)
                    && (string.IsNullOrEmpty(lineInterface) || string.Equals(c.Serial + PortLetter(c.Port), lineInterface, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(calling) || c.CallingParty == calling)
                    && (string.IsNullOrEmpty(called) || c.CalledParty == called)).ToList();
                return found.Count == 1 ? found[0].Uid : 0;
            }
        }

        // ---- the calls table, for the fixture and the device ----

        /// <summary>Puts a call row into a recordings database (created if new), with its recording file if given.</summary>
        public void AddCall(string database, IDictionary<string, object> columns, byte[] file = null)
        {
            using (var db = CallDatabase.Open(DataDirectory, database, false, true))
            {
                db.InsertCall(columns, file);
                DatabaseChanged(database, db.TakeChanges());
            }
        }

        /// <summary>Runs SQL on a database (recordings, or the global "phonebook") and returns its rows.</summary>
        public SqlResult Query(string database, string sql, bool global = false)
        {
            using (var db = CallDatabase.Open(DataDirectory, database, global) ?? throw new ArgumentException("no such database: " + database))
            {
                var result = db.Run(sql);
                DatabaseChanged(database, db.TakeChanges());
                return result;
            }
        }
    }
}
