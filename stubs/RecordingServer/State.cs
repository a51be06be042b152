// Stand-in for the recording server (not part of this code base): what it keeps between runs, in
// <data>/state.json: the configuration registry, users (password hash, public RSA keys, user data)
// and groups with their permissions as the clients send them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.selraren.RecordingServerStandIn
{
    public class ConfigKey
    {
        public Dictionary<string, ConfigKey> Keys = new Dictionary<string, ConfigKey>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    public class UserRecord
    {
        public string DisplayName, Group, Phone, EMail, PasswordSalt, PasswordHash;
        public bool ChangePassword, Enabled = true;
        public List<string[]> PublicKeys = new List<string[]>();   // { host, PEM }
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }

    public class State
    {
        public ConfigKey Config = new ConfigKey();
        public Dictionary<string, UserRecord> Users = new Dictionary<string, UserRecord>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, JObject> Groups = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        [JsonIgnore] public string FileName;

        public static State Load(string fileName)
        {
            State state = File.Exists(fileName) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(fileName)) : new State();
            state.FileName = fileName;
            return state;
        }

        public void Save()
        {
            lock (this)
            {
                File.WriteAllText(FileName + ".tmp", JsonConvert.SerializeObject(this, Formatting.Indented));
                if (File.Exists(FileName))
                    File.Delete(FileName);
                File.Move(FileName + ".tmp", FileName);
            }
        }

        // ---- users ----

        public static string HashPassword(string salt, string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + ":" + password)));
        }

        public void SetPassword(UserRecord user, string password)
        {
            user.PasswordSalt = Guid.NewGuid().ToString("N");
            user.PasswordHash = HashPassword(user.PasswordSalt, password);
        }

        public bool CheckPassword(string userName, string password)
        {
            lock (this)
                return Users.TryGetValue(userName ?? "", out var user) && user.Enabled && password != null
                    && user.PasswordHash == HashPassword(user.PasswordSalt, password);
        }

        /// <summary>The group permissions a session of this user works with; null for an unknown user or group.</summary>
        public JObject PermissionsOf(string userName)
        {
            lock (this)
                return Users.TryGetValue(userName ?? "", out var user) && user.Group != null && Groups.TryGetValue(user.Group, out var p) ? p : null;
        }

        /// <summary>The first admin user: member of the group "admin", which may do everything on every database.</summary>
        public void EnsureAdmin(string userName, string password)
        {
            lock (this)
            {
                if (!Groups.ContainsKey("admin"))
                {
                    var all = new JObject { ["name"] = "" };
                    foreach (var f in new[] { "canAccessRecordings", "canPlayRecordings", "canSaveRecordings", "canEmailRecordings", "canModifyRecordings",
                        "canDeleteRecordings", "canExportRecordingsList", "canUseExternalAudioPlayer", "canConfigureColumns", "canEditFilter" })
                        all["I/" + f] = 1;
                    var liveMonitor = new JObject();
                    foreach (var f in new[] { "canConnectLineState", "canConnectAudio", "canSaveAudio", "canControlRecording", "canMuteRecording",
                        "canProvideCallMatchingInfo", "canEditFilter" })
                        liveMonitor["I/" + f] = 1;
                    Groups["admin"] = new JObject
                    {
                        ["I/canConnectConfig"] = 1, ["I/canModifyConfig"] = 1, ["I/canChangePassword"] = 1, ["I/canEditPhoneBook"] = 1,
                        ["callBrowser"] = new JObject { ["databases"] = new JArray(all) },
                        ["liveMonitor"] = liveMonitor,
                    };
                }
                if (userName != null && !Users.ContainsKey(userName))
                {
                    var user = new UserRecord { Group = "admin", DisplayName = userName };
                    SetPassword(user, password ?? "");
                    Users[userName] = user;
                }
                Save();
            }
        }

        // ---- configuration registry: paths use '/' or '\' between keys; the last part names a value ----

        public static string[] Split(string path)
        {
            return (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public ConfigKey FindKey(string path, bool create = false)
        {
            ConfigKey key = Config;
            foreach (var part in Split(path))
            {
                if (!key.Keys.TryGetValue(part, out var next))
                {
                    if (!create)
                        return null;
                    key.Keys[part] = next = new ConfigKey();
                }
                key = next;
            }
            return key;
        }

        static string Parent(string path, out string name)
        {
            var parts = Split(path);
            name = parts.Length > 0 ? parts[parts.Length - 1] : "";
            return string.Join("/", parts.Take(Math.Max(0, parts.Length - 1)));
        }

        public string GetValue(string path)
        {
            lock (this)
            {
                var key = FindKey(Parent(path, out var name));
                return key != null && key.Values.TryGetValue(name, out var v) ? v : null;
            }
        }

        public void SetValue(string path, string value)
        {
            lock (this)
            {
                FindKey(Parent(path, out var name), true).Values[name] = value;
                Save();
            }
        }

        /// <summary>Deletes the value or the key of that name; false when neither exists.</summary>
        public bool Delete(string path)
        {
            lock (this)
            {
                var key = FindKey(Parent(path, out var name));
                bool done = key != null && name.Length > 0 && (key.Values.Remove(name) | key.Keys.Remove(name));
                if (done)
                    Save();
                return done;
            }
        }
    }
}
