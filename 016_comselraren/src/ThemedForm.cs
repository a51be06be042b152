using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Form with the theme's colours.
    /// </summary>
    public class ThemedForm : Form
    {
        public ThemedForm()
        {
            // A theme may make a form's background transparent.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeFormBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeFormForeColor);
        }
    }
}
