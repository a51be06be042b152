using System;
using com.selraren.Data;

namespace com.selraren.LiveMonitor;

/// <summary>
/// Saves the audio of a recording queue into a file by running the external audio tool.
/// </summary>
internal class AudioToolSave : AudioToolBase {
	internal static string SaveAudioCommand = "audioTool.exe";

	string host;
	int port;
	string queueName;
	AudioFormat audioFormat;
	string fileName;

	/// <summary>
	/// Any exception during start is swallowed and reported as false.
	/// </summary>
	public bool Start(string host, int port, string queueName, AudioFormat format, string fileName) {
		bool returnValue = false;

		try {
			string formatSwitch = AudioToolPlay.AudioToolSwitches(format, out string keyParam);

			// Quotes are stripped from the file name so it cannot end the quoted -f argument.
			StartProcess(SaveAudioCommand, String.Format("-h {0} -p {1} -q {2} {3} -f \"{4}\"{5}", host, port, queueName, formatSwitch, (fileName ?? String.Empty).Replace("\"", String.Empty), keyParam));

			this.host = host;
			this.port = port;
			this.queueName = queueName;
			this.audioFormat = format;
			this.fileName = fileName;
			returnValue = true;
		} catch {
		}
		return returnValue;
	}

	/// <summary>
	/// A format change restarts saving with the same host, queue and file.
	/// </summary>
	public bool UpdateAudioFormat(AudioFormat format) {
		bool returnValue = true;
		if (audioFormat != format) {
			Stop();
			returnValue = Start(host, port, queueName, format, fileName);
		}
		return returnValue;
	}

	/// <summary>
	/// Stopping never throws; errors from disposing the process are ignored.
	/// </summary>
	public void Stop() {
		try {
			StopProcess();
		} catch {
		}
	}
}
