using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor;

/// <summary>
/// Base of the sipRec commands: a recording job of the media helper that mixes an inbound and an
/// outbound channel. Members left null are not written, so each command sends only what it sets.
/// </summary>
[DataContract(Name = "sipRecCommand")]
class SipRecCommand : RpcCommand {

	public SipRecCommand(string command, string jobId, string? inboundChannelName, string? outboundChannelName, string? recordingFile, string? audioSink, int? debugChannel, int? debugRTP, int? debugT38)
		: base(command) {
		JobId = jobId;
		InboundChannelName = inboundChannelName;
		OutboundChannelName = outboundChannelName;
		RecordingFile = recordingFile;
		AudioSink = audioSink;
		DebugChannel = debugChannel;
		DebugRTP = debugRTP;
		DebugT38 = debugT38;
	}

	[DataMember(Name = "jobId")]
	public string JobId { get; set; }

	[DataMember(Name = "inboundChannelName", EmitDefaultValue = false)]
	public string? InboundChannelName { get; set; }

	[DataMember(Name = "outboundChannelName", EmitDefaultValue = false)]
	public string? OutboundChannelName { get; set; }

	[DataMember(Name = "recordingFile", EmitDefaultValue = false)]
	public string? RecordingFile { get; set; }

	[DataMember(Name = "audioSink", EmitDefaultValue = false)]
	public string? AudioSink { get; set; }

	[DataMember(Name = "debugChannel", EmitDefaultValue = false)]
	public int? DebugChannel { get; set; }

	[DataMember(Name = "debugRTP", EmitDefaultValue = false)]
	public int? DebugRTP { get; set; }

	[DataMember(Name = "debugT38", EmitDefaultValue = false)]
	public int? DebugT38 { get; set; }
}
