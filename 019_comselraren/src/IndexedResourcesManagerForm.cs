/*
 * Shows a list of indexed resources, each held as an IndexedResourceModel in a ListViewItem's Tag,
 * and lets the user add, edit, remove and pick one. The base class keeps button states, column
 * widths, free-index allocation and the pruning of stale persisted entries. Subclasses supply the
 * item rendering, the create and edit dialogs, the summary text and MaxResources. Every add, edit
 * or remove calls SaveList, which in the base just reloads. ShowDialog loads the list before
 * reselecting the stored index, and the Select button commits the chosen index and its summary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace com.selraren
{
  public partial class IndexedResourcesManagerForm : SheetForm, ILocalizableComponent
  {
    /// <summary>
    /// May be null; help requests are then ignored.
    /// </summary>
    protected HelpBrowser helpBrowser;
    protected readonly IConfigPersistence persistence;
    protected readonly ServerVersionModel serverVersion;
    /// <summary>
    /// Lowest index that AllocIdx hands out.
    /// </summary>
    private int startIdx;
    /// <summary>
    /// Committed selection: changed only by a final SetSelectedIdx or by the Select button, never
    /// by merely highlighting a row.
    /// </summary>
    private int selectedIndex;

    /// <summary>
    /// Leaves persistence, serverVersion and the other fields null or zero, so only the designer
    /// should build the form this way.
    /// </summary>
    private IndexedResourcesManagerForm()
    {
      // needed by the WindowsDesigner
      InitializeComponent();
    }

    /// <summary>
    /// Create the dialog
    /// </summary>
    /// <param name="startIdx">the index of the first indexed resource in the persistence</param>
    public IndexedResourcesManagerForm(int startIdx, HelpBrowser helpBrowser, IConfigPersistence persistence, ServerVersionModel serverVersion)
    {
      InitializeComponent();
      this.helpBrowser = helpBrowser;
      this.persistence = persistence;
      this.serverVersion = serverVersion;
      this.startIdx = startIdx;
    }

    #region Public members
    /// <summary>
    /// Column widths are recomputed after relabelling so the layout matches the current texts.
    /// </summary>
    public virtual void LocalizeComponent()
    {
      buttonClose.Text = L.SOf("Close");
      buttonSelect.Text = L.SOf("Select");
      buttonAdd.Text = L.SOf("Add");
      buttonEdit.Text = L.SOf("Edit");
      buttonRemove.Text = L.SOf("Remove");
      AdjustColumnWidths();
    }

    /// <summary>
    /// Walks the columns from last to first and skips zero-width (hidden) ones. Each other column
    /// gets at least its header text width plus 10, and that width is subtracted from vSpace.
    /// Column 0 is visited last and takes the remainder, but only if that is wider than its current
    /// width. Example: a client width of 400 with columns of 80 and 120 leaves column 0 at 200.
    /// </summary>
    private void AdjustColumnWidths()
    {
      int vSpace = listView.ClientSize.Width;
      for (int i = listView.Columns.Count - 1; i >= 0; i--)
      {
        ColumnHeader header = listView.Columns[i];
        if(header.Width != 0)
        {
          if (i==0){
            if (vSpace > header.Width)
            {
              header.Width = vSpace;
            }
          }else {
            // The unbounded size keeps MeasureText from wrapping the header text.
            Size size = TextRenderer.MeasureText(listView.CreateGraphics(),header.Text, listView.Font, new Size(Int32.MaxValue,Int32.MaxValue), TextFormatFlags.HorizontalCenter | TextFormatFlags.LeftAndRightPadding);
            size.Width += 10;
            // Centred columns are fixed to the header width; other columns fit their content but
            // never shrink below the header.
            if(header.TextAlign == HorizontalAlignment.Center){
              header.Width = size.Width;
            }else{
              header.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
              if (header.Width < size.Width){
                header.Width = size.Width;
              }
            }

            vSpace -= header.Width;
          }
        }
      }
    }

    /// <summary>
    /// The list must be loaded first, because SetSelectedIdx can only find an index among the
    /// existing items.
    /// </summary>
    public override DialogResult ShowDialog(Form parent)
    {
      LoadList();
      SetSelectedIdx(selectedIndex, true);
      return base.ShowDialog(parent);
    }

    /// <summary>
    /// Text of the committed resource; set to "" when a final selection finds no matching item.
    /// </summary>
    public string Summary { get; private set; }

    /// <summary>
    /// Get or set the index of the selected resource. The set loads the list also
    /// </summary>
    public int SelectedIndex
    {
      get
      {
        return selectedIndex;
      }

      // The getter returns the committed index, not whatever row is currently highlighted.
      set
      {
        LoadList();
        SetSelectedIdx(value, true);
      }
    }

    public IndexedResourceModel SelectedResource
    {
      get
      {
        return GetResourceInfo(SelectedIndex);
      }
    }

    /// <summary>
    /// Returns null when no item carries that index. Exceptions from the search, such as an item
    /// whose Tag is not a model, are also swallowed into null.
    /// </summary>
    protected IndexedResourceModel GetResourceInfo(int idx)
    {
      IndexedResourceModel ret = null;
      try
      {
        ListViewItem item = FindListViewItem(idx);
        if (item != null)
        {
          ret = item.Tag as IndexedResourceModel;
        }
      }catch { }
      return ret;
    }

    /// <summary>
    /// With final false, only the row is highlighted: the committed index and Summary stay as they
    /// were until the Select button is pressed.
    /// </summary>
    private void SetSelectedIdx(int value, bool final)
    {
      if (final)
      {
        selectedIndex = value;
      }
      try
      {
        ListViewItem found = FindListViewItem(value);
        if (found != null)
        {
          found.Selected = true;
          if (final)
          {
            Summary = ResourceSummary(found.Tag as IndexedResourceModel);
          }
        }
        else if (final)
        {
          Summary = "";
        }
      }
      catch { }
    }

    /// <summary>
    /// Maximum number of resource locations that can be in the list
    /// </summary>
    public virtual int MaxResources { get { return 0; } }

    /// <summary>
    /// Number of resources in the List
    /// </summary>
    public int NumResources { get { return listView.Items.Count; } }
    #endregion

    #region Private members
    /// <summary>
    /// Matches on the model's Index, not on the row position, and returns the first match.
    /// </summary>
    private ListViewItem FindListViewItem(int idx)
    {
      foreach (ListViewItem item in listView.Items)
      {
        if ((item.Tag as IndexedResourceModel).Index == idx)
        {
          return item;
        }
      }
      return null;
    }

    private void listViewLocations_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateButtonStates();
    }

    /// <summary>
    /// Fully enables/disables the different buttons on the form, depending on the selected resource list entry.
    /// </summary>
    private void UpdateButtonStates()
    {
      bool selectable = IsSelectable();
      // The base MaxResources is 0, so Add stays disabled unless a subclass raises it.
      buttonAdd.Enabled = listView.Items.Count < MaxResources;
      buttonEdit.Enabled = selectable;
      // A resource whose UsedBy list is non-empty cannot be removed.
      buttonRemove.Enabled = selectable && !IsInUse();
      buttonSelect.Enabled = selectable;
    }

    private bool IsInUse()
    {
      return listView.SelectedItems.Count == 1 && (listView.SelectedItems[0].Tag as IndexedResourceModel).UsedBy.Count > 0;
    }

    protected virtual bool IsSelectable()
    {
      return listView.SelectedItems.Count == 1;
    }

    /// <summary>
    /// Make an Array of ResourceOwner of the resource entries used in the View
    /// </summary>
    /// <returns></returns>
    private ResourceOwner[] GetUsedResources()
    {
      List<ResourceOwner> owners = new List<ResourceOwner>();
      foreach (ListViewItem item in listView.Items)
      {
        IndexedResourceModel ri = item.Tag as IndexedResourceModel;
        ResourceOwner owner = new CommonOwner(ri.Index.ToString(), ri.Resource);
        owners.Add(owner);
      }
      return owners.ToArray();
    }

    /// <summary>
    /// Creates a ListViewItem from a resource entry
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    protected virtual ListViewItem CreateListViewItem(IndexedResourceModel info)
    {
      return null;
    }

    /// <summary>
    /// Allocates an unused index,
    /// </summary>
    /// <returns>the unused index</returns>
    protected int AllocIdx()
    {
      // Finds the smallest unused index at or above startIdx. Example: with startIdx 1 and indexes
      // 1, 2 and 4 present, it returns 3.
      int idx = startIdx;
      while(true)
      {
        bool found = false;
        foreach (ListViewItem item in listView.Items)
        {
          IndexedResourceModel rInfo = item.Tag as IndexedResourceModel;
          if (idx == rInfo.Index)
          {
            found = true;
            break;
          }
        }
        if (!found)
        {
          return idx;
        }
        idx++;
      }
    }

    /// <summary>
    /// Method for creating a new resource entry
    /// </summary>
    /// <param name="usedResources">Used resources at the moment</param>
    /// <returns>The created resource entry, or null if no entry was created</returns>
    protected virtual IndexedResourceModel CreateResourceInfo(ResourceOwner[] usedResources)
    {
      return null;
    }

    /// <summary>
    /// Method for editing a resource entry
    /// </summary>
    /// <param name="resourceInfo">Resource entry to edit</param>
    /// <param name="usedResources">Used resources at the moment</param>
    /// <returns>The edited resource entry, or null if no entry was edited</returns>
    protected virtual IndexedResourceModel EditResourceInfo(IndexedResourceModel resourceInfo, ResourceOwner[] usedResources)
    {
      return null;
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
      // A null result means the user created nothing, so the list is left untouched.
      IndexedResourceModel ri = CreateResourceInfo(GetUsedResources());
      if (ri != null)
      {
        listView.Items.Add(CreateListViewItem(ri));
        SaveList();
        // The new row is looked up by its model Index after SaveList, so the lookup works even if
        // the reload replaced the items.
        SetSelectedIdx(ri.Index, false);
        AdjustColumnWidths();
        UpdateButtonStates();
      }
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
      // Relies on a row being selected; double-click also comes here.
      int idx = listView.SelectedIndices[0];
      IndexedResourceModel ri = EditResourceInfo(listView.SelectedItems[0].Tag as IndexedResourceModel, GetUsedResources());
      if (ri != null)
      {
        // The edited row is rebuilt in the same position.
        listView.Items.RemoveAt(idx);
        listView.Items.Insert(idx, CreateListViewItem(ri));
        SaveList();
        SetSelectedIdx(ri.Index, false);
        AdjustColumnWidths();
        UpdateButtonStates();
      }
    }

    private void buttonRemove_Click(object sender, EventArgs e)
    {
      if (listView.SelectedIndices.Count > 0)
      {
        // Only the first selected row is removed, and the list is saved right away.
        listView.Items.RemoveAt(listView.SelectedIndices[0]);
        SaveList();
        AdjustColumnWidths();
        UpdateButtonStates();
      }
    }

    private void buttonSelect_Click(object sender, EventArgs e)
    {
      // buttonSelect has DialogResult.OK, so the dialog closes after this records the choice.
      IndexedResourceModel ir = listView.SelectedItems[0].Tag as IndexedResourceModel;
      selectedIndex = ir.Index;
      Summary = ResourceSummary(ir);
    }

    private void listViewLocations_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      if (helpBrowser != null){
        helpBrowser.Navigate("index.html");
      }
    }

    protected virtual string ResourceSummary(IndexedResourceModel param)
    {
      return "";
    }

    /// <summary>
    /// The base version only refreshes column widths and button states.
    /// </summary>
    protected virtual void LoadList()
    {
      AdjustColumnWidths();
      UpdateButtonStates();
    }

    protected virtual void SaveList()
    {
      LoadList();
    }

    /// <summary>
    /// Deletes persisted subkeys listName/N whose numeric name N is no longer the Index of any row.
    /// Names that are not integers are left alone. An IllegalQuery from the lookup is treated as
    /// having nothing to delete.
    /// </summary>
    protected void RemoveObsoleteListEntries(string listName)
    {
      IEnumerable<string> names;
      try
      {
        names = persistence.Registry.ParameterNames(listName);
      }
      catch (com.selraren.registry.IllegalQuery)
      {
        names = null;
      }
      if (names != null)
      {
        foreach (string name in names)
        {
          int idx;
          if (Int32.TryParse(name, out idx))
          {
            bool found = false;
            foreach (ListViewItem item in listView.Items)
            {
              IndexedResourceModel rInfo = item.Tag as IndexedResourceModel;
              if (idx == rInfo.Index)
              {
                found = true;
                break;
              }
            }
            if (!found)
            {
              persistence.Registry.DeleteSubKey(listName + "/" + idx.ToString());
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// SetToolTip is called only when the text actually changes; over empty space the tooltip is
    /// cleared to "".
    /// </summary>
    private void listViewLocations_MouseMove(object sender, MouseEventArgs e)
    {
      ListViewItem item = listView.GetItemAt(e.X, e.Y);
      String ttc = toolTipListView.GetToolTip(listView);
      if (item != null)
      {
        if (!ttc.Equals(item.ToolTipText))
        {
          toolTipListView.SetToolTip(listView, item.ToolTipText);
        }
      }
      else if (!ttc.Equals(""))
      {
        toolTipListView.SetToolTip(listView, "");
      }
    }

    /// <summary>
    /// Double-clicking a row behaves like pressing Edit.
    /// </summary>
    private void listView_DoubleClick(object sender, EventArgs e)
    {
      buttonEdit_Click(sender, e);
    }
  }
}
