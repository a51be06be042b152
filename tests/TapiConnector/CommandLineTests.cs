/*
 * Tests the connector's command line. It runs tapiConnector.exe under mono with --help and parses
 * arguments in process. It then runs the exe with the local registry pointing at a port where
 * nothing listens and reads the connector's log file. Exe and Start are shared with the service
 * tests.
 */
using System.Diagnostics;
using System.IO;
using com.selraren.Logging;
using com.selraren.TapiConnector;
using Xunit;

namespace selraren.Tests.TapiConnector
{
    [Collection("Logging")]
    public class CommandLineTests
    {
        /// <summary>
        /// The exe is expected in the same folder as the test assembly.
        /// </summary>
        internal static string Exe => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "tapiConnector.exe");

        internal static Process Start(string fileName, string arguments)
        {
            // UseShellExecute must be false for any of the streams to be redirected.
            return Process.Start(new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true
            });
        }

        [Fact]
        public void HelpPrintsTheArgumentsAndArgumentsAreDecodedOrRejected()
        {
            using (Process process = Start("mono", "\"" + Exe + "\" --help"))
            {
                // Both streams are joined so a failing assertion shows everything the process
                // wrote.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(20000));
                Assert.True(process.ExitCode == 0, output);
                Assert.Contains("tapiConnector.exe [--logfile LOGFILE] [--verbose] [--time DURATION [--repeat NUMBER]]", output);
                // Help must print the usage and exit with 0 without starting the connector.
                Assert.DoesNotContain("Starting TAPI connector", output);
            }

            com.selraren.Logging.Logging.Init("test", Facility.EyeSDN, "tcS", Level.None);
            // Both the separated form and the "--repeat=2" form are expected to be accepted.
            CmdLineArguments.Arguments arguments = CmdLineArguments.Parse(new[] { "--time", "5", "--repeat=2", "--logfile", "tc.log", "--verbose" });
            Assert.Equal(5, arguments.runTime);
            Assert.Equal(2, arguments.repeat);
            Assert.Equal("tc.log", arguments.logFile);
            Assert.True(arguments.verbose);

            // An unknown option makes Parse return null rather than throw.
            Assert.Null(CmdLineArguments.Parse(new[] { "--host", "127.0.0.1" }));
        }

        [Fact]
        public void WithNoRecordingServerTheConnectorLogsThatItCannotConnect()
        {
            string logFile = Path.Combine(Path.GetTempPath(), "tcS-" + System.Guid.NewGuid() + ".log");
            try
            {
                // The snapshot puts back the previous host and port once the process has finished.
                using (LocalRegistrySnapshot.Of("TapiRecsHost", "TapiRecsPort"))
                {
                    using (var local = new com.selraren.LocalRegistry())
                    {
                        local.SetString("TapiRecsHost", "127.0.0.1");
                        local.SetInt("TapiRecsPort", 9);  // nothing listens
                    }
                    // With --time 2 the run is limited, so the test waits for the process to exit
                    // instead of stopping it.
                    using (Process process = Start("mono", "\"" + Exe + "\" --logfile \"" + logFile + "\" --time 2"))
                    {
                        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                        Assert.True(process.WaitForExit(60000), output);
                    }
                }
                // The log is read only after the process has exited, once the registry values are
                // back.
                Assert.Contains("Failed to connect to remote registry and license management @ 127.0.0.1:9", File.ReadAllText(logFile));
            }
            finally
            {
                // File.Delete does not throw when the file was never written.
                File.Delete(logFile);
            }
        }
    }
}
