using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Translucent layer over the whole client area of the form that holds a sheet: it dims the
    /// form and takes the mouse input meant for the controls beneath it. A nested sheet's overlay
    /// takes over while this one is suspended.
    /// </summary>
    public class TransparentOverlay : Control
    {
        private readonly Control sheet;
        private TransparentOverlay successor;

        public TransparentOverlay(Control sheet)
        {
            this.sheet = sheet;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.FromArgb(96, Color.Black);
            Dock = DockStyle.Fill;
            TabStop = false;
        }

        /// <summary>
        /// Whether the layer dims the form.
        /// </summary>
        public bool OverlayVisible
        {
            get => Visible;
            set => Visible = value && successor == null;
        }

        /// <summary>
        /// Hides this layer while newOverlay (of a sheet shown from this one) is up.
        /// </summary>
        public void Suspend(TransparentOverlay newOverlay)
        {
            successor = newOverlay;
            Visible = false;
        }

        public void Resume()
        {
            successor = null;
            Visible = true;
            BringToFront();
            sheet.BringToFront();
        }
    }
}
