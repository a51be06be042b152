/*
 * Plays a WAV file through the play command, run as play -t wav "file", and tracks one process at
 * a time. There is no real pause: PauseResume kills an active process and otherwise restarts the
 * last file from its beginning. The process is only polled, so a caller must call UpdateState for
 * the natural end of playback to raise Stopped.
 */
namespace com.selraren.CallBrowser {
    public class AudioPlayerUnix : AudioPlayer {

        private AsyncExecAndDelete unixAudioPlayerProcess;

        private string filename;

        public override void Start(string filename) {
            // If an earlier process was held, Stop raises Stopped first, so a restart emits
            // Stopped and then Playing.
            Stop(); //No concurrent playing, stop previous
            unixAudioPlayerProcess = new AsyncExecAndDelete("play", "-t wav", filename);
            this.filename = filename;
            unixAudioPlayerProcess.Start();
            OnStateEvent(AudioPlayerState.Playing);
        }

        public override void PauseResume() {
            if (Active) {
                Stop();
            } else {
                if (!string.IsNullOrEmpty(filename)) {
                    Start(filename);
                }
            }
        }

        public override void Stop() {
            if (unixAudioPlayerProcess != null) {
                unixAudioPlayerProcess.Kill();
                unixAudioPlayerProcess = null;
                OnStateEvent(AudioPlayerState.Stopped);
            }
        }

        public override void UpdateState() {
            if (unixAudioPlayerProcess != null) {
                if (!unixAudioPlayerProcess.IsRunning) {
                    Stop();
                }
            }
        }

        public override bool Active {
            get {
                if (unixAudioPlayerProcess == null) {
                    return false;
                } else {
                    return unixAudioPlayerProcess.IsRunning;
                }
            }
        }
    }
}
