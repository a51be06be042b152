using System;
using com.selraren.Data;

namespace com.selraren.LiveMonitor;

/// <summary>
/// Plays the audio of a recording queue by running the external audio tool.
/// </summary>
internal class AudioToolPlay : AudioToolBase {
	internal static string PlayAudioCommand = "audioTool.exe";

	string host;
	int port;
	string queueName;
	AudioFormat audioFormat;

	/// <summary>
	/// Any failure, including from the licence check, yields false instead of an exception.
	/// </summary>
	public bool Start(string host, int port, string queueName, AudioFormat format) {
		bool returnValue = false;

		try {
			// Unknown formats leave the switch empty and the tool gets no format flag.
			string formatSwitch = AudioToolSwitches(format, out string keyParam);

			StartProcess(PlayAudioCommand, String.Format("-h {0} -p {1} -q {2} {3}{4}", host, port, queueName, formatSwitch, keyParam));

			// State is kept only after the process started, so a failed start leaves the previous
			// settings for UpdateAudioFormat.
			this.host = host;
			this.port = port;
			this.queueName = queueName;
			this.audioFormat = format;
			returnValue = true;
		} catch {
		}
		return returnValue;
	}

	/// <summary>
	/// Restarts the process only when the format changes; otherwise it reports true without
	/// touching it.
	/// </summary>
	public bool UpdateAudioFormat(AudioFormat format) {
		bool returnValue = true;
		if (audioFormat != format) {
			Stop();
			returnValue = Start(host, port, queueName, format);
		}
		return returnValue;
	}

	/// <summary>
	/// Errors while stopping are swallowed so callers can stop unconditionally.
	/// </summary>
	public void Stop() {
		try {
			StopProcess();
		} catch {
		}
	}

	/// <summary>
	/// The tool's format switch; for RTP streams the G.729 licence key is passed on when a valid
	/// licence is present.
	/// </summary>
	internal static string AudioToolSwitches(AudioFormat format, out string keyParam) {
		keyParam = "";
		switch (format) {
			case AudioFormat.ALaw:
				return "-a";
			case AudioFormat.ULaw:
				return "-u";
			case AudioFormat.RTP:
				if (G729License.HaveValidG729License()) {
					keyParam = " -l " + G729License.GetHash(G729License.HashTime.Now);
				}
				return "-r";
		}
		return "";
	}
}
