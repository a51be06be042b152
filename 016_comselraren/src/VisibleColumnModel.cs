/*
 * One visible column: its enum id is serialized as the member's name through the private IdString
 * property, and an optional custom text travels with it. Equality and hashing use both the id and
 * the custom text.
 */
using System;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class VisibleColumnModel
  {
    #region Public properties

    public ColumnDefinition.ColumnNames Id { get; set; }

    [DataMember(Name = "id")]
    private string IdString
    {
      get { return Id.ToString(); }
      // Enum.Parse is case-sensitive; an unknown name throws ArgumentException and null throws
      // ArgumentNullException, which fails the whole deserialization.
      set { Id = (ColumnDefinition.ColumnNames)Enum.Parse(typeof(ColumnDefinition.ColumnNames), value); }
    }

    [DataMember(Name = "customText")]
    public string CustomText { get; set; }

    #endregion Public properties

    #region Public methods

    public override bool Equals(object obj)
    {
      bool result = false;

      if (obj is VisibleColumnModel o)
      {
        result = true;

        result = result && Id == o.Id;
        result = result && CustomText == o.CustomText;
      }

      return result;
    }

    /// <summary>
    /// Starts from 13 * 7 = 91, adds the id's hash, multiplies by 7 and adds the text's hash.
    /// </summary>
    public override int GetHashCode()
    {
      // A column with no custom text contributes zero for CustomText.
      return (unchecked(13 * 7) + Id.GetHashCode()) * 7 + (CustomText?.GetHashCode() ?? 0);
    }

    #endregion Public methods

  } // VisibleColumnModel
}
