using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Track bar that allows a transparent background and hands the drawing of its thumb to
    /// OnDrawThumb and, when OwnerDrawParts names the ticks, of its ticks to the DrawTicks handlers
    /// (Win32 custom draw; under Mono the ticks are drawn after the control paints itself).
    /// </summary>
    public class TransparentTrackBar : TrackBar
    {
        private static readonly bool inMono = Type.GetType("Mono.Runtime") != null;

        public event EventHandler<TrackBarDrawItemEventArgs> DrawTicks;

        public TransparentTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public TrackBarOwnerDrawParts OwnerDrawParts { get; set; }

        /// <summary>
        /// Bounds of the thumb at its last drawing.
        /// </summary>
        protected Rectangle ThumbBounds { get; private set; }

        /// <summary>
        /// State of the thumb at its last drawing, as TrackBarItemState.
        /// </summary>
        protected int ThumbState { get; private set; } = (int)TrackBarItemState.Normal;

        /// <summary>
        /// Draws the thumb into the device context; this base draws a plain raised thumb.
        /// </summary>
        protected virtual void OnDrawThumb(IntPtr hdc)
        {
            using (var graphics = Graphics.FromHdc(hdc))
            {
                ControlPaint.DrawButton(graphics, ThumbBounds, ThumbState == (int)TrackBarItemState.Active ? ButtonState.Pushed : ButtonState.Normal);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TrackBarNativeMethods.WM_REFLECT_NOTIFY && !inMono)
            {
                var cd = (TrackBarNativeMethods.NMCUSTOMDRAW)Marshal.PtrToStructure(m.LParam, typeof(TrackBarNativeMethods.NMCUSTOMDRAW));
                if (cd.code == TrackBarNativeMethods.NM_CUSTOMDRAW)
                {
                    if (cd.dwDrawStage == TrackBarNativeMethods.CDDS_PREPAINT)
                    {
                        m.Result = (IntPtr)TrackBarNativeMethods.CDRF_NOTIFYITEMDRAW;
                        return;
                    }
                    if (cd.dwDrawStage == TrackBarNativeMethods.CDDS_ITEMPREPAINT && DrawPart(cd))
                    {
                        m.Result = (IntPtr)TrackBarNativeMethods.CDRF_SKIPDEFAULT;
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (inMono && (OwnerDrawParts & TrackBarOwnerDrawParts.Ticks) != 0)
            {
                DrawTicks?.Invoke(this, new TrackBarDrawItemEventArgs(e.Graphics, ClientRectangle, Enabled ? TrackBarItemState.Normal : TrackBarItemState.Disabled));
            }
        }

        private bool DrawPart(TrackBarNativeMethods.NMCUSTOMDRAW cd)
        {
            var bounds = Rectangle.FromLTRB(cd.rc.Left, cd.rc.Top, cd.rc.Right, cd.rc.Bottom);
            var state = !Enabled || (cd.uItemState & TrackBarNativeMethods.CDIS_DISABLED) != 0 ? TrackBarItemState.Disabled
                : (cd.uItemState & TrackBarNativeMethods.CDIS_SELECTED) != 0 ? TrackBarItemState.Active
                : (cd.uItemState & TrackBarNativeMethods.CDIS_HOT) != 0 ? TrackBarItemState.Hot
                : TrackBarItemState.Normal;
            switch ((int)cd.dwItemSpec)
            {
                case TrackBarNativeMethods.TBCD_THUMB:
                    ThumbBounds = bounds;
                    ThumbState = (int)state;
                    OnDrawThumb(cd.hdc);
                    return true;
                case TrackBarNativeMethods.TBCD_TICS:
                    return Raise(DrawTicks, TrackBarOwnerDrawParts.Ticks, cd.hdc, ClientRectangle, state);
            }
            return false;
        }

        private bool Raise(EventHandler<TrackBarDrawItemEventArgs> handler, TrackBarOwnerDrawParts part, IntPtr hdc, Rectangle bounds, TrackBarItemState state)
        {
            if ((OwnerDrawParts & part) == 0 || DesignMode)
            {
                return false;
            }
            using (var graphics = Graphics.FromHdc(hdc))
            {
                handler?.Invoke(this, new TrackBarDrawItemEventArgs(graphics, bounds, state));
            }
            return true;
        }
    }
}
