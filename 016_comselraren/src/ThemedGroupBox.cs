using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Group box with the theme's colours.
    /// </summary>
    public class ThemedGroupBox : GroupBox
    {
        public ThemedGroupBox()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeGroupBoxBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeGroupBoxForeColor);
        }
    }
}
