// Stand-in for the outside NeoTabControlLibrary: a tab control whose tab strip, page frame and add/close
// buttons are drawn by a RendererBase. Pages are the NeoTabPage children, in the order they were added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NeoTabControlLibrary
{
    public class NeoTabWindow : Control, System.ComponentModel.ISupportInitialize
    {
        // The designer brackets its settings with these; the control needs no deferred set-up.
        public void BeginInit() { }

        public void EndInit() { }

        private readonly List<NeoTabPage> pages = new List<NeoTabPage>();
        private RendererBase renderer;
        private int selectedIndex = -1;
        private Point mouse = new Point(-1, -1);
        private bool mouseDown;

        public event EventHandler SelectedIndexChanged;

        public NeoTabWindow()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            TabPages = new NeoTabPageCollection(this);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RendererBase Renderer
        {
            get => renderer;
            set
            {
                renderer = value;
                PerformLayout();
                Invalidate();
            }
        }

        [Browsable(false)]
        public NeoTabPageCollection TabPages { get; }

        [Browsable(false)]
        public int TabCount => pages.Count;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                int index = pages.Count == 0 ? -1 : Math.Max(0, Math.Min(value, pages.Count - 1));
                if (index != selectedIndex)
                {
                    selectedIndex = index;
                    ShowSelected();
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NeoTabPage SelectedTab
        {
            get => selectedIndex >= 0 && selectedIndex < pages.Count ? pages[selectedIndex] : null;
            set => SelectedIndex = pages.IndexOf(value);
        }

        /// <summary>
        /// The add button was clicked; this base adds an empty page.
        /// </summary>
        protected virtual void OnTabAdderClick()
        {
            TabPages.Add(new NeoTabPage());
            SelectedIndex = TabCount - 1;
        }

        /// <summary>
        /// The close button was clicked for the selected page; this base removes it.
        /// </summary>
        protected virtual void OnTabCloserClick(NeoTabPage page, int index)
        {
            TabPages.Remove(page);
        }

        internal void InsertPage(int index, NeoTabPage page)
        {
            pages.Remove(page);
            pages.Insert(Math.Min(index, pages.Count), page);
            if (page.Parent != this)
            {
                Controls.Add(page);
            }
            PageListChanged();
        }

        internal List<NeoTabPage> Pages => pages;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control is NeoTabPage page && !pages.Contains(page))
            {
                pages.Add(page);
                PageListChanged();
            }
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (e.Control is NeoTabPage page && pages.Remove(page))
            {
                PageListChanged();
            }
            base.OnControlRemoved(e);
        }

        private void PageListChanged()
        {
            if (selectedIndex >= pages.Count || (selectedIndex < 0 && pages.Count > 0))
            {
                selectedIndex = pages.Count - 1 < 0 ? -1 : Math.Min(Math.Max(selectedIndex, 0), pages.Count - 1);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
            ShowSelected();
        }

        private void ShowSelected()
        {
            var area = PageArea;
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Bounds = area;
                pages[i].Visible = i == selectedIndex;
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var area = PageArea;
            foreach (var page in pages)
            {
                page.Bounds = area;
            }
        }

        private Font ItemFont => renderer?.NeoTabPageItemsFont ?? Font;

        private int StripHeight => ItemFont.Height + 10 + (renderer?.TabPageItemsAreaOffset.Top ?? 0);

        private Rectangle PageArea
        {
            get
            {
                int inset = renderer?.TabPageAreaCornerOffset.Left ?? 2;
                var area = new Rectangle(0, StripHeight, Width, Math.Max(0, Height - StripHeight));
                area.Inflate(-inset, -inset);
                return area;
            }
        }

        private Rectangle ItemRect(int index)
        {
            int margin = renderer?.ItemObjectsDrawingMargin ?? 4;
            int spacing = renderer?.TabPageItemsBetweenSpacing ?? 0;
            int x = (renderer?.TabPageItemsAreaOffset.Left ?? 0) + margin;
            int top = renderer?.TabPageItemsAreaOffset.Top ?? 0;
            Rectangle rect = Rectangle.Empty;
            for (int i = 0; i <= index && i < pages.Count; i++)
            {
                int width = TextRenderer.MeasureText(pages[i].Text ?? "", ItemFont).Width + 40;
                rect = new Rectangle(x, top, width, StripHeight - top);
                x += width + spacing;
            }
            return rect;
        }

        private Rectangle AddButtonRect
        {
            get
            {
                if (renderer == null || !renderer.IsSupportSmartAddButton)
                {
                    return Rectangle.Empty;
                }
                var last = pages.Count > 0 ? ItemRect(pages.Count - 1) : new Rectangle(0, 0, 0, StripHeight);
                var size = renderer.SmartButtonsSize;
                return new Rectangle(last.Right + 6, (StripHeight - size.Height) / 2, size.Width, size.Height);
            }
        }

        private Rectangle CloseButtonRect
        {
            get
            {
                if (renderer == null || !renderer.IsSupportSmartCloseButton || SelectedTab == null)
                {
                    return Rectangle.Empty;
                }
                var size = renderer.SmartButtonsSize;
                return new Rectangle(Width - size.Width - 6, (StripHeight - size.Height) / 2, size.Width, size.Height);
            }
        }

        private ButtonState StateAt(Rectangle rect)
        {
            if (!Enabled)
            {
                return ButtonState.Disabled;
            }
            return rect.Contains(mouse) ? (mouseDown ? ButtonState.Pressed : ButtonState.Hover) : ButtonState.Normal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            if (renderer == null)
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    var rect = ItemRect(i);
                    g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    TextRenderer.DrawText(g, pages[i].Text, Font, rect, ForeColor);
                }
                return;
            }
            renderer.OnRendererBackground(g, ClientRectangle);
            renderer.OnRendererTabPageArea(g, new Rectangle(0, StripHeight, Width, Height - StripHeight));
            for (int i = pages.Count - 1; i >= 0; i--)
            {
                if (i != selectedIndex)
                {
                    var rect = ItemRect(i);
                    renderer.OnRendererTabPageItem(g, rect, pages[i].Text, i, !pages[i].Enabled || !Enabled ? ButtonState.Disabled : rect.Contains(mouse) ? ButtonState.Hover : ButtonState.Normal);
                }
            }
            if (SelectedTab != null)
            {
                renderer.OnRendererTabPageItem(g, ItemRect(selectedIndex), SelectedTab.Text, selectedIndex, ButtonState.Pressed);
            }
            if (!AddButtonRect.IsEmpty)
            {
                renderer.OnDrawSmartAddButton(g, AddButtonRect, StateAt(AddButtonRect));
            }
            if (!CloseButtonRect.IsEmpty)
            {
                renderer.OnDrawSmartCloseButton(g, CloseButtonRect, StateAt(CloseButtonRect));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            if (e.Y < StripHeight)
            {
                Invalidate(new Rectangle(0, 0, Width, StripHeight));
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouse = new Point(-1, -1);
            Invalidate(new Rectangle(0, 0, Width, StripHeight));
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseDown = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseDown = false;
            if (e.Button == MouseButtons.Left)
            {
                if (AddButtonRect.Contains(e.Location))
                {
                    OnTabAdderClick();
                }
                else if (CloseButtonRect.Contains(e.Location))
                {
                    OnTabCloserClick(SelectedTab, selectedIndex);
                }
                else
                {
                    for (int i = 0; i < pages.Count; i++)
                    {
                        if (ItemRect(i).Contains(e.Location))
                        {
                            SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            Invalidate();
            base.OnMouseUp(e);
        }
    }

    /// <summary>
    /// The pages of a NeoTabWindow, in tab order.
    /// </summary>
    public class NeoTabPageCollection : IEnumerable
    {
        private readonly NeoTabWindow owner;

        internal NeoTabPageCollection(NeoTabWindow owner)
        {
            this.owner = owner;
        }

        public int Count => owner.Pages.Count;

        public NeoTabPage this[int index] => owner.Pages[index];

        public void Add(NeoTabPage page) => owner.InsertPage(owner.Pages.Count, page);

        public void Insert(int index, NeoTabPage page) => owner.InsertPage(index, page);

        public bool Contains(NeoTabPage page) => owner.Pages.Contains(page);

        public int IndexOf(NeoTabPage page) => owner.Pages.IndexOf(page);

        public void Remove(NeoTabPage page) => owner.Controls.Remove(page);

        public void RemoveAt(int index) => Remove(owner.Pages[index]);

        public void Clear()
        {
            foreach (var page in owner.Pages.ToArray())
            {
                Remove(page);
            }
        }

        public IEnumerator GetEnumerator() => owner.Pages.ToArray().GetEnumerator();
    }
}
