/*
 * Coloured history button that applies themed colours, display style and image-text relation,
 * reasserting them when changed, and carries a SizeType for ThemedToolStrip. Menu entries it
 * creates through its factory overrides are themed menu items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStripColoredHistoryButton : ToolStripColoredHistoryButton, IResizableToolStripItem
    {
        private static readonly ToolStripItemSizeType defaultSizeType = ToolStripItemSizeType.AutoSize;

        /// <summary>
        /// Guards the colour and display-style overrides against reapplying the theme during their
        /// own assignments.
        /// </summary>
        private bool changing;

        public ToolStripItemSizeType SizeType { get; set; } = defaultSizeType;

        public ThemedToolStripColoredHistoryButton()
        {
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripColoredHistoryButtonBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripColoredHistoryButtonForeColor);
            Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripColoredHistoryButtonDisplayStyle);
            Theming.SetProperty<TextImageRelation>(v => TextImageRelation = v, DefaultResources.themeToolStripColoredHistoryButtonTextImageRelation);

            changing = false;
        }

        /// <summary>
        /// Follows the designer's ShouldSerialize naming pattern, so SizeType is serialized only
        /// when it is not AutoSize.
        /// </summary>
        private bool ShouldSerializeSizeType() => SizeType != defaultSizeType;

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripColoredHistoryButtonBackColor);

                changing = false;
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripColoredHistoryButtonForeColor);

                changing = false;
            }

            base.OnForeColorChanged(e);
        }

        /// <summary>
        /// The theme display style wins over any later assignment whenever its resource is valid.
        /// </summary>
        protected override void OnDisplayStyleChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty<ToolStripItemDisplayStyle>(v => DisplayStyle = v, DefaultResources.themeToolStripColoredHistoryButtonDisplayStyle);

                changing = false;
            }

            base.OnDisplayStyleChanged(e);
        }

        /// <summary>
        /// When the base class calls these factories it receives ThemedToolStripMenuItem instances,
        /// so those entries carry the menu-item theme.
        /// </summary>
        protected override ToolStripMenuItem CreateMenuItem(string text)
            => new ThemedToolStripMenuItem(text);

        protected override ToolStripMenuItem CreateMenuItem(string text, Image image)
            => new ThemedToolStripMenuItem(text, image);
    }
}
