/*
 * Lists sizing modes for tool strip items: fixed, automatic or equalized.
 */
namespace com.selraren
{
	public enum ToolStripItemSizeType
	{
		Fixed,
		AutoSize,
		Equalized
	}
}
