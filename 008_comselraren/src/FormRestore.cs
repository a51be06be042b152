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
            // Mono has no user32, so the window state is set there instead.
            if (form.WindowState == FormWindowState.Minimized)
                if (Type.GetType("Mono.Runtime") != null)
                    form.WindowState = FormWindowState.Normal;
                else
                    ShowWindow(form.Handle, SW_RESTORE);
        }
    }
}
