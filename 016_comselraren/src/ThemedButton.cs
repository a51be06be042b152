/*
 * Keeps a button in the theme's colours. The constructor applies the theme's back colour, fore
 * colour and text/image relation. The two colour-change overrides put the theme's colour back
 * whenever any other colour is set. All three share the changing flag, so the class's own
 * assignments are not reverted again.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Button with the theme's colours and text/image relation; a colour set later (designer) is
    /// replaced by the theme's.
    /// </summary>
    public class ThemedButton : Button
    {
        /// <summary>
        /// Set while the class assigns a colour itself, so the re-entrant change event that this
        /// assignment causes is not handled a second time.
        /// </summary>
        private bool changing;

        public ThemedButton()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeButtonBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeButtonForeColor);
            Theming.SetProperty<TextImageRelation>(v => TextImageRelation = v, DefaultResources.themeButtonTextImageRelation);

            changing = false;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => BackColor = v, DefaultResources.themeButtonBackColor);
                changing = false;
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeButtonForeColor);
                changing = false;
            }
            base.OnForeColorChanged(e);
        }
    }
}
