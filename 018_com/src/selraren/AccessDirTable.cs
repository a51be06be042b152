/*
 * Reads the file names of one directory and turns each name that splits into the expected number
 * of '-' and '.' separated pieces into a row of a single DataTable inside a DataSet. DurationTime
 * formats call lengths. The dirTable constructor does all the work: it lists the files with
 * retries, builds the columns, parses each name piece by piece, appends derived cells (duration,
 * size, full name, filter flag, direction marks) and counts rows by extension. The letters of tabs
 * that have at least one matching file go into a static string, so getTabs on any instance reports
 * the last directory read.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace selraren {
	/// <summary>
	/// Direction marks for the access cell: InString is set for a trailing 'I' in the length piece,
	/// OutString for 'O'.
	/// </summary>
	public class InOutStrings { public const string InString = "<--"; public const string OutString = "-->"; }

	public class DurationTime {
  private long d;
  private long h;
  private long m;
  private long s;
  /// <summary>
  /// Splits a count of seconds by repeated division, and days are not capped; e.g. 90061 gives 1
  /// day, 1 h, 1 min and 1 s, which ToString shows as "1d 01:01:01".
  /// </summary>
  public void Set(long duration) {
      s = duration % 60; duration /= 60; // sec.
      m = duration % 60; duration /= 60; // min.
      h = duration % 24; duration /= 24; // hours.
      d = duration; // days.
  }
  public DurationTime(long duration) { Set (duration); }
  public DurationTime() { Set(0); }
  public override string ToString() { return d.ToString() + "d " + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2"); }
}

// reads the directory listing and converts it to a dataSet
public class dirTable {
	public static string TableName = "Recordings";
    public DataSet myDataSet;
    /// <summary>
    /// Holds the split pieces of the file name being parsed; it is reused for every file.
    /// </summary>
    private string [] row;
	private int active;
	private int total;

	/// <summary>
	/// Static, so it is shared by all instances and each constructor overwrites it.
	/// </summary>
	private static string enabledTabs;

	private mainParams P;

	// constructor for the table to be shown in fileList
	public dirTable (string dir, ArrayList speechFiltered, mainParams param) {
      int i, chances = 0;
	  ArrayList files = new ArrayList();
	  ArrayList lengths = new ArrayList();

	  bool boolTmp = false, boolB = false, boolCdr = false, boolD = false, boolVaw = false;

	  P = param;

	  active = total = 0;

	  // Tries up to 100 times. DirectoryNotFoundException switches to C:\ once and gives up if C:\
	  // itself is missing; exception types not caught here escape the constructor.
	  while (chances < 100) {
	      try {
	    	  files = new ArrayList();
	    	  lengths = new ArrayList();
		      DirectoryInfo dInfo = new DirectoryInfo(dir);
		      FileInfo [] fList = dInfo.GetFiles();

              for (i = 0; i < fList.Length; i++) {
	   	          files.Add(fList[i].Name);
	   	          lengths.Add(fList[i].Length);
	          } // for.
	          chances = 100;
	      }
	      catch (DirectoryNotFoundException ) {
	          if (dir.CompareTo ("C:\\") != 0) { dir = "C:\\"; chances ++; }
	          else chances = 100;
	      }
	      catch (FileNotFoundException ) {
	          chances ++;
	      }
	      catch (ArgumentOutOfRangeException ) {
	          chances ++;
	      }
      } // while

	  // create a dataSet with only one dataTable (dirTable), although several may be held.
	  myDataSet = new DataSet(TableName);
	  DataTable aTable = new DataTable(TableName);
	  myDataSet.Tables.Add(aTable);

	  // initialize dataTable columns
	  DataColumn [] columns = new DataColumn[P.getColCount()];
	  for (i = 0; i < P.getColCount(); i++) {
          columns[i] = new DataColumn(P.textOfCol(i));
          // Typing Begin as DateTime and Length as int makes those columns sort by value; every
          // other column stays string.
          if (columns[i].ColumnName == L.sOf(ResId.Begin)) columns[i].DataType = typeof(DateTime);
          if (columns[i].ColumnName == L.sOf(ResId.Length)) columns[i].DataType = typeof(int);
 	      aTable.Columns.Add(columns[i]);
      }

	  for (i = 0; i < files.Count; i++) {
           // set informational values.
	       row = files[i].ToString().Split(new char[] { '-', '.', }, P.getColCount());
	       try {
	           if (row.Length == P.getColCount()-5) {
			      // there must be an informational elem (e.g.recording file).
		        object [] rec = new object[P.getColCount()];
		        int j = 0;
		        DurationTime callLength = null;
		        string dateStr = "", actAccess = "?";
		        char ioAccess = 'A';
		        TimeSpan hPeriod = P.HistoryPeriod;
			    // j is both the piece index and the cell position; from piece 6 on, the cell
			    // trails by one because the date and time pieces fold into one cell.
			    foreach (string str in row) {
			      if (j == 2 || j == 3) {
			        string tstr = str.Replace("%","*");
			        // phone or name.
				    if (j == 3) rec[j] = tstr.Replace("_", " -> ");
				    else rec[j] = tstr;
				    j++;
			      } else if (j == 6) {
				    // this is a date string
				    if (str.Length != 11) dateStr = "01/01/1900";
				    else  dateStr = str.Substring (0, 2) + "/" + str.Substring(3, 2) + "/" + str.Substring(6, 4) + " ";
				    j++;
			      } else if (j == 7) {
				    // this is a time string
				    if (str.Length != 9) dateStr += "00:00:00";
				    else  dateStr = dateStr + str.Substring (0, 2) + ":" + str.Substring(3, 2) + ":" + str.Substring(6, 2);
				    // The time is kept only if the history period is not positive or the time lies
				    // inside it; otherwise j is not advanced, so the following pieces land in this
				    // branch again.
				    DateTime timeVal = getTimeOf (dateStr);
                    DateTime dif = System.DateTime.Now.Subtract(hPeriod);
                    if (hPeriod.Ticks <= 0 || timeVal >= dif) {
					  	rec[j-1] = timeVal;
				    	j++;
				    }
			      } else if (j == 8) {
				    char [] numbers = { '0','1','2','3','4','5','6','7','8','9' };
					// An all-digit piece is the whole int cell. Otherwise, e.g. "123A456I": 123
					// goes to the cell, 'A' to ioAccess, 456 seconds to callLength (0d 00:07:36)
					// and 'I' makes actAccess InString.
					if (str.Trim (numbers).Length == 0) rec[j-1] = int.Parse(str);
					else {
						string left = "";
						int k;
						for (k = 0; k < str.Length; k++) {
							if (str[k] < '0' || str[k] > '9') break;
							left += str[k];
						}
						if (left.Length > 0) rec[j-1] = int.Parse(left); else rec[j-1] = 0;
						// The character after the leading digits is taken as the direction; a
						// piece without leading digits, e.g. "A12", gives 0 and 'A'.
						ioAccess = str[k++];
						left = "";
						for (; k < str.Length; k++) {
							if (str[k] < '0' || str[k] > '9') break;
							left += str[k];
						}
						long length;
						if (left.Length > 0) length = int.Parse(left); else length = 0;
						if (length > 0) callLength = new DurationTime (length);

                        if ( k < str.Length ) {
							if (str[k] == 'I') actAccess = InOutStrings.InString;
							else if (str[k] == 'O') actAccess = InOutStrings.OutString;
						}
					}
					j++;
			      } else if (j > 8) {
				    // this is an info string
				    rec[j-1] = str;
				    j ++;
			      } else { rec[j] = str; j++; }
                } // foreach.
				// With no duration in the name, the length is estimated from the file size at
				// 16000 bytes per second; e.g. 480000 bytes gives 30 s.
				if (callLength == null) {
					int bytesPerSecond = 16000;
					callLength = new DurationTime ((long)lengths[i]/bytesPerSecond);
				}
				// After the loop j equals the piece count, so rec[j-1] to rec[j+4] are the last
				// six cells, and rec[j-2] holds the final piece, the extension, which the checks
				// below test.
				rec[j-1] = callLength;
				rec[j] = lengths[i];
				rec[j+1] = files[i].ToString();
				rec[j+2] = isInSet(speechFiltered, files[i].ToString());
				rec[j+3] = actAccess;
				rec[j+4] = ioAccess;
				// active counts tmp/pmt rows and total counts wav/vaw rows; the flags decide which
				// tab letters are set.
				if (rec[j-2].ToString().CompareTo ("tmp") == 0 || rec[j - 2].ToString().CompareTo("pmt") == 0) {
					active ++;
					boolTmp = true;
				}
				if (rec[j-2].ToString().CompareTo ("wav") == 0 || rec[j - 2].ToString().CompareTo("vaw") == 0) {
					total ++;
					boolVaw = true;
				}

				if (rec[j - 2].ToString().CompareTo("trc") == 0) {
					// Both B and X trace files enable the B tab.
					if (rec[0].ToString().CompareTo("B") == 0) boolB = true;
					if (rec[0].ToString().CompareTo("X") == 0) boolB = true;
					if (rec[0].ToString().CompareTo("D") == 0) boolD = true;
				}
				if (rec[j - 2].ToString().CompareTo("csv") == 0) boolCdr = true;
				aTable.Rows.Add (rec);
			  } // if (row.Length == number of columns).
		   } catch {}
	   } // for i ...
	   // Letters are appended in the fixed order A, B, C, D, V.
	   enabledTabs = "";
	   if (boolTmp) enabledTabs += "A";
	   if (boolB) enabledTabs += "B";
	   if (boolCdr) enabledTabs += "C";
	   if (boolD) enabledTabs += "D";
	   if (boolVaw) enabledTabs += "V";
	} // constructor.

	public string getTabs () { return enabledTabs; }

    /// <summary>
    /// Returns 1 when the name equals an entry of the list by string comparison, and 0 otherwise or
    /// when the list is null; the result is stored as an int cell.
    /// </summary>
    private int isInSet(ArrayList files, string file) {
        if (files == null) return 0;

        for (int i = 0; i < files.Count; i++) if (file == files[i].ToString()) return 1;
        return 0;
    } // function.

	public int getActive () { return active; }
	public int getTotal () { return total; }

	/// <summary>
	/// Parses fixed positions of "dd/mm/yyyy hh:mm:ss"; non-digits or out-of-range values throw,
	/// and the constructor's catch then drops that file.
	/// </summary>
	private DateTime getTimeOf (string str) {
		// format: dd/mm/yyyy hh:mm:ss
		int day, month, year;
		day = int.Parse (str.Substring(0,2));
		month = int.Parse (str.Substring(3, 2));
		year = int.Parse (str.Substring(6, 4));
		int hour = int.Parse (str.Substring(11, 2));
		int minute = int.Parse (str.Substring(14, 2));
		int second = int.Parse (str.Substring(17, 2));
		DateTime ret = new DateTime(year, month, day, hour, minute, second);
		return ret;
	} // function.
} // class.
} // namespace.
