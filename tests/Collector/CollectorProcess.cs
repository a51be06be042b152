/*
 * Runs the collector as a separate process for the tests and plays the parent it reports to.
 * CollectorProcess starts a program with its standard streams redirected, gathers stdout and
 * stderr lines into one buffer from the process's event threads, and kills the process on disposal
 * if it still runs. Gatekeeper listens on a loopback port the OS picks; the test passes Port to
 * the collector, then each Read returns one parsed JSON line (the first Read accepts the
 * connection) and Answer replies to a request read earlier. WaitFor polls a condition, usually
 * over Output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace selraren.Tests.Collector
{
    /// <summary>
    /// Collector.exe run as a program, its output (stdout and stderr) collected.
    /// </summary>
    internal sealed class CollectorProcess : IDisposable
    {
        /// <summary>
        /// The stdout and stderr handlers run on other threads and Output reads from the test
        /// thread, so every access locks this builder and no two appends mix.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        /// <summary>
        /// The collector is looked for in the test assembly's base directory.
        /// </summary>
        public static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Collector.exe");

        public CollectorProcess(string fileName, string arguments)
        {
            // UseShellExecute must be false for the streams to be redirected.
            Process = Process.Start(new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true
            });
            // The handlers are attached before reading starts, so no early line is missed; e.Data
            // is null when a stream closes, which adds an empty line.
            Process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            Process.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
        }

        /// <summary>
        /// The collector started from the command line, as its gatekeeper starts it.
        /// </summary>
        public static CollectorProcess Child(string arguments)
        {
            // The path is quoted so a base directory with spaces stays one argument to mono;
            // --child comes before the caller's arguments.
            return new CollectorProcess("mono", "\"" + Exe + "\" --child " + arguments);
        }

        public Process Process { get; }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        /// <summary>
        /// The condition is checked before the first sleep, so a condition that already holds
        /// returns true at once. After that it is polled every 100 ms, and false comes only once a
        /// check fails after more than timeoutMs have passed.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        public void Dispose()
        {
            if (!Process.HasExited)
            {
                Process.Kill();
            }
            // Waits at most 20 s after the kill, so Dispose cannot hang on a process that does not
            // end.
            Process.WaitForExit(20000);
            Process.Dispose();
        }
    }

    /// <summary>
    /// The collector's parent as the collector's GatekeeperClient talks to it: one JSON object a
    /// line over loopback, requests answered by the test.
    /// </summary>
    internal sealed class Gatekeeper : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;

        public Gatekeeper()
        {
            listener.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// The next message of the collector (the first one waits for it to connect).
        /// </summary>
        public JObject Read()
        {
            if (client == null)
            {
                // Only the first Read accepts a client, with a 30 s limit; later calls reuse this
                // connection.
                var accepting = listener.AcceptTcpClientAsync();
                if (!accepting.Wait(30000))
                {
                    throw new TimeoutException("the collector did not connect");
                }
                client = accepting.Result;
                // ReadLine then fails after 30 s of silence instead of blocking the test forever.
                client.ReceiveTimeout = 30000;
                reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                // UTF8Encoding(false) writes no byte-order mark, so each line starts with its
                // JSON; AutoFlush sends every answer at once.
                writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            }
            return JObject.Parse(reader.ReadLine());
        }

        public void Answer(JObject request, JObject data)
        {
            // The writer exists only after the first Read. For example, a request with id 7 and
            // req "getUserExtensionInfo" is answered with the same v and id, rsp
            // "getUserExtensionInfo" and the given data, all on one line.
            writer.WriteLine(new JObject { ["v"] = request["v"], ["id"] = request["id"], ["rsp"] = request["req"], ["data"] = data }.ToString(Formatting.None));
        }

        public void Dispose()
        {
            client?.Close();
            listener.Stop();
        }
    }
}
