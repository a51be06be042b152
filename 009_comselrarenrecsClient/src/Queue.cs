using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

namespace com.selraren.recsClient
{
    /// <summary>
    /// queue base class.
    /// </summary>
    public class Queue: IDisposable
    {
        /// <summary>
        /// DeviceInfo structure used by both Devices and Queues.
        /// </summary>
        public struct DeviceInfo
        {
            public string serial;
            public int id;
        }

        /// <summary>
        /// QueueInfo structure used by Queues.
        /// </summary>
        public struct QueueInfo
        {
            public QueueProtocol protocol;
            /// <summary>
            /// This is -1 for queues that are not channel queues.
            /// </summary>
            public int deviceId;
            public string port;
            /// <summary>
            /// This is "B&lt;n&gt;" or "D" for channel queues and null otherwise.
            /// </summary>
            public string channel;  // used if protocol = DChannel or BChannel.
            public string name;
        }

        /// <summary>
        /// Protocol of a RecS queue.
        /// </summary>
        public enum QueueProtocol
        {
            CONFIG = 0,
            DChannel = 1,
            BChannel = 2,
            LineState = 3,
            ErrorLog = 4,
            Statistics = 5,
            Unknown = 6
        }


        /// <summary>
        /// Once E queue's service information has been requested, it
        /// may still be pending (needs to be read), updatable (trigger
        /// update using the "triggerServiceInformationUpdate" method),
        /// or not updatable (queue has been selected).
        /// </summary>
        enum ServiceInformationState
        {
            Pending,
            Updatable,
            NotUpdatable
        }

        /// <summary>
        /// This is null until the first block containing [End] or partial data has been parsed.
        /// </summary>
        private List<DeviceInfo> devices = null;
        private List<QueueInfo> queues = null;
        /// <summary>
        /// On each new connection the state is Pending, so the first block is read without sending
        /// a trigger.
        /// </summary>
        private ServiceInformationState serviceInformationState = ServiceInformationState.Pending;
        
        protected TcpClient tcpClient = null;
        protected TextReader textReader = null;
        protected TextWriter textWriter = null;
        protected IQueueNotification queueNotification = null;

        private Thread         thread     = null;
        private bool           connecting = false;
        protected bool         connected  = false;

        /// <summary>
        /// ManualReset: once set by Dispose, it stays set, so every WaitOne(0) check in the loops
        /// sees it.
        /// </summary>
        protected EventWaitHandle threadStopEvent;

        /// <summary>
        /// Queue name hasn't been found in service information.
        /// </summary>
        public class QueueNotFoundException : Exception
        {
            public QueueNotFoundException()
                : base()
            {
            }

            public QueueNotFoundException(string message)
                : base(message)
            {
            }

            public QueueNotFoundException(string message, Exception inner)
                : base(message, inner)
            {
            }

            protected QueueNotFoundException(System.Runtime.Serialization.SerializationInfo info,
                                             System.Runtime.Serialization.StreamingContext context)
            {
            }
        }

        /// <summary>
        /// Server/port can't be reach, or connection broke down.
        /// </summary>
        public class BrokenConnectionException : Exception
        {
            public BrokenConnectionException()
                : base()
            {
            }

            public BrokenConnectionException(string message)
                : base(message)
            {
            }

            public BrokenConnectionException(string message, Exception inner)
                : base(message, inner)
            {
            }

            protected BrokenConnectionException(System.Runtime.Serialization.SerializationInfo info,
                                                System.Runtime.Serialization.StreamingContext context)
            {
            }
        }
        
        /// <summary>
        /// Helper class for tele services.
        /// </summary>
        public class TeleServiceHelper
        {
            /// <summary>
            /// User readable representation
            /// </summary>
            public static String ToString(TeleService teleService)
            {
                // "___" has to be replaced before "__", or "Fax_Group_2___3" would not become "Fax
                // Group 2/3". "Audio_3__1kHz_ALAW" gives "Audio 3.1kHz ALAW".
                String serviceString = teleService.ToString().Replace("___", "/").Replace("__", ".").Replace("_", " ");
                return serviceString;
            }
        }
        
