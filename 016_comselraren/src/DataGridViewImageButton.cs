/*
 * Provides a button column whose cells draw a 16 by 16 image centred on a push button, with the
 * image passed to the column and held by its cell template. Enabled starts false in both
 * constructors, and until it is set a cell paints only its background and border. Clone carries
 * the image reference over, so cells cloned from the template show the same image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewImageButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// The image is held per cell and is copied to clones of the cell.
        /// </summary>
        Image image;

        public DataGridViewImageButtonCell()
            : base()
        {
            // Cells start with no visible button; Paint draws one only once this is set to true.
            this.Enabled = false;
        }

        public DataGridViewImageButtonCell(Image image)
            : base()
        {
            this.Enabled = false;
            this.image = image;
        }

        public override object Clone()
        {
            DataGridViewImageButtonCell cell = (DataGridViewImageButtonCell)base.Clone();
            // The clone gets the same Image object, not a copy of it.
            cell.image = this.image;
            return cell;
        }

        public bool Enabled { get; set; }

        public Image ButtonImage
        {
            get
            {
                return image;
            }
        }

        protected override void Paint(Graphics graphics,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Paint the base content
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // The background is filled only when the grid asks for that paint part, and the
                // brush is disposed right after.
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }

            // Draw the cell borders
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // Calculate the area in which to draw the button.
            if (Enabled)
            {
                // Draw the button
                Rectangle buttonArea = cellBounds;
                // The cell's border widths move the button's left and top edges inward and shrink
                // its width and height.
                Rectangle buttonAdjustment = BorderWidths(advancedBorderStyle);
                buttonArea.X += buttonAdjustment.X;
                buttonArea.Y += buttonAdjustment.Y;
                buttonArea.Height -= buttonAdjustment.Height;
                buttonArea.Width -= buttonAdjustment.Width;
                // Centres a 16 by 16 box. Example: an area of (0,0,21,19) gives X = 21/2 - 8 = 2
                // and Y = 19/2 - 8 = 1.
                Rectangle r = new Rectangle(buttonArea.X + buttonArea.Width / 2 - 8, buttonArea.Y + buttonArea.Height / 2 - 8, 16, 16);
                // Always drawn in the Normal state and without a focus rectangle.
                ButtonRenderer.DrawButton(graphics, buttonArea, ButtonImage, r, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            }
        }
    }

    public class DataGridViewImageButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewImageButtonColumn(Image image)
            : base()
        {
            this.CellTemplate = new DataGridViewImageButtonCell(image);
            // A fixed width of 22 pixels holds the 16-pixel image with a small margin, and
            // Resizable is turned off so users cannot change it.
            this.Width = 22;
            this.Resizable = DataGridViewTriState.False;
        }
    }
}
