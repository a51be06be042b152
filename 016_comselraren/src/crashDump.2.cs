using System;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.IO;

namespace com.selraren {
    /// <summary>
    /// This class handles unhandled exception thrown in C# applications. In the event
    /// of an unhandled exception a crash dump file is written that can be sent for
    /// analysis using email.
    /// </summary>
    public class crashDump {

        /// <summary>
        /// This method initializes unhandled exception handling in this project. In addition,
        /// all files in the isolated storage and the configuration file of the application
        /// located at configFile are added to the crash file. The isolated storage or
        /// configuration file may be null.
        /// </summary>
        /// <param name="isoStore">isolated storage used by application</param>
        /// <param name="configFile">configuration file of this application</param>
        public static void AddHandler(IsolatedStorageFile isoStore, String configFile) {
            // Stored before any handler is attached, because the handlers read these fields when
            // they run.
            crashDump.isoStore = isoStore;
            crashDump.configFile = configFile;
            Application.ThreadException +=
                    new System.Threading.ThreadExceptionEventHandler(ThreadExceptionHandler);
            // CatchException sends exceptions on the UI thread to ThreadException instead of
            // ending the process; Windows Forms only accepts this call before the first window is
            // created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Exceptions on other threads do not reach ThreadException; only this AppDomain
            // handler sees them.
            AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(UnhandledException);
        }


        //-------------------- private members -----------------------------------------------------//

        private static IsolatedStorageFile isoStore = null;
        private static String configFile = null;
        private static bool showDialog = true;


        /// <summary>
        /// All members are static; the private constructor keeps instances from being created.
        /// </summary>
        private crashDump() {
        }


        /// <summary>
        /// Generates a crash dump and writes it to the user's home directory.
        /// </summary>
        /// <param name="exceptn">thrown exception for which to write a dump</param>
        private static void HandleException(Exception exceptn) {
            // The dump is written synchronously, so the wait cursor stays until generate returns.
            Cursor.Current = Cursors.WaitCursor;
            generate(exceptn, isoStore, configFile);
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Handles unhandled exceptions in general thread event handlers.
        /// </summary>
        /// <param name="sender">the object that issued this exception</param>
        /// <param name="args">the thrown exception</param>
        private static void ThreadExceptionHandler(object sender,
                System.Threading.ThreadExceptionEventArgs args) {
            // The dump is written first so the dialog can point to a finished file.
            HandleException(args.Exception);
            // The process exits with code 0 after the dialog; if showing the dialog or exiting
            // throws, the original exception is rethrown instead.
            if (showDialog) {
                try {
                    showExceptionDialog();
                    Environment.Exit(0);
                } catch {
                    throw args.Exception;
                }
            }
            else {
                throw args.Exception;
            }
        }


        /// <summary>
        /// Handles unhandled exceptions in general thread event handlers.
        /// </summary>
        /// <param name="sender">the object that issued this exception</param>
        /// <param name="e">the thrown exception</param>
        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // Same sequence as ThreadExceptionHandler, for exceptions raised outside the UI
            // thread.
            HandleException((Exception) e.ExceptionObject);
            if (showDialog) {
                try {
                    showExceptionDialog();
                    Environment.Exit(0);
                } catch {
                    throw (Exception) e.ExceptionObject;
                }
            }
            else {
                throw (Exception) e.ExceptionObject;
            }
        }


