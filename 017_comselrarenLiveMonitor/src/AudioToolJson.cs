/*
 * Defines the data-contract messages exchanged with an audio tool: commands derived from
 * RpcCommand and status replies derived from RpcStatus. Each command carries a verb string and a
 * command id that is drawn when it is built, and every status has a cmdId member of its own.
 * Members marked EmitDefaultValue = false are left out of the serialized output while null, so
 * optional settings go out only when they are set. The channel commands share one ChannelCommand
 * shape, with each subclass fixing the verb and taking only the parameters it uses. The SipRec
 * command subclasses fill the base constructor's slots in the same way and pass null for the slots
 * they leave unused.
 */
using System;
using System.Runtime.Serialization;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor;

/// <summary>
/// Always writes channelName, even as null, while server and service are dropped from the output
/// when null.
/// </summary>
[DataContract(Name = "SetSyslogCommand")]
class SetSyslogCommand : RpcCommand {

	public SetSyslogCommand(string channelName, string syslogServer, string syslogService) : base("setSyslog") {
		ChannelName = channelName;
		SyslogServer = syslogServer;
		SyslogService = syslogService;
	}

	[DataMember(Name = "channelName")]
	public string ChannelName { get; set; }

	[DataMember(Name = "syslogServer", EmitDefaultValue = false)]
	public string SyslogServer { get; set; }

	[DataMember(Name = "syslogService", EmitDefaultValue = false)]
	public string SyslogService { get; set; }
}

/// <summary>
/// Reply to setSyslog; a server or service that is null is left out of the serialized form.
/// </summary>
[DataContract(Name = "setSyslogStatus")]
class SetSyslogStatus : RpcStatus {

	[DataMember(Name = "syslogServer", EmitDefaultValue = false)]
	public string SyslogServer { get; set; }

	[DataMember(Name = "syslogService", EmitDefaultValue = false)]
	public string SyslogService { get; set; }
}

/// <summary>
/// Fills only the inbound and outbound channel name slots, the third and fourth base arguments.
/// </summary>
[DataContract(Name = "sipRecSelectChannelsCommand")]
class SipRecSelectChannelsCommand : SipRecCommand {
	public SipRecSelectChannelsCommand(string jobId, string inboundChannelName, string outboundChannelName, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("selectChannels", jobId, inboundChannelName, outboundChannelName, null, null, debugChannel, debugRTP, debugT38) { }
}

[DataContract(Name = "sipRecPlayCommand")]
class SipRecPlayCommand : SipRecCommand {
	/// <summary>
	/// The audio sink name is optional and goes into the sixth base slot; the channel name and
	/// recording slots stay null.
	/// </summary>
	public SipRecPlayCommand(string jobId, string? audioSink = null, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("play", jobId, null, null, null, audioSink, debugChannel, debugRTP, debugT38) { }
}

[DataContract(Name = "sipRecStopPlayingCommand")]
class SipRecStopPlayingCommand : SipRecCommand {
	/// <summary>
	/// Sends only the job id and the optional debug levels.
	/// </summary>
	public SipRecStopPlayingCommand(string jobId, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("stopPlaying", jobId, null, null, null, null, debugChannel, debugRTP, debugT38) { }
}

[DataContract(Name = "sipRecRecordCommand")]
class SipRecRecordCommand : SipRecCommand {
	/// <summary>
	/// The recording file goes into the fifth base slot, and every other slot except the job id is
	/// null.
	/// </summary>
	public SipRecRecordCommand(string jobId, string recordingFile, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("record", jobId, null, null, recordingFile, null, debugChannel, debugRTP, debugT38) { }
}

[DataContract(Name = "sipRecStopRecordingCommand")]
class SipRecStopRecordingCommand : SipRecCommand {
	public SipRecStopRecordingCommand(string jobId, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("stopRecording", jobId, null, null, null, null, debugChannel, debugRTP, debugT38) { }
}

[DataContract(Name = "sipRecTruncateCommand")]
class SipRecTruncateCommand : SipRecCommand {
	public SipRecTruncateCommand(string jobId, int? debugChannel = null, int? debugRTP = null, int? debugT38 = null)
		: base("truncate", jobId, null, null, null, null, debugChannel, debugRTP, debugT38) { }
}

/// <summary>
/// Status for a SipRec job: with no EmitDefaultValue setting, every member is written even when
/// null. StartTime is kept as a plain string and is not parsed here.
/// </summary>
[DataContract(Name = "sipRecStatus")]
class SipRecStatus : RpcStatus {

	[DataMember(Name = "jobId")]
	public string JobId { get; set; }

	[DataMember(Name = "inboundChannelName")]
	public string InboundChannelName { get; set; }

	[DataMember(Name = "outboundChannelName")]
	public string OutboundChannelName { get; set; }

	[DataMember(Name = "recordingFile")]
	public string RecordingFile { get; set; }

	[DataMember(Name = "audioSink")]
	public string AudioSink { get; set; }

	[DataMember(Name = "startTime")]
	public string StartTime { get; set; }

	[DataMember(Name = "duration")]
	public int? Duration { get; set; }
}

/// <summary>
/// exitCode is a plain int written unconditionally, so an exit code of 0 is still sent.
/// </summary>
[DataContract(Name = "exitCommand")]
class ExitCommand : RpcCommand {
	public ExitCommand(int exitCode) : base("exit") {
		ExitCode = exitCode;
	}

	[DataMember(Name = "exitCode")]
	public int ExitCode { get; set; }
}

[DataContract(Name = "channelCommand")]
class ChannelCommand : RpcCommand {

