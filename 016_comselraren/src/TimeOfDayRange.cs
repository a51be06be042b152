using System;

namespace com.selraren
{
    /// <summary>
    /// A range of times of day; each bound counts only when its Valid flag is set (from 018's
    /// timeOfDayRange).
    /// </summary>
    public class TimeOfDayRange
    {
        public TimeSpan From { get; set; }
        public TimeSpan To { get; set; }
        public bool FromValid { get; set; }
        public bool ToValid { get; set; }
        public TimeOfDayRange(TimeSpan from, bool fromValid, TimeSpan to, bool toValid)
        {
            From = from;
            FromValid = fromValid;
            To = to;
            ToValid = toValid;
        }
    }
}
