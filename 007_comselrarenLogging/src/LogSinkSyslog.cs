/*
 * Sends each accepted line as one UTF-8 UDP datagram in syslog form to the host and port given at
 * construction. The local host name is looked up once. Level and facility are combined into a
 * syslog priority above the local-use facilities, and empty fields are sent as "-".
 */
namespace com.selraren.Logging
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    internal class LogSinkSyslog : ILogSink, IDisposable
    {
        #region Private Fields

        private readonly String hostName;
        private UdpClient udpClient;

        #endregion


        #region Constructors

        public LogSinkSyslog(String host, int port)
        {
            this.Host = host;
            this.Port = port;
            this.hostName = this.GetHostName();
            // This constructor sets a default remote endpoint, so Send needs none later. Resolving
            // the host here can throw if the name cannot be resolved.
            this.udpClient = new UdpClient(host, port);
        }

        #endregion

        #region Public Properties

        public String Host { get; }
        public Int32 Port { get; }

        #endregion

        #region Public Methods

        public void Emit(DateTime timestamp, Level level, Facility facility, String serial, String port, String sourceContext, String msg)
        {
            if (Logging.SyslogMinLogLevel != Level.None)
            {
                // Event lines bypass the minimum level and are sent whenever syslog output is
                // enabled.
                if (Logging.SyslogMinLogLevel >= level || level == Level.Event)
                {
                    // Priority is the syslog facility times 8 plus the level, with logging
                    // facilities counted from Local0 (16). For example, ApsRelated (1) at Warning
                    // (4) gives (16 + 1) * 8 + 4 = 140.
                    Int32 priority = ((Int32)SyslogFacility.Local0 + (Int32)facility) * 8 + (Int32)level;
                    String hostNameOrAnonymous = String.IsNullOrEmpty(this.hostName) ? "-" : this.hostName;
                    String serialOrAnonymous = String.IsNullOrEmpty(serial) ? "-" : serial;
                    String portOrAnonymous = String.IsNullOrEmpty(port) ? "-" : port;
                    String sourceContextOrAnonymous = String.IsNullOrEmpty(sourceContext) ? "-" : sourceContext;
                    // The fields go into the header in this order: priority, version 1, UTC time
                    // with milliseconds, host, serial, port, source context, "-" for no structured
                    // data, then the message.
                    Byte[] bytes = Encoding.UTF8.GetBytes(String.Format("<{0}>1 {1} {2} {3} {4} {5} - {6}", priority, timestamp.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"), hostNameOrAnonymous, serialOrAnonymous, portOrAnonymous, sourceContextOrAnonymous, msg));
                    this.udpClient.Send(bytes, bytes.Length);
                }
            }
        }
        #endregion

        #region Private Methods

        private String GetHostName()
        {
            try
            {
                // Any exception from the DNS call falls back to an environment variable lookup,
                // and then to "-" when that yields null.
                return Dns.GetHostName();
            }
            catch
            {
                return new[] { "COMPUTERNAME", "HOSTNAME" }.Select(Environment.GetEnvironmentVariable).FirstOrDefault() ?? "-";
            }
        }
        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.udpClient?.Dispose();
                    this.udpClient = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Standard syslog facility numbers in declaration order, so Local0 casts to 16.
        /// </summary>
        private enum SyslogFacility
        {
            Kernel,
            User,
            Mail,
            Daemons,
            Authorization,
            Syslog,
            Printer,
            News,
            Uucp,
            Clock,
            Authorization2,
            Ftp,
            Ntp,
            Audit,
            Alert,
            Clock2,
            Local0,
            Local1,
            Local2,
            Local3,
            Local4,
            Local5,
            Local6,
            Local7
        }
    }
}
