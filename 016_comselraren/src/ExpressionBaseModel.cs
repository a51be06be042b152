/*
 * Wraps a named entry that can hold a full ExpressionModel, a SimpleExpressionModel, or both.
 * Equality compares the name and each part, and a null part on one side matches only a null part
 * on the other.
 */
using System.Runtime.Serialization;

namespace com.selraren
{
  public class ExpressionBaseModel
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "expression")]
    public ExpressionModel Expression { get; set; }

    [DataMember(Name = "simpleExpression")]
    public SimpleExpressionModel SimpleExpression { get; set; }

    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as ExpressionBaseModel;
      if (other != null)
      {
        result = true;
        result = result && Name == other.Name;
        // When this side's part is null, the other side's part must be null too. Otherwise the
        // next line delegates to the part's Equals, which returns false for a null argument.
        result = result && (Expression == null ? Expression == other.Expression : true);
        result = result && (Expression != null ? Expression.Equals(other.Expression) : true);
        result = result && (SimpleExpression == null ? SimpleExpression == other.SimpleExpression : true);
        result = result && (SimpleExpression != null ? SimpleExpression.Equals(other.SimpleExpression) : true);
      }

      return result;
    }

    public override int GetHashCode()
    {
      // Name must be non-null or this throws; a null part adds 0 to the hash.
      return (((((17 * 23) + Name.GetHashCode()) * 23) + (Expression == null ? 0 : Expression.GetHashCode())) * 23) + (SimpleExpression == null ? 0 : SimpleExpression.GetHashCode());
    }
  }
}
