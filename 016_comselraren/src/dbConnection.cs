using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net.Sockets;
using com.selraren;
using com.selraren.ServiceAPI;
using System.Collections;
using System.Text.RegularExpressions;
using System.Threading;

namespace com.selraren {

    /// <summary>
    /// One TCP connection to gdbserver using a line-based text protocol. execSql serializes each
    /// command and its responses through flagLock. Results are left in instance fields such as
    /// errorCode and fileName, to be read after each call.
    /// </summary>
    public class dbConnection : IDisposable {

        // stream read timeout
        private const int streamReadTimeout = 20000;

        // TCP keep alive support
        private const int tcpKeepAliveTime = 10000;
        private const bool tcpKeepAlive = true;
        private const int tcpKeepAliveInterval = 5000;
        /// <summary>
        /// Applied while connecting so the greeting can wait indefinitely; streamReadTimeout
        /// replaces it once the stream is set up.
        /// </summary>
        private const int tcpReceiveTimeout = Int32.MaxValue;

        // connection parameters
        public String hostname;
        public int portnumber;
        public String database;
        public String[] databases;

        // database stream handles
        private TcpClient tcpClient;
        private NetworkStream networkStream;
        private BinaryReader binReader;
        private BinaryWriter binWriter;

        // protocol version
        public String version;

        // error handling
        public String errorText;
        private ArrayList record;
        public int errorCode;

        // file management
        private UInt64 uid;                  // uid of file retrieved
        private Int64 fileSize;              // size of file downloaded
        private String fileName;             // name of file downloaded
        private byte[] md5Hash;              // MD5 hash of file downloaded
        private Vaw vawState;                // vaw decypher state

        // shared input stream
        private Int32 inPtr;
        private Int32 outPtr;
        private Char[] buffer = new Char[3];
        /// <summary>
        /// Held for the whole command and response exchange so responses from concurrent calls
        /// cannot interleave.
        /// </summary>
        private Object flagLock = new Object();

        // debug state
        private bool debugPrints;

        // folders and files
        private ArrayList folders;
        private ArrayList files;
        /// <summary>
        /// Separator between fields of a record, allowing spaces around the comma.
        /// </summary>
        private Regex recordSplitRegex = new Regex(@"\] *, *\[");

        // database settings
        private List<dbSetting> dbSettings;

        enum dbResponse {EMPTY, WAITING, PROCESSING, ERROR, RECORD, FILE};
        String downloadPath;



        /// <summary>
        /// initialize database connection
        /// </summary>
        /// <param name="host">IP address or hostname of gdbserver</param>
        /// <param name="port">port number of gdbserver</param>
        /// <param name="downloadPath">path to directory of temporarily downloaded objects</param>
        private void initObject(String host, int port, String downloadPath) {
            hostname = host;
            portnumber = port;
            this.downloadPath = downloadPath;
            // Created before connecting, so SetKey and Progress can be called on any constructed
            // object.
            vawState = new Vaw("");
            connectToDB();
            // useDatabase checks names against this list, so it must be fetched first.
            getDatabases();
        }


        /// <summary>
        /// Reinitialize connection after closing; the connection will be set up with the same
        /// parameters as before.
        /// </summary>
        public void reinit() {
            if (Closed) {
                // Stale characters from the old stream are dropped before the new greeting is
                // read.
                inPtr = 0; outPtr = 0;
                connectToDB();
                getDatabases();
                // The previous database is selected again; it is null if the last selection
                // failed.
                if (!String.IsNullOrEmpty(database)) {
                    useDatabase(database);
                }
            }
        }


        // interface ------------------------------------------------------------------------------//

        /// <summary>
        /// Create object referencing gdbserver connection.
        /// </summary>
        /// <param name="host">IP address of gdbserver</param>
        /// <param name="port">port number of gdbserver</param>
        public dbConnection(String host, int port) {
            initObject(host, port, Path.GetTempPath());
        }


        /// <summary>
        /// Create object referencing gdbserver connection.
        /// </summary>
        /// <param name="downloadPath">path to directory for temporarily storing binary objects
        /// downloaded from gdbserver (file get)</param>
        /// <param name="host">IP address of gdbserver</param>
        /// <param name="port">port number of gdbserver</param>
        public dbConnection(String downloadPath, String host, int port) {
            initObject(host, port, downloadPath);
        }


