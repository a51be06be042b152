using System;
using System.Diagnostics;

namespace com.selraren
{
    /// <summary>
    /// Runs an outside program (audio tool, fax converter, mail test tool, system configuration
    /// tool): its output lines go to the given delegates, its exit code to the exit delegate and
    /// WaitForExit. Dispose ends it if it still runs.
    /// </summary>
    public class ExternalProcess : IDisposable
    {
        public delegate void StdOutErrDelegate(string line);
        public delegate void ProcessExitedDelegate(int exitCode);

        private readonly Process process;

        public ExternalProcess(string command, string arguments, bool createNoWindow)
            : this(command, arguments, null, null, null, createNoWindow)
        {
        }

        public ExternalProcess(string command, string arguments, StdOutErrDelegate stdOut, StdOutErrDelegate stdErr, ProcessExitedDelegate exited)
            : this(command, arguments, stdOut, stdErr, exited, true)
        {
        }

        public ExternalProcess(string command, string arguments, StdOutErrDelegate stdOut, StdOutErrDelegate stdErr, ProcessExitedDelegate exited, bool createNoWindow)
        {
            process = new Process
            {
                StartInfo = new ProcessStartInfo(command, arguments)
                {
                    UseShellExecute = false,
                    CreateNoWindow = createNoWindow,
                    RedirectStandardOutput = stdOut != null,
                    RedirectStandardError = stdErr != null
                },
                EnableRaisingEvents = exited != null
            };
            if (stdOut != null)
            {
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) stdOut(e.Data); };
            }
            if (stdErr != null)
            {
                process.ErrorDataReceived += (sender, e) => { if (e.Data != null) stdErr(e.Data); };
            }
            if (exited != null)
            {
                process.Exited += (sender, e) => exited(process.ExitCode);
            }
            process.Start();
            if (stdOut != null)
            {
                process.BeginOutputReadLine();
            }
            if (stdErr != null)
            {
                process.BeginErrorReadLine();
            }
        }

        /// <summary>
        /// Waits up to timeout milliseconds (-1: without limit); the exit code, or -1 when the
        /// program still runs.
        /// </summary>
        public int WaitForExit(int timeout)
        {
            if (!process.WaitForExit(timeout))
            {
                return -1;
            }
            process.WaitForExit();
            return process.ExitCode;
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            process.Dispose();
        }
    }
}
