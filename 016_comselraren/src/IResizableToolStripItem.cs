/*
 * Contract for a tool strip item whose sizing mode can be read and set.
 */
namespace com.selraren
{
	public interface IResizableToolStripItem
	{
		ToolStripItemSizeType SizeType { get; set; }
	}
}
