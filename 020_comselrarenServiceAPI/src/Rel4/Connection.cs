/*
 * Opens a TCP connection to a service by host name or IP address and wraps it in a character
 * reader and writer. Connect picks the address family, TcpConnect opens the socket with keep-alive
 * and a five-second connect limit, and OpenBinaryStream fixes the text encoding; for the IciS
 * service it does this by reading the first two bytes the server sends. The socket, stream,
 * reader, writer and a small look-ahead buffer are held together in one ConnectionImpl, which is
 * stored only once setup succeeds. The read and write members forward to it, so they need a
 * successful Connect first.
 */
namespace com.selraren.ServiceAPI.Rel4 {
    using System;
    using System.Net.Sockets;
    using System.IO;
    using System.Net;
    using System.Text;

    class Connection : IDisposable {
        /// <summary>
        /// Keep-alive timings in milliseconds: the idle time before the first probe and the gap
        /// between probes. The interval doubles as the five-second read limit during connection
        /// setup.
        /// </summary>
        private const int tcpKeepAliveTime = 10000;
        private const bool tcpKeepAlive = true;
        private const int tcpKeepAliveInterval = 5000;
        private const int tcpReceiveTimeout = 2147483647;
        private readonly int streamReadTimeout;
        private readonly ServiceType serviceType;
        /// <summary>
        /// Null until Connect succeeds and again after Close; Closed reports true while it is null.
        /// </summary>
        private ConnectionImpl connectionImpl = null;
        private readonly bool debugPrints;

        /// <summary>
        /// Stores the target and settings only, and no network traffic happens until Connect.
        /// readTimeout is in milliseconds and becomes the stream read timeout after the handshake.
        /// </summary>
        public Connection(string hostname, int tcpPort, ServiceType serviceType, int readTimeout)
        {
            Hostname = hostname;
            TcpPort = tcpPort;
            this.serviceType = serviceType;
            this.streamReadTimeout = readTimeout;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Close();
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the ConnectionImpl closes its reader, writer, stream and client. Clearing the
        /// field makes Closed true and lets a later Connect build a fresh one. A second call, or a
        /// call before Connect, does nothing.
        /// </summary>
        public void Close()
        {
            if (connectionImpl != null)
                connectionImpl.Dispose();
            connectionImpl = null;
        }

        public string Hostname { get; }

        public int TcpPort { get; }

        public bool Closed
        {
            get {
                if (connectionImpl == null) {
                    return true;
                }
                return connectionImpl.Closed;
            }
        }

        protected bool Connected {
            get {
                return !Closed;
            }
        }

        /// <summary>
        /// Reads straight from the network stream and skips the look-ahead buffer used by ReadChar
        /// and PeekChar. Needs a successful Connect first.
        /// </summary>
        public BinaryReader BinaryReader {
            get {
                return connectionImpl.binaryReader;                
            }
        }

        /// <summary>
        /// Sets address reuse and keep-alive before connecting. BeginConnect runs while the wait
        /// handle allows five seconds; if it has not finished by then, the client is closed and
        /// TimeoutException is thrown. Otherwise EndConnect completes the call and rethrows any
        /// connect error. The wait handle is closed on every path.
        /// </summary>
        private static TcpClient TcpConnect(AddressFamily addressFamily, string host, int port)
        {
            var c = new TcpClient(addressFamily);
            c.ReceiveTimeout = Connection.tcpKeepAliveInterval;
            c.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);
            SetKeepAlive(c.Client, Connection.tcpKeepAliveTime, Connection.tcpKeepAliveInterval);
            c.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, true);
            IAsyncResult result = c.BeginConnect(host, port, null, null);
            var wh = result.AsyncWaitHandle;
            try {
                if (!wh.WaitOne(TimeSpan.FromSeconds(5), false))
                {
                    c.Close();
                    throw new TimeoutException();
                }
                c.EndConnect(result);
            }
            finally {
                wh.Close();
            }
            return c;
        }

