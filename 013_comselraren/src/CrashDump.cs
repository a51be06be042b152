/*
 * Writes a crash report for exceptions that escape the application, then lets each exception
 * continue. AddHandler hooks the Windows Forms UI-thread exception event and the application
 * domain's unhandled-exception event. Each handler calls generate, which overwrites one text file
 * in the common application data folder with a header line, the exception text and an end marker,
 * and then rethrows the exception.
 */
using System;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.IO;
using System.Windows.Forms;

namespace com.selraren
{
    public class crashDump
    {
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private crashDump()
        {
        }

        /// <summary>
        /// Must run before the first window is created, because SetUnhandledExceptionMode throws
        /// once controls exist.
        /// </summary>
        public static void AddHandler()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionHandler); 
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException); 
        }

        static void HandleException(Exception exceptn) 
        { 
            generate(exceptn);
        }

        static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs args) 
        {
            HandleException(args.Exception);
            // Rethrowing through ExceptionDispatchInfo keeps the original stack trace instead of
            // starting a new one here.
            ExceptionDispatchInfo.Capture(args.Exception).Throw();
        }

        static void UnhandledException(object sender, UnhandledExceptionEventArgs e) 
        { 
            HandleException((Exception)e.ExceptionObject);
            throw (Exception)e.ExceptionObject;
        }

	private static string fileName 
	{ 
	    get 
            {
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
		path += System.IO.Path.DirectorySeparatorChar + "selrarenCrashDump.txt";
		return path;
	    }
	}

	static void generate(Exception e) 
        { 
	    try
            { 
		// CreateText truncates an existing file, so only the latest crash is kept. Any failure
		// while writing is swallowed, so the rethrow in the handlers still happens.
		StreamWriter stream = File.CreateText(fileName);
		stream.WriteLine("selraren crash dump at " + Environment.MachineName + " from " + DateTime.Now.ToString());
		stream.WriteLine("-------------------- exception ------------------------------");
		dumpException(stream, e);
                stream.WriteLine();
                stream.WriteLine("-------------------- end ------------------------------------");
		stream.Close();
	    } 
	    catch
            {
                // may not be catched
	    } // try ... catch
	}

	static void dumpException(StreamWriter stream, Exception e)
        {
		string tmp = e.ToString();
		if (tmp != null)
                {
		    try
                    {
		        stream.Write(tmp);
                        stream.Flush();
                    }
                    catch
                    { 
                        // may not be catched
                    }
                    finally
                    { 
                        // Runs even when the file write failed, so the exception text still
                        // reaches the console.
                        System.Console.Write(tmp);
                    }
		} // if (tmp != null)
	} // void dumpException(...)
    }
}
