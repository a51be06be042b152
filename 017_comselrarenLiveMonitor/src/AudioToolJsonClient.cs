using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace com.selraren.LiveMonitor;

/// <summary>
/// Sends the commands of AudioToolJson.cs to a media helper process and waits for their status:
/// the helper (the audio tool started with -j) reads one JSON command a line on its standard
/// input and answers each with one JSON status line on its standard output, carrying the
/// command's cmdId. Other output lines are ignored.
/// </summary>
internal class AudioToolJsonClient : IDisposable {
	internal static string AudioToolCommand = "audioTool.exe";

	const int ReplyTimeout = 10000;

	readonly Process process;
	readonly Dictionary<string, string> replies = new Dictionary<string, string>();

	public AudioToolJsonClient() {
		process = new Process {
			StartInfo = new ProcessStartInfo(AudioToolCommand, "-j") {
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				StandardOutputEncoding = Encoding.UTF8,
			},
		};
		process.Start();
		process.StandardInput.AutoFlush = true;
		new Thread(ReadReplies) { IsBackground = true, Name = "audioTool replies" }.Start();
	}

	void ReadReplies() {
		try {
			string line;
			while ((line = process.StandardOutput.ReadLine()) != null) {
				string cmdId = null;
				try {
					cmdId = (string)JObject.Parse(line)["cmdId"];
				} catch {
				}
				if (cmdId != null) {
					lock (replies) {
						replies[cmdId] = line;
						Monitor.PulseAll(replies);
					}
				}
			}
		} catch {
		}
		lock (replies) {
			Monitor.PulseAll(replies);
		}
	}

	/// <summary>
	/// Returns the helper's status for the command, or null when it doesn't answer in time or has
	/// ended.
	/// </summary>
	public TStatus Send<TStatus>(RpcCommand command) where TStatus : RpcStatus {
		try {
			lock (replies) {
				process.StandardInput.WriteLine(command.JsonSerialize());
				var deadline = DateTime.UtcNow.AddMilliseconds(ReplyTimeout);
				while (!replies.ContainsKey(command.CmdId) && !process.HasExited && DateTime.UtcNow < deadline) {
					Monitor.Wait(replies, 100);
				}
				if (replies.TryGetValue(command.CmdId, out var reply)) {
					replies.Remove(command.CmdId);
					return reply.JsonDeserialize<TStatus>();
				}
			}
		} catch (IOException) {
		} catch (InvalidOperationException) {
		}
		return null;
	}

	public static bool IsOk(RpcStatus status) {
		return status != null && status.Status == "ok";
	}

	/// <summary>
	/// Asks the helper to exit and ends it when it does not.
	/// </summary>
	public void Dispose() {
		try {
			if (!process.HasExited) {
				process.StandardInput.WriteLine(new ExitCommand(0).JsonSerialize());
				process.StandardInput.Close();
				if (!process.WaitForExit(3000)) {
					process.Kill();
				}
			}
		} catch {
		}
		process.Dispose();
	}
}
