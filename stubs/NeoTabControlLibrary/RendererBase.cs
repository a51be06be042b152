// Stand-in for the outside NeoTabControlLibrary: the renderer contract a NeoTabWindow draws with.
using System;
using System.Drawing;
using NeoTabControlLibrary.CommonObjects;

namespace NeoTabControlLibrary
{
    public enum ButtonState
    {
        Normal,
        Hover,
        Pressed,
        Disabled
    }

    /// <summary>
    /// Side of the window the tab items are on; this stand-in lays them out on top.
    /// </summary>
    public enum TabPageLayout
    {
        Normal
    }

    public enum TabPageItemStyle
    {
        Normal
    }

    /// <summary>
    /// Draws the parts of a NeoTabWindow and gives its metrics.
    /// </summary>
    public abstract class RendererBase : IDisposable
    {
        public abstract bool IsSupportSmartAddButton { get; }
        public abstract string SmartAddButtonTooltipText { get; }
        public abstract string SmartAddButtonTooltipTitle { get; }
        public abstract bool IsSupportSmartCloseButton { get; }
        public abstract string SmartCloseButtonTooltipText { get; }
        public abstract string SmartCloseButtonTooltipTitle { get; }
        public abstract bool IsSupportSmartDropDownButton { get; }
        public abstract Size SmartButtonsSize { get; }
        public abstract int ItemObjectsDrawingMargin { get; }
        public abstract int TabPageItemsBetweenSpacing { get; }
        public abstract Color BackColor { get; }
        public abstract Color TabPageItemForeColor { get; }
        public abstract Color SelectedTabPageItemForeColor { get; }
        public abstract Color DisabledTabPageItemForeColor { get; }
        public abstract Color MouseOverTabPageItemForeColor { get; }
        public abstract Font NeoTabPageItemsFont { get; }
        public abstract DrawingOffset TabPageAreaCornerOffset { get; }
        public abstract DrawingOffset TabPageItemsAreaOffset { get; }
        public abstract TabPageLayout NeoTabPageItemsSide { get; }
        public abstract TabPageItemStyle NeoTabPageItemsStyle { get; }

        public abstract void InvokeEditor();
        public abstract void OnRendererBackground(Graphics gfx, Rectangle clientRct);
        public abstract void OnRendererTabPageArea(Graphics gfx, Rectangle tabPageAreaRct);
        public abstract void OnRendererTabPageItem(Graphics gfx, Rectangle tabPageItemRct, string tabPageText, int index, ButtonState btnState);
        public abstract void OnDrawSmartAddButton(Graphics gfx, Rectangle addButtonRct, ButtonState btnState);
        public abstract void OnDrawSmartCloseButton(Graphics gfx, Rectangle closeButtonRct, ButtonState btnState);
        public abstract void Dispose();
    }
}
