/*
 * Starts an external configuration program for one host and port, or brings its window forward if
 * this instance already started it. StartOrActivate tries Activate first and falls back to Start
 * on any exception. That includes the NullReferenceException from Activate before anything has
 * been started. Each ConfigToolService tracks at most one child process.
 */
using System.Diagnostics;
using System;
using System.Runtime.InteropServices;
using com.selraren.ServiceAPI;

namespace com.selraren.NetConfigTool.Domain.Services
{
    public class ConfigToolService
    {
        #region Windows API imports
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, ShowWindowEnum nCmdShow);
        private enum ShowWindowEnum
        {
            Hide = 0,
            ShowNormal = 1,
            ShowMinimized = 2,
            ShowMaximized = 3,
            Maximize = 3,
            ShowNormalNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActivate = 7,
            ShowNoActivate = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimized = 11
        };
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        #endregion

        private readonly string hostName;
        private readonly int portNumber;
        // The "ConfTool" setting gives the program's path, relative to this program's folder.
        private readonly string exe = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["ConfTool"] ?? "ConfTool.exe"));
        /// <summary>
        /// Null until Start succeeds. It is reset to null when starting fails, so the next
        /// StartOrActivate tries to start again.
        /// </summary>
        private Process child = null;

        /// <summary>
        /// Window message and command value that Activate sends to restore a minimized window.
        /// </summary>
        private const uint WM_SYSCOMMAND = 0x112;
        private const uint SC_RESTORE = 0xF120;

        private delegate bool ExecThread(object caller, string exe, string args);

        public ConfigToolService(string hostName, int portNumber)
        {
            this.hostName = hostName;
            this.portNumber = portNumber;
        }

        public void StartOrActivate(ICredential credential)
        {
            try
            {
                Activate();
            }
            catch
            {
                Start(credential);
            }
        }

        private void Activate()
        {
            // Refresh drops cached process data so that HasExited is current. An exited program
            // throws, which makes StartOrActivate start a new one.
            child.Refresh();
            if (child.HasExited)
            {
                throw new Exception();
            }
            // Mono has no user32: the running program is left as it is rather than started again.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return;
            }
            IntPtr hWnd = child.MainWindowHandle;
            // When the process has no main window the handle is zero, and the restore message is
            // skipped.
            if (hWnd != IntPtr.Zero)
            {
                SendMessage(hWnd, WM_SYSCOMMAND, (IntPtr)SC_RESTORE, (IntPtr)0);
            }
            ShowWindow(child.Handle, ShowWindowEnum.Show);
            SetForegroundWindow(hWnd);
        }

        private void Start(ICredential credential)
        {
            child = new Process();
            try
            {
                string user = (credential != null && credential.User != null) ? credential.User : string.Empty;
                // The arguments are the quoted host, the port, then the user name if there is one.
                // Trim removes the trailing space when the user is empty. Example: host lab1, port
                // 8080, no credential gives "lab1" 8080.
                ProcessStartInfo info = new ProcessStartInfo(exe, string.Format("\"{0}\" {1} {2}", hostName, portNumber, user).Trim());
                child.StartInfo = info;
                child.Start();
            }
            catch
            {
                child = null;
            }
        }
    }
}
