using System;
using NAudio;
using NAudio.Wave;
using System.Windows.Forms;

public delegate void updateFn();

namespace com.selraren
{
    /// <summary>
    /// Stopped is 0, so a default value of this type means Stopped.
    /// </summary>
    public enum AudioPlayerState
    {
        Stopped = 0,
        Playing = 1,
        Paused = 2
    }
    public delegate void AudioPlayerStateDelegate(AudioPlayerState state);
    /// <summary>
    /// Receives one level for the left channel and one for the right.
    /// </summary>
    public delegate void AudioPlayerVolumeMeterDelegate(float left, float right);

    /// <summary>
    /// Seeking, volume, pan and metering are optional. Check CanSeek, CanVolume, CanPan or
    /// CanVolumeMeter before using the matching member.
    /// </summary>
    public interface IAudioPlayer : IDisposable
    {
        void start(string filename);
        void pauseResume();
        void stop();
        void updateState();

        #region Public properties

        /// <summary>
        /// Length of file
        /// </summary>
        TimeSpan TotalTime { get; }

        /// <summary>
        /// Current time. 
        /// This operation may not be supported, see CanSeek.
        /// </summary>
        TimeSpan CurrentTime { get; set; }

        /// <summary>
        /// Volume control for file. Ranges from 0-1, where 0 indicates minimal volume and 1 indicates max.
        /// This operation may not be supported, see CanVolume.
        /// </summary>
        float Volume { get; set; }

        /// <summary>
        /// Pan control for file. Ranges from -1 (left) to 1 (right)
        /// This operation may not be supported, see CanPan.
        /// </summary>
        float Pan { get; set; }

        /// <summary>
        /// Active==True if collection contains 1 or more queued files.
        /// </summary>
        bool Active { get; }

        /// <summary>
        /// True if Seek and CurrentTime properties are supported
        /// </summary>
        bool CanSeek { get; }

        /// <summary>
        /// True if Volume property is supported
        /// </summary>
        bool CanVolume { get; }

        /// <summary>
        /// True if Pan property is supported.
        /// </summary>
        bool CanPan { get; }

        /// <summary>
        /// True if VolumeMeterAvailable property (and VolumeMeterEvent) are supported
        /// </summary>
        bool CanVolumeMeter { get; }

        /// <summary>
        /// Occurs asynchronously when player state changes. When player has completed playing the last file in 
        /// a collection,  the state will be Stopped and and the Active property will 
        /// be False.
        /// </summary>
        event AudioPlayerStateDelegate StateEvent;

        /// <summary>
        /// Occurs asynchronously within the calling thread.
        /// </summary>
        event AudioPlayerVolumeMeterDelegate VolumeMeterEvent;

        #endregion
    }

}
