/*
 * Models a serializable simple call filter. It holds a numbers-or-names string and an extensions
 * string, each with an exclude flag, plus a comment, optional date and time bounds each paired
 * with an active flag, and a call direction. The direction is stored as a lowercase string through
 * a private property. Equals and GetHashCode compare a bound's value only when its active flag is
 * set.
 */
using com.selraren.ServiceAPI;
using System;
using System.Runtime.Serialization;

namespace com.selraren
{
  public class SimpleExpressionModel
  {
    [DataMember(Name = "numbersOrNames")]
    public string NumbersOrNames { get; set; }

    [DataMember(Name = "isExcludingNumbersOrNames")]
    public bool IsExcludingNumbersOrNames { get; set; }

    [DataMember(Name = "extensions")]
    public string Extensions { get; set; }

    [DataMember(Name = "isExcludingExtensions")]
    public bool IsExcludingExtensions { get; set; }

    [DataMember(Name = "comment")]
    public string Comment { get; set; }

    [DataMember(Name = "dateFrom")]
    public DateTime DateFrom { get; set; }

    [DataMember(Name = "dateFromActive")]
    public bool DateFromActive { get; set; }

    [DataMember(Name = "dateTo")]
    public DateTime DateTo { get; set; }

    [DataMember(Name = "dateToActive")]
    public bool DateToActive { get; set; }

    [DataMember(Name = "timeFrom")]
    public TimeSpan TimeFrom { get; set; }

    [DataMember(Name = "timeFromActive")]
    public bool TimeFromActive { get; set; }

    [DataMember(Name = "timeTo")]
    public TimeSpan TimeTo { get; set; }

    [DataMember(Name = "timeToActive")]
    public bool TimeToActive { get; set; }

    /// <summary>
    /// Not serialized directly; CallDirString carries it.
    /// </summary>
    public CallOrigination.Direction CallDir { get; set; }

    [DataMember(Name = "callDir")]
    string CallDirString
    {
      get { return (CallDir.ToString()).ToLower(); }
      // Same scheme as the getter in reverse: only the first character is uppercased before the
      // case-sensitive Enum.Parse. An empty string throws on value[0].
      set { CallDir = (CallOrigination.Direction)Enum.Parse(typeof(CallOrigination.Direction), (char.ToUpperInvariant(value[0]) + value.Substring(1))); }
    }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as SimpleExpressionModel;
      if (other != null)
      {
        result = true;
        result = result && NumbersOrNames == other.NumbersOrNames;
        result = result && IsExcludingNumbersOrNames == other.IsExcludingNumbersOrNames;
        result = result && Extensions == other.Extensions;
        result = result && IsExcludingExtensions == other.IsExcludingExtensions;
        result = result && Comment == other.Comment;
        result = result && DateFromActive == other.DateFromActive;
        // The flags have already been required equal, so two inactive filters with different
        // DateFrom values still compare equal.
        result = result && ((DateFrom == other.DateFrom && DateFromActive) || !DateFromActive);
        result = result && DateToActive == other.DateToActive;
        result = result && ((DateTo == other.DateTo && DateToActive) || !DateToActive);
        result = result && TimeFromActive == other.TimeFromActive;
        result = result && ((TimeFrom == other.TimeFrom && TimeFromActive) || !TimeFromActive);
        result = result && TimeToActive == other.TimeToActive;
        // Unlike ExpressionModel, this uses this object's own flag, which equals the other's at
        // this point.
        result = result && ((TimeTo == other.TimeTo && TimeToActive) || !TimeToActive);
        result = result && CallDir == other.CallDir;
      }

      return result;
    }

    public override int GetHashCode()
    {
      // NumbersOrNames, Extensions and Comment must all be non-null or this throws. Inactive
      // bounds add 0, matching Equals.
      return (((((((((((((17 * 23 + NumbersOrNames.GetHashCode()) * 23 + IsExcludingNumbersOrNames.GetHashCode()) * 23 + Extensions.GetHashCode()) * 23 + IsExcludingExtensions.GetHashCode()) * 23 + Comment.GetHashCode()) * 23 + DateFromActive.GetHashCode()) * 23 + (DateFromActive ? DateFrom.GetHashCode() : 0)) * 23 + DateToActive.GetHashCode()) * 23 + (DateToActive ? DateTo.GetHashCode() : 0)) * 23 + TimeFromActive.GetHashCode()) * 23 + (TimeFromActive ? TimeFrom.GetHashCode() : 0)) * 23 + TimeToActive.GetHashCode()) * 23 + (TimeToActive ? TimeTo.GetHashCode() : 0)) * 23 + CallDir.GetHashCode();
    }
  }
}
