/*
 * Keeps a check box in the theme's colours the same way as the themed button, with a changing flag
 * guarding the revert in the colour-change overrides. It also shows its image scaled to ImageSize.
 * Setting Image or ImageSize stores the value and calls ScaleImage, which derives the displayed
 * base image from the stored original.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Check box with the theme's colours and text/image relation; its image is shown at
    /// ImageSize (an empty size shows it unscaled).
    /// </summary>
    public class ThemedCheckBox : CheckBox
    {
        private bool changing;
        /// <summary>
        /// The image as last set, kept so that each ImageSize change scales from the original and
        /// not from an already scaled copy.
        /// </summary>
        private Image unscaledImage;
        private Size imageSize;

        public ThemedCheckBox()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeCheckBoxBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeCheckBoxForeColor);
            Theming.SetProperty<TextImageRelation>(v => TextImageRelation = v, DefaultResources.themeCheckBoxTextImageRelation);

            changing = false;
        }

        /// <summary>
        /// Hides the base property; the getter returns the displayed, possibly scaled image rather
        /// than the one assigned.
        /// </summary>
        public new Image Image
        {
            get => base.Image;
            set
            {
                unscaledImage = value;
                ScaleImage();
            }
        }

        public Size ImageSize
        {
            get => imageSize;
            set
            {
                imageSize = value;
                ScaleImage();
            }
        }

        private void ScaleImage()
        {
            // Size.IsEmpty holds only for 0x0. With ImageSize 16x16 the image goes through
            // ImageResizer.Resize(image, 16, 16, true), while a 0x0 size or a null image is shown
            // as set.
            base.Image = unscaledImage != null && !imageSize.IsEmpty
                ? ImageResizer.Resize(unscaledImage, imageSize.Width, imageSize.Height, true)
                : unscaledImage;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => BackColor = v, DefaultResources.themeCheckBoxBackColor);
                changing = false;
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeCheckBoxForeColor);
                changing = false;
            }
            base.OnForeColorChanged(e);
        }
    }
}
