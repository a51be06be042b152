/*
 * Keeps the call list's column widths and sort column in a form a data-contract serializer can
 * store. The enum-typed column identifiers are not data members themselves. Private string
 * properties carry them instead, written with ToString and read back with Enum.Parse, so the
 * stored data holds enum names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Widths of the call list's columns and the column it is sorted by.
  /// </summary>
  [DataContract(Name = "columnLayout")]
  public class ColumnLayoutModel
  {
    public enum SortOrderEnum
    {
      Ascending,
      Descending,
    }

    /// <summary>
    /// A data-contract serializer does not run this initializer, so after reading it is null if
    /// "columnWidths" is absent.
    /// </summary>
    [DataMember(Name = "columnWidths")]
    public List<ColumnWidthModel> ColumnWidths { get; set; } = new List<ColumnWidthModel>();

    /// <summary>
    /// Stored by its name through SortColumnString.
    /// </summary>
    public ColumnDefinition.ColumnNames SortColumn { get; set; }

    [DataMember(Name = "sortColumn")]
    private string SortColumnString
    {
      get { return SortColumn.ToString(); }
      // Enum.Parse is case-sensitive here and throws on a null or unknown name, which makes
      // reading the layout fail.
      set { SortColumn = (ColumnDefinition.ColumnNames)Enum.Parse(typeof(ColumnDefinition.ColumnNames), value); }
    }

    [DataMember(Name = "sortOrder")]
    public SortOrderEnum SortOrder { get; set; }
  }

  [DataContract]
  public class ColumnWidthModel
  {
    public ColumnDefinition.ColumnNames ColumnId { get; set; }

    [DataMember(Name = "id")]
    private string ColumnIdString
    {
      get { return ColumnId.ToString(); }
      // Same name-based conversion as SortColumnString, with the same failure on an unknown name.
      set { ColumnId = (ColumnDefinition.ColumnNames)Enum.Parse(typeof(ColumnDefinition.ColumnNames), value); }
    }

    [DataMember(Name = "width")]
    public int Width { get; set; }
  }
}
