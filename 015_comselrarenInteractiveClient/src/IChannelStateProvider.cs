/*
 * Declares the states a channel can be in, and an interface that reports whether a channel is
 * recording or playing and whether a call matches filters or can be recorded.
 */
using com.selraren.Data;

namespace com.selraren.InteractiveClient
{
	internal enum ChannelState
	{
		Deactivated, Idle, Connected, Playing, Recording, Trace, TraceRecording
	}

	public interface IChannelStateProvider
	{
		bool isRecordingTrace(Channel channel);
		bool isRecordingChannel(Channel channel);
		bool isPlayingChannel(Channel channel);

		bool isFilterMatch(Call call, out bool callingMatched, out bool calledMatched, out bool extensionMatched, out bool lineMatched);
		bool recordingPossible(Call call);
	}
}
