/*
 * Shows a filtered list of records in a read-only Windows Forms DataGrid that moves between tab
 * pages, and colours each row by its status and type columns. switchTab saves the current column
 * widths into the shared parameters, re-targets the filter and rebuilds the table style and data
 * source. It then moves the grid onto the new tab. Each column is a DataGridColorTextBoxColumn
 * whose Paint raises CheckCellColored, which listGrid answers with _SetColorValues to swap the
 * background brush. The public methods lock on the instance and read rows through the DataView
 * held in grid.DataSource, so they need updateView or switchTab to have set it first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace selraren
{
	/// <summary>
	/// Carries the cell position and a brush to CheckCellColored handlers; a handler may replace
	/// ColorValue, and Paint then uses whatever value is left.
	/// </summary>
	public class DataGridColorEventArgs:EventArgs
	{
		private int _column;
		private int _row;
		private Brush _colorvalue;
		public DataGridColorEventArgs (int row, int col, Brush val)
		{
			_row = row;
			_column = col;
			_colorvalue = val;
		}
		public int Column
		{
			get { return _column; }
			set { _column = value;}
		}
		public int Row
		{
			get { return _row; }
			set { _row = value;}
		}
		public Brush ColorValue
		{
			get { return _colorvalue; }
            set { _colorvalue = value; }
		}
	}

	public class DataGridColorTextBoxColumn:DataGridTextBoxColumn
	{
		private ColorCellEventHandler checkCellColored;
		private int _col;
		/// <summary>
		/// Subscription is guarded by a lock on the column, so handlers can be added or removed
		/// while painting happens elsewhere.
		/// </summary>
		public event ColorCellEventHandler CheckCellColored
		{
			add { lock (this) { checkCellColored += value; } }
			remove { lock (this) { checkCellColored -= value; } }
		}

		/// <summary>
		/// The index given here is reported as Column in every event this column raises; it is not
		/// read back from the grid.
		/// </summary>
		public DataGridColorTextBoxColumn (int column)
		{
		    _col = column;
			return;
	    }
		/// <summary>
		/// With no subscriber the cell paints with the brush it was given. Otherwise the handlers
		/// start from that brush and may replace it, and the cell paints with the result, so a
		/// handler that leaves ColorValue alone keeps the default background.
		/// </summary>
		protected override void Paint (Graphics g, 
			Rectangle bounds,
			CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight)
		{
			if (checkCellColored == null)
			{
				base.Paint (g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				return;
			}
			else
			{
				DataGridColorEventArgs e = new DataGridColorEventArgs (rowNum, _col, backBrush);
				checkCellColored (this, e); 
				backBrush = e.ColorValue;
			}
			base.Paint (g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}
	}

	public class listGrid
   {
	   #region localVars
	   DataGrid grid;
	   RecordType currentTab;
	   /// <summary>
	   /// The page that currently hosts the grid; it stays null until the first switchTab, and
	   /// while it is null that call skips clearing any pages.
	   /// </summary>
	   TabPage lastTab;
	   StatusBarPanel selectPanel;
	   StatusBarPanel filterPanel;
	   Filter F;
	   /// <summary>
	   /// Caption colours of a fresh grid, kept so _showGridName can restore them when no filter is
	   /// active.
	   /// </summary>
	   Color defaultBackColor;
	   Color defaultForeColor;
	   /// <summary>
	   /// Chooses between showing the full filter text in the caption and a fixed label when a
	   /// filter is active.
	   /// </summary>
	   bool showFilter;
	   mainParams P;
	   #endregion
	   
	   #region listGrid
	   public listGrid(
		   StatusBarPanel sp, 
		   StatusBarPanel fp,
		   GetString dir,
		   ArrayList speechFilter,
		   ContextMenu menu,
		   mainParams parm)
	   {
		   selectPanel = sp;
		   filterPanel = fp;
		   P = parm;
            currentTab = RecordType.Voice;
		   lastTab = null;
		   showFilter = false;
		   grid = new DataGrid();
		   // Read before _showGridName runs, because that call may already turn the caption brown.
		   defaultBackColor = grid.CaptionBackColor;
		   defaultForeColor = grid.CaptionForeColor;
		   // F has to exist before _showGridName, which asks it whether a filter is active.
		   F = new Filter(dir, speechFilter, P);
		   _showGridName();
		   grid.DataMember = "";
		   grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
		   grid.Location = new System.Drawing.Point(0, 0);
		   grid.Name = "dataGrid";
		   grid.RightToLeft = RightToLeft.No;
		   grid.Size = new System.Drawing.Size(760, 350);
		   grid.BackgroundColor = System.Drawing.SystemColors.Window;
		   grid.TabIndex = 1;
		   grid.AllowDrop = false;
		   grid.AllowNavigation = false;
		   grid.ColumnHeadersVisible = true;
		   grid.ReadOnly = true;
		   grid.RowHeadersVisible = true;
		   grid.MouseUp += new MouseEventHandler(_dataGrid_MouseUp);
		   grid.MouseDown += new MouseEventHandler(_dataGrid_MouseDown);
            grid.DoubleClick += new EventHandler(_dataGrid_MouseDouble);
		   grid.ContextMenu = menu;
		   grid.Enabled = true;
		   grid.KeyDown += new KeyEventHandler(_dataGrid_KeyDown);
		   grid.TabStop = false;
	   }
		
	   /// <summary>
	   /// Detaches the grid and any other controls from the last hosting page when this object is
	   /// finalized.
	   /// </summary>
	   ~listGrid()
	   {
		   if (lastTab != null)
		   {		   
			   while (lastTab.Controls.Count > 0)
			   {
				   lastTab.Controls.RemoveAt(0);
			   }
		   }
	   }
	   #endregion
	   
	   #region saveColumnWidths
	   /// <summary>
	   /// Returns null when the grid has no table style named after dirTable, for example before
	   /// the first _columnStyle. Otherwise it returns one width per column in display order.
	   /// </summary>
	   int[] _getColumnWidths()
	   {
		   int[] w = null;
		   int len;
		   DataGridTableStyle s = grid.TableStyles[dirTable.TableName];
		   if (s != null)
		   {
			   len = s.GridColumnStyles.Count;
			   w = new int[len];
			   for (int i = 0; i < len; i++) 
			   {
				   DataGridColumnStyle c = s.GridColumnStyles[i];
				   w[i] = c.Width;
			   }
		   } 
		   return w;
	   }
	   /// <summary>
	   /// Stores the widths under the tab that is current now, so the next _columnStyle for that
	   /// tab restores them.
	   /// </summary>
	   public void saveColumnWidths()
	   {
		   lock (this)
		   {
			   int[] w = _getColumnWidths();
			   if (w != null)	P.SetWidths(currentTab, w);
		   }
	   }
	   #endregion
	   
	   #region columnStyle
	   void _columnStyle()
	   {
		   //TableStyles holds GridTableStyle objects which created with GridTableStylePrefs for the DataGrid
		   // that is why when it starts to add GridTableStyle we need to reset it 
		   DataGridTableStyle tableStyle = new DataGridTableStyle();
		   int i;

		   tableStyle.MappingName = dirTable.TableName;
		   // Empties TableStyles so that only the style built here maps dirTable.
		   while (grid.TableStyles.Count > 0)
		   {
			   grid.TableStyles.Remove(grid.TableStyles[dirTable.TableName]);
		   }
		   long tableWidth = 0;
		   for (i = 0; i < P.getColCount(); i++)
		   {
			   string cc = P.textOfCol(i);
			   tableWidth += P.GetWidth(cc, currentTab);
		   }
		   
		   for (i = 0; i < P.getColCount(); i++)
		   {
			   // Passing i makes the event args report the column's position in this style.
			   DataGridColorTextBoxColumn tc = new DataGridColorTextBoxColumn(i);
			   tc.Alignment = HorizontalAlignment.Center;
			   tc.ReadOnly = true;
			   tc.HeaderText = P.textOfCol(i);
			   tc.MappingName = tc.HeaderText;
               tc.Width = P.GetWidth(tc.HeaderText, currentTab);
               // A width of zero comes from the saved preferences; the header is blanked so the
               // column shows no title. Because the format checks below compare HeaderText, a
               // zero-width time column gets no date format.
               if (tc.Width == 0)
               {
                   tc.HeaderText = "";
               }
			   // Every column shares the same handler, so colouring is decided per row, not per
			   // column.
			   tc.CheckCellColored += new ColorCellEventHandler(_SetColorValues);
               if (tc.HeaderText == L.sOf(ResId.dataGridStrTime)) tc.Format = "ddd, d MMM yyyy, HH:mm:ss";
               if (tc.HeaderText == L.sOf(ResId.dataGridStrCRT)) tc.Format = "D";
			   tableStyle.GridColumnStyles.Add(tc);
		   }
		   grid.TableStyles.Add(tableStyle);
	   }
	   #endregion
	   
	   #region setColorValues
	   /// <summary>
	   /// Status "f" paints blue and "x" paints coral, ending the check. Status "a" or any other
	   /// value falls through to the type check. Types rc4, tc4, vaw and pmt in either case paint
	   /// gold, or dark khaki when selected. Anything else keeps the default brush. For status "x"
	   /// the selected row is the lighter shade.
	   /// </summary>
	   private void _SetColorValues(object sender, DataGridColorEventArgs e)
	   {
		   DataView view = (DataView)grid.DataSource;
		   DataRowView row = view[e.Row];
		   string Type = row[L.sOf(ResId.dataGridType)].ToString();
		   string Status = row[L.sOf(ResId.dataGridStatus)].ToString();
		   switch (Status)
		   {
		   case "a":
			   break;
		   case "f":
			   e.ColorValue = (grid.IsSelected(e.Row)) ? Brushes.SteelBlue : Brushes.LightSteelBlue;
			   return;
		   case "x":
			   e.ColorValue = (grid.IsSelected(e.Row)) ? Brushes.LightCoral : Brushes.Coral;
			   return;
		   }
		   switch (Type)
		   {
		   case "rc4":
		   case "RC4":
		   case "tc4":
		   case "TC4":
		   case "vaw":
		   case "VAW":
		   case "pmt":
		   case "PMT":
               e.ColorValue = (grid.IsSelected(e.Row)) ? Brushes.DarkKhaki : Brushes.Gold;
			   return;
		   }
		   return;
	   }
	   #endregion
	   
	   #region gridName
	   void _showGridName()
	   {
		   string name;
		   switch (currentTab)
		   {
            case RecordType.BTrace: name = L.sOf(ResId.recListName2); break;
            case RecordType.DTrace: name = L.sOf(ResId.recListName3); break;
		   case RecordType.CDR: name = L.sOf(ResId.recListName0); break;
		   case RecordType.Current: name = L.sOf(ResId.recListName1); break;
		   default: name = L.sOf(ResId.recListName4); break;
		   }
		   // An active filter adds a suffix to the caption and turns its background brown.
		   if (F.filterCheck())
		   {
			   if (showFilter)
			   {
				   name = name + " / " + F.filterPrint();
			   }
			   else
			   {
				   name = name + " / " + L.sOf(ResId.filterBoxTData);
			   }
			   grid.CaptionBackColor = Color.Brown; 
		   }
		   else
		   {
			   grid.CaptionBackColor = defaultBackColor;
		   }
		   grid.CaptionText = name;
	   }
	    #endregion
	   
	   #region switchTab
	   /// <summary>
	   /// Order matters: widths are saved while currentTab still names the old tab. Once the page
	   /// has changed, the caption, columns and data are rebuilt for the new tab before the grid is
	   /// added, sized and counted.
	   /// </summary>
	   public void switchTab(RecordType selectedTab, 
		   TabPage newTab,
		   ArrayList speechFilter)
	   {
		   lock (this)
		   {
			   int[] w = _getColumnWidths();
			   if (w != null)	P.SetWidths(currentTab, w);
			   
			   F.switchTab(selectedTab, speechFilter);
			   if (lastTab != null)
			   {
				   while (lastTab.Controls.Count > 0)
				   {
					   lastTab.Controls.RemoveAt(0);
				   }
				   // The new page is emptied of all its controls, not just an earlier grid, before
				   // the grid is added.
				   while (newTab.Controls.Count > 0)
				   {
					   newTab.Controls.RemoveAt(0);
				   }
			   }
			   currentTab = selectedTab;
			   _showGridName();
			   _updateView(speechFilter);
			   newTab.Controls.Add(grid);
			   lastTab = newTab;
			   _size2Tab(newTab.Size.Width,newTab.Size.Height);
			   _countSelectedRows();
		   }
	   }
	    #endregion
	   
	   #region updateView
	   /// <summary>
	   /// Builds the column style first so its mapping is in place when the new view is bound, then
	   /// refreshes the caption because the filter state may have changed.
	   /// </summary>
	   private void _updateView(ArrayList speechFilteredFiles) 
	   {
		   _columnStyle();
		   grid.DataSource = F.updateView(speechFilteredFiles);
		   _showGridName();
	   }

	   public void updateView(ArrayList speechFilteredFiles) 
	   {
		   lock (this)
		   {
			   _updateView(speechFilteredFiles);
		   }
	   }
	   #endregion
	   
	   #region setRow
	   /// <summary>
	   /// A null filename moves to the first row when any row is visible. Otherwise it runs a
	   /// linear search of the view's filename column; the first exact match becomes current, and
	   /// with no match the current row stays as it was.
	   /// </summary>
	   public void setRow(string filename)
	   {
		   lock (this)
		   {
			   DataView view = (DataView)grid.DataSource;
			   
			   if (filename == null)
			   {
				   if (grid.VisibleRowCount > 0) grid.CurrentRowIndex = 0;
			   }
			   else
			   {
				   for (int i = 0; i < view.Count; i++)
				   {
					   DataRowView row = view[i];
					   if (filename.CompareTo(row[L.sOf(ResId.dataGridFilename)].ToString()) == 0)
					   {
						   grid.CurrentRowIndex = i;
						   break;
					   }
				   }
			   }
			   _countSelectedRows();
		   }
	   }
	    #endregion
	   
	   #region size2Tab
	    private void _size2Tab(int x, int y)
	   {
		   // Layout is suspended so the size change is applied in one layout pass.
		   grid.SuspendLayout(); 
		   grid.Size = new System.Drawing.Size(x, y);
		   grid.ResumeLayout(true);   
	   }

	   public void size2Tab(int x, int y)
	   {
		   lock (this)
		   {
			   _size2Tab(x, y);
		   }
		}
	    #endregion
	   
	   #region getRowValues
	   /// <summary>
	   /// Gathers the field from selected rows in view order. When nothing is selected it returns
	   /// an empty list and shows a message only if showerror is set.
	   /// </summary>
	   public ArrayList getSelectedRowsValue(string field, bool showerror)
	   {
		   ArrayList res = new ArrayList();
		   lock (this)
		   {
			   DataView view = (DataView)grid.DataSource;
			
			   for (int i = 0; i < view.Count; i++)
			   {
				   if (grid.IsSelected(i))
				   {
					   DataRowView row = view[i];
					   string s = row[field].ToString();
					   res.Add(s);
				   }
			   }
			   if (res.Count == 0) 
			   {
				   if (showerror) MessageBox.Show(L.sOf(ResId.recordBoxError), L.sOf(ResId.error), MessageBoxButtons.OK, MessageBoxIcon.Information); 
			   }
		   }
		   return res;
	   }

	   /// <summary>
	   /// Same as getSelectedRowsValue but takes every row in the view, selected or not.
	   /// </summary>
	   public ArrayList getRowValues(string field, bool showerror)
	   {
		   lock (this)
		   {
			   ArrayList res = new ArrayList();
			   DataView view = (DataView)grid.DataSource;
			
			   for (int i = 0; i < view.Count; i++)
			   {
				   DataRowView row = view[i];
				   string s = row[field].ToString();
				   res.Add(s);
			   }
			   if (res.Count == 0) 
			   {
				   if (showerror) MessageBox.Show(L.sOf(ResId.recordBoxError), L.sOf(ResId.error), MessageBoxButtons.OK, MessageBoxIcon.Information); 
			   }
			   return res;
		   }
	   }
	   #endregion
	   
	   #region getRowValue
	   /// <summary>
	   /// Returns an empty string when the grid has no current row (index below zero).
	   /// </summary>
	   public string getActiveRowValue(string field, bool showerror)
	   {
		   string res;
		   lock (this)
		   {
			   DataView view = (DataView)grid.DataSource;
			
			   if (grid.CurrentRowIndex < 0) 
			   {
				   if (showerror) MessageBox.Show(L.sOf(ResId.recordBoxError), L.sOf(ResId.error), MessageBoxButtons.OK, MessageBoxIcon.Information); 
				   res = "";
			   }
			   else
			   {
				   DataRowView row = view[grid.CurrentRowIndex];
				   res = row[field].ToString();
			   }
		   }
		   return res;
	   }
	   #endregion
	   
	   #region eventHandling
		
	   private void _dataGrid_MouseDouble(object sender, EventArgs e)
	   {
		   Form1.executeActiveRow(P, this);
	   }

	   private void _dataGrid_KeyDown(object sender, KeyEventArgs e)
	   {
		   // Delete and Enter act only when pressed without Alt, Control or Shift.
		   if (e.Alt || e.Control || e.Shift) return;
		   switch (e.KeyCode)
		   {
		   case Keys.Delete:
			   Form1.deleteSelectedRows(P, this);
			   e.Handled = true;
			   return;
		   case Keys.Enter:
			   Form1.executeActiveRow(P, this);
			   e.Handled = true;
			   return;
		   }
	   }
	   //Context menu forces to selet a row when click right button
	   //When use left button, menu is reset so this function serves to rectify it
	   private void _dataGrid_MouseUp(object sender, MouseEventArgs e)
	   {
		   // A release over a cell makes that cell current and selects its row.
		   Point point = new Point(e.X, e.Y);
		   DataGrid.HitTestInfo hitTest = grid.HitTest(point);
		   if (hitTest.Type == DataGrid.HitTestType.Cell)
		   {
			   grid.CurrentCell = new DataGridCell(hitTest.Row, hitTest.Column);
			   grid.Select(hitTest.Row);
		   }
		   _countSelectedRows();
		   // Removes the move handler added on MouseDown, so drag selection only runs while a
		   // button is held.
		   grid.MouseMove -= new MouseEventHandler(_dataGrid_MouseMove); 
	   }

	   private void _dataGrid_MouseDown(object sender, MouseEventArgs e)
	   {
		   // Each press adds one move handler, and the matching release removes one.
		   grid.MouseMove += new MouseEventHandler(_dataGrid_MouseMove); 
	   }

	   /// <summary>
	   /// While the left button is held, each move selects the row under the pointer and refreshes
	   /// the counts.
	   /// </summary>
	   private void _dataGrid_MouseMove(object sender, MouseEventArgs e)
	   {
		   if (e.Button == MouseButtons.Left)
		   {
			   Point point = new Point(e.X, e.Y);
			   DataGrid.HitTestInfo hitTest = grid.HitTest(point);
			   if (hitTest.Type == DataGrid.HitTestType.Cell)
			   {
				   grid.CurrentCell = new DataGridCell(hitTest.Row, hitTest.Column);
				   grid.Select(hitTest.Row);
			   }
			   _countSelectedRows();
		   }
	   }
	   #endregion
	   
	   #region countRows  
	   /// <summary>
	   /// Counts selected rows by testing each index in the view, then writes the selected and
	   /// total counts to the two status panels. Callers already hold the lock, which the same
	   /// thread can take again.
	   /// </summary>
	   private void _countSelectedRows()
	   {
		   lock (this)
		   {
			   int selected = 0;
			   
			   DataView view = (DataView)grid.DataSource;
			   for (int i = 0; i < view.Count; i++)
			   {
				   if (grid.IsSelected(i)) selected++;
			   }
			   selectPanel.Text = L.sOf(ResId.recordStatusString2) + selected;
			   filterPanel.Text = L.sOf(ResId.recordStatusString1) + view.Count;
		   }
	   }
	    #endregion
	   
	    #region filtering
	    /// <summary>
	    /// The filter members below pass straight through to F and take no lock.
	    /// </summary>
	    public string getTabs()
	    {
		    return F.getTabs();
	    }
	    public int getTotal()
	    {
		    return F.getTotal();
	    }
	    public int getActive()
	    {
		    return F.getActive();
	    }
	    public void saveFilter(string filename)
	    {
		    F.saveFilter(filename);
	    }
	    public void loadFilter(string filename)
	    {
		    F.loadFilter(filename);
	    }
	    public void filterReset()
	    {
		    F.filterReset();
	    }
	    public void filterAppend(string exp)
	    {
		    F.filterAppend(exp);
	    }
	    #endregion
   }
}
