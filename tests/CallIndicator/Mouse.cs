using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace selraren.Tests.CallIndicator
{
    /// <summary>
    /// A click of the left mouse button as the X display delivers it: to the window under a point
    /// of the screen (Mono's WinForms windows are X windows), pressed and released there. Mono
    /// handles it as a user's click, with its own mouse handling of the control under it.
    /// </summary>
    static class Mouse
    {
        /// <summary>XButtonEvent, in an XEvent's size (XSendEvent copies a whole XEvent).</summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct XButtonEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, button;
            public int same_screen;
        }

        const int ButtonPress = 4, ButtonRelease = 5;
        const uint Button1Mask = 1 << 8;

        [DllImport("libX11")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11")]
        static extern bool XTranslateCoordinates(IntPtr display, IntPtr source, IntPtr destination, int x, int y, out int destinationX, out int destinationY, out IntPtr child);

        [DllImport("libX11")]
        static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr eventMask, ref XButtonEvent e);

        [DllImport("libX11")]
        static extern int XFlush(IntPtr display);

        /// <summary>One connection to the display of the tests, kept for the process.</summary>
        static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

        public static void Click(Point screen)
        {
            var root = XDefaultRootWindow(display);
            var window = root;
            int x = screen.X, y = screen.Y;
            while (XTranslateCoordinates(display, root, window, screen.X, screen.Y, out x, out y, out var child) && child != IntPtr.Zero)
            {
                window = child;
            }
            XTranslateCoordinates(display, root, window, screen.X, screen.Y, out x, out y, out _);
            foreach (var type in new[] { ButtonPress, ButtonRelease })
            {
                var e = new XButtonEvent
                {
                    type = type, send_event = 1, display = display, window = window, root = root, subwindow = IntPtr.Zero,
                    x = x, y = y, x_root = screen.X, y_root = screen.Y, state = type == ButtonRelease ? Button1Mask : 0, button = 1, same_screen = 1,
                };
                XSendEvent(display, window, false, IntPtr.Zero, ref e);
            }
            XFlush(display);
        }
    }
}
