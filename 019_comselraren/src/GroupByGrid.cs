/*
 * A grid that makes leading repeated values look grouped. A cell is shown blank when its value,
 * and every value to its left, matches the row above, and the top border between such cells is
 * dropped.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace com.selraren
{
 public class GroupByGrid : DataGridView
 {
  protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs args)
  {
   base.OnCellFormatting(args);

   if (args.RowIndex < 1) return;
  
   if (IsRepeatedCellValue(args.RowIndex, args.ColumnIndex))
   {
    args.Value = string.Empty;
    args.FormattingApplied =true;
   }  
  }

  private bool IsRepeatedCellValue(int rowIndex, int colIndex)
  {
   for (int i = 0; i <= colIndex; i++)
   {
    DataGridViewCell currentCell = Rows[rowIndex].Cells[i];
    DataGridViewCell prevCell = Rows[rowIndex-1].Cells[i];
    // Object != compares references, so two nulls match. Otherwise values are compared as text, so
    // 1 and "1" match, while null against any non-null value differs.
    if (currentCell.Value != prevCell.Value)
    {
     if (currentCell.Value == null || prevCell.Value == null ||
      currentCell.Value.ToString() != prevCell.Value.ToString())
      return false;
    }
   }
   return true;
  }

  protected override void OnCellPainting(DataGridViewCellPaintingEventArgs args)
  {
   base.OnCellPainting(args);
   // Bottom borders are always removed, so row lines come only from the top border of the row
   // below.
   args.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
   if (args.RowIndex < 1 || args.ColumnIndex < 0)
    return;
  
   if (IsRepeatedCellValue(args.RowIndex, args.ColumnIndex))
    args.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
   else
    args.AdvancedBorderStyle.Top = AdvancedCellBorderStyle.Top;
   
  
  }
 }
}