        public enum TeleService
        {
            Speech_ALAW = 0,
            Audio_3__1kHz_ALAW = 1,
            Data_UR64k = 2,
            Fax_Group_2___3 = 3,
            Audio_7kHz = 4,
            Telephony_3__1kHz_ALAW = 5,
            Telephony_7kHz = 6,
            Fax_Group_4 = 7,
            Video = 8,
            Video_Text = 9,
            Data_UR56K = 10,
            Video_Text_New = 11,
            Video_Text_64K = 12,
            X__21_UC_19 = 13,
            X__25 = 14,
            Video_7kHz = 15,
            Euro_File = 16,
            FTAM_Appl__ = 17,
            Fax_Group_3C = 18,
            Speech_ULAW = 19,
            Audio_3__1kHz_ULAW = 20,
            Telephony_3__1kHz_ULAW = 21,
            Speech = 22,
            Audio_3__1kHz = 23,
            Telephony_3__1kHz = 24,
            RTP = 25,
            other = 99,
            invalid = 255
        }

        /// <summary>
        /// Only this constructor starts the worker thread. The public constructor below opens no
        /// connection until a list property is read.
        /// </summary>
        protected Queue(string host, int tcpPort, IQueueNotification queueNotification)
            : this(host, tcpPort)
        {
            this.queueNotification = queueNotification;
            // start client thread
            thread = new Thread(new ThreadStart(run));
            thread.Name = "RecS Queue Handler";
            thread.IsBackground = true;
            thread.Start();
        }

        private string host = "localhost";
        private int tcpPort = 20000;
        private string version = "";

        /// <summary>
        /// Constructor to work on existing B/D-Channel queues, or request CONFIG, LineState etc.
        /// </summary>
        public Queue(string host, int tcpPort)
        {
            this.host = host;
            this.tcpPort = tcpPort;
            this.threadStopEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
        }

