using System;

namespace com.selraren.ServiceAPI
{
    class ParameterBase
    {
        // CaMi startup time is not well-defined, but estimated in the past; messageTime is provided with one second exactness
        // also adjust only one time, to improve exactness

        public static DateTime AdjustTimestamp(DateTime now, DateTime messageTime, DateTime timestamp)
        {
            if (timestamp > messageTime)
            {
                //out of expected precision, can happen

                timestamp = messageTime;
            }

            // The event is shifted by the gap between local now and message time. For example, now
            // 12:00:05, messageTime 12:00:00 and timestamp 11:59:58 give 12:00:03.
            return timestamp + (now - messageTime);
        }
    }
}
