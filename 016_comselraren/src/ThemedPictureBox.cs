/*
 * A picture box that keeps the image it is given and shows a copy resized to the control, redone
 * whenever the control's size changes. The Image setter stores the original, and
 * ScaleImageAccordingSize puts the resized copy into the base Image, so the getter returns that
 * copy rather than the assigned image. OnPaint draws the copy itself according to SizeMode. When
 * the control is disabled, it first renders the copy into a temporary bitmap and then draws that
 * bitmap grayed out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedPictureBox : PictureBox
    {
        /// <summary>
        /// The image as assigned. Every rescale starts from this original rather than from the
        /// previous copy.
        /// </summary>
        private Image unscaledImage;
        public new Image Image
        {
            get => base.Image;
            set
            {
                unscaledImage = value;
                ScaleImageAccordingSize();
            }
        }

        /// <summary>
        /// Set while a resized copy is being assigned, so a size change raised during that
        /// assignment does not start a nested rescale.
        /// </summary>
        private bool scaling;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            ScaleImageAccordingSize();
        }

        private void ScaleImageAccordingSize()
        {
            if (scaling) return;

            // In the designer the original image is shown unscaled.
            if (DesignMode)
            {
                base.Image = unscaledImage;
            }
            else if (unscaledImage != null)
            {
                scaling = true;
                base.Image = ImageResizer.Resize(unscaledImage, Width, Height, true);
                scaling = false;
            }
            else
            {
                // Assigning null to Image also clears the copy that is shown.
                base.Image = null;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            var graphics = pe.Graphics;
            if (this.Enabled)
            {
                if (Image != null)
                {
                    // Stretches the whole image to the control's size.
                    if (SizeMode == PictureBoxSizeMode.StretchImage)
                    {
                        graphics.DrawImage(
                            Image,
                            new Rectangle(0, 0, Width, Height),
                            new Rectangle(0, 0, Image.Width, Image.Height),
                            GraphicsUnit.Pixel);
                    }
                    else if (SizeMode == PictureBoxSizeMode.Normal)
                    {
                        // this scales the image if the control is bigger than the image
                        graphics.DrawImage(Image, 0, 0, Width, Height);
                    }
                    else if (SizeMode == PictureBoxSizeMode.AutoSize)
                    {
                        graphics.DrawImage(Image, 0, 0, Image.Width, Image.Height);

                        // In AutoSize mode the control is resized to the image, which raises a
                        // size change and a rescale to that same size.
                        Width = Image.Width;
                        Height = Image.Height;
                    }
                    else
                    {
                        // CenterImage and Zoom also land here and are stretched to the control's
                        // size.
                        graphics.DrawImage(Image, 0, 0, Width, Height);
                    }
                }
            }
            else
            {
                if (Image != null)
                {
                    // The image is first drawn in full color into a control-sized bitmap using the
                    // same SizeMode rules. ControlPaint.DrawImageDisabled then paints that bitmap
                    // grayed over the back color.
                    using (Image newImage = new Bitmap(Width, Height))
                    {
                        using (Graphics newGraphics = Graphics.FromImage(newImage))
                        {
                            if (SizeMode == PictureBoxSizeMode.StretchImage)
                            {
                                newGraphics.DrawImage(
                                    Image,
                                    new Rectangle(0, 0, Width, Height),
                                    new Rectangle(0, 0, Image.Width, Image.Height),
                                    GraphicsUnit.Pixel);
                            }
                            else if (SizeMode == PictureBoxSizeMode.Normal)
                            {
                                // this scales the image if the control is bigger than the image
                                newGraphics.DrawImage(Image, 0, 0, Width, Height);
                            }
                            else if (SizeMode == PictureBoxSizeMode.AutoSize)
                            {
                                newGraphics.DrawImage(Image, 0, 0, Image.Width, Image.Height);

                                Width = Image.Width;
                                Height = Image.Height;
                            }
                            else if (SizeMode == PictureBoxSizeMode.CenterImage)
                            {
                                newGraphics.DrawImage(Image, 0, 0, Width, Height);
                            }
                            else
                            {
                                newGraphics.DrawImage(Image, 0, 0, Width, Height);
                            }
                        }

                        ControlPaint.DrawImageDisabled(graphics, newImage, 0, 0, BackColor);
                    }
                }
            }
        }
    }
}
