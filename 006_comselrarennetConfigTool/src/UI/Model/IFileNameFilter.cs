/*
 * A file dialog filter: a display description paired with a file-name pattern.
 */
namespace com.selraren.netConfigTool.UI.Model
{
    public interface IFileNameFilter
    {
        string Description { get; set; }
        string Pattern { get; set; }
    }
}
