/*
 * Holds the Win32 values and structures that TransparentTrackBar uses to take part in the track
 * bar's custom draw. Its WndProc reads an NMCUSTOMDRAW from the reflected notify message and
 * answers the prepaint stage with CDRF_NOTIFYITEMDRAW. It answers CDRF_SKIPDEFAULT for parts it
 * draws itself.
 */
using System;
using System.Runtime.InteropServices;

namespace com.selraren
{
    /// <summary>
    /// Win32 custom-draw declarations of the track bar control.
    /// </summary>
    public static class TrackBarNativeMethods
    {
        /// <summary>
        /// Parts of the visual-styles class "TRACKBAR".
        /// </summary>
        public enum TrackBarParts
        {
            TKP_TRACK = 1,
            TKP_TRACKVERT = 2,
            TKP_THUMB = 3,
            TKP_THUMBBOTTOM = 4,
            TKP_THUMBTOP = 5,
            TKP_THUMBVERT = 6,
            TKP_THUMBLEFT = 7,
            TKP_THUMBRIGHT = 8,
            TKP_TICS = 9,
            TKP_TICSVERT = 10
        }

        internal const int WM_REFLECT_NOTIFY = 0x204E;
        internal const int NM_CUSTOMDRAW = -12;
        internal const int CDDS_PREPAINT = 0x1;
        /// <summary>
        /// The value combines the item flag 0x10000 with CDDS_PREPAINT (0x1), so comparing
        /// dwDrawStage with it matches only the per-part stage that CDRF_NOTIFYITEMDRAW asks for.
        /// </summary>
        internal const int CDDS_ITEMPREPAINT = 0x10001;
        internal const int CDRF_NOTIFYITEMDRAW = 0x20;
        internal const int CDRF_SKIPDEFAULT = 0x4;
        internal const int TBCD_TICS = 1;
        internal const int TBCD_THUMB = 2;
        internal const int CDIS_SELECTED = 0x1;
        internal const int CDIS_DISABLED = 0x4;
        internal const int CDIS_HOT = 0x40;

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        /// <summary>
        /// Marshal.PtrToStructure fills these fields in sequence from LParam, so their order and
        /// sizes must follow the native layout; IntPtr keeps pointer-sized members right on 32 and
        /// 64 bits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct NMCUSTOMDRAW
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
            public int dwDrawStage;
            public IntPtr hdc;
            public RECT rc;
            public IntPtr dwItemSpec;
            public int uItemState;
            public IntPtr lItemlParam;
        }
    }
}
