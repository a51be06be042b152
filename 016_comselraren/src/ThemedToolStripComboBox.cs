/*
 * A tool strip combo box that keeps its colors on the menu strip theme. The constructor applies
 * the theme colors, and whenever BackColor or ForeColor changes afterwards the theme value is
 * applied again.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripComboBox : ToolStripComboBox, IResizableToolStripItem
    {
        private static readonly ToolStripItemSizeType defaultSizeType = ToolStripItemSizeType.AutoSize;
        public ToolStripItemSizeType SizeType { get; set; } = defaultSizeType;

        public ThemedToolStripComboBox()
        {
            // The flag stops the change handlers from reapplying the theme while the constructor
            // is setting it.
            changing = true;
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeMenuStripBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeMenuStripForeColor);
            changing = false;
        }

        bool changing;

        /// <summary>
        /// Follows the designer convention: SizeType is written to designer code only when it
        /// differs from AutoSize.
        /// </summary>
        private bool ShouldSerializeSizeType()
        {
            return SizeType != defaultSizeType;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                // Setting BackColor here raises this handler again, and the flag makes that nested
                // call go straight to the base.
                changing = true;
                Theming.SetProperty(v => BackColor = v, DefaultResources.themeMenuStripBackColor);
                changing = false;
            }
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;
                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeMenuStripForeColor);
                changing = false;
            }
            base.OnForeColorChanged(e);
        }
    }
}
