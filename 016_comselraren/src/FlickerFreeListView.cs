using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Double-buffered list view, so updates do not flicker.
    /// </summary>
    public class FlickerFreeListView : ListView
    {
        public FlickerFreeListView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
