/*
 * Picks the audio sink for a call: calls whose host requires authentication get a FipMediaSink,
 * and all others get an AudioToolSink.
 */
using com.selraren.Data;

namespace com.selraren.LiveMonitor;

internal static class AudioSinkFactory {

	public static IAudioSink CreateAudioSink(Call call) {
		if (call.Port.Probe.Host.RequiresAuthentication) {
			return CreateFipMediaSink(call);
		}
		return CreateAudioToolSink(call);
	}

	private static IAudioSink CreateAudioToolSink(Call call) {
		return new AudioToolSink(call);
	}

	private static IAudioSink CreateFipMediaSink(Call call) {
		return new FipMediaSink(call);
	}
}
