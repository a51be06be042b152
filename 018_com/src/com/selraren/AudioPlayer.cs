/*
 * Base class for the audio players. Its static factories choose a back end, and its members supply
 * defaults for a player that can't seek, set volume or pan, or meter. getInternalPlayer returns
 * the Unix player when the OS platform reports Unix and the NAudio player on any other platform.
 * The two other factories return a player that only launches a process. Subclasses report changes
 * through OnStateEvent and OnVolumeMeterEvent, which forward to the handlers added through the
 * explicit IAudioPlayer events, and Dispose runs the subclass's stop.
 */
using System;

namespace com.selraren
{
    public abstract class AudioPlayer : IAudioPlayer, IDisposable
    {
        protected event AudioPlayerStateDelegate stateEvent;
        protected event AudioPlayerVolumeMeterDelegate volumeMeterEvent;

        public abstract void start(string filename);
        public abstract void pauseResume();
        public abstract void stop();

        public static IAudioPlayer getInternalPlayer()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return new AudioPlayerUnix();
            }
            else
            {
                return new AudioPlayerNAudio();
            }
        }

        public static IAudioPlayer getSystemPlayer()
        {
            return new AudioPlayerExternal();
        }

        public static IAudioPlayer getExternalPlayer(string executable)
        {
            return new AudioPlayerExternal(executable);
        }

        /// <summary>
        /// Stops playback, so a player's device, streams and file are released with it.
        /// </summary>
        public virtual void Dispose()
        {
            stop();
        }

        /// <summary>
        /// Does nothing here, so callers can poll any player; players that must detect the end of
        /// playback themselves override it.
        /// </summary>
        public virtual void updateState()
        {
        }

        /// <summary>
        /// With every Can* flag false, callers get neutral values from these defaults: time zero,
        /// full volume, centre pan and never active.
        /// </summary>
        public virtual TimeSpan TotalTime
        {
            get { return new TimeSpan(); }
        }

        public virtual TimeSpan CurrentTime
        {
            get
            {
                return new TimeSpan();
            }
            set
            {
            }
        }

        public virtual float Volume
        {
            get
            {
                return 1.0f;
            }
            set
            {
            }
        }

        public virtual float Pan
        {
            get
            {
                return 0.0f;
            }
            set
            {
            }
        }

        public virtual bool Active
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanVolume
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanPan
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanVolumeMeter
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Explicit implementation, so handlers can only be added through IAudioPlayer, while
        /// subclasses raise the event via OnStateEvent.
        /// </summary>
        event AudioPlayerStateDelegate IAudioPlayer.StateEvent
        {
            add { stateEvent += value; }
            remove { stateEvent -= value; }
        }

        /// <summary>
        /// Skips the call when no handler is attached, since invoking a null event delegate would
        /// throw.
        /// </summary>
        protected void OnStateEvent(AudioPlayerState state)
        {
            if (stateEvent != null)
            {
                stateEvent(state);
            }
        }

        event AudioPlayerVolumeMeterDelegate IAudioPlayer.VolumeMeterEvent
        {
            add { volumeMeterEvent += value; }
            remove { volumeMeterEvent -= value; }
        }

        protected void OnVolumeMeterEvent(float left, float right)
        {
            if (volumeMeterEvent != null)
            {
                volumeMeterEvent(left, right);
            }
        }
    }
}