        /// <summary>
        /// Builds the connection in a local ConnectionImpl and assigns the field only at the end,
        /// so a failure leaves the Connection closed. On any exception the partly built object is
        /// disposed, which closes whatever was opened, and the exception is rethrown so the public
        /// Connect can try another family.
        /// </summary>
        private void Connect(AddressFamily addressFamily)
        {
            var _connectionInfo = new ConnectionImpl(debugPrints);
            try
            {
                int num = TcpPort;
                _connectionInfo.tcpClient = Connection.TcpConnect(addressFamily, Hostname, num);
                _connectionInfo.networkStream = _connectionInfo.tcpClient.GetStream();
                NetworkStream networkStream = _connectionInfo.networkStream;
                // Keeps a five-second limit during OpenBinaryStream, so an IciS server that never
                // sends its first bytes causes an IOException instead of a long wait. The long
                // timeouts are set only afterwards.
                _connectionInfo.networkStream.ReadTimeout = Connection.tcpKeepAliveInterval;
                OpenBinaryStream(_connectionInfo, networkStream, serviceType == ServiceType.IciS);
                _connectionInfo.tcpClient.ReceiveTimeout = Connection.tcpReceiveTimeout;
                _connectionInfo.networkStream.ReadTimeout = this.streamReadTimeout;
                _connectionInfo.initialized = true;
                this.connectionImpl = _connectionInfo;
            }
            catch
            {
                _connectionInfo.Dispose();
                throw;
            }
        }

        /// <summary>
        /// A literal IP address uses its own family; anything other than IPv4 or IPv6 raises
        /// IOException, so "::1" connects directly over IPv6. A host name is tried over IPv4 first.
        /// If that attempt throws for any reason, including the timeout, the name is tried once
        /// over IPv6, and that second exception reaches the caller.
        /// </summary>
        public virtual void Connect()
        {
            IPAddress address;
            if (IPAddress.TryParse(Hostname, out address)) {
                var addressFamily = address.AddressFamily;
                if (addressFamily != AddressFamily.InterNetwork && addressFamily != AddressFamily.InterNetworkV6)
                {
                    throw new IOException();
                }
                Connect(address.AddressFamily);
                return;
            }
            try
            {
                Connect(AddressFamily.InterNetwork);
            }
            catch
            {
                Connect(AddressFamily.InterNetworkV6);
            }
        }

        /// <summary>
        /// The chosen encoding serves both reader and writer for the rest of the connection: RecS
        /// always uses UTF-8, while IciS inspects the server's first bytes.
        /// </summary>
        private void OpenBinaryStream(ConnectionImpl _connectionInfo, Stream stream, bool connectedToIcis)
        {
            var encoding = connectedToIcis ? AutoDetectEncoding(_connectionInfo, stream) : Encoding.UTF8;
            _connectionInfo.binaryReader = new BinaryReader(stream, encoding);
            _connectionInfo.binaryWriter = new BinaryWriter(stream, encoding);
        }

