/*
 * Talks to a line-based database service on BaseTcpPort + 1. Connecting reads a version banner and
 * then the list of databases. Each command is one written line, answered by a stream of responses
 * that CheckResponse sorts by their first character. DoExecSql is the path every command takes: it
 * writes the SQL, then reads responses until a prompt and hands records, saved files or text blobs
 * to callbacks. A background poll thread shares the same connection to spot database changes, so
 * foreground commands stop it first and restart it afterwards. The thread itself holds flagLock
 * around its own exchanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace com.selraren.ServiceAPI.Rel4
{
    internal class DatabaseServiceClient : ServiceClient, IDatabaseServiceClient
    {
        /// <summary>
        /// Used with a split count of 2, so only the first space separates: "1024 my file.txt"
        /// gives "1024" and "my file.txt".
        /// </summary>
        private static readonly char[] blank = new[] { ' ' };
        /// <summary>
        /// Splits a record body between fields once the outer brackets are stripped: "a], [b"
        /// becomes "a" and "b", with any spaces around the comma allowed.
        /// </summary>
        private static readonly Regex recordSplitRegex = new Regex(@"\] *, *\[", RegexOptions.Compiled);

        private Connection connection;
        /// <summary>
        /// Held only by the poll thread around its own DoExecSql calls; foreground calls stop the
        /// thread instead of taking this lock.
        /// </summary>
        private readonly object flagLock = new object();
        private string[] databases;
        /// <summary>
        /// Keyed by the password passed to GetFile and used by CheckResponse to write incoming file
        /// streams; its Progress backs FileProgress.
        /// </summary>
        private readonly Vaw vawState = new Vaw("");
        /// <summary>
        /// Index sent in "poll n;". CheckPollResponse sets it to one past the last index the server
        /// reported.
        /// </summary>
        private long pollIdx;
        private DatabaseChangeNotficationDelegate databaseChanged;
        private Thread thread;
        /// <summary>
        /// Manual-reset event that tells the poll loop to end. It also serves as the lock that
        /// keeps thread start and stop from overlapping.
        /// </summary>
        private EventWaitHandle threadExitEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Set only by UseDatabase and cleared by Disconnect. StartPollThread needs both this flag
        /// and a registered handler.
        /// </summary>
        private bool pollThreadEnabled;
        private bool disposedValue;
        /// <summary>
        /// Directory for downloaded files, the system temp directory unless SetDownloadPath changes
        /// it.
        /// </summary>
        private string downloadPath = Path.GetTempPath();

        public DatabaseServiceClient()
            : base(null, 0, null, null, null)
        {
        }

        public DatabaseServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
		: base(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential) {
        }

        /// <summary>
        /// Opens the connection on BaseTcpPort + 1 (port 5000 gives 5001), then parses the banner
        /// line. CheckResponse then consumes the prompt after the banner. Any failure in that block
        /// disconnects and is wrapped in BrokenConnectionException. GetDatabases runs outside the
        /// try, so its exceptions reach the caller unwrapped.
        /// </summary>
        public override void Connect()
        {
            try
            {
                connection = new Connection(Host, BaseTcpPort + 1, Connection.ServiceType.IciS, 20000);
                connection.Connect();
                ParseVersionInformation(connection.ReadLine());
                CheckResponse();
            }
            catch (Exception ex)
            {
                Disconnect();
                throw new BrokenConnectionException("Could not connect to database", ex);
            }
            GetDatabases();
        }

        /// <summary>
        /// Selects the previous database again through UseDatabase, which also re-enables polling.
        /// That name must still be in the freshly read list, or InvalidDatabaseException is thrown.
        /// </summary>
        public void Reconnect()
        {
            Disconnect();
            Connect();
            if (!String.IsNullOrEmpty(Database))
                UseDatabase(Database);
        }

        /// <summary>
        /// Polling is disabled before the connection is released so the thread is not left using a
        /// disposed connection. Clearing the field before disposing makes a second call do nothing.
        /// </summary>
        public override void Disconnect()
        {
            DisablePollThread();
            var conn = connection;
            connection = null;
            conn?.Dispose();
        }

        public string Version { get; private set; }

        public bool RequiresAuthentication => false;

        public ICredential Credential { get; private set; }

        /// <summary>
        /// Only the first call has an effect, and only a call with disposing true disconnects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                    Disconnect();
                disposedValue = true;
            }
        }

        public void Dispose() => Dispose(true);

        public void SetDownloadPath(string downloadPath) => this.downloadPath = downloadPath;

        public string Database { get; private set; }

        public IEnumerable<string> Databases => databases;

        public int SchemaVersion { get; private set; }

        public int FileProgress => vawState.Progress();

        public void ExecSqlGetRecords(string sql, HandleDatabaseRecordDelegate rh) => DoExecSql(sql, rh, null, null);

        /// <summary>
        /// Keeps the name and hash from the last file response of the command. Both stay null if
        /// the server sent no file.
        /// </summary>
        private string ExecSqlGetFile(string sql, out byte[] md5Hash)
        {
            string ret = null;
            byte[] _md5 = null;
            DoExecSql(sql, null, (fileName, fileSize, md5) => { _md5 = md5; ret = fileName; }, null);
            md5Hash = _md5;
            return ret;
        }

        private string ExecSqlGetBlob(string sql)
        {
            string ret = null;
            DoExecSql(sql, null, null, (blob) => { ret = blob; });
            return ret;
        }

        /// <summary>
        /// Runs a command and discards any records, files or blobs, but still throws on server
        /// errors.
        /// </summary>
        public void ExecSql(string sql) => DoExecSql(sql, null, null, null, true);


        /// <summary>
        /// Foreground callers stop the poll thread so it stops using the connection, and the
        /// finally block restarts it. The poll thread passes false and holds flagLock instead. A
        /// null or empty sql sends nothing and only reads responses already pending, which is how
        /// CheckPollResponse collects poll answers. The loop ends on a '&gt;' prompt or an internal
        /// error code -1. A '#' response returns at once.
        /// </summary>
        private void DoExecSql(string sql, HandleDatabaseRecordDelegate rh, HandleFileDelegate fh, HandleBlobDelegate bh, bool stopStartPollThread = true)
        {
            if (stopStartPollThread)
                StopPollThread();
            else
                Monitor.Enter(flagLock);
            try
            {
                if (connection.Closed)
                    throw new ConnectionClosedException();
                if (!String.IsNullOrEmpty(sql))
                {
                    try
                    {
                        // A failed write is reported as ConnectionClosedException if the
                        // connection reports itself closed, otherwise as
                        // BrokenConnectionException.
                        connection.WriteLine(sql);
                    }
                    catch
                    {
                        if (connection.Closed)
                            throw new ConnectionClosedException();
                        throw new BrokenConnectionException();
                    }
                }
                // read response
                int line = 0;
                // Column names taken from the first record row, used to key every later row.
                ArrayList names = null; // for records
                while (true)
                {
                    DbResponse resp;
                    try
                    {
                        // Processing ('.') responses match none of the checks below, so the loop
                        // simply reads again.
                        resp = CheckResponse();
                    }
                    catch
                    {
                        if (connection.Closed)
                            throw new ConnectionClosedException();
                        throw new BrokenConnectionException();
                    }
                    if (resp.Type == DbResponse.TypeEnum.Empty)
                        break;
                    if (resp.Type == DbResponse.TypeEnum.Waiting)
                        return;
                    if (resp.Type == DbResponse.TypeEnum.Error)
                    {
                        DbResponseError er = (DbResponseError)resp;
                        // Code -1 is produced locally by CheckResponse for end of stream or
                        // unrecognized input, and it ends the response rather than throwing.
                        if (er.ErrorCode == -1)
                            break;
                        try
                        {
                            // A server error is only thrown once the following response is a
                            // prompt. If anything else follows, that response is dropped and
                            // reading continues.
                            resp = CheckResponse();
                        }
                        catch
                        {
                            if (connection.Closed)
                                throw new ConnectionClosedException();
                            throw new BrokenConnectionException();
                        }
                        if (resp.Type == DbResponse.TypeEnum.Empty || resp.Type == DbResponse.TypeEnum.Waiting)
                            throw new DatabaseSqlException(er.ErrorCode, er.ErrorText);
                        continue;
                    }
                    if (resp.Type == DbResponse.TypeEnum.Record)
                    {
                        var rec = (DbResponseRecord)resp;
                        var record = new Dictionary<string, object>();
                        if (line == 0)
                        {
                            names = rec.Record;
                            for (int i = 0; i < rec.Record.Count; ++i)
                                record[(string)names[i]] = null;
                        }
                        else
                        {
                            for (int i = 0; i < rec.Record.Count; ++i)
                                record[(string)names[i]] = rec.Record[i];
                        }
                        // line counts the header too, so data rows reach the callback from 1
                        // upward.
                        rh?.Invoke(line, record);
                        ++line;
                    }
                    else if (resp.Type == DbResponse.TypeEnum.File)
                    {
                        var rec = (DbResponseFile)resp;
                        fh?.Invoke(rec.FileName, rec.FileSize, rec.Md5Hash);
                    }
                    else if (resp.Type == DbResponse.TypeEnum.Blob)
                    {
                        var rec = (DbResponseBlob)resp;
                        bh?.Invoke(rec.Blob);
                    }
                }
            }
            finally
            {
                if (stopStartPollThread)
                    StartPollThread();
                else
                    Monitor.Exit(flagLock);
            }
        }

        /// <summary>
        /// The key must be set before the command, because CheckResponse uses it while saving the
        /// incoming file. Returns the saved path inside downloadPath, or null if no file arrived.
        /// </summary>
        public string GetFile(ulong uniqueId, string password, out byte[] md5Hash)
        {
            vawState.SetKey(password);
            return ExecSqlGetFile($"get {uniqueId};", out md5Hash);
        }

        /// <summary>
        /// Accepts only names from the list read by GetDatabases, matched with string.CompareTo.
        /// The local directory separator is turned back into a backslash for the server. On success
        /// it enables progress reporting and polling. Server error 13 becomes DatabaseBusyException
        /// and any other SQL error becomes InvalidDatabaseException; both clear Database.
        /// </summary>
        public void UseDatabase(string databaseName)
        {
            foreach (var dbName in Databases)
            {
                if (dbName.CompareTo(databaseName) == 0)
                {
                    try
                    {
                        ExecSql("use '" + databaseName.Replace(Path.DirectorySeparatorChar, '\\') + "';");
                        Database = databaseName;
                        ExecSql("progress 1;");
                        EnablePollThread();
                        return;
                    }
                    catch (DatabaseSqlException ex)
                    {
                        Database = null;
                        if (ex.ErrorCode == 13)
                            throw new DatabaseBusyException();
                        throw new InvalidDatabaseException();
                    }
                }
            }
            throw new InvalidDatabaseException();
        }

        /// <summary>
        /// Unlike UseDatabase, the name is not checked against the list or converted, and polling
        /// is not enabled.
        /// </summary>
        public void OpenGlobalDatabase(string databaseName)
        {
            try
            {
                ExecSql("open global '" + databaseName + "';");
                Database = databaseName;
                ExecSql("progress 1;");
            }
            catch (DatabaseSqlException ex)
            {
                Database = null;
                if (ex.ErrorCode == 13)
                    throw new DatabaseBusyException();
                throw new InvalidDatabaseException();
            }
        }

        /// <summary>
        /// The header row creates the list, and rows with other than two columns are skipped.
        /// Returns null when the server sent no rows at all.
        /// </summary>
        public ICollection<AuxDatabaseParameter> GetAuxDatabaseParameters()
        {
            List<AuxDatabaseParameter> dbParameters = null;
            ExecSqlGetRecords("settings get;", (number, record) =>
            {
                if (number == 0)
                    dbParameters = new List<AuxDatabaseParameter>();
                else if (record.Count == 2)
                    dbParameters.Add(new AuxDatabaseParameter((string)record["name"], (string)record["value"]));
            });
            return dbParameters;
        }

        /// <summary>
        /// Returns the state from the last two-column data row, or null if there was none.
        /// </summary>
        public string GetDatabaseState(string databaseName)
        {
            string state = null;
            ExecSqlGetRecords("info " + databaseName + ";", (number, record) =>
            {
                if (number != 0 && record.Count == 2)
                    state = (string)record["state"];
            });
            return state;
        }

        /// <summary>
        /// Splits the banner on single spaces, skips the first word and reads the rest as key-value
        /// pairs. "Srv Version 1.0 Schema 7" sets Version to "1.0" and SchemaVersion to 7. A schema
        /// value that is not a number gives 0.
        /// </summary>
        private void ParseVersionInformation(string version)
        {
            string[] versionArray = version.Split(' ');
            for (int i = 1; i < versionArray.Length - 1; i += 2)
            {
                if (versionArray[i] == "Version")
                    Version = versionArray[i + 1];
                if (versionArray[i] == "Schema")
                {
                    int.TryParse(versionArray[i + 1], out int schemaVersion);
                    SchemaVersion = schemaVersion;
                }
            }
        }

        /// <summary>
        /// "[]" gives an empty list. Otherwise two characters are cut from each end, so "[[a],
        /// [b]]" becomes "a], [b" before splitting. Fields stay as raw strings.
        /// </summary>
        private ArrayList ParseRecord(string line)
        {
            ArrayList record = null;
            if (line.CompareTo("[]") == 0)
                record = new ArrayList();
            else
            {
                line = line.Substring(2, line.Length - 4);
                record = new ArrayList(recordSplitRegex.Split(line));
            }
            return record;
        }

        /// <summary>
        /// Reads one character at a time while counting bracket depth, so CR, LF or NUL inside
        /// brackets stays part of a field. Only at depth 0 do they end the line, and CRLF is taken
        /// as one ending. "[[a\nb]]\r\n" returns "[[a\nb]]".
        /// </summary>
        private string ReadRecordLine()
        {
            StringBuilder sb = new StringBuilder();
            int depth = 0;
            while (true)
            {
                var c = connection.ReadChar();
                if (c == '[')
                    ++depth;
                else if (c == ']')
                    --depth;
                if (depth == 0)
                {
                    if (c == '\r' || c == '\n' || c == '\0')
                    {
                        if (c == '\r' && connection.PeekChar() == '\n')
                            c = connection.ReadChar();
                        return sb.ToString();
                    }
                    else
                        sb.Append(c);
                }
                else
                    sb.Append(c);
            }
        }

        /// <summary>
        /// Peeks the first character to choose the response kind. Only '.', '#' and '&gt;' are
        /// single characters; the others read a whole line plus any payload.
        /// </summary>
        private DbResponse CheckResponse()
        {
            DbResponse response;
            string line;
            string[] lineItems;
            var c = connection.PeekChar();
            switch (c)
            {
            case '.':
                c = connection.ReadChar();
                response = new DbResponseProcessing();
                break;
            case '#':
                c = connection.ReadChar();
                response = new DbResponseWaiting();
                break;
            case '>':
                c = connection.ReadChar();
                response = new DbResponseEmpty();
                break;
            case 'E':
                // Error lines look like "prefix:code(text)". "Error:13(locked)" gives code 13 and
                // text "locked". A code that is not a number throws, and DoExecSql reports that as
                // a broken connection.
                line = connection.ReadLine();
                lineItems = line.Split(new[] { ':' }, 2);
                line = lineItems[1];
                lineItems = line.Split(new[] { '(' });
                response = new DbResponseError(int.Parse(lineItems[0]), lineItems[1].TrimEnd(new[] { ')' }));
                break;
            // A peek result of -1 marks the end of the stream.
            case -1:
                response = new DbResponseError(-1, "database connection undefined");
                break;
            case 'B':
                {
                    // Blob form: "B <length>" followed by exactly that many characters of text.
                    line = connection.ReadLine();
                    string[] s = line.Split(blank, 2);
                    if (s.Length != 2)
                    {
                        response = new DbResponseError(-1, "database connection undefined");
                        break;
                    }
                    var textLength = int.Parse(s[1]);
                    response = new DbResponseBlob(connection.Read(textLength));
                    break;
                }
            default:
                if (c >= '0' && c <= '9')
                {
                    // File form: "<size> <name>" followed by size bytes of stream. Only the last
                    // path part of the name is kept, with backslashes treated as separators: "1024
                    // dir\report.pdf" saves to downloadPath/report.pdf. Paths of 255 characters or
                    // fewer are used as they are, even when the file already exists.
                    line = connection.ReadLine();
                    string[] s = line.Split(blank, 2);
                    if (s.Length != 2)
                    {
                        response = new DbResponseError(-1, "database connection undefined");
                        break;
                    }
                    bool ok = true;
                    ServiceClientBase.MkdirIfNotExist(downloadPath);
                    var tempPath = downloadPath + Path.DirectorySeparatorChar + Path.GetFileName(s[1].Replace('\\', Path.DirectorySeparatorChar));
                    // The path is cut to 253 minus the extension length, then "_0" to "_9" and the
                    // extension are added, making 255 characters. The first free name wins. If all
                    // ten exist, a -1 error is returned and DoExecSql ends the response.
                    if (tempPath.Length > 255)
                    {
                        var ext = Path.GetExtension(tempPath);
                        ok = false;
                        for (int i = 0; i <= 9; ++i)
                        {
                            tempPath = tempPath.Remove(253 - ext.Length) + "_" + i + ext;
                            if (!File.Exists(tempPath))
                            {
                                ok = true;
                                break;
                            }
                        }
                    }
                    if (ok)
                    {
                        var fileSize = long.Parse(s[0]);
                        vawState.VawDecryptLifeStream(connection.BinaryReader, tempPath, fileSize, out var hash);
                        response = new DbResponseFile(tempPath, fileSize, hash);
                    }
                    else
                        response = new DbResponseError(-1, "no valid name for temporary file");
                    break;
                }
                else if (c == '[')
                {
                    line = ReadRecordLine();
                    response = new DbResponseRecord(ParseRecord(line));
                    break;
                }
                else
                {
                    response = new DbResponseError(-1, "database connection undefined");
                    break;
                }
            }
            return response;
        }

        /// <summary>
        /// Only the header row is used: its column names are the database names, with backslashes
        /// changed to the local separator. databases stays null if no row arrives.
        /// </summary>
        private IEnumerable<string> GetDatabases()
        {
            databases = null;
            ExecSqlGetRecords("show databases;", (number, record) =>
            {
                if (number == 0)
                {
                    databases = new string[record.Count];
                    int i = 0;
                    foreach (var k in record.Keys)
                        databases[i++] = k.Replace('\\', Path.DirectorySeparatorChar);
                }
            });
            return Databases;
        }

        /// <summary>
        /// Characters sent as a backslash plus a code letter. Escape doubles backslashes
        /// themselves.
        /// </summary>
        private static readonly IDictionary<char, char> escapeMap = new Dictionary<char, char>
        {
            { '\n', 'n' },
            { '\r', 'r' },
            { ' ', 'b' },
            { ';', 's' },
        };

        /// <summary>
        /// With a map, "a b;" becomes "a\bb\s". A null string gives an empty string. A null map
        /// copies the text unchanged, backslashes included.
        /// </summary>
        private static string Escape(string str, IDictionary<char, char> charMap)
        {
            StringBuilder sb = new StringBuilder();
            if (str != null)
            {
                foreach (var c in str)
                {
                    if (charMap != null)
                    {
                        if (c == '\\')
                            sb.Append("\\\\");
                        else
                        {
                            if (charMap.TryGetValue(c, out char newChar))
                            {
                                sb.Append('\\');
                                sb.Append(newChar);
                            }
                            else
                                sb.Append(c);
                        }
                    }
                    else
                        sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the text of the last blob response, or null if none arrived.
        /// </summary>
        public string GetUserData(string topic) => ExecSqlGetBlob("user settings get " + topic + ";");

        public void SetUserData(string topic, string content)
        {
            // Only content is escaped, so spaces or semicolons in it cannot split or end the
            // command. topic is inserted as given.
            ExecSql("user settings set " + topic + " " + Escape(content, escapeMap) + ";");
        }

        public void ChangePassword(SecureString oldPassword, SecureString newPassword)
        {
            throw new NotImplementedException();
        }

        public void UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
        {
        }

        public UserInfo GetUserInfo() => throw new NotImplementedException();

        /// <summary>
        /// Replaces any earlier handler after stopping its thread. A new thread starts only when
        /// UseDatabase has enabled polling, and a null handler just unregisters.
        /// </summary>
        public void RegisterDatabaseChangeNotification(DatabaseChangeNotficationDelegate databaseChanged)
        {
            UnregisterDatabaseChangeNotification();
            if (databaseChanged != null)
            {
                this.databaseChanged = databaseChanged;
                StartPollThread();
            }
        }

        public void UnregisterDatabaseChangeNotification()
        {
            StopPollThread();
            databaseChanged = null;
        }

        /// <summary>
        /// The thread sends a first poll, then checks for incoming data every 100 ms until the exit
        /// event is set. When data arrives, it reads the poll answer, arms the next poll and calls
        /// the handler with null arguments. On exit it sends "cancel;" and drains the reply. Any
        /// exception ends the thread silently.
        /// </summary>
        private void StartPollThread()
        {
            if (pollThreadEnabled && databaseChanged != null)
            {
                lock (threadExitEvent)
                {
                    if (thread != null && thread.IsAlive)
                        return;
                    threadExitEvent.Reset();
                    thread = new Thread(() =>
                    {
                        try
                        {
                            DoExecSql($"poll {pollIdx};", null, null, null, false);
                            do
                            {
                                if (CheckPollResponse())
                                {
                                    DoExecSql($"poll {pollIdx};", null, null, null, false);
                                    databaseChanged?.Invoke(null, null, null);
                                }
                            } while (!threadExitEvent.WaitOne(100));
                            DoExecSql("cancel;", (number, record) => { }, null, null, false);
                        }
                        catch { }
                    });
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Signals the loop, waits up to 500 ms for a clean exit, then aborts the thread and waits
        /// up to another 1000 ms.
        /// </summary>
        private void StopPollThread()
        {
            lock (threadExitEvent)
            {
                if (thread != null)
                {
                    threadExitEvent.Set();
                    if (!thread.Join(500))
                    {
                        thread.Abort();
                        thread.Join(1000);
                    }
                    thread = null;
                }
            }
        }

        private void EnablePollThread()
        {
            pollThreadEnabled = true;
            StartPollThread();
        }

        private void DisablePollThread()
        {
            pollThreadEnabled = false;
            StopPollThread();
        }

        /// <summary>
        /// False while disconnected, so polling reads nothing then.
        /// </summary>
        private bool DataAvailable => connection == null ? false : connection.DataAvailable;

        /// <summary>
        /// Sends nothing and reads the answer to the earlier poll. The first column name of the
        /// header is parsed as the last change index, and pollIdx becomes one past it: header
        /// [[42]] gives 43. With no record it becomes 1.
        /// </summary>
        private bool CheckPollResponse()
        {
            bool ret = DataAvailable;
            if (ret)
            {
                long lastPollIdx = 0;
                DoExecSql(null, (number, record) =>
                {
                    foreach (var r in record.Keys)
                    {
                        lastPollIdx = long.Parse(r);
                        break;
                    }
                }, null, null, false);
                pollIdx = lastPollIdx + 1;
            }
            return ret;
        }

        /// <summary>
        /// Typed result of one CheckResponse call; each subclass below carries the payload of one
        /// response kind.
        /// </summary>
        private abstract class DbResponse
        {
            protected DbResponse(TypeEnum type)
            {
                Type = type;
            }

            public TypeEnum Type { get; private set; }

            public enum TypeEnum
            {
                Empty,
                Waiting,
                Processing,
                Error,
                Record,
                File,
                Blob
            }
        }

        private class DbResponseEmpty : DbResponse
        {
            public DbResponseEmpty() : base(TypeEnum.Empty)
            {
            }
        }

        private class DbResponseWaiting : DbResponse
        {
            public DbResponseWaiting() : base(TypeEnum.Waiting)
            {
            }
        }

        private class DbResponseProcessing : DbResponse
        {
            public DbResponseProcessing() : base(TypeEnum.Processing)
            {
            }
        }

        private class DbResponseError : DbResponse
        {
            public DbResponseError(int errorCode, string errorText) : base(TypeEnum.Error)
            {
                ErrorCode = errorCode;
                ErrorText = errorText;
            }

            public int ErrorCode { get; private set; }
            public string ErrorText { get; private set; }
        }

        private class DbResponseRecord : DbResponse
        {
            public DbResponseRecord(ArrayList record) : base(TypeEnum.Record)
            {
                this.Record = record;
            }

            public ArrayList Record { get; private set; }
        }

        private class DbResponseFile : DbResponse
        {
            public DbResponseFile(string fileName, long fileSize, byte[] md5Hash) : base(TypeEnum.File)
            {
                this.FileName = fileName;
                this.FileSize = fileSize;
                this.Md5Hash = md5Hash;
            }

            public string FileName { get; private set; }
            public long FileSize { get; private set; }
            public byte[] Md5Hash { get; private set; }
        }

        private class DbResponseBlob : DbResponse
        {
            public DbResponseBlob(string blob) : base(TypeEnum.Blob)
            {
                Blob = blob;
            }

            public string Blob { get; private set; }
        }

        private delegate void HandleFileDelegate(string fileName, long fileSize, byte[] md5Hash);

        private delegate void HandleBlobDelegate(string blob);
    }
}
