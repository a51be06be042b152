/*
 * A DataGridView that raises DragRowsStart when a left-button press on a row is followed by
 * movement outside the system drag rectangle. OnMouseDown records the pressed row, a drag box
 * centred on the press point and the press arguments, and OnMouseMove compares later positions
 * against that box. With AllowMultiRowDrag set, the base press handling is held back until
 * OnMouseUp replays it, so an existing multi-row selection stays intact while a drag may begin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren
{
    public class DNDDataGridView : ThemedDataGridView
    {
        public delegate void DragRowsStartEvent(Object sender, DragRowsStartEventArgs e);
        public class DragRowsStartEventArgs
        {
            public DragRowsStartEventArgs(IEnumerable<DataGridViewRow> rows)
            {
                this.Rows = rows;
            }
            public IEnumerable<DataGridViewRow> Rows { get; private set; }
        }
        public event DragRowsStartEvent DragRowsStart;
        public Boolean AllowMultiRowDrag { get; set; }
        private Rectangle dragBoxFromMouseDown;
        private int rowIndexFromMouseDown;
        private MouseEventArgs lastLeftMouseDownArgs;
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // RowIndex is -1 when the press lands on headers or empty space, which takes the
                // else branch and disables dragging.
                this.rowIndexFromMouseDown = HitTest(e.X, e.Y).RowIndex;
                if (this.rowIndexFromMouseDown != -1)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // For example, a 4x4 DragSize and a press at (100,50) give the box (98,48) to
                    // (102,52); only movement leaving it counts as a drag.
                    this.dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                    this.lastLeftMouseDownArgs = e;
                    // Skipping base.OnMouseDown keeps the grid from changing the selection now;
                    // OnMouseUp replays these arguments on release.
                    if (AllowMultiRowDrag) return;
                }
                else
                {
                    // Clearing both fields makes OnMouseMove's checks fail, so no drag starts from
                    // a press outside any row.
                    this.dragBoxFromMouseDown = Rectangle.Empty;
                    this.lastLeftMouseDownArgs = null;
                }
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // If this is a left click and we have multi selected, finally notice the click
            if (this.lastLeftMouseDownArgs != null && ((e.Button & MouseButtons.Left) == MouseButtons.Left) && AllowMultiRowDrag)
                base.OnMouseDown(this.lastLeftMouseDownArgs);
            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.lastLeftMouseDownArgs != null
                && ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                && this.dragBoxFromMouseDown != Rectangle.Empty
                && !this.dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                DataGridViewRow rowToMove = Rows[rowIndexFromMouseDown];
                // The pressed row is forced into the selection so it appears in SelectedRows when
                // multi-row drag collects them.
                rowToMove.Selected = true;
                DragRowsStartEvent handler = DragRowsStart;
                if (handler != null)
                {
                    List<DataGridViewRow> rows = new List<DataGridViewRow>();
                    if (AllowMultiRowDrag)
                    {
                        foreach (DataGridViewRow row in SelectedRows)
                        {
                            rows.Add(row);
                        }
                    }
                    else
                    {
                        rows.Add(rowToMove);
                    }
                    handler(this, new DragRowsStartEventArgs(rows));
                }
            }
            base.OnMouseMove(e);
        }
    }
}