        /// <summary>
        /// Create object referencing gdbserver connection and use provided database subsequently.
        /// </summary>
        /// <param name="host">IP address of gdbserver</param>
        /// <param name="port">port number of gdbserver</param>
        /// <param name="database">database to use by default</param>
        public dbConnection(String host, int port, String database) {
            initObject(host, port, Path.GetTempPath());
            useDatabase(database);
        }


        /// <summary>
        /// Create object referencing gdbserver connection and use provided database subsequently.
        /// </summary>
        /// <param name="host">IP address of gdbserver</param>
        /// <param name="port">port number of gdbserver</param>
        /// <param name="downloadPath">path to directory for temporarily storing binary objects
        /// downloaded from gdbserver (file get)</param>
        /// <param name="database">database to use by default</param>
        public dbConnection(String downloadPath, String host, int port, String database) {
            initObject(host, port, downloadPath);
            useDatabase(database);
        }


        /// <summary>
        /// Implements the Dispose interface, same as close.
        /// </summary>
        public void Dispose() {
            Close();
        }


        /// <summary>
        /// Close TCP connection with gdbserver responses.
        /// </summary>
        public void Close() {
            /* shut down connection */
            if (binReader != null) { binReader.Close(); binReader = null; }
            // Every handle is set to null after closing, so repeated Close or Dispose calls do
            // nothing and Closed reports true.
            if (binWriter != null) { binWriter.Close(); binWriter = null; }
            if (networkStream != null) { networkStream.Close(); networkStream = null; }
            if (tcpClient != null) { tcpClient.Close(); tcpClient = null; }
        }


        /// <summary>
        /// Return true if connection has been closed.
        /// </summary>
        private bool Closed {
            get {
                // A single null handle is enough to count as closed.
                return binReader == null || binWriter == null ||
                        networkStream == null || tcpClient == null;
            }
        }


        /// <summary>
        /// Connect to either IPv4 or IPv6, according to specification at application startup.
        /// </summary>
        private void connectToDB() {
            // IPv6 is tried first, then IPv4; the first family that connects is kept.
            AddressFamily[] families = {AddressFamily.InterNetworkV6, AddressFamily.InterNetwork};
            foreach (AddressFamily family in families) {
                try {
                    tcpClient = new TcpClient(family);
                    tcpClient.ReceiveTimeout = tcpReceiveTimeout;
                    tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket,
                            SocketOptionName.ReuseAddress, true);
                    // A failure of setKeepAlive is ignored; the plain KeepAlive option is still
                    // enabled.
                    setKeepAlive(tcpClient.Client, tcpKeepAliveTime, tcpKeepAliveInterval);
                    tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    tcpClient.Connect(hostname, portnumber);
                } catch {
                    tcpClient = null;
                    continue;
                }
                break;
            }
            // Both families failed to connect.
            if (tcpClient == null) { throw new BrokenDatabaseConnectionException(); }
            networkStream = tcpClient.GetStream();
            // Both the reader and the writer are built with the encoding, so it must be known
            // first.
            Encoding encoding = autoDetectEncoding();
            binReader = new BinaryReader(networkStream, encoding);
            binWriter = new BinaryWriter(networkStream, encoding);
            // NetworkStream.ReadTimeout sets the socket receive timeout and replaces
            // tcpReceiveTimeout. From here a read that waits more than 20 seconds throws an
            // IOException, which fillBuffer reports as a broken connection.
            networkStream.ReadTimeout = streamReadTimeout;

            /* fetch protocol version */
            version = readLine();
            checkResponse();
        }


