using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Group box with the theme's colours.
    /// </summary>
    public class ThemedGroupBox : GroupBox
    {
        private static readonly bool inMono = Type.GetType("Mono.Runtime") != null;

        public ThemedGroupBox()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeGroupBoxBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeGroupBoxForeColor);
        }

        /// <summary>
        /// Mono's GroupBox takes a Dock=Fill child's current bottom, which lies below the caption,
        /// and adds the caption again, so an AutoSize box grows by a caption height on each layout
        /// pass; here, as on Windows, the child's preferred size (an AutoSize child's) plus caption
        /// and padding.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Control fill = MonoFill(this);
            if (fill == null)
            {
                return base.GetPreferredSize(proposedSize);
            }
            Size frame = Size - DisplayRectangle.Size;
            Size size = (fill.AutoSize ? fill.GetPreferredSize(proposedSize - frame) : fill.Size) + frame;
            return new Size(Math.Max(size.Width, MinimumSize.Width), Math.Max(size.Height, MinimumSize.Height));
        }

        /// <summary>
        /// Under Mono, the Dock=Fill child that a group box's size is to be taken from; null on
        /// Windows and for a box without one.
        /// </summary>
        public static Control MonoFill(GroupBox box)
        {
            return inMono ? box.Controls.Cast<Control>().FirstOrDefault(c => c.Dock == DockStyle.Fill) : null;
        }

        /// <summary>
        /// Under Mono, a plain group box around a Dock=Fill child no longer sizes itself (it would grow
        /// by a caption on each layout) and takes the height its child needs; nothing on Windows.
        /// </summary>
        public static void MonoFit(GroupBox box)
        {
            Control fill = MonoFill(box);
            if (fill != null)
            {
                box.AutoSize = false;
                box.Height = fill.GetPreferredSize(Size.Empty).Height + box.Height - box.DisplayRectangle.Height;
            }
        }
    }
}
