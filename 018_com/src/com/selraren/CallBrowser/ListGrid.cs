/*
 * Binds a grid of call recordings to a SqlDataset and keeps the grid's rows, column layout, sort,
 * colours and selection in step with that dataset. The grid asks for cell text through
 * CellValueNeeded and is given a row count, while the dataset reports new row counts back through
 * the Invalidate callback passed to it in Init. A ReaderWriterLock guards the dataset reference:
 * only Init, Stop, Update and sorting take the writer lock, and every read takes the reader lock.
 * Because row positions change on refresh and re-sort, the selection and current row are saved as
 * uid strings and restored by uid. The constructor creates no dataset, so Init must run before
 * data, filters or the WhereClauseChanged event appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.CallBrowser
{
    public class ListGrid : IDisposable
    {
        /// <summary>
        /// Grid this class drives; Dispose detaches the handlers and sets it to null, after which
        /// no other member may be used.
        /// </summary>
        private DNDDataGridView grid;
        /// <summary>
        /// Current data source, or null before Init, after Stop and after Dispose; read it only
        /// under datasetLock.
        /// </summary>
        private SqlDataset dataset;
        /// <summary>
        /// Reader lock for any use of the dataset, writer lock only when the reference is replaced
        /// or disposed or the view's sort is changed; reader locks nest on one thread.
        /// </summary>
        private ReaderWriterLock datasetLock;
        private CallBrowserForm cb;
        private CallBrowserForm.Session session;
        private RecordingsControl owner;
        /// <summary>
        /// These four flags are set only by BuildWhereClause and BuildPeriod and feed FilterActive,
        /// RestrictedFilterActive and the WhereClauseChanged arguments.
        /// </summary>
        private bool haveWhereClause;
        private bool haveRestrictedWhereClause;
        private bool havePeriod;
        private bool haveRestrictedPeriod;
        private readonly ColumnDefinition colDefs;
        /// <summary>
        /// Uid strings of the rows selected at the last debounced save, re-applied by
        /// RestoreRowSelection after the rows move.
        /// </summary>
        private ArrayList selectedUids;
        /// <summary>
        /// Uid string of the current row; null or empty means there is no current row to restore.
        /// </summary>
        private string activeUid = string.Empty;
        private bool invalidateEnabled = true;
        /// <summary>
        /// The two handlers are kept as fields so Invalidate and Dispose can remove and re-add the
        /// very delegates the constructor attached.
        /// </summary>
        private readonly EventHandler selectionChangedEventHandler;
        private readonly EventHandler currentCellChangedEventHandler;
        /// <summary>
        /// Restarted on every selection change so SaveRowSelection and CountSelectedRows run once
        /// after changes stop for 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer selectionChangedDebounceTimer;

        /// <summary>
        /// Theme colours for row formatting, loaded once in the constructor and chosen per row by
        /// grid_CellFormatting according to call direction and call type.
        /// </summary>
        private Color inboundLicenseLimitBackColor;
        private Color outboundLicenseLimitBackColor;
        private Color inboundNotConnectedForeColor;
        private Color outboundNotConnectedForeColor;
        private Color inboundCryptBackColor;
        private Color outboundCryptBackColor;
        private Color cryptSelectedBackColor;
        private Color inboundFaxForeColor;
        private Color outboundFaxForeColor;

        private Color inboundForeColor;
        private Color outboundForeColor;
        private Color inboundBackColor;
        private Color outboundBackColor;


        /// <summary>
        /// Wires this object to the grid's events, loads theme colours and applies the filters; the
        /// dataset stays null here, so SetWhereClause below changes nothing until Init builds one.
        /// </summary>
        public ListGrid(DNDDataGridView dataGridView, string whereClause, TimeSpan period, string restrictedWherClause, TimeSpan restrictedPeriod, CallBrowserForm cb, RecordingsControl owner)
        {
            this.dataset = null;
            this.datasetLock = new ReaderWriterLock();

            this.cb = cb;
            this.session = cb.CurrentSession;
            this.owner = owner;
            this.colDefs = session.ColumnDefinitions;

            this.grid = dataGridView;
            this.selectionChangedEventHandler = new EventHandler(dataGrid_SelectionChanged);
            this.currentCellChangedEventHandler = new EventHandler(datagrid_CurrentCellChanged);
            this.grid.SelectionChanged += selectionChangedEventHandler;
            this.grid.CurrentCellChanged += currentCellChangedEventHandler;
            this.grid.MouseDown += new MouseEventHandler(this.grid_MouseDown);
            this.grid.DoubleClick += new EventHandler(this.grid_MouseDouble);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            this.grid.MouseClick += new MouseEventHandler(this.grid_MouseClick);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellValueNeeded += new DataGridViewCellValueEventHandler(this.grid_CellValueNeeded);
            this.grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            this.grid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.grid_RowPostPaint);
            this.grid.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grid_ColumnWidthChanged);
            this.grid.DragRowsStart += new DNDDataGridView.DragRowsStartEvent(this.grid_DragRowsStart);
            this.grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
            // Drags start from DragRowsStart, which hands over one file per dragged row.
            this.grid.AllowMultiRowDrag = false;

            Theming.SetProperty(v => inboundLicenseLimitBackColor = v, DefaultResources.themeCallBrowserDataGridViewInboundLicenseLimitBackColor);
            Theming.SetProperty(v => outboundLicenseLimitBackColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundLicenseLimitBackColor);
            Theming.SetProperty(v => inboundNotConnectedForeColor = v, DefaultResources.themeCallBrowserDataGridViewInboundNotConnectedForeColor);
            Theming.SetProperty(v => outboundNotConnectedForeColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundNotConnectedForeColor);
            Theming.SetProperty(v => inboundCryptBackColor = v, DefaultResources.themeCallBrowserDataGridViewInboundCryptBackColor);
            Theming.SetProperty(v => outboundCryptBackColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundCryptBackColor);
            Theming.SetProperty(v => cryptSelectedBackColor = v, DefaultResources.themeCallBrowserDataGridViewCryptSelectedBackColor);
            Theming.SetProperty(v => inboundFaxForeColor = v, DefaultResources.themeCallBrowserDataGridViewInboundFaxForeColor);
            Theming.SetProperty(v => outboundFaxForeColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundFaxForeColor);

            Theming.SetProperty(v => inboundBackColor = v, DefaultResources.themeCallBrowserDataGridViewInboundBackColor);
            Theming.SetProperty(v => outboundBackColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundBackColor);
            Theming.SetProperty(v => inboundForeColor = v, DefaultResources.themeCallBrowserDataGridViewInboundForeColor);
            Theming.SetProperty(v => outboundForeColor = v, DefaultResources.themeCallBrowserDataGridViewOutboundForeColor);

            // 100 ms debounce interval: a drag across ten rows within that time gives a single
            // save and count.
            selectionChangedDebounceTimer = new System.Windows.Forms.Timer { Interval = 100 };
            selectionChangedDebounceTimer.Tick += selectionChangedDebounceTimer_Tick;

            // With no dataset yet this call returns at once, so the filter flags stay false until
            // Init.
            SetWhereClause(whereClause, period, restrictedWherClause, restrictedPeriod);
        }

        /// <summary>
        /// Releases the dataset, detaches the grid handlers and disposes the debounce timer;
        /// removing a freshly created delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
        public void Dispose()
        {
            DisposeDataset();

            if (this.grid != null)
            {
                this.grid.SelectionChanged -= selectionChangedEventHandler;
                this.grid.CurrentCellChanged -= currentCellChangedEventHandler;
                this.grid.MouseDown -= new MouseEventHandler(this.grid_MouseDown);
                this.grid.DoubleClick -= new EventHandler(this.grid_MouseDouble);
                this.grid.KeyDown -= new KeyEventHandler(this.grid_KeyDown);
                this.grid.MouseClick -= new MouseEventHandler(this.grid_MouseClick);
                this.grid.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
                this.grid.CellValueNeeded -= new DataGridViewCellValueEventHandler(this.grid_CellValueNeeded);
                this.grid.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
                this.grid.RowPostPaint -= new DataGridViewRowPostPaintEventHandler(this.grid_RowPostPaint);
                this.grid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(this.grid_ColumnWidthChanged);
                this.grid.DataError -= new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_DataError);
                this.grid = null;
            }

            if (this.selectionChangedDebounceTimer != null)
            {
                this.selectionChangedDebounceTimer.Stop();
                this.selectionChangedDebounceTimer.Dispose();
                this.selectionChangedDebounceTimer = null;
            }
        }

        /// <summary>
        /// Replaces the dataset under the writer lock so no reader sees a half-built one, then
        /// builds columns and sort from it and raises WhereClauseChanged with the new filter flags.
        /// </summary>
        public void Init(string whereClause, TimeSpan period, string restrictedWhereClause, TimeSpan restrictedPeriod)
        {
            try
            {
                this.datasetLock.AcquireWriterLock(Timeout.Infinite);
                this.grid.RowCount = 0;     // make the grid digest any trigger on updating the grid
                this.DisposeDataset();  // ensure the dataset is disposed here, not in some worker thread
                // Passing Invalidate lets the dataset tell the grid its new row count whenever the
                // data changes.
                this.dataset = new SqlDataset(cb, BuildWhereClause(whereClause, restrictedWhereClause), BuildPeriod(period, restrictedPeriod), this.Invalidate);
            }
            finally
            {
                this.datasetLock.ReleaseWriterLock();
            }
            // Runs after the writer lock is released because it takes a reader lock of its own.
            this.SetColumnLayout();
            this.OnWhereClauseChanged();
        }

        /// <summary>
        /// Disposes the dataset under the writer lock; later calls that need a dataset fall back to
        /// their empty results until Init runs again.
        /// </summary>
        public void Stop()
        {
            try
            {
                this.datasetLock.AcquireWriterLock(Timeout.Infinite);
                this.DisposeDataset();
            }
            finally
            {
                this.datasetLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// A reader lock is enough here and in Resume because the dataset reference is only used,
        /// not replaced.
        /// </summary>
        public void Suspend()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    this.dataset.Suspend();
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        public void Resume()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    this.dataset.Resume();
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }


        /// <summary>
        /// Asks the dataset to refresh its table; the call is skipped when this thread already
        /// holds either lock, since asking for the writer lock while holding the reader lock on the
        /// same thread would wait for itself.
        /// </summary>
        public void Update()
        {
            if (!this.datasetLock.IsReaderLockHeld && !this.datasetLock.IsWriterLockHeld)
            {
                try
                {
                    this.datasetLock.AcquireWriterLock(Timeout.Infinite);
                    // With invalidation turned off or no dataset, the update is not run.
                    if (this.InvalidateEnabled && this.dataset != null)
                    {
                        this.dataset.UpdateTable();
                    }
                }
                finally
                {
                    this.datasetLock.ReleaseWriterLock();
                }
            }
        }

        /// <summary>
        /// Turning this back on calls Update at once so changes held back while it was off reach
        /// the grid; the grid monitor is the same one Invalidate takes, so the flag cannot flip
        /// mid-redraw.
        /// </summary>
        public bool InvalidateEnabled
        {
            get => this.invalidateEnabled;
            set
            {
                lock (this.grid)
                {
                    this.invalidateEnabled = value;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// Clears the field before disposing so any later read sees null rather than a disposed
        /// dataset; Init and Stop call it under the writer lock.
        /// </summary>
        private void DisposeDataset()
        {
            SqlDataset d = this.dataset;
            this.dataset = null;
            if (d == null)
                return;
            d.Dispose();
        }

        /// <summary>
        /// Callback from the dataset with its new row count: resizes the grid, widens the row
        /// header to fit the numbers, then re-applies the saved selection and current row by uid.
        /// </summary>
        private void Invalidate(int rowCount)
        {
            lock (this.grid)
            {
                if (this.InvalidateEnabled)
                {
                    this.grid.SuspendLayout();
                    // The cell and selection handlers are detached while RowCount changes, so the
                    // grid's own reselection during resizing does not overwrite the saved
                    // activeUid and selectedUids.
                    this.grid.CurrentCellChanged -= this.currentCellChangedEventHandler;
                    this.grid.SelectionChanged -= this.selectionChangedEventHandler;
                    selectionChangedDebounceTimer.Stop();

                    // When shrinking, the count first drops to 0 so the grid discards every old
                    // row before taking the new count, e.g. 500 rows then 200 gives 500, 0, 200.
                    if (this.grid.RowCount > rowCount)
                    {
                        this.grid.RowCount = 0;
                    }
                    this.grid.RowCount = rowCount;

                    this.grid.CurrentCellChanged += currentCellChangedEventHandler;
                    this.grid.SelectionChanged += selectionChangedEventHandler;

                    Size s;
                    using (Graphics g = this.grid.CreateGraphics())
                    {
                        // Measures the wider of the count and "100000", so the header always fits
                        // at least six digits; 2500000 rows measures "2500000" instead, and 20
                        // pixels are added for margins.
                        s = TextRenderer.MeasureText(g, rowCount > 100000 ? rowCount.ToString() : "100000", this.grid.Font, new Size(Int32.MaxValue, Int32.MaxValue), TextFormatFlags.NoPadding);
                    }
                    this.grid.RowHeadersWidth = s.Width + 20;
                    this.grid.Invalidate();
                    RestoreRowSelection();
                    GetAndShowFingerprintStatusOfActiveRow();
                    this.grid.ResumeLayout();
                    // Raises SelectionChanged with the count left after the selection is restored.
                    this.CountSelectedRows();
                }
            }
        }

        /// <summary>
        /// Width for a named column from the shown-column list: a name met before the separator
        /// gets its configured width or 0 when not visible to the user; reaching the separator
        /// first gives 0; a name not found gives 6.
        /// </summary>
        private int GetColumnWidth(string colName, out bool allowWidthAdjustment)
        {
            int width = 6;
            allowWidthAdjustment = true; // default with symetric change
            foreach (var id in colDefs.ShowColumns)
            {
                if (id == ColumnDefinition.ColumnNames._separator)
                {
                    //  dont't show the extension field here, because the workbench allows to change the configuration field. Then it need to be compatible
                    width = 0;
                    break;
                }
                if (colDefs.ColName(id).CompareTo(colName) == 0)
                {
                    width = colDefs.IsVisibleForUser(id) ? colDefs.ColWidth(id, out allowWidthAdjustment) : 0;
                    break;
                }
            }
            // Nonzero widths are raised to at least 6 pixels, so a configured 3 becomes 6 while 0
            // keeps the column hidden.
            if (width > 0 && width < 6)
                width = 6;
            return width;
        }








        /// <summary>
        /// Counts the columns in the shown list, which SetColumnLayout turns into one grid column
        /// each.
        /// </summary>
        private int ShownColumnsCount
        {
            get { return this.colDefs.ShowColumns.Length; }
        }

        private string NameOfCol(int idx)
        {
            var enumValue = this.colDefs.ColEnum(idx);
            return colDefs.ColName(enumValue);
        }

        /// <summary>
        /// Rebuilds the grid columns from the shown list, adds a trailing fill column, then applies
        /// the stored sort to the dataset view and marks the sorted header.
        /// </summary>
        private void SetColumnLayout()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    this.grid.Columns.Clear();
                    // Grid column x is built from shown column x, and grid_CellValueNeeded reads
                    // data column x for it, so the two orders have to match.
                    for (int x = 0; x < ShownColumnsCount; x++)
                    {
                        var width = this.GetColumnWidth(NameOfCol(x), out var allowWidthAdjustment);
                        DataGridViewColumn col = this.colDefs.CreateDataGridViewColumn(x, this.grid.ColumnHeadersDefaultCellStyle.Font, allowWidthAdjustment, width);
                        this.grid.Columns.Add(col);
                    }
                    DataGridViewColumn column;
                    // Unbound filler that takes the remaining width; the handlers that compare
                    // ColumnIndex with Columns.Count - 1 skip it.
                    column = new DataGridViewTextBoxColumn();
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.grid.Columns.Add(column);

                    string colName;
                    ColumnLayoutModel.SortOrderEnum sort;
                    try
                    {
                        var columnLayout = this.cb.Store.ColumnLayout;
                        colName = this.session.ColumnDefinitions.ColName(columnLayout.SortColumn);
                        sort = columnLayout.SortOrder;
                    }
                    catch
                    {
                        // Any failure reading the stored layout falls back to setupTime, newest
                        // first.
                        colName = "setupTime";
                        sort = ColumnLayoutModel.SortOrderEnum.Descending;
                    }
                    string order = sort == ColumnLayoutModel.SortOrderEnum.Ascending ? "ASC" : "DESC";
                    // Sort strings always have the form "[name] ASC" or "[name] DESC", which
                    // ParseColumnSort and grid_ColumnHeaderMouseClick take apart by splitting on
                    // ']'.
                    this.dataset.DataView.Sort = "[" + colName + "] " + order;
                    this.grid.Columns[colName].HeaderCell.SortGlyphDirection = sort == ColumnLayoutModel.SortOrderEnum.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Saves the current sort and the width of each visible named column to the store and to
        /// the session's column definitions; the unnamed filler column and zero-width columns are
        /// left out.
        /// </summary>
        public void SaveColumnLayout()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    var sortOrder = ColumnLayoutModel.SortOrderEnum.Ascending;
                    var sortColumn = ParseColumnSort(this.dataset.DataView.Sort, out sortOrder);
                    var columnLayout = new ColumnLayoutModel() { SortColumn = sortColumn, SortOrder = sortOrder };

                    foreach (DataGridViewColumn column in this.grid.Columns)
                    {
                        string name = column.Name;
                        if (name != null && name.Length > 0)
                        {
                            var id = session.ColumnDefinitions.ColEnum(name);
                            if (column.Width > 0)
                            {
                                columnLayout.ColumnWidths.Add(new ColumnWidthModel() { ColumnId = id, Width = column.Width });
                                session.ColumnDefinitions.SetWidth(id, column.Width);
                            }
                        }

                    }
                    this.cb.Store.ColumnLayout = columnLayout;
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Splits a sort string at ']': "[setupTime] DESC" gives "[setupTime" and " DESC", hence
        /// column setupTime and Descending; "[uid]" has an empty tail and defaults to ASC.
        /// </summary>
        private static ColumnDefinition.ColumnNames ParseColumnSort(string sortString, out ColumnLayoutModel.SortOrderEnum sortOrder)
        {
            var parts = sortString.Split(']');
            var sortColStr = parts[0].Substring(1);
            if (parts[1] == null || parts[1].Length == 0)
                parts[1] = "ASC";
            var order = parts[1].Trim();
            var colDefinition = new ColumnDefinition();
            // Any order text other than exactly "ASC" counts as Descending.
            sortOrder = order.CompareTo("ASC") == 0 ? ColumnLayoutModel.SortOrderEnum.Ascending : ColumnLayoutModel.SortOrderEnum.Descending;

            return colDefinition.ColEnum(sortColStr);
        }

        /// <summary>
        /// True for RC4 and for each of the listed VAW formats; grid_CellFormatting uses it to pick
        /// the encrypted back colour.
        /// </summary>
        private static bool IsEncryptedCall(ColumnDefinition.Obift ext)
        {
            if (ext == ColumnDefinition.Obift.RC4 ||
                ext == ColumnDefinition.Obift.VAW_G711 ||
                ext == ColumnDefinition.Obift.VAW_PCM ||
                ext == ColumnDefinition.Obift.VAW_GSM ||
                ext == ColumnDefinition.Obift.VAW_MP3 ||
                ext == ColumnDefinition.Obift.VAW_MP3HQ ||
                ext == ColumnDefinition.Obift.VAW_RTP)
                return true;
            return false;
        }

        /// <summary>
        /// Having a handler keeps the grid from showing its default error dialog when a cell value
        /// cannot be used.
        /// </summary>
        private void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Colours a row from its dataset fields: direction sets the base colours, then
        /// license-limit type "x", zero samples, encryption and fax type "f" override them as the
        /// branches below choose.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                // No row colouring while the call-type icon column is shown.
                if (this.dataset != null && !this.colDefs.IsShown(ColumnDefinition.ColumnNames._callType))
                {
                    try
                    {
                        Color effectiveForeColor = Color.Empty;
                        Color effectiveBackColor = Color.Empty;
                        // The grid row index is used as the view index, since grid rows are filled
                        // from the view in the same order.
                        System.Data.DataRowView row = dataset.DataView[e.RowIndex];
                        ColumnDefinition.Obift obift = (ColumnDefinition.Obift)(EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)row["obift"];
                        CallOrigination.Direction direction = ((CallOrigination)row["origination"]).Value;
                        string callType = (string)row["callType"];
                        long samples = (long)row["sampleCount"];
                        if (direction == CallOrigination.Direction.In)
                        {
                            effectiveBackColor = inboundBackColor;
                            effectiveForeColor = inboundForeColor;
                        }
                        else
                        {
                            effectiveBackColor = outboundBackColor;
                            effectiveForeColor = outboundForeColor;
                        }
                        if (callType.CompareTo("x") == 0)
                        {
                            // A license-limited call keeps the direction's fore colour and only
                            // changes the background.
                            effectiveBackColor = (direction == CallOrigination.Direction.In) ? inboundLicenseLimitBackColor : outboundLicenseLimitBackColor;
                        }
                        else if (samples == 0)
                        {
                            e.CellStyle.ForeColor = (direction == CallOrigination.Direction.In) ? inboundNotConnectedForeColor : outboundNotConnectedForeColor;
                        }
                        else
                        {
                            if (IsEncryptedCall(obift))
                            {
                                var currentRow = this.grid.CurrentRow;
                                // The current row gets the selected encrypted colour; other
                                // encrypted rows get the colour for their direction.
                                effectiveBackColor = (currentRow != null && e.RowIndex == currentRow.Index) ? cryptSelectedBackColor : ((direction == CallOrigination.Direction.In) ? inboundCryptBackColor : outboundCryptBackColor);
                            }
                            if (callType.CompareTo("f") == 0)
                            {
                                effectiveForeColor = (direction == CallOrigination.Direction.In) ? inboundFaxForeColor : outboundFaxForeColor;
                            }
                        }
                        // Color.Empty means no choice was made, so the grid's style stays as it
                        // is.
                        if (effectiveBackColor != Color.Empty)
                            e.CellStyle.BackColor = effectiveBackColor;
                        if (effectiveForeColor != Color.Empty)
                            e.CellStyle.ForeColor = effectiveForeColor;
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // just ignore
                    }
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Supplies each cell from the view row with the same index, turned into display form by
        /// the column definitions; the filler column and rows past the view's end stay empty.
        /// </summary>
        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null && e.ColumnIndex < this.grid.Columns.Count - 1)
                {
                    try
                    {
                        e.Value = this.colDefs.GetDataGridViewCellValue(e.ColumnIndex, this.dataset.DataView[e.RowIndex][e.ColumnIndex]);
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                        // just ignore
                    }
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the header, leaving a 12-pixel margin on
        /// the left; row 0 shows as 1.
        /// </summary>
        private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.LineLimit;
            var bounds = new RectangleF(12, e.RowBounds.Y, this.grid.RowHeadersWidth - 12, e.RowBounds.Height);
            e.Graphics.DrawString((e.RowIndex + 1).ToString(),
                this.grid.Font,
                new SolidBrush(this.grid.RowHeadersDefaultCellStyle.ForeColor), bounds, sf);
        }

        /// <summary>
        /// Toggles sorting on a clicked header: a column not currently ascending becomes ascending,
        /// an ascending one becomes descending, and the previous sort column loses its glyph.
        /// </summary>
        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Writer lock because the view's sort order, and thus every row index, changes.
                this.datasetLock.AcquireWriterLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    if (e.ColumnIndex < this.grid.Columns.Count - 1 && this.grid.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                    {
                        var sortDir = this.grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection;
                        const char Split = ']';

                        try
                        {
                            // Gets the old sort column from "[name] ORDER"; if it cannot be found
                            // the glyph reset is simply skipped.
                            string sortColName = this.dataset.DataView.Sort.Split(Split)[0].Substring(1);
                            this.grid.Columns[sortColName].HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                        catch
                        {
                        }
                        if (sortDir != SortOrder.Ascending)
                        {
                            this.grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            this.dataset.DataView.Sort = "[" + this.grid.Columns[e.ColumnIndex].Name + "] ASC";
                        }
                        else
                        {
                            this.grid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            this.dataset.DataView.Sort = "[" + this.grid.Columns[e.ColumnIndex].Name + "] DESC";
                        }
                        this.grid.Invalidate();
                        // Rows have moved, so the saved selection is re-applied by uid.
                        RestoreRowSelection();
                        GetAndShowFingerprintStatusOfActiveRow();
                    }
                }
            }
            finally
            {
                this.datasetLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Keeps the session's column definitions in step as the user drags a column border; zero
        /// widths and unnamed columns are ignored.
        /// </summary>
        private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            string name = e.Column.Name;
            if (!string.IsNullOrEmpty(name))
            {
                var id = this.session.ColumnDefinitions.ColEnum(name);
                if (e.Column.Width > 0)
                {
                    this.session.ColumnDefinitions.SetWidth(id, e.Column.Width);
                }
            }
        }

        private void grid_MouseDouble(object sender, EventArgs e)
        {
            // Perform the replay only when requested by the user.
            if (!this.owner.ExecuteActiveRecording(false, false, false))
            {
                this.owner.InvokeLogin();
            }
        }

        /// <summary>
        /// Handles Delete, Return and F2 only when no modifier key is pressed; a false result from
        /// delete or replay leads to a login prompt, while F2 never does.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            bool logon = true;
            if (e.Handled == false && e.Alt == false && e.Control == false && e.Shift == false)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        e.Handled = true;
                        logon = this.owner.DeleteSelectedRecordings();
                        break;

                    case Keys.Return:
                        // Perform the replay only when requested by the user.
                        e.Handled = true;
                        logon = this.owner.ExecuteActiveRecording(false, false, false);
                        break;
                    case Keys.F2:
                        e.Handled = true;
                        this.owner.ShowRecordEditingControl(true);
                        break;
                    default:
                        break;
                }
            }
            if (!logon)
                this.owner.InvokeLogin();
        }

        /// <summary>
        /// Restarting the timer pushes the save back until selection changes pause for the timer
        /// interval.
        /// </summary>
        private void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            selectionChangedDebounceTimer.Stop();
            selectionChangedDebounceTimer.Start();
        }

        private void selectionChangedDebounceTimer_Tick(object sender, EventArgs e)
        {
            selectionChangedDebounceTimer.Stop();
            SaveRowSelection();
            CountSelectedRows();
        }


        /// <summary>
        /// The current row is saved and the fingerprint state shown at once, without the debounce
        /// used for the selection.
        /// </summary>
        private void datagrid_CurrentCellChanged(object sender, EventArgs e)
        {
            SaveActiveRow();
            GetAndShowFingerprintStatusOfActiveRow();
        }

        /// <summary>
        /// On a right click over a cell: clicking inside the selection keeps all of it and only
        /// moves the current cell, while clicking outside it selects just the clicked row.
        /// </summary>
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool isMarkedRow = false;
                DataGridView.HitTestInfo hit;
                // Row indexes are recorded before CurrentCell changes, so the earlier multi-row
                // selection can be set again afterwards.
                var selectedRows = new ArrayList();

                hit = this.grid.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    // Remind all selected rows.
                    foreach (DataGridViewRow row in this.grid.SelectedRows)
                    {
                        selectedRows.Add(row.Index);
                        if (row.Index == hit.RowIndex)
                        {
                            isMarkedRow = true;
                        }
                    }
                    if (isMarkedRow == false)
                    {
                        // Clear all previous selected rows and mark only the current one.
                        this.grid.ClearSelection();
                        this.grid.Rows[hit.RowIndex].Selected = true;
                    }
                    this.grid.CurrentCell = this.grid[hit.ColumnIndex, hit.RowIndex];
                    if (isMarkedRow == true)
                    {
                        foreach (int selectedRow in selectedRows)
                        {
                            this.grid.Rows[selectedRow].Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A click stops any download and playback and refreshes the editing control; a false
        /// result leads to a login prompt.
        /// </summary>
        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            this.owner.DownloadStop();
            owner.PlayerStop();
            if (!this.owner.UpdateRecordEditingControl(false))
            {
                this.owner.InvokeLogin();
            }
        }

        /// <summary>
        /// Starts a copy drag with one virtual file per dragged row that has a uid; each file's
        /// content is built only when the drop target reads it.
        /// </summary>
        private void grid_DragRowsStart(object sender, DNDDataGridView.DragRowsStartEventArgs e)
        {
            var vfd = new VirtualFileDataObject(null, null);

            List<VirtualFileDataObject.FileDescriptor> columns = new List<VirtualFileDataObject.FileDescriptor>();
            foreach (DataGridViewRow row in e.Rows)
            {
                var o = this.GetRowObject(row, "uid", false);
                if (o != null)
                {
                    var uid = (System.UInt64)o;
                    columns.Add(new VirtualFileDataObject.FileDescriptor()
                    {
                        Name = this.owner.GetExportableFileName(uid),
                        StreamContents = stream =>
                        {
                            string tempFileName = null;
                            try
                            {
                                // Fields are fetched by uid, not row index, because the view may
                                // be re-sorted or refreshed between the drag start and the read.
                                string serial = (string)this.GetRowObject(uid, "serial", false);
                                Int32 port = (Int32)this.GetRowObject(uid, "port", false);
                                string fingerprint = (string)this.GetRowObject(uid, "fingerprint", false);
                                // The exported file's label is serial and port joined by a dash,
                                // e.g. serial S and port 3 give "S-3".
                                tempFileName = this.owner.GetExportableFile(uid, string.Format("{0}-{1}", serial, port), fingerprint);
                                if (tempFileName != null)
                                {
                                    using (FileStream fs = new FileStream(tempFileName, FileMode.Open))
                                    {
                                        // Copies the temporary file into the target stream in 32
                                        // KB chunks.
                                        byte[] buffer = new byte[32768];  // Fixed size buffer
                                        int bytesRead;
                                        while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            stream.Write(buffer, 0, bytesRead);
                                        }
                                    }
                                    (new FileInfo(tempFileName)).Delete();
                                }
                            }
                            finally
                            {
                                // The temporary file is deleted even if the copy throws.
                                if (tempFileName != null)
                                    (new FileInfo(tempFileName)).Delete();
                            }
                        }
                    });
                }
            }

            vfd.SetData(columns.ToArray());

            VirtualFileDataObject.DoDragDrop(null, vfd, DragDropEffects.Copy);
        }

        public class WhereClauseChangedEventArgs
        {
            public WhereClauseChangedEventArgs(bool userFilterActive, bool restrictingFilterActive)
            {
                this.UserFilterActive = userFilterActive;
                this.RestrictingFilterActive = restrictingFilterActive;
            }

            public bool UserFilterActive { get; set; }
            public bool RestrictingFilterActive { get; set; }
        }

        public delegate void WhereClauseChangedEventHandler(object sender, WhereClauseChangedEventArgs e);
        public event WhereClauseChangedEventHandler WhereClauseChanged;

        /// <summary>
        /// Raises WhereClauseChanged with whether the user's filter and the restricting filter are
        /// in effect.
        /// </summary>
        private void OnWhereClauseChanged()
        {
            var eh = this.WhereClauseChanged;
            if (eh != null)
            {
                eh(this, new WhereClauseChangedEventArgs(this.FilterActive, this.haveRestrictedWhereClause || this.haveRestrictedPeriod));
            }
        }

        public class SelectionChangedEventArgs
        {
            public SelectionChangedEventArgs(int selectedCount)
            {
                this.SelectedCount = selectedCount;
            }

            public int SelectedCount { get; }
        }

        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Fingerprint state for the current row; GetAndShowFingerprintStatusOfActiveRow sets only
        /// None, NotAvailable, Available and BrokenChain.
        /// </summary>
        public enum FingerPrintState
        {
            None,
            NotAvailable,
            Available,
            BrokenChain,
            VerifiedOk,
            VerifiedBroken
        }

        private void OnSelectionChanged(int numSelected)
        {
            var eh = this.SelectionChanged;
            eh?.Invoke(this, new SelectionChangedEventArgs(numSelected));
        }

        /// <summary>
        /// Forwards to the dataset; reads false and ignores writes while there is no dataset.
        /// </summary>
        public bool AutoRefresh
        {
            get
            {
                bool autoRefresh = false;
                try
                {
                    this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                    if (this.dataset != null)
                    {
                        autoRefresh = this.dataset.AutoRefresh;
                    }
                }
                finally
                {
                    this.datasetLock.ReleaseReaderLock();
                }
                return autoRefresh;
            }
            set
            {
                try
                {
                    this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                    if (this.dataset != null)
                    {
                        this.dataset.AutoRefresh = value;
                    }
                }
                finally
                {
                    this.datasetLock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// False while there is no dataset.
        /// </summary>
        public bool Processing
        {
            get
            {
                bool processing = false;
                try
                {
                    this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                    if (this.dataset != null)
                    {
                        processing = this.dataset.Processing;
                    }
                }
                finally
                {
                    this.datasetLock.ReleaseReaderLock();
                }
                return processing;
            }
        }

        /// <summary>
        /// Asks the dataset to refresh; does nothing without one, and the early return still
        /// releases the lock through finally.
        /// </summary>
        public void ManualRefresh()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                var d = this.dataset;
                if (d == null)
                    return;
                d.ManualRefresh();
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Assigning CurrentCell again scrolls the grid to the current row; it picks column 1 when
        /// the current column is 0, otherwise column 0.
        /// </summary>
        public void EnsureVisibleCurrentRow()
        {
            if (this.grid.CurrentRow != null)
                this.grid.CurrentCell = this.grid.CurrentRow.Cells[this.grid.CurrentCell.ColumnIndex == 0 ? 1 : 0];
        }

        public void Focus()
        {
            this.grid.Focus();
        }

        /// <summary>
        /// Reads the named cell of each selected row through the grid and returns the values as
        /// strings in the grid's SelectedRows order.
        /// </summary>
        public ArrayList GetSelectedRowsValue(string field)
        {
            ArrayList result = new ArrayList();
            lock (this)
            {
                foreach (var row in this.grid.SelectedRows)
                {
                    string data = ((DataGridViewRow)row).Cells[field].Value.ToString();
                    result.Add(data);
                }
            }
            return result;
        }

        /// <summary>
        /// Formats the field of the row with this uid: null stays null, a DateTime uses the "G"
        /// pattern of the current culture, anything else uses ToString.
        /// </summary>
        public string GetRowValue(UInt64 uid, string field, bool showerror)
        {
            string rowValue;
            object rowObject = this.GetRowObject(uid, field, showerror);
            if (rowObject == null)
            {
                rowValue = null;
            }
            else if (rowObject.GetType() == typeof(System.DateTime))
            {
                rowValue = ((System.DateTime)rowObject).ToString("G");
            }
            else
            {
                rowValue = rowObject.ToString();
            }
            return rowValue;
        }
        /// <summary>
        /// Same formatting as GetRowValue, but for the current row.
        /// </summary>
        public string GetActiveRowValue(string field, bool showerror)
        {
            string rowValue;
            object rowObject = this.GetActiveRowObject(field, showerror);
            if (rowObject == null)
            {
                rowValue = null;
            }
            else if (rowObject.GetType() == typeof(System.DateTime))
            {
                rowValue = ((System.DateTime)rowObject).ToString("G");
            }
            else
            {
                rowValue = rowObject.ToString();
            }
            return rowValue;
        }
        /// <summary>
        /// Returns the field from the view row at the current cell's row index, or null when there
        /// is no dataset or no current row; a database null comes back as DBNull.Value, not null,
        /// so it shows no message.
        /// </summary>
        public object GetActiveRowObject(string field, bool showerror)
        {
            object data = null;
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null && this.grid.CurrentRow != null)
                {
                    data = this.dataset.DataView[this.grid.CurrentCellAddress.Y][field];
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
            if (data == null & showerror)
            {
                MessageSheet.Show(this.cb, Localization.SOf("No file selected.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return data;
        }

        /// <summary>
        /// Returns the field of a given grid row by its index in the view, with the same null and
        /// message rules as GetActiveRowObject.
        /// </summary>
        private object GetRowObject(DataGridViewRow row, string field, bool showError)
        {
            object data = null;
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null && row != null)
                {
                    data = this.dataset.DataView[row.Index][field];
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
            if (data == null & showError)
            {
                MessageSheet.Show(this.cb, Localization.SOf("No file selected.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return data;
        }

        /// <summary>
        /// Searches the underlying table rather than the view, so a row hidden by the view's filter
        /// is still found.
        /// </summary>
        public object GetRowObject(UInt64 uid, string field, bool showerror)
        {
            object data = null;
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    System.Data.DataTable dtable = this.dataset.DataView.Table;
                    // Format "0" gives plain digits, e.g. uid 42 becomes "[uid] = 42".
                    string filter = "[uid] = " + uid.ToString("0");
                    DataRow[] found = dtable.Select(filter, "");
                    // Only a single match is used; no match or duplicate uids both give null.
                    if (found.Length == 1)
                    {
                        data = found[0][field];
                    }
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
            return data;
        }

        /// <summary>
        /// The count methods return -1 without a dataset, and their String versions turn -1 into an
        /// empty string.
        /// </summary>
        public int GetTableRowCount()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                return this.dataset != null ? this.dataset.TableCount : -1;
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }


        public string GetTableRowCountString()
        {
            var ct = GetTableRowCount();
            return (ct >= 0) ? ct.ToString() : "";
        }

        public int GetViewRowCount()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                return this.dataset != null ? this.dataset.ViewCount : -1;
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        public string GetViewRowCountString()
        {
            var ct = GetViewRowCount();
            return (ct >= 0) ? ct.ToString() : "";
        }

        public int GetListRowCount()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                return this.dataset != null ? this.dataset.ListCount : -1;
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        public string GetListRowCountString()
        {
            var ct = GetListRowCount();
            return (ct >= 0) ? ct.ToString() : "";
        }

        /// <summary>
        /// Records the current row's uid for RestoreRowSelection; without a current row activeUid
        /// becomes null. The nested reader lock in GetActiveRowObject is allowed because reader
        /// locks count up per thread.
        /// </summary>
        private void SaveActiveRow()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                this.activeUid = GetActiveRowValue("uid", false);
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Records the uids of the selected rows; with none selected it also clears the grid
        /// selection and forgets the active row, so a later restore does not select it again.
        /// </summary>
        private void SaveRowSelection()
        {
            try
            {

                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                this.selectedUids = GetSelectedRowsValue("uid");
                if (this.selectedUids.Count == 0)
                {
                    this.grid.ClearSelection();
                    this.activeUid = null;
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Maps each grid row's uid to its row index, moves the current cell back to the active
        /// uid's row, and reselects every saved uid still present; the selection handler is
        /// detached meanwhile so these changes do not start the debounce timer.
        /// </summary>
        private void RestoreRowSelection()
        {
            try
            {
                this.grid.SelectionChanged -= this.dataGrid_SelectionChanged;
                selectionChangedDebounceTimer.Stop();
                this.grid.ClearSelection();
                int scan;
                var indexOfUids = new Dictionary<string, int>();
                if (((this.selectedUids != null) && (this.selectedUids.Count > 0)) || (!((string.IsNullOrEmpty(this.activeUid))))) // Either there was a selection or there was a current cell
                {
                    scan = this.grid.Rows.Count;
                    int columnIndex = this.grid.Columns["uid"].Index;
                    for (int i = 0; i < scan; i++)
                    {
                        try
                        {
                            // Reading Value goes through grid_CellValueNeeded; for a duplicate uid
                            // the first row keeps its place.
                            indexOfUids.Add(this.grid.Rows[i].Cells[columnIndex].Value.ToString(), i);
                        }
                        catch (ArgumentException)
                        {
                            // duplicate key 
                        }
                    }
                }
                // -1 marks that the active row was not found.
                scan = -1;
                if (!(string.IsNullOrEmpty(this.activeUid)))
                {
                    if (!indexOfUids.TryGetValue(this.activeUid, out scan))
                    {
                        scan = -1;
                    }
                }
                if (scan != -1)
                {
                    this.grid.CurrentCell = this.grid[0, scan];
                    // Moving the current cell selects its row, so the row is deselected again when
                    // nothing was selected before.
                    if ((this.selectedUids == null) || (this.selectedUids.Count == 0))
                    {
                        this.grid.CurrentRow.Selected = false;
                    }
                }
                else if (!string.IsNullOrEmpty(this.activeUid)) // active row is graphically not available anymore
                {
                    // The active uid is no longer in the list, so it is forgotten rather than
                    // searched for again.
                    this.activeUid = string.Empty;
                }
                else if (this.grid.RowCount > 0 && this.grid.CurrentRow != null)
                {
                    this.grid.CurrentRow.Selected = false;
                }
                if (this.selectedUids != null) // Items were selected before the update
                {
                    foreach (string uid in this.selectedUids)
                    {
                        if (indexOfUids.TryGetValue(uid, out scan))
                        {
                            this.grid.Rows[scan].Selected = true;
                        }
                    }
                }
            }
            finally
            {
                this.grid.SelectionChanged += this.dataGrid_SelectionChanged;
            }
        }


        /// <summary>
        /// Shows the fingerprint state of the current row: no row gives None, no MD5 flag gives
        /// NotAvailable, MD5 gives Available, and MD5 with MD5_CHAIN_BROKEN gives BrokenChain.
        /// </summary>
        private void GetAndShowFingerprintStatusOfActiveRow()
        {
            FingerPrintState fingerPrintState = FingerPrintState.None;
            var obiftExt = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)this.GetActiveRowObject("obift", false);
            if (obiftExt != null)
            {
                fingerPrintState = ((obiftExt.Flags & ColumnDefinition.ObiftFlags.MD5) != 0) ? ((obiftExt.Flags & ColumnDefinition.ObiftFlags.MD5_CHAIN_BROKEN) != 0) ? FingerPrintState.BrokenChain : FingerPrintState.Available : FingerPrintState.NotAvailable;
            }
            this.owner.ShowFingerPrintState(fingerPrintState);
        }

        /// <summary>
        /// Raises SelectionChanged with the number of selected grid rows.
        /// </summary>
        public void CountSelectedRows()
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                this.OnSelectionChanged(this.grid.SelectedRows.Count);
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Hands a delete request for the given uids to the dataset; does nothing without a
        /// dataset.
        /// </summary>
        public void DeleteRecord(List<UInt64> uidList)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                var d = this.dataset;
                if (d == null)
                    return;
                d.UserRequest(new SqlDataset.UserActionDeleteByUid(uidList));
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }


        /// <summary>
        /// Hands an update request for one uid to the dataset, with the set text passed as given;
        /// does nothing without a dataset.
        /// </summary>
        public void UpdateRecord(UInt64 uid, string set)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                var d = this.dataset;
                if (d == null)
                    return;
                d.UserRequest(new SqlDataset.UserActionUpdateByUid(uid, set));
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Repaints the grid after the dataset applies the phone book, so the cells fetch their
        /// values again.
        /// </summary>
        public void ApplyPhoneBookChanges(bool phoneBookPrecedesDatabase)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                var d = this.dataset;
                if (d != null)
                {
                    d.ApplyPhoneBookChanges(phoneBookPrecedesDatabase);
                    this.grid.Invalidate();
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Here cb is the row callback parameter and not the form field; the export is left
        /// entirely to the dataset and does nothing without one.
        /// </summary>
        public void CsvExportTable(TextWriter tw, bool hasFieldsEnclosedInQuotes, string delimiter, CsvExportRowCallback cb, ColumnDefinition.ColumnNames[] columns)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                var d = this.dataset;
                if (d == null)
                    return;
                d.CsvExportTable(tw, hasFieldsEnclosedInQuotes, delimiter, cb, columns);
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// True when the user gave a non-empty where clause or a period; like
        /// RestrictedFilterActive it reflects the last BuildWhereClause and BuildPeriod run.
        /// </summary>
        public bool FilterActive
        {
            get { return this.haveWhereClause || this.havePeriod; }
        }

        public bool RestrictedFilterActive
        {
            get { return this.haveRestrictedWhereClause || this.haveRestrictedPeriod; }
        }

        /// <summary>
        /// Combines the restricting and user clauses; null and empty both count as absent. With
        /// "a=1" restricting and "b=2" from the user the result is "(a=1) and (b=2)", and the
        /// parentheses keep an OR in either clause inside its own group.
        /// </summary>
        private string BuildWhereClause(string whereClause, string restrictedWhereClause)
        {
            this.haveWhereClause = !string.IsNullOrEmpty(whereClause);
            this.haveRestrictedWhereClause = !string.IsNullOrEmpty(restrictedWhereClause);

            if (!this.haveRestrictedWhereClause)
                return whereClause;
            else if (this.haveWhereClause)
                return "(" + restrictedWhereClause + ") and (" + whereClause + ")";
            else
                return restrictedWhereClause;
        }

        /// <summary>
        /// TimeSpan.MinValue means no period; when both are set the shorter one wins, e.g. 7 days
        /// against 30 days gives 7 days.
        /// </summary>
        private TimeSpan BuildPeriod(TimeSpan period, TimeSpan restrictedPeriod)
        {
            this.havePeriod = period != TimeSpan.MinValue;
            this.haveRestrictedPeriod = restrictedPeriod != TimeSpan.MinValue;
            if (!this.haveRestrictedPeriod)
                return period;
            else if (!this.havePeriod)
                return restrictedPeriod;
            else
                return period < restrictedPeriod ? period : restrictedPeriod;
        }

        /// <summary>
        /// Applies new filters to the existing dataset and raises WhereClauseChanged; a reader lock
        /// suffices because only the dataset's properties change, and without a dataset nothing
        /// happens, not even the flag updates.
        /// </summary>
        public void SetWhereClause(string whereClause, TimeSpan period, string restrictedWhereClause, TimeSpan restrictedPeriod)
        {
            try
            {
                this.datasetLock.AcquireReaderLock(Timeout.Infinite);
                if (this.dataset != null)
                {
                    this.dataset.WhereClause = BuildWhereClause(whereClause, restrictedWhereClause);
                    this.dataset.Period = BuildPeriod(period, restrictedPeriod);
                    this.OnWhereClauseChanged();
                }
            }
            finally
            {
                this.datasetLock.ReleaseReaderLock();
            }
        }
    }
}
