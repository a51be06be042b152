// Stand-in for the recording server (not part of this code base): its syslog receiver, UDP at the
// base port of 127.0.0.1. Programs with no "logServer" of their own (013 TapiConnector through 007's
// syslog sink) send their log there; each datagram is written to the stand-in's log (its output).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace com.selraren.RecordingServerStandIn
{
    class SyslogServer
    {
        readonly int port;
        UdpClient socket;

        public SyslogServer(int port)
        {
            this.port = port;
        }

        public void Start()
        {
            var udp = socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var message = Encoding.UTF8.GetString(udp.Receive(ref from));
                        Console.WriteLine("syslog " + from + ": " + message.TrimEnd('\n', '\0'));
                    }
                }
                catch
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => socket?.Close();
    }
}
