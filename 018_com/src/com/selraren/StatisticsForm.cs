/*
 * Builds and shows a statistics report. A definition describes columns, filters, a time range and
 * a sampling interval; it is edited in a dialog or loaded from an XML .rpt file. A background
 * worker turns it into a result table with per-interval values plus minimum, mean, maximum and sum
 * rows. For each report column the worker runs one SQL query into a temporary table, sorts it by
 * setup time and walks the sorted rows interval by interval. getStatistics starts that work,
 * cancelling and restarting a run that is already busy, and the completion handler hands the
 * result through a filtered DataView to a virtual-mode grid whose handlers read, style and paint
 * the cells. Menu commands shared with the main window are forwarded to the CallBrowserForm that
 * opened this one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Globalization;
using com.selraren.ServiceAPI;

namespace com.selraren.CallBrowser
{
    /// <summary>
    /// A window of its own that computes a statistics report over the calls of the current database.
    /// </summary>
    public partial class StatisticsForm : BaseForm, ILocalizableComponent
    {
        /// <summary>
        /// Main window that opened this form. Its menu handlers, store settings, icon and help
        /// browser are reused here, and every message sheet is parented to it.
        /// </summary>
        private readonly CallBrowserForm cb;
        /// <summary>
        /// Session captured once at construction from the main window. Its database client,
        /// permissions and column definitions serve every query and filter clause built here.
        /// </summary>
        private readonly CallBrowserForm.Session session;
        private const string tableName = "EyeSDN"; // sql table name
        /// <summary>
        /// Also tells the grid styling and the CSV export how many trailing rows of the result are
        /// summaries.
        /// </summary>
        private const int numSummaryRows = 4; // number of summary rows (min,mean,max,sum)

        /// <summary>
        /// Current report definition. New, open and edit replace it; the worker, the grid handlers
        /// and the info panel read it. Its Modified flag drives the save prompt.
        /// </summary>
        private StatisticsDefinition definition = null;

        /// <summary>
        /// Time the last result finished. DateTime.MinValue marks "no result", which hides the
        /// creation-time labels in the info panel.
        /// </summary>
        private DateTime creationTime = DateTime.MinValue;

        /// <summary>
        /// Rows of one report column's query: the setup time first, then the value column if the
        /// report column has SQL of its own. fillTempTable rebuilds it for each column and
        /// parseRecord fills it.
        /// </summary>
        private DataTable tempTable = null;
        /// <summary>
        /// Result layout: column 0 holds row descriptions and row 0 holds filter names. One row per
        /// interval follows, then the four summary rows. Each further column belongs to one report
        /// column.
        /// </summary>
        private DataTable resultTable = null;
        /// <summary>
        /// Filtered view over resultTable. The virtual-mode grid reads its cell values and row
        /// header texts from this view.
        /// </summary>
        private DataView resultView = null;

        /// <summary>
        /// True between starting a run and its completion, so the info panel shows "processing ..."
        /// instead of a timestamp.
        /// </summary>
        private bool processing = false;

        /// <summary>
        /// Bold style for the summary rows; filterStyle is an italic, header-coloured style for the
        /// filter-name row. Both are built in the constructor.
        /// </summary>
        private DataGridViewCellStyle summaryStyle;
        private DataGridViewCellStyle filterStyle;

        /// <summary>
        /// Set when a refresh is requested while a run is busy. The completion handler clears it
        /// and starts a fresh run once the cancelled one has ended.
        /// </summary>
        private bool restartBackgroundWorker = false;

        /// <summary>
        /// Shared history of filters handed to every definition dialog opened from this window, so
        /// recently used filters carry over between edits.
        /// </summary>
        public ColoredHistoryItemCollection filterHistoryItems = new ColoredHistoryItemCollection();

        private L.AutoUpdater localizationUpdater;


        /// <summary>
        /// The designer controls must exist before the icon and the grid styles derived from them
        /// are set. A new definition is put in place so the info panel and handlers have one to
        /// read from the start.
        /// </summary>
        public StatisticsForm(CallBrowserForm cb)
        {
            this.cb = cb;
            this.session = cb.CurrentSession;
            // InitializeComponent must run before anything below reads dataGridView, the status
            // strip or the menu items.
            InitializeComponent();
            this.Icon = cb.Icon;
            this.definition = new StatisticsDefinition();

            localizationUpdater = new L.AutoUpdater(this);

            // The history shows filters by their Name, colours them from their Color property and
            // keeps at most 15 entries.
            filterHistoryItems.ColorMember = "Color";
            filterHistoryItems.DisplayMember = "Name";
            filterHistoryItems.MaxItems = 15;

            // Summary rows copy the rows' default style with a bold font. When that style has no
            // font of its own, the grid's default cell font is used as the base.
            summaryStyle = new DataGridViewCellStyle(dataGridView.RowsDefaultCellStyle);
            Font f = summaryStyle.Font != null ? summaryStyle.Font : dataGridView.DefaultCellStyle.Font;
            summaryStyle.Font = new Font(f, FontStyle.Bold);

            // The filter-name row uses the column-header background and an italic font, so it
            // reads like a second header line.
            filterStyle = new DataGridViewCellStyle(dataGridView.RowsDefaultCellStyle);
            filterStyle.BackColor = dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            filterStyle.Font = new Font(f, FontStyle.Italic);

            // The progress bar stays hidden until a run starts. The blank status label of the same
            // width holds its place in the status strip meanwhile.
            showProgress(false);
        }


        #region ILocalizableComponent

        /// <summary>
        /// Sets every user-visible text through L.sOf. From and To are looked up with the
        /// "date/time range" context, so they can translate differently from other uses of the same
        /// words.
        /// </summary>
        public void LocalizeComponent()
        {
            menuItemFile.Text = L.sOf("&File");
            menuFileNew.Text = L.sOf("New statistics report definition");
            menuFileOpen.Text = L.sOf("Open statistics report definition");
            menuFileSave.Text = L.sOf("Save statistics report definition");
            menuFileLiveMonitor.Text = L.sOf("Live Monitor");
            menuFileExit.Text = L.sOf("&Exit");
            menuFileLogout.Text = L.sOf("Logout");

            menuItemEdit.Text = L.sOf("&Edit");
            menuEditModify.Text = L.sOf("Modify statistics report definition");
            menuEditRefresh.Text = L.sOf("Refresh statistics report");

            menuItemSettings.Text = L.sOf("&Settings");
            menuSettingsDevice.Text = L.sOf("&Devices");
            menuSettingsLanguage.Text = L.sOf("Select &Language");
            menuSettingsRestrictedUI.Text = L.sOf("&Restricted User Interface");
            menuSettingsUnrestrictUI.Text = L.sOf("&Unlock User Interface");
            menuSettingsDefinePassword.Text = L.sOf("&Define main password");
            menuSettingsShowDChannelTraces.Text = L.sOf("Show D-Channel");

            menuItemHelp.Text = L.sOf("&Help");
            menuHelpContent.Text = L.sOf("Content");
            menuHelpAbout.Text = L.sOf("&About");
            menuHelpWebsite.Text = L.sOf("Website");

            menuItemNotificationFlag.ToolTipText = "";

            buttonNew.Text = L.sOf("New");
            buttonNew.ToolTipText = L.sOf("Creates a new statistics report definition");

            buttonOpen.Text = L.sOf("Open");
            buttonOpen.ToolTipText = L.sOf("Opens a statistics report definition");

            buttonSave.Text = L.sOf("Save");
            buttonSave.ToolTipText = L.sOf("Saves the current statistics report definition");

            buttonEdit.Text = L.sOf("Modify");
            buttonEdit.ToolTipText = L.sOf("Modifies the current statistcs report definition");

            buttonRefresh.Text = L.sOf("Refresh");
            buttonRefresh.ToolTipText = L.sOf("Refreshes the current statistics report");

            labelGridTitle.Text = L.sOf("Statistics report");
            // A throwaway DataGrid supplies the classic system caption colours, so the title bar
            // above the grid matches them.
            DataGrid dg = new DataGrid();
            labelGridTitle.ForeColor = dg.CaptionForeColor;
            labelGridTitle.BackColor = dg.CaptionBackColor;

            labelPeriod.Text = L.sOf("Period");
            labelFrom.Text = L.sOf("date/time range", "From");
            labelTo.Text = L.sOf("date/time range", "To");
            labelInterval.Text = L.sOf("Sampling interval");
            labelCreationTime.Text = L.sOf("created on");
        }

        #endregion


        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Menu items appear only when the session's permissions allow them. The external tools
            // also need an executable path configured in the main window's store.
            menuSettingsDevice.Visible = session.Permissions.CanConfigureDevices && !string.IsNullOrEmpty(cb.Store.ConfigToolExecutable);
            // The live monitor item and its separator share one visibility, so a hidden item
            // leaves no stray separator behind.
            menuFileLiveMonitor.Visible = toolStripSeparatorFile2.Visible = session.Permissions.CanConnectLineState && !string.IsNullOrEmpty(cb.Store.LiveMonitorExecutable);
            menuSettingsRestrictedUI.Visible = session.Permissions.CanRestrictUI;
            menuSettingsUnrestrictUI.Visible = session.Permissions.CanUnrestrictUI;
            menuSettingsDefinePassword.Visible = session.Permissions.CanConfigurePassword;
            // Help content is offered only when the main window's help browser reports itself
            // available.
            menuHelpContent.Available = cb.HelpBrowser.IsAvailable();
            // The D-channel traces of the older generation have no counterpart here.
            menuSettingsShowDChannelTraces.Visible = false;
            // Fills the info panel from the initial definition before the form is first shown.
            updateInfoPanel();
        }

        /// <summary>
        /// A modified definition is offered for saving; cancelling that keeps the window open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Base handling runs first, so a cancellation it sets is respected before any save
            // prompt appears.
            base.OnFormClosing(e);
            // A false return means the user cancelled the prompt or the save did not complete; in
            // that case the window stays open.
            if (!e.Cancel && !checkAndSaveModified())
            {
                e.Cancel = true;
            }
            else if (backgroundWorker.IsBusy)
            {
                // Closing goes ahead, so a running computation is only asked to stop; nothing here
                // waits for it.
                backgroundWorker.CancelAsync();
            }
        }

        #endregion


        #region Event Handling

        /// <summary>
        /// Toolbar buttons call the helpers directly. Most menu items route through these button
        /// handlers so both paths behave the same.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            newDefinition();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            openDefinition();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            saveDefinition();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            editDefinition();
        }

        /// <summary>
        /// Refresh recomputes the report from the current definition. A run that is already busy is
        /// restarted rather than run twice.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            getStatistics();
        }

        private void menuFileNew_Click(object sender, EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            buttonOpen_Click(sender, e);
        }

        private void menuFileSave_Click(object sender, EventArgs e)
        {
            saveDefinition();
        }

        private void menuFileExportCSV_Click(object sender, EventArgs e)
        {
            exportCsv();
        }

        private void menuFileLiveMonitor_Click(object sender, System.EventArgs e)
        {
            // Application-wide commands are delegated to the main window's own handlers, with this
            // form's sender and event args passed through.
            cb.menuFileLiveMonitor_Click(sender, e);
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            cb.menuFileExit_Click(sender, e);
        }

        private void menuFileLogout_Click(object sender, EventArgs e)
        {
            cb.menuFileLogout_Click(sender, e);
        }

        private void menuEditModify_Click(object sender, EventArgs e)
        {
            buttonEdit_Click(sender, e);
        }

        private void menuEditRefresh_Click(object sender, EventArgs e)
        {
            buttonRefresh_Click(sender, e);
        }

        private void menuSettingsDevice_Click(object sender, EventArgs e)
        {
            cb.menuSettingsDevice_Click(sender, e);
        }

        private void menuSettingsLanguage_Click(object sender, EventArgs e)
        {
            cb.menuSettingsLanguage_Click(sender, e);
        }

        private void menuSettingsRestrictedUI_Click(object sender, EventArgs e)
        {
            cb.menuSettingsRestrictedUI_Click(sender, e);
        }

        private void menuSettingsUnrestrictUI_Click(object sender, EventArgs e)
        {
            cb.menuSettingsUnrestrictUI_Click(sender, e);
        }

        private void menuSettingsDefinePassword_Click(object sender, EventArgs e)
        {
            cb.menuSettingsDefinePassword_Click(sender, e);
        }

        private void menuHelpContent_Click(object sender, EventArgs e)
        {
            cb.menuHelpContent_Click(sender, e);
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            cb.menuHelpAbout_Click(sender, e);
        }

        private void menuHelpWebsite_Click(object sender, EventArgs e)
        {
            cb.menuHelpWebsite_Click(sender, e);
        }

        private void menuNotificationFlag_Click(object sender, EventArgs e)
        {
            cb.menuNotificationFlag_Click(sender, e);
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Returns true when the current definition may be discarded: nothing is modified, the user
        /// answered No, or the user answered Yes and the save succeeded. A cancelled prompt or a
        /// failed or aborted save returns false, and callers then keep the current state.
        /// </summary>
        private bool checkAndSaveModified()
        {
            bool ret = true;
            if ((definition != null) && definition.Modified)
            {
                // The sheet is parented to the main window rather than to this form.
                DialogResult res = MessageSheet.Show(cb, L.sOf("The current statistics report definition was modified. Do you want do save it?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (res)
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        if (saveDefinition() == false)
                            ret = false;
                        break;
                    // Any answer other than Yes or No, not only Cancel, aborts the caller's
                    // action.
                    default: // case DialogResult.Cancel:
                        ret = false;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Each character not allowed in a file name becomes one underscore, e.g. "calls: in/out"
        /// gives "calls_ in_out".
        /// </summary>
        private string getSafeFilename(string filename)
        {
            return string.Join("_", filename.Split(System.IO.Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// The new blank definition goes straight into the edit dialog. If that dialog is
        /// cancelled, the blank definition stays current and no report is computed.
        /// </summary>
        private void newDefinition()
        {
            if (checkAndSaveModified())
            {
                definition = new StatisticsDefinition();
                editDefinition();
            }
        }

        /// <summary>
        /// Loads a definition written as XML by saveDefinition and recomputes the report straight
        /// away.
        /// </summary>
        private void openDefinition()
        {
            if (checkAndSaveModified())
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.AddExtension = true;
                    openFileDialog.Multiselect = false;
                    openFileDialog.CheckPathExists = true;
                    openFileDialog.DefaultExt = "rpt";
                    openFileDialog.Filter = L.sOf("Report Files (*.rpt)|*.rpt|All Files (*.*)|*.*");
                    openFileDialog.Title = L.sOf("Load statistics report definition");
                    // Both definition file dialogs start in the user's personal documents folder.
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    DialogResult ret = openFileDialog.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        try
                        {
                            using (FileStream reader = new FileStream(openFileDialog.FileName, FileMode.Open))
                            {
                                XmlSerializer xmlSerializer = new XmlSerializer(typeof(StatisticsDefinition));
                                // definition is replaced only after Deserialize returns, so a file
                                // that fails to load leaves the previous definition in place.
                                definition = (StatisticsDefinition)xmlSerializer.Deserialize(reader);
                                // Resets the flag so that closing right after loading raises no
                                // save prompt.
                                definition.Modified = false;
                            }
                            // Any exception from the load or from starting the computation ends in
                            // the same error sheet.
                            getStatistics();
                        }
                        catch
                        {
                            MessageSheet.Show(cb, L.sOf("Could not load the statistics report definition."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the user picked a file and the XML was written. A cancelled
        /// dialog or a write failure returns false and leaves Modified as it was.
        /// </summary>
        private bool saveDefinition()
        {
            bool ret = false;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.AddExtension = true;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFileDialog.DefaultExt = "rpt";
                saveFileDialog.Filter = L.sOf("Report Files (*.rpt)|*.rpt|All Files (*.*)|*.*");
                saveFileDialog.Title = L.sOf("Save statistics report definition");
                // The suggested file name is the report name with invalid characters made safe.
                saveFileDialog.FileName = getSafeFilename(definition.Name);
                DialogResult ret2 = saveFileDialog.ShowDialog();
                if (ret2 == DialogResult.OK)
                {
                    try
                    {
                        // FileMode.Create replaces an existing file of the same name.
                        using (FileStream writer = new FileStream(saveFileDialog.FileName, FileMode.Create))
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(this.definition.GetType());
                            xmlSerializer.Serialize(writer, this.definition);
                        }
                        definition.Modified = false;
                        ret = true;
                    }
                    catch
                    {
                        MessageSheet.Show(cb, L.sOf("Could not save the statistics report definition."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the current definition and the shared filter history to the definition dialog.
        /// Only OK replaces the definition and triggers a recomputation.
        /// </summary>
        private void editDefinition()
        {
            using (StatisticsDefinitionForm statDef = new StatisticsDefinitionForm(session, filterHistoryItems))
            {
                statDef.Definition = definition;
                DialogResult ret = statDef.ShowDialog(cb);
                if (ret == DialogResult.OK)
                {
                    // update result
                    definition = statDef.Definition;
                    getStatistics();
                }
            }
        }

        /// <summary>
        /// Asks for a CSV target and opens it, retrying on request. It then hands the stream to the
        /// export dialog together with the definition, the last result table and the summary row
        /// count.
        /// </summary>
        private void exportCsv()
        {
            StatisticsCsvExportForm statisticsCsvExport = null;
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.AddExtension = true;
            fileDlg.CheckPathExists = true;
            fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDlg.DefaultExt = "csv";
            fileDlg.Filter = L.sOf("CSV Files (*.csv)|*.csv");
            fileDlg.FileName = getSafeFilename(definition.Name);
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                FileStream fs = null;
                DialogResult res;
                // The loop repeats only while the user answers Retry. A successful open leaves res
                // at None and ends it; Cancel ends it with fs still null.
                do
                {
                    res = DialogResult.None;
                    try
                    {
                        fs = new FileStream(fileDlg.FileName, FileMode.Create);
                    }
                    catch (IOException)
                    {
                        // An IOException, such as a file locked by another program, gets its own
                        // message; every other failure falls to the general one.
                        res = MessageSheet.Show(cb, L.sOf("File can not be deleted because it is used by an application.\n"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        res = MessageSheet.Show(cb, L.sOf("File not found.\n"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    }
                }
                while (res == DialogResult.Retry);

                // Nothing is exported when the file could not be opened.
                if (fs != null)
                {
                    using (statisticsCsvExport = new StatisticsCsvExportForm(fs, this.definition, this.resultTable, numSummaryRows))
                    {
                        statisticsCsvExport.ShowDialog(cb);
                    }

                    // The stream is closed here, after the export dialog has returned.
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Adds one expression to the SELECT list and, in the same step, a typed column to
        /// tempTable. This keeps the list and the table's columns in the order parseRecord relies
        /// on. An empty expression adds neither.
        /// </summary>
        private void appendColumn(StringBuilder sb, string sql, string name, Type type, bool prependComma)
        {
            if (string.IsNullOrEmpty(sql) == false)
            {
                // Callers ask for a comma for every entry after the first.
                if (prependComma == true)
                    sb.Append(",");
                sb.Append(sql);
                DataColumn column = new DataColumn(name);
                column.DataType = type;
                tempTable.Columns.Add(column);
            }
        }

        /// <summary>
        /// Overload for report columns: a null column adds nothing. Otherwise the column's SQL
        /// expression, name and type define the selected value.
        /// </summary>
        private void appendColumn(StringBuilder sb, StatisticsDefinition.Column col, bool prependComma)
        {
            if (col != null)
            {
                appendColumn(sb, col.ToSqlString(), col.Name, col.Type, prependComma);
            }
        }

        /// <summary>
        /// Overload for built-in columns: the enum name serves as the SQL column, and the session's
        /// column definitions supply its display name and type.
        /// </summary>
        private void appendColumn(StringBuilder sb, ColumnDefinition.ColumnNames col, bool prependComma)
        {
            appendColumn(sb, col.ToString(), session.ColumnDefinitions.ColName(col), session.ColumnDefinitions.ColType(col), prependComma);
        }

        /// <summary>
        /// Builds "select setupTime[, value] from tableName where (filter) and (setupTime &gt;= min
        /// and setupTime &lt;= max);" for one report column and streams the matching records into a
        /// fresh tempTable. Any exception, including parse errors raised in parseRecord during the
        /// query, returns false, and the worker then stops the run.
        /// </summary>
        private bool fillTempTable(IDatabaseServiceClient statDb, StatisticsDefinition.Column column, List<Filter> filters)
        {
            bool ret = false;
            try
            {
                StringBuilder sb = new StringBuilder(200);
                // fill tempTable with all records matching column condidtion and valid time range
                tempTable = new DataTable();

                sb.Length = 0;

                // define SELECT clause
                sb.Append("select ");
                appendColumn(sb, ColumnDefinition.ColumnNames.setupTime, false);
                // If the report column has no SQL of its own, tempTable keeps only the timestamp
                // column and each record simply counts once.
                appendColumn(sb, column, true);

                // define FROM clause
                sb.Append(" from ");
                sb.Append(tableName);

                // append WHERE clauses of filter and time range
                sb.Append(" where ");
                // The first filter whose Name equals the column's FilterName applies. If none
                // matches, no filter clause is added.
                Filter filter = null; // find filter associated with column
                foreach (Filter f in filters)
                {
                    if (f.Name == column.FilterName)
                    {
                        filter = f;
                        break;
                    }
                }
                // The clause is built from the session's column definitions, dictionary, extension
                // fields and user/group info. An empty clause is treated like no filter.
                string filterString = (filter != null) ? filter.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo) : null;
                if (string.IsNullOrEmpty(filterString) == false)
                {
                    // The parentheses keep an OR inside the filter clause from binding with the
                    // time-range condition.
                    sb.Append("(");
                    sb.Append(filterString);
                    sb.Append(") and ");
                }
                sb.Append("(");
                // Both ends of the definition's time range are inclusive.
                sb.Append(session.ColumnDefinitions.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime, ">=", definition.TimeRange.Minimum));
                sb.Append(" and ");
                sb.Append(session.ColumnDefinitions.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime, "<=", definition.TimeRange.Maximum));
                sb.Append(")");

                sb.Append(";");

                // parseRecord is called for each returned record and appends it to tempTable.
                statDb.ExecSqlGetRecords(sb.ToString(), parseRecord);
                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Row 0 of resultTable holds the filter name of each report column.
        /// </summary>
        private void setResultFilterCell(int resultColumnIdx, string filterName)
        {
            this.resultTable.Rows[0][resultColumnIdx + 1] = filterName; // +1 because of intervals in first column
        }

        private void setResultRowHeader(int resultRowIdx, string text)
        {
            this.resultTable.Rows[resultRowIdx + 1][0] = text; // +1 because of filter names in first row
        }

        /// <summary>
        /// Writes one interval cell. With no records, Count shows 0 and every other operation an
        /// empty string. Otherwise Minimum, Maximum, Sum and Mean become Duration values. Mean uses
        /// integer division, e.g. sum 125 over count 2 gives 62.
        /// </summary>
        private void setResultCell(StatisticsDefinition.Column column, int resultColumnIdx, int resultRowIdx, int count, int min, int max, int sum)
        {
            object val = null;
            if (count == 0)
            {
                switch (column.Operation)
                {
                    case StatisticsDefinition.Operation.Count:
                        val = count;
                        break;
                    default:
                        val = "";
                        break;
                }
            }
            else
            {
                switch (column.Operation)
                {
                    case StatisticsDefinition.Operation.Count:
                        val = count;
                        break;
                    case StatisticsDefinition.Operation.Minimum:
                        val = new Duration(min, false);
                        break;
                    case StatisticsDefinition.Operation.Maximum:
                        val = new Duration(max, false);
                        break;
                    case StatisticsDefinition.Operation.Mean:
                        int mean = sum / count;
                        val = new Duration(mean, false);
                        break;
                    case StatisticsDefinition.Operation.Sum:
                        val = new Duration(sum, false);
                        break;
                }
            }
            this.resultTable.Rows[resultRowIdx + 1][resultColumnIdx + 1] = val; // +1 because of descriptions in first column
        }

        /// <summary>
        /// Folds one interval's figures into the running summary of a column, and overallCount
        /// always grows by the interval's record count. overallSum starts at -1 as a "no sum"
        /// marker and is set to 0 on first use, which happens only for Count and Sum. Minimum,
        /// Maximum and Mean columns therefore keep -1, so their Mean and Sum summary cells stay
        /// empty.
        /// </summary>
        private static void updateOverallValues(StatisticsDefinition.Operation operation,
            ref int overallCount, ref int overallMin, ref int overallMax, ref int overallSum, int count, int min, int max, int sum)
        {
            overallCount += count;
            switch (operation)
            {
                // Count takes min and max over the per-interval counts, empty intervals included.
                // Counts 2, 0 and 4 give min 0, max 4 and sum 6.
                case StatisticsDefinition.Operation.Count:
                    if (overallSum < 0)
                        overallSum = 0;
                    overallSum += count;
                    if (count < overallMin)
                    {
                        overallMin = count;
                    }
                    if (count > overallMax)
                    {
                        overallMax = count;
                    }
                    break;

                // Minimum and Maximum consider only intervals that had records, so the Int32
                // placeholders of an empty interval never enter the summary.
                case StatisticsDefinition.Operation.Minimum:
                    if ((count > 0) && (min < overallMin))
                    {
                        overallMin = min;
                    }
                    if ((count > 0) && (min > overallMax))
                    {
                        overallMax = min;
                    }
                    break;

                case StatisticsDefinition.Operation.Maximum:
                    if ((count > 0) && (max < overallMin))
                    {
                        overallMin = max;
                    }
                    if ((count > 0) && (max > overallMax))
                    {
                        overallMax = max;
                    }
                    break;

                // Mean summarizes the per-interval means and again skips empty intervals. Means 30
                // and 90 give a summary min of 30 and max of 90.
                case StatisticsDefinition.Operation.Mean:
                    if (count > 0)
                    {
                        int mean = sum / count;
                        if (mean < overallMin)
                        {
                            overallMin = mean;
                        }
                        if (mean > overallMax)
                        {
                            overallMax = mean;
                        }
                    }
                    break;

                // Sum includes empty intervals with a sum of 0, so the summary minimum can be 0.
                case StatisticsDefinition.Operation.Sum:
                    if (overallSum < 0)
                        overallSum = 0;
                    overallSum += sum;
                    if (sum < overallMin)
                    {
                        overallMin = sum;
                    }
                    if (sum > overallMax)
                    {
                        overallMax = sum;
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes one summary cell. A negative num is the caller's "no value" signal and gives an
        /// empty string. Count shows the plain number; the other operations show a Duration.
        /// </summary>
        private void setSummaryCell(StatisticsDefinition.Column column, int resultColumnIdx, int resultRowIdx, int num)
        {
            object val = null;
            if (num < 0)
            {
                val = "";
            }
            else
            {
                switch (column.Operation)
                {
                    case StatisticsDefinition.Operation.Count:
                        val = num;
                        break;
                    case StatisticsDefinition.Operation.Minimum:
                        val = new Duration(num, false);
                        break;
                    case StatisticsDefinition.Operation.Maximum:
                        val = new Duration(num, false);
                        break;
                    case StatisticsDefinition.Operation.Mean:
                        val = new Duration(num, false);
                        break;
                    case StatisticsDefinition.Operation.Sum:
                        val = new Duration(num, false);
                        break;
                }
            }
            this.resultTable.Rows[resultRowIdx + 1][resultColumnIdx + 1] = val; // +1 because of descriptions in first column
        }

        /// <summary>
        /// Swaps the progress bar with the blank status label of the same size. Showing the bar
        /// resets it to 0.
        /// </summary>
        private void showProgress(bool show)
        {
            if (show == true)
            {
                this.toolStripProgressBar.Style = ProgressBarStyle.Continuous;
                this.toolStripProgressBar.Value = 0;
                this.toolStripProgressBar.Visible = true;
                this.toolStripStatusLabelDummyProgress.Visible = false;
            }
            else
            {
                this.toolStripProgressBar.Visible = false;
                this.toolStripStatusLabelDummyProgress.Visible = true;
            }
        }

        /// <summary>
        /// Entry point for computing or recomputing the report. It shows progress, clears the
        /// result, sets processing, switches the info panel to "processing ..." and then starts the
        /// worker. Clearing first means the grid never shows an old result next to a new
        /// definition.
        /// </summary>
        private void getStatistics()
        {
            // start data evaluation
            // if background worker is running, cancel it first and restart it later
            if (backgroundWorker.IsBusy)
            {
                // A busy worker cannot be started again, so the current run is cancelled and the
                // completion handler starts the new one.
                restartBackgroundWorker = true;
                backgroundWorker.CancelAsync();
                return;
            }
            showProgress(true);
            clearResult();
            processing = true;
            updateInfoPanel();
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Called once per database record. The field values are taken in the dictionary's
        /// enumeration order: the first is parsed as the setup time and each later one as an Int32
        /// from its string form. Records numbered 0 or below are ignored.
        /// </summary>
        private void parseRecord(int number, Dictionary<string, object> fields)
        {
            var record = new List<object>(fields.Values);
            int i, cnt = record.Count;

            if (number > 0)
            {
                object[] rowValues = new object[cnt];
                for (i = 0; i < cnt; i++)
                {
                    if (i == 0)
                    {
                        // time
                        rowValues[i] = session.ColumnDefinitions.ParseSql(ColumnDefinition.ColumnNames.setupTime, (string)record[i]);
                    }
                    else
                    {
                        // count, min, max, sum
                        rowValues[i] = Int32.Parse((string)record[i]);
                    }
                }
                // The values must line up with tempTable's columns, which appendColumn created in
                // the same order as the SELECT list.
                this.tempTable.Rows.Add(rowValues);
            }
        }

        /// <summary>
        /// Returns the whole interval of the given kind that contains date. Both ends are inclusive
        /// at second resolution: the maximum is the next interval's start minus one second.
        /// </summary>
        private Range<DateTime> getRangeIncludingDate(DateTime date, StatisticsDefinition.IntervalType type)
        {
            DateTime minimum, maximum, firstDay;
            int days;

            switch (type)
            {
                case StatisticsDefinition.IntervalType.Hourly:
                    // Hourly drops the minutes and seconds, so 14:37 falls into 14:00:00 to
                    // 14:59:59.
                    minimum = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    maximum = minimum.AddHours(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Daily:
                    minimum = new DateTime(date.Year, date.Month, date.Day);
                    maximum = minimum.AddDays(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Weekly:
                    // search for first day of the week by day of week
                    firstDay = date;
                    // Steps back at most six days to the current culture's first day of the week.
                    // A Wednesday with Monday as first day goes back two days; step 0 covers a
                    // date already on that day.
                    for (days = 0; days < 7; days++)
                    {
                        if ((date.AddDays(-days)).DayOfWeek == CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
                        {
                            firstDay = date.AddDays(-days);
                            break;
                        }
                    }
                    minimum = new DateTime(firstDay.Year, firstDay.Month, firstDay.Day);
                    maximum = minimum.AddDays(7).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Monthly:
                    minimum = new DateTime(date.Year, date.Month, 1);
                    maximum = minimum.AddMonths(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Quarterly:
                    // Quarter start month: month 8 gives ((8-1)/3)*3+1 = 7, so the quarter runs
                    // from the first of month 7 to the last second of month 9.
                    minimum = new DateTime(date.Year, (((date.Month - 1) / 3) * 3) + 1, 1);
                    maximum = minimum.AddMonths(3).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Yearly:
                    minimum = new DateTime(date.Year, 1, 1);
                    maximum = minimum.AddYears(1).AddSeconds(-1);
                    break;

                // An unknown interval type gives a range of a single instant.
                default:
                    minimum = date;
                    maximum = date;
                    break;
            }
            return new Range<DateTime>() { Minimum = minimum, Maximum = maximum };
        }

        /// <summary>
        /// Returns the interval right after range. It starts one second after range.Maximum, spans
        /// one period of the given type and carries Overlapping over. Stepping from the previous
        /// end keeps consecutive intervals contiguous.
        /// </summary>
        private Range<DateTime> addInterval(Range<DateTime> range, StatisticsDefinition.IntervalType type)
        {
            DateTime minimum, maximum;
            minimum = range.Maximum.AddSeconds(1);

            switch (type)
            {
                case StatisticsDefinition.IntervalType.Hourly:
                    maximum = minimum.AddHours(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Daily:
                    maximum = minimum.AddDays(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Weekly:
                    maximum = minimum.AddDays(7).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Monthly:
                    maximum = minimum.AddMonths(1).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Quarterly:
                    maximum = minimum.AddMonths(3).AddSeconds(-1);
                    break;

                case StatisticsDefinition.IntervalType.Yearly:
                    maximum = minimum.AddYears(1).AddSeconds(-1);
                    break;

                default:
                    // Unknown interval types step by one year.
                    maximum = minimum.AddYears(1).AddSeconds(-1);
                    break;
            }
            return new Range<DateTime>() { Minimum = minimum, Maximum = maximum, Overlapping = range.Overlapping };
        }

        /// <summary>
        /// Builds the row label for an interval in the current culture. Hourly shows the short date
        /// and the hour number, weekly both ends, monthly the culture's year-month pattern ("Y").
        /// Quarterly shows "Q3" plus the year for a range starting in month 7.
        /// </summary>
        private string getIntervalString(Range<DateTime> range, StatisticsDefinition.IntervalType type)
        {
            switch (type)
            {
                case StatisticsDefinition.IntervalType.Hourly:
                    return range.Minimum.ToShortDateString() + " " + range.Minimum.Hour.ToString();

                case StatisticsDefinition.IntervalType.Daily:
                    return range.Minimum.ToShortDateString();

                case StatisticsDefinition.IntervalType.Weekly:
                    return range.Minimum.ToShortDateString() + " - " + range.Maximum.ToShortDateString();

                case StatisticsDefinition.IntervalType.Monthly:
                    return range.Minimum.ToString("Y");

                case StatisticsDefinition.IntervalType.Quarterly:
                    return "Q" + (((range.Minimum.Month - 1) / 3) + 1).ToString() + " " + range.Minimum.Year.ToString();

                case StatisticsDefinition.IntervalType.Yearly:
                    return range.Minimum.Year.ToString();

                default:
                    return range.ToString();
            }
        }

        /// <summary>
        /// Resets the grid and the result so nothing stale is shown while a run is underway.
        /// creationTime returns to the "no result" marker.
        /// </summary>
        private void clearResult()
        {
            this.dataGridView.Columns.Clear();
            this.dataGridView.RowCount = 0;
            this.resultView = null;
            this.resultTable = new DataTable();
            this.creationTime = DateTime.MinValue;
        }

        /// <summary>
        /// Creates one grid column per value column of resultTable and a RowFilter for resultView,
        /// then sizes the virtual grid to the view's row count. The filter keeps rows described by
        /// the name of the Minimum, Mean, Maximum or Sum operation, and the filter-name row when
        /// ShowFilterNames is set. It also keeps every other row; with HideEmptyRows, only those
        /// where some value is neither '' nor '0'.
        /// </summary>
        private void showResultInDataGrid()
        {
            this.dataGridView.Columns.Clear();
            StringBuilder sb = new StringBuilder();
            int i;
            DataColumn column;
            DataGridViewTextBoxColumn textBoxColumn;
            // dynamic creation of grid columns
            for (i = 0; i < this.resultTable.Columns.Count - 1; i++)
            {
                // Grid column i shows resultTable column i+1 and takes its header from report
                // column i.
                column = this.resultTable.Columns[i + 1]; // column 0 contains descriptions!
                textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.Name = column.ColumnName;
                textBoxColumn.HeaderText = this.definition.Columns[i].Name;
                textBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                textBoxColumn.ValueType = column.DataType;
                // The starting width is the header text width plus 10 pixels. The columns are
                // auto-sized later, when the last visible row is first painted.
                textBoxColumn.Width = TextRenderer.MeasureText(textBoxColumn.HeaderText, this.dataGridView.ColumnHeadersDefaultCellStyle.Font).Width + 10;
                this.dataGridView.Columns.Add(textBoxColumn);
                // sb collects a "neither empty nor 0" test per value column. Joined with OR, it
                // matches rows with at least one non-empty value.
                if (i > 0)
                {
                    sb.Append(" OR ");
                }
                sb.Append("(NOT (([");
                sb.Append(column.ColumnName);
                sb.Append("] = '') OR ([");
                sb.Append(column.ColumnName);
                sb.Append("] = '0')))");
            }
            this.resultView = new DataView(this.resultTable);
            StringBuilder opSb = new StringBuilder();
            // opSb matches the summary rows by the text in the date/time column.
            opSb.Append("[date/time] IN ('");
            opSb.Append(StatisticsDefinition.Operation.Minimum.ToString());
            opSb.Append("','");
            opSb.Append(StatisticsDefinition.Operation.Mean.ToString());
            opSb.Append("','");
            opSb.Append(StatisticsDefinition.Operation.Maximum.ToString());
            opSb.Append("','");
            opSb.Append(StatisticsDefinition.Operation.Sum.ToString());
            opSb.Append("')");
            StringBuilder filterSb = new StringBuilder();
            // filterSb matches row 0, whose description is the localized word "Filter" set by the
            // worker.
            filterSb.Append("[date/time] = '");
            filterSb.Append(L.sOf("Filter"));
            filterSb.Append("'");
            StringBuilder remSb = new StringBuilder();
            // remSb matches every remaining row, that is, the interval rows.
            remSb.Append("(NOT (");
            remSb.Append(opSb);
            remSb.Append(")) AND (NOT (");
            remSb.Append(filterSb);
            remSb.Append("))");
            StringBuilder filterString = new StringBuilder();
            filterString.Append("(");
            filterString.Append(opSb);
            filterString.Append(")");
            if (this.definition.ShowFilterNames == true)
            {
                filterString.Append(" OR (");
                filterString.Append(filterSb);
                filterString.Append(")");
            }
            filterString.Append(" OR (");
            if (this.definition.HideEmptyRows == true)
            {
                filterString.Append("(");
                filterString.Append(remSb);
                filterString.Append(") AND (");
                filterString.Append(sb);
                filterString.Append(")");
            }
            else
            {
                filterString.Append(remSb);
            }
            filterString.Append(")");
            this.resultView.RowFilter = filterString.ToString();
            // Column resizing stays off until RowPostPaint has auto-sized the columns once.
            this.dataGridView.AllowUserToResizeColumns = false; // will be set to true on last load row event
            // In virtual mode the grid holds no data of its own. Setting RowCount makes it ask
            // CellValueNeeded for each visible cell.
            this.dataGridView.RowCount = this.resultView.Count;
        }


        /// <summary>
        /// Shows the report name, period, sampling interval and result timestamp. When the
        /// definition is missing or equals StatisticsDefinition.Empty, it shows a "no report" text
        /// and hides all captions instead.
        /// </summary>
        private void updateInfoPanel()
        {
            if (this.definition != null && this.definition.Equals(StatisticsDefinition.Empty) == false)
            {
                this.labelPeriod.Visible = this.labelFrom.Visible = this.labelTo.Visible = this.labelInterval.Visible = true;
                this.labelReportNameValue.Text = this.definition.Name;
                this.labelFromValue.Text = this.definition.TimeRange.Minimum.ToString();
                this.labelToValue.Text = this.definition.TimeRange.Maximum.ToString();
                this.labelIntervalValue.Text = StatisticsDefinition.ToString(this.definition.SampleInterval);

                // --- result time stamp
                if (this.processing == true)
                {
                    // While processing, the caption is hidden and the value label carries the
                    // status text.
                    this.labelCreationTime.Visible = false;
                    this.labelCreationTimeValue.Text = "processing ...";
                }
                else
                {
                    // MinValue means no completed result, e.g. after a cancelled run, so both
                    // creation-time labels stay blank.
                    if (this.creationTime == DateTime.MinValue)
                    {
                        this.labelCreationTime.Visible = false;
                        this.labelCreationTimeValue.Text = string.Empty;
                    }
                    else
                    {
                        this.labelCreationTime.Visible = true;
                        this.labelCreationTimeValue.Text = this.creationTime.ToString();
                    }
                }
            }
            else
            {
                // no definition available
                this.labelPeriod.Visible = this.labelFrom.Visible = this.labelTo.Visible = this.labelInterval.Visible = this.labelCreationTime.Visible = false;
                this.labelReportNameValue.Text = L.sOf("No statistics report defined");
                this.labelFromValue.Text = string.Empty;
                this.labelToValue.Text = string.Empty;
                this.labelIntervalValue.Text = string.Empty;
                this.labelCreationTimeValue.Text = string.Empty;
            }
        }

        /// <summary>
        /// Gives the percentage for one sub-step of a column. With 2 columns and 3 steps, column 1
        /// step 2 gives (1*3+2)*100/6 = 83. Values below 5, such as the very first 0, are raised to
        /// 5 so the bar moves at once.
        /// </summary>
        private int getProgress(int columnIndex, int columns, int step, int steps)
        {
            int ret = (columnIndex * steps + step) * 100 / (columns * steps);
            return (ret < 5) ? 5 : ret;
        }

        #endregion


        #region Background Worker

        /// <summary>
        /// Computes the whole report on the worker thread, one report column after another. Each
        /// column is queried into tempTable and sorted by setup time. The sorted records are then
        /// counted and aggregated interval by interval, starting with the interval that contains
        /// the range start, and four summary values are appended. Interval and summary rows are
        /// created only while processing the first column; later columns fill cells in the same
        /// rows. Cancellation or failure sets e.Cancel, so the completion handler shows nothing.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                IDatabaseServiceClient statDb = session.Db;
                {
                    Range<DateTime> interval;
                    int columnIndex, columns, patternBegin;
                    columns = this.definition.Columns.Count;
                    columnIndex = 0;

                    // Column "date/time" holds the row descriptions, and the first row added here
                    // is the filter-name row.
                    this.resultTable.Columns.Add("date/time");
                    this.resultTable.Rows.Add();
                    this.resultTable.Rows[0][0] = L.sOf("Filter");

                    // Loop through all report columns
                    foreach (StatisticsDefinition.Column column in this.definition.Columns)
                    {
                        // Cancellation is checked once per report column, before its query runs.
                        if (worker.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }

                        // Progress steps 0, 1 and 2 of 3 mark the query, the sort and the
                        // aggregation of this column.
                        worker.ReportProgress(getProgress(columnIndex, columns, 0, 3));

                        // add result column
                        this.resultTable.Columns.Add();

                        // fill tempTable with all records matching column condidtion and valid time range
                        if (fillTempTable(statDb, column, this.definition.Filters) == false)
                        {
                            // A failed query shows an error sheet and ends the whole run as
                            // cancelled.
                            e.Cancel = true;
                            MessageSheet.Show(cb, L.sOf("Could not calculate the statistics report."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        worker.ReportProgress(getProgress(columnIndex, columns, 1, 3));

                        // sort tempTable
                        DataView tableView = new DataView(this.tempTable);
                        // The interval walk below depends on ascending setup times, so records are
                        // read through this sorted view rather than from tempTable directly.
                        tableView.Sort = ColumnDefinition.ColumnNames.setupTime.ToString() + " ASC";

                        worker.ReportProgress(getProgress(columnIndex, columns, 2, 3));

                        // fill result table
                        interval = getRangeIncludingDate(this.definition.TimeRange.Minimum, this.definition.SampleInterval);
                        // Overlapping is set on the first interval, and addInterval carries it to
                        // every later one for the IsInsideRange test.
                        interval.Overlapping = true;

                        // calulate overall sums
                        int overallCount = 0;
                        // The sentinels let the summaries tell "no value" apart: min and max start
                        // at the Int32 extremes, and overallSum starts at -1.
                        int overallMin = Int32.MaxValue;
                        int overallMax = Int32.MinValue;
                        int overallSum = -1;

                        // patternBegin is the index of the first sorted record not yet consumed.
                        // It only moves forward across intervals.
                        patternBegin = 0;
                        int tempRows = this.tempTable.Rows.Count;
                        int tempColumns = this.tempTable.Columns.Count;
                        int resultRowIndex = 0;
                        setResultFilterCell(columnIndex, column.FilterName);
                        // The do-while produces at least one interval row, even when the range
                        // holds no records.
                        do
                        {
                            int count = 0, min = Int32.MaxValue, max = Int32.MinValue, sum = 0;
                            // Records before the interval start are skipped and records inside are
                            // counted. The first record after the interval's end stops the scan
                            // without being consumed, so the next interval starts with it.
                            for (; patternBegin < tempRows; patternBegin++)
                            {
                                DateTime dt = (DateTime)tableView[patternBegin][0];
                                if (dt >= interval.Minimum)
                                {
                                    if (dt <= interval.Maximum)
                                    {
                                        count++;
                                        // Without a value column only the count is collected; min
                                        // stays Int32.MaxValue and max Int32.MinValue.
                                        if (tempColumns > 1) // first column is timestamp
                                        {
                                            int val;
                                            val = (int)tableView[patternBegin][1];
                                            sum += val;
                                            if (val < min)
                                                min = val;
                                            if (val > max)
                                                max = val;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }

                            // Only the first report column adds interval rows and their labels.
                            // Later columns write into those rows, since they walk the same range
                            // and intervals.
                            if (columnIndex <= 0)  // only do this one time
                            {
                                // create new row for each interval
                                this.resultTable.Rows.Add();
                                setResultRowHeader(resultRowIndex, getIntervalString(interval, this.definition.SampleInterval));
                            }
                            setResultCell(column, columnIndex, resultRowIndex, count, min, max, sum);

                            updateOverallValues(column.Operation, ref overallCount, ref overallMin, ref overallMax, ref overallSum, count, min, max, sum);

                            // Stepping stops once the next interval fails IsInsideRange for the
                            // definition's range or begins after the current moment. A range
                            // reaching into the future therefore ends at the present interval.
                            interval = addInterval(interval, this.definition.SampleInterval);
                            resultRowIndex++;
                        }
                        while (interval.IsInsideRange(this.definition.TimeRange) && interval.Minimum <= DateTime.Now);

                        // summaryIndex equals the number of interval rows and serves as the
                        // divisor for a mean over intervals.
                        int summaryIndex = resultRowIndex;
                        if (columnIndex <= 0)
                        {
                            // create new rows for minimum, mean, maximum and sum
                            for (int r = 0; r < numSummaryRows; r++)
                            {
                                this.resultTable.Rows.Add();
                            }
                            setResultRowHeader(summaryIndex, L.sOf("Minimum"));
                            setResultRowHeader(summaryIndex + 1, L.sOf("Mean"));
                            setResultRowHeader(summaryIndex + 2, L.sOf("Maximum"));
                            setResultRowHeader(summaryIndex + 3, L.sOf("Sum"));
                        }
                        // Each summary value is passed as -1 when there is no data for it, which
                        // setSummaryCell shows as empty.
                        setSummaryCell(column, columnIndex, resultRowIndex, (overallCount > 0) && (overallMin < Int32.MaxValue) ? overallMin : -1);
                        resultRowIndex++;

                        // With a value column the mean is the total over records: interval sums
                        // 100, 0 and 50 from 3 records give 150/3 = 50. With only timestamps it is
                        // the total over intervals: counts 2, 0 and 4 give 6/3 = 2.
                        if (tempColumns > 1) // first column is timestamp
                        {
                            setSummaryCell(column, columnIndex, resultRowIndex, (overallCount > 0) && (overallSum >= 0) ? overallSum / overallCount : -1);
                        }
                        else
                        {
                            setSummaryCell(column, columnIndex, resultRowIndex, (summaryIndex > 0) && (overallSum >= 0) ? overallSum / summaryIndex : -1);
                        }
                        resultRowIndex++;

                        setSummaryCell(column, columnIndex, resultRowIndex, (overallCount > 0) && (overallMax > Int32.MinValue) ? overallMax : -1);
                        resultRowIndex++;

                        setSummaryCell(column, columnIndex, resultRowIndex, (overallCount > 0) && (overallSum >= 0) ? overallSum : -1);
                        resultRowIndex++;

                        columnIndex++;
                    }
                    // A cancel request that arrives after the last column still marks the run as
                    // cancelled.
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch
            {
                // Any other exception shows the same error sheet and ends as a cancelled run.
                e.Cancel = true;
                MessageSheet.Show(cb, L.sOf("Could not calculate the statistics report."), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread with the percentages computed by getProgress.
            this.toolStripProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Back on the UI thread, clears processing and the progress bar. A cancelled run with a
        /// queued refresh starts again; a successful run shows its result and stamps creationTime.
        /// A cancelled run without a queued refresh leaves the grid empty.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.processing = false;
            showProgress(false);
            if (e.Cancelled == true)
            {
                if (this.restartBackgroundWorker == true)
                {
                    this.restartBackgroundWorker = false;
                    getStatistics();
                }
            }
            else if (e.Error == null)
            {
                showResultInDataGrid();
                this.creationTime = DateTime.Now;
            }

            // Runs in every case, so the info panel reflects the final state or the restarted run.
            updateInfoPanel();
        }

        #endregion


        #region DataGridView - Event Handling

        /// <summary>
        /// Treats null, an empty string and any value that is not a string as empty, since the
        /// as-cast yields null for DBNull and other types. With checkNull set, the string "0" also
        /// counts as empty.
        /// </summary>
        private bool isEmptyObject(object o, bool checkNull)
        {
            bool isEmpty = false;
            if (o == null)
            {
                isEmpty = true;
            }
            else
            {
                string s = o as string;
                if (string.IsNullOrEmpty(s) == true)
                {
                    isEmpty = true;
                }
                else if ((checkNull == true) && (String.Compare(s, "0") == 0))
                {
                    isEmpty = true;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// True when every item of the result row, the description column included, is empty under
        /// the rule that "0" counts as empty.
        /// </summary>
        private bool isEmptyRow(int rowIndex)
        {
            bool ret = true;
            foreach (object o in this.resultTable.Rows[rowIndex].ItemArray)
            {
                if (isEmptyObject(o, true) == false)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Supplies cell values in virtual mode: grid column i reads resultView column i+1. Empty
        /// values show as "-", while "0" is shown as is.
        /// </summary>
        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            object o = this.resultView[e.RowIndex][e.ColumnIndex + 1]; // +1 because of descriptions in first column
            e.Value = isEmptyObject(o, false) ? "-" : o;
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row 0 is the filter-name row only when ShowFilterNames is set; otherwise the view
            // filters that row out.
            if ((e.RowIndex == 0) && this.definition.ShowFilterNames)
            {
                dataGridView.Rows[e.RowIndex].HeaderCell.Style = filterStyle;
                dataGridView.Rows[e.RowIndex].DefaultCellStyle = filterStyle;
            }
            // The last numSummaryRows rows of the view are the summary rows. They come last in
            // resultTable, and an unsorted DataView keeps table order.
            if (e.RowIndex >= this.resultView.Count - numSummaryRows)
            {
                dataGridView.Rows[e.RowIndex].HeaderCell.Style = summaryStyle;
                dataGridView.Rows[e.RowIndex].DefaultCellStyle = summaryStyle;
            }
        }

        /// <summary>
        /// Freezes the filter-name row so it stays visible while scrolling, and unfreezes every
        /// other row.
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if ((e.RowIndex == 0) && this.definition.ShowFilterNames)
            {
                dataGridView.Rows[e.RowIndex].Frozen = true;
            }
            else
            {
                dataGridView.Rows[e.RowIndex].Frozen = false;
            }

            // Row headers take their description text from view column 0.
            dataGridView.Rows[e.RowIndex].HeaderCell.Value = this.resultView[e.RowIndex][0];
            // When the last displayed row is painted, the columns are auto-sized once per result.
            // Row headers then size to the displayed header texts.
            int r = dataGridView.Rows.GetLastRow(DataGridViewElementStates.Displayed);
            if (e.RowIndex == r)
            {
                if (dataGridView.AllowUserToResizeColumns == false)
                {
                    dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                    dataGridView.AllowUserToResizeColumns = true;
                }
                dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            }
        }

        // --- prevent user to select data grid cells (which makes no sense) ---
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.dataGridView.ClearSelection();
        }

        /// <summary>
        /// Returns a bitmap of the given size filled with color, or null for Color.Empty.
        /// </summary>
        private Image colorToImage(Color color, Size size)
        {
            Image img = null;
            if (color != Color.Empty)
            {
                img = new Bitmap(size.Width, size.Height);
                using (Graphics gfx = Graphics.FromImage(img))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    gfx.FillRectangle(brush, 0, 0, img.Width, img.Height);
                }
            }
            return img;
        }

        /// <summary>
        /// Paints the headers of columns whose filter has a colour: the background first, then a
        /// 2-pixel strip of that colour 8 pixels in from each side and 2 from the top, then the
        /// header text. For a 120-pixel-wide cell the strip is 104 pixels wide. Headers without a
        /// colour get default painting.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex == -1) && (e.ColumnIndex >= 0))
            {
                Color color = Color.Empty;
                foreach (Filter f in definition.Filters)
                {
                    // Matching is by filter name, as in fillTempTable, and the first match wins.
                    if (f.Name == this.definition.Columns[e.ColumnIndex].FilterName)
                    {
                        color = f.Color;
                        break;
                    }
                }
                if (color != Color.Empty)
                {
                    Rectangle clipBounds = e.ClipBounds;
                    e.PaintBackground(clipBounds, false);
                    Size size = e.CellBounds.Size;
                    size.Height = 2;
                    size.Width -= 16;
                    Image img = colorToImage(color, size);
                    e.Graphics.DrawImage(img, e.CellBounds.X + 8, e.CellBounds.Y + 2, img.Width, img.Height);
                    e.PaintContent(clipBounds);
                    e.Handled = true;
                }
            }
        }

        #endregion
    }
}
