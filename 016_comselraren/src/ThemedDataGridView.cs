/*
 * Applies the theme to every visual part of a data grid view in one pass in the constructor. This
 * covers the area behind the cells, the text and grid lines, the header visual styles, the outer
 * and cell borders, and the back, fore and selection colours of each cell style level. Nothing is
 * re-applied later, so values set after construction stay.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Data grid view with the theme's colours, borders and cell styles.
    /// </summary>
    public class ThemedDataGridView : DataGridView
    {
        public ThemedDataGridView()
        {
            // BackgroundColor is the area not covered by cells; the cells' own colours come from
            // the cell styles below.
            Theming.SetProperty(v => BackgroundColor = v, DefaultResources.themeDataGridViewBackgroundColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeDataGridViewForeColor);
            Theming.SetProperty(v => GridColor = v, DefaultResources.themeDataGridViewGridColor);
            // With EnableHeadersVisualStyles true, WinForms draws headers in the system visual
            // style and ignores the header cell style colours set further down, so the theme's
            // value decides whether those take effect.
            Theming.SetProperty(v => EnableHeadersVisualStyles = v, DefaultResources.themeDataGridViewEnableHeadersVisualStyles);
            // The outer border and the lines between cells are set separately;
            // RowHeadersBorderStyle covers only the row header column.
            Theming.SetProperty<BorderStyle>(v => BorderStyle = v, DefaultResources.themeDataGridViewBorderStyle);
            Theming.SetProperty<DataGridViewCellBorderStyle>(v => CellBorderStyle = v, DefaultResources.themeDataGridViewCellBorderStyle);
            // Setting All gives the same border style to all four sides of the column header
            // cells.
            Theming.SetProperty<DataGridViewAdvancedCellBorderStyle>(v => AdvancedColumnHeadersBorderStyle.All = v, DefaultResources.themeDataGridViewColumnHeadersBorderStyle);
            Theming.SetProperty<DataGridViewHeaderBorderStyle>(v => RowHeadersBorderStyle = v, DefaultResources.themeDataGridViewRowHeadersBorderStyle);

            // DefaultCellStyle is the base level; the row, alternating-row and header styles below
            // override it wherever they set a value.
            Theming.SetProperty(v => DefaultCellStyle.BackColor = v, DefaultResources.themeDataGridViewDefaultCellStyleBackColor);
            Theming.SetProperty(v => DefaultCellStyle.ForeColor = v, DefaultResources.themeDataGridViewDefaultCellStyleForeColor);
            Theming.SetProperty(v => DefaultCellStyle.SelectionBackColor = v, DefaultResources.themeDataGridViewDefaultCellStyleSelectionBackColor);
            Theming.SetProperty(v => DefaultCellStyle.SelectionForeColor = v, DefaultResources.themeDataGridViewDefaultCellStyleSelectionForeColor);
            Theming.SetProperty(v => RowsDefaultCellStyle.BackColor = v, DefaultResources.themeDataGridViewRowsDefaultCellStyleBackColor);
            Theming.SetProperty(v => RowsDefaultCellStyle.ForeColor = v, DefaultResources.themeDataGridViewRowsDefaultCellStyleForeColor);
            Theming.SetProperty(v => RowsDefaultCellStyle.SelectionBackColor = v, DefaultResources.themeDataGridViewRowsDefaultCellStyleSelectionBackColor);
            Theming.SetProperty(v => RowsDefaultCellStyle.SelectionForeColor = v, DefaultResources.themeDataGridViewRowsDefaultCellStyleSelectionForeColor);
            // Applies to rows with odd index (the second, fourth and so on) and takes precedence
            // over RowsDefaultCellStyle, so equal values in both give no banding.
            Theming.SetProperty(v => AlternatingRowsDefaultCellStyle.BackColor = v, DefaultResources.themeDataGridViewAlternatingRowsDefaultCellStyleBackColor);
            Theming.SetProperty(v => AlternatingRowsDefaultCellStyle.ForeColor = v, DefaultResources.themeDataGridViewAlternatingRowsDefaultCellStyleForeColor);
            Theming.SetProperty(v => AlternatingRowsDefaultCellStyle.SelectionBackColor = v, DefaultResources.themeDataGridViewAlternatingRowsDefaultCellStyleSelectionBackColor);
            Theming.SetProperty(v => AlternatingRowsDefaultCellStyle.SelectionForeColor = v, DefaultResources.themeDataGridViewAlternatingRowsDefaultCellStyleSelectionForeColor);
            // Column and row header styles override DefaultCellStyle for header cells only.
            Theming.SetProperty(v => ColumnHeadersDefaultCellStyle.BackColor = v, DefaultResources.themeDataGridViewColumnHeadersDefaultCellStyleBackColor);
            Theming.SetProperty(v => ColumnHeadersDefaultCellStyle.ForeColor = v, DefaultResources.themeDataGridViewColumnHeadersDefaultCellStyleForeColor);
            Theming.SetProperty(v => ColumnHeadersDefaultCellStyle.SelectionBackColor = v, DefaultResources.themeDataGridViewColumnHeadersDefaultCellStyleSelectionBackColor);
            Theming.SetProperty(v => ColumnHeadersDefaultCellStyle.SelectionForeColor = v, DefaultResources.themeDataGridViewColumnHeadersDefaultCellStyleSelectionForeColor);
            Theming.SetProperty(v => RowHeadersDefaultCellStyle.BackColor = v, DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleBackColor);
            Theming.SetProperty(v => RowHeadersDefaultCellStyle.ForeColor = v, DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleForeColor);
            Theming.SetProperty(v => RowHeadersDefaultCellStyle.SelectionBackColor = v, DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleSelectionBackColor);
            Theming.SetProperty(v => RowHeadersDefaultCellStyle.SelectionForeColor = v, DefaultResources.themeDataGridViewRowHeadersDefaultCellStyleSelectionForeColor);
        }
    }
}
