using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace com.selraren {
    public static class FormRestore {
        private const uint SW_RESTORE = 9;

        [DllImport("user32.DLL")]
        private static extern int ShowWindow(IntPtr hWnd, uint Msg);

        /// <summary>
        /// Only a minimised window is restored; others keep their state. SW_RESTORE is the Win32
        /// show command for returning a minimised window.
        /// </summary>
        public static void Restore(Form form) {
            // if window was minimized.
            if (form.WindowState == FormWindowState.Minimized)
                ShowWindow(form.Handle, SW_RESTORE);
        }
    }
}
