/*
 * Models a serializable call filter expression. It holds an ordered list of field restrictions,
 * include and exclude strings for calling and called parties, optional date and time bounds each
 * paired with an active flag, a device name and a call direction. The direction is stored as a
 * lowercase string through a private property. Equals ignores the value of any bound whose flag is
 * off, compares restrictions position by position, and GetHashCode mirrors those choices.
 */
using com.selraren.ServiceAPI;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren
{
  public class ExpressionModel
  {
    [DataMember(Name = "restrictions")]
    public List<RestrictionModel> Restrictions { get; set; }

    [DataMember(Name = "callsFromIncl")]
    public string CallsFromIncl { get; set; }

    [DataMember(Name = "callsFromExcl")]
    public string CallsFromExcl { get; set; }

    [DataMember(Name = "callsToIncl")]
    public string CallsToIncl { get; set; }

    [DataMember(Name = "callsToExcl")]
    public string CallsToExcl { get; set; }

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

    [DataMember(Name = "deviceName")]
    public string DeviceName { get; set; }

    /// <summary>
    /// Not a data member itself; it is serialized only through CallDirString below.
    /// </summary>
    public CallOrigination.Direction CallDir { get; set; }

    [DataMember(Name = "callDir")]
    string CallDirString
    {
      get { return (CallDir.ToString()).ToLower(); }
      // The getter lowercases the enum name, and the setter uppercases only the first character
      // before the case-sensitive Enum.Parse. A round trip therefore works only for member names
      // whose sole capital is the first letter. An empty string throws on value[0], and an unknown
      // name makes Enum.Parse throw.
      set { CallDir = (CallOrigination.Direction)Enum.Parse(typeof(CallOrigination.Direction), char.ToUpperInvariant(value[0]) + value.Substring(1)); }
    }

    public ExpressionModel()
    {
      // Creating the list here lets Equals and GetHashCode read Restrictions.Count without a null
      // check.
      Restrictions = new List<RestrictionModel>();
    }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as ExpressionModel;
      if (other != null)
      {
        result = true;
        result = result && CallsFromIncl == other.CallsFromIncl;
        result = result && CallsFromExcl == other.CallsFromExcl;
        result = result && CallsToIncl == other.CallsToIncl;
        result = result && CallsToExcl == other.CallsToExcl;
        result = result && DateFromActive == other.DateFromActive;
        // The previous line already required equal flags, so when DateFromActive is false this
        // passes whatever the dates are. When it is true, the dates must match.
        result = result && ((DateFrom == other.DateFrom && DateFromActive) || !DateFromActive);
        result = result && DateToActive == other.DateToActive;
        result = result && ((DateTo == other.DateTo && DateToActive) || !DateToActive);
        result = result && TimeFromActive == other.TimeFromActive;
        result = result && ((TimeFrom == other.TimeFrom && TimeFromActive) || !TimeFromActive);
        result = result && TimeToActive == other.TimeToActive;
        // This tests other.TimeToActive, which equals TimeToActive at this point because the line
        // before has checked it.
        result = result && ((TimeTo == other.TimeTo && other.TimeToActive) || !other.TimeToActive);
        result = result && DeviceName == other.DeviceName;
        result = result && CallDir == other.CallDir;

        // Unlike DisplayFilterModel, restrictions are compared in order. Lists holding the same
        // restrictions in a different sequence are unequal.
        result = result && Restrictions.Count == other.Restrictions.Count;

        if (result)
        {
          for (var i = 0; i < Restrictions.Count; i++)
          {
            if (!Restrictions[i].Equals(other.Restrictions[i]))
            {
              result = false;
              break;
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Only the restriction count is hashed, which stays consistent with Equals: equal lists always
    /// have equal counts.
    /// </summary>
    public override int GetHashCode()
    {
      // Every string field must be non-null, or this throws. The inactive date and time values are
      // left out here, as Equals ignores them.
      return ((((((((((((((17 * 23 + CallsFromIncl.GetHashCode()) * 23 + CallsFromExcl.GetHashCode()) * 23 + CallsToIncl.GetHashCode()) * 23 + CallsToExcl.GetHashCode()) * 23 + DateFromActive.GetHashCode()) * 23 + (DateFromActive ? DateFrom.GetHashCode() : 0)) * 23 + DateToActive.GetHashCode()) * 23 + (DateToActive ? DateTo.GetHashCode() : 0)) * 23 + TimeFromActive.GetHashCode()) * 23 + (TimeFromActive ? TimeFrom.GetHashCode() : 0)) * 23 + TimeToActive.GetHashCode()) * 23 + (TimeToActive ? TimeTo.GetHashCode() : 0)) * 23 + DeviceName.GetHashCode()) * 23 + CallDir.GetHashCode()) * 23 + Restrictions.Count;
    }

    /// <summary>
    /// Describes one condition on a column: a Field from ColumnDefinition.ColumnNames, an Operation
    /// string and a Value of any type.
    /// </summary>
    public class RestrictionModel
    {
      [DataMember(Name = "field")]
      public ColumnDefinition.ColumnNames Field { get; set; }

      [DataMember(Name = "operation")]
      public string Operation { get; set; }

      [DataMember(Name = "value")]
      public object Value { get; set; }

      public override bool Equals(object obj)
      {
        var result = false;

        var other = obj as RestrictionModel;
        if (other != null)
        {
          result = true;
          result = result && Field == other.Field;
          result = result && Operation == other.Operation;
          // Value must be non-null on this side or this throws. Boxed values use their own Equals,
          // so a boxed int 5 and a boxed long 5 are unequal.
          result = result && Value.Equals(other.Value);
        }

        return result;
      }

      public override int GetHashCode()
      {
        // Both Operation and Value must be non-null, or GetHashCode throws.
        return (((17 * 23) + Field.GetHashCode()) * 23 + Operation.GetHashCode()) * 23 + Value.GetHashCode();
      }
    }
  }
}
