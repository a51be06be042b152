/*
 * Holds a layer-1 state decoded from the event string, on top of the timestamps and serial/port
 * split done by StateParameter.
 */
using System;

namespace com.selraren.ServiceAPI
{
    class L1StateChangeParameter : StateParameter, IL1StateChangeParameter
    {
        public L1StateChangeParameter(DateTime now, DateTime messageTime, DateTime eventTime, string serialPortStr, string eventStr) 
            : base(now, messageTime, eventTime, serialPortStr)
        {
            // Only "1" or "l1Activated" give Activated. Every other string, including null, gives
            // Deactivated.
            L1State = LineStateString.ToL1State(eventStr);
        }

        public L1State L1State { get; set; }
    }
}
