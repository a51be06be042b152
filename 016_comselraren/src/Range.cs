/*
 * Range over comparable values whose bounds are optional: assigning a bound sets its valid flag,
 * and an unset bound means the range is open on that side, both in ToString and in the tests.
 * ContainsValue checks one value inclusively. IsInsideRange and ContainsRange test full
 * containment in either direction, unless Overlapping is set, which turns them into tests for any
 * shared part. Equality and hashing use only the bounds whose valid flags are set, plus the
 * Overlapping flag.
 */
using System;

namespace com.selraren
{
  public class Range<T> where T : IComparable<T>
  {
    private T minimum;
    private T maximum;

    public bool Overlapping { get; set; }

    public T Minimum
    {
      get { return minimum; }
      // Assigning a bound marks it valid; making the side open again requires setting MinimumValid
      // to false.
      set { minimum = value; MinimumValid = true; }
    }
    public bool MinimumValid { get; set; }

    public T Maximum
    {
      get { return maximum; }
      set { maximum = value; MaximumValid = true; }
    }
    public bool MaximumValid { get; set; }

    public override string ToString()
    {
      if (MinimumValid)
      {
        if (MaximumValid)
        {
          return string.Format(@"[{0} - {1}]", Minimum, Maximum);
        }
        else
        {
          return string.Format(@"[{0} - ...]", Minimum);
        }
      }
      else
      {
        if (MaximumValid)
        {
          return string.Format(@"[... - {0}]", Maximum);
        }
        else
        {
          return string.Format(@"[... - ...]");
        }
      }
    }

    // Calculates if the range is valid
    public bool IsValid()
    {
      // A range with an open side is always valid; otherwise the minimum must not exceed the
      // maximum.
      if (!MinimumValid || !MaximumValid)
      {
        return true;
      }
      return Minimum.CompareTo( Maximum ) <= 0;
    }

    public bool ContainsValue(T value)
    {
     // Bounds are inclusive: [1 - 5] contains 1 and 5 but not 6.
     if (MinimumValid && Minimum.CompareTo( value ) > 0)
      {
        return false;
      }
      if (MaximumValid && value.CompareTo(Maximum) > 0)
      {
        return false;
      }
      return true;
    }

    // tests whether this range is inside the argument range
    public bool IsInsideRange(Range<T> Range)
    {
      var result = IsValid() && Range.IsValid();

      if (result)
      {
        if (Overlapping)
        {
          // Either of this range's valid bounds lying in the argument is enough; for [1 - 10]
          // against [3 - 4] neither does, so the fallback checks whether 3 or 4 lies in this
          // range, which is true.
          result = (MinimumValid && Range.ContainsValue(Minimum)) || (MaximumValid && Range.ContainsValue(Maximum));
          if (!result)
          {
            // The fallback runs on the argument, so it uses the argument's Overlapping flag rather
            // than this range's.
            result = Range._IsInsideRange(this);
          }
        }
        else
        {
          // An open bound of this range fits only if the argument is open on that side too.
          result = (MinimumValid ? Range.ContainsValue(Minimum) : !Range.MinimumValid)
            && (MaximumValid ? Range.ContainsValue(Maximum) : !Range.MaximumValid);
        }
      }

      return result;
    }

    /// <summary>
    /// Tests whether this range's bounds lie in the argument: both must when Overlapping is off,
    /// and one is enough when it is on.
    /// </summary>
    private bool _IsInsideRange(Range<T> Range)
    {
      var result = IsValid() && Range.IsValid();

      if (result)
      {
        result = Overlapping ? 
          Range.ContainsValue(Minimum) || Range.ContainsValue(Maximum) 
          : Range.ContainsValue(Minimum) && Range.ContainsValue(Maximum);
      }
      return result;
    }

    // calculates if this range contains the argument range
    public bool ContainsRange(Range<T> Range)
    {
      var result = IsValid() && Range.IsValid();

      if (result)
      {
        if (Overlapping)
        {
          // Mirrors IsInsideRange: one of the argument's bounds lying in this range is enough, and
          // otherwise this range's bounds are tested against the argument.
          result = ContainsValue(Range.Minimum) || ContainsValue(Range.Maximum);
          if (!result)
          {
            result = _IsInsideRange(Range);
          }
        }
        else
        {
          // An open side of the argument fits only if this range is open on that side too: [... -
          // 10] contains [... - 5] but not [0 - ...].
          result = (Range.MinimumValid ? ContainsValue(Range.Minimum) : !MinimumValid)
            && (Range.MaximumValid ? ContainsValue(Range.Maximum) : !MaximumValid);
        }
      }
      return result;
    }

    public override bool Equals(object obj)
    {
      var result = false;

      if (obj is Range<T> o)
      {
        // The bound values are compared only when their valid flag is set.
        if (MaximumValid == o.MaximumValid && MinimumValid == o.MinimumValid
          && (!MaximumValid || Equals(Maximum, o.Maximum)) && (!MinimumValid || Equals(Minimum, o.Minimum))
          && Overlapping == o.Overlapping)
        {
          result = true;
        }
      }

      return result;
    }

    public override int GetHashCode()
    {
      // Only valid, non-null bounds contribute their hash codes.
      var minHash = MinimumValid && Minimum != null ? Minimum.GetHashCode() : 0;
      var maxHash = MaximumValid && Maximum != null ? Maximum.GetHashCode() : 0;
      // Starts from 17 * 23 = 391 and for each part multiplies by 23 and adds its hash.
      return ( ( ( ( ( unchecked(17 * 23) + minHash ) * 23 + MinimumValid.GetHashCode() ) * 23 + maxHash ) * 23 + MaximumValid.GetHashCode() ) * 23 + Overlapping.GetHashCode() );
    }

  }
}
