using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Status strip with the theme's colours and background image; a colour set later is replaced
    /// by the theme's unless OverwriteTheming is on.
    /// </summary>
    public class ThemedStatusStrip : StatusStrip
    {
        private bool changing;

        /// <summary>
        /// While true, colours set on the strip stay as set.
        /// </summary>
        public bool OverwriteTheming { get; set; }

        public ThemedStatusStrip()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeStatusStripBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeStatusStripForeColor);
            var image = DefaultResources.themeStatusStripBackgroundImage;
            if (image != null)
            {
                BackgroundImage = image;
            }

            changing = false;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing && !OverwriteTheming)
            {
                changing = true;
                Theming.SetProperty(v => BackColor = v, DefaultResources.themeStatusStripBackColor);
                changing = false;
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing && !OverwriteTheming)
            {
                changing = true;
                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeStatusStripForeColor);
                changing = false;
            }
            base.OnForeColorChanged(e);
        }
    }
}
