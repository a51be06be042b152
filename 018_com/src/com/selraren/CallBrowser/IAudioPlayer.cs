/*
 * Defines a disposable audio player contract. Callers start a file, then pause, resume or stop it,
 * and adjust position, volume and pan. State changes and stereo meter levels are reported through
 * events.
 */
using System;


namespace com.selraren.CallBrowser
{
    #region audio player interface

    public enum AudioPlayerState
    {
        Stopped,
        Playing,
        Paused
    }

    public delegate void AudioPlayerStateDelegate(AudioPlayerState state);
    /// <summary>
    /// Receives the left and right channel levels as floats.
    /// </summary>
    public delegate void AudioPlayerVolumeMeterDelegate(float left, float right);

    public interface IAudioPlayer : IDisposable
    {
        void Start(string filename);
        void PauseResume();
        void Stop();

        void UpdateState();

        TimeSpan TotalTime { get; }
        TimeSpan CurrentTime { get; set; }

        float Volume { get; set; }
        float Pan { get; set; }

        bool Active { get; }

        bool CanSeek { get; }
        bool CanVolume { get; }
        bool CanPan { get; }
        bool CanVolumeMeter { get; }
        event AudioPlayerStateDelegate StateEvent;
        event AudioPlayerVolumeMeterDelegate VolumeMeterEvent;
    }

    #endregion
}
