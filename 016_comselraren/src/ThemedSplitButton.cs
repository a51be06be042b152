/*
 * Adds a drop-down arrow to the themed button. The mouse-down override decides, from where the
 * left button was pressed, whether the press hit the arrow. Mouse-up then opens the menu, and the
 * click override uses the same flag to raise ButtonClick only for the main part before clearing
 * the flag. The paint override draws the arrow and divider in the space that the constructor's
 * right padding reserves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Themed button with a drop-down part at its right edge: a click on the main part raises
    /// ButtonClick, one on the arrow opens the menu of the items added with
    /// AddDropDownItemAndHandle.
    /// </summary>
    public class ThemedSplitButton : ThemedButton
    {
        private const int SplitWidth = 18;
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();
        private bool onArrow;

        public event EventHandler ButtonClick;

        public ThemedSplitButton()
        {
            Padding = new Padding(Padding.Left, Padding.Top, SplitWidth, Padding.Bottom);
        }

        public void AddDropDownItemAndHandle(string text, EventHandler handler)
        {
            var item = new ThemedToolStripMenuItem(text);
            item.Click += handler;
            dropDown.Items.Add(item);
        }

        public void ClearDropDownItems()
        {
            dropDown.Items.Clear();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The arrow counts only for the left button, with items present, and in the last
            // SplitWidth pixels; at Width 100 that is X 82 to 99.
            onArrow = e.Button == MouseButtons.Left && e.X >= Width - SplitWidth && dropDown.Items.Count > 0;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (onArrow)
            {
                dropDown.Show(this, new Point(0, Height));
            }
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!onArrow)
            {
                ButtonClick?.Invoke(this, e);
            }
            onArrow = false;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // At Width 100 and Height 30, x is 87 and y is 13. This gives a downward triangle from
            // (87,13) to (95,13) with its tip at (91,17), and the divider lies at X 82.
            int x = Width - SplitWidth / 2 - 4, y = Height / 2 - 2;
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
            }
            pevent.Graphics.DrawLine(SystemPens.ControlDark, Width - SplitWidth, 4, Width - SplitWidth, Height - 5);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
