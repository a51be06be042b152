using System;
using System.Drawing;

namespace com.selraren
{
    /// <summary>
    /// An image with an overlay (a modifier such as a "no" or "locked" sign) drawn over it; the
    /// overlay and its mask are scaled to the image, and the image is cleared where the mask is
    /// opaque, so the overlay stands out.
    /// </summary>
    public class AnnotatedImage
    {
        public AnnotatedImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; }
        public Image OverlayImage { get; set; }
        public Image OverlayMask { get; set; }

        public Image CompositeImage
        {
            get
            {
                var result = new Bitmap(Image);
                if (OverlayMask != null)
                {
                    using (var mask = new Bitmap(OverlayMask, result.Size))
                    {
                        for (int y = 0; y < result.Height; y++)
                        {
                            for (int x = 0; x < result.Width; x++)
                            {
                                if (mask.GetPixel(x, y).A > 0)
                                {
                                    result.SetPixel(x, y, Color.Transparent);
                                }
                            }
                        }
                    }
                }
                if (OverlayImage != null)
                {
                    using (var g = Graphics.FromImage(result))
                    {
                        g.DrawImage(OverlayImage, new Rectangle(0, 0, result.Width, result.Height));
                    }
                }
                return result;
            }
        }
    }
}
