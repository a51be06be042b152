/*
 * Defines the shared types for live call monitoring: call and channel-timing states, a disposable
 * audio sink whose play, record, truncate and format operations each return a bool, and a provider
 * of per-call recording, playback and filter queries.
 */
using System;
using System.Windows.Forms;

using com.selraren.Data;

namespace com.selraren.LiveMonitor
{
    enum CallState { Deactivated, Idle, Connected, Playing, Recording }

    public enum ChannelTimingMode { slave, master, pll }

    interface IAudioSink : IDisposable
    {
        bool Play();
        bool StopPlaying();
        bool IsPlaying { get; }

        bool Record(string fileName);
        bool StopRecording();
        bool IsRecording { get; }

        bool Truncate();
        bool UpdateAudioFormat(AudioFormat audioFormat);
    }

    public interface ICallStateProvider
    {
        bool IsRecordingCall(Call call);
        bool IsPlayingCall(Call call);
        /// <summary>
        /// Besides its return value, this fills six out flags, so callers can inspect each named
        /// criterion separately.
        /// </summary>
        bool IsFilterMatch(Call call
                         , out bool callingMatched, out bool calledMatched, out bool extensionMatched, out bool lineMatched
                         , out bool permissionFilterMatched, out bool userFilterMatched);
        bool RecordingPossible(Call call);
    }
}
