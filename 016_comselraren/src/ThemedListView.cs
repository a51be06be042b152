/*
 * A list view whose colors come from the theme and whose column headers it paints itself. The
 * constructor applies theme colors through Theming.SetProperty and turns owner drawing on. Items
 * and subitems are still drawn the default way, while headers go through DrawHeader with the
 * current header colors.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace com.selraren
{
    public class ThemedListView : FlickerFreeListView
    {
        public ThemedListView()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeListViewBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeListViewForeColor);
            Theming.SetProperty(v => ColumnHeadersBackColor = v, DefaultResources.themeListViewColumnHeadersBackColor);
            Theming.SetProperty(v => ColumnHeadersForeColor = v, DefaultResources.themeListViewColumnHeadersForeColor);
            // Set on the base class because the OwnerDraw shadow below ignores writes.
            base.OwnerDraw = true;
            // The lambda reads the color properties at every paint, so changing them takes effect
            // on the next redraw.
            DrawColumnHeader += (sender, e) => DrawHeader(sender, e, ColumnHeadersBackColor, ColumnHeadersForeColor);
            DrawItem += (sender, e) => e.DrawDefault = true;
            DrawSubItem += (sender, e) => e.DrawDefault = true;
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so designer-generated
        /// code never writes these colors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColumnHeadersBackColor
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColumnHeadersForeColor
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool OwnerDraw
        {
            // Writes through this type are discarded, which keeps owner drawing on.
            get => base.OwnerDraw;
            set { }
        }

        private static void DrawHeader(object sender, DrawListViewColumnHeaderEventArgs e, Color backColor, Color foreColor)
        {
            using (SolidBrush headerBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(headerBrush, e.Bounds);
            }

            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.EllipsisCharacter;

                using (SolidBrush textBrush = new SolidBrush(foreColor))
                {
                    // The text is inset 5 pixels from each side: a 100-pixel header leaves 90
                    // pixels, and longer text is cut off with an ellipsis.
                    Rectangle padded = new Rectangle(e.Bounds.X + 5, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height);
                    e.Graphics.DrawString(e.Header.Text, e.Font, textBrush, padded, sf);
                }
            }
        }
    }
}
