using System;
using com.selraren;
using com.selraren.InteractiveClient.Audio;

namespace com.selraren.Data.Audio.ExternalProcess
{
    public class PlayAudio : BaseAudio, IPlayAudio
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
        public bool start(string host, int port, string queueName, AudioFormat format)
        {
            bool returnValue = false;

            try
            {
                string format_switch = "";
                string key_param = "";
                // Unknown or other formats leave the switch empty and the tool gets no format
                // flag.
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
                        // The licence key is only added for RTP and only when a valid licence is
                        // present.
                        if (G729License.haveValidG729License() == true)
                        {
                            key_param = " -l " + G729License.getHash(G729License.hashTime.milliseconds);
                        }
                        break;
                }

                // Unused placeholders leave extra spaces, for example "-h h -p 5000 -q q -a " with
                // no key.
                startProcess(PlayAudio.playAudioCommand, String.Format("-h {0} -p {1} -q {2} {3} {4}", host, port, queueName, format_switch, key_param));

                // State is kept only after the process started, so a failed start leaves the
                // previous settings for updateAudioFormat.
                this.host = host;
                this.port = port;
                this.queueName = queueName;
                this.audioFormat = format;
                returnValue = true;
            }
            catch
            {
            }
            // Any failure, including from the licence check, yields false instead of an exception.
            return returnValue;
        }

        /// <summary>
        /// Restarts the process only when the format changes; otherwise it reports true without
        /// touching it.
        /// </summary>
        public bool updateAudioFormat(AudioFormat format)
        {
            bool returnValue = true;
            if (audioFormat != format)
            {
                this.stop();
                returnValue = this.start(this.host, this.port, this.queueName, format);
            }
            return returnValue;
        }

        /// <summary>
        /// Errors while stopping are swallowed so callers can stop unconditionally.
        /// </summary>
        public void stop()
        {
            try
            {
                stopProcess();
            }
            catch
            {
            }
        }
    }
}
