// Stand-in for the recording server (not part of this code base): one SQLite connection to a
// database the clients work on. A recordings database is a folder <data>/databases/<name> with the
// calls table EyeSDN (the columns the clients read and write), its settings and one recording file
// per call (<uid>.wav); a global database (the phone book) is <data>/global/<name>.sqlite.
// Inserts, updates and deletes of EyeSDN rows are noted by temporary triggers of the connection.
// A recordings database may also be named by its folder (a storage location); recordings put into its
// "in" folder (<uid>.<ext>, as a collector delivers them) are taken into it when it is next used.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace com.selraren.RecordingServerStandIn
{
    public class SqlResult
    {
        public List<string> Columns = new List<string>();
        public List<string[]> Rows = new List<string[]>();
    }

    public class DatabaseChanges
    {
        public List<ulong> Inserted = new List<ulong>(), Updated = new List<ulong>(), Deleted = new List<ulong>();
        public bool Any => Inserted.Count + Updated.Count + Deleted.Count > 0;
    }

    public class CallDatabase : IDisposable
    {
        public const int SchemaVersion = 4;
        public const string PhoneBook = "phonebook";

        static readonly string[] IntColumns = { "port", "timeslot", "subslot", "teleservice", "setupTimeMs", "responseTimeMs", "ringTimeMs",
            "connectTimeMs", "disconnectTimeMs", "releaseTimeMs", "origination", "protocol", "pid", "relParty", "relState", "rotate", "cause",
            "charges", "sampleCount", "obift", "version" };
        static readonly string[] TextColumns = { "name", "serial", "callingParty", "callingPartyName", "calledParty", "calledPartyName",
            "connectedParty", "connectedPartyName", "redirectParty", "redirectPartyName", "channelType", "setupTime", "comment", "callType",
            "dtmf", "fingerPrint", "ext0", "ext1", "ext2", "ext3", "ext4", "ext5", "ext6", "ext7", "ext8", "ext9" };

        readonly SqliteConnection connection;

        public string Name { get; }
        public bool IsGlobal { get; }
        /// <summary>Folder of the recording files; null for a global database.</summary>
        public string Folder { get; }

        public static string RecordingsRoot(string dataDir) => Path.Combine(dataDir, "databases");

        public static IEnumerable<string> RecordingsDatabases(string dataDir)
        {
            var root = RecordingsRoot(dataDir);
            return Directory.Exists(root) ? Directory.GetDirectories(root).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal) : new string[0];
        }

        /// <summary>Opens an existing database, or with create a new one; null when there is none of that name.</summary>
        public static CallDatabase Open(string dataDir, string name, bool global, bool create = false)
        {
            if (string.IsNullOrEmpty(name) || (name.IndexOfAny(new[] { '/', '\\' }) >= 0 && !Path.IsPathRooted(name)) || name.StartsWith("."))
                return null;
            if (global)
                return name == PhoneBook ? new CallDatabase(dataDir, name, true) : null;
            if (!create && !Directory.Exists(Path.Combine(RecordingsRoot(dataDir), name)))
                return null;
            return new CallDatabase(dataDir, name, false);
        }

        CallDatabase(string dataDir, string name, bool global)
        {
            Name = name;
            IsGlobal = global;
            string file;
            if (global)
            {
                Directory.CreateDirectory(Path.Combine(dataDir, "global"));
                file = Path.Combine(dataDir, "global", name + ".sqlite");
            }
            else
            {
                Folder = Path.Combine(RecordingsRoot(dataDir), name);
                Directory.CreateDirectory(Path.Combine(Folder, "in"));
                file = Path.Combine(Folder, "calls.sqlite");
            }
            connection = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=10");
            connection.Open();
            if (global)
            {
                Execute("PRAGMA foreign_keys = ON;" +
                    "CREATE TABLE IF NOT EXISTS persons (id INTEGER PRIMARY KEY AUTOINCREMENT, key INTEGER, name TEXT, description TEXT);" +
                    "CREATE TABLE IF NOT EXISTS phonebook (id INTEGER PRIMARY KEY AUTOINCREMENT, number TEXT, person_id INTEGER REFERENCES persons(id) ON DELETE CASCADE);" +
                    "CREATE TABLE IF NOT EXISTS comments (id INTEGER PRIMARY KEY AUTOINCREMENT, person_id INTEGER REFERENCES persons(id) ON DELETE CASCADE, time TEXT, comment TEXT, uid INTEGER);");
            }
            else
            {
                Execute("CREATE TABLE IF NOT EXISTS EyeSDN (seq INTEGER PRIMARY KEY AUTOINCREMENT, uid INTEGER UNIQUE NOT NULL, "
                    + string.Join(", ", IntColumns.Select(c => c + " INTEGER DEFAULT 0").Concat(TextColumns.Select(c => c + " TEXT DEFAULT ''"))) + ");"
                    + "CREATE TABLE IF NOT EXISTS settings (name TEXT PRIMARY KEY, value TEXT);"
                    + "CREATE TEMP TABLE dbchanges (kind TEXT, uid INTEGER);"
                    + "CREATE TEMP TRIGGER ins AFTER INSERT ON main.EyeSDN BEGIN INSERT INTO dbchanges VALUES ('i', NEW.uid); END;"
                    + "CREATE TEMP TRIGGER upd AFTER UPDATE ON main.EyeSDN BEGIN INSERT INTO dbchanges VALUES ('u', NEW.uid); END;"
                    + "CREATE TEMP TRIGGER del AFTER DELETE ON main.EyeSDN BEGIN INSERT INTO dbchanges VALUES ('d', OLD.uid); END;");
            }
        }

        void Execute(string sql)
        {
            using (var cmd = new SqliteCommand(sql, connection))
                cmd.ExecuteNonQuery();
        }

        /// <summary>Runs the clients' SQL as given; every value comes back as text (null stays null).</summary>
        public SqlResult Run(string sql, IDictionary<string, object> parameters = null)
        {
            var result = new SqlResult();
            lock (connection)
            {
                ImportIncoming();
                using (var cmd = new SqliteCommand(sql, connection))
                {
                    if (parameters != null)
                        foreach (var p in parameters)
                            cmd.Parameters.AddWithValue("@" + p.Key, p.Value);
                    using (var reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0 && result.Columns.Count == 0)
                                for (int i = 0; i < reader.FieldCount; i++)
                                    result.Columns.Add(reader.GetName(i));
                            while (reader.Read())
                            {
                                var row = new string[reader.FieldCount];
                                for (int i = 0; i < row.Length; i++)
                                {
                                    var v = reader.GetValue(i);
                                    row[i] = v == null || v is DBNull ? null
                                        : v is byte[] b ? Convert.ToBase64String(b)
                                        : Convert.ToString(v, CultureInfo.InvariantCulture);
                                }
                                result.Rows.Add(row);
                            }
                        } while (reader.NextResult());
                    }
                }
            }
            return result;
        }

        static readonly object importLock = new object();

        void ImportIncoming()
        {
            if (Folder == null)
                return;
            lock (importLock)
                foreach (var file in Directory.GetFiles(Path.Combine(Folder, "in")))
                    if (ulong.TryParse(Path.GetFileNameWithoutExtension(file), out var uid))
                    {
                        using (var cmd = new SqliteCommand("INSERT OR IGNORE INTO EyeSDN (uid) VALUES (@uid);", connection))
                        {
                            cmd.Parameters.AddWithValue("@uid", (long)uid);
                            cmd.ExecuteNonQuery();
                        }
                        File.Delete(Path.Combine(Folder, uid + ".wav"));
                        File.Move(file, Path.Combine(Folder, uid + ".wav"));
                    }
        }

        /// <summary>The calls inserted, updated and deleted on this connection since the last call.</summary>
        public DatabaseChanges TakeChanges()
        {
            var changes = new DatabaseChanges();
            if (IsGlobal)
                return changes;
            lock (connection)
            {
                foreach (var row in Run("SELECT kind, uid FROM temp.dbchanges ORDER BY rowid;").Rows)
                {
                    var uid = (ulong)long.Parse(row[1]);
                    (row[0] == "i" ? changes.Inserted : row[0] == "u" ? changes.Updated : changes.Deleted).Add(uid);
                    if (row[0] == "d")
                        File.Delete(Path.Combine(Folder, uid + ".wav"));   // a deleted call takes its recording with it
                }
                Execute("DELETE FROM temp.dbchanges;");
            }
            return changes;
        }

        /// <summary>Stores a call row (column name to value) and, where given, its recording file.</summary>
        public void InsertCall(IDictionary<string, object> columns, byte[] file)
        {
            var names = columns.Keys.ToList();
            Run("INSERT INTO EyeSDN (" + string.Join(", ", names.Select(n => "[" + n + "]")) + ") VALUES ("
                + string.Join(", ", names.Select((n, i) => "@p" + i)) + ");",
                names.Select((n, i) => new KeyValuePair<string, object>("p" + i, columns[n])).ToDictionary(p => p.Key, p => p.Value));
            if (file != null)
                File.WriteAllBytes(Path.Combine(Folder, Convert.ToUInt64(columns["uid"]) + ".wav"), file);
        }

        /// <summary>The recording file of a call, or null.</summary>
        public string FileOf(ulong uid)
        {
            if (Folder == null || Run("SELECT uid FROM EyeSDN WHERE uid = @uid;", new Dictionary<string, object> { ["uid"] = (long)uid }).Rows.Count == 0)
                return null;
            var file = Path.Combine(Folder, uid + ".wav");
            return File.Exists(file) ? file : null;
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
