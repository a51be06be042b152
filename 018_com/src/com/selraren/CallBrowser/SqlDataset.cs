/*
 * Mirrors the rows of a call database table into an in-memory DataTable, which a grid shows
 * through DataView, and fills it from a background worker thread. The worker first counts the
 * matching rows and pages through them by the seq column. Once loaded, it registers for database
 * change notifications and fetches newer rows when one arrives. The worker never edits the
 * displayed table: it posts parsed temporary tables and uid lists to locked queues, and
 * UpdateTable drains those on the caller's side, merging rows, dropping expired or deleted ones
 * and trimming to the row limit. User actions reach the worker through Monitor pulse and wait on
 * this object, and ParseRecord turns each record into a row with phone book names and computed
 * synthetic columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Threading;
using com.selraren.ServiceAPI;


namespace com.selraren.CallBrowser {
    /// <summary>
    /// Called by UpdateTable with the displayed table's row count after a change, or with 0 when it
    /// empties the table because of a large deletion.
    /// </summary>
    public delegate void InvalidateDataGridDelegate(int newRows);

    /// <summary>
    /// Called by CsvExportTable after each data row is written, with that row's zero-based index;
    /// returning true stops the export after that row.
    /// </summary>
    public delegate bool CsvExportRowCallback(int currentRow);

    /// <summary>
    /// Owns a worker thread started by the constructor, which keeps running until Dispose, a
    /// connection exception or a failed connection check ends it; its fields are shared between
    /// that thread and callers through the queue locks or the monitor on this object.
    /// </summary>
    public class SqlDataset : IDisposable {
        /// <summary>
        /// When true, the worker and the query builders print their SQL and state transitions to
        /// the console.
        /// </summary>
        readonly bool debug = false;
        /// <summary>
        /// Used as the DataTable name and in the select and update statements; the count and delete
        /// statements write the table name out literally, so a rename must change them too.
        /// </summary>
        const string tableName = "EyeSDN";
        readonly IDatabaseServiceClient db;

        /// <summary>
        /// AlternatingOldChunk and AlternatingNewChunk make successive SendSelectAndUpdateTable
        /// calls swap between fetching rows older than minSeq and rows newer than maxSeq, so rows
        /// inserted while history is still loading appear too; NewChunk fetches only newer rows
        /// once the older ones have run out.
        /// </summary>
        enum QueryMode { AlternatingOldChunk, AlternatingNewChunk, NewChunk };
        QueryMode queryMode = QueryMode.NewChunk;
        /// <summary>
        /// Highest and lowest seq seen by ParseRecord since the last rebuild;
        /// SendSelectAndBuildTable resets them to -1 and long.MaxValue so the first parsed row sets
        /// both, and they bound the next paging queries.
        /// </summary>
        long maxSeq = -1;
        long minSeq = long.MaxValue;

        /// <summary>
        /// Monitor for the Suspend handshake: Suspend waits on it until the worker, seeing the
        /// suspended flag, pulses it.
        /// </summary>
        readonly object suspendedSem = new object();

        /// <summary>
        /// The displayed table, keyed on uid; after construction only UpdateTable and
        /// ApplyPhoneBookChanges change it and CsvExportTable reads it, while the worker only feeds
        /// the queues.
        /// </summary>
        readonly DataTable tableCalls;
        /// <summary>
        /// Staging table for the query in progress: ParseRecord creates it on the first record and
        /// appends to it, and the method that ran the query posts it and sets it back to null;
        /// still null afterwards means no row came back.
        /// </summary>
        System.Data.DataTable newTable = null;
        /// <summary>
        /// May be null; every call goes through the null-conditional operator.
        /// </summary>
        readonly InvalidateDataGridDelegate invalidateDataGrid;

        /// <summary>
        /// Rows matching the current filter in the database, as last counted;
        /// DeleteUidsFromDatabase lowers it between counts.
        /// </summary>
        int viewCount;
        /// <summary>
        /// Rows fetched since the last rebuild, which the worker compares with tableLimit to stop
        /// paging.
        /// </summary>
        int listCount;
        readonly int firstChunkSize;
        readonly int chunkSize;
        /// <summary>
        /// Upper bound on displayed rows: paging stops once listCount reaches it, and
        /// RemoveOldestRecordings trims any excess.
        /// </summary>
        readonly int tableLimit;
        /// <summary>
        /// Number of the last record ParseRecord saw in the current query, which the query methods
        /// read as that query's row count.
        /// </summary>
        int lineCount;

        /// <summary>
        /// Source of the session at construction and of InvokeLogin when the connection check
        /// fails.
        /// </summary>
        readonly CallBrowserForm callBrowser;
        /// <summary>
        /// Phone book used for name lookups in ParseRecord and ApplyPhoneBookChanges.
        /// </summary>
        readonly UserDictionary dict;
        /// <summary>
        /// Passed with each phone book name to PartyName.SetPhoneBookEntry; ApplyPhoneBookChanges
        /// replaces it.
        /// </summary>
        bool dictPrecedesDatabase;

        /// <summary>
        /// Set back to null by StopUpdateThread once the worker has been stopped.
        /// </summary>
        System.Threading.Thread thread;

        /// <summary>
        /// Supplies column order, names, types, visibility and value parsing for every row built
        /// here.
        /// </summary>
        readonly ColumnDefinition colDefs;
        /// <summary>
        /// User filter in SQL syntax, added in parentheses to database queries by BuildWhereClause.
        /// </summary>
        string whereClause;
        /// <summary>
        /// Age window ending now; TimeSpan.MinValue disables the period condition both in queries
        /// and in expiry.
        /// </summary>
        TimeSpan period = TimeSpan.MaxValue;

        /// <summary>
        /// Pending user action: UserRequest stores it under the monitor, and the worker runs it and
        /// sets it back to null before pulsing the caller.
        /// </summary>
        UserAction action;
        /// <summary>
        /// Set by the worker when a BrokenConnectionException ends it; UserRequest and UpdateTable
        /// then throw the same exception to their callers.
        /// </summary>
        bool fatalError;
        /// <summary>
        /// Makes the worker discard the cached rows and reload from the newest; set by the filter,
        /// period, refresh and large-deletion paths and cleared by the worker after the rebuild has
        /// been queued.
        /// </summary>
        bool viewChanged;
        bool suspended;
        bool requestExit;
        /// <summary>
        /// When false, change notifications are consumed without fetching rows.
        /// </summary>
        bool autoRefresh;

        /// <summary>
        /// Queues of parsed tables posted by the worker, applied by UpdateTable: added tables
        /// through ImportRow, updated ones through an upsert; each of these two lists is locked on
        /// itself in the posting and draining methods.
        /// </summary>
        readonly ArrayList tablesToBeAdded;
        readonly ArrayList tablesToBeUpdated;
        /// <summary>
        /// Uids whose rows must leave the display, filled by the delete post-handler and consumed
        /// by UpdateTable.
        /// </summary>
        readonly List<ulong> uidsToBeDeleted;

        /// <summary>
        /// Counts 50 ms worker cycles while notifications are registered; SendCancel resets it, and
        /// at 500 the worker checks the connection.
        /// </summary>
        int pollTimeout;
        /// <summary>
        /// Reused for each paging query; only the worker thread builds queries with it.
        /// </summary>
        readonly StringBuilder selectSb;

        /// <summary>
        /// Set by the worker when paging has nothing more to fetch or has reached tableLimit;
        /// Processing reports its negation.
        /// </summary>
        bool fullyLoaded;
        /// <summary>
        /// Set by the notification callback, then read and cleared by CheckPollResponse.
        /// </summary>
        bool dataAvailable;

        /// <summary>
        /// Row count of the whole database table from the last count query; it is -1 before the
        /// first one and is lowered by DeleteUidsFromDatabase between counts.
        /// </summary>
        public int TableCount {
            get; private set;
        }

        /// <summary>
        /// With the period disabled, this reports the database count of matching rows. Otherwise it
        /// reports the rows loaded so far while that count fits within tableLimit, and the database
        /// count above it. For example, 250,000 matches report 250,000 although at most 100,000 are
        /// cached, while 300 matches report the rows loaded so far, growing as paging proceeds.
        /// </summary>
        public int ViewCount {
            get {
                if (period == TimeSpan.MinValue) {
                    return viewCount;
                }
                else {
                    return viewCount <= tableLimit ? ListCount : viewCount;
                }
            }
        }

        /// <summary>
        /// Counts rows in the displayed table, so it changes only when UpdateTable applies queued
        /// data, not while the worker is fetching.
        /// </summary>
        public int ListCount {
            get {
                return tableCalls.Rows.Count;
            }
        }

        /// <summary>
        /// Takes the database client, column definitions and phone book from the form's current
        /// session, reconnects, and builds the displayed table's schema. It then starts the worker
        /// and returns once the worker is running its loop.
        /// </summary>
        public SqlDataset(CallBrowserForm cb, string whereClause, TimeSpan period, InvalidateDataGridDelegate invalidateDataGrid) {
            callBrowser = cb;
            db = callBrowser.CurrentSession.Db;
            colDefs = callBrowser.CurrentSession.ColumnDefinitions;
            dict = callBrowser.CurrentSession.Dict;
            PhoneBookSettingsModel phoneBook = callBrowser.Store.PhoneBookSettings;
            dictPrecedesDatabase = phoneBook.PhoneBookPrecedesDatabase;

            this.invalidateDataGrid = invalidateDataGrid;
            action = null;
            this.whereClause = whereClause;
            this.period = period;
            requestExit = false;
            autoRefresh = true;
            suspended = false;

            // The first query of a rebuild asks for only 50 rows so the grid shows something
            // quickly; later pages fetch 1000 rows each, up to 100,000 rows in total.
            firstChunkSize = 50;
            chunkSize = 1000;
            tableLimit = 100000;
            // -1 marks counts that the worker has not taken yet.
            TableCount = -1;
            viewCount = -1;
            listCount = -1;
            lineCount = 0;
            tablesToBeAdded = new ArrayList();
            tablesToBeUpdated = new ArrayList();
            uidsToBeDeleted = new List<ulong>();

            // Starting with viewChanged set makes the worker's first cycle run the counts and the
            // first rebuild query.
            viewChanged = true;
            selectSb = new StringBuilder();
            fullyLoaded = false;

            // The connection is reestablished before the worker starts issuing queries on it.
            db.Reconnect();
            tableCalls = new DataTable(tableName);
            InitializeTable(tableCalls);

            // The constructor holds the monitor while starting the worker and then waits on it.
            // The worker pulses once inside its own lock and releases the lock at its first timed
            // wait, so the constructor resumes only after the worker has entered its loop.
            lock (this) {
                thread = new System.Threading.Thread(new ThreadStart(this.WorkerThread));
                thread.Start();
                System.Threading.Monitor.Wait(this);
            }
        }

        /// <summary>
        /// Stops the worker forcibly; StopUpdateThread gives it half a second before the database
        /// is disconnected and the thread aborted.
        /// </summary>
        public void Dispose() {
            StopUpdateThread(true);
        }

        /// <summary>
        /// Sorting or filtering this view changes only what the grid shows from the cached rows,
        /// not the database queries.
        /// </summary>
        public DataView DataView {
            get {
                return tableCalls.DefaultView;
            }
        }

        /// <summary>
        /// Formats the date as zero-padded year-month-day hour:minute:second, independent of the
        /// current culture; with utc set, the local time is converted to UTC first.
        /// </summary>
        string DateString(DateTime date, bool utc) {
            if (utc) {
                date = date.ToUniversalTime();
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(date.Year.ToString("D4"));
            sb.Append('-');
            sb.Append(date.Month.ToString("D2"));
            sb.Append('-');
            sb.Append(date.Day.ToString("D2"));
            sb.Append(' ');
            sb.Append(date.Hour.ToString("D2"));
            sb.Append(':');
            sb.Append(date.Minute.ToString("D2"));
            sb.Append(':');
            sb.Append(date.Second.ToString("D2"));
            return sb.ToString();
        }

        /// <summary>
        /// With forIcisDb, the condition selects in database syntax the rows whose setupTime is
        /// after now minus period, with the cutoff converted to UTC. Without it, the condition
        /// selects cached rows with setupTime at or before the cutoff in local time, which
        /// UpdateTable deletes as expired. A disabled period gives an empty string, meaning no
        /// condition.
        /// </summary>
        string BuildPeriodWhereClause(bool forIcisDb) {
            if (period > TimeSpan.MinValue) {
                DateTime date = DateTime.Now;
                date = date.Subtract(period);
                return forIcisDb ? "([" + ColumnDefinition.ColumnNames.setupTime.ToString() + "] > '" + DateString(date, true) + "' )"
                    : "([" + ColumnDefinition.ColumnNames.setupTime.ToString() + "] <= '" + DateString(date, false) + "' )";
            }
            else {
                return "";
            }
        }

        /// <summary>
        /// Turns the pending deletion uids into a DataTable filter and empties the list inside the
        /// same lock, so each uid is filtered once; uids 5 and 9 give "uid in (5,9)", and an empty
        /// list gives an empty string.
        /// </summary>
        string BuildUidsToBeDeletedWhereClause() {
            StringBuilder whClause = new StringBuilder();
            lock (uidsToBeDeleted) {
                if (uidsToBeDeleted.Count > 0) {
                    whClause.Append("uid in (");
                    bool first = true;
                    foreach (ulong uid in uidsToBeDeleted) {
                        if (!first) {
                            whClause.Append(",");
                        }
                        whClause.Append(uid);
                        first = false;
                    }
                    whClause.Append(")");
                    uidsToBeDeleted.Clear();
                }
            }
            return whClause.ToString();
        }

        /// <summary>
        /// Dequeues the oldest posted table, so tables are applied in the order the worker posted
        /// them; returns null when the queue is empty.
        /// </summary>
        DataTable GetNextTempTableToBeUpdated() {
            DataTable table = null;
            lock (tablesToBeUpdated) {
                if (tablesToBeUpdated.Count > 0) {
                    table = (DataTable)tablesToBeUpdated[0];
                    tablesToBeUpdated.RemoveAt(0);
                }
            }
            return table;
        }

        /// <summary>
        /// Same first-in, first-out dequeue as GetNextTempTableToBeUpdated, for the add queue.
        /// </summary>
        DataTable GetNextTempTableToBeAdded() {
            DataTable table = null;
            lock (tablesToBeAdded) {
                if (tablesToBeAdded.Count > 0) {
                    table = (DataTable)tablesToBeAdded[0];
                    tablesToBeAdded.RemoveAt(0);
                }
            }
            return table;
        }

        /// <summary>
        /// Deletes the rows of the displayed table that match a DataTable filter expression,
        /// optionally taken in a sort order. A limit of 0, or one above the match count, deletes
        /// all matches; otherwise only the first limit rows in that order are deleted. With both
        /// the expression and the sort empty, nothing is deleted. Returns whether anything was
        /// deleted.
        /// </summary>
        bool RemoveRowsMatchingSqlExpression(string expr, string sort, int limit) {
            bool removed = false;

            if (!string.IsNullOrEmpty(expr) || !string.IsNullOrEmpty(sort)) {
                // Select with a sort needs a non-null filter, and an empty filter selects every
                // row.
                DataRow[] rows = string.IsNullOrEmpty(sort) ? tableCalls.Select(expr) : tableCalls.Select(expr ?? "", sort);
                if (rows.Length > 0) {
                    tableCalls.BeginLoadData();
                    if (limit <= 0 || limit > rows.Length) {
                        limit = rows.Length;
                    }
                    for (int i = 0; i < limit; i++) {
                        rows[i].Delete();
                    }
                    tableCalls.EndLoadData();
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>
        /// LoadDataRow with LoadOption.Upsert matches each row on the uid primary key: it
        /// overwrites a cached row with the same uid and adds the row otherwise. A null table means
        /// there is nothing to apply.
        /// </summary>
        bool UpdateRowsFromTempTable(DataTable table) {
            bool isUpdated = false;
            if (table != null) {
                // update existing records or add new ones
                foreach (DataRow row in table.Rows) {
                    tableCalls.LoadDataRow(row.ItemArray, LoadOption.Upsert);
                }
                isUpdated = true;
            }
            return isUpdated;
        }

        /// <summary>
        /// An empty posted table is the rebuild signal from SendSelectAndBuildTable and clears the
        /// display; any other table is imported row by row. A null table changes nothing and
        /// returns false.
        /// </summary>
        bool AddNewRowsFromTempTable(DataTable tempTable) {
            bool isUpdated = false;
            if (tempTable != null) {
                if (tempTable.Rows.Count == 0) {
                    tableCalls.Clear();
                }
                else {
                    // add records
                    try {
                        // BeginLoadData suspends constraint checks for the import and EndLoadData
                        // checks them again, so a uid already cached throws ConstraintException
                        // there.
                        tableCalls.BeginLoadData();
                        foreach (DataRow row in tempTable.Rows) {
                            tableCalls.ImportRow(row);
                        }
                        tableCalls.EndLoadData();
                    }
                    catch (ConstraintException) {
                        // After a duplicate uid, the row errors are cleared, load mode is ended,
                        // and the whole temporary table is merged; Merge matches rows on the uid
                        // key and overwrites the cached ones.
                        foreach (DataRow row in tableCalls.GetErrors()) {
                            row.ClearErrors();
                        }
                        tableCalls.EndLoadData();
                        tableCalls.Merge(tempTable); // update existing records or add records with duplicate errors
                    }
                }
                isUpdated = true;
            }
            return isUpdated;
        }

        /// <summary>
        /// Deletes the rows beyond tableLimit, oldest setupTime first, among rows with a nonzero
        /// uid; 100,600 cached rows lose their 600 oldest, and at or under the limit nothing is
        /// touched.
        /// </summary>
        bool RemoveOldestRecordings() {
            bool removed = false;
            int outOfScopeRows = tableCalls.Rows.Count - tableLimit;
            if (outOfScopeRows > 0) {
                removed = RemoveRowsMatchingSqlExpression("[" + ColumnDefinition.ColumnNames.uid.ToString() + "] <> 0", "[" + ColumnDefinition.ColumnNames.setupTime.ToString() + "] ASC", outOfScopeRows);
            }
            return removed;
        }

        /// <summary>
        /// Applies everything the worker queued to the displayed table; nothing else drains the
        /// queues, so the caller must invoke it repeatedly. The order is: posted new tables, then
        /// upserts, then removal of expired and deleted rows, then trimming to tableLimit. The grid
        /// is invalidated once if any step changed something. Throws BrokenConnectionException once
        /// the worker has stopped on a broken connection.
        /// </summary>
        public void UpdateTable() {
            DataTable tempTable;
            bool isUpdated = false;
            if (fatalError) {
                throw new BrokenConnectionException();
            }
            // An empty table posted by a rebuild clears the display here, before the rebuild's
            // first rows, which follow it in the same queue.
            while ((tempTable = GetNextTempTableToBeAdded()) != null) {
                if (AddNewRowsFromTempTable(tempTable)) {
                    isUpdated = true;
                }
            }

            while ((tempTable = GetNextTempTableToBeUpdated()) != null) {
                if (UpdateRowsFromTempTable(tempTable)) {
                    isUpdated = true;
                }
            }

            // Above 10,000 pending deletions, the display is emptied and viewChanged is set, so
            // the worker reloads from the database instead of the table filtering a very long uid
            // list; the grid is told it has no rows.
            if (uidsToBeDeleted.Count > 10000) {
                // that is a lot of calls to be deleted, recreate table instead
                uidsToBeDeleted.Clear();
                tableCalls.Clear();
                invalidateDataGrid?.Invoke(0);
                viewChanged = true;
                return;
            }
            else {
                string periodWhClause = BuildPeriodWhereClause(false);
                string uidWhClause = BuildUidsToBeDeletedWhereClause();
                // Joins the expiry condition and the uid list with "or", so a row goes if it is
                // expired or deleted. Either part alone is used as it is, and with both empty
                // RemoveRowsMatchingSqlExpression does nothing.
                string whClause = string.IsNullOrEmpty(periodWhClause) ? uidWhClause :
                                        (string.IsNullOrEmpty(uidWhClause) ? periodWhClause : periodWhClause + " or " + uidWhClause);
                if (RemoveRowsMatchingSqlExpression(whClause, null, 0)) {
                    isUpdated = true;
                }
            }

            if (RemoveOldestRecordings()) {
                isUpdated = true;
            }

            if (isUpdated) {
                invalidateDataGrid?.Invoke(tableCalls.Rows.Count);
            }
        }

        void PostAddedTable(DataTable table) {
            lock (tablesToBeAdded) {
                tablesToBeAdded.Add(table);
            }
        }

        void PostUpdatedTable(DataTable table) {
            lock (tablesToBeUpdated) {
                tablesToBeUpdated.Add(table);
            }
        }

        /// <summary>
        /// Writes a header line of display names, then one line per cached row in table order,
        /// using the requested columns that are visible to the user. The column list is read up to
        /// its first _max entry. Each value goes through ToCsvString with the quoting flag, and the
        /// callback can stop the export after any row.
        /// </summary>
        public void CsvExportTable(TextWriter tw, bool hasFieldsEnclosedInQuotes, string delimiter, CsvExportRowCallback cb, ColumnDefinition.ColumnNames[] columns) {
            StringBuilder sb = new StringBuilder();

            foreach (ColumnDefinition.ColumnNames columnId in columns) {
                if (columnId == ColumnDefinition.ColumnNames._max)
                    break;
                if (colDefs.IsVisibleForUser(columnId)) {
                    if (sb.Length != 0) {
                        sb.Append(delimiter);
                    }
                    sb.Append(colDefs.ColName(columnId));
                }
            }
            tw.WriteLine(sb.ToString());
            int rowNumber = 0;
            foreach (DataRow row in tableCalls.Rows) {
                sb.Length = 0;
                object[] rowElements = row.ItemArray;
                int rowElementCount = rowElements.Length;
                bool firstElementInRow = true;
                foreach (ColumnDefinition.ColumnNames columnId in columns) {
                    if (columnId == ColumnDefinition.ColumnNames._max)
                        break;
                    if (colDefs.IsVisibleForUser(columnId)) {
                        // PosOf gives the column's position in the row array, which follows
                        // ShowColumns, so each exported column has to be among the shown columns.
                        object columnElement = rowElements[PosOf(columnId)];
                        if (!firstElementInRow) {
                            sb.Append(delimiter);
                        }
                        firstElementInRow = false;
                        sb.Append(colDefs.ToCsvString(columnId, columnElement, hasFieldsEnclosedInQuotes));
                    }
                }
                tw.WriteLine(sb.ToString());
                if (cb != null) {
                    bool exit = cb(rowNumber);
                    if (exit)
                        break;
                }
                rowNumber++;
            }
        }

        /// <summary>
        /// Hands an action to the worker and blocks until it has run. The pre-handler and
        /// post-handler run on the calling thread while it holds the monitor; the handler runs on
        /// the worker thread. Pulse wakes the worker from its timed wait, and Wait releases the
        /// monitor until the worker pulses back. If the worker reports a broken connection, the
        /// post-handler is skipped and BrokenConnectionException is thrown. A null action does
        /// nothing.
        /// </summary>
        public void UserRequest(UserAction action) {
            if (action != null) {
                lock (this) {
                    action.RunPreHandler(this);
                    this.action = action;
                    fatalError = false;
                    System.Threading.Monitor.Pulse(this);
                    System.Threading.Monitor.Wait(this);
                    if (fatalError) {
                        fatalError = false;
                        throw new BrokenConnectionException();
                    }
                    fatalError = false;
                    action.RunPostHandler(this);
                }
            }
        }

        public string WhereClause {
            get {
                return whereClause;
            }
            set {
                // The trimmed value is compared with the stored filter, so only a real change sets
                // viewChanged and makes the worker reload.
                if (value.Trim().CompareTo(whereClause) != 0) {
                    whereClause = value.Trim();
                    viewChanged = true;
                }
            }
        }

        public TimeSpan Period {
            get {
                return period;
            }
            set {
                // A different period makes the worker reload; setting the same period again does
                // nothing.
                if (value.CompareTo(period) != 0) {
                    period = value;
                    viewChanged = true;
                }
            }
        }

        public bool AutoRefresh {
            get {
                return autoRefresh;
            }
            set {
                // Re-enabling triggers a reload, because notifications received while disabled
                // were dropped without fetching rows.
                autoRefresh = value;
                if (value) {
                    viewChanged = true;
                }
            }
        }

        public bool Processing {
            get {
                return !fullyLoaded;
            }
        }

        /// <summary>
        /// The worker rebuilds on its next cycle, discarding the cached rows.
        /// </summary>
        public void ManualRefresh() {
            viewChanged = true;
        }

        /// <summary>
        /// Blocks until the worker acknowledges: Wait releases suspendedSem, and the worker pulses
        /// it at its next cycle after seeing the flag. From then on the worker keeps cycling
        /// without querying until Resume clears the flag.
        /// </summary>
        public void Suspend() {
            lock (suspendedSem) {
                suspended = true;
                System.Threading.Monitor.Wait(suspendedSem);
            }
        }

        /// <summary>
        /// Needs no handshake: the worker sees the cleared flag at its next cycle and carries on
        /// where it stopped.
        /// </summary>
        public void Resume() {
            suspended = false;
        }

        /// <summary>
        /// The worker sees requestExit at the top of its next cycle. With force, the worker gets
        /// 500 ms; then the connection is closed, the thread is aborted and it is waited for up to
        /// one more second. Without force, the thread is joined with no time limit.
        /// </summary>
        void StopUpdateThread(bool force) {
            requestExit = true;
            if (thread != null) {
                if (force) {
                    if (!thread.Join(500)) {
                        db.Disconnect();
                        thread.Abort();
                        thread.Join(1000);
                    }
                }
                else {
                    thread.Join();
                }
                thread = null;
            }
        }

        /// <summary>
        /// Runs for the dataset's lifetime holding the monitor on this object and gives it up only
        /// inside Monitor.Wait, so UserRequest and the constructor act between cycles. Each cycle
        /// handles, in priority order, exit, suspension, a pending user action and a view change.
        /// It then either pages the next chunk or, once fully loaded, registers for change
        /// notifications. sentPoll marks the polling phase, in which a notification triggers a
        /// fetch of newer rows and the registration is cancelled before any other query.
        /// </summary>
        void WorkerThread() {
            pollTimeout = 0;
            bool sentPoll = false;
            fullyLoaded = false;

            lock (this) {
                // Releases the constructor's Wait; the constructor actually reacquires the monitor
                // when this thread first waits below.
                System.Threading.Monitor.Pulse(this);

                try {
                    while (true) {

                        if (requestExit) {
                            // Only a registered notification needs cancelling before the loop
                            // ends.
                            if (!sentPoll) {
                                break;
                            }
                            SendCancel();
                            break;
                        }

                        // Sleeps up to 50 ms, or less when UserRequest pulses, and lets the
                        // monitor go meanwhile.
                        System.Threading.Monitor.Wait(this, 50);

                        // Each suspended cycle pulses suspendedSem, which releases Suspend, and
                        // skips all other work; the lock is taken only to pulse.
                        if (suspended) {
                            lock (suspendedSem) {
                                System.Threading.Monitor.Pulse(suspendedSem);
                                continue;
                            }
                        }

                        if (!sentPoll) { // and thus not doing a cancel
                            if (action != null) {
                                /* user canceled data retrieval, perform request and exit */
                                if (debug)
                                    Console.WriteLine("User, no poll");
                                // Running the handler and then pulsing returns control to the
                                // UserRequest caller waiting on the monitor.
                                action.RunHandler(this);
                                action = null;
                                System.Threading.Monitor.Pulse(this);
                                continue;
                            }

                            if (viewChanged) {
                                /* restart data retrieval */
                                if (debug)
                                    Console.WriteLine("viewchange, no poll");
                                // Counts first, then a rebuild query whose result replaces
                                // fullyLoaded; viewChanged is cleared only after the rebuild has
                                // been queued.
                                GetTotalTableAndViewCount(true);
                                fullyLoaded = SendSelectAndBuildTable();
                                viewChanged = false;
                                continue;
                            }

                            if (fullyLoaded) {
                                if (debug)
                                    Console.WriteLine("fully loaded, no poll");
                                // Loading is complete, so the worker registers for change
                                // notifications and enters the polling phase.
                                SendPoll();
                                sentPoll = true;
                            }
                            else {
                                if (debug)
                                    Console.WriteLine("load progressing, no poll");
                                // Counts are refreshed before each page so ViewCount follows the
                                // database while loading.
                                GetTotalTableAndViewCount(false);
                                if (listCount < tableLimit) {
                                    fullyLoaded = SendSelectAndUpdateTable();
                                }
                                else {
                                    // Forcing fullyLoaded makes the next cycle register for
                                    // notifications, and NewChunk makes later fetches look only
                                    // for new rows, so no older rows are fetched past tableLimit.
                                    fullyLoaded = true; // do not query more than tableLimit rows
                                    queryMode = QueryMode.NewChunk;
                                }
                            }
                        }
                        else {
                            // Counts the cycles since the registration or the last SendCancel.
                            pollTimeout++;

                            if (action != null) {
                                /* user canceled data retrieval, perform request and exit */
                                if (debug)
                                    Console.WriteLine("user, cancel poll");
                                // The registration is dropped before the handler runs its queries;
                                // with fullyLoaded still set, the next idle cycle registers again.
                                SendCancel();
                                sentPoll = false;
                                action.RunHandler(this);
                                action = null;
                                System.Threading.Monitor.Pulse(this);
                                continue;
                            }

                            if (viewChanged) {
                                /* restart data retrieval */
                                if (debug)
                                    Console.WriteLine("viewchange, cancel poll");
                                // The registration is dropped before the rebuild, and the
                                // following cycles run in the loading phase until fullyLoaded is
                                // set again.
                                SendCancel();
                                sentPoll = false;
                                GetTotalTableAndViewCount(true);
                                fullyLoaded = SendSelectAndBuildTable();
                                viewChanged = false;
                                sentPoll = false;
                                continue;
                            }

                            // A change was reported: newer rows are fetched and sentPoll is
                            // cleared, so the next cycle either pages further or registers again.
                            if (CheckPollResponse()) {
                                if (debug)
                                    Console.Write("poll event");
                                if (autoRefresh) {
                                    if (debug)
                                        Console.WriteLine(", load update");
                                    GetTotalTableAndViewCount(false);
                                    if (listCount < tableLimit) {
                                        fullyLoaded = SendSelectAndUpdateTable();
                                    }
                                    else {
                                        // At the limit, a single NewChunk query still fetches new
                                        // rows, and RemoveOldestRecordings in UpdateTable then
                                        // drops as many old rows as needed to stay within
                                        // tableLimit.
                                        queryMode = QueryMode.NewChunk;
                                        SendSelectAndUpdateTable();
                                        fullyLoaded = true; // do not query more than tableLimit rows
                                    }
                                }
                                else {
                                    // With refresh off, the notification is dropped, paging falls
                                    // back to NewChunk, and the worker simply registers again.
                                    fullyLoaded = true;
                                    queryMode = QueryMode.NewChunk;
                                    if (debug)
                                        Console.WriteLine(", refresh disabled");
                                }
                                sentPoll = false;
                                continue;
                            }
                            // 500 cycles of up to 50 ms each is about 25 seconds without a
                            // notification. A successful SendCancel, which also resets
                            // pollTimeout, is followed by a recount and a new registration on the
                            // next cycle. A broken connection asks the form for a new login and
                            // ends the worker.
                            if (pollTimeout >= 500) {
                                // if the database connection is broken, update thread will not
                                // respond leaving the data grid intact. send an empty select to
                                // detect any broken connection
                                try {
                                    SendCancel();
                                }
                                catch (BrokenConnectionException) {
                                    callBrowser.InvokeLogin();
                                    break;
                                }

                                GetTotalTableAndViewCount(false);
                                sentPoll = false;
                            }
                        }
                    }
                }
                catch (ConnectionClosedException) {
                    // A closed connection ends the worker without setting fatalError; the pulse
                    // releases a caller blocked in UserRequest or the constructor.
                    System.Threading.Monitor.Pulse(this);
                }
                catch (BrokenConnectionException) {
                    // fatalError makes the blocked UserRequest caller, and every later UpdateTable
                    // call, throw BrokenConnectionException.
                    fatalError = true;
                    System.Threading.Monitor.Pulse(this);
                }
            }
        }

        /// <summary>
        /// Sends the deletions in batches whose uid text just exceeds 512 characters, counting uids
        /// per batch so the cached counts drop by the right amount. With 100 uids of eight digits
        /// each, the text reaches 521 characters at the 58th uid, so a batch of 58 is sent, then a
        /// final batch of 42. Any exception leaves the loop, so later batches are not sent.
        /// </summary>
        void RunUserRequestHandlerDeleteByUid(List<ulong> uidList) {
            StringBuilder uidListSb = new StringBuilder();
            int count = 0;
            try {
                foreach (ulong uid in uidList) {
                    if (count != 0) {
                        uidListSb.Append(",");
                    }
                    uidListSb.Append(uid);
                    ++count;
                    if (uidListSb.Length > 512) {
                        // avoid too long delete command lines
                        DeleteUidsFromDatabase(uidListSb.ToString(), count);
                        uidListSb.Clear();
                        count = 0;
                    }
                }
                if (uidListSb.Length > 0) {
                    DeleteUidsFromDatabase(uidListSb.ToString(), count);
                }
            }
            catch {
                // ignore the error, update will continue and eventually the next viewChanged event will update the data grid
            }
        }

        /// <summary>
        /// Lowers all three cached counts by the batch size without recounting; the next
        /// GetTotalTableAndViewCount call replaces them.
        /// </summary>
        void DeleteUidsFromDatabase(string uidListStr, int uidNum) {
            db.ExecSql("delete from EyeSDN where uid in (" + uidListStr + ");");
            TableCount -= uidNum;
            listCount -= uidNum;
            viewCount -= uidNum;
        }

        /// <summary>
        /// Runs on the calling thread after the worker's deletions; queueing the uids lets the next
        /// UpdateTable remove those rows from the display.
        /// </summary>
        void RunUserRequestPostHandlerDeleteByUid(List<ulong> uidList) {
            lock (uidsToBeDeleted) {
                foreach (ulong uid in uidList) {
                    uidsToBeDeleted.Add(uid);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it can use newTable and ParseRecord like the paging
        /// queries. The set text is placed as written after "set" in the update statement. The same
        /// row is then read back under the current filter and queued for an upsert; if it no longer
        /// matches, nothing is queued and the cached row stays. Exceptions are swallowed.
        /// </summary>
        void RunUserRequestHandlerUpdateByUid(ulong uid, string set) {
            try {
                string updateSql = string.Format("update {0} set {1} where [uid] = {2};", tableName, set, uid);
                db.ExecSql(updateSql);
                string whereClause = BuildWhereClause();
                if (whereClause.Length > 0) {
                    whereClause = "(" + whereClause + ") and ";
                }
                string columnOrder = BuildColumnOrder();
                string selectSql = string.Format("select {0}, seq from {1} where {2}([uid] = {3});", columnOrder, tableName, whereClause, uid);

                if (debug)
                    Console.WriteLine(selectSql);
                db.ExecSqlGetRecords(selectSql, ParseRecord);

                if (newTable != null) {
                    PostUpdatedTable(newTable);
                    newTable = null;
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Nothing is needed afterwards, since the handler has already queued the re-read row.
        /// </summary>
        void RunUserRequestPostHandlerUpdateByUid(ulong uid, string set) {

        }

        /// <summary>
        /// The callback ignores which uids changed and only raises dataAvailable, which the worker
        /// reads through CheckPollResponse on its next cycle.
        /// </summary>
        void SendPoll() {
            db.RegisterDatabaseChangeNotification((ICollection<ulong> insertedUids, ICollection<ulong> updatedUids, ICollection<ulong> deletedUids) =>
            {
                dataAvailable = true;
            });
        }

        /// <summary>
        /// Resetting pollTimeout restarts the interval before the next connection check.
        /// </summary>
        void SendCancel() {
            pollTimeout = 0;
            db.UnregisterDatabaseChangeNotification();
        }

        /// <summary>
        /// Reads and clears the notification flag, so one notification leads to one fetch.
        /// </summary>
        bool CheckPollResponse() {
            bool result = dataAvailable;
            dataAvailable = false;
            return result;
        }

        /// <summary>
        /// Database filter: the period condition, then the user filter in parentheses, joined with
        /// "and". Either may be missing, and with neither the result is empty; for example, a user
        /// filter of x=1 with a period gives "([setupTime] &gt; '…' ) and (x=1)".
        /// </summary>
        String BuildWhereClause() {
            string PeriodWhClause = BuildPeriodWhereClause(true);
            if (whereClause != null && whereClause.Length > 0) {
                if (PeriodWhClause.Length > 0) {
                    PeriodWhClause += " and ";
                }
                PeriodWhClause += "(" + whereClause + ")";
            }
            return PeriodWhClause;
        }

        /// <summary>
        /// Adds the " where " keyword only when there is a condition, so unfiltered queries stay
        /// valid.
        /// </summary>
        string BuildWhereStatement() {
            return BuildWhereClause() is string whereClause && whereClause.Length > 0 ? " where " + whereClause : "";
        }

        /// <summary>
        /// Lists the shown columns that come from the database, comma-separated in ShowColumns
        /// order; synthetic columns are left out because ParseRecord computes them. Shown columns
        /// uid, _from and setupTime give "uid, setupTime".
        /// </summary>
        string BuildColumnOrder() {
            string columnOrder = "";
            foreach (ColumnDefinition.ColumnNames columnId in colDefs.ShowColumns) {
                if (!colDefs.IsSynthetic(columnId)) {
                    columnOrder = columnOrder.Length == 0 ? columnId.ToString() : string.Format("{0}, {1}", columnOrder, columnId);
                }
            }
            return columnOrder;
        }

        /// <summary>
        /// Counts all rows of the table, then the rows matching the filter; without a filter, the
        /// view count is the table count. The callbacks ignore record number 0, and an empty count
        /// text reads as 0.
        /// </summary>
        void GetTotalTableAndViewCount(bool newView) {
            string totCountSelect = "select count(*) from EyeSDN;";
            db.ExecSqlGetRecords(totCountSelect, (int number, Dictionary<string, object> record) =>
                    {
                        if (number > 0) {
                            string countStr = record["count(*)"].ToString();
                            TableCount = string.IsNullOrEmpty(countStr) ? 0 : int.Parse(countStr);
                        }
                    });
            string whereClause = BuildWhereStatement();
            if (whereClause.Length > 0) {
                totCountSelect = "select count(*) from EyeSDN" + whereClause + ";";
                db.ExecSqlGetRecords(totCountSelect, (int number, Dictionary<string, object> record) =>
                    {
                        if (number > 0) {
                            string countStr = record["count(*)"].ToString();
                            viewCount = string.IsNullOrEmpty(countStr) ? 0 : int.Parse(countStr);
                        }
                    });
            }
            else {
                viewCount = TableCount;
            }
        }

        /// <summary>
        /// Starts a rebuild: an empty table is posted first so that UpdateTable clears the display,
        /// the seq bounds are reset, and the newest 50 matching rows are fetched by seq descending.
        /// listCount is set only when at least one row came back.
        /// </summary>
        bool SendSelectAndBuildTable() {
            string whereClause = BuildWhereStatement();

            newTable = new DataTable(tableName);
            InitializeTable(newTable);     // every query will replace cached table rows
            PostAddedTable(newTable);
            newTable = null;
            maxSeq = -1;
            minSeq = long.MaxValue;
            queryMode = QueryMode.AlternatingOldChunk;
            string columnOrder = BuildColumnOrder();
            selectSb.Length = 0;
            selectSb.Append("select ");
            selectSb.Append(columnOrder);
            selectSb.Append(", seq from ");
            selectSb.Append(tableName);
            selectSb.Append(whereClause);
            selectSb.Append(" order by seq desc");
            selectSb.Append(" limit ");
            selectSb.Append(firstChunkSize.ToString());
            selectSb.Append(";");
            if (debug)
                Console.WriteLine(selectSb.ToString());
            lineCount = 0;
            db.ExecSqlGetRecords(selectSb.ToString(), ParseRecord);
            if (debug)
                Console.WriteLine("record Parsing done.");
            if (newTable != null) {
                PostAddedTable(newTable);
                listCount = lineCount;
                newTable = null;
            }
            bool fullyLoaded;

            // queryMode was set to AlternatingOldChunk above and ParseRecord does not change it,
            // so the first case applies: the result is false, and fewer than 50 rows means there
            // is no older history, which leaves only NewChunk queries.
            switch (queryMode) {
                case QueryMode.AlternatingOldChunk: {
                    if (lineCount < firstChunkSize) {
                        queryMode = QueryMode.NewChunk;
                    }
                    fullyLoaded = false;
                }
                break;

                case QueryMode.AlternatingNewChunk: {
                    fullyLoaded = false;
                }
                break;

                default: {
                    fullyLoaded = lineCount < firstChunkSize;
                }
                break;
            }
            if (debug)
                Console.WriteLine("BuildTable: " + lineCount.ToString() + ", " + fullyLoaded.ToString() + ", " + maxSeq.ToString());
            return fullyLoaded;
        }

        /// <summary>
        /// Fetches one more page of up to 1000 rows; in the alternating modes each call first swaps
        /// direction, so after a rebuild the pages go newer, older, newer, older, while NewChunk
        /// stays on newer rows. With 2,500 matching rows, the rebuild gets 50; the worker then
        /// alternates empty newer pages with older pages of 1000, 1000 and 450. The short page
        /// switches to NewChunk, and the next empty NewChunk page returns true.
        /// </summary>
        bool SendSelectAndUpdateTable() {
            string whereClause = BuildWhereClause();
            if (whereClause.Length > 0) {
                whereClause = "(" + whereClause + ") and ";
            }

            switch (queryMode) {
                case QueryMode.AlternatingOldChunk:
                    queryMode = QueryMode.AlternatingNewChunk;
                    break;

                case QueryMode.AlternatingNewChunk:
                    queryMode = QueryMode.AlternatingOldChunk;
                    break;

                default:
                    break;
            }

            string columnOrder = BuildColumnOrder();
            selectSb.Length = 0;
            selectSb.Append("select ");
            selectSb.Append(columnOrder);
            selectSb.Append(", seq from ");
            selectSb.Append(tableName);
            selectSb.Append(" where (");
            selectSb.Append(whereClause);
            // Older pages go below minSeq, newest first, and newer pages go above maxSeq, oldest
            // first, so each page continues from the rows already seen; any user filter is joined
            // before the seq condition with "and".
            switch (queryMode) {
                default:
                    selectSb.Append(" ( [seq] < ");
                    selectSb.Append(minSeq.ToString());
                    selectSb.Append(" ) )");
                    selectSb.Append(" order by seq desc");
                    break;

                case QueryMode.AlternatingNewChunk:
                case QueryMode.NewChunk:
                    selectSb.Append(" ( [seq] > ");
                    selectSb.Append(maxSeq.ToString());
                    selectSb.Append(" ) )");
                    selectSb.Append(" order by seq");
                    break;
            }
            selectSb.Append(" limit ");
            selectSb.Append(chunkSize.ToString());
            selectSb.Append(";");

            lineCount = 0;
            if (debug)
                Console.WriteLine(selectSb.ToString());
            db.ExecSqlGetRecords(selectSb.ToString(), ParseRecord);
            // Only a page with rows is posted, and listCount grows by the number of rows it
            // returned.
            if (newTable != null) {
                if (newTable.Rows.Count > 0) {
                    PostAddedTable(newTable);
                    listCount += lineCount;
                }
                newTable = null;
            }
            bool fullyLoaded;
            // In AlternatingOldChunk, a short page ends the history and switches to NewChunk; the
            // alternating modes never report completion, while NewChunk reports it when a page
            // comes back short.
            switch (queryMode) {
                case QueryMode.AlternatingOldChunk: {
                    if (lineCount < chunkSize) {
                        queryMode = QueryMode.NewChunk;
                    }
                    fullyLoaded = false;
                }
                break;

                case QueryMode.AlternatingNewChunk: {
                    fullyLoaded = false;
                }
                break;

                default: {
                    fullyLoaded = lineCount < chunkSize;
                }
                break;
            }
            if (debug)
                Console.WriteLine("UpdateTable: " + lineCount.ToString() + ", " + fullyLoaded.ToString() + ", " + maxSeq.ToString());
            return fullyLoaded;
        }

        /// <summary>
        /// Creates one column per shown column, in ShowColumns order, named and typed from the
        /// column definitions; the row arrays built by ParseRecord follow the same order, which
        /// PosOf relies on.
        /// </summary>
        void InitializeTable(DataTable table) {
            int numColumns = colDefs.ShowColumns.Length;
            DataColumn[] columns = new DataColumn[numColumns];
            for (int i = 0; i < numColumns; i++) {
                ColumnDefinition.ColumnNames columnId = colDefs.ColEnum(i);
                columns[i] = new DataColumn(colDefs.ColName(columnId));
                columns[i].DataType = colDefs.ColType(columnId);
                table.Columns.Add(columns[i]);
            }

            // To insert new rows without duplicates, a primary key can be defined for table 'calls'
            table.PrimaryKey = new DataColumn[] { table.Columns["uid"] };
        }

        /// <summary>
        /// Position of a column in the row arrays, found by a linear search over ShowColumns; -1
        /// when the column is not shown.
        /// </summary>
        int PosOf(ColumnDefinition.ColumnNames colId) {
            for (int i = 0; i < colDefs.ShowColumns.Length; i++) {
                if (colDefs.ColEnum(i) == colId) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Prefers the text of the PartyName in the name column; when that is empty, the
        /// dictionary's GetNameOrNumber on the number column supplies the text.
        /// </summary>
        string ResolveParty(object[] colList, int numberColPos, int nameColPos) {
            string str = ((PartyName)colList.GetValue(nameColPos)).ToString();
            if (string.IsNullOrEmpty(str)) {
                str = dict.GetNameOrNumber((string)colList.GetValue(numberColPos));
            }
            return str;
        }

        string ResolveParty(object[] colList, ColumnDefinition.ColumnNames numberCol, ColumnDefinition.ColumnNames nameCol) {
            return ResolveParty(colList, PosOf(numberCol), PosOf(nameCol));
        }

        /// <summary>
        /// The listed Obift values mark a call as encrypted; every other value does not.
        /// </summary>
        static bool IsEncryptedCall(ColumnDefinition.Obift ext) {
            switch (ext) {
                case ColumnDefinition.Obift.RC4:
                case ColumnDefinition.Obift.VAW_G711:
                case ColumnDefinition.Obift.VAW_PCM:
                case ColumnDefinition.Obift.VAW_GSM:
                case ColumnDefinition.Obift.VAW_MP3:
                case ColumnDefinition.Obift.VAW_MP3HQ:
                case ColumnDefinition.Obift.VAW_RTP:
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Chooses one of sixteen call types from four tests: incoming versus any other origination
        /// (counted as outbound), fax versus call, connected versus not, and encrypted versus not.
        /// For example, an incoming fax with zero samples and an RC4 value gives
        /// UNCONNECTED_INBOUND_ENCRYPTED_FAX. The type's integer value is returned as text, which
        /// ParseRecord converts back through ParseSql.
        /// </summary>
        string ResolveCallType(object[] colList) {
            CallOrigination dir = (CallOrigination)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.origination));
            string cmi = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callType));
            ColumnDefinition.Obift ext = (ColumnDefinition.Obift)(EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.obift));
            ColumnDefinition.CallType callType;
            // Call type "f" marks a fax; a call that recorded no samples was never connected.
            long sampleCount = (long)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.sampleCount));

            if (dir.Value == CallOrigination.Direction.In) {
                if (cmi == "f") {
                    if (sampleCount == 0) {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.UNCONNECTED_INBOUND_ENCRYPTED_FAX : ColumnDefinition.CallType.UNCONNECTED_INBOUND_FAX;
                    }
                    else {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.INBOUND_ENCRYPTED_FAX : ColumnDefinition.CallType.INBOUND_FAX;
                    }
                }
                else {
                    if (sampleCount == 0) {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.UNCONNECTED_INBOUND_ENCRYPTED_CALL : ColumnDefinition.CallType.UNCONNECTED_INBOUND_CALL;
                    }
                    else {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.INBOUND_ENCRYPTED_CALL : ColumnDefinition.CallType.INBOUND_CALL;
                    }
                }
            }
            else {
                if (cmi == "f") {
                    if (sampleCount == 0) {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.UNCONNECTED_OUTBOUND_ENCRYPTED_FAX : ColumnDefinition.CallType.UNCONNECTED_OUTBOUND_FAX;
                    }
                    else {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.OUTBOUND_ENCRYPTED_FAX : ColumnDefinition.CallType.OUTBOUND_FAX;
                    }
                }
                else {
                    if (sampleCount == 0) {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.UNCONNECTED_OUTBOUND_ENCRYPTED_CALL : ColumnDefinition.CallType.UNCONNECTED_OUTBOUND_CALL;
                    }
                    else {
                        callType = IsEncryptedCall(ext) ? ColumnDefinition.CallType.OUTBOUND_ENCRYPTED_CALL : ColumnDefinition.CallType.OUTBOUND_CALL;
                    }
                }
            }
            return ((int)callType).ToString();
        }

        /// <summary>
        /// Picks the calling or called party by direction: for outgoing calls the local party is
        /// the caller, and for incoming calls the callee. Any other direction gives the calling
        /// party for both local and remote. The text comes from ResolveParty, so a name, if
        /// present, is preferred to the number.
        /// </summary>
        string ResolveLocalRemote(object[] colList, bool local) {
            /* special handling of other to allow local/remote before or after direction of the call */
            string result = null;
            CallOrigination direction = (CallOrigination)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.origination));
            switch (direction.Value) {
                case CallOrigination.Direction.Out:
                    if (local) {
                        result = ResolveParty(colList, ColumnDefinition.ColumnNames.callingParty, ColumnDefinition.ColumnNames.callingPartyName);
                    }
                    else {
                        result = ResolveParty(colList, ColumnDefinition.ColumnNames.calledParty, ColumnDefinition.ColumnNames.calledPartyName);
                    }
                    break;

                case CallOrigination.Direction.In:
                    if (local) {
                        result = ResolveParty(colList, ColumnDefinition.ColumnNames.calledParty, ColumnDefinition.ColumnNames.calledPartyName);
                    }
                    else {
                        result = ResolveParty(colList, ColumnDefinition.ColumnNames.callingParty, ColumnDefinition.ColumnNames.callingPartyName);
                    }
                    break;

                default:
                    result = ResolveParty(colList, ColumnDefinition.ColumnNames.callingParty, ColumnDefinition.ColumnNames.callingPartyName);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same direction mapping as ResolveLocalRemote, but returns the raw number column.
        /// </summary>
        string ResolveLocalRemoteParty(object[] colList, bool local) {
            /* special handling of other to allow local/remote before or after direction of the call */
            string result = null;
            CallOrigination direction = (CallOrigination)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.origination));
            switch (direction.Value) {
                case CallOrigination.Direction.Out:
                    if (local) {
                        result = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingParty));
                    }
                    else {
                        result = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.calledParty));
                    }
                    break;

                case CallOrigination.Direction.In:
                    if (local) {
                        result = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.calledParty));
                    }
                    else {
                        result = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingParty));
                    }
                    break;

                default:
                    result = (string)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingParty));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same direction mapping again, returning the PartyName text, which may be empty.
        /// </summary>
        string ResolveLocalRemotePartyName(object[] colList, bool local) {
            /* special handling of other to allow local/remote before or after direction of the call */
            string result = null;
            CallOrigination direction = (CallOrigination)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.origination));
            switch (direction.Value) {
                case CallOrigination.Direction.Out:
                    if (local) {
                        result = ((PartyName)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingPartyName))).ToString();
                    }
                    else {
                        result = ((PartyName)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.calledPartyName))).ToString();
                    }
                    break;

                case CallOrigination.Direction.In:
                    if (local) {
                        result = ((PartyName)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.calledPartyName))).ToString();
                    }
                    else {
                        result = ((PartyName)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingPartyName))).ToString();
                    }
                    break;

                default:
                    result = ((PartyName)colList.GetValue(PosOf(ColumnDefinition.ColumnNames.callingPartyName))).ToString();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Looks up the phone book name for the number and passes it, with the precedence flag, to
        /// the PartyName in the name column.
        /// </summary>
        void UpdatePhonebookEntryInPartyName(object[] colList, int numberColPos, int nameColPos) {
            string entry = dict.GetName((string)colList.GetValue(numberColPos));
            ((PartyName)colList.GetValue(nameColPos)).SetPhoneBookEntry(entry, dictPrecedesDatabase);
        }

        void UpdatePhonebookEntryInPartyName(object[] colList, ColumnDefinition.ColumnNames numberCol, ColumnDefinition.ColumnNames nameCol) {
            UpdatePhonebookEntryInPartyName(colList, PosOf(numberCol), PosOf(nameCol));
        }

        /// <summary>
        /// Joins the called, redirect and connected parties, skipping repeats: called 100, redirect
        /// 200 and connected 300 give "100-&gt;200:300". A redirect equal to the called party, or a
        /// connected party equal to either, is left out, and an empty called party lets the next
        /// party present start the text.
        /// </summary>
        string BuildToField(string called, string connected, string redirect) {
            string to = string.IsNullOrEmpty(called) ? "" : called;
            if (!string.IsNullOrEmpty(redirect) && redirect.CompareTo(called) != 0) {
                to = !string.IsNullOrEmpty(to) ? to + "->" + redirect : redirect;
            }
            if (!string.IsNullOrEmpty(connected) && connected.CompareTo(called) != 0 && connected.CompareTo(redirect) != 0) {
                to = !string.IsNullOrEmpty(to) ? to + ":" + connected : connected;
            }
            return to;
        }

        /// <summary>
        /// Record callback for ExecSqlGetRecords; a call with number 0 is ignored. Builds the row
        /// in three passes (database values, phone book names, synthetic columns), because each
        /// later pass reads what the earlier ones produced. It then updates the seq bounds used for
        /// paging and appends the row to newTable.
        /// </summary>
        void ParseRecord(int number, Dictionary<string, object> record) {
            if (number != 0) {
                int numColumns = colDefs.ShowColumns.Length;
                // The latest record number stands for the number of rows this query has returned
                // so far.
                lineCount = number;

                // The first pass parses columns that can be read directly from the SQLite
                object[] rowElements = new object[colDefs.ShowColumns.Length];
                int i = 0;
                foreach (ColumnDefinition.ColumnNames columnId in colDefs.ShowColumns) {
                    if (!colDefs.IsSynthetic(columnId)) {
                        // A database column missing from the record is parsed from an empty
                        // string; values that are present are read as strings.
                        string sqlString = record.ContainsKey(string.Format("{0}", columnId)) ? (string)record[string.Format("{0}", columnId)] : "";
                        object parsed = colDefs.ParseSql(columnId, sqlString);
                        rowElements[i] = parsed;
                    }
                    i++;
                }

                // seq is parsed from its text and widens minSeq and maxSeq, the bounds for the
                // next older and newer pages.
                long rowSeq = long.Parse(record["seq"].ToString());
                if (rowSeq < minSeq) {
                    minSeq = rowSeq;
                }
                if (rowSeq > maxSeq) {
                    maxSeq = rowSeq;
                }

                // The second pass reads the parsed values and applies phone book resolution
                i = 0;
                for (; i < numColumns; i++) {
                    ColumnDefinition.ColumnNames columnId = colDefs.ColEnum(i);
                    // Names must be settled before the third pass reads them for _from, _to and
                    // the local and remote columns.
                    switch (columnId) {
                        case ColumnDefinition.ColumnNames.callingPartyName:
                            UpdatePhonebookEntryInPartyName(rowElements, ColumnDefinition.ColumnNames.callingParty, columnId);
                            break;

                        case ColumnDefinition.ColumnNames.calledPartyName:
                            UpdatePhonebookEntryInPartyName(rowElements, ColumnDefinition.ColumnNames.calledParty, columnId);
                            break;

                        case ColumnDefinition.ColumnNames.redirectPartyName:
                            UpdatePhonebookEntryInPartyName(rowElements, ColumnDefinition.ColumnNames.redirectParty, columnId);
                            break;

                        case ColumnDefinition.ColumnNames.connectedPartyName:
                            UpdatePhonebookEntryInPartyName(rowElements, ColumnDefinition.ColumnNames.connectedParty, columnId);
                            break;
                    }
                }

                i = 0;
                for (; i < numColumns; i++) {
                    string str = "";
                    object cev;
                    ColumnDefinition.ColumnNames columnId = colDefs.ColEnum(i);
                    // Each synthetic value is first built as text and then converted by ParseSql
                    // into the column's type; columns not listed keep their first-pass value
                    // through continue.
                    switch (columnId) {
                        case ColumnDefinition.ColumnNames._separator: {
                            str = "|";
                            break;
                        }

                        case ColumnDefinition.ColumnNames._from:
                            str = ResolveParty(rowElements, ColumnDefinition.ColumnNames.callingParty, ColumnDefinition.ColumnNames.callingPartyName);
                            break;

                        case ColumnDefinition.ColumnNames._to:
                            string called = ResolveParty(rowElements, ColumnDefinition.ColumnNames.calledParty, ColumnDefinition.ColumnNames.calledPartyName);
                            string connected = ResolveParty(rowElements, ColumnDefinition.ColumnNames.connectedParty, ColumnDefinition.ColumnNames.connectedPartyName);
                            string redirect = ResolveParty(rowElements, ColumnDefinition.ColumnNames.redirectParty, ColumnDefinition.ColumnNames.redirectPartyName);
                            str = BuildToField(called, connected, redirect);
                            break;

                        // A missing channel type counts as "B". B channels get the timeslot
                        // appended, so timeslot 20 shows as "B19" on a PRI line and as "B20" on
                        // any other line, while other channel types show alone.
                        case ColumnDefinition.ColumnNames._channel:
                            string channelType = (string)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.channelType));
                            if (channelType == null) {
                                channelType = "B";
                            }
                            if (channelType.CompareTo("B") == 0) {
                                string serial = (string)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.serial));
                                int timeslot = (int)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.timeslot));
                                if (timeslot > 16
                                        && Interface.IsPri(serial)) {
                                    // Timeslot 16 of a PRI line carries signalling, not a B
                                    // channel, so the timeslots above it count one down.
                                    timeslot--;
                                }
                                str = channelType + timeslot.ToString();
                            }
                            else {
                                str = channelType;
                            }
                            break;

                        // Duration in milliseconds from connect to disconnect: 1500 and 4200 give
                        // "2700", and a disconnect before the connect gives "0".
                        case ColumnDefinition.ColumnNames._duration: {
                            int start = (int)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.connectTimeMs));
                            int stop = (int)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.disconnectTimeMs));
                            if (stop < start) {
                                stop = start;       /* a connected state we removed by suppressed redirects */
                            }
                            start = stop - start;
                            str = start.ToString();
                        }
                        break;

                        case ColumnDefinition.ColumnNames._callType: {
                            str = ResolveCallType(rowElements);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._localParty: {
                            str = ResolveLocalRemote(rowElements, true);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._localPartyNumber: {
                            str = ResolveLocalRemoteParty(rowElements, true);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._localPartyName: {
                            str = ResolveLocalRemotePartyName(rowElements, true);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._remoteParty: {
                            str = ResolveLocalRemote(rowElements, false);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._remotePartyNumber: {
                            str = ResolveLocalRemoteParty(rowElements, false);
                        }
                        break;

                        case ColumnDefinition.ColumnNames._remotePartyName: {
                            str = ResolveLocalRemotePartyName(rowElements, false);
                        }
                        break;

                        // Formats the uid as decimal digits through the d format specifier.
                        case ColumnDefinition.ColumnNames._uidHex: {
                            ulong callID = (ulong)rowElements.GetValue(PosOf(ColumnDefinition.ColumnNames.uid));
                            str = string.Format("{0:d}", callID);
                        }
                        break;

                        default:
                            continue;
                    }
                    cev = colDefs.ParseSql(columnId, str);
                    rowElements[i] = cev;
                }

                // Created on the first row only, so a query without rows leaves newTable null,
                // which the query methods take as nothing to post.
                if (newTable == null) {
                    newTable = new DataTable(tableName);
                    InitializeTable(newTable);     // every query will replace cached table rows
                }
                newTable.Rows.Add(rowElements);

            }
        }

        /// <summary>
        /// Reapplies the phone book to every cached row: name entries are refreshed with the new
        /// precedence, then _from and _to are recomputed, and the edited copy of the row values is
        /// written back through ItemArray. Runs on the caller's side against the displayed table,
        /// and all these columns must be shown for PosOf to find them.
        /// </summary>
        public void ApplyPhoneBookChanges(bool phoneBookPrecedesDatabase) {
            dictPrecedesDatabase = phoneBookPrecedesDatabase;
            int fromCol = PosOf(ColumnDefinition.ColumnNames._from);
            int toCol = PosOf(ColumnDefinition.ColumnNames._to);
            int callingNumberCol = PosOf(ColumnDefinition.ColumnNames.callingParty);
            int callingNameCol = PosOf(ColumnDefinition.ColumnNames.callingPartyName);
            int calledNumberCol = PosOf(ColumnDefinition.ColumnNames.calledParty);
            int calledNameCol = PosOf(ColumnDefinition.ColumnNames.calledPartyName);
            int connectedNumberCol = PosOf(ColumnDefinition.ColumnNames.connectedParty);
            int connectedNameCol = PosOf(ColumnDefinition.ColumnNames.connectedPartyName);
            int redirectNumberCol = PosOf(ColumnDefinition.ColumnNames.redirectParty);
            int redirectNameCol = PosOf(ColumnDefinition.ColumnNames.redirectPartyName);
            foreach (DataRow row in tableCalls.Rows) {
                object[] rowElements = row.ItemArray;
                UpdatePhonebookEntryInPartyName(rowElements, callingNumberCol, callingNameCol);
                UpdatePhonebookEntryInPartyName(rowElements, calledNumberCol, calledNameCol);
                UpdatePhonebookEntryInPartyName(rowElements, connectedNumberCol, connectedNameCol);
                UpdatePhonebookEntryInPartyName(rowElements, redirectNumberCol, redirectNameCol);
                rowElements[fromCol] = ResolveParty(rowElements, callingNumberCol, callingNameCol);
                string called = ResolveParty(rowElements, calledNumberCol, calledNameCol);
                string connected = ResolveParty(rowElements, connectedNumberCol, connectedNameCol);
                string redirect = ResolveParty(rowElements, redirectNumberCol, redirectNameCol);
                rowElements[toCol] = BuildToField(called, connected, redirect);
                row.ItemArray = rowElements;
            }
        }

        /// <summary>
        /// Base of the actions passed to UserRequest; only subclasses can create one. RunPreHandler
        /// and RunPostHandler run on the calling thread under the dataset's monitor, and RunHandler
        /// runs on the worker thread between them; the defaults do nothing.
        /// </summary>
        public class UserAction {
            protected UserAction() {
            }

            public virtual void RunPreHandler(SqlDataset ds) {
            }

            public virtual void RunHandler(SqlDataset ds) {
            }

            public virtual void RunPostHandler(SqlDataset ds) {
            }
        }

        /// <summary>
        /// Deletes the listed uids from the database on the worker thread, then queues them on the
        /// calling thread so the display drops them at the next UpdateTable.
        /// </summary>
        public class UserActionDeleteByUid : UserAction {
            readonly List<ulong> uidList;

            public UserActionDeleteByUid(List<ulong> uidList) : base() {
                this.uidList = uidList;
            }

            public override void RunHandler(SqlDataset ds) {
                ds.RunUserRequestHandlerDeleteByUid(uidList);
            }

            public override void RunPostHandler(SqlDataset ds) {
                ds.RunUserRequestPostHandlerDeleteByUid(uidList);
            }
        }

        /// <summary>
        /// Applies a SQL set clause to one uid on the worker thread; the re-read row reaches the
        /// display through the update queue.
        /// </summary>
        public class UserActionUpdateByUid : UserAction {
            readonly ulong uid;
            readonly string set;

            public UserActionUpdateByUid(ulong uid, string set) : base() {
                this.uid = uid;
                this.set = set;
            }

            public override void RunHandler(SqlDataset ds) {
                ds.RunUserRequestHandlerUpdateByUid(uid, set);
            }

            public override void RunPostHandler(SqlDataset ds) {
                ds.RunUserRequestPostHandlerUpdateByUid(uid, set);
            }
        }
    }
}
