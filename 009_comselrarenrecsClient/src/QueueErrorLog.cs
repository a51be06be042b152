using System;
using System.Collections.Generic;

namespace com.selraren.recsClient
{
    /// <summary>
    /// This queue receives the error log.
    /// </summary>
    public class QueueErrorLog : Queue
    {
        /// <summary>
        /// Levels of error log scopes
        /// </summary>
        public enum Scope
        {
            /// <summary>
            /// Software related
            /// </summary>
            Software_related,
            /// <summary>
            /// Operating system related
            /// </summary>
            Operating_system_related,
            /// <summary>
            /// USB related
            /// </summary>
            USB_related,
            /// <summary>
            /// Layer 1 related
            /// </summary>
            Layer_1_related,
        }

        /// <summary>
        /// Struct used for message errorLog
        /// </summary>
        public struct ErrorLogParameter
        {
            /// <summary>
            /// Time of the entry.
            /// </summary>
            public DateTime timestamp;
            /// <summary>
            /// Scope of the error log entry.
            /// </summary>
            public Scope scope;
            /// <summary>
            /// Serial number of the device.
            /// </summary>
            public string serial;
            /// <summary>
            /// Port name.
            /// </summary>
            public string portName;
            /// <summary>
            /// Device name.
            /// </summary>
            public string deviceName;
            /// <summary>
            /// Message content.
            /// </summary>
            public string message;
        };

        /// <summary>
        /// May be null. Lines are still read and then discarded.
        /// </summary>
        private IQueueErrorLogNotification queueErrorLogNotification;

        /// <summary>
        /// Constructor of the global error log queue.
        /// </summary>
        /// <param name="host">Hostname or IP address of the recsLogd</param>
        /// <param name="tcpPort">Port number of the recsLogd</param>
        /// <param name="queueErrorLogNotification">Interface for notifications. May be null.</param>
        public QueueErrorLog(string host, int tcpPort, IQueueErrorLogNotification queueErrorLogNotification)
            : base(host, tcpPort, queueErrorLogNotification)
        {
            this.queueErrorLogNotification = queueErrorLogNotification;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~QueueErrorLog()
        {
            // Runs from the finalizer, so it passes false as in the standard dispose pattern.
            Dispose(false);
        }

        /// <summary>
        /// Returns the name of the queue.
        /// Must overriden by a derived class because this queue is global.
        /// </summary>
        protected override string getQueueName()
        {
            // Fixed name, because this queue is not tied to a device or port.
            return "ErrorLog";
        }

        /// <summary>
        /// This method is called in the own thread. It receives messages and notifies the interfaces.
        /// </summary>
        protected override void processMessages()
        {
            while (!threadStopEvent.WaitOne(0, false))
            {
                string errLogMessage;

                errLogMessage = readMessage();

                if (queueErrorLogNotification != null)
                {
                    // decode message

                    // first part is separated by a space, second part by a colon
                    string[] parts;
                    string[] textParts;
                    ErrorLogParameter errorLogParameter;
                    string[] messageParts;
                    int i, scope;

                    // Six parts at most, and the sixth keeps the rest of the line with its spaces.
                    // parts[1] is never used.
                    parts = errLogMessage.Trim().Split(new char[1] { ' ' }, 6);

                    if (parts.Length == 6)
                    {
                        // Splits only at the first colon: before it is the device name, after it
                        // the message text, which may hold further colons. The text keeps any
                        // space that follows the colon.
                        textParts = parts[5].Split(new char[1] { ':' }, 2);

                        if (textParts.Length == 2)
                        {
                            errorLogParameter = new ErrorLogParameter();

                            messageParts = new string[6];
                            for (i = 0; i < 5; i++)
                            {
                                messageParts[i] = parts[i];
                            }

                            messageParts[5] = textParts[0];

                            // Scope must be a number defined in Scope, 0 to 3. "2" gives
                            // USB_related, while 7 drops the line.
                            if (decodeTimeStamp(messageParts[0], out errorLogParameter.timestamp) &&
                                int.TryParse(messageParts[2], out scope) && Enum.IsDefined(typeof(Scope), scope))
                            {
                                errorLogParameter.scope = (Scope)Enum.ToObject(typeof(Scope), scope);
                                errorLogParameter.serial = messageParts[3];
                                errorLogParameter.portName = messageParts[4];
                                errorLogParameter.deviceName = messageParts[5];
                                errorLogParameter.message = textParts[1];

                                // Not inside a try, so an exception from the listener leaves
                                // processMessages.
                                queueErrorLogNotification.errorLog(errorLogParameter);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method converts a date/time from recsServiced to a .NET date/time variable.
        /// </summary>
        /// <param name="messagePart">String from recsLogd.</param>
        /// <param name="timestamp">The variable receiving the date/time.</param>
        /// <returns>True if successful.</returns>
        private bool decodeTimeStamp(string messagePart, out DateTime timestamp)
        {
            bool success = false;

            try
            {
                // Fields after the sixth are ignored. Fewer than six fields or an invalid date
                // throw and yield false. The result is marked DateTimeKind.Utc, unlike the
                // Unspecified D-channel timestamps.
                string[] pieces = messagePart.Split('.', '-', ':');

                // error log yyyy-mm-dd not dd-mm-yyyy
                timestamp = new DateTime(int.Parse(pieces[0]), int.Parse(pieces[1]), int.Parse(pieces[2]),
                    int.Parse(pieces[3]), int.Parse(pieces[4]), int.Parse(pieces[5]), DateTimeKind.Utc);

                success = true;
            }
            catch
            {
                timestamp = DateTime.MinValue;
            }

            return success;
        }
    }
}
