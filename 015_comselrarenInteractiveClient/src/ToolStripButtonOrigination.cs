/*
 * Implements a toolbar button that cycles through three Origination values on each click and shows
 * a matching 32x32 image. Setting Origination, directly or through a click, calls updateImage
 * through the property setter. After normal painting, a one-pixel black square is drawn centred on
 * the button.
 */
using System;
using System.Windows.Forms;

namespace com.selraren.InteractiveClient
{
    public class ToolStripButtonOrigination : ToolStripButton
    {
        private Origination origination = Origination.Any;

        public ToolStripButtonOrigination()
        {
            ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ImageScaling = ToolStripItemImageScaling.SizeToFit;
            TextImageRelation = TextImageRelation.Overlay;
            Text = String.Empty;
            // Shows the image for the default Any value as soon as the button exists.
            updateImage();
        }

        public Origination Origination
        {
            get { return origination; }
            set { origination = value; updateImage(); }
        }

        /// <summary>
        /// An Origination value other than the three listed leaves the current Image unchanged.
        /// </summary>
        private void updateImage()
        {
            switch (origination)
            {
                case Origination.Any:
                    Image = DefaultResources.origination_any_32x32;
                    break;
                case Origination.NetworkSide:
                    Image = DefaultResources.origination_nt_32x32;
                    break;
                case Origination.TerminalSide:
                    Image = DefaultResources.origination_te_32x32;
                    break;
            }
        }

        /// <summary>
        /// Cycles Any to TerminalSide to NetworkSide and back to Any, assigning through the
        /// property so the image follows each step.
        /// </summary>
        private void toggleOrigination()
        {
            switch (origination)
            {
                case Origination.Any:
                    Origination = Origination.TerminalSide;
                    break;
                case Origination.TerminalSide:
                    Origination = Origination.NetworkSide;
                    break;
                case Origination.NetworkSide:
                    Origination = Origination.Any;
                    break;
            }
        }

        /// <summary>
        /// Toggles before base.OnClick so Click handlers already see the new Origination.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            toggleOrigination();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Using the smaller side keeps the square inside the button; for example, a 40x32
            // button gives checkSize 32, a left offset of (40-32)/2 = 4 and a top offset of 0.
            int checkSize = Math.Min(Width, Height);
            System.Windows.Forms.ControlPaint.DrawBorder(
                e.Graphics,
                new System.Drawing.Rectangle(
                    (Width - checkSize) / 2,
                    (Height - checkSize) / 2,
                    checkSize,
                    checkSize),
                System.Drawing.Color.Black, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                System.Drawing.Color.Black, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                System.Drawing.Color.Black, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                System.Drawing.Color.Black, 1, System.Windows.Forms.ButtonBorderStyle.Solid);
        }
    }
}
