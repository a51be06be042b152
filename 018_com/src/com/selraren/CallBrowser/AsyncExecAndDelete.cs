using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace com.selraren.CallBrowser {
    public class AsyncExecAndDelete {
		private readonly string exe;
		private readonly string args;
		private readonly string file;
		private Process child;
		private readonly object childLock;

		public AsyncExecAndDelete(string exe, string args, string file) {
			childLock = new object();
			this.exe = exe;
#if DEBUG
			Console.WriteLine("Player:" + exe);
#endif
			this.args = args;
			this.file = file;
		}

		public void Start() {
			execThread etd = AsyncExecute;
			AsyncCallback cb = ExecDone;
			lock (childLock) {
				etd.BeginInvoke(this, exe, args, file, cb, file);
				Monitor.Wait(childLock);
			}
		}

		public void Kill() {
			lock (childLock) {
				if (child != null) {
					try {
						child.Kill();
					} catch { }
					child = null;
				}
			}
		}

		private delegate string execThread(object caller, string exe, string args, string file);
		private static string AsyncExecute(object caller, string exe, string args, string file) {
			AsyncExecAndDelete exp = (AsyncExecAndDelete)caller;
			Process newChild = new Process();
			ProcessStartInfo info;
			try {
				if (exe == null) {
					info = new ProcessStartInfo(file);
				} else {
					info = new ProcessStartInfo(exe, (args + " \"" + file + "\"").Trim());
				}

				newChild.StartInfo = info;
				if (newChild.Start()) {
					lock (exp.childLock) {
						exp.child = newChild;
						Monitor.Pulse(exp.childLock);
					}

					if (newChild != null) {
						newChild.WaitForExit();
					}
				} else {
					lock (exp.childLock) {
						Monitor.Pulse(exp.childLock);
					}
				}
				System.Threading.Thread.Sleep(10000);
			} catch {
                MessageBox.Show(string.Format(Localization.SOf("No application registered for {0}"), file),
                         Localization.SOf("Call Browser"),
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Information);
			} finally {
				lock (exp.childLock) {
					Monitor.Pulse(exp.childLock);
				}
				if (newChild != null) {
					newChild.Dispose();
					exp.child = null;
				}
			}
			return file;
		}

		private static void ExecDone(IAsyncResult ar) { }

		public bool IsRunning {
			get {
				bool result = false;
				lock (childLock) {
					if (child != null) {
						result = !child.HasExited;
					}
				}
				return result;
			}
		}
    }
}