	/// <summary>
	/// Optional arguments default to null, and null members are skipped when serialized, so a
	/// subclass sends only what it passes in.
	/// </summary>
	public ChannelCommand(string command, string channelName, string? localIp = null, int? localPortLow = null, int? localPortHigh = null, ChannelTimingMode? timing = null, string? mediaDriver = null, string? localSdp = null, string? remoteSdp = null) : base(command) {
		ChannelName = channelName;
		LocalIp = localIp;
		LocalPortLow = localPortLow;
		LocalPortHigh = localPortHigh;
		Timing = timing;
		MediaDriver = mediaDriver;
		LocalSdp = localSdp;
		RemoteSdp = remoteSdp;
	}

	[DataMember(Name = "channelName")]
	public string ChannelName { get; set; }

	[DataMember(Name = "localIp", EmitDefaultValue = false)]
	public string? LocalIp { get; set; }

	[DataMember(Name = "localPortLow", EmitDefaultValue = false)]
	public int? LocalPortLow { get; set; }

	[DataMember(Name = "localPortHigh", EmitDefaultValue = false)]
	public int? LocalPortHigh { get; set; }

	/// <summary>
	/// Only this string form of the timing mode is serialized; Timing below is an untyped-free view
	/// over it and is not itself a data member.
	/// </summary>
	[DataMember(Name = "timing", EmitDefaultValue = false)]
	public string? TimingString { get; set; }

	/// <summary>
	/// Gives a typed view of TimingString. A null string returns null. A name that Enum.Parse
	/// rejects throws, and the catch turns that into null, so "Foo" reads back as null. Enum.Parse
	/// also accepts a numeric string such as "1". The setter stores the enum's name through
	/// ToString, and assigning null clears the string.
	/// </summary>
	public ChannelTimingMode? Timing {
		get {
			if (TimingString == null)
				return null;
			try {
				return (ChannelTimingMode)Enum.Parse(typeof(ChannelTimingMode), TimingString);
			} catch {
				return null;
			}
		}
		set => TimingString = value?.ToString();
	}

	[DataMember(Name = "mediaDriver", EmitDefaultValue = false)]
	public string? MediaDriver { get; set; }

	[DataMember(Name = "localSdp", EmitDefaultValue = false)]
	public string? LocalSdp { get; set; }

	[DataMember(Name = "remoteSdp", EmitDefaultValue = false)]
	public string? RemoteSdp { get; set; }
}

[DataContract(Name = "channelOpenCommand")]
class ChannelOpenCommand : ChannelCommand {

	/// <summary>
	/// Opens a channel without any SDP; the local and remote SDP members stay null and are omitted.
	/// </summary>
	public ChannelOpenCommand(string channelName, string? localIp = null, int? localPortLow = null, int? localPortHigh = null, ChannelTimingMode? timing = null, string? mediaDriver = null)
		: base("channelOpen", channelName, localIp, localPortLow, localPortHigh, timing, mediaDriver) {
	}
}

[DataContract(Name = "channelReopenCommand")]
class ChannelReopenCommand : ChannelCommand {
	/// <summary>
	/// Unlike open, reopen can also carry both the local and the remote SDP.
	/// </summary>
	public ChannelReopenCommand(string channelName, string? localIp = null, int? localPortLow = null, int? localPortHigh = null, ChannelTimingMode? timing = null, string? mediaDriver = null, string? localSdp = null, string? remoteSdp = null)
		: base("channelReopen", channelName, localIp, localPortLow, localPortHigh, timing, mediaDriver, localSdp, remoteSdp) {
	}
}

[DataContract(Name = "channelCloseCommand")]
class ChannelCloseCommand : ChannelCommand {

	/// <summary>
	/// The named timing argument skips the address, port, driver and SDP parameters, so they stay
	/// null and are not sent.
	/// </summary>
	public ChannelCloseCommand(string channelName, ChannelTimingMode? timing = null)
		: base("channelClose", channelName, timing: timing) {
	}
}

[DataContract(Name = "channelStatus")]
class ChannelStatus : RpcStatus {

	[DataMember(Name = "channelName")]
	public string ChannelName { get; set; }

	[DataMember(Name = "localIp")]
	public string LocalIp { get; set; }

	[DataMember(Name = "timing")]
	public ChannelTimingMode? Timing { get; set; }

	[DataMember(Name = "localPort")]
	public int? LocalPort { get; set; }

	[DataMember(Name = "localSdp")]
	public string LocalSdp { get; set; }

	[DataMember(Name = "remoteSdp")]
	public string RemoteSdp { get; set; }

	[DataMember(Name = "mediaDriver")]
	public string MediaDriver { get; set; }

	[DataMember(Name = "processId")]
	public string ProcessId { get; set; }

	[DataMember(Name = "sessionKey")]
	public string SessionKey { get; set; }

	[DataMember(Name = "msPerPkt")]
	public int? MsPerPkt { get; set; }

	[DataMember(Name = "g711PreferAlaw")]
	public int? G711PreferAlaw { get; set; }
}

[DataContract(Name = "command")]
class RpcCommand {

	/// <summary>
	/// Each construction draws a new CmdId, so two command objects built with the same verb still
	/// carry different ids.
	/// </summary>
	public RpcCommand(string command) {
		Command = command;
		CmdId = IdGenerator.NewId().ToString();
	}

	[DataMember(Name = "command")]
	public string Command { get; set; }

	[DataMember(Name = "cmdId")]
	public string CmdId { get; set; }
}

/// <summary>
/// Base of every reply; Status, ErrorText and CmdId are written even when null.
/// </summary>
[DataContract(Name = "status")]
class RpcStatus {

	[DataMember(Name = "status")]
	public string Status { get; set; }

	[DataMember(Name = "errorText")]
	public string ErrorText { get; set; }

	[DataMember(Name = "cmdId")]
	public string CmdId { get; set; }
}
