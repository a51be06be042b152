using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
	/// <summary>
	/// This class can be used to view HTML files. It creates a window that contains a
	/// web browser. 
	/// </summary>
	public class HelpBrowser 
	{
		private HelpBrowserForm form;
        private readonly string title;
        private readonly Icon icon;
        private readonly string baseDirectory;
        /// <summary>
        /// Not readonly, because the LanguageCode setter replaces it for forms created later.
        /// </summary>
        private string languageCode;

		/// <summary>
		/// Creates an instance of the HelpBrowser class. 
		/// </summary>
		/// <param name="title">the title of the HTML browser</param>
		/// <param name="icon">the icon of the window</param>
		/// <param name="baseDirectory">the root dir that contains multi-language folders</param>
		/// <param name="languageCode">the language code</param>
		public HelpBrowser(
			string title,
            Icon icon,
			string baseDirectory,
			string languageCode) 
		{
			this.title = title;
            this.icon = icon;
			this.baseDirectory = baseDirectory;
			this.languageCode = languageCode;
		} 
		/// <summary>
		/// Navigates to a file in multi language directories: baseDirectory/languageCode/relPath
		/// </summary>
		/// <param name="relPath">a relative path</param>
		public void Navigate( string relPath ) 
		{
			// The form is created on first navigation and reused until it is closed.
			if ( this.form == null && IsAvailable() ) 
			{
				this.form = new HelpBrowserForm(
					this.title, this.icon, this.baseDirectory, 
					this.languageCode, new HelpBrowserForm.OnClose(OnFormClose) );
			}
			if ( this.form != null ) 
			{
				this.form.Navigate( relPath );
			}
		}
		/// <summary>
		/// Sets the language. 
		/// </summary>
		public string LanguageCode 
		{
			set 
			{
				// The value is stored so that a form created later starts in this language. An
				// open form is updated at once.
				this.languageCode = value;
				if ( this.form != null ) 
				{
					this.form.LanguageCode = value;
				}
			}
		}
		/// <summary>
		/// Closes the window.
		/// </summary>
		public void Close() 
		{
			if ( this.form != null ) 
			{
				this.form.Close( );
				// The reference is cleared so a later Navigate builds a new form instead of
				// reusing the closed one.
				this.form = null;
			}
		}

		/// <summary>
		/// Returns whether the HTML browser is available.
		/// </summary>
		public bool IsAvailable() 
		{
            return false;
        }

		private void OnFormClose() 
		{
			// Passed to the form as its close callback. Clearing the reference lets the next
			// Navigate create a new form.
			this.form = null;
		}
	}
}
