/*
 * Holds the timing and source of a line-state message for the call and layer-1 parameters.
 * MessageTime is turned into local time. EventTime is moved onto the receiver's clock by
 * ParameterBase.AdjustTimestamp. The combined serial/port string is split into Serial and
 * PortName.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class StateParameter : ParameterBase
    {
        public StateParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr)
        {
            MessageTime = messageTime.ToLocalTime();
            // AdjustTimestamp caps eventTime at messageTime and then adds now minus messageTime.
            // Example: messageTime 10:00:05, eventTime 10:00:03, now 10:00:06 gives 10:00:04.
            EventTime = AdjustTimestamp(now, messageTime, eventTime);

            // Exactly nine characters means eight for the serial plus one for the port, so
            // "12345678A" gives Serial "12345678" and PortName "A". Any other length is taken
            // whole as the serial.
            if (serialPortStr.Length == 9)
            {
                Serial = serialPortStr.Substring(0, 8);
                PortName = serialPortStr.Substring(8, 1);
            }
            else
            {
                //can happen for cards without port e.g. BRI-IP card
                Serial = serialPortStr;
                PortName = "";
            }
        }

        public DateTime MessageTime { get; set; }
        public DateTime EventTime { get; set; }

        public string Serial { get; set; }
        public string PortName { get; set; }
    }
}
