/*
 * Paints the split container normally, then draws its splitter bar as a standard push button
 * whenever both panels are shown and the bar has height.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace com.selraren
{
    public class SplitContainerEx : SplitContainer
    {
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // A collapsed panel hides the splitter, so nothing is drawn over it.
            if (!Panel1Collapsed && !Panel2Collapsed)
            {
                if (SplitterRectangle.Height > 0)
                {
                    ControlPaint.DrawButton(pe.Graphics, SplitterRectangle, ButtonState.Normal);
                }
            }
        }
    }
}
