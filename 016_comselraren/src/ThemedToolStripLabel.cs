/*
 * A tool strip label that adds a SizeType setting, which defaults to AutoSize and is serialized by
 * the designer only when it has been changed.
 */
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripLabel : ToolStripLabel, IResizableToolStripItem
    {
        private static readonly ToolStripItemSizeType defaultSizeType = ToolStripItemSizeType.AutoSize;
        public ToolStripItemSizeType SizeType { get; set; } = defaultSizeType;

        private bool ShouldSerializeSizeType()
        {
            return SizeType != defaultSizeType;
        }

        public ThemedToolStripLabel()
        { }
    }
}
