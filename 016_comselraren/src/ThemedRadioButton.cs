/*
 * Holds a radio button to the theme's back and fore colours. The constructor sets them along with
 * the text/image relation, and each colour-change override assigns the theme's colour again after
 * any other colour is set. One changing flag keeps these assignments of the class's own from being
 * reverted in turn.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Radio button with the theme's colours and text/image relation.
    /// </summary>
    public class ThemedRadioButton : RadioButton
    {
        /// <summary>
        /// True during the class's own colour assignments; the overrides skip their revert while it
        /// is set, which ends the recursion.
        /// </summary>
        private bool changing;

        public ThemedRadioButton()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeRadioButtonBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeRadioButtonForeColor);
            Theming.SetProperty<TextImageRelation>(v => TextImageRelation = v, DefaultResources.themeRadioButtonTextImageRelation);

            changing = false;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => BackColor = v, DefaultResources.themeRadioButtonBackColor);
                changing = false;
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeRadioButtonForeColor);
                changing = false;
            }
            base.OnForeColorChanged(e);
        }
    }
}
