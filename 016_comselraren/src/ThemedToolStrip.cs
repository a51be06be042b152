/*
 * Tool strip that takes its colours and render mode from theme resource strings and keeps its
 * image-and-text buttons uniform. For buttons implementing IResizableToolStripItem, it puts each
 * word on its own line when AutoWrapText is on. It pads every such button with trailing newlines
 * to the same line count and then equalizes sizes. Adding or removing an item, a text change and
 * the AutoWrapText setter all run the steps in the order wrap, align, equalize. The changing flag
 * stops colour handlers from recursing. The changingTexts counter hides the strip's own text
 * rewrites from its TextChanged handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ThemedToolStrip : ToolStrip
    {
        private bool changing;
        private readonly EventHandler textChangedEventHandler;
        private int changingTexts;
        private Size imageScalingSize;
        private bool autoWrapText;

        public ThemedToolStrip()
        {
            textChangedEventHandler = Item_TextChanged;


            // Items is still empty here, so these setters only store values; the wrap and size
            // passes do real work once items arrive.
            AutoWrapText = true;
            EqualButtonSize = true;


            // Suppresses the colour-changed overrides while the theme is first applied, so each
            // assignment is not reapplied again.
            changing = true;

            Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripBackColor);
            Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripForeColor);
            Theming.SetProperty<ToolStripRenderMode>(v => RenderMode = v, DefaultResources.themeToolStripRenderMode);

            changing = false;
        }

        /// <summary>
        /// An outside BackColor change is overwritten by the theme value; if the resource is empty
        /// or unparsable, SetProperty does nothing and the outside value stays.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => BackColor = v, DefaultResources.themeToolStripBackColor);

                changing = false;
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            if (!changing)
            {
                changing = true;

                Theming.SetProperty(v => ForeColor = v, DefaultResources.themeToolStripForeColor);

                changing = false;
            }

            base.OnForeColorChanged(e);
        }

        public bool AutoWrapText
        {
            get => autoWrapText;
            set
            {
                autoWrapText = value;

                foreach (ToolStripItem item in Items)
                    if (IsResizableButton(item))
                        WrapItemText(item);

                AlignTexts();
                EqualizeButtonWidths();
            }
        }

        public bool EqualButtonSize { get; set; }

        /// <summary>
        /// Hides the base property: the getter returns the logical size, and the base receives it
        /// scaled by screen DPI relative to 96. For example, 16x16 at 144 DPI gives a factor of 1.5
        /// and a base size of 24x24. Items reading it through a ToolStrip-typed Parent get the
        /// scaled base value.
        /// </summary>
        public Size ImageScalingSize
        {
            get => imageScalingSize;
            set
            {
                imageScalingSize = value;

                float factor = CreateGraphics().DpiX / 96f;

                base.ImageScalingSize = new Size((int)(imageScalingSize.Width * factor), (int)(imageScalingSize.Height * factor));
            }
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);

            // Subscribed so that later text edits rewrap and realign; OnItemRemoved unsubscribes
            // the same delegate instance.
            e.Item.TextChanged += textChangedEventHandler;

            WrapItemText(e.Item);
            AlignTexts();
            EqualizeButtonWidths();
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            base.OnItemRemoved(e);

            e.Item.TextChanged -= textChangedEventHandler;

            AlignTexts();
            EqualizeButtonWidths();
        }


        /// <summary>
        /// A resizable button must implement IResizableToolStripItem, show ImageAndText, and have
        /// text that is not blank after trimming.
        /// </summary>
        private bool IsResizableButton(ToolStripItem item)
            => item is IResizableToolStripItem && item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText && !string.IsNullOrEmpty(item.Text?.Trim());


        private void Item_TextChanged(object sender, System.EventArgs e)
        {
            // A nonzero changingTexts means the change came from WrapItemText or AlignItemText, so
            // it is ignored to avoid re-entry.
            if (changingTexts == 0 && sender is ToolStripItem item && IsResizableButton(item))
            {
                WrapItemText(item);
                AlignTexts();
                EqualizeButtonWidths();
            }
        }


        private void WrapItemText(ToolStripItem item)
        {
            if (IsResizableButton(item) && !string.IsNullOrEmpty(item.Text))
            {
                // For example, "Save As" becomes "Save\nAs" with wrapping on, and back to "Save
                // As" with it off. Trim also drops AlignItemText's padding newlines, so AlignTexts
                // must run afterwards.
                string newText = AutoWrapText
                    ? item.Text.Trim().Replace(' ', '\n')
                    : item.Text.Trim().Replace('\n', ' ');
                if (newText != item.Text)
                {
                    ++changingTexts;
                    item.Text = newText;
                    --changingTexts;
                }
            }
        }


        private void EqualizeButtonWidths()
        {
            // With EqualButtonSize, the first pass finds the widest preferred width among
            // Equalized resizable buttons and the tallest height among all items. The second pass
            // sets AutoSize per SizeType and gives Equalized items that width and height. Items
            // without the interface count as AutoSize. An Equalized item gets w even if it is not
            // a resizable button, and w stays 0 when none qualifies.
            int w = 0, h = 0;

            // Redraw is suspended so the per-item resizes repaint once, at ResumeRedraw.
            RedrawControl.SuspendRedraw(this);

            Size size0 = new Size(0, 0);

            foreach (ToolStripItem item in Items)
            {
                ToolStripItemSizeType sizeType = item is IResizableToolStripItem resizable ? resizable.SizeType : ToolStripItemSizeType.AutoSize;

                Size size = item.GetPreferredSize(size0);

                if (EqualButtonSize)
                {
                    if (IsResizableButton(item) && sizeType == ToolStripItemSizeType.Equalized && size.Width > w)
                        w = size.Width;
                    if (size.Height > h)
                        h = size.Height;
                }
                else
                {
                    // Without equalizing, resizable buttons get their own preferred width,
                    // non-Equalized items their preferred height, and AutoSize is left as is.
                    if (IsResizableButton(item))
                        item.Width = size.Width;

                    if (sizeType != ToolStripItemSizeType.Equalized)
                        item.Height = size.Height;
                }
            }

            if (EqualButtonSize)
            {
                foreach (ToolStripItem item in Items)
                {
                    ToolStripItemSizeType sizeType = item is IResizableToolStripItem resizable ? resizable.SizeType : ToolStripItemSizeType.AutoSize;

                    switch (sizeType)
                    {
                        case ToolStripItemSizeType.AutoSize:
                            item.AutoSize = true;
                            break;
                        case ToolStripItemSizeType.Fixed:
                            item.AutoSize = false;
                            break;
                        case ToolStripItemSizeType.Equalized:
                            item.AutoSize = false;
                            item.Width = w;
                            item.Height = h;
                            break;
                    }
                }
            }

            RedrawControl.ResumeRedraw(this);
        }

        private void AlignTexts()
        {
            // Pads each resizable button to the largest newline count. For example, with
            // "Save\nAs" (one newline) and "Open" (none), "Open" becomes "Open\n", so the text
            // blocks have equal height.
            int lines = CountNumberOfTextLines();

            foreach (ToolStripItem item in Items)
                if (IsResizableButton(item))
                    AlignItemText(item, lines);
        }

        private void AlignItemText(ToolStripItem item, int lines)
        {
            if (!string.IsNullOrEmpty(item.Text))
            {
                // Old padding is stripped before recounting, so repeated calls do not pile up
                // newlines.
                string newText = item.Text.Trim('\n');
                for (int i = CountNumberOfLines(newText); i < lines; ++i)
                    newText += '\n';
                if (newText != item.Text)
                {
                    ++changingTexts;
                    item.Text = newText;
                    --changingTexts;
                }
            }
        }

        /// <summary>
        /// Returns the largest newline count among resizable buttons, which is one less than the
        /// line count; it is 0 when there are none.
        /// </summary>
        private int CountNumberOfTextLines()
        {
            int n = 0;

            foreach (ToolStripItem item in Items)
                if (IsResizableButton(item))
                {
                    int lines = CountNumberOfLines(item.Text.Trim('\n'));
                    if (lines > n)
                        n = lines;
                }

            return n;
        }

        /// <summary>
        /// Counts '\n' characters only, so "a\nb" gives 1; every caller compares values on this
        /// same scale.
        /// </summary>
        private int CountNumberOfLines(string text)
        {
            int lines = 0;

            foreach (char ch in text)
                if (ch == '\n')
                    ++lines;

            return lines;
        }
    }
}
