using System;
using System.Drawing;

namespace com.selraren
{
    /// <summary>
    /// Event data for drawing one part of a track bar.
    /// </summary>
    public class TrackBarDrawItemEventArgs : EventArgs
    {
        public TrackBarDrawItemEventArgs(Graphics graphics, Rectangle bounds, TrackBarItemState state)
        {
            Graphics = graphics;
            Bounds = bounds;
            State = state;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public TrackBarItemState State { get; }
    }
}
