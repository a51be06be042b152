/*
 * Gives the colored history button the theme's back and fore colours once, in the constructor;
 * colours set afterwards are kept, as nothing here reverts them.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Colored history button with the theme's colours.
    /// </summary>
    public class ThemedColoredHistoryButton : ColoredHistoryButton
    {
        public ThemedColoredHistoryButton()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeColoredHistoryButtonBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeColoredHistoryButtonForeColor);
        }
    }
}
