/*
 * Builds the catalog of columns for a grid of call records. Each ColumnNames value has one Column
 * object that knows its CLR type, localized header, pixel width, alignment and visibility level,
 * and how to convert values between SQLite text, CSV, saved filter strings and WHERE clauses.
 * ColumnDefinition keeps these objects in an array indexed by the enum's integer value and exposes
 * facade methods that look up the right Column by name, or by grid position through the
 * ShowColumns order. In that order a _separator entry splits shown columns from hidden ones, and
 * assigning ShowColumns recomputes the IsShown and width-adjustment flags. The constructor must
 * run first, because it fills both the column array and the default order that the ShowColumns
 * setter reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;

namespace com.selraren
{
    /// <summary>
    /// XmlSerializer writes the public, non-ignored members, ShowColumns and customNames; members
    /// marked XmlIgnore keep their initializer values in a deserialized instance.
    /// </summary>
    public class ColumnDefinition
    {
        /// <summary>
        /// Each member name is used verbatim as the SQL column name inside brackets, as the
        /// DataGridView column Name, and as the string that ColEnum(string) matches. Its integer
        /// value indexes the columns array, so the order of members fixes the array layout. A
        /// leading underscore makes Column.IsSynthetic true, unless the Column is built with
        /// another SqlName.
        /// </summary>
        public enum ColumnNames
        {
            name,
            serial, port,
            callingParty, callingPartyName,
            _from, calledParty, calledPartyName,
            connectedParty, connectedPartyName,
            redirectParty, redirectPartyName,
            _to,
            channelType, timeslot, subslot,
            _channel, teleservice,
            setupTime, setupTimeMs, responseTimeMs, ringTimeMs, connectTimeMs, disconnectTimeMs, releaseTimeMs,
            _duration,
            origination,
            comment,
            protocol, pid,
            relParty, relState, rotate, cause,
            charges,
            sampleCount, uid, _uidHex, obift,
            callType, dtmf, fingerPrint, version,
            ext0, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9,
            _setupTimeOfDayRange,
            _callType,
            _localParty, _localPartyNumber, _localPartyName,
            _remoteParty, _remotePartyNumber, _remotePartyName,
            /// <summary>
            /// Inside ShowColumns, only the entries before the first _separator are marked shown;
            /// its Column has width 0, so its grid column is created invisible.
            /// </summary>
            _separator,
            /// <summary>
            /// The constructor creates no Column for IPAddress, so its slot in columns stays null.
            /// </summary>
            IPAddress,
            /// <summary>
            /// _max is the last member, so its value equals the array length minus one. It also has
            /// no Column, and ColEnum(string) returns it when no name matches.
            /// </summary>
            _max
        }

        /// <summary>
        /// IsVisibleForUser compares against this value: Admin admits every level, while User
        /// excludes the Admin columns.
        /// </summary>
        [XmlIgnore]
        public Visibility maxVisibility = Visibility.Admin;

        /// <summary>
        /// The ShowColumns setter and both ColumnWidth accessors iterate this array, so it must be
        /// non-null before any of them runs; the constructor guarantees that.
        /// </summary>
        private ColumnDefinition.ColumnNames[] _showColumns;

        /// <summary>
        /// Holds the default column orders filled in by the constructor; it is not serialized, so a
        /// deserialized instance gets the same five entries again.
        /// </summary>
        [XmlIgnore]
        public List<ColumnNames[]> initialShow = new List<ColumnNames[]>();

        /// <summary>
        /// Assigning a new order updates IsShown for every affected column and reapplies the
        /// widths. It then lets columns that were not in the shown part of the old order resize to
        /// fit their header again.
        /// </summary>
        public ColumnNames[] ShowColumns
        {
            set
            {
                // iw collects the current widths in the new order, aws the columns whose width
                // adjustment is turned back on, and names the entries already seen, for the
                // duplicate check.
                List<int> iw = new List<int>();
                List<ColumnNames> aws = new List<ColumnNames>();
                List<ColumnNames> names=new List<ColumnNames>();

                bool showSeparator = false;

                // Clears IsShown for every column of the old order first, so a column dropped from
                // the list, or moved behind the separator, ends up hidden.
                foreach (ColumnNames n in _showColumns)
                {
                    columns[(int)n].IsShown=false;
                }


                foreach (ColumnNames n in value)
                {

                    // This linear scan makes the check quadratic in the list length. When a
                    // duplicate throws DuplicateNameException, the old IsShown flags have already
                    // been cleared and _showColumns still holds the old order.
                    foreach (ColumnNames col in names)
                    {
                        if (col== n)
                            throw new DuplicateNameException();
                    }
                
                    names.Add(n);

                    // Walks the old order until it finds n or the separator. If the separator
                    // comes first, n was hidden or absent before and goes into aws. For example,
                    // with an old order of name, _separator, comment, assigning comment,
                    // _separator, name adds comment but not name. If the old order has no
                    // separator, nothing is added.
                    foreach (ColumnNames a in _showColumns)
                    {
                        if (n == a)
                            break;
                        if (a == ColumnNames._separator)
                        {
                            aws.Add(n);
                            break;
                        }
                    }


                    bool unused;
                    // Reads the width before anything changes, so the widths applied below are the
                    // same as before.
                    iw.Add(ColWidth(n, out unused));
                    // Once the first separator is seen, the rest of value stays hidden. The
                    // separator itself is never marked shown.
                    if (!showSeparator)
                    {
                        if (n == ColumnDefinition.ColumnNames._separator)
                            showSeparator = true;
                        else
                            columns[(int)n].IsShown = true;
                    }
                }
                
                // Must be assigned before ColumnWidth, because the ColumnWidth setter pairs each
                // width with the entries of _showColumns by index.
                _showColumns = value;
                // The widths are unchanged, but SetWidth switches AllowWidthAdjustment off for
                // every listed column, fixing their current widths.
                ColumnWidth = iw.ToArray();
                // Runs after the widths are reapplied, so newly shown columns regain adjustment,
                // and CreateDataGridViewColumn can widen them to fit the header text.
                foreach (ColumnNames n in aws)
                {
                    AllowWidthAdjustment(n);
                }
            }

            get { return _showColumns; }
        }

        /// <summary>
        /// Widths follow the ShowColumns order, the separator's 0 included, one value per entry.
        /// </summary>
        public int[] ColumnWidth
        {
            set
            {
                // value[i] goes to the i-th entry of _showColumns. Any exception ends the loop, so
                // a shorter array sets only a prefix: with 3 values for 40 entries, the first 3
                // widths change. Extra values are ignored, and a null array changes nothing.
                int i = 0;
                foreach (ColumnNames n in _showColumns)
                {
                    try
                    {
                        // SetWidth also disables width adjustment for that column, so applying
                        // widths locks them.
                        SetWidth(n, value[i]);
                    }
                    catch { break; }
                    ++i;
                }
            }

            // Builds a new array on each call, so changing the result does not affect the columns.
            get
            {
                List<int> iw = new List<int>();
                bool unused;
                foreach (ColumnNames n in _showColumns)
                {
                    iw.Add(ColWidth(n, out unused));
                }
                return iw.ToArray();
            }
        }

        /// <summary>
        /// Serialized list of header overrides. It reaches the columns' CustomText only through
        /// SetCustomText, which keeps at most one entry per column.
        /// </summary>
        public List<CustomColumnName> customNames = new List<CustomColumnName>();

        /// <summary>
        /// Default order with eight shown columns before the separator; the remaining columns stay
        /// hidden until moved in front of it.
        /// </summary>
        private readonly ColumnNames[] initialShow_0 = new ColumnNames[]{
            ColumnNames.name, 
            ColumnNames._from, ColumnNames._to, 
            ColumnNames._channel, ColumnNames.teleservice, 	
            ColumnNames.setupTime, ColumnNames._duration, ColumnNames.origination,
            ColumnNames._separator,
            ColumnNames.comment,
            ColumnNames.serial, ColumnNames.port, 
            ColumnNames.callingParty, ColumnNames.callingPartyName, 
            ColumnNames.calledParty, ColumnNames.calledPartyName, 
            ColumnNames.connectedParty, ColumnNames.connectedPartyName, 
            ColumnNames.redirectParty, ColumnNames.redirectPartyName, 
            ColumnNames.channelType, ColumnNames.timeslot, ColumnNames.subslot,
            ColumnNames.setupTimeMs,
            ColumnNames.responseTimeMs,
            ColumnNames.ringTimeMs,
            ColumnNames.connectTimeMs,
            ColumnNames.disconnectTimeMs,
            ColumnNames.releaseTimeMs,
            ColumnNames.protocol, ColumnNames.pid, 
            ColumnNames.relParty, ColumnNames.relState, ColumnNames.rotate, ColumnNames.cause,
            ColumnNames.charges,
            ColumnNames.sampleCount, ColumnNames.uid, ColumnNames.obift, 
            ColumnNames.callType,
            ColumnNames.dtmf, 
            ColumnNames.version
        };
        /// <summary>
        /// Same as initialShow_0 except that fingerPrint is added after dtmf.
        /// </summary>
        private readonly ColumnNames[] initialShow_1 = new ColumnNames[]{
            ColumnNames.name, 
            ColumnNames._from, ColumnNames._to, 
            ColumnNames._channel, ColumnNames.teleservice, 	
            ColumnNames.setupTime, ColumnNames._duration, ColumnNames.origination,
            ColumnNames._separator,
            ColumnNames.comment,
            ColumnNames.serial, ColumnNames.port, 
            ColumnNames.callingParty, ColumnNames.callingPartyName, 
            ColumnNames.calledParty, ColumnNames.calledPartyName, 
            ColumnNames.connectedParty, ColumnNames.connectedPartyName, 
            ColumnNames.redirectParty, ColumnNames.redirectPartyName, 
            ColumnNames.channelType, ColumnNames.timeslot, ColumnNames.subslot,
            ColumnNames.setupTimeMs,
            ColumnNames.responseTimeMs,
            ColumnNames.ringTimeMs,
            ColumnNames.connectTimeMs,
            ColumnNames.disconnectTimeMs,
            ColumnNames.releaseTimeMs,
            ColumnNames.protocol, ColumnNames.pid, 
            ColumnNames.relParty, ColumnNames.relState, ColumnNames.rotate, ColumnNames.cause,
            ColumnNames.charges,
            ColumnNames.sampleCount, ColumnNames.uid, ColumnNames.obift, 
            ColumnNames.callType,
            ColumnNames.dtmf, ColumnNames.fingerPrint, 
            ColumnNames.version
        };
        /// <summary>
        /// Starts with the icon column and shows only six columns before the separator. It adds the
        /// hex id, the ext columns and the local/remote party columns to the hidden part.
        /// </summary>
        private readonly ColumnNames[] initialShow_3 = new ColumnNames[]{
            ColumnNames._callType, ColumnNames.name, 
            ColumnNames._from, ColumnNames._to, 
            ColumnNames.setupTime, ColumnNames._duration,
            ColumnNames._separator,
            ColumnNames._channel, ColumnNames.teleservice, 	ColumnNames.origination,
            ColumnNames.comment,
            ColumnNames.serial, ColumnNames.port, 
            ColumnNames.callingParty, ColumnNames.callingPartyName, 
            ColumnNames.calledParty, ColumnNames.calledPartyName, 
            ColumnNames.connectedParty, ColumnNames.connectedPartyName, 
            ColumnNames.redirectParty, ColumnNames.redirectPartyName, 
            ColumnNames.channelType, ColumnNames.timeslot, ColumnNames.subslot,
            ColumnNames.setupTimeMs,
            ColumnNames.responseTimeMs,
            ColumnNames.ringTimeMs,
            ColumnNames.connectTimeMs,
            ColumnNames.disconnectTimeMs,
            ColumnNames.releaseTimeMs,
            ColumnNames.protocol, ColumnNames.pid, 
            ColumnNames.relParty, ColumnNames.relState, ColumnNames.rotate, ColumnNames.cause,
            ColumnNames.charges,
            ColumnNames.sampleCount, ColumnNames.uid, ColumnNames._uidHex, ColumnNames.obift, 
            ColumnNames.callType,
            ColumnNames.dtmf, ColumnNames.fingerPrint, 
            ColumnNames.version,
            ColumnNames.ext0, ColumnNames.ext1, ColumnNames.ext2, ColumnNames.ext3,
            ColumnNames.ext4, ColumnNames.ext5, ColumnNames.ext6, ColumnNames.ext7,
            ColumnNames.ext8, ColumnNames.ext9,
            ColumnNames._localParty,ColumnNames._localPartyNumber,ColumnNames._localPartyName,
            ColumnNames._remoteParty,ColumnNames._remotePartyNumber,ColumnNames._remotePartyName
        };

        public ColumnDefinition()
        {
            // Five entries are added: indexes 1 and 2 refer to the same array, and so do indexes 3
            // and 4.
            initialShow.Add(initialShow_0);
            initialShow.Add(initialShow_1);
            initialShow.Add(initialShow_1);
            initialShow.Add(initialShow_3);
            initialShow.Add(initialShow_3);

            // Copies the last layout into a new array, so that writing into _showColumns never
            // touches initialShow_3.
            _showColumns = new ColumnNames[initialShow[initialShow.Count - 1].Length];
            int i = 0;
            foreach (ColumnNames n in initialShow[initialShow.Count - 1])
            {
                _showColumns[i++] = n;
            }

            // One slot per enum member, all null until filled below. IsShown starts false on every
            // Column, because only the ShowColumns setter sets it.
            columns = new Column[Enum.GetValues(typeof(ColumnNames)).Length];
            // Widths are pixel defaults for grid columns, and the Visibility argument is compared
            // against maxVisibility by IsVisibleForUser.
            columns[(int)ColumnNames.name] = new StringColumn(ColumnNames.name, L.KOf("Telephone Circuit"), 75, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.serial] = new StringColumn(ColumnNames.serial, L.KOf("Device Serial Number"), 83, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.port] = new IntColumn(ColumnNames.port, L.KOf("Device Port Number"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.callingParty] = new StringColumn(ColumnNames.callingParty, L.KOf("party number or name", "Calling Party"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.callingPartyName] = new PartyNameColumn(ColumnNames.callingPartyName, L.KOf("Calling Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._from] = new StringColumn(ColumnNames._from, L.KOf("calling party", "From"), 120, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.calledParty] = new StringColumn(ColumnNames.calledParty, L.KOf("party number or name", "Called Party"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.calledPartyName] = new PartyNameColumn(ColumnNames.calledPartyName, L.KOf("Called Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.redirectParty] = new StringColumn(ColumnNames.redirectParty, L.KOf("Redirect Party"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.redirectPartyName] = new PartyNameColumn(ColumnNames.redirectPartyName, L.KOf("Redirect Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.connectedParty] = new StringColumn(ColumnNames.connectedParty, L.KOf("Connected Party"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.connectedPartyName] = new PartyNameColumn(ColumnNames.connectedPartyName, L.KOf("Connected Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._to] = new StringColumn(ColumnNames._to, L.KOf("Via -> To"), 180, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.channelType] = new StringColumn(ColumnNames.channelType, L.KOf("Channel Type"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.timeslot] = new IntColumn(ColumnNames.timeslot, L.KOf("Timeslot"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.subslot] = new IntColumn(ColumnNames.subslot, L.KOf("Subslot"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames._channel] = new StringColumn(ColumnNames._channel, L.KOf("Channel"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.teleservice] = new EnumColumn<TeleService>(ColumnNames.teleservice, L.KOf("Teleservice"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.setupTime] = new DateTimeColumn(ColumnNames.setupTime, L.KOf("Setup Time"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            // Stored in the _setupTimeOfDayRange slot but built with SqlName setupTime. Its WHERE
            // clauses and grid Name therefore target the real setupTime column, and IsSynthetic is
            // false for it.
            columns[(int)ColumnNames._setupTimeOfDayRange] = new TimeOfDayRangeColumn(ColumnNames.setupTime, L.KOf("Setup Time"), 50, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.setupTimeMs] = new IntColumn(ColumnNames.setupTimeMs, L.KOf("Setup Time Milliseconds"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.responseTimeMs] = new IntColumn(ColumnNames.responseTimeMs, L.KOf("Response Time Offset"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.ringTimeMs] = new IntColumn(ColumnNames.ringTimeMs, L.KOf("Ring Time Offset"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.connectTimeMs] = new IntColumn(ColumnNames.connectTimeMs, L.KOf("Connect Time Offset"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.disconnectTimeMs] = new IntColumn(ColumnNames.disconnectTimeMs, L.KOf("Disconnect Time Offset"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.releaseTimeMs] = new IntColumn(ColumnNames.releaseTimeMs, L.KOf("Release Time Offset"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames._duration] = new DurationColumn(ColumnNames._duration, L.KOf("Duration"), 75, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.origination] = new OriginationColumn(ColumnNames.origination, L.KOf("Origination"), 52, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.comment] = new StringColumn(ColumnNames.comment, L.KOf("Comment"), 250, DataGridViewContentAlignment.MiddleLeft, Visibility.User);
            columns[(int)ColumnNames.protocol] = new EnumColumn<Protocol>(ColumnNames.protocol, L.KOf("Protocol"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.pid] = new IdColumn(ColumnNames.pid, L.KOf("PID"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.relParty] = new EnumColumn<ReleaseParty>(ColumnNames.relParty, L.KOf("Release Party"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.relState] = new IntColumn(ColumnNames.relState, L.KOf("Release State"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.rotate] = new IntColumn(ColumnNames.rotate, L.KOf("Rotate Part"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.cause] = new IntColumn(ColumnNames.cause, L.KOf("Cause"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.charges] = new IntColumn(ColumnNames.charges, L.KOf("Charges"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.sampleCount] = new Int64Column(ColumnNames.sampleCount, L.KOf("Sample Count"), 75, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.uid] = new IdColumn(ColumnNames.uid, L.KOf("Unique ID"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            // Shares the uid values but renders them as 16 hex digits through
            // HexIdColumn.GetDataGridViewCellValue.
            columns[(int)ColumnNames._uidHex] = new HexIdColumn(ColumnNames._uidHex, L.KOf("Unique ID (hexadecimal)"), 60, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            // One stored integer holds a file format in its low byte and flags above it; see
            // EnumAndFlagsColumn.ParseSql.
            columns[(int)ColumnNames.obift] = new EnumAndFlagsColumn<Obift,ObiftFlags>(ColumnNames.obift, L.KOf("File Format"), 75, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.callType] = new StringColumn(ColumnNames.callType, L.KOf("Call Type"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.dtmf] = new StringColumn(ColumnNames.dtmf, L.KOf("DTMF"), 100, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.fingerPrint] = new StringColumn(ColumnNames.fingerPrint, L.KOf("Finger Print"), 100, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.version] = new IntColumn(ColumnNames.version, L.KOf("Version"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.Admin);
            columns[(int)ColumnNames.ext0] = new StringColumn(ColumnNames.ext0, L.KOf("Detail 0"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext1] = new StringColumn(ColumnNames.ext1, L.KOf("Detail 1"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext2] = new StringColumn(ColumnNames.ext2, L.KOf("Detail 2"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext3] = new StringColumn(ColumnNames.ext3, L.KOf("Detail 3"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext4] = new StringColumn(ColumnNames.ext4, L.KOf("Detail 4"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext5] = new StringColumn(ColumnNames.ext5, L.KOf("Detail 5"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext6] = new StringColumn(ColumnNames.ext6, L.KOf("Detail 6"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext7] = new StringColumn(ColumnNames.ext7, L.KOf("Detail 7"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext8] = new StringColumn(ColumnNames.ext8, L.KOf("Detail 8"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames.ext9] = new StringColumn(ColumnNames.ext9, L.KOf("Detail 9"), 45, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            // The 32-pixel column holds the 29x24 images of CallIconColumn.
            columns[(int)ColumnNames._callType] = new CallIconColumn(ColumnNames._callType, L.KOf("Icon"), 32, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._localParty] = new StringColumn(ColumnNames._localParty, L.KOf("Local Party"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._localPartyNumber] = new StringColumn(ColumnNames._localPartyNumber, L.KOf("Local Party Number"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._localPartyName] = new PartyNameColumn(ColumnNames._localPartyName, L.KOf("Local Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._remoteParty] = new StringColumn(ColumnNames._remoteParty, L.KOf("Remote Party"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._remotePartyNumber] = new StringColumn(ColumnNames._remotePartyNumber, L.KOf("Remote Party Number"), 110, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            columns[(int)ColumnNames._remotePartyName] = new PartyNameColumn(ColumnNames._remotePartyName, L.KOf("Remote Party Name"), 150, DataGridViewContentAlignment.MiddleCenter, Visibility.User);
            // A null header key makes Text null and a width of 0 hides the grid column.
            // Visibility.Never is the lowest level.
            columns[(int)ColumnNames._separator] = new StringColumn(ColumnNames._separator, null, 0, DataGridViewContentAlignment.MiddleCenter, Visibility.Never);
        }

        /// <summary>
        /// One persisted header override: the column it applies to and the text shown instead of
        /// the localized header.
        /// </summary>
        public class CustomColumnName
        {
            public ColumnNames column;
            public string customName;
        }

        public void Validate()
        {
            foreach (ColumnNames name in Enum.GetValues(typeof(ColumnNames)))
            {
            }
        }

        /// <summary>
        /// Assigned only in the constructor. The facade methods below index it directly with
        /// (int)name, so they need a name that has a Column.
        /// </summary>
        private readonly Column[] columns;

        /// <summary>
        /// This type becomes the grid column's ValueType and decides which value class ParseSql
        /// returns.
        /// </summary>
        public Type ColType(ColumnNames name)
        {
            return columns[(int)name].Type;
        }

        /// <summary>
        /// Converts one value read from the database as text into the column's typed value, for
        /// example an int, a DateTime or an EnumValue.
        /// </summary>
        public object ParseSql(ColumnNames name, string sql)
        {
            return columns[(int)name].ParseSql(sql);
        }

        public string ToSqlString(ColumnNames name, object obj)
        {
            return columns[(int)name].ToSqlString(obj);
        }

        /// <summary>
        /// When hasFieldsEnclosedInQuotes is false, only non-string columns leave their value
        /// unquoted; StringColumn always quotes.
        /// </summary>
        public string ToCsvString(ColumnNames name, object obj, bool hasFieldsEnclosedInQuotes)
        {
            return columns[(int)name].ToCsvString(obj, hasFieldsEnclosedInQuotes);
        }

        /// <summary>
        /// Paired with DeserializeFilterValue so a saved filter value can be restored; see each
        /// subclass for the string form it uses.
        /// </summary>
        public string SerializeFilterValue(ColumnNames name, object obj)
        {
            return columns[(int)name].SerializeFilterValue(obj);
        }

        public object DeserializeFilterValue(ColumnNames name, string s)
        {
            return columns[(int)name].DeserializeFilterValue(s);
        }

        /// <summary>
        /// Returns one parenthesized condition; op comes from the column's GetPossibleOperations
        /// list.
        /// </summary>
        public string BuildWhereClause(ColumnNames name, string op, object value)
        {
            return columns[(int)name].BuildWhereClause(op, value);
        }

        /// <summary>
        /// The enum member name, the same string used as the SQL column name and the grid column
        /// Name.
        /// </summary>
        public string ColName(ColumnNames name)
        {
            return name.ToString();
        }

        /// <summary>
        /// Localized default header; null for _separator, whose key is null.
        /// </summary>
        public string ColText(ColumnNames name)
        {
            return columns[(int)name].Text;
        }

        /// <summary>
        /// Returns the first matching entry, or null when the column has no override.
        /// </summary>
        private CustomColumnName FindCustomColumnName(ColumnNames name)
        {
            foreach (CustomColumnName cc in customNames)
            {
                if (cc.column == name)
                    return cc;
            }
            return null;
        }

        /// <summary>
        /// Reads the value mirrored into the Column, not the customNames list.
        /// </summary>
        public string ColCustomText(ColumnNames name)
        {
            return columns[(int)name].CustomText;
        }

        /// <summary>
        /// Updates the existing entry, or appends a new one, and then mirrors the text into the
        /// Column, so that the list and the header stay in step.
        /// </summary>
        public void SetCustomText(ColumnNames name, string text)
        {
            CustomColumnName cc = FindCustomColumnName(name);
            if (cc != null)
            {
                cc.customName = text;
            }
            else
            {
                cc = new CustomColumnName() { column = name, customName = text };
                customNames.Add(cc);
            }
            columns[(int)name].CustomText = text;
        }

        /// <summary>
        /// Removes the list entry if there is one; setting CustomText to null makes the header fall
        /// back to the localized text.
        /// </summary>
        public void ClearCustomText(ColumnNames name)
        {
            CustomColumnName cc = FindCustomColumnName(name);
            if(cc!=null)
                customNames.Remove(cc);
            columns[(int)name].CustomText = null;
        }

        /// <summary>
        /// Returns the stored width, and through the out parameter whether the grid may widen the
        /// column to fit its header.
        /// </summary>
        public int ColWidth(ColumnNames name, out bool allowWidthAdjustment)
        {
            allowWidthAdjustment = columns[(int)name].AllowWidthAdjustment;
            return columns[(int)name].Width;
        }

        public DataGridViewContentAlignment ColAlignment(ColumnNames name)
        {
            return columns[(int)name].Alignment;
        }

        /// <summary>
        /// An explicit width also fixes it: the grid column will use exactly this width.
        /// </summary>
        public void SetWidth(ColumnNames name, int width)
        {
            columns[(int)name].Width = width;
            columns[(int)name].AllowWidthAdjustment = false;
        }

        public void AllowWidthAdjustment(ColumnNames name)
        {
            columns[(int)name].AllowWidthAdjustment = true;
        }

        /// <summary>
        /// Nulls are skipped because IPAddress and _max have no Column.
        /// </summary>
        public void AllowWidthAdjustment()
        {
            foreach (Column col in columns)
            {
                if (col != null)
                    col.AllowWidthAdjustment = true;
            }
        }

        /// <summary>
        /// True for columns whose SqlName starts with an underscore, such as _from or _duration.
        /// </summary>
        public bool IsSynthetic(ColumnNames name)
        {
            return columns[(int)name].IsSynthetic;
        }

        /// <summary>
        /// Compares with string.CompareTo, which is culture-sensitive, and returns _max when no
        /// member name matches.
        /// </summary>
        public ColumnNames ColEnum(string name)
        {
            foreach (ColumnNames n in Enum.GetValues(typeof(ColumnNames)))
            {
                if(0==n.ToString().CompareTo(name))
                    return n;
            }
            return ColumnNames._max;
        }

        /// <summary>
        /// Positions count every entry of ShowColumns, the separator included, so pos must be below
        /// ShowColumns.Length.
        /// </summary>
        public ColumnNames ColEnum(int pos)
        {
            return ShowColumns[pos];
        }

        /// <summary>
        /// Builds the editor cell for a filter row: a text box, numeric box, date picker or combo
        /// box, depending on the subclass.
        /// </summary>
        public DataGridViewMyCell CreateFilterDataGridViewCell(ColumnNames name)
        {
            return columns[(int)name].CreateFilterDataGridViewCell();
        }

        public DataGridViewColumn CreateDataGridViewColumn(ColumnNames name, Font font, bool allowWidthAdjustment, int width)
        {
            return columns[(int)name].CreateDataGridViewColumn(font, allowWidthAdjustment, width);
        }

        /// <summary>
        /// Maps a grid position to its column through ColEnum(pos) first; used when building the
        /// grid in ShowColumns order.
        /// </summary>
        public DataGridViewColumn CreateDataGridViewColumn(int pos, Font font, bool allowWidthAdjustment, int width)
        {
            return columns[(int)ColEnum(pos)].CreateDataGridViewColumn(font, allowWidthAdjustment, width);
        }

        /// <summary>
        /// Converts a raw record value for display in that column; most columns pass it through,
        /// while the hex id and icon columns replace it.
        /// </summary>
        public object GetDataGridViewCellValue(int pos, object data)
        {
            return columns[(int)ColEnum(pos)].GetDataGridViewCellValue(data);
        }

        /// <summary>
        /// Returns the operator strings that BuildWhereClause accepts for this column.
        /// </summary>
        public object[] GetPossibleOperations(ColumnNames name)
        {
            return columns[(int)name].GetPossibleOperations();
        }

        /// <summary>
        /// Base for every column kind. Subclasses supply parsing, filter editors and operators, and
        /// may override the SQL, CSV and display conversions.
        /// </summary>
        public abstract class Column
        {
            public abstract object ParseSql(string sql);
            public abstract object DeserializeFilterValue(string s);
            public abstract DataGridViewMyCell CreateFilterDataGridViewCell();
            public abstract object[] GetPossibleOperations();

            public Type Type { get; private set; }
            public ColumnNames SqlName { get; private set; }
            public L.Key Name { get; private set; }
            public string CustomText { get; set; }
            public int Width { get; set; }
            public bool AllowWidthAdjustment { get; set; }
            public DataGridViewContentAlignment Alignment { get; private set; }
            public Visibility Visibility { get; private set; }
            public bool IsShown { get; set; }
            public bool IsSynthetic { get; private set; }

            /// <summary>
            /// AllowWidthAdjustment starts true, so a new column may widen to fit its header until
            /// SetWidth fixes it.
            /// </summary>
            protected Column(Type type, ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
            {
                Type = type;
                SqlName = sqlName;
                Name = name;
                Width = width;
                AllowWidthAdjustment = true;
                Alignment = alignment;
                this.Visibility = visibility;
                // For example, _duration gives true and setupTime gives false.
                IsSynthetic = sqlName.ToString().StartsWith("_");
            }

            /// <summary>
            /// Looks the key up anew on each call, so it follows the current language; a null key
            /// yields null.
            /// </summary>
            public string Text
            {
                get
                {
                    L.Key k = Name;
                    return k == null ? null : L.SOf(k);
                }
            }

            /// <summary>
            /// Default SQL literal, inserted unquoted; numeric columns rely on this.
            /// </summary>
            public virtual string ToSqlString(object value)
            {
                return value.ToString();
            }

            /// <summary>
            /// Quoting doubles every inner quote: He said "hi" becomes "He said ""hi""".
            /// </summary>
            public virtual string ToCsvString(object value, bool hasFieldsEnclosedInQuotes)
            {
                StringBuilder sb = new StringBuilder();
                if (hasFieldsEnclosedInQuotes) sb.Append('"');
                sb.Append(hasFieldsEnclosedInQuotes ? value.ToString().Replace("\"", "\"\"") : value.ToString());
                if (hasFieldsEnclosedInQuotes) sb.Append('"');
                return sb.ToString();
            }

            public virtual string SerializeFilterValue(object value)
            {
                return value.ToString();
            }

            /// <summary>
            /// For example, op "&lt;" and the value 5 on port give ([port] &lt; 5).
            /// </summary>
            public virtual string BuildWhereClause(string op, object value)
            {
                StringBuilder whereClause = new StringBuilder();
                whereClause.Append('(');
                whereClause.Append('[');
                whereClause.Append(SqlName.ToString());
                whereClause.Append("] ");
                whereClause.Append(op);
                whereClause.Append(' ');
                whereClause.Append(ToSqlString(value));
                whereClause.Append(')');
                return whereClause.ToString();
            }

            /// <summary>
            /// Factory hook that the public overload calls; CallIconColumn returns an image column
            /// instead.
            /// </summary>
            protected virtual DataGridViewColumn CreateDataGridViewColumn()
            {
                return new DataGridViewTextBoxColumn();
            }

            /// <summary>
            /// Builds a grid column configured from this Column's name, header text, alignment,
            /// type and width.
            /// </summary>
            public DataGridViewColumn CreateDataGridViewColumn(Font font, bool allowWidthAdjustment, int width)
            {
                DataGridViewColumn col = CreateDataGridViewColumn();
                col.Name = SqlName.ToString();
                // A non-empty custom text wins over the localized header.
                col.HeaderText = string.IsNullOrEmpty(CustomText) ? Text : CustomText;
                col.DefaultCellStyle.Alignment = Alignment;
                col.HeaderCell.Style.Alignment = Alignment;
                col.ValueType = Type;
                // A width of 0 hides the column, which is how the separator stays out of view.
                if (width == 0)
                {
                    col.Visible = false;
                }
                else
                {
                    col.Visible = true;
                    // With adjustment on, the header text decides the minimum: width 45 and a
                    // header measuring 80 pixels give 90.
                    col.Width = allowWidthAdjustment ? Math.Max(width, TextRenderer.MeasureText(col.HeaderText, font).Width + 10) : width;
                }
                // Extra settings keyed by grid Name. The time-of-day column also has the Name
                // setupTime, so it gets the date format too.
                switch (col.Name)
                {
                    case "setupTime":
                        col.DefaultCellStyle.Format = "ddd, d MMM yyyy, HH:mm:ss";
                        break;
                    case "rotate":
                        col.DefaultCellStyle.Format = "D";
                        break;
                    case "_callType":
                        // The icon column cannot be sorted and shows an empty header.
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                        col.HeaderText = "";
                        break;
                    default:
                        break;
                }
                return col;
            }

            /// <summary>
            /// Identity by default; HexIdColumn and CallIconColumn override it.
            /// </summary>
            public virtual object GetDataGridViewCellValue(object data)
            {
                return data;
            }

        }

        /// <summary>
        /// Text values. Filtering is case-insensitive and supports both SQLite GLOB and LIKE
        /// wildcards.
        /// </summary>
        public class StringColumn : Column
        {
            public StringColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(string), sqlName, name, width, alignment, visibility)
            {
            }

            protected StringColumn(Type type, ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(type, sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return sql;
            }

            public override string ToSqlString(object value)
            {
                // Doubles single quotes so that the value fits inside a quoted SQL literal: O'Neil
                // becomes O''Neil.
                return value.ToString().Replace("'", "''");
            }

            public override string ToCsvString(object value, bool hasFieldsEnclosedInQuotes)
            {
                // Always quotes text fields, whatever the caller passes.
                return base.ToCsvString(value, true);
            }

            public override object DeserializeFilterValue(string s)
            {
                return s;
            }

            /// <summary>
            /// Picks one of three forms from the characters in the value. Plain text uses a NOCASE
            /// comparison; * or ? without % or _ uses GLOB; any % or _ uses LIKE. The pattern forms
            /// lower both the column and the value, and treat any op other than "=" as negation.
            /// </summary>
            public override string BuildWhereClause(string op, object value)
            {
                string valueString = ToSqlString(value);
                StringBuilder whereClause = new StringBuilder();
                // Plain text: for example, op "!=" with abc gives ([name] != 'abc' COLLATE
                // NOCASE).
                if (-1 == valueString.IndexOfAny(new char[] { '%', '_', '*', '?' }))
                {
                    whereClause.Append('(');
                    whereClause.Append('[');
                    whereClause.Append(SqlName.ToString());
                    whereClause.Append("] ");
                    whereClause.Append(op);
                    whereClause.Append(" '");
                    whereClause.Append(valueString);
                    whereClause.Append("' COLLATE NOCASE)");
                } else if(-1 == valueString.IndexOfAny(new char[] { '%', '_'})) {
                    // valueString is a glob expression already, but the GLOB operator
                    // in SQLite is case sensitive (while the LIKE operator is
                    // case insensitive), and we have a "Neither" operator which is
                    // the negation of the "Is" operator, so we simply negate the
                    // GLOB operator...
                    if (op=="=")
                    {
                        whereClause.Append("(lower([");
                        whereClause.Append(SqlName.ToString());
                        whereClause.Append("]) GLOB '");
                        whereClause.Append(valueString.ToLower());
                        whereClause.Append("')");
                    } else {
                        whereClause.Append("(NOT (lower([");
                        whereClause.Append(SqlName.ToString());
                        whereClause.Append("]) GLOB '");
                        whereClause.Append(valueString.ToLower());
                        whereClause.Append("'))");
                    }
                } else {
                    // Any % or _ selects LIKE, even alongside * or ?, which LIKE matches
                    // literally. For example, op "=" with 12% gives (lower([calledParty]) LIKE
                    // '12%').
                    if (op == "=")
                    {
                        whereClause.Append("(lower([");
                        whereClause.Append(SqlName.ToString());
                        whereClause.Append("]) LIKE '");
                        whereClause.Append(valueString.ToLower());
                        whereClause.Append("')");
                    } else {
                        whereClause.Append("(NOT (lower([");
                        whereClause.Append(SqlName.ToString());
                        whereClause.Append("]) LIKE '");
                        whereClause.Append(valueString.ToLower());
                        whereClause.Append("'))");
                    }
                }
                return whereClause.ToString();
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                // Filter values are typed as free text.
                return new DataGridViewMyTextBoxCell(typeof(string)) { ValueType = Type };
            }

            public override object[] GetPossibleOperations()
            {
                // Only equality and inequality; the wildcard forms in BuildWhereClause rely on "="
                // meaning a match and everything else its negation.
                return new object[] { "=", "!=" };
            }

        }

        /// <summary>
        /// Inherits all text filtering, but values read from the database are wrapped in a
        /// PartyName.
        /// </summary>
        public class PartyNameColumn : StringColumn
        {
            public PartyNameColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(PartyName), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return new PartyName(sql);
            }
        }

        /// <summary>
        /// 32-bit integers edited in the filter row with a numeric up/down cell; the values go into
        /// SQL unquoted through the base BuildWhereClause.
        /// </summary>
        public class IntColumn : Column
        {
            public IntColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(int), sqlName, name, width, alignment, visibility)
            {
            }

            protected IntColumn(Type type, ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(type, sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                // int.Parse throws on empty, non-numeric or out-of-range text instead of returning
                // a default.
                return int.Parse(sql);
            }

            public override object DeserializeFilterValue(string s)
            {
                return int.Parse(s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                return new DataGridViewNumericUpDownCell(typeof(int)) { ValueType = Type };
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=", "<", "<=", ">", ">=" };
            }
        }

        /// <summary>
        /// Same operators and SQL form as IntColumn, but for 64-bit values.
        /// </summary>
        public class Int64Column : IntColumn
        {
            public Int64Column(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(Int64), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return Int64.Parse(sql);
            }

            public override object DeserializeFilterValue(string s)
            {
                return Int64.Parse(s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                return new DataGridViewNumericUpDownCell(typeof(long)) { ValueType = Type };
            }
        }

        /// <summary>
        /// Unsigned 64-bit identifiers; the filter uses a text box rather than a numeric spinner.
        /// </summary>
        public class IdColumn : IntColumn
        {
            public IdColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(UInt64), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return UInt64.Parse(sql);
            }

            public override object DeserializeFilterValue(string s)
            {
                return UInt64.Parse(s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                return new DataGridViewMyTextBoxCell(typeof(UInt64)) { ValueType = Type };
            }
        }

        public class HexIdColumn : IdColumn
        {
            public HexIdColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(sqlName, name, width, alignment, visibility)
            {
            }

            public override object GetDataGridViewCellValue(object data)
            {
                // Formats as exactly 16 lowercase hex digits: 255 becomes 00000000000000ff.
                return string.Format("{0:x16}", data);
            }
        }

        /// <summary>
        /// Times are stored as UTC text of the form yyyy-MM-dd HH:mm:ss and handled as local
        /// DateTime values in the program.
        /// </summary>
        public class DateTimeColumn : Column
        {
            public DateTimeColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(DateTime), sqlName, name, width, alignment, visibility)
            {
            }

            /// <summary>
            /// Splitting on space, '-' and ':' yields the six fields in order. A missing field,
            /// fractional seconds such as 05.123, or an invalid date sends control to the catch
            /// block.
            /// </summary>
            public override object ParseSql(string sql)
            {
                try
                {
                    int y,mo,d,h,mi,s;
                    string[] a = sql.Split(new Char[] { ' ', '-', ':' });
                    y = int.Parse(a[0]);
                    mo = int.Parse(a[1]);
                    d = int.Parse(a[2]);
                    h = int.Parse(a[3]);
                    mi = int.Parse(a[4]);
                    s = int.Parse(a[5]);
                    DateTime dt = new DateTime(y, mo, d, h, mi, s, DateTimeKind.Utc);
                    // The stored text is taken as UTC and turned into local time for display and
                    // editing.
                    return dt.ToLocalTime();
                }
                catch
                {
                    // Any parse failure gives DateTime.MinValue rather than an exception.
                    return DateTime.MinValue;
                }
            }

            /// <summary>
            /// Inverse of ParseSql: converts to UTC and writes zero-padded fields, dropping
            /// milliseconds.
            /// </summary>
            public override string ToSqlString(object obj)
            {
                DateTime d = (DateTime)obj;
                DateTime date = d.ToUniversalTime();
                StringBuilder ret = new StringBuilder();
                ret.Append(date.Year.ToString("D4"));
                ret.Append('-');
                ret.Append(date.Month.ToString("D2"));
                ret.Append('-');
                ret.Append(date.Day.ToString("D2"));
                ret.Append(' ');
                ret.Append(date.Hour.ToString("D2"));
                ret.Append(':');
                ret.Append(date.Minute.ToString("D2"));
                ret.Append(':');
                ret.Append(date.Second.ToString("D2"));
                return ret.ToString();
            }

            /// <summary>
            /// DateTime.Parse follows the current culture, matching the culture-dependent ToString
            /// used by the inherited SerializeFilterValue.
            /// </summary>
            public override object DeserializeFilterValue(string s)
            {
                return DateTime.Parse(s);
            }

            /// <summary>
            /// Quotes the UTC text. Because every field is fixed-width and zero-padded, comparing
            /// the strings orders the rows by time, so &lt;, &lt;=, &gt; and &gt;= work.
            /// </summary>
            public override string BuildWhereClause(string op, object value)
            {
                StringBuilder whereClause = new StringBuilder();
                whereClause.Append('(');
                whereClause.Append('[');
                whereClause.Append(SqlName.ToString());
                whereClause.Append("] ");
                whereClause.Append(op);
                whereClause.Append(" '");
                whereClause.Append(ToSqlString(value));
                whereClause.Append("')");
                return whereClause.ToString();
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                return new DataGridViewDateTimePickerCell() { ValueType = Type };
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=", "<", "<=", ">", ">=" };
            }
        }

        /// <summary>
        /// Filters on the local time of day, ignoring the date. Only BuildWhereClause and
        /// GetPossibleOperations are usable; its other members throw NotSupportedException.
        /// </summary>
        public class TimeOfDayRangeColumn : Column
        {
            public TimeOfDayRangeColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(TimeOfDayRange), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                throw new NotSupportedException();
            }

            public override string ToSqlString(object obj)
            {
                throw new NotSupportedException();
            }

            public override object DeserializeFilterValue(string s)
            {
                throw new NotSupportedException();
            }

            public override string BuildWhereClause(string op, object value)
            {
                TimeOfDayRange range = (TimeOfDayRange)value;
                // A missing start means midnight (00:00:00) and a missing end means 23:59:59, so
                // an open end covers the rest of the day.
                TimeSpan from = range.FromValid ? range.From : new TimeSpan(0, 0, 0);
                TimeSpan to = range.ToValid ? range.To : new TimeSpan(23, 59, 59);

                StringBuilder whereClause = new StringBuilder();
                // time(col, 'localtime') makes SQLite turn the stored UTC value into a local
                // HH:MM:SS string, which is compared as text. Bounds are inclusive. For 09:00:00
                // to 17:30:00 this gives ((time([setupTime], 'localtime') >= '09:00:00') AND
                // (time([setupTime], 'localtime') <= '17:30:00')).
                if (op.Equals("between"))
                {
                    whereClause.Append("((time([");
                    whereClause.Append(SqlName.ToString());
                    whereClause.Append("], 'localtime') >= '");
                    whereClause.Append(from.Hours.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(from.Minutes.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(from.Seconds.ToString("D2"));
                    whereClause.Append("') AND (time([");
                    whereClause.Append(SqlName.ToString());
                    whereClause.Append("], 'localtime') <= '");
                    whereClause.Append(to.Hours.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(to.Minutes.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(to.Seconds.ToString("D2"));
                    whereClause.Append("'))");
                }
                else
                {
                    // Any op other than "between" is treated as "outside": strictly before the
                    // start or strictly after the end.
                    whereClause.Append("((time([");
                    whereClause.Append(SqlName.ToString());
                    whereClause.Append("], 'localtime') < '");
                    whereClause.Append(from.Hours.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(from.Minutes.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(from.Seconds.ToString("D2"));
                    whereClause.Append("') OR (time([");
                    whereClause.Append(SqlName.ToString());
                    whereClause.Append("], 'localtime') > '");
                    whereClause.Append(to.Hours.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(to.Minutes.ToString("D2"));
                    whereClause.Append(':');
                    whereClause.Append(to.Seconds.ToString("D2"));
                    whereClause.Append("'))");
                }

                return whereClause.ToString();
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                throw new NotSupportedException();
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "between", "outside" };
            }
        }

        /// <summary>
        /// The stored integer is wrapped in a Duration for display, and filters compare the raw
        /// integer without quotes through the base BuildWhereClause.
        /// </summary>
        public class DurationColumn : Column
        {
            public DurationColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(Duration), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return new Duration(Int64.Parse(sql));
            }

            public override object DeserializeFilterValue(string s)
            {
                // Returns a plain Int64, not a Duration, so the base ToSqlString writes the number
                // as is.
                return Int64.Parse(s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                return new DataGridViewMyTextBoxCell(typeof(string)) { ValueType = Type };
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=", "<", "<=", ">", ">=" };
            }
        }

        /// <summary>
        /// The stored integer is wrapped in a ServiceAPI.CallOrigination; the filter offers one
        /// entry for each Direction value.
        /// </summary>
        public class OriginationColumn : Column
        {
            public OriginationColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(ServiceAPI.CallOrigination), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                return new ServiceAPI.CallOrigination(int.Parse(sql));
            }

            public override string ToSqlString(object obj)
            {
                // Casts Value to int, so the SQL literal is the number the column stores.
                return ((int)((ServiceAPI.CallOrigination)obj).Value).ToString();
            }

            public override string SerializeFilterValue(object value)
            {
                // Saves the string form of Value. Enum.Parse in DeserializeFilterValue accepts
                // both enum names and numeric strings, so the value can be read back.
                return ((ServiceAPI.CallOrigination)value).Value.ToString();
            }

            public override object DeserializeFilterValue(string s)
            {
                return new ServiceAPI.CallOrigination((ServiceAPI.CallOrigination.Direction)Enum.Parse(typeof(ServiceAPI.CallOrigination.Direction), s));
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                // The combo box holds CallOrigination objects, matching the column's ValueType.
                DataGridViewMyComboBoxCell cell = new DataGridViewMyComboBoxCell();
                foreach (ServiceAPI.CallOrigination.Direction d in Enum.GetValues(typeof(ServiceAPI.CallOrigination.Direction)))
                {
                    cell.Items.Add(new ServiceAPI.CallOrigination(d));
                }
                cell.ValueType = Type;
                return cell;
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=" };
            }
        }

        /// <summary>
        /// Enums stored as their integer value. Reading yields an EnumValue of T, while filter
        /// values are plain T members.
        /// </summary>
        public class EnumColumn<T> : Column where T : struct, IConvertible
        {
            public EnumColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(EnumValue<T>), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                // Maps the stored number to a member through Enum.ToObject; for TeleService, 3
                // gives FAX_GR_2_3.
                return new EnumValue<T>((T)Enum.ToObject(typeof(T), int.Parse(sql)));
            }

            public override string ToSqlString(object obj)
            {
                // Parses the value's string form back into T and writes its integer: FAX_GR_2_3
                // gives 3.
                return ((int)Enum.Parse(typeof(T), obj.ToString())).ToString();
            }

            public override object DeserializeFilterValue(string s)
            {
                return (T)Enum.Parse(typeof(T), s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                // Lists every member of T in declaration order for the filter row.
                DataGridViewMyComboBoxCell cell = new DataGridViewMyComboBoxCell();
                foreach (T v in Enum.GetValues(typeof(T)))
                {
                    cell.Items.Add(v);
                }
                cell.ValueType = typeof(T);
                return cell;
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=" };
            }
        }

        /// <summary>
        /// One stored integer packs an enum T in bits 0 to 7 and flags F in bits 8 to 31.
        /// </summary>
        public class EnumAndFlagsColumn<T, F> : Column where T : struct, IConvertible
        {
            public EnumAndFlagsColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(typeof(EnumAndFlagsValue<T, F>), sqlName, name, width, alignment, visibility)
            {
            }

            public override object ParseSql(string sql)
            {
                int i = int.Parse(sql);
                // For example, 264 (0x108) gives low byte 8, PCAP, and (264 >> 8) & 0xFFFFFF = 1,
                // MD5.
                T e = (T)Enum.ToObject(typeof(T), i & 0xFF);
                F f = (F)Enum.ToObject(typeof(F), (i >> 8) & 0xFFFFFF);
                return new EnumAndFlagsValue<T, F>(e, f);
            }

            public override string ToSqlString(object obj)
            {
                return ((int)Enum.Parse(typeof(T), obj.ToString())).ToString();
            }

            public override string BuildWhereClause(string op, object value)
            {
                // Masks the flag bits away, so filters compare only the enum part: op "=" with
                // PCAP gives (([obift] & 255) = 8).
                return "(([" + SqlName.ToString() + "] & 255) " + op + " " + ToSqlString(value) + ")";
            }

            public override object DeserializeFilterValue(string s)
            {
                return (T)Enum.Parse(typeof(T), s);
            }

            public override DataGridViewMyCell CreateFilterDataGridViewCell()
            {
                DataGridViewMyComboBoxCell cell = new DataGridViewMyComboBoxCell();
                foreach (T v in Enum.GetValues(typeof(T)))
                {
                    cell.Items.Add(v);
                }
                cell.ValueType = typeof(T);
                return cell;
            }

            public override object[] GetPossibleOperations()
            {
                return new object[] { "=", "!=" };
            }
        }

        /// <summary>
        /// Stored by ordinal through EnumColumn, so inserting or reordering members changes what
        /// stored numbers mean.
        /// </summary>
        public enum Protocol
        {
            DSS1,
            DASS2,
            DPNSS,
            CAS_MFC_R2,
            SS7
        }

        public enum ReleaseParty
        {
            none,
            NT,
            TE
        }

        /// <summary>
        /// Values must stay within 0 to 255, because only the low byte of the stored integer holds
        /// the format.
        /// </summary>
        public enum Obift
        {
	        NONE = 0,
	        WAV_G711 = 1,
	        WAV_PCM = 2,
	        CSV = 3,
	        EYESDN = 4,
	        TRN = 5,
	        TRM = 6,
	        TOSHIBA = 7,
	        PCAP = 8,
	        RAW = 9,
            RC4 = 10,
            WAV_GSM = 11,
            WAV_MP3 = 12,
            WAV_MP3HQ = 13,
            FAX = 14,
            RECOG = 15,
            DUMP = 16,
            RF5 = 17,
            LOG = 18,
            DTMF = 19,
            VAW_G711 = 20,
            VAW_PCM = 21,
            VAW_GSM = 22,
            VAW_MP3 = 23,
            VAW_MP3HQ = 24,
            RTP = 25,
            VAW_RTP = 26,
        }

        /// <summary>
        /// Combinable bits, shifted left by 8 in the stored value.
        /// </summary>
        [Flags]
        public enum ObiftFlags
        {
            MD5 = 1,
            MD5_CHAIN_BROKEN = 2,
        }

        /// <summary>
        /// Ordinals double as the indexes of CallIconColumn's images, so the member order must
        /// match the order of the image array.
        /// </summary>
        public enum CallType
        {
            INBOUND_CALL,
            INBOUND_ENCRYPTED_CALL,
            INBOUND_FAX,
            INBOUND_ENCRYPTED_FAX,
            OUTBOUND_CALL,
            OUTBOUND_ENCRYPTED_CALL,
            OUTBOUND_FAX,
            OUTBOUND_ENCRYPTED_FAX,
            UNCONNECTED_INBOUND_CALL,
            UNCONNECTED_INBOUND_ENCRYPTED_CALL,
            UNCONNECTED_INBOUND_FAX,
            UNCONNECTED_INBOUND_ENCRYPTED_FAX,
            UNCONNECTED_OUTBOUND_CALL,
            UNCONNECTED_OUTBOUND_ENCRYPTED_CALL,
            UNCONNECTED_OUTBOUND_FAX,
            UNCONNECTED_OUTBOUND_ENCRYPTED_FAX,
        }

        /// <summary>
        /// Shows an icon per call type instead of text; filtering and SQL conversion come from
        /// EnumColumn&lt;CallType&gt;.
        /// </summary>
        public class CallIconColumn : EnumColumn<CallType>
        {
            /// <summary>
            /// Each instance builds its own list of images scaled to 29x24 pixels.
            /// </summary>
            private ImageList callTypeImages = new ImageList() { ImageSize = new Size(29, 24) };

            public CallIconColumn(ColumnNames sqlName, L.Key name, int width, DataGridViewContentAlignment alignment, Visibility visibility)
                : base(sqlName, name, width, alignment, visibility)
            {
                ImageList.ImageCollection imgs = callTypeImages.Images;
                // The images must follow the CallType member order, because
                // GetDataGridViewCellValue picks them by position.
                Image[] img=new Image[]{
                  ImageResizer.Resize(DefaultResources.call_type_inbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_encrypted_inbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_inbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_encrypted_inbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_outbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_encrypted_outbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_outbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_encrypted_outbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_inbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_inbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_inbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_inbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_outbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_outbound_call,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_outbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false),
                  ImageResizer.Resize(DefaultResources.call_type_unconnected_outbound_fax,callTypeImages.ImageSize.Width,callTypeImages.ImageSize.Height,false)
                };
                
                imgs.AddRange(img);
            }

            protected override DataGridViewColumn CreateDataGridViewColumn()
            {
                return new DataGridViewImageColumn();
            }

            public override object GetDataGridViewCellValue(object data)
            {
                // Enum.Parse throws on unknown names, so the default branch is reached only for
                // numeric strings outside the defined members, such as 99.
                CallType v = (CallType)Enum.Parse(typeof(CallType), data.ToString());
                switch (v)
                {
                    case CallType.INBOUND_CALL: return callTypeImages.Images[0];
                    case CallType.INBOUND_ENCRYPTED_CALL: return callTypeImages.Images[1];
                    case CallType.INBOUND_FAX: return callTypeImages.Images[2];
                    case CallType.INBOUND_ENCRYPTED_FAX: return callTypeImages.Images[3];
                    case CallType.OUTBOUND_CALL: return callTypeImages.Images[4];
                    case CallType.OUTBOUND_ENCRYPTED_CALL: return callTypeImages.Images[5];
                    case CallType.OUTBOUND_FAX: return callTypeImages.Images[6];
                    case CallType.OUTBOUND_ENCRYPTED_FAX: return callTypeImages.Images[7];
                    case CallType.UNCONNECTED_INBOUND_CALL: return callTypeImages.Images[8];
                    case CallType.UNCONNECTED_INBOUND_ENCRYPTED_CALL: return callTypeImages.Images[9];
                    case CallType.UNCONNECTED_INBOUND_FAX: return callTypeImages.Images[10];
                    case CallType.UNCONNECTED_INBOUND_ENCRYPTED_FAX: return callTypeImages.Images[11];
                    case CallType.UNCONNECTED_OUTBOUND_CALL: return callTypeImages.Images[12];
                    case CallType.UNCONNECTED_OUTBOUND_ENCRYPTED_CALL: return callTypeImages.Images[13];
                    case CallType.UNCONNECTED_OUTBOUND_FAX: return callTypeImages.Images[14];
                    case CallType.UNCONNECTED_OUTBOUND_ENCRYPTED_FAX: return callTypeImages.Images[15];
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Stored by ordinal, like Protocol; reordering changes the meaning of existing rows.
        /// </summary>
        public enum TeleService
        {
            SPEECH_ALAW,
            AUDIO_3K1_ALAW,
            DATA_UR_64K,
            FAX_GR_2_3,
            AUDIO_7K,
            TELEPHONY_3K1_ALAW,
            TELEPHONY_7K,
            FAX_GR_4,
            VIDEO,
            VIDEO_TEXT,
            DATA_56K,
            VIDEO_TEXT_NEW,
            VIDEO_TEXT_64K,
            X21_UC_19,
            X25_BCHAN,
            VIDEO_7K,
            EURO_FILE,
            FTAM_APP,
            FAX_3C,
            SPEECH_ULAW,
            AUDIO_3K1_ULAW,
            TELEPHONY_3K1_ULAW,
            SPEECH,
            AUDIO_3K1,
            TELEPHONY_3K1,
            RTP,
            ERROR,
            UNKNOWN
        }

        /// <summary>
        /// The order matters: IsVisibleForUser uses &gt;=, so Never is below User, which is below
        /// Admin.
        /// </summary>
        public enum Visibility
        {
            Never,
            User,
            Admin,
        }

        public bool IsVisibleForUser(ColumnNames name)
        {
            // With maxVisibility User, a User column passes (1 >= 1) and an Admin column fails (1
            // >= 2); Never columns always pass.
            return maxVisibility >= columns[(int)name].Visibility;
        }

        /// <summary>
        /// Reflects the last ShowColumns assignment; false for every column until that setter first
        /// runs.
        /// </summary>
        public bool IsShown(ColumnNames name)
        {
            return columns[(int)name].IsShown;
        }
    }
}
