/*
 * Runs a collector child process end to end against its API server. A Gatekeeper listens on a
 * local port, and the collector is started with "-r" and that port. It reports setChildInfo, then
 * pulls the user-extension table. The first test then connects to the port from setChildInfo and
 * exchanges newline-delimited JSON requests. The second test gives a port with nothing listening
 * and checks that the collector keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using selraren.Tests.TapiConnector;
using Xunit;

namespace selraren.Tests.Collector
{
    [Collection("Logging")]
    public class ApiServerTests
    {
        /// <summary>
        /// xUnit applies Timeout only to async tests, so the blocking body runs inside Task.Run.
        /// </summary>
        [Fact(Timeout = 60000)]
        public Task TheApiServerGivesItsVersionTakesAKeyLogInRefusesPasswordsAndTheTableBeforeALogInAndHasTheUserExtensionTablePulledAgain() => Task.Run(() =>
        {
            RSACryptoServiceProvider systemKey = ConnectorFixture.MachineSystemKey();
            using (var gatekeeper = new Gatekeeper())
            using (var collector = CollectorProcess.Child("-r " + gatekeeper.Port))
            {
                // The order is asserted: setChildInfo must come first, since its data carries the
                // API server's port, and the table pull comes second. Answering the pull with an
                // empty table lets startup finish.
                JObject childInfo = gatekeeper.Read();
                Assert.Equal("setChildInfo", (string)childInfo["req"]);
                JObject pull = gatekeeper.Read();
                Assert.Equal("getUserExtensionInfo", (string)pull["req"]);
                gatekeeper.Answer(pull, new JObject { ["userExtensionInfos"] = new JArray() });

                using (var tcp = new TcpClient("127.0.0.1", (int)childInfo["data"]["port"]))
                {
                    // With a receive timeout, a reply that never comes makes ReadLine throw
                    // instead of hanging until the 60 s test timeout.
                    tcp.ReceiveTimeout = 20000;
                    var reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
                    // UTF8Encoding(false) writes no byte-order mark, which would otherwise come
                    // before the first JSON line.
                    var writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                    // Ask writes one line and reads exactly one line back, so it suits only
                    // requests that get a single reply.
                    JObject Ask(string line)
                    {
                        writer.WriteLine(line);
                        return JObject.Parse(reader.ReadLine());
                    }

                    // setPeer is sent without reading, so the test expects no reply line to it.
                    // Otherwise the next ReadLine would return that line instead of the getVersion
                    // answer.
                    writer.WriteLine("{\"v\":\"1.0\",\"id\":1,\"req\":\"setPeer\",\"data\":{}}");
                    Assert.Equal(FileVersionInfo.GetVersionInfo(CollectorProcess.Exe).FileVersion, (string)Ask("{\"v\":\"1.0\",\"id\":2,\"req\":\"getVersion\"}")["data"]["version"]);
                    // Before a key log-in, a password log-in gets error 17 and a table update gets
                    // error 31.
                    Assert.Equal(17, (int)Ask("{\"v\":\"1.0\",\"id\":3,\"req\":\"authUserPassword\",\"data\":{\"user\":\"admin\",\"password\":\"admin\",\"host\":\"h\",\"extension\":\"\",\"primaryLogin\":true}}")["error"]);
                    Assert.Equal(31, (int)Ask("{\"v\":\"1.0\",\"id\":3,\"req\":\"updateUserExtensionInfo\",\"data\":{\"userExtensionInfos\":[]}}")["error"]);

                    // a key other than the system key is refused, the system key logs in
                    JObject challenge = Ask("{\"v\":\"1.0\",\"id\":4,\"req\":\"authRsaKey\",\"data\":{\"user\":\"recS\",\"host\":\"h\"}}");
                    // A freshly generated 1024-bit key signs the challenge, so the signature
                    // cannot match the system key and gets error 17. A new challenge is then
                    // requested under id 5.
                    string signed = Convert.ToBase64String(new RSACryptoServiceProvider(1024).SignData(Encoding.UTF8.GetBytes((string)challenge["data"]["challenge"]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                    Assert.Equal(17, (int)Ask("{\"v\":\"1.0\",\"id\":4,\"rply\":\"authRsaKey\",\"data\":{\"user\":\"recS\",\"host\":\"h\",\"reply\":\"" + signed + "\"}}")["error"]);
                    challenge = Ask("{\"v\":\"1.0\",\"id\":5,\"req\":\"authRsaKey\",\"data\":{\"user\":\"recS\",\"host\":\"h\"}}");
                    // The same SHA-256 PKCS#1 signature, made with the system key, logs in with
                    // error 0.
                    signed = Convert.ToBase64String(systemKey.SignData(Encoding.UTF8.GetBytes((string)challenge["data"]["challenge"]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                    Assert.Equal(0, (int)Ask("{\"v\":\"1.0\",\"id\":5,\"rply\":\"authRsaKey\",\"data\":{\"user\":\"recS\",\"host\":\"h\",\"reply\":\"" + signed + "\"}}")["error"]);

                    // the new table goes to the transfer sets' sources, then the collector pulls the table from its gatekeeper
                    writer.WriteLine("{\"v\":\"1.0\",\"id\":6,\"req\":\"updateUserExtensionInfo\",\"data\":{\"userExtensionInfos\":[{\"user\":\"anna\",\"extension\":\"201\",\"extensionSource\":1}]}}");
                    // The update is not answered at once. The collector first pulls the table from
                    // the gatekeeper, and only after that answer does the rsp line arrive.
                    pull = gatekeeper.Read();
                    Assert.Equal("getUserExtensionInfo", (string)pull["req"]);
                    gatekeeper.Answer(pull, new JObject { ["userExtensionInfos"] = new JArray(new JObject { ["user"] = "anna", ["extension"] = "201", ["extensionSource"] = 1 }) });
                    JObject updated = JObject.Parse(reader.ReadLine());
                    Assert.Equal("updateUserExtensionInfo", (string)updated["rsp"]);
                    Assert.Equal(0, (int)updated["error"]);
                }
            }
        });

        [Fact(Timeout = 60000)]
        public Task WithNoGatekeeperListeningTheCollectorLogsItAndRunsOn() => Task.Run(() =>
        {
            // Binding port 0 and stopping the listener yields a free port with nothing listening,
            // so the collector's report is refused.
            var closed = new TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            using (var collector = CollectorProcess.Child("-r " + port))
            {
                // The output is passed as the message, so a failure shows the collector's log.
                Assert.True(CollectorProcess.WaitFor(() => collector.Output.Contains("Could not report the API server's port to the gatekeeper"), 20000), collector.Output);
                // WaitForExit returning false after 3 s shows the process is still running.
                Assert.False(collector.Process.WaitForExit(3000), collector.Output);
            }
        });
    }
}
