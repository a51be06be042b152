using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace com.selraren.ServiceAPI.Rel4
{
    /// <summary>
    /// RecS queue base class: one TCP connection to the service at the base port. On connect the
    /// service sends its service information ("[Devices]", "[Queues]", "[Version]" sections up to
    /// "[End]"); an empty line asks for it again, and a line holding a queue name selects that
    /// queue. After that the connection carries the queue's own text lines.
    /// </summary>
    class Queue : IDisposable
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
        /// QueueInfo structure used by Queues. deviceId is -1 and channel is null for queues that
        /// are not channel queues.
        /// </summary>
        public struct QueueInfo
        {
            public QueueProtocol protocol;
            public int deviceId;
            public string port;
            public string channel;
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
        /// Pending: a block is on its way and is read next; Updatable: an empty line asks for a new
        /// block; NotUpdatable: a queue has been selected on this connection.
        /// </summary>
        enum ServiceInformationState
        {
            Pending,
            Updatable,
            NotUpdatable
        }

        private List<DeviceInfo> devices = null;
        private List<QueueInfo> queues = null;
        private ServiceInformationState serviceInformationState = ServiceInformationState.Pending;

        private readonly string host;
        private readonly int tcpPort;
        private readonly int readTimeout;
        private string version = "";

        private TcpClient tcpClient = null;
        private TextReader textReader = null;
        private TextWriter textWriter = null;
        protected readonly IServiceConnectionStateNotification notification = null;

        private Thread thread = null;
        private bool connecting = false;
        private bool connected = false;

        /// <summary>
        /// ManualReset: once set by Dispose it stays set, so every WaitOne(0) check sees it.
        /// </summary>
        protected EventWaitHandle threadStopEvent;

        /// <summary>
        /// Queue used by polling: nothing is opened until Connect or a list property is used.
        /// </summary>
        public Queue(string host, int tcpPort, int readTimeout)
        {
            this.host = host;
            this.tcpPort = tcpPort;
            this.readTimeout = readTimeout;
            threadStopEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
        }

        /// <summary>
        /// Queue with a worker thread that connects, selects QueueName, runs ProcessMessages and
        /// reconnects every second after a failure, reporting each change to the notification.
        /// </summary>
        public Queue(string host, int tcpPort, int readTimeout, IServiceConnectionStateNotification notification)
            : this(host, tcpPort, readTimeout)
        {
            this.notification = notification;
            thread = new Thread(Run);
            thread.Name = "RecS Queue Handler";
            thread.IsBackground = true;
            thread.Start();
        }

        ~Queue()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The stop event first, so the loops end; Close then unblocks a blocking read.
                threadStopEvent.Set();
                Close();
                if (thread != null)
                {
                    if (!thread.Join(1000))
                    {
                        try
                        {
                            thread.Abort();
                        }
                        catch { }
                        thread.Join(1000);
                    }
                    thread = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Name of the queue to select; none by default (a queue used for the lists only).
        /// </summary>
        protected virtual string QueueName
        {
            get { return ""; }
        }

        /// <summary>
        /// Called by the worker thread after the queue has been selected; false drops the connection.
        /// </summary>
        protected virtual bool CheckConnection()
        {
            return Connected;
        }

        /// <summary>
        /// Reads the queue's messages until threadStopEvent is set; the default only waits.
        /// </summary>
        protected virtual void ProcessMessages()
        {
            threadStopEvent.WaitOne(Timeout.Infinite, false);
        }

        protected bool Connected
        {
            get { return connected; }
        }

        public string Host
        {
            get { return host; }
        }

        public int TcpPort
        {
            get { return tcpPort; }
        }

        public List<DeviceInfo> Devices
        {
            get
            {
                UpdateServiceInformation();
                return devices;
            }
        }

        public List<QueueInfo> Queues
        {
            get
            {
                UpdateServiceInformation();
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
                UpdateServiceInformation();
                return version;
            }
        }

        private bool Connect(AddressFamily addressFamily)
        {
            bool success = false;
            lock (this) { connecting = true; }
            try
            {
                TcpClient newTcpClient = new TcpClient(addressFamily);
                newTcpClient.ReceiveTimeout = readTimeout;
                newTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                // no KEEPALIVE: with less TCP traffic it goes through firewalls
                newTcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, false);
                newTcpClient.Connect(host, tcpPort);
                Encoding encoding = new UTF8Encoding(false);
                TextReader newTextReader = new StreamReader(newTcpClient.GetStream(), encoding);
                TextWriter newTextWriter = new StreamWriter(newTcpClient.GetStream(), encoding);
                lock (this)
                {
                    // Close clears connecting, so a connection finishing after Close is dropped.
                    if (connecting)
                    {
                        tcpClient = newTcpClient;
                        textReader = newTextReader;
                        textWriter = newTextWriter;
                        serviceInformationState = ServiceInformationState.Pending;
                        connecting = false;
                        success = true;
                    }
                    else
                    {
                        try
                        {
                            newTcpClient.Close();
                        }
                        catch { }
                    }
                }
            }
            catch { }
            return success;
        }

        /// <summary>
        /// Opens the TCP connection if it is not open, IPv6 first, then IPv4.
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected void Connect()
        {
            if (!connected)
            {
                if (!Connect(AddressFamily.InterNetworkV6))
                {
                    if (!Connect(AddressFamily.InterNetwork))
                    {
                        Close();
                        throw new BrokenConnectionException();
                    }
                }
                connected = true;
            }
        }

        /// <summary>
        /// Closes the TCP connection; a connect in progress is not accepted.
        /// </summary>
        protected void Close()
        {
            lock (this)
            {
                connecting = false;
                connected = false;
                try
                {
                    if (tcpClient != null)
                    {
                        TcpClient oldTcpClient = tcpClient;
                        tcpClient = null;
                        if (oldTcpClient.Connected)
                        {
                            // the stream first, else a blocked read sees an ObjectDisposedException
                            oldTcpClient.GetStream().Close();
                        }
                        oldTcpClient.Client.Close();
                        oldTcpClient.Close();
                    }
                }
                catch { }
                try
                {
                    textReader?.Dispose();
                }
                catch { }
                textReader = null;
                try
                {
                    textWriter?.Dispose();
                }
                catch { }
                textWriter = null;
            }
        }

        /// <summary>
        /// Decode a RecS queue name like "3.S1/B2", "3.S1/D", "CONFIG", "LineState".
        /// </summary>
        public static QueueProtocol ParseQueueName(string name, out int deviceId, out string portId, out int channel)
        {
            QueueProtocol protocol = QueueProtocol.Unknown;
            deviceId = -1;
            portId = "";
            channel = -1;

            string[] names = name.Split(new char[2] { '.', '/' });
            if (names.Length == 3 && int.TryParse(names[0], out deviceId))
            {
                portId = names[1].ToUpper();
                if (names[2] == "D")
                    protocol = QueueProtocol.DChannel;
                else if (names[2].StartsWith("B") && int.TryParse(names[2].Substring(1), out channel))
                    protocol = QueueProtocol.BChannel;
            }
            else
            {
                switch (name)
                {
                    case "CONFIG": protocol = QueueProtocol.CONFIG; break;
                    case "LineState": protocol = QueueProtocol.LineState; break;
                    case "ErrorLog": protocol = QueueProtocol.ErrorLog; break;
                    case "Statistics": protocol = QueueProtocol.Statistics; break;
                    default: break;
                }
            }
            return protocol;
        }

        /// <summary>
        /// Connects if needed, asks for the service information when it may and reads it. The
        /// lists are kept from the last complete block.
        /// </summary>
        private void UpdateServiceInformation()
        {
            Connect();
            TriggerServiceInformationUpdate();
            string serviceInformation = ReadServiceInformation();
            if (!String.IsNullOrEmpty(serviceInformation))
            {
                devices = ParseDeviceSection(serviceInformation);
                queues = ParseQueuesSection(serviceInformation);
                version = ParseVersionSection(serviceInformation);
            }
        }

        private void TriggerServiceInformationUpdate()
        {
            if (serviceInformationState == ServiceInformationState.Updatable)
            {
                lock (this)
                {
                    if (textWriter == null)
                        throw new BrokenConnectionException();
                    try
                    {
                        // An empty line is the update request.
                        textWriter.Write("\n");
                        textWriter.Flush();
                        serviceInformationState = ServiceInformationState.Pending;
                    }
                    catch
                    {
                        Close();
                        throw new BrokenConnectionException();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the pending service information up to "[End]"; empty when none is pending or the
        /// connection broke.
        /// </summary>
        private string ReadServiceInformation()
        {
            StringBuilder builder = new StringBuilder();
            if (serviceInformationState == ServiceInformationState.Pending)
            {
                try
                {
                    while (true)
                    {
                        string line;
                        lock (this)
                        {
                            if (textReader == null)
                                break;
                            line = textReader.ReadLine();
                        }
                        if (line == null)
                        {
                            Close();
                            break;
                        }
                        builder.Append(line + "\n");
                        if (line == "[End]")
                        {
                            serviceInformationState = ServiceInformationState.Updatable;
                            break;
                        }
                    }
                }
                catch
                {
                    Close();
                }
            }
            return builder.ToString();
        }

        private static List<DeviceInfo> ParseDeviceSection(string serviceInformation)
        {
            List<DeviceInfo> devices = new List<DeviceInfo>();
            int startIndex = serviceInformation.IndexOf("[Devices]");
            if (startIndex >= 0)
            {
                Dictionary<int, DeviceInfo> currentDevices = new Dictionary<int, DeviceInfo>();
                using (StringReader reader = new StringReader(serviceInformation.Substring(startIndex + "[Devices]".Length)))
                {
                    string deviceLine;
                    while ((deviceLine = reader.ReadLine()) != null)
                    {
                        if (deviceLine.StartsWith("["))
                            break;
                        // "serial = id", for example "E1M1234 = 3"
                        int indexDeviceID = deviceLine.IndexOf(" = ");
                        int deviceID;
                        if (indexDeviceID > 0 && int.TryParse(deviceLine.Substring(indexDeviceID + 3), out deviceID) && deviceID >= 0)
                        {
                            DeviceInfo newDevice;
                            newDevice.serial = deviceLine.Substring(0, indexDeviceID);
                            newDevice.id = deviceID;
                            currentDevices[deviceID] = newDevice;
                        }
                    }
                }
                devices.AddRange(currentDevices.Values);
            }
            return devices;
        }

        private static List<QueueInfo> ParseQueuesSection(string serviceInformation)
        {
            List<QueueInfo> queues = new List<QueueInfo>();
            int startIndex = serviceInformation.IndexOf("[Queues]");
            if (startIndex >= 0)
            {
                using (StringReader reader = new StringReader(serviceInformation.Substring(startIndex + "[Queues]".Length)))
                {
                    string queueLine;
                    while ((queueLine = reader.ReadLine()) != null)
                    {
                        if (queueLine.StartsWith("["))
                            break;
                        QueueInfo queueInfo = new QueueInfo();
                        queueInfo.name = queueLine;
                        int channelNumber;
                        switch (queueInfo.protocol = ParseQueueName(queueLine, out queueInfo.deviceId, out queueInfo.port, out channelNumber))
                        {
                            case QueueProtocol.BChannel:
                                queueInfo.channel = "B" + channelNumber.ToString();
                                queues.Add(queueInfo);
                                break;
                            case QueueProtocol.DChannel:
                                queueInfo.channel = "D";
                                queues.Add(queueInfo);
                                break;
                            case QueueProtocol.CONFIG:
                            case QueueProtocol.LineState:
                            case QueueProtocol.ErrorLog:
                            case QueueProtocol.Statistics:
                                queues.Add(queueInfo);
                                break;
                            default: break;
                        }
                    }
                }
            }
            return queues;
        }

        private static string ParseVersionSection(string serviceInformation)
        {
            int startIndex = serviceInformation.IndexOf("[Version]");
            if (startIndex >= 0)
            {
                using (StringReader reader = new StringReader(serviceInformation.Substring(startIndex + "[Version]".Length)))
                {
                    string versionLine;
                    while ((versionLine = reader.ReadLine()) != null)
                    {
                        if (versionLine.StartsWith("["))
                            break;
                        if (!String.IsNullOrEmpty(versionLine))
                            return versionLine;
                    }
                }
            }
            return "";
        }

        private void Run()
        {
            bool firstTry = true;
            while (!threadStopEvent.WaitOne(0, false))
            {
                while (!threadStopEvent.WaitOne(0, false))
                {
                    try
                    {
                        Connect();
                        SelectQueue(QueueName);
                        if (!CheckConnection())
                            throw new BrokenConnectionException();
                        break;
                    }
                    catch
                    {
                        Close();
                        if (firstTry)
                        {
                            firstTry = false;
                            notification?.ServiceConnectionStateChange(false);
                        }
                        threadStopEvent.WaitOne(1000, false);
                    }
                }
                if (threadStopEvent.WaitOne(0, false))
                    break;

                notification?.ServiceConnectionStateChange(true);
                try
                {
                    ProcessMessages();
                }
                catch
                {
                    Close();
                }
                if (!threadStopEvent.WaitOne(0, false))
                    notification?.ServiceConnectionStateChange(false);
                firstTry = false;
            }
        }

        /// <summary>
        /// Read one message line.
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected string ReadMessage()
        {
            string message = null;
            TextReader reader = textReader;
            if (reader != null)
            {
                try
                {
                    message = reader.ReadLine();
                }
                catch { }
            }
            if (message == null)
            {
                Close();
                throw new BrokenConnectionException();
            }
            return message;
        }

        /// <summary>
        /// Send one message line.
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected void SendMsg(string msg)
        {
            lock (this)
            {
                if (textWriter == null)
                    throw new BrokenConnectionException();
                try
                {
                    // "\n" on every runtime
                    textWriter.Write(msg + "\n");
                    textWriter.Flush();
                }
                catch
                {
                    Close();
                    throw new BrokenConnectionException();
                }
            }
        }

        /// <summary>
        /// Select a queue after the TCP connection has been established; the name is sent as the
        /// service listed it.
        /// </summary>
        /// <exception cref="BrokenConnectionException"/>
        protected void SelectQueue(string queueName)
        {
            UpdateServiceInformation();
            if (queues != null)
            {
                foreach (QueueInfo queueInfo in queues)
                {
                    if (queueInfo.name == queueName)
                    {
                        SendMsg(queueInfo.name);
                        serviceInformationState = ServiceInformationState.NotUpdatable;
                        return;
                    }
                }
            }
            throw new BrokenConnectionException("invalid queue name \"" + queueName + "\"");
        }
    }
}
