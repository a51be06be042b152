using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace selraren.Tests.CallPopUp
{
    /// <summary>
    /// What the user sees: whether a control's window is shown on the X display (Mono's WinForms
    /// handles are X windows). A window counts only when it and every window around it are
    /// mapped; a form that exists and says it is visible, but is not yet mapped, shows nothing.
    /// </summary>
    static class Display
    {
        [StructLayout(LayoutKind.Sequential)]
        struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask;
            public short do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }

        const int IsViewable = 2;

        [DllImport("libX11")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out XWindowAttributes attributes);

        /// <summary>One connection to the display of the tests, kept for the process.</summary>
        static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

        public static bool Shows(Control control)
        {
            return control != null && control.IsHandleCreated
                && XGetWindowAttributes(display, control.Handle, out var attributes) != 0 && attributes.map_state == IsViewable;
        }
    }
}
