/*
 * Models an interval over any comparable type whose lower and upper bounds may each be left open;
 * assigning a bound through its property marks it as set, and the Valid flags decide whether that
 * side takes part in tests. ContainsValue is the inclusive point test that IsInsideRange and
 * ContainsRange build on, after both ranges pass IsValid. The Overlapping flag switches those two
 * from full containment to a test for any shared point, using the private _IsInsideRange with the
 * roles swapped to catch one range surrounding the other. Equality and hashing cover both bounds,
 * both flags and Overlapping.
 */
using System;

namespace com.selraren
{
    /// <summary>
    /// Generic Range Type
    /// </summary>
    /// <typeparam name="T">type of maximum and minimum values</typeparam>
    public class Range<T> where T : IComparable<T>
    {
        /// <summary>
        /// Both bounds start unset, so a new range is open on both sides and IsValid returns true
        /// for it.
        /// </summary>
        private T minimum;
        private T maximum;
        private bool minimumValid = false;
        private bool maximumValid = false;

        /// <summary>
        /// should range comparisons test for overlap instead of full containment
        /// </summary>
        public bool Overlapping { get; set; }
        
        public T Minimum
        {
            get { return minimum; }
            // Assigning any value, including default(T), marks the lower bound as set; only
            // MinimumValid = false reopens it.
            set { minimum = value; MinimumValid = true; }
        }

        public bool MinimumValid
        {
            get { return minimumValid; }
            set { minimumValid = value; }
        }

        public T Maximum
        {
            get { return maximum; }
            set { maximum = value; MaximumValid = true; }
        }

        public bool MaximumValid
        {
            get { return maximumValid; }
            set { maximumValid = value; }
        }

        public override string ToString()
        {
            // Unset sides print as "...", so a range with only a maximum of 7 shows as [... - 7].
            return MinimumValid?( MaximumValid? string.Format("[{0} - {1}]", Minimum, Maximum): string.Format("[{0} - ...]", Minimum)): ( MaximumValid? string.Format("[... - {0}]", Maximum): string.Format("[... - ...]") );
        }

        /// <summary>
        /// Only a range with both bounds set can be invalid; minimum 5 with maximum 3 fails because
        /// 5.CompareTo(3) is positive.
        /// </summary>
        public bool IsValid()
        {
            // ranges without specified maximum and minimum values are always valid
            return MinimumValid && MaximumValid? Minimum.CompareTo(Maximum)<=0: true;
        }

        public bool ContainsValue(T value)
        {
            // Both bounds are inclusive and an unset side does not restrict: for [3 - 7], 3 and 7
            // pass, 2 fails at the minimum test and 8 at the maximum test.
            return ( (MinimumValid && Minimum.CompareTo(value)>0)? false: 
                     (MaximumValid? value.CompareTo(Maximum)<=0: true) );
        }

        public bool IsInsideRange(Range<T> Range)
        {
            bool ret = IsValid() && Range.IsValid();
            if (ret)
            {
                if (Overlapping)
                {
                    // True if either endpoint of this range lies in the other; the swapped call
                    // catches the other range lying wholly inside this one, such as [4 - 6] inside
                    // [1 - 10], and runs with the other range's Overlapping flag.
                    ret = Range.ContainsValue(Minimum) || Range.ContainsValue(Maximum);
                    if (!ret) ret = Range._IsInsideRange(this);
                }
                else
                {
                    // An unset bound here only fits if the other range leaves the same side unset:
                    // [2 - 5] lies inside [... - 10] because 2 and 5 both pass its ContainsValue,
                    // but [... - 5] does not fit in [0 - 10].
                    ret = (MinimumValid ? Range.ContainsValue(Minimum) : !Range.MinimumValid) &&
                          (MaximumValid ? Range.ContainsValue(Maximum) : !Range.MaximumValid);
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests this range's endpoints against the argument without the fallback swap, so the
        /// calls from IsInsideRange and ContainsRange cannot recurse.
        /// </summary>
        private bool _IsInsideRange(Range<T> Range)
        {
            bool ret = IsValid() && Range.IsValid();
            if (ret)
            {
                if (Overlapping)
                {
                    ret = Range.ContainsValue(Minimum) || Range.ContainsValue(Maximum);
                }
                else
                {
                    ret = Range.ContainsValue(Minimum) && Range.ContainsValue(Maximum);
                }
            }
            return ret;
        }

        /// <summary>
        /// Mirror of IsInsideRange with the roles swapped: asks whether the argument fits in this
        /// range, or in overlapping mode whether the two share a point.
        /// </summary>
        public bool ContainsRange(Range<T> Range)
        {
            bool ret = IsValid() && Range.IsValid();
            if (ret)
            {
                if (Overlapping)
                {
                    ret = ContainsValue(Range.Minimum) || ContainsValue(Range.Maximum);
                    if (!ret) ret = _IsInsideRange(Range);
                }
                else
                {
                    // An open side of the argument requires the same side of this range to be
                    // open, so [0 - 10] contains [2 - 5] but not [... - 5].
                    ret = (Range.MinimumValid ? ContainsValue(Range.Minimum) : !MinimumValid) &&
                          (Range.MaximumValid ? ContainsValue(Range.Maximum) : !MaximumValid);
                }
            }
            return ret;
        }

        public override bool Equals(Object obj)
        {
            bool ret = false;
            Range<T> val = obj as Range<T>;
            if (val != null)
            {
                // Stored bound values are compared even for sides whose flag is unset, and
                // Overlapping takes part, so the same bounds in different modes are unequal.
                if ( Object.Equals(Maximum, val.Maximum) && 
                     Object.Equals(Minimum, val.Minimum) && 
                     MaximumValid==val.MaximumValid && 
                     MinimumValid==val.MinimumValid &&
                     Overlapping == val.Overlapping
                   ) ret = true;
            }
            return ret;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            // Hashes the same five fields Equals compares, so equal ranges get equal hashes; the
            // null checks never match when T is a value type.
            hash =  hash * 23 + (Minimum == null ? 0 : Minimum.GetHashCode());
            hash =  hash * 23 + MinimumValid.GetHashCode();
            hash =  hash * 23 + (Maximum == null ? 0 : Maximum.GetHashCode());
            hash =  hash * 23 + MaximumValid.GetHashCode();
            hash =  hash * 23 + Overlapping.GetHashCode();
            return hash;
        }
    }
}
