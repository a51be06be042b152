/*
 * Colours a combo box from the theme when it is built, passing each default resource value to a
 * setter through Theming.SetProperty.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Combo box with the theme's colours.
    /// </summary>
    public class ThemedComboBox : ComboBox
    {
        public ThemedComboBox()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeComboBoxBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeComboBoxForeColor);
        }
    }
}
