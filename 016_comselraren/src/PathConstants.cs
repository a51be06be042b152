using System;
using System.Reflection;

namespace com.selraren
{
	/// <summary>
	/// Summary for PathConstants.
	/// </summary>
	public class PathConstants
	{
		/// <summary>
		/// A constant. 
		/// </summary>
		public static readonly char NetDirectorySeparatorChar = '\\';

		/// <summary>
		/// A constant.
		/// </summary>
		public static readonly string CompanyName = "selraren";
		/// <summary>
		/// Gets the local, user-dependent company data folder.
		/// </summary>
		public static string UserCompanyApplicationDataFolder 
		{
			get 
			{
				// ApplicationData is the user's roaming profile folder, and the company name is
				// appended as a subfolder. The folder is not created here.
				return System.IO.Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData ), PathConstants.CompanyName );
			}
		}
		/// <summary>
		/// Gets the application data folder.
		/// </summary>
		public static string CommonCompanyApplicationDataFolder 
		{
			get 
			{
                string location = LocalRegistry.GetRegistryPath();
                string name = LocalRegistry.GetRegistryName();
                // Path.Combine throws if location or name is null. A rooted name would discard the
                // parts before it.
                return System.IO.Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonApplicationData ), location, name );
			}
		}
		/// <summary>
		/// Gets the config folder in the common application data folder.
		/// </summary>
		public static string CommonCompanyConfigFolder 
		{
			get 
			{
				return System.IO.Path.Combine( CommonCompanyApplicationDataFolder, "config" );
			}
		}
		/// <summary>
		/// Gets the folder that contains the main assembly.
		/// </summary>
		public static string AssemblyFolder 
		{
			get 
			{
                // CodeBase is a file URI. Taking its path and unescaping it turns sequences such
                // as %20 back into spaces before the file name is stripped.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
			}
		}
	}
}
