using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace com.selraren
{
    /// <summary>
    /// Scales images for lists, buttons and picture boxes.
    /// </summary>
    public static class ImageResizer
    {
        /// <summary>
        /// A copy of image at width x height; with keepAspectRatio the image is scaled to fit and
        /// centred, the rest stays transparent.
        /// </summary>
        public static Image Resize(Image image, int width, int height, bool keepAspectRatio)
        {
            if (image == null || width <= 0 || height <= 0)
            {
                return image;
            }
            var target = new Rectangle(0, 0, width, height);
            if (keepAspectRatio)
            {
                double scale = Math.Min((double)width / image.Width, (double)height / image.Height);
                int w = Math.Max(1, (int)(image.Width * scale)), h = Math.Max(1, (int)(image.Height * scale));
                target = new Rectangle((width - w) / 2, (height - h) / 2, w, h);
            }
            var result = new Bitmap(width, height);
            using (var g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(image, target);
            }
            return result;
        }
    }
}
