/*
 * Ordered list of visible columns, either empty or built from a column definition's shown columns
 * up to the first separator. Equality compares the lists item by item in order, and the hash folds
 * the items the same way.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract(Name = "visibleColumns")]
  public class VisibleColumnsModel
  {
    #region Constructors

    public VisibleColumnsModel()
    {
      Items = new List<VisibleColumnModel>();
    }

    public VisibleColumnsModel(ColumnDefinition columnDefinition)
    {
      Items = new List<VisibleColumnModel>();

      // A null definition is replaced by a new ColumnDefinition, so its default columns are used.
      if (columnDefinition == null)
      {
        columnDefinition = new ColumnDefinition();
      }
      foreach (ColumnDefinition.ColumnNames i in columnDefinition.ShowColumns)
      {
        // Columns after the first separator are left out: [A, B, _separator, C] gives A and B.
        if (i == ColumnDefinition.ColumnNames._separator)
        {
          break;
        }
        Items.Add(new VisibleColumnModel() { Id = i, CustomText = columnDefinition.ColCustomText(i) });
      }
    }

    #endregion Constructors

    #region Public properties
    
    [DataMember(Name = "visibleColumns")]
    public List<VisibleColumnModel> Items { get; set; }

    #endregion Public properties

    #region Public methods

    public override bool Equals(object obj)
    {
      bool result = false;

      if (obj is VisibleColumnsModel o)
      {
        result = true;

        // Order matters: the same columns in a different order make the lists unequal.
        if (Items.Count != o.Items.Count)
        {
          result = false;
        }
        else
        {
          for (int i = 0; i < Items.Count; i++)
          {
            if (!Items[i].Equals(o.Items[i]))
            {
              result = false;
              break;
            }
          }
        }
      }
      return result;
    }

    public override int GetHashCode()
    {
      int h = 13;

      foreach (VisibleColumnModel item in Items)
      {
        // An empty list hashes to 13; one item hashing to 5 gives 13 * 7 + 5 = 96.
        h = h * 7 + item.GetHashCode();
      }

      return h;
    }

    #endregion Public methods

  } // VisibleColumnsModel
}
