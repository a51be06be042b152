/*
 * Launches the same audioTool.exe as AudioToolPlay but adds a quoted -f output-file argument. It
 * keeps host, port, queue, format and file name, so UpdateAudioFormat can restart the process with
 * a new format and the same file.
 */
using System;
using com.selraren;
using com.selraren.Data;

namespace com.selraren.LiveMonitor
{
    public class AudioToolSave : AudioToolBase
    {
        // Members
        // __________________________________________________________
        static string saveAudioCommand = "audioTool.exe";
        string host;
        int port;
        string queueName;
        AudioFormat audioFormat;
        string fileName;

        // Public methods
        // __________________________________________________________
        public bool Start(string host, int port, string queueName, AudioFormat format, string fileName)
        {
            bool returnValue = false;

            try
            {
                string format_switch = "";
                string key_param = "";
                // Same format and licence handling as AudioToolPlay; Unknown passes no format flag.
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

                // A null file name becomes empty, and double quotes are removed so the name cannot
                // end the quoted -f value early. For example, rec"1.wav is passed as -f
                // "rec1.wav".
                StartProcess(AudioToolSave.saveAudioCommand, String.Format("-h {0} -p {1} -q {2} {3} -f \"{4}\" {5}", host, port, queueName, format_switch, (fileName ?? String.Empty).Replace("\"", String.Empty), key_param));


                this.host = host;
                this.port = port;
                this.queueName = queueName;
                this.audioFormat = format;
                // The unmodified name is kept here and is cleaned again on each restart.
                this.fileName = fileName;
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
            // An unchanged format returns true without a restart. A failed restart returns false
            // after the running process has already been stopped.
            if (audioFormat != format)
            {
                this.Stop();
                returnValue = this.Start(this.host, this.port, this.queueName, format, this.fileName);
            }
            return returnValue;
        }

        public void Stop()
        {
            try
            {
                // Any exception from StopProcess is discarded, so Stop never throws.
                StopProcess();
            }
            catch
            {
            }
        }
    }
}
