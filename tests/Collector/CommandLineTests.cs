/*
 * Checks the collector's command line in two ways: by running the program and by calling its
 * parser directly. The first test runs --help, then initializes logging and feeds
 * CmdLineArguments.Parse the short, --key=value and unknown forms. The second hosts the collector
 * under mono-service with a temporary working directory and lock file. A Gatekeeper checks what
 * the collector reports, and the test then sends SIGTERM and expects a clean exit.
 */
using System.IO;
using System.Text.RegularExpressions;
using com.selraren.Collector;
using com.selraren.Logging;
using Newtonsoft.Json.Linq;
using Xunit;

namespace selraren.Tests.Collector
{
    /// <summary>
    /// Tests in the same xunit collection are not run in parallel with each other.
    /// </summary>
    [Collection("Logging")]
    public class CommandLineTests
    {
        [Fact]
        public void HelpPrintsTheArgumentsAndArgumentsAreDecodedOrRejected()
        {
            using (var help = new CollectorProcess("mono", "\"" + CollectorProcess.Exe + "\" --help"))
            {
                // The bounded wait makes a hanging process fail the test.
                Assert.True(help.Process.WaitForExit(20000));
                // The timed overload can return before the asynchronous readers have delivered
                // every line; the overload without a timeout waits for them.
                help.Process.WaitForExit();   // the rest of the output
                // Output is the message, so a failure shows what the collector printed.
                Assert.True(help.Process.ExitCode == 0, help.Output);
                Assert.Contains("Connector.exe [--child] [--report-port PORT] [--help]", help.Output);
                Assert.DoesNotContain("Starting collector", help.Output);
            }

            // Logging is set up before Parse is called in this process.
            com.selraren.Logging.Logging.Init("test", Facility.FACILITY_COLLECTOR, "colS", Level.None);
            // The short -r takes its value as the next argument, and --child turns runAsService
            // off.
            CmdLineArguments.Arguments arguments = CmdLineArguments.Parse(new[] { "--child", "-r", "4711" });
            Assert.False(arguments.runAsService);
            Assert.Equal(4711, arguments.reportPort);
            // Without --child, runAsService is true; the value may follow an equals sign.
            arguments = CmdLineArguments.Parse(new[] { "--report-port=4712" });
            Assert.True(arguments.runAsService);
            Assert.Equal(4712, arguments.reportPort);
            // An option Parse does not know makes it return null rather than a result.
            Assert.Null(CmdLineArguments.Parse(new[] { "--port", "4713" }));
        }

        [Fact]
        public void MonoServiceStartsTheCollectorWithTheServicesArgumentsAndStopsIt()
        {
            // The GUID gives each run its own directory, which the finally block deletes even when
            // an assert fails.
            string dir = Path.Combine(Path.GetTempPath(), "colS-" + System.Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                // The gatekeeper is created first so its port can go on the host's command line;
                // -d sets the service's directory, -l its lock file and -m its name.
                using (var gatekeeper = new Gatekeeper())
                using (var host = new CollectorProcess("mono-service", "--no-daemon -d:" + dir + " -l:" + Path.Combine(dir, "colS.lock") + " -m:colS " + CollectorProcess.Exe + " --report-port=" + gatekeeper.Port))
                {
                    // the service's collector reports its API server to the port it was given
                    JObject childInfo = gatekeeper.Read();
                    // The first message must be setChildInfo, and its data.port is the port the
                    // host's output has to name.
                    Assert.Equal("setChildInfo", (string)childInfo["req"]);
                    Assert.True(CollectorProcess.WaitFor(() => host.Output.Contains("API server listening on port " + (int)childInfo["data"]["port"]), 10000), host.Output);
                    JObject pull = gatekeeper.Read();
                    Assert.Equal("getUserExtensionInfo", (string)pull["req"]);
                    // An empty list of user extension infos is enough of an answer.
                    gatekeeper.Answer(pull, new JObject { ["userExtensionInfos"] = new JArray() });
                    // parsed by Main, then by the service's OnStart with the service's arguments
                    Assert.Equal(2, Regex.Matches(host.Output, "Started with arguments '--report-port=" + gatekeeper.Port + "'").Count);

                    // SIGTERM while mono-service is still starting the service ends the process instead of stopping the service
                    System.Threading.Thread.Sleep(1000);
                    // kill without a signal option sends SIGTERM.
                    System.Diagnostics.Process.Start("kill", host.Process.Id.ToString()).WaitForExit();
                    // Exit code 0 and "Stopping collector" show that the process shut down through
                    // the collector's own stop path.
                    Assert.True(host.Process.WaitForExit(40000), host.Output);
                    Assert.Equal(0, host.Process.ExitCode);
                    Assert.Contains("Stopping collector", host.Output);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
