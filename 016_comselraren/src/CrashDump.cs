using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace com.selraren
{
	/// <summary>
	/// CrashDump creates a file with information of the application when an exception
	/// is thrown.
	/// </summary> 
	public class CrashDump 
	{
		/// <summary>
		/// Registers an isolated storage or/and a config file to be saved in the crash dump.
		/// </summary>
		public static void RegisterConfigFiles(IsolatedStorageFile isoStore = null, string configFile = null) 
		{
			CrashDump.IsoStore = isoStore;
			CrashDump.ConfigFile = configFile;
		}
		/// <summary>
		/// Adds the necessary handlers for handling the unhandled exceptions.
		/// </summary>
		public static void AddHandler(IsolatedStorageFile isoStore = null, string configFile = null) 
		{
			RegisterConfigFiles(isoStore, configFile);

			// SetUnhandledExceptionMode throws InvalidOperationException once a window exists, so
			// AddHandler must run at start-up. UI thread exceptions go to ThreadException, and
			// those from other threads go to UnhandledException.
			Application.ThreadException += ThreadExceptionHandler;
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += UnhandledException;
		}
		/// <summary>
		/// This method be called to generate a crash dump when a rare exception happened.
		/// </summary>
		/// <param name="exceptn">the exception</param>
		public static void HandleException(Exception exceptn) 
		{
			Cursor.Current = Cursors.WaitCursor;
			// The dump is written before any dialog. If the dialog fails, the file still holds the
			// original stack trace.
			Generate( exceptn, IsoStore, ConfigFile );
			Cursor.Current = Cursors.Default;
			if (ShowDialog) 
			{
				try 
				{
					ShowExceptionDialog();
					// Ends the process with exit code 0 once the user has answered the dialog.
					System.Environment.Exit(0);
				} 
				catch 
				{
					// If the dialog or mail step throws, the original exception is thrown again
					// instead.
					ExceptionDispatchInfo.Capture(exceptn).Throw();
				}
			} 
			else 
			{
				// With ShowDialog off, the dump is still written and the exception propagates.
				ExceptionDispatchInfo.Capture(exceptn).Throw();
			}
		}
		/// <summary>
		/// This method is registered as a handler for unhandled thread exceptions.
		/// </summary>
		private static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs args) 
		{
			CrashDump.HandleException(args.Exception);
		}
		/// <summary>
		/// This method is registered as a handler for unhandled exceptions.
		/// </summary>
		private static void UnhandledException(object sender, UnhandledExceptionEventArgs e) 
		{
			CrashDump.HandleException( (Exception) e.ExceptionObject );
		}
		/// <summary>
		/// This method is started to ask the user to send the crash dump file by e-mail to 
		/// the support.
		/// </summary>
		private static void ShowExceptionDialog() 
		{
			string name = VersionInfo.Product + " " + VersionInfo.Description + " ";
			string version = VersionInfo.FileVersion;

			if ( MessageBox.Show("Sorry, the application " + name + 
                " has stopped unexpectedly.\nA crash dump file has been created and saved under:\n\n  " +
                FileName + ".\n\nDo you want to email this file to support@vendor.example for analysis?","Fatal Error", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Hand ) == DialogResult.Yes ) 
			{
				Mapi form = new Mapi();
				// When Logon returns false, nothing is sent and no message is shown.
				if (form.Logon(IntPtr.Zero)) 
				{
					form.AddRecip( "support@vendor.example", null, false );
					form.Attach( FileName );
					if ( form.Send( "application crash dump", "application: " + name + "\n\nversion:     " + version ) ) 
					{
						MessageBox.Show( 
							"Crash dump successfully submitted to support@vendor.example.", 
							"Success", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Asterisk);
					} 
					else 
					{
						MessageBox.Show(
							"Could not send the crash dump to support@vendor.example.",
							"Failure", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Exclamation);
					}
					form.Logoff();
				}
			}
		}
		/// <summary>
		/// Returns whether the principal (the user) is an administrator.
		/// </summary>
		/// <returns>is administrator</returns>
		private static bool IsAdmin 
		{ 
			get 
			{ 
				// SetPrincipalPolicy applies to the whole application domain, not only to this
				// check.
				AppDomain.CurrentDomain.SetPrincipalPolicy( PrincipalPolicy.WindowsPrincipal );
				WindowsPrincipal pFound = new WindowsPrincipal(WindowsIdentity.GetCurrent());
				return pFound.IsInRole( WindowsBuiltInRole.Administrator );
			}
		}
		/// <summary>
		/// Gets the name of the crash dump file. If the principal is an administrator, the file is
		/// saved in the crashdumps folder of the common application data folder.
		/// Otherwise the file is saved in the user's documents folder.
		/// </summary>
		private static string FileName 
		{
			get
			{
				// FileName is evaluated on every access, so Generate and the dialog each repeat
				// the administrator check.
				if ( IsAdmin )
				{
                    // File.CreateText needs the crashdumps folder to exist, so Generate
                    // creates it first.
                    return System.IO.Path.Combine(PathConstants.CommonCompanyApplicationDataFolder, "crashdumps", "selrarenCrashDump.txt");
                }
				else
				{
					return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "selrarenCrashDump.txt");
				}
			}
		}
		/// <summary>
		/// Writes the exception, the files of the isolated storage and the config file
		/// to the crash dump file.
		/// </summary>
		private static void Generate( Exception e, IsolatedStorageFile isoStore, string configFile ) 
		{
			// Every failure while writing is swallowed, so HandleException still reaches the
			// dialog or the rethrow.
			try 
			{
				string name = VersionInfo.Product + " " + VersionInfo.Description + " ";
				string version = VersionInfo.FileVersion;
					
				// CreateText overwrites an earlier dump, so only the latest crash is kept.
				Directory.CreateDirectory( Path.GetDirectoryName( FileName ) );
				StreamWriter stream = File.CreateText( FileName );
				stream.WriteLine( string.Format("selraren crash dump at {0} from {1}", Environment.MachineName, DateTime.Now  ) );
				stream.WriteLine( "application: " + name );
				stream.WriteLine( "version:     " + version );
			
				stream.WriteLine("-------------------- exception ------------------------------");
				DumpException( stream, e );
				stream.WriteLine( );

				if ( isoStore != null ) 
				{
					stream.WriteLine( "-------------------- isolated storage -----------------------");
					BackupIsolatedStorage( stream, isoStore );
				}
				if ( !string.IsNullOrEmpty( configFile ) ) 
				{
					stream.WriteLine( "-------------------- configuration  -------------------------");
					BackupConfiguration( stream, configFile );
				}
				stream.WriteLine("-------------------- end ------------------------------------");
				stream.Close();
			}
			catch 
			{
			}
		}
		/// <summary>
		/// Adds the files in the isolated storage to the exception text file.
		/// </summary>
		private static void BackupIsolatedStorage(StreamWriter stream, IsolatedStorageFile isoStore)
		{
			if (isoStore != null) 
			{
				try 
				{
					string[] names = isoStore.GetFileNames("*");
					foreach(string name in names) 
					{
						try 
						{
							IsolatedStorageFileStream file = new IsolatedStorageFileStream( name, FileMode.Open, isoStore);
							DumpFile(stream, file, name);
						} 
						catch 
						{
						}
					}
					// Files at the storage root are written above. DumpFiles then walks the
					// subfolders recursively.
					DumpFiles( stream, isoStore, Path.DirectorySeparatorChar.ToString());
				} 
				catch( Exception e ) 
				{
					Console.WriteLine( e.Message );
				}
			}
		}

		private static void BackupConfiguration( StreamWriter stream, string configFile ) 
		{
			if (configFile != null) 
			{
				try 
				{
					FileStream file = new FileStream(configFile, FileMode.Open, FileAccess.Read);
					DumpFile(stream, file, configFile);
				} 
				catch( Exception e ) 
				{
					Console.WriteLine( e.Message );
				}
			}
		}

		private static void DumpFiles( StreamWriter stream, IsolatedStorageFile isoStore, string root ) 
		{
			string[] dirNames;

			// At the root the pattern is just "*". Below the root the folder path prefixes it.
			if (root == Path.DirectorySeparatorChar.ToString())
			{
				dirNames = isoStore.GetDirectoryNames( "*" );
			} 
			else 
			{
				dirNames = isoStore.GetDirectoryNames( root + Path.DirectorySeparatorChar + "*" );
			}
			foreach( string dirName in dirNames ) 
			{
				string prefix;
				if (root == Path.DirectorySeparatorChar.ToString())
				{
					// Root "\" and folder "a" give "\a". One level deeper, folder "b" gives
					// "\a\b".
					prefix = root + dirName;
				} 
				else 
				{
					prefix = root + Path.DirectorySeparatorChar + dirName;
				}
				string[] fileNames = isoStore.GetFileNames( prefix + Path.DirectorySeparatorChar + "*.*" );
				// GetFileNames returns bare names, so the folder prefix is added back to open each file.
				foreach( string fileName in fileNames ) 
				{
					try 
					{
						IsolatedStorageFileStream file = new IsolatedStorageFileStream( prefix + Path.DirectorySeparatorChar + fileName, FileMode.Open, isoStore);
						DumpFile(stream, file, prefix + Path.DirectorySeparatorChar + fileName);
					} 
					catch 
					{
					}
				}
				DumpFiles(stream, isoStore, prefix);
			}
		}

		private static void DumpFile(StreamWriter stream, FileStream fileStream, string fileName)
		{
			stream.WriteLine("############# " + fileName + "#################");
			stream.Flush();
			try 
			{
				while( fileStream.Position < fileStream.Length ) 
				{
					// Each byte becomes the char with the same code, 0 to 255. Multi-byte text is
					// not decoded.
					stream.Write( (char) fileStream.ReadByte( ) );
				}
			} 
			catch
			{
				// file might be inaccessible.
			}
			stream.WriteLine();
			stream.Flush();
		}
		/// <summary>
		/// Writes the exception as a text to the file and to the Console(here).
		/// </summary>
		private static void DumpException(StreamWriter stream, Exception e)
		{
			string s = e.ToString();
			if (s != null) 
			{
				try 
				{
					stream.Write(s);
					stream.Flush();
				} 
				catch
				{
				}
				finally 
				{
					// This runs in finally, so the console copy is written even when writing to
					// the file fails.
					Console.Write(s);
				}
			}
		}

		private CrashDump() 
		{
		}
		/// <summary>
		/// Gets or sets the isolated storage. This storage is not created here. You can
		/// remove some files before creating a crash dump. 
		/// </summary>
		public static IsolatedStorageFile IsoStore
		{ get; set; } = null;

		/// <summary>
		/// Gets or sets the config file that should be saved in the crash dump.
		/// </summary>
		public static string ConfigFile
		{ get; set; } = null;

		/// <summary>
		/// Gets or sets whether a dialog is shown to send the crash dump file by e-mail to
		/// the support.
		/// </summary>
		public static bool ShowDialog 
		{ 
			// The default is true, so the mail dialog is offered unless it is switched off.
			get; set; 
		} = true;
	}
}
