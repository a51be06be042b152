/*
 * Pairs a description with a file name pattern, for ShowFileDialog in IViewBase.
 */
namespace com.selraren.NetConfigTool.UI.Model
{
    public interface IFileNameFilter
    {
        string Description { get; set; }
        string Pattern { get; set; }
    }
}
