/*
 * Launches an external configuration executable for one host and port. If the process it started
 * is still running, it restores that process's window and brings it to the front instead.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace com.selraren.netConfigTool.Domain.Services
{
	public class ConfigToolService
	{
		private readonly String exe = "confTool.exe";
		private string hostName;
		private int portNumber;

		public ConfigToolService( string hostName, int portNumber )
		{
			this.hostName = hostName;
			this.portNumber = portNumber;
		}

		public void StartOrActivate()
		{
			try
			{
				// Activate throws when no process was started yet, because child is null, or when
				// the process has exited, and either case falls back to Start.
				Activate();
			}
			catch
			{
				Start();
			}
		}

		private void Activate()
		{
			child.Refresh();
			if(child.HasExited)
				throw new Exception();
			IntPtr myWindowHandle = child.MainWindowHandle;
			// A process without a main window yields IntPtr.Zero, so the restore message is only
			// sent when a window exists.
			if(myWindowHandle != IntPtr.Zero)
			{
				SendMessage(myWindowHandle, WM_SYSCOMMAND, (IntPtr)SC_RESTORE, (IntPtr)0);
			}
			ShowWindow( child.Handle, ShowWindowEnum.Show);
			SetForegroundWindow(myWindowHandle);
		}

		private void Start()
		{
			child = new Process();
			try
			{
				// Double quotes are stripped so the host stays one quoted argument; e.g. host h
				// and port 8080 give the argument text "h" 8080, with the quotes kept.
				string safeHostName = (hostName ?? String.Empty).Replace("\"", String.Empty);
				ProcessStartInfo psInfo = new ProcessStartInfo(exe ,( "\"" + safeHostName + "\" " + portNumber.ToString()).Trim());
				child.StartInfo = psInfo;
				child.Start();
			}
			catch
			{
				// After a launch failure child is null again, so the next call tries Start anew.
				child = null;
			}
		}

		private delegate bool ExecThread( object caller, string exe, string args );

		[DllImport("user32.dll")]
		public static extern int SetForegroundWindow(IntPtr hwnd);

		[DllImport("user32.dll")]
		static extern bool ShowWindow(IntPtr hWnd, ShowWindowEnum nCmdShow);
		private enum ShowWindowEnum
		{
			Hide = 0,
			ShowNormal = 1, ShowMinimized = 2, ShowMaximized = 3,
			Maximize = 3, ShowNormalNoActivate = 4, Show = 5,
			Minimize = 6, ShowMinNoActivate = 7, ShowNoActivate = 8,
			Restore = 9, ShowDefault = 10, ForceMinimized = 11
		};

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		private const uint WM_SYSCOMMAND = 0x0112;
		private const uint SC_RESTORE = 0xf120;

		private Process child;
	}
}
