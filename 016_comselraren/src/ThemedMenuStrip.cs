using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Menu strip with the theme's colours and render mode.
    /// </summary>
    public class ThemedMenuStrip : MenuStrip
    {
        public ThemedMenuStrip()
        {
            Theming.SetProperty(v => BackColor = v, DefaultResources.themeMenuStripBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeMenuStripForeColor);
            Theming.SetProperty<ToolStripRenderMode>(v => RenderMode = v, DefaultResources.themeMenuStripRenderMode);
        }
    }
}
