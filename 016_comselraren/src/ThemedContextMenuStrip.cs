/*
 * Applies the theme's back colour, fore colour and render mode to a context menu strip. Both
 * constructors, the plain one and the one that registers with a container, end in Init, so the
 * theme is set however the strip is created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Context menu strip with the theme's colours and render mode.
    /// </summary>
    public class ThemedContextMenuStrip : ContextMenuStrip
    {
        public ThemedContextMenuStrip()
        {
            Init();
        }

        public ThemedContextMenuStrip(IContainer container) : base(container)
        {
            Init();
        }

        private void Init()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeContextMenuStripBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeContextMenuStripForeColor);
            Theming.SetProperty<ToolStripRenderMode>(v => RenderMode = v, DefaultResources.themeContextMenuStripRenderMode);
        }
    }
}