        /// <summary>
        /// Packs three 32-bit little-endian values (an on flag, the idle time and the probe
        /// interval) into 12 bytes for the KeepAliveValues control code. Only the low 32 bits of
        /// each value are kept, and the flag is 1 unless either value is zero. Example: a time of
        /// 10000 is 0x2710, so bytes 4 to 7 become 0x10, 0x27, 0, 0. Any exception makes the method
        /// return false instead of throwing.
        /// </summary>
        private static bool SetKeepAlive(Socket sock, ulong time, ulong interval)
        {
            try
            {
                byte[] array = new byte[12];
                ulong[] array2 = new ulong[3]
                {
                    (ulong)((time == 0 || interval == 0) ? 0 : 1),
                    time,
                    interval
                };
                for (int i = 0; i < array2.Length; i++)
                {
                    array[i * 4 + 3] = (byte)((array2[i] >> 24) & 0xFF);
                    array[i * 4 + 2] = (byte)((array2[i] >> 16) & 0xFF);
                    array[i * 4 + 1] = (byte)((array2[i] >> 8) & 0xFF);
                    array[i * 4] = (byte)(array2[i] & 0xFF);
                }
                byte[] optionInValue = BitConverter.GetBytes(0);
                sock.IOControl(IOControlCode.KeepAliveValues, array, optionInValue);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads two raw bytes through a second BinaryReader, which is left undisposed because
        /// disposing it would close the shared stream. The first byte must be 105. If the second is
        /// 0, the pair is one UTF-16 little-endian character, so only the first byte is put back.
        /// If the second is 99, the stream is UTF-8 and both bytes are put back as characters.
        /// Put-back characters are returned by the first ReadChar calls. Any other pair raises
        /// BrokenConnectionException.
        /// </summary>
        private static Encoding AutoDetectEncoding(ConnectionImpl _connectionInfo, Stream stream)
        {
            Encoding encoding = null;
            BinaryReader binaryReader = new BinaryReader(stream);
            var val0 = binaryReader.ReadByte();
            var val1 = binaryReader.ReadByte();
            if (val0 == 105)
            {
                if (val1 != 0)
                {
                    if (val1 != 99)
                    {
                        throw new BrokenConnectionException(String.Format("Could not determine stream encoding (got '{0}', '{1}')", val0, val1));
                    }
                    encoding = Encoding.UTF8;
                    _connectionInfo.AddInChar((char)val0);
                    _connectionInfo.AddInChar((char)val1);
                }
                else
                {
                    encoding = Encoding.Unicode;
                    _connectionInfo.AddInChar((char)val0);
                }
            }
            else
            {
                throw new BrokenConnectionException(String.Format("Could not determine stream encoding (got '{0}', '{1}')", val0, val1));
            }
            return encoding;
        }

        /// <summary>
        /// False when not connected. Otherwise it needs bytes waiting on the stream, then peeks a
        /// character; the peek fills the look-ahead buffer if it is empty but consumes nothing.
        /// </summary>
        public bool DataAvailable
        {
            get {
                if (connectionImpl == null) {
                    return false;
                }
                return connectionImpl.DataAvailable;
            }
        }

        /// <summary>
        /// These forwarders dereference connectionImpl directly, so each needs a successful Connect
        /// first.
        /// </summary>
        public int PeekChar()
        {
            return connectionImpl.PeekChar();
        }

        public char ReadChar()
        {
            return connectionImpl.ReadChar();
        }

        public string ReadLine()
        {
            return connectionImpl.ReadLine();
        }

        public string Read(int size)
        {
            return connectionImpl.Read(size);
        }

        protected void Write(char c)
        {
            connectionImpl.Write(c);
        }

        protected void Write(string s)
        {
            connectionImpl.Write(s);
        }

        public void WriteLine(string str)
        {
            connectionImpl.WriteLine(str);
        }

        protected void WriteFlush()
        {
            connectionImpl.WriteFlush();
        }

        public enum ServiceType
        {
            RecS,
            IciS
        }

        /// <summary>
        /// Owns the socket, stream, reader and writer, plus a three-slot ring buffer of characters.
        /// inPtr is the next slot to fill and outPtr the next to read. The buffer is empty when the
        /// two are equal, and both wrap modulo 3.
        /// </summary>
        private class ConnectionImpl : IDisposable {
            private readonly char[] buffer = new char[3];
            private readonly bool debugPrints;
            private int inPtr = 0;
            private int outPtr = 0;
            public TcpClient tcpClient = null;
            public NetworkStream networkStream = null;
            public BinaryReader binaryReader = null;
            public BinaryWriter binaryWriter = null;
            public bool initialized = false;

            public ConnectionImpl(bool debugPrints) {
                this.debugPrints = debugPrints;
            }

            #region IDisposable Support
            private bool disposedValue = false;

            /// <summary>
            /// Clears initialized first so Closed turns true, then closes the reader, writer,
            /// stream and client in that order and nulls each field. disposedValue makes any later
            /// call do nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        initialized = false;
                        if (binaryReader != null)
                        {
                            binaryReader.Close();
                            binaryReader = null;
                        }
                        if (binaryWriter != null)
                        {
                            binaryWriter.Close();
                            binaryWriter = null;
                        }
                        if (networkStream != null)
                        {
                            networkStream.Close();
                            networkStream.Dispose();
                            networkStream = null;
                        }
                        if (tcpClient != null)
                        {
                            tcpClient.Close();
                            tcpClient = null;
                        }
                    }
                    disposedValue = true;
                }
            }

            public void Dispose() {
                Dispose(disposing: true);
            }
            #endregion

