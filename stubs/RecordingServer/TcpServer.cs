// Stand-in for the recording server (not part of this code base): a plain TCP service at one address
// and port that serves each client on a thread of its own (GdbServer, Rel4Server).
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace com.selraren.RecordingServerStandIn
{
    abstract class TcpServer
    {
        protected readonly RecordingServer server;
        readonly TcpListener listener;

        protected TcpServer(RecordingServer server, IPAddress address, int port)
        {
            this.server = server;
            listener = new TcpListener(address, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => listener.Stop();

        protected abstract void Serve(TcpClient client);
    }
}
