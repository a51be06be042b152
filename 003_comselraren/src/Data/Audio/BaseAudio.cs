/*
 * Owns at most one external process at a time. startProcess disposes any running process before
 * creating a new one, stopProcess disposes it and clears the field, and Dispose goes through
 * stopProcess. Both methods lock on the instance, so a start and a stop cannot interleave on the
 * shared field.
 */
using System;
using com.selraren;

namespace com.selraren.Data.Audio
{
    public class BaseAudio : IDisposable
    {
        // Members
        // __________________________________________________________
        com.selraren.ExternalProcess externalProcess;
        /// <summary>
        /// Values are set explicitly, and Unknown is zero, so a default-initialized field of this
        /// type reads as Unknown.
        /// </summary>
        public enum AudioFormat
        {
            Unknown = 0,
            ALaw = 1,
            ULaw = 2,
            RTP = 3,
        }

        protected void startProcess(string command, string arguments)
        {
            lock (this)
            {
                if (externalProcess != null)
                {
                    externalProcess.Dispose();
                    externalProcess = null;
                }
                externalProcess = new com.selraren.ExternalProcess(command, arguments, false);
            }
        }

        protected void stopProcess()
        {
            lock (this)
            {
                if (externalProcess != null)
                {
                    externalProcess.Dispose();
                    externalProcess = null;
                }
            }
        }

        // Public methods
        // __________________________________________________________
        public void Dispose()
        {
            stopProcess();
        }
    }
}
