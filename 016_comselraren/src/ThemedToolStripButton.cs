/*
 * ToolStripButton that applies themed colours, display style and image-text relation, and
 * reasserts the theme whenever one of these changes. Its SizeType is read by ThemedToolStrip when
 * sizing buttons. The image is kept unscaled and shown resized to the parent's ImageScalingSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripButton : ToolStripButton, IResizableToolStripItem
    {
        private static readonly ToolStripItemSizeType defaultSizeType = ToolStripItemSizeType.AutoSize;

        private bool changing;
        /// <summary>
        /// Original image; each rescale starts from it rather than from an already resized copy.
        /// </summary>
        private Image unscaledImage = null;

        public ToolStripItemSizeType SizeType { get; set; } = defaultSizeType;

        public ThemedToolStripButton()
        {
            // ImageAboveText is the fallback; a valid theme resource replaces it on the next line
            // but one.
            TextImageRelation = TextImageRelation.ImageAboveText;

            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripButtonBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripButtonForeColor);
            Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripButtonDisplayStyle);
            Theming.SetProperty<TextImageRelation>(v => TextImageRelation = v, DefaultResources.themeToolStripButtonTextImageRelation);

            changing = false;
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

        /// <summary>
        /// Follows the WinForms designer's ShouldSerialize naming pattern, so SizeType is written
        /// to designer code only when it differs from AutoSize.
        /// </summary>
        private bool ShouldSerializeSizeType() => SizeType != defaultSizeType;

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripButtonBackColor);

                changing = false;
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripButtonForeColor);

                changing = false;
            }

            base.OnForeColorChanged(e);
        }

        /// <summary>
        /// Reasserting DisplayStyle matters because ThemedToolStrip only treats ImageAndText items
        /// as resizable.
        /// </summary>
        protected override void OnDisplayStyleChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripButtonDisplayStyle);

                changing = false;
            }

            base.OnDisplayStyleChanged(e);
        }

        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            // Rescales for whatever Parent now returns; with no parent the unscaled image is shown
            // again.
            ScaleImageAccordingParentSize();

            base.OnParentChanged(oldParent, newParent);
        }

        private void ScaleImageAccordingParentSize()
        {
            // In design mode, without a parent, or with no image, base.Image receives
            // unscaledImage unchanged, which may be null.
            base.Image = !DesignMode && Parent != null && !(unscaledImage is null)
                ? ImageResizer.Resize(unscaledImage, Parent.ImageScalingSize.Width, Parent.ImageScalingSize.Height, false)
                : unscaledImage;
        }
    }
}
