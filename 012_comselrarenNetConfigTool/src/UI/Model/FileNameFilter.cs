/*
 * Holds a description and pattern pair exactly as given, with no checks on either value.
 */
namespace com.selraren.NetConfigTool.UI.Model
{
	public class FileNameFilter : IFileNameFilter
	{
		public FileNameFilter(string description, string pattern)
		{
			Description = description;
			Pattern = pattern;
		}

		#region Implementation of IFileNameFilter

		public string Description { get; set; }
		public string Pattern { get; set; }

		#endregion
	}
}
