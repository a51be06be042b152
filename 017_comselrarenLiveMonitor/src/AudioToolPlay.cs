/*
 * Launches an external audioTool.exe process for a host, port and queue, and translates the audio
 * format into a command-line switch. Start records its arguments so that UpdateAudioFormat can
 * stop the process and start it again with a new format.
 */
using System;
using com.selraren;
using com.selraren.Data;

namespace com.selraren.LiveMonitor
{
    public class AudioToolPlay : AudioToolBase
    {
        // Members
        // __________________________________________________________
        static string playAudioCommand = "audioTool.exe";
        string host;
        int port;
        string queueName;
        AudioFormat audioFormat;

        // Public methods
        // __________________________________________________________
        public bool Start(string host, int port, string queueName, AudioFormat format)
        {
            bool returnValue = false;

            try
            {
                string format_switch = "";
                string key_param = "";
                // Unknown and any unlisted value leave the switch empty. Only RTP may add a
                // licence key, and only when a valid G729 licence is present.
                switch (format)
                {
                    case AudioFormat.ALaw:
                        format_switch = "-a";
                        break;
                    case AudioFormat.ULaw:
                        format_switch = "-u";
                        break;
                    case AudioFormat.RTP:
                        format_switch = "-r";
                        if (G729License.HaveValidG729License() == true)
                        {
                            key_param = " -l " + G729License.GetHash(G729License.HashTime.Now);
                        }
                        break;
                }

                // For host "pbx", port 5000, queue "q1" and ALaw, the arguments are "-h pbx -p
                // 5000 -q q1 -a " with a trailing space, because key_param is empty.
                StartProcess(AudioToolPlay.playAudioCommand, String.Format("-h {0} -p {1} -q {2} {3} {4}", host, port, queueName, format_switch, key_param));

                // State is kept only after the process started, so a failed start leaves the
                // previous settings for UpdateAudioFormat.
                this.host = host;
                this.port = port;
                this.queueName = queueName;
                this.audioFormat = format;
                returnValue = true;
            }
            catch
            {
            }
            return returnValue;
        }

        public bool UpdateAudioFormat(AudioFormat format)
        {
            bool returnValue = true;
            // Restarts only when the format changes. If Start has never succeeded, the restart
            // uses the field defaults for host, port and queue.
            if (audioFormat != format)
            {
                this.Stop();
                returnValue = this.Start(this.host, this.port, this.queueName, format);
            }
            return returnValue;
        }

        public void Stop()
        {
            // Failures while stopping are swallowed, so UpdateAudioFormat always goes on to Start.
            try
            {
                StopProcess();
            }
            catch
            {
            }
        }
    }
}
