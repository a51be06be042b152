/*
 * Holds a serializable display filter made of a name, a colour, an optional selection period and a
 * list of expression entries. Equals and GetHashCode give it value semantics. Expressions are
 * compared by count and membership, so their order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract(Name = "displayFilter")]
  public class DisplayFilterModel
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "color")]
    public Color Color { get; set; }

    [DataMember(Name = "periodActive")]
    public bool PeriodActive { get; set; }

    [DataMember(Name = "period")]
    public TimeSpan SelectPeriod { get; set; }

    [DataMember(Name = "expression")]
    public List<ExpressionBaseModel> Expressions { get; set; }

    public DisplayFilterModel()
    {
      // Creating the list here lets Equals and GetHashCode read Expressions.Count without a null
      // check on objects built through this constructor.
      Expressions = new List<ExpressionBaseModel>();
    }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as DisplayFilterModel;
      if (other != null)
      {
        result = true;
        result = result && Name == other.Name;
        result = result && Color == other.Color;
        result = result && PeriodActive == other.PeriodActive;
        result = result && SelectPeriod == other.SelectPeriod;

        result = result && Expressions.Count == other.Expressions.Count;

        // Contains relies on ExpressionBaseModel.Equals, and the check ignores order and
        // duplicates. For example, lists [A, A, B] and [A, B, B] both have count 3, and every item
        // of the first is found in the second, so they compare equal.
        if (result)
        {
          foreach (var exp in Expressions)
          {
            if (!other.Expressions.Contains(exp))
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
    /// A null or empty Name hashes like the empty string, so the Name term never throws.
    /// </summary>
    public override int GetHashCode()
    {
      // The Expressions term uses only the expression count, matching how Equals compares them.
      return (((((17 * 23) + (string.IsNullOrEmpty(Name) ? "".GetHashCode() : Name.GetHashCode())) * 23 + Color.GetHashCode()) * 23 + Expressions.Count.GetHashCode()) * 23 + PeriodActive.GetHashCode()) * 23 + SelectPeriod.GetHashCode();
    }
  }
}