        /// <summary>
        /// Dispose, close all connections, stop recording.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The order matters. The stop event is set first so the loops in run() end,
                // close() then unblocks any blocking read, and only then is the thread joined.
                threadStopEvent.Set();
                close(); // will close the connection
                if (thread != null)
                {
                    // join thread so that it can close: the close will have effect immediately
                    if (!thread.Join(1000))
                    { 
                        // sometimes, the queue gets blocked (for whatever reason), so abort the thread.
                        thread.Abort();
                        // After Abort, the join gives the thread a second to unwind; the handle is
                        // dropped even if it has not ended.
                        thread.Join(1000);
                    }
                    thread = null;
                }
            }
        }

        /// <summary>
        /// Dispose, close TCP connection.
        /// </summary>
        ///
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Queue()
        {
            // With disposing false nothing is released, so the worker thread and socket stop only
            // through Dispose().
            Dispose(false);
        }

        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        static extern bool SetHandleInformation(IntPtr hObject, HANDLE_FLAGS dwMask, HANDLE_FLAGS dwFlags);

        [Flags]
        enum HANDLE_FLAGS : int
        {
            INHERIT = 0x00000001,
            PROTECT_FROM_CLOSE = 0x00000002
        }

        /// <summary>
        /// Connect supporting the passed address family (mainly IPv4 or IPv6).
        /// </summary>
        private bool connect(AddressFamily addressFamily)
        {
            bool success = false;
            // This is set before the blocking Connect so that a close() during the connect cancels
            // its result.
            lock(this) { connecting = true; }
            try
            {
                // open a TCP connection for a specified address family
                TcpClient newTcpClient = new TcpClient(addressFamily);
                if (newTcpClient != null)
                {
                    // don't inherit TCP stream to newly forked process(es); kernel32 exists on Windows only
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                        SetHandleInformation(newTcpClient.Client.Handle,
                                             HANDLE_FLAGS.INHERIT,
                                             (HANDLE_FLAGS)0);

                    newTcpClient.ReceiveTimeout = int.MaxValue; // this disables the READ timeout
                    newTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    // don't use KEEPALIVE - with less TCP traffic, it can go through firewalls etc.
                    newTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false);
                    newTcpClient.Connect(host, tcpPort);
                    // create a stream reader and a stream writer
                    // use an UTF8 encoding without BOM
                    Encoding encoding = new UTF8Encoding(false);
                    TextReader newTextReader = new StreamReader(newTcpClient.GetStream(), encoding);
                    TextWriter newTextWriter = new StreamWriter(newTcpClient.GetStream(), encoding);
                    // make sure that we don't just overwrite, but check if we connected
                    // in parallel from two different addresses; keep just the first
                    // successful connection, and close all the others.
                    lock(this)
                    {
                        // This check does two jobs: close() clears connecting, so a connection
                        // that completes after close() was called is thrown away, and the first
                        // successful attempt also clears it, so a second attempt that finishes
                        // later is closed here.
                        if (connecting)
                        {
                            tcpClient    = newTcpClient;
                            textReader   = newTextReader;
                            textWriter   = newTextWriter;
                            // invalidate automatically updated service information
                            serviceInformationState = ServiceInformationState.Pending;
                            connecting   = false;
                            success      = true;
                        }
                        else
                        {
                            // close the newly connected client (don't call close() to not interfere with the connected)
                            try
                            {
                                // Short timeouts stop the close of a discarded socket from
                                // blocking while the lock is held.
                                newTcpClient.ReceiveTimeout = 1;
                                newTcpClient.SendTimeout = 1;
                                if (newTcpClient.Connected)
                                {
                                    // close the stream before closing the client,
                                    // because else an ObjectDisposedException (from the stream) will
                                    // be thrown in the Queue.Receive method!
                                    newTcpClient.GetStream().Close();
                                }
                                newTcpClient.Client.Close();
                                newTcpClient.Close();
                            }
                            catch { }
                            try
                            {
                                newTextReader.Close();
                                newTextReader.Dispose();
                            }
                            catch { }
                            try
                            {
                                newTextWriter.Close();
                                newTextWriter.Dispose();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
            return success;
        }

        /// <summary>
        /// connect - open a TCP connection to the server.
        /// </summary>
        protected void connect()
        {
            // connected is set only after a successful connect and cleared by close(), so the next
            // call after a break reconnects.
            if (!connected)
            {
                // try an IPv6 connection first - terminate after first successful one
                if (!connect(AddressFamily.InterNetworkV6))
                {
                    // try an IPv4 connection
                    if (!connect(AddressFamily.InterNetwork))
                    {
                        // no connection possible / connection broke in-between, inform the user
                        close();
                        // close() first leaves all stream fields null before the failure is
                        // reported.
                        throw new BrokenConnectionException();
                    }
                }
                connected = true;
            }
        }

        /// <summary>
        /// Decode RecS queue protocol.
        /// </summary>
        /// <param name="name">queue name field from RecS server, like "3.S1/B2", "CONFIG", "Statistics"</param>
        /// <param name="deviceId">dereferenced device ID, or -1 if none.</param>
        /// <param name="portId">port ID string, or an empty string if none.</param>
        /// <param name="channel">channel information, or an -1 if none.</param>
        /// <returns>queue protocol</returns>
        public static QueueProtocol parseQueueName(string name, out int deviceId, out string portId, out int channel)
        {
            QueueProtocol protocol = QueueProtocol.Unknown;
            deviceId = -1;
            portId = "";
            channel = -1;

            // check for a D or B queue
            string[] names = name.Split(new char[2] { '.', '/' });
            // For example, "3.S1/B2" splits into "3", "S1" and "B2", giving device 3, port "S1",
            // channel 2 and BChannel. "3.S1/D" gives DChannel.
            if (names.Length == 3 && int.TryParse(names[0], out deviceId))
            {
                // The port is upper-cased here, but selectQueue compares the raw name, so this
                // does not affect selecting a queue.
                portId = names[1].ToUpper();
                if (names[2] == "D")
                    protocol = QueueProtocol.DChannel;
                else if ((names[2].Substring(0, 1) == "B") && int.TryParse(names[2].Substring(1), out channel))
                    protocol = QueueProtocol.BChannel;
            }
            else // check for CONFIG, LineState queues
            {
                // Names that do not split into three parts, including an empty line, are matched
                // whole. Anything else is Unknown.
                switch (name)
                {
                    case "CONFIG":    protocol = QueueProtocol.CONFIG;    break;
                    case "LineState": protocol = QueueProtocol.LineState; break;
                    case "ErrorLog":  protocol = QueueProtocol.ErrorLog;  break;
                    case "Statistics":protocol = QueueProtocol.Statistics;break;
                    default: break;
                }
            }
            return protocol;
        }

        /// <summary>
        /// Once the service information has been received, request the device and
        /// queue lists.
        /// </summary>
        /// <returns>device and queue list as out parameters.</returns>
        public void getQueueInformation(out List<DeviceInfo> devices, out List<QueueInfo> queues)
        {
            // This may return the lists from an earlier read, or null if nothing has been read
            // yet.
            updateServiceInformation();
            devices = this.devices;
            queues = this.queues;
        }
        
        /// <summary>
        /// Update the service information from RecS. This reads the "cfg-file", where
        /// all current RecS setup information is handed over to the RecS client.
        /// Once the information has been requested by triggerServiceInformationUpdate(),
        /// it will be updated automatically by the server every minute, without any
        /// other interaction (the client can take its time to read the update).
        /// Until the next request is send, an update will be done on every invocation
        /// of this method.
        /// </summary>
        private void updateServiceInformation()
        {
            connect();
            triggerServiceInformationUpdate();
            string serviceInformation = readServiceInformation();
            if (!String.IsNullOrEmpty(serviceInformation))
            {
                devices = parseDeviceSection(serviceInformation);
                queues  = parseQueuesSection(serviceInformation);
                version = parseVersionSection(serviceInformation);
            }
        }
        
        private static List<DeviceInfo> parseDeviceSection(string serviceInformation)
        {
            List<DeviceInfo> devices = new List<DeviceInfo>();
            int startIndex = serviceInformation.IndexOf("[Devices]");
            if (startIndex >= 0)
            {
                Dictionary<int, DeviceInfo> currentDevices = new Dictionary<int, DeviceInfo>();

                // all entries until another category starts
                String deviceinformation = serviceInformation.Substring(startIndex + ("[Devices]").Length);
                using (StringReader deviceInformationReader = new StringReader(deviceinformation))
                {
                    // Peek returns -1 at the end of the text, which ends the loop.
                    while (deviceInformationReader.Peek() > 0)
                    {
                        // read one device
                        string deviceLine = deviceInformationReader.ReadLine();
                        if (deviceLine.StartsWith("["))
                            break;  // next category
                        // The line format is "serial = id", for example "X1 = 3", which gives
                        // serial "X1" and id 3. Lines without " = " or with an empty serial, a
                        // non-numeric id or a negative id are skipped.
                        int indexDeviceID = deviceLine.IndexOf(" = ");
                        int deviceID;
                        if (indexDeviceID > 0 && int.TryParse(deviceLine.Substring(indexDeviceID + 3), out deviceID) &&
                            deviceID >= 0)
                        {
                            // add new device
                            DeviceInfo newDevice;
                            newDevice.serial = deviceLine.Substring(0, indexDeviceID);
                            newDevice.id = deviceID;

                            // A repeated id makes Add throw ArgumentException. It leaves
                            // updateServiceInformation before any field is assigned, so the
                            // earlier lists stay.
                            currentDevices.Add(deviceID, newDevice);
                        }
                    }
                }
                // use just the "current" devices from our dictionary
                devices.AddRange(currentDevices.Values);
            }
            return devices;
        }

        private static List<QueueInfo> parseQueuesSection(string serviceInformation)
        {
            List<QueueInfo> queues = new List<QueueInfo>();

            int startIndex = serviceInformation.IndexOf("[Queues]");
            if (startIndex >= 0)
            {
                // all entries until end
                String queueinformation = serviceInformation.Substring(startIndex + ("[Queues]").Length);
                using (StringReader queueInformationReader = new StringReader(queueinformation))
                {
                    while (queueInformationReader.Peek() > 0)
                    {
                        // read one queue
                        string queueLine = queueInformationReader.ReadLine();
                        if (queueLine.StartsWith("["))
                            break;  // next category

                        // parse name and convert existing devices to a device ID for the
                        // device enumeration (use the id instead of the serial number). If
                        // the device is not in the device list, store the name as it (we
                        // need these queue names for our records later.
                        QueueInfo queueInfo = new QueueInfo();
                        // The raw line is kept as the name. selectQueue matches against it and
                        // sends it back unchanged.
                        queueInfo.name = queueLine;

                        // extract D-channel protocol, convert to a client-usable device index
                        int channelNumber;
                        switch (queueInfo.protocol = parseQueueName(queueLine, out queueInfo.deviceId, out queueInfo.port, out channelNumber))
                        {
                            case QueueProtocol.BChannel:
                            {
                                // For example, channel 2 is stored as "B2".
                                queueInfo.channel = "B" + channelNumber.ToString();
                                queues.Add(queueInfo);
                                break;
                            }
                            case QueueProtocol.DChannel:
                            {
                                queueInfo.channel = "D";
                                queues.Add(queueInfo);
                                break;
                            }
                            case QueueProtocol.CONFIG:
                            case QueueProtocol.LineState:
                            case QueueProtocol.ErrorLog:
                            case QueueProtocol.Statistics:
                            {
                                queues.Add(queueInfo);
                                break;
                            }
                            // Unknown lines, including empty ones, are not listed.
                            default: break;
                        }
                    }
                }
            }
            return queues;
        }
        
        private static string parseVersionSection(string serviceInformation)
        {
            string recsVersion = "";
            int startIndex = serviceInformation.IndexOf("[Version]");
            if (startIndex >= 0)
            {
                // until end
                String versioninformation = serviceInformation.Substring(startIndex + ("[Version]").Length);
                using (StringReader versionInformationReader = new StringReader(versioninformation))
                {
                    while (versionInformationReader.Peek() > 0)
                    {
                        // read version string
                        string versionLine = versionInformationReader.ReadLine();
                        if (versionLine.StartsWith("["))
                            break;  // next category
                        // The first non-empty line of the section is taken as the version.
                        if (!String.IsNullOrEmpty(versionLine))
                        {
                            recsVersion = versionLine;
                            break;
                        }
                    }
                }
            }
            return recsVersion;
        }
        
        private void run()
        {
            bool firstTry = true;
            // The outer loop runs once per connection session. The inner loop retries the connect
            // and select every second until one succeeds.
            while (!threadStopEvent.WaitOne(0, false))
            {
                while (!threadStopEvent.WaitOne(0, false))
                {
                    try
                    {
                        // connect, and request queue
                        connect();
                        selectQueue(getQueueName());
                        break; // connected, continue without sleeping 1s!
                    }
                    catch
                    {
                        // Disconnected is reported once, on the first failed start. After a
                        // session has ended, failed retries report nothing more, because the end
                        // of the session already reported false.
                        if(firstTry)
                        {
                            firstTry = false;
                            if (queueNotification != null)
                                queueNotification.queueStateChange(false);
                        }
                        // WaitOne returns early once the stop event is set, so Dispose does not
                        // wait out the second.
                        threadStopEvent.WaitOne(1000, false); // 1s before any reconnect
                    }
                }

                // Connected is reported each time a queue has been selected.
                if (queueNotification != null)
                    queueNotification.queueStateChange(true);

                // no connection drops for CONFIG, since it has its own implementation to query device lists
                try
                {
                    processMessages();
                }
                catch
                {
                    try
                    {
                        // After close(), connected is false, so the next connect() opens a new
                        // connection.
                        close();
                    }
                    catch { } // close may fail... ignore this, and notify user
                }

                if (queueNotification != null)
                    queueNotification.queueStateChange(false);
                firstTry = false;
            }
        }
        
        /// <summary>
        /// read queue specific messages. Note that polling-based messages should
        /// be sent and received by derived classes.
        /// Default implementation never returns, just waiting for thread stop, so
        /// that a CONFIG queue can be used without an explicit implementation.
        /// </summary>
        protected virtual void processMessages()
        {
            // This blocks until Dispose sets the stop event. It never fails, so a CONFIG
            // connection is never dropped and reopened.
            threadStopEvent.WaitOne(Timeout.Infinite, false);
        }
        
        /// <summary>
        /// Just access to the host name.
        /// </summary>
        public string Host
        {
            get { return host; }
        }
        
        /// <summary>
        /// Access to the TCP port.
        /// </summary>
        public int TcpPort
        {
            get { return tcpPort; }
        }

        /// <summary>
        /// Device list.
        /// </summary>
        public List<DeviceInfo> Devices
        {
            get
            {
                // Each read of this property may connect and wait up to 500 ms per silent gap.
                // Once a queue is selected, it returns the lists held from before.
                updateServiceInformation();
                return devices;
            }
        }

        /// <summary>
        /// Queue list.
        /// </summary>
        public List<QueueInfo> Queues
        {
            get
            {
                updateServiceInformation();
                return queues;
            }
        }

        /// <summary>
        /// RecS version information
        /// </summary>
        public string Version
        {
            get
            {
                updateServiceInformation();
                return version;
            }
        }

        /// <summary>
        /// Close - close the TCP connection, no connect is accepted during the disconnecting phase
        /// </summary>
        protected void close()
        {
            lock (this)
            {
                // Clearing connecting makes a connect() that is in progress discard its socket.
                connecting = false; // make sure this isn't accepted as connection
                connected = false;
                // close any existing connection
                try
                {
                    // Each resource is closed in its own try, so a failure on one does not leave
                    // the others open.
                    if (tcpClient != null)
                    {
                        TcpClient oldTcpClient = tcpClient;
                        // assign "new" global TCP connection right after another has been
                        // closed, while the old one is locally still stored
                        tcpClient = null;
                        oldTcpClient.ReceiveTimeout = 1;
                        oldTcpClient.SendTimeout = 1;
                        if (oldTcpClient.Connected)
                        {
                            // close the stream before closing the client,
                            // because else an ObjectDisposedException (from the stream) will
                            // be thrown in the Queue.Receive method!
                            oldTcpClient.GetStream().Close();
                        }
                        oldTcpClient.Client.Close();
                        oldTcpClient.Close();
                        oldTcpClient = null;
                    }
                }
                catch (ThreadAbortException e) { throw e; }
                catch { }
                try
                {
                    if (textReader != null)
                    {
                        TextReader oldTextReader = textReader;
                        textReader       = null;
                        oldTextReader.Close();
                        oldTextReader.Dispose();
                        oldTextReader = null;
                    }
                }
                catch (ThreadAbortException e) { throw e; }
                catch { }
                try
                {
                    if (textWriter != null)
                    {
                        TextWriter oldTextWriter = textWriter;
                        textWriter       = null;
                        oldTextWriter.Close();
                        oldTextWriter.Dispose();
                        oldTextWriter = null;
                    }
                }
                catch (ThreadAbortException e) { throw e; }
                catch { }
            }
        }

        /// <summary>
        /// triggerServiceInformationUpdate - trigger service information update.
        /// This method doesn't block until the update has finished.
        /// It just sends the trigger to the server.
        /// </summary>
        public void triggerServiceInformationUpdate()
        {
            // note that we always need a new update tirgger when closing
            // the existing queue... but we don't do this automatically
            if (serviceInformationState == ServiceInformationState.Updatable)
            {
                // A trigger is sent only in the Updatable state. While Pending, an earlier block
                // is still unread. After a queue is selected, the server takes no more triggers on
                // this connection. Only a new connection makes the state Pending again.
                lock (this)
                {
                    if (textWriter == null)
                        throw new BrokenConnectionException();
                    try
                    {
                        // An empty line is the update request.
                        textWriter.Write(Environment.NewLine);
                        textWriter.Flush();

                        // successfully send trigger, wait for answer
                        serviceInformationState = ServiceInformationState.Pending;
                    }
                    catch
                    {
                        close();
                        throw new BrokenConnectionException();
                    }
                }
            }
        }

        /// <summary>
        /// readServiceInformation - read service information until [End], with
        /// timeout if the server isn't responding. Accept pending service information
        /// only (not for a read block).
        /// </summary>
        /// <returns>service information data, or empty string if nothing available</returns>
        private string readServiceInformation()
        {
            StringBuilder builder = new StringBuilder();

            // In any other state nothing is read and an empty string is returned, so
            // updateServiceInformation keeps the previous lists.
            if (serviceInformationState == ServiceInformationState.Pending)
            {
                try
                {
                    while(true)
                    {
                        // make sure the class isn't closed in the meantime
                        bool characterAvailable = false;
                        // close() on another thread can null textReader, so it is checked and used
                        // under the same lock.
                        lock (this)
                        {
                            if (textReader == null)
                                break;
                            characterAvailable = (textReader.Peek() >= 0);
                        }
                        
                        // wait for data to become available
                        if (!characterAvailable && !waitForData())
                        {
                            close();
                            break;
                        }

                        // read next line
                        string line = null;
                        lock (this)
                        {
                            if (textReader == null)
                                break;
                            line = textReader.ReadLine();
                        }

                        // process it
                        if (line != null)
                        {
                            builder.Append(line + Environment.NewLine);
                            // Only a complete block ending in [End] makes the state Updatable,
                            // which allows the next trigger.
                            if (line == "[End]")
                            {
                                serviceInformationState = ServiceInformationState.Updatable;
                                break;
                            }
                        }
                        else
                        {
                            // connection has been closed
                            close();
                        }
                    }
                }
                catch (ThreadAbortException e)
                {
                    // The connection is closed before the abort from Dispose goes on.
                    close();
                    throw e;
                }
                catch
                {
                    close();
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// wait for data to become available - up to 500 ms.
        /// </summary>
        /// <returns>true if data is available</returns>
        private bool waitForData()
        {
            bool characterAvailable = false;
            // This is 25 polls of 20 ms each, about 500 ms in all. A set stop event ends the wait
            // at once.
            for (int loops = 25; loops > 0; loops--)
            {
                lock (this)
                {
                    // A null client means close() has run, so no data can come.
                    if (tcpClient == null)
                    {
                        break;
                    }
                    else if (tcpClient.Client.Available > 0)
                    {
                        characterAvailable = true;
                        break;
                    }
                }
                
                // wait a bit
                if (threadStopEvent.WaitOne(20, false))
                    break;
            }
            return characterAvailable;
        }

        /// <summary>
        /// Read one message from the TCP connection
        /// </summary>
        /// <returns>message received</returns>
        /// <exception cref="BrokenConnectionException"/>
        protected string readMessage()
        {
            string message = null;
            // A missing reader, a read error and end of stream all end up as
            // BrokenConnectionException, after close().
            if (textReader != null)
            {
                try
                {
                    message = textReader.ReadLine();
                }
                catch { }
            }
            
            if (message == null)
            {
                close();
                throw new BrokenConnectionException();
            }
            return message;
        }

        /// <summary>
        /// Send one message from the TCP connection
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected void sendMsg(string msg)
        {
            lock (this)
            {
                if (textWriter == null)
                    throw new BrokenConnectionException();

                try
                {
                    // An explicit "\n" keeps the terminator the same on every runtime. The update
                    // trigger is the only place that uses Environment.NewLine.
                    textWriter.Write(msg + "\n"); // make sure we don't use Mono's "new line"
                    textWriter.Flush();
                }
                catch
                {
                    close();
                    throw new BrokenConnectionException();
                }
            }
        }

        /// <summary>
        /// Returns the queue name the queue class wants to receive records from.
        /// This should be overwritten, by default no valid queue is returned, that
        /// will result in an invalid access protected with an exception later.
        /// </summary>
        protected virtual string getQueueName()
        {
            // An empty line always parses as Unknown and is never listed, so this name always
            // makes selectQueue throw QueueNotFoundException, and run() then retries every second.
            return "";
        }
        
        /// <summary>
        /// selectQueue - request a queue after a TCP connection has been established.
        /// Note that this issues a queue update.
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected void selectQueue(string queueName)
        {
            // request current service information to find the queue name
            getQueueInformation(out devices, out queues);
            // This is null if no complete block has been read yet.
            if (queues != null)
            {
                foreach (QueueInfo queueInfo in queues)
                {
                    if (queueInfo.name == queueName)
                    {
                        // The name is sent exactly as the server listed it.
                        sendMsg(queueInfo.name);

                        // queue only reads this once, so we can't use it anymore
                        // for polling
                        serviceInformationState = ServiceInformationState.NotUpdatable;
                        return;
                    }
                }
            }
            // In run(), this is caught like a broken connection and retried after 1 s, on the same
            // connection.
            throw new QueueNotFoundException("invalid queue name \"" + queueName + "\"");
        }
    }

    /// <summary>
    /// RecS Queue for B Channel
    /// </summary>
    public class QueueBChannel: Queue
    {
        private IQueueBChannelNotification queueBChannelNotification;
        private string queueName;
        private string serial;
        private string portName;
        private int deviceId = -1;
        private int bChannel = -1;

        public QueueBChannel(string       host,
                             int          tcpPort,
                             string       queueName,
                             IQueueBChannelNotification queueBChannelNotification)
            : base(host, tcpPort, queueBChannelNotification)
        {
            this.queueBChannelNotification = queueBChannelNotification;
            this.queueName = queueName;
        }

        public QueueBChannel(string       host,
                             int          tcpPort,
                             int          deviceId,
                             string       portName,
                             int          bChannel,
                             IQueueBChannelNotification queueBChannelNotification)
            : base(host, tcpPort, queueBChannelNotification)
        {
            this.queueBChannelNotification = queueBChannelNotification;
            this.deviceId = deviceId;
            this.portName = portName;
            this.bChannel = bChannel;
        }

        public QueueBChannel(string       host,
                             int          tcpPort,
                             string       serial,
                             string       portName,
                             int          bChannel,
                             IQueueBChannelNotification queueBChannelNotification)
            : base(host, tcpPort, queueBChannelNotification)
        {
            this.queueBChannelNotification = queueBChannelNotification;
            this.serial = serial;
            this.portName = portName;
            this.bChannel = bChannel;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~QueueBChannel()
        {
            Dispose(false);
        }

        /// <summary>
        /// The queue name is chosen by priority: an explicit name first, then a device id, then a
        /// serial to resolve.
        /// </summary>
        protected override string getQueueName()
        {
            if (queueName != null)
                return queueName;

            // get queue name by device index
            if (deviceId != -1)
            {
                // For example, device 3, port "S1" and channel 2 give "3.s1/B2". selectQueue
                // matches the raw server line exactly, so the case here must match the server's.
                return deviceId.ToString() + '.' + portName.ToLower() + '/' + 'B' + bChannel.ToString(); // don't localize this
            }
            // see if there is a serial number to be resolved
            else if (serial != null)
            {
                // If the serial is not in the device list, device id 0 goes into the name.
                int resolvedDeviceId = 0;
                List<DeviceInfo> devices;
                List<QueueInfo> queues;
                // This reads a complete block and leaves the state Updatable, so the selectQueue
                // call that follows sends a trigger and reads a fresh block.
                getQueueInformation(out devices, out queues);
                foreach (DeviceInfo device in devices)
                {
                    if (device.serial == serial)
                    {
                        resolvedDeviceId = device.id;
                        break;
                    }
                }
                return resolvedDeviceId.ToString() + '.' + portName.ToLower() + '/' + 'B' + bChannel.ToString(); // don't localize this
            }

            // by default, don't query any queue (could be a CONFIG client)...
            return base.getQueueName();
        }

        protected override void processMessages()
        {
            // normal processing loop - read from the connection blocked, until we get a message,
            // or the connection fails, and react
            AudioDataParameter audioDataParameter = new AudioDataParameter();
            // One buffer is reused for every read, so the callback must copy what it needs before
            // it returns; the next Read overwrites it. Only the first usedBytes bytes are valid.
            audioDataParameter.audioBuffer = new byte[8192];
            // The stop event is checked only between reads. Dispose closes the socket so that a
            // blocked Read ends with an exception.
            while (!threadStopEvent.WaitOne(0, false))
            {
                audioDataParameter.usedBytes = tcpClient.GetStream().Read(audioDataParameter.audioBuffer, 0, audioDataParameter.audioBuffer.Length);
                // A return of 0 means the peer closed the stream. Throwing lets run() close the
                // connection and reconnect.
                if (audioDataParameter.usedBytes <= 0)
                    throw new System.IO.IOException("Socket closed by remote host");
                queueBChannelNotification.audioData(audioDataParameter);
            }
        }

        public struct AudioDataParameter
        {
            public byte[] audioBuffer;
            public int usedBytes;
        }
    }
}