        /// <summary>
        /// Displays a message box to prompt the user to send an email with the existing crash dump.
        /// </summary>
        private static void showExceptionDialog() {
            // The trailing space separates the name from the next word of the message text.
            String app = VersionInfo.Product + " " + VersionInfo.Description + " ";
            String version = VersionInfo.FileVersion;
            DialogResult res = MessageBox.Show("Sorry, the application " + app + "has stopped " +
                    "unexpectedly.\nA crash dump file has been created and saved " +
                    "under:\n\n  " + fileName + ".\n\n" + "Do you want to email this file to " +
                    "support@vendor.example for analysis?", "Fatal Error",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (res == DialogResult.Yes) {
                Mapi mapi = new Mapi();
                // When logon fails nothing is sent and no further message is shown.
                if (mapi.Logon(IntPtr.Zero)) {
                    mapi.AddRecip("support@vendor.example", null, false);
                    mapi.Attach(fileName);
                    if (mapi.Send("application crash dump", "application: " + app +
                            "\n\nversion:     " + version)) {
                        MessageBox.Show("Crash dump successfully submitted to support@vendor.example.",
                                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else {
                        MessageBox.Show("Could not send the crash dump to support@vendor.example.",
                                "Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Logoff is only reached after a successful logon.
                    mapi.Logoff();
                }
            }
        }


        /// <summary>
        /// Returns the absolute path of the crash dump file in the user's home directory.
        /// </summary>
        private static String fileName {
            get {
                // Recomputed on every access; every crash uses the same file in the user's
                // documents folder.
                String s1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                s1 += Path.DirectorySeparatorChar + "selrarenCrashDump.txt";
                return s1;
            }
        }


        /// <summary>
        /// Generates a crash dump and writes it to the user's home directory.
        /// </summary>
        /// <param name="e">thrown exception for which to write a dump</param>
        /// <param name="isoStore">isolated storage used by application</param>
        /// <param name="configFile">configuration file of this application, or null</param>
        private static void generate(Exception e, IsolatedStorageFile isoStore,
                String configFile) {
            try {
                // CreateText overwrites an existing dump, so only the latest crash is kept. Any
                // failure while writing is swallowed, so dumping never replaces the exception
                // being reported.
                StreamWriter writer = File.CreateText(fileName);
                writer.WriteLine("selraren crash dump at " + Environment.MachineName +
                        " from " + DateTime.Now.ToString());
                writer.WriteLine("-------------------- exception ------------------------------");
                // Sections are written in a fixed order: exception, isolated storage,
                // configuration, end marker.
                dumpException(writer, e);
                writer.WriteLine();
                writer.WriteLine("-------------------- isolated storage -----------------------");
                backupIsolatedStorage(writer, isoStore);
                writer.WriteLine("-------------------- configuration  -------------------------");
                backupConfiguration(writer, configFile);
                writer.WriteLine("-------------------- end ------------------------------------");
                writer.Close();
            }
            catch {}
        }


        /// <summary>
        /// Dump all files in given isolated storage into the given input stream.
        /// </summary>
        /// <param name="stream">output stream to write files to</param>
        /// <param name="isoStore">isolated storage wit files</param>
        private static void backupIsolatedStorage(StreamWriter stream,
                IsolatedStorageFile isoStore) {
            // A null store leaves the section empty; an error while listing is printed to the
            // console and ends the section.
            if (isoStore != null) {
                try {
                    // Files at the top level come first; dumpFiles then walks the subdirectories.
                    foreach (String file in isoStore.GetFileNames("*")) {
                        try {
                            IsolatedStorageFileStream isoStream =
                                    new IsolatedStorageFileStream(file, FileMode.Open, isoStore);
                            // Each file's failure is swallowed on its own, so one unreadable file
                            // does not stop the rest.
                            dumpFile(stream, isoStream, file);
                        } catch {}
                    }
                    // A root equal to the single separator string is how dumpFiles recognises the
                    // top level.
                    dumpFiles(stream, isoStore, @"" + Path.DirectorySeparatorChar);
                } catch (Exception ex1) {
                    Console.WriteLine(ex1.Message);
                }
            }
        }


        /// <summary>
        /// Read contents of config file into given output. The configuration file is usually
        /// the XML settings file automatically used in C# applications.
        /// </summary>
        /// <param name="stream">output stream to write files to</param>
        /// <param name="configFile">configuration file of application</param>
        private static void backupConfiguration(StreamWriter stream, String configFile) {
            if (configFile != null) {
                try {
                    // Opened read-only; any failure is printed to the console and the section
                    // stays empty.
                    FileStream fileStream = new FileStream(configFile, FileMode.Open,
                            FileAccess.Read);
                    dumpFile(stream, fileStream, configFile);
                } catch (Exception ex1) {
                    Console.WriteLine(ex1.Message);
                }
            }
        }


        /// <summary>
        /// Dump all files in all subdirectories of given directory into given output. You may
        /// specify an initial subdirectory for scanning by specifying it in root. To start at
        /// the root level of the isolated storage specify root as the directory separator.
        /// </summary>
        /// <param name="stream">output stream for dumping filesystem</param>
        /// <param name="isoStore">isolated store being searched in</param>
        /// <param name="root">the subdirectories being scanned recursively</param>
        private static void dumpFiles(StreamWriter stream, IsolatedStorageFile isoStore,
                String root) {
            // At the top level the pattern is "*", below it root + separator + "*". With '\' as
            // separator, root "\" and subdirectory "a" give newRoot "\a", and its child "b" gives
            // "\a\b".
            foreach (String subDir in ((@""+System.IO.Path.DirectorySeparatorChar) == root) ?
                    isoStore.GetDirectoryNames("*") :
                    isoStore.GetDirectoryNames(root + System.IO.Path.DirectorySeparatorChar + '*')) {
                String newRoot = (@""+System.IO.Path.DirectorySeparatorChar) == root ?
                        root + subDir : root + System.IO.Path.DirectorySeparatorChar + subDir;
                foreach (String file in isoStore.GetFileNames(newRoot + System.IO.Path.DirectorySeparatorChar + "*.*")) {
                    try {
                        IsolatedStorageFileStream isoStream =
                                new IsolatedStorageFileStream(file, FileMode.Open, isoStore);
                        dumpFile(stream, isoStream, newRoot + System.IO.Path.DirectorySeparatorChar + file);
                    } catch {}
                }
                // Recursion depth equals the directory depth of the store.
                dumpFiles(stream, isoStore, newRoot);
            }
        }


        /// <summary>
        /// Dump contents of given file stream into given output.
        /// </summary>
        /// <param name="stream">output stream to write file to</param>
        /// <param name="fileStream">input stream reading file</param>
        /// <param name="fileName">name of read file</param>
        private static void dumpFile(StreamWriter stream, FileStream fileStream,
                String fileName) {
            // Flushing after the header and after the contents keeps the finished parts on disk if
            // the dump is cut short.
            stream.WriteLine("############# " + fileName + "#################");
            stream.Flush();
            try {
                while (fileStream.Position < fileStream.Length) {
                    // Each byte becomes one char with the same code, so bytes above 127 are
                    // re-encoded by the writer rather than copied unchanged; a read error ends
                    // this file, but the closing newline is still written.
                    stream.Write((char) fileStream.ReadByte());
                }
            } catch {}
            stream.WriteLine();
            stream.Flush();
        }



        /// <summary>
        /// Dump exception to record directory.
        /// </summary>
        /// <param name="stream">output stream for dump of exception dump</param>
        /// <param name="e">exception to dump</param>
        private static void dumpException(StreamWriter stream, Exception e) {
            // ToString includes type, message, stack trace and inner exceptions. The text also
            // goes to the console in finally, even when writing to the file fails.
            String s = e.ToString();
            if (s != null) {
                try {
                    stream.Write(s);
                    stream.Flush();
                } catch {
                } finally {
                    Console.Write(s);
                }
            }
        }
    }
}
