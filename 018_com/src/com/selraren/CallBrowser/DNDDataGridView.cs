using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class DNDDataGridView : ThemedDataGridView
    {
        public class DragRowsStartEventArgs
        {

            public DragRowsStartEventArgs(IEnumerable<DataGridViewRow> rows)
            {
                Rows = rows;
            }

            public IEnumerable<DataGridViewRow> Rows { get; private set; }
        }

        public delegate void DragRowsStartEvent(object sender, DragRowsStartEventArgs e);

        public event DragRowsStartEvent DragRowsStart;

        public bool AllowMultiRowDrag { get; set; }

        /// <summary>
        /// Centred on the press point: with a 4x4 drag size and a press at (100,50), the box covers
        /// x 98..101, so moving to x=102 starts a drag.
        /// </summary>
        Rectangle dragBoxFromMouseDown;
        int rowIndexFromMouseDown;
        MouseEventArgs lastLeftMouseDownArgs;


        protected override void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {

                rowIndexFromMouseDown = HitTest(e.X, e.Y).RowIndex;
                // HitTest gives -1 over headers or empty space; then no drag is tracked and the
                // press goes straight to the base class.
                if (rowIndexFromMouseDown != -1)
                {
                    // Remember the point where the mouse down occurred. The DragSize indicates
                    // the size that the mouse can move before a drag event should be started.                
                    Size dragSize = SystemInformation.DragSize;

                    // Create a rectangle using the DragSize.
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize );
                    // In multi-row mode base.OnMouseDown is held back so a press on a selected row
                    // keeps the selection for dragging; these args replay it on mouse up.
                    lastLeftMouseDownArgs = e;

                    // If AllowMultiRowDrag is true, delay MouseDown event processing until we know, that the
                    // dragging of the row(s) should actually be started on mouse move.
                    if (AllowMultiRowDrag)
                        return;

                }
                else
                {
                    // Reset the rectangle if the mouse is not over a row.
                    dragBoxFromMouseDown = Rectangle.Empty;
                    lastLeftMouseDownArgs = null;
                }
            }

            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // fire the delayed MouseDown process, if the mouse up occurs too early for a DND event.
            if( (lastLeftMouseDownArgs != null)                     // only if left mouse down event was delayed
                && ((e.Button & MouseButtons.Left) == MouseButtons.Left) // only for left mouse up
                && AllowMultiRowDrag)                               // just, because it shouldn't get here otherwise:)
                base.OnMouseDown(lastLeftMouseDownArgs);

            base.OnMouseUp(e);
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            // send a DragRowsStart event, if mouse button is still pressed, a mouse down event has
            // been recognized before moving the mouse and that starting point has been moved outside of the
            // allowed drag rectangle.
            if ((lastLeftMouseDownArgs != null)                               // set at mouse down event
                && ((e.Button & MouseButtons.Left) == MouseButtons.Left)    // left button still pressed
                && (dragBoxFromMouseDown != Rectangle.Empty)                // base position recognized
                && (!dragBoxFromMouseDown.Contains(e.X, e.Y)))              // mouse moved outside of allowed drag area
            {


                DataGridViewRow row = Rows[rowIndexFromMouseDown];
                // Selecting the pressed row puts it in SelectedRows, because its click may have
                // been held back with the mouse down.
                row.Selected = true;

                // fire the DragRowsStart event
                DragRowsStartEvent handler = DragRowsStart;
                // Reading the event into a local first means an unsubscribe after the null check
                // cannot cause a null call.
                if (handler != null)
                {

                    // A fresh list per event holds the rows as they stood when the drag began.
                    List<DataGridViewRow> row_list = new List<DataGridViewRow>();
                    if (AllowMultiRowDrag)
                    {
                        foreach (DataGridViewRow drow in SelectedRows)
                            row_list.Add(drow);
                    }
                    else
                    {
                        row_list.Add(row);
                    }


                    handler(this, new DragRowsStartEventArgs(row_list));
                    

                }

            }

            base.OnMouseMove(e);
        }
    }
}
