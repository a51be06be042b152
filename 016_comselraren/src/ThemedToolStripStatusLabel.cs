/*
 * Status label that applies themed colours and border style, and reasserts the theme colours
 * whenever they change. The changing flag keeps those reassertions from recursing.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripStatusLabel : ToolStripStatusLabel
    {
        private bool changing;

        public ThemedToolStripStatusLabel()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripStatusLabelBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripStatusLabelForeColor);
            // The explicit type argument selects the enum overload of SetProperty.
            Theming.SetProperty<Border3DStyle>(v => BorderStyle = v, DefaultResources.themeToolStripStatusLabelBorderStyle);

            changing = false;
        }

        /// <summary>
        /// An outside colour is replaced by the theme colour when the resource parses; otherwise
        /// the outside value stays.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripStatusLabelBackColor);

                changing = false;
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripStatusLabelForeColor);

                changing = false;
            }

            base.OnForeColorChanged(e);
        }
    }
}
