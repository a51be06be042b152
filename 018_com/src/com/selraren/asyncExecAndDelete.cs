/*
 * Runs an external program on a file in the background and lets the owner kill it or ask whether
 * it is still running. start hands asyncExecute to a pool thread through delegate BeginInvoke,
 * then blocks until that thread has started the process or failed. The started Process is shared
 * in child under childLock. The worker waits for the process to exit, sleeps another ten seconds,
 * then disposes it and clears child.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace com.selraren
{
    public class asyncExecAndDelete
    {
        private string exe;
        private string args;
        private string file;
        private Process child;
        private object childLock;

        public asyncExecAndDelete(string exe, string args, string file)
        {
            childLock = new object();
            this.exe = exe;
            this.args = args;
            this.file = file;
        }

        public void start()
        {
            execThread ed = asyncExecute;
            AsyncCallback cb = execDone;
            // The lock is taken before the worker is queued, and Monitor.Wait releases it. The
            // worker's Pulse can therefore only happen while start is waiting, so it is never
            // lost.
            lock (childLock)
            {
                ed.BeginInvoke(this, exe, args, file, cb, file);
                Monitor.Wait(childLock);
            }
        }

        public void kill()
        {
            lock (childLock)
            {
                if (child != null)
                {
                    try
                    {
                        // Errors, such as a process that has already exited, are ignored. Clearing
                        // child makes isRunning false at once, while the worker thread runs on
                        // until its own wait ends.
                        child.Kill();
                    }
                    catch
                    {
                    }
                    child = null;
                }
            }
        }

        private delegate string execThread(object caller, string exe, string args, string file);

        private static string asyncExecute(Object caller, string exe, string args, string file)
        {
            asyncExecAndDelete ed = (asyncExecAndDelete)caller;
            Process ex = new Process();
            try
            {
                ProcessStartInfo si;
                if (exe == null)
                {
                    // Without an executable the file itself is started, so the system opens it
                    // with the program associated with it.
                    si = new ProcessStartInfo(file);
                }
                else
                {
                    // The file is quoted and appended to args, and Trim drops the leading space
                    // when args is empty: "-t wav" and x.wav give -t wav "x.wav".
                    si = new ProcessStartInfo(exe, (args + " \"" + file + "\"").Trim());
                }
                ex.StartInfo = si;
                if (ex.Start())
                {
                    lock (ed.childLock)
                    {
                        ed.child = ex;
                        Monitor.Pulse(ed.childLock);
                    }
                    ex.WaitForExit();
                }
                else
                {
                    lock (ed.childLock)
                    {
                        Monitor.Pulse(ed.childLock);
                    }
                }
                Thread.Sleep(10000);
            }
            catch
            {
                // Shown from the worker thread; start still returns afterwards, because the
                // finally block pulses the waiting caller.
                MessageBox.Show(String.Format(L.sOf("No application registered for {0}"), file), L.sOf("Call Browser"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                lock (ed.childLock)
                {
                    Monitor.Pulse(ed.childLock);
                }
                if (ex != null)
                {
                    ex.Dispose();
                    ed.child = null;
                }
            }
            return file;
        }

        private static void execDone(IAsyncResult ar)
        {
        }

        public bool isRunning()
        {
            bool running = false;
            lock (childLock)
            {
                if (child != null)
                {
                    running = !child.HasExited;
                }
            }
            return running;
        }
    }
}
