/*
 * Holds small display values for grid cells, each choosing its on-screen text in ToString. The
 * generic wrappers keep an enum value, and optionally a flags value, and convert back to the bare
 * value implicitly so callers can read a cell as the value itself. The other classes turn raw
 * numbers or strings into text: call direction as an arrow, a millisecond count as hours, minutes
 * and seconds, and a party name picked from two sources.
 */
using System;
using System.Linq;

namespace com.selraren
{
    //Use to handle enum
    class enumValue<T>
    {
        T value;
        public override string ToString()
        {
            return value.ToString();
        }
        public T Value
        {
            get
            {
                return value;
            }
        }
        
        public static implicit operator T(enumValue<T> value)
        {
            return value.Value;
        }

        public enumValue(T value)
        {
            this.value = value;
        }
    }

    //Use to handle flags
    public class enumAndFlagsValue<T,F>
    {
        T value;
        /// <summary>
        /// Only value drives the display text and the implicit conversion; flags are carried
        /// alongside and read through Flags.
        /// </summary>
        F flags;
        public override string ToString()
        {
            return value.ToString();
        }
        public T Value
        {
            get
            {
                return value;
            }
        }
        public F Flags
        {
            get
            {
                return flags;
            }
        }

        public static implicit operator T(enumAndFlagsValue<T, F> value)
        {
            return value.Value;
        }

        public enumAndFlagsValue(T value,F flags)
        {
            this.value = value;
            this.flags = flags;
        }
    }
   
    public class origination
    {
        public enum originationEnum { All, In, Out }
        originationEnum value;
        public override string ToString()
        {
            // All has no arrow of its own and falls to the default branch, so it shows "?" just
            // like any number outside the enum.
            switch (value)
            {
                case originationEnum.Out:
                    return "-->";
                case originationEnum.In:
                    return "<--";
                default:
                    return "?";
            }
        }
        public origination(Int32 val)
        {
            // The cast does no range check, so for example 7 is stored as an undefined
            // originationEnum and later displays as "?".
            value = (originationEnum)val;
        }

        public origination(originationEnum val)
        {
            value = val;
        }

        public originationEnum Value
        {
            get
            {
                return value;
            }
        }
    }


    class timeOfDayRange
    {
        public TimeSpan From { get; set; }
        public TimeSpan To { get; set; }
        public bool FromValid { get; set; }
        public bool ToValid { get; set; }
        /// <summary>
        /// Each bound has its own validity flag so either end can be left open; the constructor
        /// stores all four values as given.
        /// </summary>
        public timeOfDayRange(TimeSpan from, bool fromValid,TimeSpan to, bool toValid)
        {
            From = from;
            FromValid = fromValid;
            To = to;
            ToValid = toValid;
        }
    }

    class duration
    {
        TimeSpan value;
        bool showMs;
        public duration(long valMs)
        {
            // One TimeSpan tick is 100 ns, so a millisecond is 10000 ticks; this constructor
            // leaves showMs at its default false.
            value = new TimeSpan(10000*valMs);
        }

        public duration(long valMs, bool showMs)
        {
            value = new TimeSpan(10000 * valMs);
            this.showMs = showMs;
        }

        public override string ToString()
        {
            // Whole days are folded into the first field, so it holds total hours, can exceed 23
            // and may print more than two digits.
            Int32 d = value.Days * 24 + value.Hours;
            Int32 h = value.Minutes;
            Int32 m = value.Seconds;
            
            if (showMs)
            {
                Int32 s = value.Milliseconds;
                // Example: 90061001 ms is 1 day, 1 h, 1 min, 1 s and 1 ms, giving 25:01:01.001, or
                // 25:01:01 when showMs is false.
                return string.Format("{0:00}:{1:00}:{2:00}.{3:000}", d, h,m, s);
            }
            else
            {
                return string.Format("{0:00}:{1:00}:{2:00}", d, h, m);
            }
        }
    }

    class partyName
    {
        string value;
        string phonebookEntry = string.Empty;
        bool phoneBookPrecedesDatabase = false;
        public partyName(string name)
        {
            value = name;
        }

        public void PhonebookEntry(string name, bool phoneBookPrecedesDatabase)
        {
            // Null is stored as empty so the fallback tests in ToString treat a missing entry like
            // a blank one.
            this.phonebookEntry = (name==null)? string.Empty : name;
            this.phoneBookPrecedesDatabase = phoneBookPrecedesDatabase;
        }

        public override string ToString()
        {
            // With phonebook precedence the constructor name is returned whenever the entry is
            // empty, even if that name is null; otherwise a null or empty name yields the
            // phonebook entry.
            if (phoneBookPrecedesDatabase)
            {
                if (!string.IsNullOrEmpty(phonebookEntry))
                {
                    return phonebookEntry;
                }
                else
                {
                    return value;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
                else
                {
                    return phonebookEntry;
                }
            }
        }
    }
}
