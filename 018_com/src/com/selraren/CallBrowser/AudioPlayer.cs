/*
 * Holds the common base for audio players and the factory methods that choose one. A subclass
 * supplies Start, PauseResume and Stop, and overrides the virtual properties only for what it
 * supports; the defaults report no seeking, volume, pan or metering. Subclasses raise state and
 * meter notifications through the protected On methods, and outside code subscribes through the
 * IAudioPlayer event accessors.
 */
using System;

using NAudio.Wave;

namespace com.selraren.CallBrowser {
    public abstract class AudioPlayer : IAudioPlayer, IDisposable {
        public abstract void Start(string filename);
        public abstract void PauseResume();
        public abstract void Stop();
        protected event AudioPlayerStateDelegate StateEvent;
        protected event AudioPlayerVolumeMeterDelegate VolumeMeterEvent;

        /// <summary>
        /// Any platform reported as Unix gets the player that runs an external command; every other
        /// platform gets the NAudio-based player.
        /// </summary>
        public static IAudioPlayer GetInternalPlayer() {
            if (Environment.OSVersion.Platform != PlatformID.Unix) {
                return new AudioPlayerNAudio();
            } else {
                return new AudioPlayerUnix();
            }
        }

        /// <summary>
        /// With no executable given, the file itself is started, so the program the operating
        /// system associates with its type plays it.
        /// </summary>
        public static IAudioPlayer GetSystemPlayer() {
            return new AudioPlayerExternal();
        }

        public static IAudioPlayer GetExternalPlayer(string executable) {
            return new AudioPlayerExternal(executable);
        }

        /// <summary>
        /// Stops playback, so a player's device, streams and file are released with it.
        /// </summary>
        public virtual void Dispose() {
            Stop();
        }

        public virtual void UpdateState() {
        }

        /// <summary>
        /// These defaults fit players with no position, volume or pan support: zero length and
        /// position, volume 1 and pan 0, with setters that discard the value, so check the matching
        /// Can flag before relying on a setter.
        /// </summary>
        public virtual TimeSpan TotalTime {
            get {
                return new TimeSpan(0);
            }
        }

        public virtual TimeSpan CurrentTime {
            get {
                return new TimeSpan(0);
            }
            set {
            }
        }

        public virtual float Volume {
            get {
                return 1f;
            }
            set {
            }
        }

        public virtual float Pan {
            get {
                return 0f;
            }
            set {
            }
        }

        public virtual bool Active {
            get {
                return false;
            }
        }

        public virtual bool CanSeek {
            get {
                return false;
            }
        }

        public virtual bool CanVolume {
            get {
                return false;
            }
        }

        public virtual bool CanPan {
            get {
                return false;
            }
        }

        public virtual bool CanVolumeMeter {
            get {
                return false;
            }
        }

        /// <summary>
        /// The explicit accessors let callers subscribe through IAudioPlayer, while only subclasses
        /// can raise the event, through OnStateEvent.
        /// </summary>
        event AudioPlayerStateDelegate IAudioPlayer.StateEvent {
            add {
                this.StateEvent += value;
            }
            remove {
                this.StateEvent -= value;
            }
        }

        protected void OnStateEvent(AudioPlayerState state) {
            StateEvent?.Invoke(state);
        }

        event AudioPlayerVolumeMeterDelegate IAudioPlayer.VolumeMeterEvent {
            add {
                this.VolumeMeterEvent += value;
            }
            remove {
                this.VolumeMeterEvent -= value;
            }
        }

        protected void OnVolumeMeterEvent(float left, float right) {
            VolumeMeterEvent?.Invoke(left, right);
        }

       
    }
}
