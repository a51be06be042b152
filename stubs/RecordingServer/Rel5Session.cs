// Stand-in for the recording server (not part of this code base): one Rel5 client connection, a
// websocket at /recS or /iciS carrying one JSON message per text frame (020's RpcRequest,
// RpcResponse, RpcChallenge, RpcReply and RpcEvent). A request is answered with the same id and name;
// a good answer has no "error", a refused one has "error" and "result".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Threading;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace com.selraren.RecordingServerStandIn
{
    class RpcError : Exception
    {
        public int Code { get; }

        public RpcError(int code, string text = null) : base(text ?? Texts[code])
        {
            Code = code;
        }

        static readonly Dictionary<int, string> Texts = new Dictionary<int, string>
        {
            [2] = "no database in use", [4] = "file not found", [5] = "can not open database", [7] = "illegal SQL command",
            [15] = "illegal argument", [19] = "could not connect to recS", [32] = "invalid SSL certificate", [33] = "invalid private SSL key", [16] = "internal error", [17] = "login failed", [18] = "not authenticated", [27] = "call not found",
            [29] = "invalid user", [30] = "invalid group", [31] = "operation not supported", [34] = "permission denied",
        };
    }

    class Rel5Session : WebSocketBehavior
    {
        readonly RecordingServer server;
        readonly string service;
        static long eventId;
        string user, challenge, export;
        bool subscribing;
        CallDatabase database;

        public bool LineStateEvents { get; private set; }
        public bool DatabaseEvents { get; private set; }
        public string DatabaseName => database?.Name;

        public Rel5Session(RecordingServer server, string service)
        {
            this.server = server;
            this.service = service;
        }

        protected override void OnOpen() => server.AddSession(this);

        protected override void OnClose(CloseEventArgs e)
        {
            server.RemoveSession(this);
            database?.Dispose();
        }

        public void SendEvent(string name, JObject data)
        {
            try
            {
                Send(new JObject { ["v"] = "1.0", ["id"] = (uint)Interlocked.Increment(ref eventId), ["evt"] = name, ["data"] = data }.ToString(Newtonsoft.Json.Formatting.None));
            }
            catch
            {
            }
        }

        JObject Answer(JObject message, string kind, string name, JObject data)
        {
            return new JObject { ["v"] = message["v"], ["id"] = message["id"], [kind] = name, ["data"] = data ?? new JObject() };
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            if (!e.IsText)
                return;
            JObject message;
            try
            {
                message = JObject.Parse(e.Data);
            }
            catch
            {
                return;
            }
            string name = (string)message["req"] ?? (string)message["rply"];
            if (name == null)
                return;
            JObject answer;
            try
            {
                answer = message["rply"] != null ? Reply(message, name) : Request(message, name, message["data"] as JObject ?? new JObject());
            }
            catch (RpcError error)
            {
                answer = Answer(message, "rsp", name, null);
                answer["error"] = error.Code;
                answer["result"] = error.Message;
            }
            catch (Exception ex)
            {
                answer = Answer(message, "rsp", name, null);
                answer["error"] = 16;
                answer["result"] = "internal error: " + ex.Message;
            }
            if (answer != null)
                Send(answer.ToString(Newtonsoft.Json.Formatting.None));
            if (export != null)
                SendFile(export);
            export = null;
            // the current line state after the answer to enableLineStateEvents: the client may wait for that
            // answer on the thread that its handling of the events needs
            if (subscribing)
                server.SubscribeLineStates(() => LineStateEvents = true, d => SendEvent("eventLineState", d));
            subscribing = false;
        }

        // ---- log-in ----

        JObject Reply(JObject message, string name)
        {
            if (name != "authRsaKey" || challenge == null)
                throw new RpcError(31);
            var data = message["data"] as JObject ?? new JObject();
            string sent = challenge, who = (string)data["user"];
            challenge = null;
            UserRecord record;
            lock (server.State)
                server.State.Users.TryGetValue(who ?? "", out record);
            bool ok = record != null && record.Enabled && who == user && record.PublicKeys.Any(k => Verify(k[1], sent, (string)data["reply"]));
            if (!ok)
            {
                user = null;
                throw new RpcError(17);
            }
            return Answer(message, "rsp", name, null);
        }

        static bool Verify(string pem, string challenge, string reply)
        {
            try
            {
                using (var key = RSAPem.FromPem(pem, null))
                    return RsaPubKeyCredential.VerifyReply(key, challenge, reply);
            }
            catch
            {
                return false;
            }
        }

        bool Authenticated => user != null && challenge == null;

        JObject Permissions => server.State.PermissionsOf(user) ?? new JObject();

        bool Can(string flag) => (int?)Permissions["I/" + flag] > 0;

        bool CanLiveMonitor(string flag) => (int?)Permissions["liveMonitor"]?["I/" + flag] > 0;

        bool CanDatabase(string db, string flag)
        {
            var entries = (Permissions["callBrowser"]?["databases"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var entry = entries.FirstOrDefault(d => string.Equals((string)d["name"], db, StringComparison.OrdinalIgnoreCase))
                ?? entries.FirstOrDefault(d => string.IsNullOrEmpty((string)d["name"]));
            return (int?)entry?["I/" + flag] > 0;
        }

        void Require(bool permitted)
        {
            if (!permitted)
                throw new RpcError(34);
        }

        JObject Request(JObject message, string name, JObject data)
        {
            switch (name)
            {
                case "authUserPassword":
                    challenge = null;
                    if (!server.State.CheckPassword((string)data["user"], (string)data["password"]))
                    {
                        user = null;
                        throw new RpcError(17);
                    }
                    user = (string)data["user"];
                    return Answer(message, "rsp", name, null);
                case "authRsaKey":
                    user = (string)data["user"];
                    challenge = RsaPubKeyCredential.GenChallenge();
                    return Answer(message, "chlng", name, new JObject { ["user"] = user, ["host"] = data["host"], ["challenge"] = challenge });
                case "getVersion":
                    return Answer(message, "rsp", name, new JObject { ["version"] = RecordingServer.Version });
            }
            if (!Authenticated)
                throw new RpcError(18);
            var result = Common(name, data) ?? (service == "recS" ? RecS(name, data) : IciS(message, name, data));
            return result == null ? null : Answer(message, "rsp", name, result);
        }

        JObject Common(string name, JObject data)
        {
            var state = server.State;
            switch (name)
            {
                case "getUserInfo":
                    lock (state)
                    {
                        var u = state.Users[user];
                        return new JObject
                        {
                            ["user"] = user, ["displayName"] = u.DisplayName, ["changePassword"] = u.ChangePassword, ["group"] = u.Group,
                            ["groupPermissions"] = Permissions, ["phone"] = u.Phone, ["email"] = u.EMail, ["authMode"] = "file",
                        };
                    }
                case "readUserData":
                    lock (state)
                    {
                        state.Users[user].Data.TryGetValue((string)data["category"] ?? "", out var text);
                        return new JObject { ["category"] = data["category"], ["data"] = text };
                    }
                case "writeUserData":
                    lock (state)
                    {
                        state.Users[user].Data[(string)data["category"] ?? ""] = (string)data["data"];
                        state.Save();
                    }
                    return new JObject();
                case "changePassword":
                    Require(Can("canChangePassword"));
                    if (!state.CheckPassword(user, (string)data["oldpassword"]))
                        throw new RpcError(17);
                    lock (state)
                    {
                        state.SetPassword(state.Users[user], (string)data["newpassword"] ?? "");
                        state.Users[user].ChangePassword = false;
                        state.Save();
                    }
                    return new JObject();
                case "updateUserExtensionInfo":
                    // the whole table of users and their extensions, as a collector pushes it; kept in the data directory
                    lock (state)
                        File.WriteAllText(UserExtensionInfoFile, (data["userExtensionInfos"] as JArray ?? new JArray()).ToString());
                    return new JObject();
                case "getUserExtensionInfo":
                    lock (state)
                        return new JObject { ["userExtensionInfos"] = File.Exists(UserExtensionInfoFile) ? JArray.Parse(File.ReadAllText(UserExtensionInfoFile)) : new JArray() };
            }
            return null;
        }

        // ---- recS ----

        JObject RecS(string name, JObject data)
        {
            var state = server.State;
            switch (name)
            {
                case "legacyConfig":
                    Require(Can("canConnectConfig"));
                    return new JObject { ["output"] = LegacyConfig.Run(server, (string)data["cmdLine"] ?? "", Can("canModifyConfig")) };
                case "listDevices":
                    JArray active = new JArray(), inactive = new JArray();
                    foreach (var serial in server.Devices())
                    {
                        var type = RecordingServer.DeviceType(serial);
                        for (int port = 0; port < type[0]; port++)
                            (server.IsOperating(serial) ? active : inactive).Add(new JObject { ["serial"] = serial, ["name"] = server.PortName(serial, port), ["port"] = port, ["channels"] = type[1] });
                    }
                    return new JObject { ["activeDevices"] = active, ["inactiveDevices"] = inactive };
                case "enableLineStateEvents":
                    Require(!(bool)data["enable"] || CanLiveMonitor("canConnectLineState"));
                    subscribing = (bool)data["enable"];
                    if (!subscribing)
                        LineStateEvents = false;
                    return new JObject();
                case "controlRecording":
                    Require(CanLiveMonitor((string)data["control"] == "mute" ? "canMuteRecording" : "canControlRecording"));
                    var callState = server.ControlRecording((ulong)data["uid"], (string)data["control"]) ?? throw new RpcError(27);
                    return new JObject { ["state"] = callState };
                case "identifyCall":
                    Require(CanLiveMonitor("canProvideCallMatchingInfo"));
                    var uid = server.IdentifyCall((ulong?)data["uid"], (string)data["interface"], (string)data["callingParty"], (string)data["calledParty"]);
                    return uid != 0 ? new JObject { ["uid"] = uid } : throw new RpcError(27);
                case "addInfo":
                    Require(CanLiveMonitor("canProvideCallMatchingInfo"));
                    return server.AddToCall((ulong)data["uid"], data["ext"]?.ToObject<string[]>() ?? new string[0], null) ?? throw new RpcError(27);
                case "enableRtpMedia":
                    Require(CanLiveMonitor("canConnectAudio"));
                    if (!server.HasCall((ulong)data["matchUid"]))
                        throw new RpcError(27);
                    RtpMedia.Enable((ulong)data["matchUid"], (int)data["enable"] != 0, (string)data["inboundSdp"], (string)data["outboundSdp"]);
                    return new JObject();
                case "addComment":
                    Require(CanLiveMonitor("canProvideCallMatchingInfo"));
                    return server.AddToCall((ulong)data["uid"], null, (string)data["comment"] ?? "") ?? throw new RpcError(27);
            }
            // user, group and key administration
            Require(Can("canModifyConfig"));
            switch (name)
            {
                case "listUsers":
                    lock (state)
                        return new JObject { ["users"] = new JArray(state.Users.Keys.OrderBy(k => k)) };
                case "getUser":
                    lock (state)
                    {
                        var u = FindUser(data);
                        return new JObject { ["info"] = new JObject { ["display-name"] = u.DisplayName, ["change-password"] = u.ChangePassword ? 1 : 0,
                            ["user-disabled"] = u.Enabled ? 0 : 1, ["groupname"] = u.Group, ["phone"] = u.Phone, ["e-mail"] = u.EMail } };
                    }
                case "addUser":
                case "updateUser":
                    lock (state)
                    {
                        var userName = (string)data["user"];
                        if (string.IsNullOrEmpty(userName) || (name == "addUser") == state.Users.ContainsKey(userName))
                            throw new RpcError(29);
                        var info = data["info"] as JObject ?? new JObject();
                        var group = (string)info["groupname"];
                        if (group != null && !state.Groups.ContainsKey(group))
                            throw new RpcError(30);
                        var u = name == "addUser" ? new UserRecord() : state.Users[userName];
                        u.DisplayName = (string)info["display-name"] ?? u.DisplayName;
                        u.Group = group ?? u.Group;
                        u.Phone = (string)info["phone"] ?? u.Phone;
                        u.EMail = (string)info["e-mail"] ?? u.EMail;
                        u.ChangePassword = (int?)info["change-password"] is int c ? c != 0 : u.ChangePassword;
                        u.Enabled = (int?)info["user-disabled"] is int d ? d == 0 : u.Enabled;
                        if ((string)info["password"] != null || name == "addUser")
                            state.SetPassword(u, (string)info["password"] ?? "");
                        state.Users[userName] = u;
                        state.Save();
                    }
                    return new JObject();
                case "deleteUser":
                    lock (state)
                    {
                        FindUser(data);
                        state.Users.Remove((string)data["user"]);
                        state.Save();
                    }
                    return new JObject();
                case "addPublicRsaUserKey":
                    lock (state)
                    {
                        // A hidden system user (e.g. "###collector", which another server's collector logs in as) is there once it has a key.
                        var hidden = (string)data["user"] ?? "";
                        if (hidden.StartsWith(Constants.HiddenUserGroupPrefix) && !state.Users.ContainsKey(hidden))
                            state.Users[hidden] = new UserRecord { Group = "admin", DisplayName = hidden };
                        var u = FindUser(data);
                        var pem = (string)data["publicRsaKey"];
                        try
                        {
                            RSAPem.FromPem(pem ?? "", null).Dispose();
                        }
                        catch
                        {
                            throw new RpcError(15, "invalid RSA key");
                        }
                        u.PublicKeys.RemoveAll(k => k[0] == (string)data["host"]);
                        u.PublicKeys.Add(new[] { (string)data["host"], pem });
                        state.Save();
                    }
                    return new JObject();
                case "generatePrivateSslKey":
                    SslKeys.Generate(server, data["attributes"] as JObject);
                    return new JObject();
                case "getSslCertificateSigningRequest":
                    return new JObject { ["csr"] = SslKeys.SigningRequest(server) };
                case "setSslCertificate":
                    SslKeys.SetCertificate(server, (string)data["crt"], (string)data["key"]);
                    return new JObject();
                case "registerPublicRsaSystemKey":
                    RegisterSystemKey((string)data["remoteHost"], (int)data["remotePort"], (string)data["remoteAdmin"], (string)data["remoteAdminPassword"], (string)data["user"]);
                    return new JObject();
                case "listGroups":
                    lock (state)
                        return new JObject { ["groups"] = new JArray(state.Groups.Keys.OrderBy(k => k)) };
                case "getGroup":
                case "addGroup":
                case "updateGroup":
                case "deleteGroup":
                    lock (state)
                    {
                        var group = (string)data["group"];
                        if (string.IsNullOrEmpty(group) || (name == "addGroup") == state.Groups.ContainsKey(group))
                            throw new RpcError(30);
                        if (name == "getGroup")
                            return new JObject { ["info"] = state.Groups[group] };
                        if (name == "deleteGroup")
                            state.Groups.Remove(group);
                        else
                            state.Groups[group] = data["info"] as JObject ?? new JObject();
                        state.Save();
                    }
                    return new JObject();
            }
            throw new RpcError(31);
        }

        string UserExtensionInfoFile => Path.Combine(server.DataDirectory, "userExtensionInfos.json");

        UserRecord FindUser(JObject data)
        {
            return server.State.Users.TryGetValue((string)data["user"] ?? "", out var u) ? u : throw new RpcError(29);
        }

        /// <summary>
        /// Registers this server's system key at another recording server: logs in there as its admin
        /// and adds the public key for the user, as a client of that server would.
        /// </summary>
        void RegisterSystemKey(string host, int port, string admin, string password, string forUser)
        {
            var pem = new StringWriter();
            RSAPem.ToPublicPem(server.SystemKey, pem);
            try
            {
                var remote = ConfigurationServiceClientFactory.Create(host, port, (s, c, ch, errors) => errors == SslPolicyErrors.None, null,
                    new UserPassCredential(admin, SecureStringHelper.CreateSecureString(password)));
                try
                {
                    remote.AddPublicRsaUserKey(forUser, pem.ToString());
                }
                finally
                {
                    remote.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new RpcError(19, ex.Message);
            }
        }

        // ---- iciS ----

        JObject IciS(JObject message, string name, JObject data)
        {
            switch (name)
            {
                case "getSchemaVersion":
                    return new JObject { ["version"] = CallDatabase.SchemaVersion };
                case "listDatabases":
                    return new JObject { ["items"] = new JArray(CallDatabase.RecordingsDatabases(server.DataDirectory).Union(server.StorageLocations)
                        .Select(n => new JObject { ["name"] = n, ["state"] = "hot", ["readOnly"] = false })) };
                case "openDatabase":
                    bool global = (string)data["type"] == "global";
                    var dbName = (string)data["database"];
                    Require(global || CanDatabase(dbName, "canAccessRecordings"));
                    var opened = CallDatabase.Open(server.DataDirectory, dbName, global) ?? throw new RpcError(5);
                    database?.Dispose();
                    database = opened;
                    return new JObject();
                case "runSql":
                    if (database == null)
                        throw new RpcError(2);
                    SqlResult result;
                    try
                    {
                        result = database.Run((string)data["sql"] ?? "");
                    }
                    catch (Exception ex) when (ex is Mono.Data.Sqlite.SqliteException || ex is ArgumentException)
                    {
                        throw new RpcError(7, "illegal SQL command: " + ex.Message);
                    }
                    finally
                    {
                        if (!database.IsGlobal)
                            server.DatabaseChanged(database.Name, database.TakeChanges());
                    }
                    var records = new JArray();
                    foreach (var row in result.Rows)
                    {
                        var record = new JObject();
                        for (int i = 0; i < row.Length; i++)
                            record[result.Columns[i]] = row[i];
                        records.Add(record);
                    }
                    return new JObject { ["records"] = records };
                case "getAuxDatabaseParameters":
                    var parameters = new JArray();
                    if (database != null && !database.IsGlobal)
                        foreach (var row in database.Run("SELECT name, value FROM settings ORDER BY name;").Rows)
                            parameters.Add(new JObject { ["key"] = row[0], ["value"] = row[1] });
                    return new JObject { ["parameters"] = parameters };
                case "enableDatabaseChangeEvents":
                    DatabaseEvents = (bool)data["enable"];
                    return new JObject();
                case "exportFile":
                    if (database == null)
                        throw new RpcError(2);
                    Require(CanDatabase(database.Name, "canSaveRecordings") || CanDatabase(database.Name, "canPlayRecordings"));
                    var file = database.FileOf((ulong)data["uid"]) ?? throw new RpcError(4);
                    export = file;
                    return new JObject { ["size"] = (int)new FileInfo(file).Length, ["name"] = Path.GetFileName(file) };
            }
            throw new RpcError(31);
        }

        /// <summary>The file of an export, sent after its answer as binary frames.</summary>
        void SendFile(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                var buffer = new byte[65536];
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    Send(buffer.Take(n).ToArray());
            }
        }
    }
}
