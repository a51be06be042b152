/*
 * Supplies the NeoTabControlLibrary renderer that paints a themed tab strip: rounded,
 * gradient-filled tab headers, a framed page area, and image-based add and close buttons. The
 * constructor takes the caller's colors and derives darker border shades and a paler highlight
 * tint from them through HsvToRgbColor. The paint methods take their colors from readonly fields
 * set there, so the look is fixed once the renderer is built. The six button properties are the
 * only mutable state, and each setter calls Refresh on the owning window so the change shows at
 * once. The two methods that draw shapes switch to anti-aliasing and restore the caller's
 * smoothing mode before returning.
 */
using NeoTabControlLibrary;
using NeoTabControlLibrary.CommonObjects;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace com.selraren
{
    /// <summary>
    /// The overrides below are what RendererBase exposes: paint callbacks that receive ready-made
    /// rectangles, and properties for sizes, spacing, colors and font.
    /// </summary>
    public sealed class ThemedTabControlRenderer : RendererBase
    {
        /// <summary>
        /// Bold Tahoma at 8.25 pt, created once and returned by NeoTabPageItemsFont; tab text is
        /// drawn with a Regular copy of it that is made on each call.
        /// </summary>
        private readonly System.Drawing.Font MY_FONT;
        /// <summary>
        /// Index 0 is returned as the page-area corner offset and index 1 as the items-area offset.
        /// </summary>
        private readonly DrawingOffset[] OFFSETS;
        /// <summary>
        /// Indexed by the color properties below: 0 is the back color, 1 normal text, 2 selected
        /// text, 3 disabled text and 4 hover text.
        /// </summary>
        private readonly Color[] COLORS;
        /// <summary>
        /// Index 0 is the item drawing margin (4), and index 1 is the spacing between tab items
        /// (-10).
        /// </summary>
        private readonly int[] INTEGERARRAY;
        private readonly Color selectedTabBackColor;
        private readonly Color tabBackColor;
        /// <summary>
        /// Derived in the constructor from tabBackColor; the three selected-tab shades below come
        /// from selectedTabBackColor instead.
        /// </summary>
        private readonly Color tabOuterBorderColor;
        private readonly Color selectedTabInnerBorderColor;
        private readonly Color selectedTabOuterBorderColor;
        private readonly Color selectedTabOuterHighlightColor;
        private readonly Color smartButtonColor;
        private bool showAddButton;
        private bool showCloseButton;
        private string addSmartButtonTooltipText;
        private string addSmartButtonTooltipTitle;
        private string closeSmartButtonTooltipText;
        private string closeSmartButtonTooltipTitle;
        /// <summary>
        /// Window repainted by every property setter, so it must be non-null before any setter
        /// runs.
        /// </summary>
        private readonly NeoTabWindow owner;

        /// <summary>
        /// backColor becomes COLORS[0], the color that fills behind a pressed tab;
        /// smartControlColor is stored in smartButtonColor.
        /// </summary>
        public ThemedTabControlRenderer(NeoTabWindow owner, Color backColor, Color selectedTabBackColor, Color tabBackColor, Color smartControlColor
            )
        {
            this.owner = owner;
            MY_FONT = new Font("Tahoma", 8.25f, FontStyle.Bold);
            OFFSETS = new[] { new DrawingOffset(5, 5, 5, 5), new DrawingOffset(0, 5, 0, 0) };
            COLORS = new[] { backColor, Color.Black, Color.Black, SystemColors.GrayText, Color.Black };
            this.tabBackColor = tabBackColor;
            float hue = this.tabBackColor.GetHue();
            float saturation = this.tabBackColor.GetSaturation();
            float brightness = this.tabBackColor.GetBrightness();
            // Keeps hue and saturation and scales brightness by 70/90, so a brightness of 0.9
            // becomes 0.7, giving a darker shade for the unselected tab outline.
            tabOuterBorderColor = HsvToRgbColor(hue, saturation, (brightness * 70d / 90d));
            this.selectedTabBackColor = selectedTabBackColor;
            hue = this.selectedTabBackColor.GetHue();
            saturation = this.selectedTabBackColor.GetSaturation();
            brightness = this.selectedTabBackColor.GetBrightness();
            selectedTabInnerBorderColor = HsvToRgbColor(hue, saturation, (brightness * 70d / 90d));
            selectedTabOuterBorderColor = HsvToRgbColor(hue, saturation, (brightness * 70d / 90d));
            // Keeps hue and brightness but multiplies saturation by 3/15.9, about 0.19, so a
            // saturation of 0.8 becomes about 0.15, giving a much paler tint for the highlight
            // ring of the page area.
            selectedTabOuterHighlightColor = HsvToRgbColor(hue, (saturation * 3d / 15.9), brightness);
            smartButtonColor = smartControlColor;
            INTEGERARRAY = new[] { 4, -10 };
        }

        /// <summary>
        /// Builds a closed outline with quarter-circle corners, walking clockwise from the
        /// top-left: top edge, top-right arc starting at 270 degrees, right edge, bottom-right arc,
        /// bottom edge, bottom-left arc, left edge and top-left arc. The caller owns the returned
        /// path and must dispose it.
        /// </summary>
        private GraphicsPath CreateRoundRect(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int left = rect.X;
            int top = rect.Y;
            int width = rect.Width;
            int height = rect.Height;
            if (radius > 0)
            {
                // Caps the radius to just under half the smaller side so that opposite arcs cannot
                // meet; a 100 by 20 rectangle allows at most 9, so the 4 passed by the page-area
                // code is kept.
                radius = Math.Min(radius, (height / 2) - 1);
                radius = Math.Min(radius, (width / 2) - 1);
                // Top side.
                path.AddLine(left + radius, top, left + width - radius * 2, top);
                path.AddArc(left + width - radius * 2, top, radius * 2, radius * 2, 270, 90);
                // Right side.
                path.AddLine(left + width, top + radius, left + width, top + height - radius * 2);
                path.AddArc(left + width - radius * 2, top + height - radius * 2, radius * 2, radius * 2, 0, 90);
                // Bottom side.
                path.AddLine(left + width - radius * 2, top + height, left + radius, top + height);
                path.AddArc(left, top + height - radius * 2, radius * 2, radius * 2, 90, 90);
                // Left side.
                path.AddLine(left, top + height - radius * 2, left, top + radius);
                path.AddArc(left, top, radius * 2, radius * 2, 180, 90);
            }
            else
            {
                // A zero or negative radius gives a plain rectangle with square corners.
                path.AddRectangle(rect);
            }
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Reported to RendererBase as whether the add button is supported; OnDrawSmartAddButton
        /// also returns early when this is false.
        /// </summary>
        public override bool IsSupportSmartAddButton => ShowAddButton;
        public bool ShowAddButton
        {
            get { return showAddButton; }
            set
            {
                showAddButton = value;
                // Repaints the owning window so the button appears or disappears straight away.
                owner.Refresh();
            }
        }
        public override string SmartAddButtonTooltipText => AddButtonTooltipText;
        public string AddButtonTooltipText
        {
            get { return addSmartButtonTooltipText; }
            set
            {
                addSmartButtonTooltipText = value;
                owner.Refresh();
            }
        }
        public override string SmartAddButtonTooltipTitle => AddButtonTooltipTitle;
        public string AddButtonTooltipTitle
        {
            get { return addSmartButtonTooltipTitle; }
            set
            {
                addSmartButtonTooltipTitle = value;
                owner.Refresh();
            }
        }
        public override bool IsSupportSmartCloseButton => ShowCloseButton;
        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set
            {
                showCloseButton = value;
                owner.Refresh();
            }
        }
        public override string SmartCloseButtonTooltipText => CloseButtonTooltipText;
        public string CloseButtonTooltipText
        {
            get { return closeSmartButtonTooltipText; }
            set
            {
                closeSmartButtonTooltipText = value;
                owner.Refresh();
            }
        }
        public override string SmartCloseButtonTooltipTitle => CloseButtonTooltipTitle;
        public string CloseButtonTooltipTitle
        {
            get { return closeSmartButtonTooltipTitle; }
            set
            {
                closeSmartButtonTooltipTitle = value;
                owner.Refresh();
            }
        }
        /// <summary>
        /// Fixed 16 by 15 pixel size for the add and close buttons.
        /// </summary>
        public override Size SmartButtonsSize => new Size(16, 15);
        public override bool IsSupportSmartDropDownButton => false;
        public override void InvokeEditor()
        {
        }

        public override void OnRendererBackground(Graphics gfx, Rectangle clientRct)
        {
        }

        /// <summary>
        /// Draws the page frame in four layers: a thick band in the selected-tab color, a thin
        /// inner line, a rounded outer border, and a pale ring just inside that border.
        /// </summary>
        public override void OnRendererTabPageArea(Graphics gfx, Rectangle tabPageAreaRct)
        {
            Rectangle rect = tabPageAreaRct;
            SmoothingMode sm = gfx.SmoothingMode;
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            // A 4-pixel pen is centered on the rectangle's edge, so drawing at an inset of 2
            // paints a band from about the area's edge to about 4 pixels inside it.
            rect.Inflate(-2, -2);
            // DrawRectangle covers Width + 1 by Height + 1 pixels, so one is taken off each size
            // to keep the right and bottom edges inside the area.
            rect.Width -= 1;
            rect.Height -= 1;
            using (Brush brush = new SolidBrush(selectedTabBackColor))
            {
                using (Pen pen = new Pen(brush, 4))
                {
                    gfx.DrawRectangle(pen, rect);
                }
            }

            rect = tabPageAreaRct;
            rect.Inflate(-4, -4);
            rect.Width -= 1;
            rect.Height -= 1;
            // One-pixel line along the inner edge of the band, at an inset of 4.
            using (Pen pen = new Pen(selectedTabInnerBorderColor))
            {
                gfx.DrawRectangle(pen, rect);
            }

            rect = tabPageAreaRct;
            rect.Width -= 1;
            rect.Height -= 1;
            using (GraphicsPath path = CreateRoundRect(rect, 4))
            {
                // The brush runs from (0,0) to (0,1), a one-pixel gradient that repeats down the
                // area, with the outer border color at both ends.
                using (LinearGradientBrush b = new LinearGradientBrush(Point.Empty, new Point(0, 1), selectedTabOuterBorderColor, selectedTabOuterBorderColor))
                {
                    Blend cb = new Blend(2);
                    cb.Factors = new[] { 0.3f, 1f };
                    cb.Positions = new[] { 0f, 1f };
                    b.Blend = cb;
                    using (Pen pen = new Pen(b))
                    {
                        gfx.DrawPath(pen, path);
                    }
                }
            }

            // rect still carries the one-pixel trim, so inflating it by -1 traces a second rounded
            // ring just inside the outer border.
            rect.Inflate(-1, -1);
            using (GraphicsPath path = CreateRoundRect(rect, 4))
            {
                using (Pen pen = new Pen(selectedTabOuterHighlightColor))
                {
                    gfx.DrawPath(pen, path);
                }
            }
            gfx.SmoothingMode = sm;
        }

        /// <summary>
        /// Draws one tab header: it clips, builds an outline with a sloped left edge, fills it with
        /// a vertical gradient, outlines it, and then draws the centered text. The color and shape
        /// depend on btnState, and Pressed marks the selected tab.
        /// </summary>
        public override void OnRendererTabPageItem(Graphics gfx, Rectangle tabPageItemRct, String tabPageText, Int32 index, ButtonState btnState)
        {
            Rectangle rct = tabPageItemRct;
            // Unselected tabs are drawn 2 pixels below the item's top; the Pressed case takes this
            // back so the selected tab stands taller.
            rct.Y += 2;
            rct.Height -= 2;
            SmoothingMode sm = gfx.SmoothingMode;
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath clipPath = new GraphicsPath())
            {
                // The clip starts at the item's own top and is one pixel taller than the item. A
                // pressed tab or the first tab gets the full width; any other tab leaves out its
                // leftmost 10 pixels, so pixels already painted in that strip keep their content.
                if (btnState == ButtonState.Pressed || index == 0)
                {
                    clipPath.AddRectangle(new Rectangle(rct.X, rct.Y - 2, rct.Width, rct.Height + 3));
                }
                else
                {
                    clipPath.AddRectangle(new Rectangle(rct.X + 10, rct.Y - 2, rct.Width - 10, rct.Height + 3));
                }

                gfx.SetClip(clipPath, CombineMode.Replace);
                using (StringFormat sf = new StringFormat(StringFormatFlags.LineLimit))
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    // Show turns an ampersand in the text into an underline under the next
                    // character instead of printing it.
                    sf.HotkeyPrefix = HotkeyPrefix.Show;
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        bool isSelected = false;
                        // The disabled color is kept only for ButtonState.Disabled; Normal and
                        // Pressed overwrite it before jumping to the shared drawing code.
                        Color color = DisabledTabPageItemForeColor;
                        switch (btnState)
                        {
                            case ButtonState.Normal:
                                color = TabPageItemForeColor;
                                // goto case runs the shape-and-text code under Disabled, using the
                                // color this case set.
                                goto case ButtonState.Disabled;
                            case ButtonState.Pressed:
                                isSelected = true;
                                // Restores the 2 pixels taken off at the start, so the selected
                                // tab uses the full item height.
                                rct.Y -= 2;
                                rct.Height += 2;
                                color = SelectedTabPageItemForeColor;
                                using (Brush brush = new SolidBrush(BackColor))
                                {
                                    // Clears the item area, extended one pixel up and to the left,
                                    // with the renderer back color before the selected tab is
                                    // painted over it.
                                    gfx.FillRectangle(brush, tabPageItemRct.Left - 1, tabPageItemRct.Top - 1, tabPageItemRct.Width + 1, tabPageItemRct.Height + 1);
                                }
                                goto case ButtonState.Disabled;
                            case ButtonState.Disabled:
                                // The left edge is a quarter circle with a radius equal to the tab
                                // height. The 180 to 270 degree arc of a 2 * Height square runs
                                // from (Left + 4, Bottom) up to (right, Top). For Left 0 and
                                // Height 20 it goes from (4, 20) to (24, 0).
                                int right = rct.Left + 4 + rct.Height;
                                path.AddArc(rct.Left + 4, rct.Top, rct.Height * 2, (rct.Height * 2), 180, 90);
                                path.AddLine(right, rct.Top, rct.Right - 4, rct.Top);
                                // A 3-pixel diagonal cuts the top-right corner and the right side
                                // then runs down; CloseFigure adds the bottom edge back to the
                                // start of the arc.
                                path.AddLine(rct.Right - 4, rct.Top, rct.Right - 1, rct.Top + 2);
                                path.AddLine(rct.Right - 1, rct.Top + 2, rct.Right - 1, rct.Bottom);
                                path.CloseFigure();
                                // Vertical gradient from white to the tab color; a blend factor of
                                // 0.4 at the top puts the top edge 40 percent of the way to the
                                // tab color already.
                                using (LinearGradientBrush b = new LinearGradientBrush(rct, Color.White, isSelected ? selectedTabBackColor : tabBackColor, LinearGradientMode.Vertical))
                                {
                                    Blend cb = new Blend(2);
                                    cb.Factors = new[] { 0.4f, 1f };
                                    cb.Positions = new[] { 0f, 1f };
                                    b.Blend = cb;
                                    gfx.FillPath(b, path);
                                }
                                using (Pen pen = new Pen(isSelected ? selectedTabOuterBorderColor : tabOuterBorderColor))
                                {
                                    gfx.DrawPath(pen, path);
                                    if (isSelected)
                                    {
                                        // Two lines in the selected back color paint over the
                                        // bottom of the outline, so no border line separates the
                                        // selected tab from the area beneath it.
                                        pen.Color = selectedTabBackColor;
                                        gfx.DrawLine(pen, rct.Left + 1, rct.Bottom, rct.Right - 2, rct.Bottom);
                                        gfx.DrawLine(pen, rct.Left + 1, rct.Bottom + 1, rct.Right - 2, rct.Bottom + 1);
                                    }
                                    else
                                    {
                                        // An unselected tab instead gets a bottom line in the
                                        // darker border color that runs out to Right - 1.
                                        pen.Color = selectedTabOuterBorderColor;
                                        gfx.DrawLine(pen, rct.Left + 1, rct.Bottom, rct.Right - 1, rct.Bottom);
                                    }
                                }
                                FontStyle sty = isSelected ? FontStyle.Regular : FontStyle.Regular;
                                using (Font p = new Font(NeoTabPageItemsFont, sty))
                                {
                                    // Moves the text box 12 pixels right and 2 pixels down; the
                                    // text is centered in the space that is left.
                                    rct.X += 12;
                                    rct.Width -= 12;
                                    rct.Y += 2;
                                    rct.Height -= 2;
                                    using (Brush brush = new SolidBrush(color))
                                    {
                                        gfx.DrawString(tabPageText, p, brush, rct, sf);
                                    }
                                }
                                break;
                            // Hover draws the same outline, with its top line starting one pixel
                            // further right, but uses fixed RGB gradient and border colors. It
                            // does not clear the background and draws its text in the hover color.
                            case ButtonState.Hover:
                                right = rct.Left + 4 + rct.Height;
                                path.AddArc(rct.Left + 4, rct.Top, rct.Height * 2, (rct.Height * 2), 180, 90);
                                path.AddLine(right + 1, rct.Top, rct.Right - 4, rct.Top);
                                path.AddLine(rct.Right - 4, rct.Top, rct.Right - 1, rct.Top + 2);
                                path.AddLine(rct.Right - 1, rct.Top + 2, rct.Right - 1, rct.Bottom);
                                path.CloseFigure();
                                using (LinearGradientBrush b = new LinearGradientBrush(rct, Color.FromArgb(220, 226, 231), Color.FromArgb(162, 187, 226), LinearGradientMode.Vertical))
                                {
                                    Blend cb = new Blend(2);
                                    cb.Factors = new[] { 0.3f, 1f };
                                    cb.Positions = new[] { 0f, 1f };
                                    b.Blend = cb;
                                    gfx.FillPath(b, path);
                                }
                                using (Pen pen = new Pen(Color.FromArgb(153, 175, 212)))
                                {
                                    gfx.DrawPath(pen, path);
                                    // The bottom line uses the selected back color, as it does for
                                    // a selected tab.
                                    pen.Color = selectedTabBackColor;
                                    gfx.DrawLine(pen, rct.Left + 1, rct.Bottom, rct.Right - 1, rct.Bottom);
                                }
                                using (Font p = new Font(NeoTabPageItemsFont, FontStyle.Regular))
                                {
                                    rct.X += 12;
                                    rct.Width -= 12;
                                    rct.Y += 2;
                                    rct.Height -= 2;
                                    using (Brush brush = new SolidBrush(MouseOverTabPageItemForeColor))
                                    {
                                        gfx.DrawString(tabPageText, p, brush, rct, sf);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            gfx.SmoothingMode = sm;
        }

        /// <summary>
        /// Returns without drawing when the add button is off. Pressed reuses the Normal image, so
        /// only hover and disabled look different.
        /// </summary>
        public override void OnDrawSmartAddButton(Graphics gfx, Rectangle addButtonRct, ButtonState btnState)
        {
            if (!IsSupportSmartAddButton) return;
            switch (btnState)
            {
                case ButtonState.Normal:
                    gfx.DrawImage(Properties.Resources.tab_add_normal, addButtonRct);
                    break;
                case ButtonState.Hover:
                    gfx.DrawImage(Properties.Resources.tab_add_hover, addButtonRct);
                    break;
                case ButtonState.Pressed:
                    gfx.DrawImage(Properties.Resources.tab_add_normal, addButtonRct);
                    break;
                case ButtonState.Disabled:
                    gfx.DrawImage(Properties.Resources.tab_add_disabled, addButtonRct);
                    break;
            }
        }

        /// <summary>
        /// Follows the same scheme as the add button, using the close-button flag and the remove
        /// images.
        /// </summary>
        public override void OnDrawSmartCloseButton(Graphics gfx, Rectangle closeButtonRct, ButtonState btnState)
        {
            if (!IsSupportSmartCloseButton) return;
            switch (btnState)
            {
                case ButtonState.Normal:
                    gfx.DrawImage(Properties.Resources.tab_remove_normal, closeButtonRct);
                    break;
                case ButtonState.Hover:
                    gfx.DrawImage(Properties.Resources.tab_remove_hover, closeButtonRct);
                    break;
                case ButtonState.Pressed:
                    gfx.DrawImage(Properties.Resources.tab_remove_normal, closeButtonRct);
                    break;
                case ButtonState.Disabled:
                    gfx.DrawImage(Properties.Resources.tab_remove_disabled, closeButtonRct);
                    break;
            }
        }

        public override Int32 ItemObjectsDrawingMargin => INTEGERARRAY[0];

        public override Int32 TabPageItemsBetweenSpacing => INTEGERARRAY[1];

        /// <summary>
        /// BackColor is the constructor's backColor; the text colors are fixed, with disabled text
        /// in the system gray-text color.
        /// </summary>
        public override Color BackColor => COLORS[0];
        public override Color TabPageItemForeColor => COLORS[1];
        public override Color SelectedTabPageItemForeColor => COLORS[2];
        public override Color DisabledTabPageItemForeColor => COLORS[3];
        public override Color MouseOverTabPageItemForeColor => COLORS[4];
        public override Font NeoTabPageItemsFont => MY_FONT;
        /// <summary>
        /// The page-area offset uses 5 for all four DrawingOffset values.
        /// </summary>
        public override DrawingOffset TabPageAreaCornerOffset => OFFSETS[0];
        public override DrawingOffset TabPageItemsAreaOffset => OFFSETS[1];
        public override TabPageLayout NeoTabPageItemsSide => TabPageLayout.Normal;
        public override TabPageItemStyle NeoTabPageItemsStyle => TabPageItemStyle.Normal;
        public override void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Converts a hue in degrees, as Color.GetHue returns it, plus a saturation and value in
        /// 0..1, to an opaque RGB color by the chroma method.
        /// </summary>
        private static Color HsvToRgbColor(double hue, double saturation, double value)
        {
            // Scales the hue to 0..1, and the checks below clamp all three inputs into 0..1.
            hue /= 360;
            if (hue > 1)
            {
                hue = 1;
            }
            if (hue < 0)
            {
                hue = 0;
            }
            if (saturation > 1)
            {
                saturation = 1;
            }
            if (saturation < 0)
            {
                saturation = 0;
            }
            if (value > 1)
            {
                value = 1;
            }
            if (value < 0)
            {
                value = 0;
            }

            double chroma = value * saturation;
            // h1 picks one of six 60-degree sectors; x is the middle channel, which rises and
            // falls linearly across each sector.
            double h1 = 6 * hue; 
            double x = chroma * (1 - Math.Abs((h1 % 2) - 1));
            double r1 = 0;
            double g1 = 0;
            double b1 = 0;
            // Example: hue 180, saturation 1 and value 0.5 give chroma 0.5, h1 3 and x 0.5, so
            // sector 3 sets green and blue to 0.5 and the result is (0, 127, 127). A hue clamped
            // to 1 gives h1 6, which matches no case, so every channel equals m and the result is
            // a grey.
            switch ((int)Math.Floor(h1))
            {
                case 0:
                    r1 = chroma;
                    g1 = x;
                    break;
                case 1:
                    r1 = x;
                    g1 = chroma;
                    break;
                case 2:
                    g1 = chroma;
                    b1 = x;
                    break;
                case 3:
                    g1 = x;
                    b1 = chroma;
                    break;
                case 4:
                    r1 = x;
                    b1 = chroma;
                    break;
                case 5:
                    r1 = chroma;
                    b1 = x;
                    break;
            }

            // m raises every channel by the same amount so that the largest one equals value.
            double m = value - chroma;

            double r = r1 + m;
            double g = g1 + m;
            double b = b1 + m;

            // The cast truncates, so 0.5 becomes 127 rather than 128; the clamping keeps each
            // channel within 0..255.
            return Color.FromArgb(
                (int)(255 * r),
                (int)(255 * g),
                (int)(255 * b)
            );
        }
    }
}
