/*
 * Menu item that applies themed colours and display style and reasserts them when changed. It
 * records its themed fore colour at construction and swaps to it while its drop-down is open,
 * restoring the previous colour afterwards. Its image is scaled to the parent's ImageScalingSize,
 * as in the themed button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Checked once per process; detecting Mono by the presence of the Mono.Runtime type.
        /// </summary>
        private static readonly bool inMono = Type.GetType("Mono.Runtime") != null;
        private bool changing;

        /// <summary>
        /// The theme's fore colour; under Mono, which draws the text in a transparent fore colour
        /// as it is (unseen), the designer's colour stands in for a transparent one.
        /// </summary>
        private static Color Readable(Color themed) => inMono && themed.A == 0 ? SystemColors.ControlText : themed;

        private Color foreColor;
        private Color originForeColor;
        private Image unscaledImage = null;

        public ThemedToolStripMenuItem()
        {
            Init();
        }

        public ThemedToolStripMenuItem(string text) : base(text)
        {
            Init();
        }

        public ThemedToolStripMenuItem(string text, Image image) : base(text, image)
        {
            Init();
        }

        /// <summary>
        /// Every constructor calls this, so each creation path gets the theme and the drop-down
        /// handlers.
        /// </summary>
        private void Init()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripMenuItemBackColor);
            Theming.SetProperty(v => ForeColor = Readable(v), DefaultResources.themeToolStripMenuItemForeColor);
            Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripMenuItemDisplayStyle);

            changing = false;


            // Captured after theming, so this holds the themed colour or Readable's substitute.
            foreColor = ForeColor;

            DropDownOpening += ThemedToolStripMenuItem_DropDownOpening;
            DropDownClosed += ThemedToolStripMenuItem_DropDownClosed;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripMenuItemBackColor);

                changing = false;
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => ForeColor = Readable(v), DefaultResources.themeToolStripMenuItemForeColor);

                changing = false;
            }

            base.OnForeColorChanged(e);
        }

        protected override void OnDisplayStyleChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripMenuItemDisplayStyle);

                changing = false;
            }

            base.OnDisplayStyleChanged(e);
        }

        private void ThemedToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Setting ForeColor triggers OnForeColorChanged, which reapplies the theme colour
            // whenever the resource is valid. So the saved and restored colours only show when it
            // is not.
            originForeColor = ForeColor;
            ForeColor = foreColor;
        }

        private void ThemedToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            // Restores the colour saved when the drop-down opened; the same theme reassertion
            // applies.
            ForeColor = originForeColor;
        }

        public override Image Image
        {
            get => base.Image;
            set
            {
                unscaledImage = value;
                ScaleImageAccordingParentSize();
            }
        }

        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            // Rescales against Parent before the base notification; with no parent or in design
            // mode the unscaled image is used.
            ScaleImageAccordingParentSize();

            base.OnParentChanged(oldParent, newParent);
        }

        private void ScaleImageAccordingParentSize()
        {
            base.Image = !DesignMode && Parent != null && !(unscaledImage is null)
                ? ImageResizer.Resize(unscaledImage, Parent.ImageScalingSize.Width, Parent.ImageScalingSize.Height, false)
                : unscaledImage;
        }
    }
}
