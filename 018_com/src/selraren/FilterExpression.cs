/*
 * Keeps one user filter expression per tab and builds the DataView that shows a freshly read
 * dirTable through the current tab's fixed type filter combined with that expression. Column
 * references in [ ] are stored as numeric ids and are translated to column titles just before the
 * sort and row filter are applied; saveSortString does the reverse for the view's sort before a
 * view is replaced. Filters persist as one line per tab in an isolated storage file or a chosen
 * file. Each updateView or switchTab call rereads the directory, and getTabs, getActive and
 * getTotal reflect that last read.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.IO.IsolatedStorage;

namespace selraren {
/// <summary>
/// Returns the directory to read; it is called anew on every updateView.
/// </summary>
public delegate string GetString();
public class Filter {
	/// <summary>
	/// Indexed by whichTab; loadFilter leaves every entry non-null.
	/// </summary>
	string [] filterExpression;	// one per tab.
	/// <summary>
	/// The fixed type expression of the current tab, placed ahead of the user expression.
	/// </summary>
	string currentFilter;
	int whichTab;
	System.Data.DataView view;
	dirTable directoryTable;
    int active, total;
	GetString getDir;

	private mainParams P;

	/// <summary>
	/// Order matters: filterExpression is allocated and loaded before updateView reads it, and view
	/// is null so the first updateView saves no sort.
	/// </summary>
	public Filter (GetString dir, ArrayList speechFilter, mainParams parm) {
		P = parm;
		getDir = dir;		// reference to getDir function of parent.
		currentFilter = voiceExpr();		// filter for voice files.
		whichTab = 0;	// start at index.
		filterExpression = new string[5];
		loadFilter (null);
		view = null;
		updateView(speechFilter);
	} // constructor.

	public void loadFilter (string filename) {
	    IsolatedStorageFileStream isoStream = null;
	    FileStream aStream = null;
	    TextReader reader = null;
	    try {
			if (filename == null) {
				isoStream = new IsolatedStorageFileStream ("filterRules.txt", FileMode.Open, FileAccess.Read);
				reader = new StreamReader (isoStream);
			} else {
				aStream = new FileStream (filename, FileMode.Open, FileAccess.Read);
				reader = new StreamReader (aStream);
			}
	    	// Reads one line per tab in order; a short file leaves the remaining tabs "", and any
	    	// failure, such as no file yet, clears all five.
	    	for (RecordType rType = RecordType.Voice; (int)rType < filterExpression.Length; rType++) {
				filterExpression[(int)rType] = reader.ReadLine();
				if (filterExpression[(int)rType] == null) filterExpression[(int)rType] = "";
	    	}
	    	reader.Close();
	    } catch {
			// Closing the reader also closes its stream; without a reader the streams are closed
			// directly.
			if (reader != null) reader.Close();
			else {
				if (aStream != null) aStream.Close();
				if (isoStream != null) isoStream.Close();
			}
 			for (RecordType rType = RecordType.Voice; (int)rType < filterExpression.Length; rType++) filterExpression[(int)rType] = "";
		}
	} // loadFilter.

	public void saveFilter (string filename) {
	    IsolatedStorageFileStream isoStream = null;
	    FileStream aStream = null;
	    TextWriter writer = null;
	    try {
			if (filename == null) {
				isoStream = new IsolatedStorageFileStream ("filterRules.txt", FileMode.Create, FileAccess.Write);
				writer = new StreamWriter (isoStream);
			} else {
				aStream = new FileStream (filename, FileMode.Create, FileAccess.Write);
				writer = new StreamWriter (aStream);
			}
	    	// Writes in the same order loadFilter reads; FileMode.Create replaces an existing
	    	// file.
	    	for (RecordType rType = RecordType.Voice; (int)rType < filterExpression.Length; rType++)
				writer.WriteLine (filterExpression[(int)rType]);
	    	writer.Close();
	    } catch {
			if (writer != null) writer.Close();
			else {
				if (aStream != null) aStream.Close();
				if (isoStream != null) isoStream.Close();
			}
		}
	} // saveFilter.

	public DataView updateView (ArrayList speechFilter) {
		directoryTable = new dirTable (getDir(), speechFilter, P);
		active = directoryTable.getActive();
		total = directoryTable.getTotal();
		// The old view's sort is saved under the current whichTab before the view is replaced.
		if (view != null) saveSortString (view.Sort);
		view = new DataView (directoryTable.myDataSet.Tables[dirTable.TableName]);
		view.AllowDelete = view.AllowEdit = view.AllowNew = false;
		view.Sort = translateFilterExpression (P.settings.sortString[whichTab]);	// string: [column_title] asc / desc
		try {
 			// If the combined filter is rejected, only this tab's user expression is cleared and
 			// the fixed filter is reapplied alone.
 			view.RowFilter = filterGetExpr();
		} catch (FormatException) {
            MessageBox.Show (L.sOf(ResId.Illegal_filter_expression), L.sOf(ResId.Error), MessageBoxButtons.OK, MessageBoxIcon.Information);
            filterReset();
            view.RowFilter = filterGetExpr();
		} catch (EvaluateException) {
            MessageBox.Show (L.sOf(ResId.Illegal_filter_expression), L.sOf(ResId.Error), MessageBoxButtons.OK, MessageBoxIcon.Information);
            filterReset();
            view.RowFilter = filterGetExpr();
		} catch (SyntaxErrorException) {
            MessageBox.Show (L.sOf(ResId.Illegal_filter_expression), L.sOf(ResId.Error), MessageBoxButtons.OK, MessageBoxIcon.Information);
            filterReset();
            view.RowFilter = filterGetExpr();
		} catch (ApplicationException) {
            MessageBox.Show (L.sOf(ResId.Illegal_filter_expression), L.sOf(ResId.Error), MessageBoxButtons.OK, MessageBoxIcon.Information);
            filterReset();
            view.RowFilter = filterGetExpr();
		}
		return view;
	} // updateView.

	private string voiceExpr () {
        // Each of these five expressions selects rows by the trace-type and extension columns for
        // one tab.
        return "[" + L.sId(ResId.TrType) + "] = 'B' AND ([" + L.sId(ResId.Type) + "] = 'wav' OR [" + L.sId(ResId.Type) + "] = 'rc4' OR [" + L.sId(ResId.Type) + "] = 'vaw')";
	} // voiceExpr().

	private string bTraceExpr () {
        return "([" + L.sId(ResId.TrType) + "] = 'B' OR [" + L.sId(ResId.TrType) + "] = 'X') AND [" + L.sId(ResId.Type) + "] = 'trc'";
	} // bTraceExpr().

	private string dTraceExpr () {
        return "[" + L.sId(ResId.TrType) + "] = 'D' AND [" + L.sId(ResId.Type) + "] = 'trc'";
	} // dTraceExpr().

	private string cdrExpr () {
        return "[" + L.sId(ResId.TrType) + "] = 'D' AND [" + L.sId(ResId.Type) + "] = 'csv'";
	} // cdrExpr().

	private string currentExpr () {
        return "[" + L.sId(ResId.TrType) + "] = 'B' AND ([" + L.sId(ResId.Type) + "] = 'tmp' OR [" + L.sId(ResId.Type) + "] = 'tc4' OR [" + L.sId(ResId.Type) + "] = 'pmt')";
    } // currentExpr ().

	/// <summary>
	/// Reverses the translation: "[Title] DESC" split on ']' gives "[Title" and " DESC"; Title is
	/// matched among the 15 headers and stored as "[id] DESC". An unmatched title leaves the
	/// setting untouched, and a sort without exactly one ']', such as an empty one, is stored
	/// unchanged.
	/// </summary>
	private void saveSortString (string oldsort) {
		string sort;
		if (view != null) {
			sort = oldsort;
			string [] split = sort.Split (']');
			if (split.Length == 2) {
				string first = split[0].Substring(1);
				string second = split[1];
				ResId [] header = { ResId.TrType, ResId.id, ResId.Phone, ResId.Name, ResId.Date, ResId.Time, ResId.Begin,
				 ResId.Length, ResId.Type, ResId.SwitchID, ResId.Version, ResId.UPO, ResId.RemoteID, ResId.Comment, ResId.Content };
				int i;
				for (i = 0; i < header.Length; i++)
					if (L.sOf(header[i]).CompareTo (first) == 0) {
						sort = "[" + ((int)header[i]).ToString() + "]" + second; break;
					}
				if (i == header.Length) sort = null;
			}
		} else sort = "[" + ((int)ResId.Begin).ToString() + "] DESC";
		if (sort != null) P.settings.sortString[whichTab] = sort;
	} // saveSortString.

	public DataView switchTab (RecordType selectedTab, ArrayList speechFilter) {
		// The sort is saved before whichTab changes so it lands under the old tab; view is nulled
		// so updateView does not save it again under the new tab.
		saveSortString (view.Sort);
		view = null;
		whichTab = (int)selectedTab;
		switch (selectedTab) {
		// Any value not listed, Voice included, gets the voice filter.
		default:		// voice file tab.
			currentFilter = voiceExpr();
			break;
		case RecordType.BTrace:
			currentFilter = bTraceExpr();
			break;
		case RecordType.DTrace:
			currentFilter = dTraceExpr();
			break;
		case RecordType.CDR:
			currentFilter = cdrExpr();
			break;
		case RecordType.Current:
			currentFilter = currentExpr();
			break;
		} // switch.
		return updateView (speechFilter);
	} // switchTab.

	public DataView getView () { return view; }
	public string getTabs () { return directoryTable.getTabs(); }

	private string filterGetExpr () {
		string ret;
		// A null or empty user expression leaves the tab filter alone; otherwise the result is "(
		// tab ) AND ( user )".
		if (filterExpression [whichTab] == null || filterExpression [whichTab].Length == 0) ret = currentFilter;
		else ret = "( " + currentFilter + " ) AND ( " + filterExpression[whichTab] + " )";
		ret = translateFilterExpression (ret);
		return ret;
	} // filtergetExpr.

	private string translateFilterExpression (string filterExp) {
		string [] split;
		char [] token = { '[' };
		string ret = "";
		bool first = true;

		// The text before the first '[' is copied; in every other piece the number before ']'
		// becomes L.sOf of that id, and a non-number becomes ResId.Begin. E.g. "[7] DESC" gives
		// pieces "" and "7] DESC", then "[" + L.sOf((ResId)7) + "] DESC". A missing ']' throws
		// ApplicationException, which updateView catches for row filters.
		split = filterExp.Split (token);
		foreach (string str in split) {
			if (first) { ret += str; first = false; }
			else {
				int p = str.IndexOf ("]");
				if (p < 0 || p >= str.Length) throw new ApplicationException ("illegal filter string syntax");
				string left = str.Substring (p);
				string right = str.Substring(0,p);
				ResId id;
				try { id = (ResId)int.Parse(right); } catch { id = ResId.Begin; }
				ret = ret + "[" + L.sOf(id) + left;
			}
		}
		return ret;
	} // translateFilterExpression.

	// print the filterExpression string directly.
	public string filterPrint () { return translateFilterExpression (filterExpression[whichTab]); }

	// check whether a filterExpression string or a history period is set.
	public bool filterCheck () {
        // A null entry gives false even with a history period; a non-empty one gives true; an
        // empty one gives true only for a positive history period, which dirTable applies to row
        // times.
        if (filterExpression[whichTab] == null) return false;
		if (filterExpression[whichTab].Length > 0) return true;
		if( P.HistoryPeriod.Ticks > 0 ) return true;
		return false;
	}

	// clear the filterExpression string.
	public void filterReset () { filterExpression[whichTab] = ""; }

	// append a given expression to the filterExpression string.
	public void filterAppend (string expr) {
		// E.g. appending "a" to "" gives "a", then appending "b" gives "a AND (b)"; the earlier
		// part is not parenthesised.
		if (filterExpression[whichTab].Length > 0)
			filterExpression[whichTab] = filterExpression[whichTab] + " AND (" + expr + ")";
		else filterExpression[whichTab] = expr;
	}

	/// <summary>
	/// Counts from the last dirTable read: tmp/pmt rows and wav/vaw rows.
	/// </summary>
	public int getActive () { return active; }
	public int getTotal () { return total; }
} // class Filter.
} // namespace.
