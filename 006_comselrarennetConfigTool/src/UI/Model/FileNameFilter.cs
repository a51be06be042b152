/*
 * Holds a file-dialog filter as a display description and a match pattern, both changeable after
 * construction.
 */
namespace com.selraren.netConfigTool.UI.Model
{
    public class FileNameFilter : IFileNameFilter
    {
        public FileNameFilter(string description, string pattern)
        {
            Description = description;
            Pattern = pattern;
        }

        #region IFileNameFilter Members

        public string Description { get; set; }

        public string Pattern { get; set; }

        #endregion
    }
}
