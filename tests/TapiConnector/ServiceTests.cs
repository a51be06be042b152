/*
 * Runs tapiConnector.exe as a service under mono-service in the foreground, with a temp folder for
 * its working directory, lock file and log. The first test points the connector at a port with no
 * listener and waits for the connect message. It checks that the arguments were logged twice, then
 * stops the host with kill. The second test gives a log file in a folder that does not exist and
 * expects the host to exit by itself with a non-zero code and a start failure message. WaitFor is
 * the polling helper the connector fixture also uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace selraren.Tests.TapiConnector
{
    [Collection("Logging")]
    public class ServiceTests
    {
        [Fact]
        public void MonoServiceStartsTheConnectorWithTheServicesArgumentsAndStopsIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tcS-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            var output = new StringBuilder();
            try
            {
                using (LocalRegistrySnapshot.Of("TapiRecsHost", "TapiRecsPort"))
                {
                    using (var local = new com.selraren.LocalRegistry())
                    {
                        local.SetString("TapiRecsHost", "127.0.0.1");
                        local.SetInt("TapiRecsPort", 9);  // nothing listens: the connector keeps trying
                    }
                    // --no-daemon keeps mono-service in the foreground so this Process sees its
                    // output and exit; -d sets the working folder, -l the lock file and -m the
                    // service name.
                    using (Process host = CommandLineTests.Start("mono-service", "--no-daemon -d:" + dir + " -l:" + Path.Combine(dir, "tcS.lock") + " -m:tcS " + CommandLineTests.Exe + " --verbose --logfile " + Path.Combine(dir, "tcS.log")))
                    {
                        // Lines arrive on another thread, so the lock keeps appends apart from the
                        // test's reads of the builder.
                        host.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                        host.BeginOutputReadLine();
                        try
                        {
                            // The collected output becomes the failure message when the connect
                            // line never appears.
                            Assert.True(WaitFor(() => { lock (output) return output.ToString().Contains("Connecting to recording service @ 127.0.0.1:9"); }, 20000), output.ToString());
                            // parsed by Main, then by the service's OnStart with the service's arguments
                            Assert.Equal(2, Regex.Matches(output.ToString(), "Started with arguments '--verbose --logfile " + Regex.Escape(Path.Combine(dir, "tcS.log")) + "'").Count);
                            Assert.Contains("Starting TAPI connector", output.ToString());
                        }
                        finally
                        {
                            // Plain kill sends SIGTERM; the test expects the host to stop the
                            // service and exit with 0.
                            Process.Start("kill", host.Id.ToString()).WaitForExit();
                            Assert.True(host.WaitForExit(20000));
                            Assert.Equal(0, host.ExitCode);
                        }
                    }
                    // the service's log file holds what it logged until it was stopped
                    Assert.Contains("Connecting to recording service @ 127.0.0.1:9", File.ReadAllText(Path.Combine(dir, "tcS.log")));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AServiceWhoseConnectorCannotStartLogsTheCauseAndStops()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tcS-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            var output = new StringBuilder();
            try
            {
                // the log file's folder does not exist
                string logFile = Path.Combine(dir, "missing", "tcS.log");
                using (Process host = CommandLineTests.Start("mono-service", "--no-daemon -d:" + dir + " -l:" + Path.Combine(dir, "tcS.lock") + " -m:tcS " + CommandLineTests.Exe + " --logfile " + logFile))
                {
                    host.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                    host.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
                    host.BeginOutputReadLine();
                    host.BeginErrorReadLine();
                    try
                    {
                        // Fails when the host is still running after 20 seconds instead of exiting
                        // on its own.
                        Assert.True(host.WaitForExit(20000), output.ToString());
                        Assert.NotEqual(0, host.ExitCode);
                        // Once output is redirected to event handlers, the untimed WaitForExit
                        // also waits for the remaining lines to be delivered before the output is
                        // checked.
                        host.WaitForExit();
                        Assert.Contains("TAPI connector failed to start", output.ToString());
                    }
                    finally
                    {
                        // Reached with the host still running only when an assertion failed first;
                        // it is then killed so the folder can be deleted.
                        if (!host.HasExited)
                        {
                            Process.Start("kill", host.Id.ToString()).WaitForExit();
                            host.WaitForExit(20000);
                        }
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Checks the condition, sleeps 100 ms between checks, and returns false once more than
        /// timeoutMs has passed. With 20000 that comes to about 200 checks. The condition is always
        /// checked at least once, even with a timeout of 0.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int timeoutMs)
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
    }
}
