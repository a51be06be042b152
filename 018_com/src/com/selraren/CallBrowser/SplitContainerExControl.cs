/*
 * A SplitContainer that paints its splitter bar as a raised button, but only while both panels are
 * shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class SplitContainerExControl : SplitContainer
    {
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Base painting runs first so that the button is drawn on top of it.
            base.OnPaint(pe);

            if (!Panel1Collapsed && !Panel2Collapsed)
            {
                // Skips drawing when the splitter area has no height.
                if (SplitterRectangle.Height > 0)
                {
                    ControlPaint.DrawButton(pe.Graphics, SplitterRectangle, ButtonState.Normal);
                }
            }
        }
    }
}
