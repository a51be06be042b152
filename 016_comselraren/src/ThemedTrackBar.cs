/*
 * A track bar that paints its own thumb. OnDrawThumb wraps the given device context in a Graphics
 * clipped to the thumb. If the thumb is marked owner-drawn and the control is outside the
 * designer, it raises DrawThumb; otherwise it picks a thumb shape from TickStyle and Orientation.
 * One-sided shapes are drawn by the DrawPointer methods as a polygon filled with the themed thumb
 * color, or a gray color when disabled, and other shapes get a raised box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedTrackBar : TransparentTrackBar
    {
        /// <summary>
        /// Starts as a system color and is replaced in the constructor by the theme value passed to
        /// Theming.SetProperty.
        /// </summary>
        private Color thumbColor = SystemColors.ControlDarkDark;
        private readonly Color disabledThumbColor = SystemColors.GrayText;

        public event EventHandler<TrackBarDrawItemEventArgs> DrawThumb;

        public ThemedTrackBar()
        {
            Theming.SetProperty(v => thumbColor = v, DefaultResources.themeTrackBarThumbColor);
        }

        protected override void OnDrawThumb(IntPtr hdc)
        {
            Graphics graphics = Graphics.FromHdc(hdc);

            // Clip the graphics so we don't draw outside the trackbar
            graphics.Clip = new Region(ThumbBounds);

            // Also check the DesignMode flag, otherwise the trackbar is not displayed in the Form designer.
            if ((OwnerDrawParts & TrackBarOwnerDrawParts.Thumb) == TrackBarOwnerDrawParts.Thumb && !DesignMode)
            {
                TrackBarDrawItemEventArgs e = new TrackBarDrawItemEventArgs(graphics, ThumbBounds, (TrackBarItemState)ThumbState);
                DrawThumb?.Invoke(this, e);
            }
            else
            {
                TrackBarNativeMethods.TrackBarParts part = TrackBarNativeMethods.TrackBarParts.TKP_THUMB;

                // We do nothing in case of an empty ThumbBounds
                if (ThumbBounds.Equals(Rectangle.Empty))
                {
                    return;
                }

                // No ticks uses the same pointer as ticks at the bottom or right. Ticks on both
                // sides keep a plain box, either horizontal or vertical.
                switch (TickStyle)
                {
                    case TickStyle.None:
                    case TickStyle.BottomRight:
                        part = this.Orientation == Orientation.Horizontal
                            ? TrackBarNativeMethods.TrackBarParts.TKP_THUMBBOTTOM
                            : TrackBarNativeMethods.TrackBarParts.TKP_THUMBRIGHT;
                        break;
                    case TickStyle.TopLeft:
                        part = this.Orientation == Orientation.Horizontal
                            ? TrackBarNativeMethods.TrackBarParts.TKP_THUMBTOP
                            : TrackBarNativeMethods.TrackBarParts.TKP_THUMBLEFT;
                        break;
                    case TickStyle.Both:
                        part = this.Orientation == Orientation.Horizontal
                            ? TrackBarNativeMethods.TrackBarParts.TKP_THUMB
                            : TrackBarNativeMethods.TrackBarParts.TKP_THUMBVERT;
                        break;
                }

                switch (part)
                {
                    case TrackBarNativeMethods.TrackBarParts.TKP_THUMBBOTTOM:
                        DrawPointerDown(graphics);
                        break;
                    case TrackBarNativeMethods.TrackBarParts.TKP_THUMBTOP:
                        DrawPointerUp(graphics);
                        break;
                    case TrackBarNativeMethods.TrackBarParts.TKP_THUMBLEFT:
                        DrawPointerLeft(graphics);
                        break;
                    case TrackBarNativeMethods.TrackBarParts.TKP_THUMBRIGHT:
                        DrawPointerRight(graphics);
                        break;
                    default:
                        // A box thumb is drawn as a button when ThumbState is 3 or the control is
                        // disabled, and is otherwise filled with the control color. Either way it
                        // then gets a raised 3D border.
                        if (ThumbState == 3 || !Enabled)
                        {
                            ControlPaint.DrawButton(graphics, ThumbBounds, ButtonState.All);
                        }
                        else
                        {
                            graphics.FillRectangle(SystemBrushes.Control, ThumbBounds);
                        }
                        ControlPaint.DrawBorder3D(graphics, ThumbBounds, Border3DStyle.Raised);
                        break;
                }
            }
            // Clears the clip and releases the Graphics created from the device context above.
            graphics.ResetClip();
            graphics.Dispose();
        }

        private void DrawPointerDown(Graphics g)
        {
            // A rectangle with its tip at the bottom center, where the tip depth is half the
            // width. For ThumbBounds at 0,0 sized 11 by 21, the outline runs 5,20 to 0,15 to 0,0
            // to 10,0 to 10,15 and back to 5,20.
            Point[] points = new Point[]
            {
                new Point(ThumbBounds.Left + ThumbBounds.Width / 2, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Bottom - ThumbBounds.Width / 2 - 1),
                new Point(ThumbBounds.Location.X, ThumbBounds.Location.Y),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Top),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Bottom - ThumbBounds.Width / 2 - 1),
                new Point(ThumbBounds.Left + ThumbBounds.Width / 2, ThumbBounds.Bottom - 1)
            };
            DrawPointer(g, points);
        }

        private void DrawPointerLeft(Graphics g)
        {
            // The same shape turned sideways, with the tip at the left middle. Here the tip depth
            // is half the height, for example 5 for a thumb 11 pixels high.
            Point[] points = new Point[]
            {
                new Point(ThumbBounds.Left, ThumbBounds.Top + ThumbBounds.Height / 2),
                new Point(ThumbBounds.Left + ThumbBounds.Height / 2, ThumbBounds.Top),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Top),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left + ThumbBounds.Height / 2, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Top + ThumbBounds.Height / 2)
            };
            DrawPointer(g, points);
        }

        private void DrawPointerRight(Graphics g)
        {
            // The tip is at the right middle, and the body stops half the height before the right
            // edge.
            Point[] points = new Point[]
            {
                new Point(ThumbBounds.Left, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Top),
                new Point(ThumbBounds.Right - ThumbBounds.Height / 2 - 1, ThumbBounds.Top),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Top + ThumbBounds.Height / 2),
                new Point(ThumbBounds.Right - ThumbBounds.Height / 2 - 1, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Bottom - 1)
            };
            DrawPointer(g, points);
        }

        private void DrawPointerUp(Graphics g)
        {
            // The tip is at the top center, and the body starts half the width below the top edge.
            Point[] points = new Point[]
            {
                new Point(ThumbBounds.Left, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Top + ThumbBounds.Width / 2),
                new Point(ThumbBounds.Left + ThumbBounds.Width / 2, ThumbBounds.Top),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Top + ThumbBounds.Width / 2),
                new Point(ThumbBounds.Right - 1, ThumbBounds.Bottom - 1),
                new Point(ThumbBounds.Left, ThumbBounds.Bottom - 1)
            };
            DrawPointer(g, points);
        }

        private void DrawPointer(Graphics g, Point[] points)
        {
            // The closed outline becomes a clip region, so that Graphics.Clear paints only the
            // pointer shape. Resetting the clip afterwards also drops the thumb clip set in
            // OnDrawThumb.
            var path = new GraphicsPath();
            path.AddLines(points);

            var region = new Region(path);
            g.Clip = region;

            g.Clear(Enabled ? thumbColor : disabledThumbColor);
            g.ResetClip();

            region.Dispose();
            path.Dispose();
        }
    }
}
