using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace selraren.Tests.recsClient
{
    /// <summary>
    /// Loopback RecS queue server for the tests: sends the service information on connect and on
    /// each empty line, takes a listed queue name as the selection, then answers each line of the
    /// CONFIG queue through the given function.
    /// </summary>
    public sealed class FakeRecSQueues : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string serviceInformation;
        private readonly Func<string, string> answer;

        public FakeRecSQueues(string serviceInformation, Func<string, string> answer)
        {
            this.serviceInformation = serviceInformation;
            this.answer = answer;
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private void Accept()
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
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, new UTF8Encoding(false));
                    var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                    writer.Write(serviceInformation);
                    string queue = null;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (queue == null)
                        {
                            if (line.Length == 0)
                                writer.Write(serviceInformation);
                            else
                                queue = line;
                        }
                        else if (queue == "CONFIG")
                        {
                            writer.WriteLine(answer(line));
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
