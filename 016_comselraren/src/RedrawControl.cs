using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Reference-counted suspend and resume of drawing and layout, so only the outermost pair
    /// touches the control.
    /// </summary>
    class RedrawControl
    {
        // See https://docs.microsoft.com/en-us/windows/win32/winmsg/wm-setredraw
        private const int WM_SETREDRAW = 0x000B;

        // We have to keep track of the number of "suspend"s per control, in case they are nested (A suspend/suspend/resume/resume group).
        private static Dictionary<Control, int> controlRedrawState = new Dictionary<Control, int>();
        /// <summary>
        /// Separate from the redraw counts so layout and drawing can be nested independently.
        /// </summary>
        private static Dictionary<Control, int> controlLayoutState = new Dictionary<Control, int>();

        public static void SuspendRedraw(Control control)
        {
            lock (controlRedrawState)
            {
                if (controlRedrawState.ContainsKey(control))
                {
                    controlRedrawState[control] += 1;
                }
                else
                {
                    // Only the first suspend sends WM_SETREDRAW with wParam 0; nested calls just
                    // raise the count.
                    controlRedrawState[control] = 1;
                    try
                    {
                        // Reading Handle creates the window handle if it does not exist yet.
                        Message msgSuspendUpdate = Message.Create(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                        NativeWindow window = NativeWindow.FromHandle(control.Handle);
                        window.DefWndProc(ref msgSuspendUpdate);
                    }
                    catch (ObjectDisposedException)
                    {
                        // Might happen if two threads race to suspend/resume the same stuff.
                        // It's benign for our purpose.
                    }
                }
            }
        }

        /// <summary>
        /// Must pair with an earlier SuspendRedraw; without one the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static void ResumeRedraw(Control control)
        {
            lock (controlRedrawState)
            {
                controlRedrawState[control] -= 1;
                if (controlRedrawState[control] == 0)
                {
                    // Removed before sending so a later suspend starts a fresh count even if
                    // sending fails.
                    controlRedrawState.Remove(control);
                    try
                    {
                        // Any nonzero wParam turns drawing back on.
                        IntPtr ignored = new IntPtr(1);
                        Message msgResumeUpdate = Message.Create(control.Handle, WM_SETREDRAW, ignored, IntPtr.Zero);
                        NativeWindow window = NativeWindow.FromHandle(control.Handle);
                        window.DefWndProc(ref msgResumeUpdate);
                        // Drawing missed while suspended is not replayed, so the control is
                        // repainted here.
                        control.Refresh();
                    }
                    catch (ObjectDisposedException)
                    {
                        // Might happen if two threads race to suspend/resume the same stuff.
                        // It's benign for our purpose.
                    }
                }
            }
        }

        public static void SuspendLayout(Control control)
        {
            lock (controlLayoutState)
            {
                if (controlLayoutState.ContainsKey(control))
                {
                    controlLayoutState[control] += 1;
                }
                else
                {
                    controlLayoutState[control] = 1;
                    try
                    {
                        // Called once per outermost suspend; Control keeps its own count as well.
                        control.SuspendLayout();
                    }
                    catch (ObjectDisposedException)
                    {
                        // Might happen if two threads race to suspend/resume the same stuff.
                        // It's benign for our purpose.
                    }
                }
            }
        }

        /// <summary>
        /// Must pair with an earlier SuspendLayout; without one the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public static void ResumeLayout(Control control)
        {
            lock (controlLayoutState)
            {
                controlLayoutState[control] -= 1;
                if (controlLayoutState[control] == 0)
                {
                    controlLayoutState.Remove(control);
                    try
                    {
                        control.ResumeLayout();
                    }
                    catch (ObjectDisposedException)
                    {
                        // Might happen if two threads race to suspend/resume the same stuff.
                        // It's benign for our purpose.
                    }
                }
            }
        }
    }
}
