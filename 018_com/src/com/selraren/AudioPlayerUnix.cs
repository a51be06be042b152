/*
 * Plays a file by running the external play command with the file read as WAV, one process per
 * start, through asyncExecAndDelete. pauseResume cannot suspend the process: it kills it, or
 * restarts the same file from the beginning. updateState must be polled to notice a process that
 * exits on its own; it then runs stop, which raises Stopped.
 */
using System;

namespace com.selraren
{
    public class AudioPlayerUnix : AudioPlayer
    {
        private asyncExecAndDelete unixAudioPlayerProcess;
        private string filename;

        public override void start(string filename)
        {
            stop();
            unixAudioPlayerProcess =
                new asyncExecAndDelete("play", "-t wav", filename);
            // Remembered so that pauseResume can start the same file again after stop.
            this.filename = filename;
            unixAudioPlayerProcess.start();
            OnStateEvent(AudioPlayerState.Playing);
        }

        public override void pauseResume()
        {
            if (Active)
            {
                stop();
            }
            else
            {
                if (!String.IsNullOrEmpty(filename))
                {
                    start(filename);
                }
            }
        }

        public override void stop()
        {
            if (unixAudioPlayerProcess != null)
            {
                unixAudioPlayerProcess.kill();
                unixAudioPlayerProcess = null;
                OnStateEvent(AudioPlayerState.Stopped);
            }
        }

        public override void updateState()
        {
            if (unixAudioPlayerProcess != null)
            {
                if (!unixAudioPlayerProcess.isRunning())
                {
                    stop();
                }
            }
        }

        public override bool Active
        {
            get
            {
                return unixAudioPlayerProcess != null && unixAudioPlayerProcess.isRunning();
            }
        }
    }
}
