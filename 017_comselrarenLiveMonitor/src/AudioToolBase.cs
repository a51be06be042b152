/*
 * Owns at most one external process at a time, under a lock on the instance. Starting a process
 * disposes any earlier one, and disposing the object stops the current one.
 */
using System;

namespace com.selraren.LiveMonitor;

public class AudioToolBase : IDisposable {
	ExternalProcess externalProcess;

	protected void StartProcess(string command, string arguments) {
		lock (this) {
			if (externalProcess != null) {
				externalProcess.Dispose();
				externalProcess = null;
			}
			externalProcess = new ExternalProcess(command, arguments, false);
		}
	}

	protected void StopProcess() {
		lock (this) {
			if (externalProcess != null) {
				externalProcess.Dispose();
				externalProcess = null;
			}
		}
	}

	public void Dispose() {
		StopProcess();
	}
}
