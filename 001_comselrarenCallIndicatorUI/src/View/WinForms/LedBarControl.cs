/*
 * Draws one LED bar and sizes the control to what it shows. Each property setter stores its value
 * and calls UpdateSize. UpdateSize takes the width from the state image, the LED count and the
 * wider label, and the height from both labels plus the taller of an LED and the image, then
 * invalidates. OnPaint lays out the same rows from top to bottom with the same measurements.
 * OnMouseClick tests StateImageBounds, the rectangle the image is drawn into, before raising
 * StateImageClicked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    /// <summary>
    /// One group's LED bar: Label1 above a row of round LEDs, Label2 below it, and the group's
    /// state image left of the LEDs. A null label or image takes no room. The control sizes itself
    /// to what it shows.
    /// </summary>
    public class LedBarControl : Control
    {
        public delegate void StateImageClickedEventHandler(LedBarControl ledBar);
        public event StateImageClickedEventHandler StateImageClicked;

        private const int LedSize = 12;
        private const int LedGap = 3;
        private const int ImageSize = 16;

        private string label1;
        private string label2;
        private Color[] ledColors = new Color[0];
        private Image stateImage;

        public LedBarControl()
        {
            // Double buffering with all painting in WM_PAINT keeps each Invalidate from
            // flickering, and ResizeRedraw repaints when UpdateSize changes Size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Padding = new Padding(3);
            // Sizes the empty control: with no labels, LEDs or image and a padding of 3, it
            // becomes 0+6 wide and 12+6=18 high.
            UpdateSize();
        }

        public string Label1
        {
            get { return label1; }
            set { label1 = value; UpdateSize(); }
        }

        public string Label2
        {
            get { return label2; }
            set { label2 = value; UpdateSize(); }
        }

        /// <summary>
        /// One colour per LED; Color.Transparent draws only the LED's outline.
        /// </summary>
        public Color[] LedColors
        {
            get { return ledColors; }
            // A null value becomes an empty array, so UpdateSize and OnPaint can read Length and
            // loop without checks.
            set { ledColors = value ?? new Color[0]; UpdateSize(); }
        }

        public Image StateImage
        {
            get { return stateImage; }
            set { stateImage = value; UpdateSize(); }
        }

        private Size TextSize(string text)
        {
            // A null label measures as Size.Empty, which is how a missing label takes no room.
            return text == null ? Size.Empty : TextRenderer.MeasureText(text, Font);
        }

        private Rectangle StateImageBounds
        {
            // The top left of the LED row, just below Label1.
            get { return new Rectangle(Padding.Left, Padding.Top + TextSize(label1).Height, ImageSize, ImageSize); }
        }

        private void UpdateSize()
        {
            var imageWidth = stateImage != null ? ImageSize + LedGap : 0;
            // Each LED adds 15 pixels, its trailing gap included; an image and 4 LEDs give 19 + 60
            // = 79.
            var ledsWidth = imageWidth + ledColors.Length * (LedSize + LedGap);
            var width = System.Math.Max(ledsWidth, System.Math.Max(TextSize(label1).Width, TextSize(label2).Width));
            var height = TextSize(label1).Height + System.Math.Max(LedSize, stateImage != null ? ImageSize : 0) + TextSize(label2).Height;
            Size = new Size(width + Padding.Horizontal, height + Padding.Vertical);
            Invalidate();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var y = Padding.Top;
            if (label1 != null)
            {
                TextRenderer.DrawText(g, label1, Font, new Point(Padding.Left, y), ForeColor);
                y += TextSize(label1).Height;
            }
            var x = Padding.Left;
            // The row height matches UpdateSize; with an image, the 12-pixel LEDs sit centred in
            // the 16-pixel row, 2 pixels down.
            var rowHeight = System.Math.Max(LedSize, stateImage != null ? ImageSize : 0);
            if (stateImage != null)
            {
                g.DrawImage(stateImage, StateImageBounds);
                x += ImageSize + LedGap;
            }
            foreach (var color in ledColors)
            {
                var led = new Rectangle(x, y + (rowHeight - LedSize) / 2, LedSize, LedSize);
                using (var brush = new SolidBrush(color))
                    g.FillEllipse(brush, led);
                // The outline is drawn after the fill, so a Transparent colour still shows a ring.
                g.DrawEllipse(SystemPens.ControlDark, led);
                x += LedSize + LedGap;
            }
            y += rowHeight;
            if (label2 != null)
                TextRenderer.DrawText(g, label2, Font, new Point(Padding.Left, y), ForeColor);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (stateImage != null && StateImageBounds.Contains(e.Location))
                StateImageClicked?.Invoke(this);
        }
    }
}