            /// <summary>
            /// False only after setup finished and while the socket reports connected; any
            /// exception while checking counts as closed. Socket.Connected reflects the last I/O,
            /// so a peer that left silently can still show as connected.
            /// </summary>
            public bool Closed {
                get {
                    if (initialized) {
                        try
                        {
                            if (tcpClient.Client.Connected)
                            {
                                return false;
                            }
                        }
                        catch {  }
                    }
                    return true;
                }
            }

            public bool DataAvailable {
                get {
                    if ((!Closed) && networkStream.DataAvailable && (PeekChar() != -1))
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// Reads one character. When the connection is closed this does nothing, so the caller
            /// gets whatever character is already in the current slot. The end of the stream is a
            /// broken connection.
            /// </summary>
            private void FillBuffer()
            {
                if (!Closed)
                {
                    try
                    {
                        int c = binaryReader.Read();
                        buffer[inPtr] = c >= 0 ? (char)c : throw new BrokenConnectionException("Connection to the server was closed unexpectedly");
                        inPtr = (inPtr + 1) % buffer.Length;
                    }
                    catch (IOException ex)
                    {
                        throw new BrokenConnectionException("Connection to the server was closed unexpectedly", ex);
                    }
                }
            }

            /// <summary>
            /// Stays within the three slots because its only caller, AutoDetectEncoding, adds at
            /// most two characters to a fresh buffer.
            /// </summary>
            public void AddInChar(char c)
            {
                buffer[inPtr++] = c;
            }

            /// <summary>
            /// Returns the next character without advancing outPtr, reading one from the stream
            /// first when the buffer is empty.
            /// </summary>
            public int PeekChar()
            {
                if (inPtr == outPtr)
                {
                    FillBuffer();
                }
                return buffer[outPtr];
            }

            private void EchoNetwork(char c)
            {
                if (debugPrints)
                {
                    Console.Write(c);
                }
            }

            private void EchoNetwork(string s)
            {
                if (debugPrints)
                {
                    Console.Write(s.Replace("\n", "\r\n"));
                }
            }

            /// <summary>
            /// Example: after a UTF-8 handshake inPtr is 2 and outPtr 0, so the first two calls
            /// return the put-back bytes and the third reads from the stream.
            /// </summary>
            public char ReadChar()
            {
                if (inPtr == outPtr)
                {
                    FillBuffer();
                }
                char result = buffer[outPtr];
                outPtr = (outPtr + 1) % buffer.Length;
                EchoNetwork(result);
                return result;
            }

            /// <summary>
            /// Collects characters up to the first CR, LF or NUL; the terminator is dropped. CR
            /// followed by LF consumes both, so "ab\r\n" yields "ab" and reads four characters.
            /// After a CR the peek waits for the next character, which stays buffered if it is not
            /// LF.
            /// </summary>
            public string ReadLine()
            {
                StringBuilder stringBuilder = new StringBuilder();
                char c;
                while (true)
                {
                    c = ReadChar();
                    if (c == '\r' || c == '\n' || c == '\0')
                    {
                        break;
                    }
                    stringBuilder.Append(c);
                }
                if (c == '\r' && PeekChar() == '\n')
                {
                    c = ReadChar();
                }
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Reads exactly number characters and waits for each one. A count of zero or less
            /// returns an empty string.
            /// </summary>
            public string Read(int number)
            {
                StringBuilder stringBuilder = new StringBuilder();
                while (number-- > 0)
                {
                    stringBuilder.Append(ReadChar());
                }
                return stringBuilder.ToString();
            }

            public void Write(char c)
            {
                EchoNetwork(c);
                binaryWriter.Write(c);
            }

            /// <summary>
            /// Writes a char array, so no length prefix is sent, unlike BinaryWriter.Write(string).
            /// </summary>
            public void Write(string s)
            {
                EchoNetwork(s);
                binaryWriter.Write(s.ToCharArray());
            }

            /// <summary>
            /// Appends a bare LF, not CR LF, and flushes so the line goes out at once.
            /// </summary>
            public void WriteLine(string str)
            {
                Write(str + "\n");
                WriteFlush();
            }

            public void WriteFlush()
            {
                binaryWriter.Flush();
            }
        }
    }
}
