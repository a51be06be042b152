/*
 * Starts the configuration tool and decides what happens to any exception that nothing else
 * catches. Main registers the exception handlers first, then applies visual styles, calls L.ReInit
 * and runs a NavigationForm as the main form. Lost connections or rejected requests from the
 * recording service let the user choose between restarting and exiting. Every other exception goes
 * to CrashDump.
 */
using System.Windows.Forms;
using System;
using System.Threading;

namespace com.selraren
{
	class ConfTool
	{
		private static Form mainForm;

		[STAThread]
		static void Main(string[] args)
		{
			Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionHandler);
			// CatchException sends UI-thread exceptions to ThreadException. The mode must be set
			// before any window is created, which is why this runs first.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			// This covers exceptions raised on threads other than the UI thread.
			AppDomain.CurrentDomain.UnhandledException += UnhandledException;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			L.ReInit("Defaults4");

			mainForm = new NavigationForm(args);
			Application.Run(mainForm);
		}

		private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs args)
		{
			HandleException(args.Exception);
		}

		private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleException((Exception)e.ExceptionObject);
		}

		private static void HandleException(Exception ex)
		{
			// Each test looks at the exception and one level of InnerException only.
			if(ex is registry.CommunicationFailureException
				|| ex.InnerException is registry.CommunicationFailureException
				|| ex is ServiceAPI.BrokenConnectionException
				|| ex.InnerException is ServiceAPI.BrokenConnectionException)
			{
				// mainForm owns the sheet. OK restarts the application so the user can log in
				// again, and Cancel exits.
				if(MessageSheet.Show(mainForm, L.SOf("The connection to the recording service was lost. Please, try to login again."),
						 MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					Application.Restart();
				}
				else
				{
					Application.Exit();
				}
			}
			else if(ex is registry.IllegalQuery
				|| ex.InnerException is registry.IllegalQuery
				|| ex is ServiceAPI.IllegalConfigurationRequest
				|| ex.InnerException is ServiceAPI.IllegalConfigurationRequest)
			{
				if(MessageSheet.Show(mainForm, L.SOf("There was a communication problem with the recording service. Please, try to login again."),
						 MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					Application.Restart();
				}
				else
				{
					Application.Exit();
				}
			}
			else
			{
				CrashDump.HandleException(ex);
			}
		}
	}
}