        /// <summary>
        /// Setup TCP/IP keepalive messages.
        /// </summary>
        /// <param name="sock">socket to set keep alive on</param>
        /// <param name="time">wait time in milliseconds before first message is sent</param>
        /// <param name="interval">wait time in milliseconds in between messages</param>
        private bool setKeepAlive(Socket sock, UInt64 time, UInt64 interval) {
            // Builds the KeepAliveValues input: three 32-bit little-endian values for on/off, time
            // and interval in milliseconds. Only the low 32 bits of each value are packed. For
            // example, time 10000 (0x2710) becomes the bytes 10 27 00 00.
            try {
                // Array to hold input values
                Byte[] inArray = new byte[4 * 3];
                UInt64[] input = new ulong[3];

                // Pack input into Byte[]
                input[0] = (time == 0 || interval == 0) ? 0UL : 1UL;
                input[1] = time;
                input[2] = interval;
                for (int i = 0; i < input.Length; i++) {
                    inArray[(i * 4) + 3] = (byte) ((input[i] >> 24) & 0xff);
                    inArray[(i * 4) + 2] = (byte) ((input[i] >> 16) & 0xff);
                    inArray[(i * 4) + 1] = (byte) ((input[i] >>  8) & 0xff);
                    inArray[(i * 4) + 0] = (byte) ((input[i] >>  0) & 0xff);
                }

                // Create bytestream
                Byte[] outArray = BitConverter.GetBytes(0);

                // Return result
                sock.IOControl(IOControlCode.KeepAliveValues, inArray, outArray);
            } catch (Exception) {
                // Any failure returns false instead of throwing.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Automatically detect the encoding based on the start sequence of a greeting
        /// string the server sends. If UTF-16 is detected the character 'i' is stored in the
        /// input buffer without being queued. If UTF-8 is detected, the characters 'i' and
        /// 'c' are in the input buffer.
        /// </summary>
        /// <returns>detected encoding</returns>
        private Encoding autoDetectEncoding() {
            Encoding encoding = null;
            // Reads the first two raw bytes before any encoding is chosen. The reader is not
            // closed, because closing it would also close the network stream.
            BinaryReader tmpReader = new BinaryReader(networkStream);
            char c1 = (char) tmpReader.ReadByte();
            char c2 = (char) tmpReader.ReadByte();
            if (c1 != 'i') { throw new BrokenDatabaseConnectionException(); }
            switch (c2) {
                // 'i' followed by a zero byte is the first character of the greeting in UTF-16
                // little-endian.
                case '\0':
                    /* UTF-16 detected */
                    encoding = Encoding.Unicode;
                    // inPtr is not advanced, so the 'i' sits in the slot but readChar does not
                    // return it.
                    buffer[inPtr] = c1;
                    break;
                // 'i' followed by 'c' is taken as UTF-8; both bytes are queued as the start of the
                // greeting line.
                case 'c':
                    /* UTF-8 detected */
                    encoding = Encoding.UTF8;
                    buffer[inPtr] = c1; inPtr = (inPtr + 1) % buffer.Length;
                    buffer[inPtr] = c2; inPtr = (inPtr + 1) % buffer.Length;
                    break;
                default:
                    // Any other start means the peer does not use this protocol.
                    throw new BrokenDatabaseConnectionException();
            }
            return encoding;
        }


        /// <summary>
        /// Execute a given SQL statement on the gdbserver. The returned errorCode indicates
        /// whether the statement caused an error at the backend.
        /// </summary>
        /// <param name="sql">SQL statement to execute, or null if query, insert, update or delete
        /// has been executed</param>
        /// <param name="rc">callback metho to be invoked when a record is returned</param>
        /// <returns>status code, 0 indicates success</returns>
        public int execSql(String sql, recordCallback rc) {
            Monitor.Enter(flagLock);
            try {
                // A closed connection returns -1 without sending anything.
                if (Closed) {
                    /* stream has been closed */
                    errorCode = -1;
                } else {
                    // With a null or empty statement nothing is sent; only pending responses are
                    // read.
                    if (!String.IsNullOrEmpty(sql)) {
                        writeLine(sql);
                    }
                    dbResponse response;
                    Int32 recordNumber = 0;
                    while (true) {
                        response = checkResponse();
                        // '>' and '#' end a command; PROCESSING matches no branch, so the loop
                        // reads on.
                        if (response == dbResponse.EMPTY || response == dbResponse.WAITING) {

                            /* command completed */
                            break;
                        } else if (response == dbResponse.ERROR) {
                            // -1 means the stream ended or the response could not be read; nothing
                            // more will follow.
                            if (errorCode == -1) { break; }
                            int errCode = errorCode;
                            String errText = errorText;
                            // A terminating response resets errorCode and errorText to 0 and
                            // empty, so the error values are saved and restored around it. Any
                            // other response continues the loop without restoring them.
                            response = checkResponse();
                            if (response == dbResponse.EMPTY || response == dbResponse.WAITING) {
                                errorCode = errCode;
                                errorText = errText;
                                break;
                            }
                        } else if (response == dbResponse.RECORD) {
                            // recordNumber counts from 0 within this command; the record parsers
                            // treat record 0 as the first one.
                            if (rc != null) { rc.Invoke(recordNumber, record); }
                            recordNumber++;
                            continue;
                        } else if (response == dbResponse.FILE) {
                            // checkResponse has already written the file content to disk.
                            continue;
                        }
                    }
                }
            } catch {
                // Any exception, including one from the callback or from parsing, is reported as
                // one of these two types, without the original attached.
                if (!Closed) {
                    throw new BrokenDatabaseConnectionException();
                } else {
                    throw new DatabaseClosedException();
                }
            } finally {
                // Released in finally, so an exception never leaves the lock held.
                Monitor.Exit(flagLock);
            }
            return errorCode;
        }


        /// <summary>
        /// Retrieve a file from the database for a given UID and by using a password to decrypt
        /// potentially encrypted information. Return file name, size and hash value.
        /// </summary>
        /// <param name="uniqueId">UID of file being retrieved</param>
        /// <param name="password">password used for decrypting file</param>
        /// <returns>file retrieved with attributes: filename (string), hash
        /// (MD5, byte[16])</returns>
        public ArrayList getFile(UInt64 uniqueId, String password) {
            // fileName is cleared so checkResponse names a new temporary file from the server's
            // name. The key is set before the request because decryption happens while the
            // response is read.
            this.uid = uniqueId;
            this.fileSize = 0;
            this.fileName = null;
            vawState.SetKey(password);
            // For example, uid 42 sends "get 42;".
            execSql("get " + uid + ";", null);
            ArrayList result = new ArrayList(2);
            // The list is empty when the server reported an error.
            if (errorCode == 0) {
                result.Add(fileName);
                result.Add(md5Hash);
            }
            return result;
        }


        /// <summary>
        /// Retrieve a file from the database relative to the database directory and by using a
        /// password to decrypt potentially encrypted information. Return file name, size and
        /// hash value. The path to the file is written to fileName.
        /// </summary>
        /// <param name="subpath">the client generated file name</param>
        /// <param name="password">password used for decrypting file</param>
        /// <returns>file retrieved with attributes: filename (string), hash
        /// (MD5, byte[16])</returns>
        public ArrayList getFile(String subpath, String password) {
            this.fileSize = 0;
            this.fileName = null;
            // Local separators are converted to NetDirectorySeparatorChar across the whole path,
            // database name included.
            String path = database + Path.DirectorySeparatorChar + subpath;
            vawState.SetKey(password);
            execSql("file get '" + path.Replace(Path.DirectorySeparatorChar, Constants.NetDirectorySeparatorChar) +
                    "';", null);
            ArrayList result = new ArrayList(2);
            // Empty when the server reported an error or sent no file line.
            if (errorCode == 0 && fileName != null) {
                result.Add(fileName);
                result.Add(md5Hash);
            }
            return result;
        }


        /// <summary>
        /// Return a progress indicator of reading the file specifed in GET UID as a percentage.
        /// </summary>
        /// <returns>percentage from 0 to 100</returns>
        public int fileProgress() {
            return vawState.Progress();
        }


        /// <summary>
        /// Internal function that parses a single record containing first folder names, then
        /// file names and afterwards file sizes.
        /// </summary>
        /// <param name="number">record number, starting with 0 for folders, 1 for files
        /// and 2 for file sizes</param>
        /// <param name="record">actual record containing folder names, file names or file sizes</param>
        private void parseFoldersAndFiles(Int32 number, ArrayList record) {
            // Record 0 holds folder names and record 1 file names; record 2 holds the sizes, in
            // the same order as the names.
            if (number == 0) {
                folders = record;
            } else if (number == 1) {
                files = new ArrayList();
                foreach(String file in record) {
                    files.Add(new fileProperties(file));
                }
            } else {
                // The size record needs at least as many entries as there are files. A short
                // record or a non-numeric size throws, which execSql reports as a broken
                // connection.
                for (int i = 0; i < files.Count; i++) {
                    fileProperties fileProp = (fileProperties) files[i];
                    fileProp.Size = Int64.Parse((String) record[i]);
                }
            }
        }


        /// <summary>
        /// Retrieve all files associated with a database which reside under the specified
        /// path (relative to the database path). Returns an ArrayList of fileProperty
        /// objects containing the filename and the file size.
        /// </summary>
        /// <param name="path">path relative to the database's path</param>
        /// <returns>list of fileProperty objects</returns>
        public ArrayList getFileList(String path) {
            // getFileList and getDirectoryList send the same command and keep different parts of
            // the answer. If no record arrives, the list from the previous call is returned.
            execSql(("file list '" + database + Path.DirectorySeparatorChar + path +
                    "';").Replace(Path.DirectorySeparatorChar, Constants.NetDirectorySeparatorChar),
                    parseFoldersAndFiles);
            return files;
        }


        /// <summary>
        /// Retrieve all subdirectories associated with a database which reside under the
        /// specified path (relative to the database path).
        /// </summary>
        /// <param name="path">path relative to the database's path</param>
        /// <returns>list of subdirectories</returns>
        public ArrayList getDirectoryList(String path) {
            execSql(("file list '" + database + Path.DirectorySeparatorChar + path +
                    "';").Replace(Path.DirectorySeparatorChar, Constants.NetDirectorySeparatorChar),
                    parseFoldersAndFiles);
            return folders;
        }


        /// <summary>
        /// Delete a file from the database which resides under the specified path (relative
        /// to the database's path).
        /// </summary>
        /// <param name="path">path relative to the database's path</param>
        public ArrayList deleteFile(String path) {
            execSql(("file remove '" + database +
                    Path.DirectorySeparatorChar + path + "';").Replace(Path.DirectorySeparatorChar, Constants.NetDirectorySeparatorChar), null);
            ArrayList result = new ArrayList(1);
            // An empty list means success; otherwise it holds the error code as text.
            if (errorCode != 0) {
                result.Add(errorCode.ToString());
            }
            return result;
        }


        /// <summary>
        /// Return the last error number returned from the gdbserver.
        /// </summary>
        /// <returns>a non-zero value indicates an error</returns>
        public int getErrorCode() {
            return errorCode;
        }


        /// <summary>
        /// Return the size of the last file (or binary object) retrieved from the database.
        /// </summary>
        /// <returns>file size</returns>
        public Int64 getFileSize() {
            return fileSize;
        }


        /// <summary>
        /// Parses a line returned by gdbserver into a record, i.e. a string array.
        /// </summary>
        /// <param name="line">line retrieved from gdbserver</param>
        private void parseRecord(String line) {
            if (String.Compare(line, "[]") == 0) {
               record = new ArrayList();
            } else {
                // Strips the outer "[[" and "]]" and splits on "], [", so "[[a], [b]]" yields "a"
                // and "b". A line shorter than four characters other than "[]" throws.
                line = line.Substring(2, line.Length - 4);
                String[] sSplit = recordSplitRegex.Split(line);
                record = new ArrayList(sSplit);
            }
        }


        //----------------- gdbserver protocol internals ---------------------------------------//

        /// <summary>
        /// Check response from gdbserver interpret result codes and read and decrypt
        /// binary objects. The method does not return until data is available, or the connection
        /// has been shut down.
        /// </summary>
        private dbResponse checkResponse() {
            dbResponse result;
            // peekChar returns -1 only when no character could be read, that is, the stream ended
            // or the handles are closed.
            int firstChar = peekChar();
            switch (firstChar) {
                // Case values are character codes: 35 '#', 46 '.', 69 'E', 62 '>', 91 '[', and 48
                // to 57 the digits.
                case -1:
                    /* stream shut down */
                    errorCode = -1;
                    errorText = "database connection undefined";
                    result = dbResponse.ERROR;
                    break;
                case 35:
                    /* command waiting for input (uses character '#') */
                    firstChar = readChar();       // consume '#'
                    errorCode = 0;
                    errorText = "";
                    result = dbResponse.WAITING;
                    break;
                case 46:
                    /* status BUSY (uses character '.') */
                    firstChar = readChar();       // consume '.'
                    errorCode = 0;
                    errorText = "";
                    result = dbResponse.PROCESSING;
                    break;
                case 69:
                    /* an error occured */
                    String line = readLine();
                    // Error lines take the form "E...:<code>(<text>)": "E:13(text)" gives
                    // errorCode 13 and errorText "text". Only the text up to a second '(' is kept.
                    String[] errSplit = line.Split(new Char[]{':'}, 2);
                    line = errSplit[1];
                    errSplit = line.Split(new Char[]{'('});
                    errorCode = Int32.Parse(errSplit[0]);
                    errorText = errSplit[1].TrimEnd(new Char[]{')'});
                    result = dbResponse.ERROR;
                    break;
                case 62:
                    /* normal query resulting in no results (uses '>') */
                    firstChar = readChar();       // consume '>'
                    errorCode = 0;
                    errorText = "";
                    result = dbResponse.EMPTY;
                    break;
                case 91:
                    /* record response starting with a '[' */
                    line = readRecordLine();
                    parseRecord(line);
                    result = dbResponse.RECORD;
                    break;
                default:
                    /* size of file followed by its filename */
                    if (firstChar >= 48 && firstChar <= 57) {
                        // A file line is "<size> <name>"; the name may contain spaces because only
                        // the first space splits.
                        line = readLine();
                        String[] lineSplit = line.Split(new Char[]{' '}, 2);
                        if (lineSplit.Length != 2) {
                            errorCode = -1;
                            errorText = "database connection undefined";
                            result = dbResponse.ERROR;
                            break;
                        }
                        bool validFile = true;
                        fileSize = Int64.Parse(lineSplit[0]);
                        // Only the first file line after getFile names the target, because getFile
                        // clears fileName before the request. Path.GetFileName drops the server's
                        // directories, so the file lands directly in downloadPath.
                        if (String.IsNullOrEmpty(fileName)) {
                            /* create directory for temporary storing downloaded object if necessary */
                            mkdirIfNotExist(downloadPath);

                            /* create file when not already present */
                            fileName = downloadPath + Path.DirectorySeparatorChar + Path.GetFileName(
                                lineSplit[1].Replace(Constants.NetDirectorySeparatorChar,
                                        Path.DirectorySeparatorChar));
                            // Names over 255 characters keep their extension and are cut to 253
                            // minus its length, then "_" and one digit are added. With ".txt" that
                            // is 249 + 2 + 4 = 255 characters. Suffixes 0 to 9 are tried and the
                            // first unused one is taken.
                            if (fileName.Length > 255) {
                                String ext = Path.GetExtension(fileName);
                                validFile = false;
                                for (int i = 0; i <= 9; i++) {
                                    fileName = fileName.Remove(253-ext.Length) + "_" + i + ext;
                                    if (!File.Exists(fileName)) {
                                        validFile = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (validFile) {
                            // The file content is read from binReader directly, not through the
                            // ring buffer.
                            vawState.VawDecryptLifeStream(binReader, fileName, fileSize, out md5Hash);
                            result = dbResponse.FILE;
                        } else {
                            // All ten shortened names already exist.
                            errorCode = -1;
                            errorText = "no valid name for temporary file";
                            result = dbResponse.ERROR;
                        }
                    } else {
                        errorCode = -1;
                        errorText = "database connection undefined";
                        result = dbResponse.ERROR;
                    }
                    break;
            }
            return result;
        }


        /// <summary>
        /// Check if a directory exists, and if not, create a new one.
        /// </summary>
        /// <param name="path">path verified for existance and maybe created</param>
        private static void mkdirIfNotExist(String path) {
            FileInfo fileInfo = new FileInfo(path);
            // Up to ten attempts 100 ms apart; after the last failure nothing is thrown, so the
            // problem shows only when the file is created.
            if (!fileInfo.Exists) {
                for (int i = 0; i < 10; i++) {
                    try {
                        Directory.CreateDirectory(path);
                    } catch {
                        Thread.Sleep(100);
                        continue;
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Return list of databases, sorted in list of Strings.
        /// </summary>
        /// <param name="number">record number, starting at zero</param>
        /// <param name="record">record, containing list of database names</param>
        private void setDb(Int32 number, ArrayList record) {
            // Only the first record is used; names are converted back to local separators.
            if (number == 0) {
                databases = new String[record.Count];
                for (int i = 0; i < record.Count; i++) {
                    databases[i] = ((String) record[i]).Replace(Constants.NetDirectorySeparatorChar,
                            Path.DirectorySeparatorChar);
                }
            }
        }


        /// <summary>
        /// Execute a SHOW DATABASES statement at the backend and return list of available databases.
        /// </summary>
        /// <returns>list of database names</returns>
        private String[] getDatabases() {
            // Reset first so the result is null when the server sends no record.
            databases = null;
            execSql("show databases;", setDb);
            return databases;
        }


        /// <summary>
        /// Use a specified database throughout.
        /// </summary>
        /// <param name="databaseName">database to use</param>
        /// <exception cref="com.selraren.InvalidDatabaseException">exception thrown
        /// when an invalid database is specified</exception>
        public void useDatabase(String databaseName) {
            foreach (String dbase in databases) {
                // String.Compare here is case-sensitive and culture-sensitive; only names from the
                // list fetched at connect can be selected.
                if (String.Compare(dbase, databaseName) == 0) {
                    execSql("use '" +
                            databaseName.Replace(Path.DirectorySeparatorChar,
                            Constants.NetDirectorySeparatorChar) + "';", null);
                    if (errorCode == 0) {
                        database = databaseName;
                        // Sent only after a successful selection.
                        execSql("progress 1;", null);
                    } else {
                        database = null;
                        // Error 13 throws; any other error only leaves database null and errorCode
                        // set for the caller.
                        if (errorCode == 13) { throw new DatabaseBusyException(); }
                    }
                    return;
                }
            }
            throw new InvalidDatabaseException();
        }


        /// <summary>
        /// Select a global database at gdbserver. The method throws a DatabaseBusyException
        /// when the server tries to lock a database which has already been locked by someone
        /// else, or an InvalidDatabaseException when the answer from gdbserver indicates the
        /// database cannot be used.
        /// </summary>
        /// <param name="databaseName">name of global database to use from now on</param>
        /// <exception cref="com.selraren.InvalidDatabaseException">exception thrown when
        /// database is invalid</exception>
        /// <exception cref="com.selraren.DatabaseBusyException">exception thrown when
        /// database is already in use</exception> 
        public void openGlobalDatabase(String databaseName) {
            // Unlike useDatabase, the name is neither checked against databases nor converted to
            // NetDirectorySeparatorChar, and every error throws.
            execSql("open global '" + databaseName + "';", null);
            if (errorCode == 0) {
                database = databaseName;
                execSql("progress 1;", null);
            } else {
                database = null;
                if (errorCode == 13) {
                    throw new DatabaseBusyException();
                } else {
                    throw new InvalidDatabaseException();
                }
            }
        }


        /// <summary>
        /// Internal method for parsing database settings received by gdbserver.
        /// </summary>
        /// <param name="number">number of record, 0, 1, 2, ...</param>
        /// <param name="record">record containing settings names and values</param>
        private void parseDbSettings(Int32 number, ArrayList record) {
            // Record 0 only starts a new list and its contents are ignored; later records count
            // only with exactly two fields, name and value.
            if (number == 0) {
                dbSettings = new List<dbSetting>();
                return;
            }
            if (record.Count == 2) {
                dbSettings.Add(new dbSetting((String) record[0], (String) record[1]));
            }
        }


        /// <summary>
        /// Return all database settings with their names and values.
        /// </summary>
        /// <returns>collection of database settings</returns>
        public ICollection<dbSetting> getDbSettings() {
            // Stays null when the server sends no record.
            dbSettings = null;
            execSql("settings get;", parseDbSettings);
            return dbSettings;
        }


        /// <summary>
        /// Return true if data is available at dbConnection object.
        /// </summary>
        /// <returns>if true data is available</returns>
        public bool dataAvailable() {
            // DataAvailable is checked first so peekChar does not block waiting on the socket.
            if (!Closed && networkStream.DataAvailable && peekChar() != -1)
                return true;
            return false;
        }


        /// <summary>
        /// Fill output buffer with next incoming character and handle circular character buffer.
        /// An I/O failure while reading is reported as a broken database connection.
        /// </summary>
        private void fillBuffer() {
            if (!Closed) {
                try {
                    // Reads one char; a result of 0 leaves inPtr unchanged, which peekChar reports
                    // as -1.
                    Int32 read = binReader.Read(buffer, inPtr, 1);
                    inPtr = (inPtr + read) % buffer.Length;
                } catch (IOException) {
                    // Read timeouts also surface as IOException and end up here.
                    throw new BrokenDatabaseConnectionException();
                }
            }
        }


        /// <summary>
        /// Peek next character from network stream for inspection without consuming it.
        /// </summary>
        /// <returns>next character in the input buffer</returns>
        private int peekChar() {
            if (inPtr == outPtr)
                fillBuffer();
            if (inPtr == outPtr)
                return -1;
            // outPtr is not advanced, so the char stays queued for readChar.
            return buffer[outPtr];
        }


        /// <summary>
        /// Echo network character for debugging purposes.
        /// </summary>
        /// <param name="c">character to echo on console</param>
        private void echoNetworkChar(Char c) {
            if (debugPrints)
                Console.Write(c);
        }


        /// <summary>
        /// Read a character from the network stream, handle character buffer circulation.
        /// </summary>
        /// <returns>character read from network stream</returns>
        private char readChar() {
            if (inPtr == outPtr)
                fillBuffer();
            // Unlike peekChar, running out of input here is an error.
            if (inPtr == outPtr)
                throw new BrokenDatabaseConnectionException();
            char c = buffer[outPtr];
            outPtr = (outPtr + 1) % buffer.Length;
            echoNetworkChar(c);
            return c;
        }


        /// <summary>
        /// Read a line from network stream up a CR, LF or NULL character and eat up this character at the end,
        /// mostly used during the handshake of new database connections.
        /// </summary>
        /// <returns>text line received over network connection</returns>
        private String readLine() {
            Char c;
            StringBuilder result = new StringBuilder();
            while (true) {
                c = readChar();
                if (c == '\r' || c == '\n' || c == 0) {
                    // CR LF is consumed as one terminator; a lone CR also ends the line.
                    if (c == '\r' && peekChar() == '\n') { c = readChar(); }
                    return result.ToString();
                }
                result.Append(c);
            }
        }


        /// <summary>
        /// Read a record line from network stream up to a matching closing square bracket. Eat
        /// up carriage-return and line-feed characters at the end.
        /// </summary>
        /// <returns>text line received over network connection</returns>
        private String readRecordLine() {
            Char c;
            Int32 brackets = 0;
            StringBuilder result = new StringBuilder();
            while (true) {
                c = readChar();
                if (c == '[') {
                    ++brackets;
                } else if (c == ']') {
                    --brackets;
                }
                // Line ends are only recognised outside brackets, so newlines inside fields are
                // kept.
                if (brackets == 0) {
                    if (c == '\r' || c == '\n' || c == 0) {
                        if (c == '\r' && peekChar() == '\n') { c = readChar(); }
                        return result.ToString();
                    }
                    result.Append(c);
                } else {
                    result.Append(c);
                }
            }
        }


        /// <summary>
        /// Write a character to network stream.
        /// </summary>
        /// <param name="c">character written to network stream</param>
        private void writeChar(Char c) {
            echoNetworkChar(c);
            binWriter.Write(c);
        }


        /// <summary>
        /// Write a string followed by a unix line feed.
        /// </summary>
        /// <param name="str">string to write</param>
        private void writeLine(String str) {
            Char c;
            foreach(Char foreachChar in str) {
                c = foreachChar;
                writeChar(c);
            }
            // Debug prints use CR LF; otherwise only LF is sent.
            if (debugPrints)
                writeChar('\r');
            writeChar('\n');
            // Flushed per line so the server receives the whole command before execSql waits for
            // its response.
            writeFlush();
        }


        /// <summary>
        /// Flush buffered output buffer explicitly, order important when running multithreaded.
        /// </summary>
        private void writeFlush() {
            binWriter.Flush();
        }
    }
}
