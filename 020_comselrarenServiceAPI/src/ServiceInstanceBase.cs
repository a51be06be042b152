/*
 * Serves one accepted TCP connection on a dedicated thread. The thread reads UTF-8 lines and
 * passes each non-empty one to the subclass's HandleInputLine, while subclasses answer through
 * writer. Reading stops on end of stream, an empty line or any exception, and the listener is then
 * told through InstanceStopped. Dispose sets the stop flag, closes the socket to unblock the
 * pending read, and waits up to one second for the thread before aborting it. Start must be called
 * after construction; no line is read before that.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// The instance of a service based on a TCP connection, handles one TCP connection and a thread.
    /// </summary>
    abstract class ServiceInstanceBase : IDisposable
    {
        private bool stopping;

        private readonly TcpClient tcpClient;
        private readonly NetworkStream stream;

        private readonly StreamReader reader;
        protected readonly StreamWriter writer;

        private readonly Thread thread;
        private readonly ServiceListenerBase listener;

        protected abstract void HandleInputLine(string line);

        protected ServiceInstanceBase(TcpClient tcpClient, ServiceListenerBase listener)
        {
            this.tcpClient = tcpClient;
            this.listener = listener;

            stream = tcpClient.GetStream();

            reader = new StreamReader(stream, Encoding.UTF8);
            // UTF8Encoding(false) keeps a byte-order mark from being written at the start of the
            // reply stream.
            writer = new StreamWriter(stream, new UTF8Encoding(false));

            // The thread is only created here, so subclass constructors finish before Start lets
            // HandleInputLine run.
            thread = new Thread(ReadLoop);
        }

        public void Start()
        {
            thread.Start();
        }

        private void ReadLoop()
        {
            while (!stopping)
            {
                try
                {
                    string line = reader.ReadLine();
                    // An empty line ends the session just like end of stream (null).
                    if (line != null && line.Length > 0)
                    {
                        HandleInputLine(line);
                        continue;
                    }
                }
                catch
                {
                }

                // Reached on null, on an empty line or after an exception, including the one
                // raised when Dispose closes the socket.
                break;
            }

            // Runs on every exit of the loop, including stops started by Dispose.
            listener.InstanceStopped(this);
        }

        #region disposable pattern

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    stopping = true;
                    // Closing the client makes the blocked ReadLine return or throw, which lets
                    // the loop end.
                    tcpClient.Close();

                    try
                    {
                        // Waits at most 1000 ms. Any exception from Join or Abort is swallowed, so
                        // Dispose itself does not throw here.
                        if (!thread.Join(1000))
                        {
                            thread.Abort();     //for safety
                        }
                    }
                    catch
                    {
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private bool disposedValue = false;

        #endregion
    }
}
