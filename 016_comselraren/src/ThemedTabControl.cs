using NeoTabControlLibrary;
using System;
using System.ComponentModel;
using System.Drawing;

namespace com.selraren
{
    /// <summary>
    /// Tab control drawn by ThemedTabControlRenderer in the theme's colours, with optional add and
    /// close buttons: the add button raises TabPageAdding (its handlers add the page, or set
    /// TabPage), the close button TabPageRemoving (a handler can cancel it).
    /// </summary>
    public class ThemedTabControl : NeoTabWindow
    {
        private readonly ThemedTabControlRenderer renderer;

        public event EventHandler<TabPageAddingEventArgs> TabPageAdding;
        public event EventHandler<TabPageRemovingEventArgs> TabPageRemoving;

        public ThemedTabControl()
        {
            Color backColor = SystemColors.Control;
            Color selectedTabBackColor = SystemColors.Window;
            Color tabBackColor = SystemColors.ControlDark;
            Color smartButtonColor = SystemColors.ControlDark;
            Theming.SetProperty(v => backColor = v, DefaultResources.themeTabControlBackgroundColor);
            Theming.SetProperty(v => selectedTabBackColor = v, DefaultResources.themeTabControlSelectedTabBackColor);
            Theming.SetProperty(v => tabBackColor = v, DefaultResources.themeTabControlTabBackColor);
            Theming.SetProperty(v => smartButtonColor = v, DefaultResources.themeTabControlSmartButtonColor);
            renderer = new ThemedTabControlRenderer(this, backColor, selectedTabBackColor, tabBackColor, smartButtonColor);
            Renderer = renderer;
        }

        /// <summary>
        /// Name of a renderer chosen in the designer; this control always uses its themed one.
        /// </summary>
        public string RendererName { get; set; }

        /// <summary>
        /// Number of pages up to which the add button adds one (0: no limit).
        /// </summary>
        public int MaxTabPages { get; set; }

        public bool ShowTabAdder { get => renderer.ShowAddButton; set => renderer.ShowAddButton = value; }
        public bool ShowTabCloser { get => renderer.ShowCloseButton; set => renderer.ShowCloseButton = value; }
        public string TabAdderTooltipText { get => renderer.AddButtonTooltipText; set => renderer.AddButtonTooltipText = value; }
        public string TabAdderTooltipTitle { get => renderer.AddButtonTooltipTitle; set => renderer.AddButtonTooltipTitle = value; }
        public string TabCloserTooltipText { get => renderer.CloseButtonTooltipText; set => renderer.CloseButtonTooltipText = value; }
        public string TabCloserTooltipTitle { get => renderer.CloseButtonTooltipTitle; set => renderer.CloseButtonTooltipTitle = value; }

        protected override void OnTabAdderClick()
        {
            if (MaxTabPages > 0 && TabCount >= MaxTabPages)
            {
                return;
            }
            using (var e = new TabPageAddingEventArgs())
            {
                TabPageAdding?.Invoke(this, e);
                if (!e.Cancel && e.TabPage != null)
                {
                    TabPages.Add(e.TabPage);
                    SelectedIndex = TabCount - 1;
                }
            }
        }

        protected override void OnTabCloserClick(NeoTabPage page, int index)
        {
            using (var e = new TabPageRemovingEventArgs(page as ThemedTabPage, index))
            {
                TabPageRemoving?.Invoke(this, e);
                if (!e.Cancel)
                {
                    TabPages.Remove(page);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                renderer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
