/*
 * Formats a millisecond count as hours, minutes and seconds, with milliseconds added optionally.
 */
using System;
using System.CodeDom.Compiler;

namespace com.selraren
{
    public class Duration
    {
        private TimeSpan value;
        private readonly bool showMs;
        public Duration(long valMs)
        {
            // One millisecond equals 10000 TimeSpan ticks.
            value = new TimeSpan(10000 * valMs);
        }

        public Duration(long valMs, bool showMs)
        {
            value = new TimeSpan(10000 * valMs);
            this.showMs = showMs;
        }

        public override string ToString()
        {
            // Days are folded into hours, so 90061001 ms prints as 25:01:01, or as 25:01:01.001
            // when milliseconds are shown.
            int hour = value.Days * 24 + value.Hours, minute = value.Minutes, second = value.Seconds;
            if (!showMs)
            {
                return String.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);
            }
            else
            {
                int ms = value.Milliseconds;
                return String.Format("{0:00}:{1:00}:{2:00}.{3:000}", hour, minute, second, ms);
            }
        }
    }
}
