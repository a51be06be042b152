/*
 * Shows the trace files stored under a "trc" area of a database, one tree node per directory with
 * its files as children, and lets the user view, archive, mail or delete the selected file. init
 * builds the fileDownloader from the database connection, and every later database call goes
 * through that downloader. activate, updateView and updateTimer start a background worker that
 * reads the directory and file lists off the UI thread, then swaps the finished nodes in through
 * Invoke. Viewing, archiving and mailing download the file asynchronously and carry on in
 * callbacks, which use BeginInvoke for work on the UI. A false result from a database step makes
 * the caller run invokeLogin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace com.selraren
{
  /// <summary>
  /// Tab page for trace files; the hosting window takes its menu, tool and status strips through
  /// the overridden getters.
  /// </summary>
  public class TracesControl : TabBase, ILocalizableComponent
  {
    /// <summary>
    /// Set from the Tag of the selected node, so it becomes null when a directory node is selected,
    /// because directory nodes carry no Tag.
    /// </summary>
    fileProperties selectedTraceFile = null;
    /// <summary>
    /// Written only in replaceTreeViewNodes; updateView compares against it to refresh at most
    /// every five minutes, and its default minimum value makes the first check refresh.
    /// </summary>
    private DateTime lastTreeUpdate;
    /// <summary>
    /// Stays null until init succeeds; activate skips filling the tree while it is null.
    /// </summary>
    fileDownloader downloader = null;
    /// <summary>
    /// Indexed by the integer value of PlayStopAction, in parallel with buttonPlayStopToolTipText
    /// and the four images of imageListPlayStop, where the last entry is the abort state;
    /// LocalizeComponent fills them and must run before setButtonOpen.
    /// </summary>
    String[] buttonPlayStopText;
    String[] buttonPlayStopToolTipText;
    L.AutoUpdater localizationUpdater = null;

    public TracesControl()
    {
      // Must run first, because it creates the image lists and the tree view used below.
      InitializeComponent();

      this.localizationUpdater = new L.AutoUpdater(this);

      // Four images, so the index matches the PlayStopAction cast in setButtonOpen: three
      // identical view images, then the stop image for the abort state.
      imageListPlayStop.Images.Add(DefaultResources.document_view_32x32);
      imageListPlayStop.Images.Add(DefaultResources.document_view_32x32);
      imageListPlayStop.Images.Add(DefaultResources.document_view_32x32);
      imageListPlayStop.Images.Add(DefaultResources.document_download_stop_32x32);

      // Node images by index: 0 closed folder, 1 open folder, 2 file; updateTreeIcons switches
      // top-level nodes between 0 and 1.
      imageListNodes.Images.Add(DefaultResources.folder_closed_32x32);
      imageListNodes.Images.Add(DefaultResources.folder_open_32x32);
      imageListNodes.Images.Add(DefaultResources.file_32x32);
      // Index 2 is the default, so file nodes, which updateTreeIcons never touches, show the file
      // icon.
      treeView.ImageIndex = 2;
      treeView.SelectedImageIndex = 2;
    }

    /// <summary>
    /// Adapts the controls of this window according to the currently selected 
    /// localized components.
    /// </summary>
    /// <remarks>
    /// At startup to translate the controls use two steps:
    /// - At design creation the Resource Editor (const strings are automatically tranlated)
    /// - Thereafter the autoupdater must be run (must be programmed manually).
    /// </remarks>
    public void LocalizeComponent()
    {
      // Main Menu
      this.menuItemFile.Text = L.sOf("&File");
      this.menuFileOpen.Text = L.sOf("&Open");
      this.menuFileDelete.Text = L.sOf("&Delete");
      this.menuFileSave.Text = L.sOf("&Save");
      this.menuFileInteractiveClient.Text = L.sOf("Live Monitor");
      this.menuFileExit.Text = L.sOf("&Exit");
      this.menuFileLogout.Text = L.sOf("Logout");

      this.menuItemSettings.Text = L.sOf("&Settings");
      this.menuSettingsDevice.Text = L.sOf("&Devices");
      this.menuSettingsLanguage.Text = L.sOf("Select &Language");
      this.menuSettingsRestrictedUI.Text = L.sOf("&Restricted User Interface");
      this.menuSettingsUnrestrictUI.Text = L.sOf("&Unlock User Interface");
      this.menuSettingsDefinePassword.Text = L.sOf("&Define main password");
      this.menuSettingsShowDChannelTraces.Text = L.sOf("Show D-Channel");

      this.menuItemHelp.Text = L.sOf("&Help");
      this.menuHelpContent.Text = L.sOf("Content");
      this.menuHelpAbout.Text = L.sOf("&About");
      this.menuHelpWebsite.Text = L.sOf("Website");

      // Rebuilt from the current count so the tooltip follows the new language.
      this.menuItemNotificationFlag.ToolTipText = this.getVendorNotificationsToolTip(this.NumberOfVendorNotifications);

      // Tool Strip Menu
      this.buttonOpen.Text = L.sOf("View");
      this.buttonOpen.ToolTipText = L.sOf("View trace file with Wireshark");
      // Rebuilt on every language change, so the next setButtonOpen call picks up the translated
      // texts.
      buttonPlayStopText = new string[] { 
              L.sOf("View"), 
              L.sOf("View"), 
              L.sOf("View"), 
              L.sOf("Abort"), 
      };
      buttonPlayStopToolTipText = new string[] { 
              L.sOf("View trace file with Wireshark"), 
              L.sOf("View trace file with Wireshark"), 
              L.sOf("View trace file with Wireshark"), 
              L.sOf("Abort trace file download"), 
      };

      this.buttonDelete.Text = L.sOf("Delete");
      this.buttonDelete.ToolTipText = L.sOf("Delete trace file");
      this.buttonSave.Text = L.sOf("Archive");
      this.buttonSave.ToolTipText = L.sOf("Archive trace file");
      this.buttonMail.Text = L.sOf("Mail");
      this.buttonMail.ToolTipText = L.sOf("Send trace file by e-mail");

      labelTreeTitle.Text = L.sOf("List of D-channel traces");
      // A throwaway DataGrid, used only to borrow its caption colors for the tree title label.
      System.Windows.Forms.DataGrid dataGrid = new System.Windows.Forms.DataGrid();
      this.labelTreeTitle.ForeColor = dataGrid.CaptionForeColor;
      this.labelTreeTitle.BackColor = dataGrid.CaptionBackColor;

      // textBoxProperties
      showSelectedTraceFileProperties();
    }

    /// <summary>
    /// initializes this view: is called once at program start.
    /// The database may be open or closed.
    /// </summary>
    override internal bool init(CallBrowser cb, dbConnection db, string downloadPath)
    {
      // Later setup happens only when the base init succeeds; on failure the downloader stays
      // null.
      bool status = base.init(cb, db, downloadPath);

      if (status)
      {
        // With no configuration tool configured, the device settings item stays disabled.
        if (String.IsNullOrEmpty(this.cb.P.getConfTool()))
        {
          menuSettingsDevice.Enabled = false;
        }

        // The live monitor item and its separator are hidden when no client is configured or in
        // the restricted version.
        if (String.IsNullOrEmpty(this.cb.P.getInteractiveClient())
          || this.cb.RestrictedVersion)
        {
          toolStripSeparatorFile2.Visible = false;
          menuFileInteractiveClient.Visible = false;
        }

        // The using statement evaluates this.downloader once on entry and disposes that earlier
        // instance on exit (nothing when it is null), while the new instance assigned inside stays
        // in the field.
        using (this.downloader)
        {
          // Connects to the same host, port and database as db and stores downloads under
          // downloadPath.
          this.downloader = new fileDownloader(db.hostname, db.portnumber, db.database, this.downloadPath);
        }
      }

      return status;
    }

    /// <summary>
    /// deinitializes this view: is called once at program shutdown.
    /// </summary>
    override internal void deinit()
    {
      // Aborts any running download and resets the open button at shutdown.
      this.downloadStop();
    }

    /// <summary>
    /// Called when the content of this view becomes visible:
    /// The database connection is open
    /// No other tab is active at the moment
    /// The tab control has focus
    /// </summary>
    override internal void activate()
    {
      // The wait cursor appears only for the first fill, while the tree is still empty.
      if (this.downloader != null)
      {
        this.asyncFillTreeView(treeView.Nodes.Count == 0);
      }
    }

    /// <summary>Submitted before this control is hidden</summary>
    override internal void deactivate()
    {
      // Leaving the tab aborts any download and restores the open button.
      this.downloadStop();
    }

    /// <summary>
    /// The three strip getters each detach their control from this tab before returning it, so the
    /// caller can place it in its own layout.
    /// </summary>
    internal override System.Windows.Forms.MenuStrip MenuStrip
    {
      get
      {
        this.Controls.Remove(this.menuStrip);
        return this.menuStrip;
      }
    }
    internal override System.Windows.Forms.Control ToolStrip
    {
      get
      {
        this.Controls.Remove(this.tableLayoutPanelToolStrip);
        return this.tableLayoutPanelToolStrip;
      }
    }
    internal override System.Windows.Forms.StatusStrip StatusStrip
    {
      get
      {
        this.Controls.Remove(this.statusStrip);
        return this.statusStrip;
      }
    }

    /// <summary>Called when the content of this view must be updated.</summary>
    override internal bool initView()
    {
      // The tree is loaded lazily by activate and updateView, so there is nothing to prepare here.
      return true;
    }

    /// <summary>Called when the content of this must be updated.</summary>
    override internal bool updateView(bool force)
    {
      // Refresh when the last fill is more than five minutes old; for example, with the last fill
      // at 10:00, a call at 10:04 gives 09:59, which is not later, so nothing happens, while a
      // call at 10:06 gives 10:01 and refreshes.
      DateTime timeNow = DateTime.Now;
      timeNow = timeNow.AddMinutes(-5);
      if (timeNow.CompareTo(this.lastTreeUpdate) > 0)
      {
        this.asyncFillTreeView(false);
      }

      return true;
    }

    /// <summary>Gets called when an intern timer has expired.</summary>
    override internal bool updateTimer()
    {
      // Timer ticks go through the same five-minute throttle as updateView.
      return updateView(false);
    }

    /// <summary>
    /// Sets the availability of the help button.
    /// </summary>
    override internal bool HelpAvailable
    {
      set
      {
        this.menuHelpContent.Available = value;
      }
    }

    /// <summary>
    /// Sets the number of NotificationFlag in the tab title.
    /// </summary>
    override internal int NumberOfVendorNotifications
    {
      set
      {
        // The base value is set first; the flag shows only for positive counts, with a tooltip for
        // that count.
        base.NumberOfVendorNotifications = value;

        this.menuItemNotificationFlag.Visible = value > 0;
        this.menuItemNotificationFlag.ToolTipText = getVendorNotificationsToolTip(value);
      }
    }

    /// <summary>Configure visibility of dChannel traces and views</summary>
    override internal bool ShowDChannelTraces
    {
      get
      {
        // The menu item's check state is the stored value; the setter also passes it to the base.
        return menuSettingsShowDChannelTraces.Checked;
      }
      set
      {
        this.menuSettingsShowDChannelTraces.Checked = value;
        base.ShowDChannelTraces = value;
      }
    }

    // *************************************

    private delegate void ReplaceTreeViewNodesDelegate(List<TreeNode> nodes);

    /// <summary>
    /// Shows the properties of the selected trace file.
    /// </summary>
    private void showSelectedTraceFileProperties()
    {
      // Cleared when nothing is selected or when a directory node is selected.
      if (this.selectedTraceFile == null)
      {
        this.textBoxProperties.Text = "";
      }
      else
      {
        long size = this.selectedTraceFile.Size;
        // Integer division truncates; for example, 1,572,864 bytes gives 1536 KB and 1 MB, and
        // 1023 bytes gives 0 KB.
        int kBytes = (int)(size / 1024);
        int MBytes = kBytes / 1024;
        this.textBoxProperties.Text =
          string.Format(L.sOf("trace file of: {0}"), this.selectedTraceFile.ToString()) +
          Environment.NewLine +
          string.Format(L.sOf("file name: \"{0}\""), this.selectedTraceFile.Name) +
          Environment.NewLine +
          string.Format(L.sOf("file size: {0} Bytes [{1}KB, {2}MB]"), size, kBytes, MBytes);
      }
    }

    /// <summary>initiates an asynchronous fill to the treeview.</summary>
    private void asyncFillTreeView(bool showWaitCursor)
    {
      // The cursor is cleared in replaceTreeViewNodes once a fill completes.
      if (showWaitCursor)
      {
        this.UseWaitCursor = true;
      }

      // While a fill is running, further requests are dropped; the running fill delivers the
      // update.
      if (!this.backgroundWorkerFillTreeView.IsBusy)
      {
        this.backgroundWorkerFillTreeView.RunWorkerAsync();
      }
    }

    /// <summary>called when the background worker is initiated.</summary>
    private void backgroundWorkerFillTreeView_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on the worker thread; false means the database could not be read, so the user is
      // asked to log in again.
      if (!this.fillTreeView())
      {
        this.invokeLogin();
      }
    }

    /// <summary>Fills the hierarchical view of trace files present in the database.</summary>
    private bool fillTreeView()
    {
      // rebuild the treeview
      bool status = true;
      // Nodes are built detached from the tree, so the UI thread only has to swap them in.
      List<TreeNode> nodes = new System.Collections.Generic.List<TreeNode>();
      // fill in layer 1 nodes with the name of systems
      // collect node names, i.e. both server and agent.
      ArrayList directories = null;
      try
      {
        // Lists the top-level directories under "trc"; either database exception leaves the tree
        // untouched and returns false.
        directories = this.downloader.getDirectoryList("trc");
      }
      catch (BrokenDatabaseConnectionException)
      {
        status = false;
      }
      catch (DatabaseClosedException)
      {
        status = false;
      }

      if (status)
      {
        if (directories != null)
        {
          // sort server/agent instanceList in ascending alfabetical order
          directories.Sort();
          // Directories are sorted ascending by the default string comparer before nodes are
          // built.
          foreach (string directory in directories)
          {
            TreeNode treeNodeDirectory = new TreeNode();
            // fill in layer 2 nodes of the tree with tracefiles
            treeNodeDirectory.Name = directory;
            treeNodeDirectory.Text = treeNodeDirectory.Name;

            // collect trace files
            ArrayList fileList = null;
            try
            {
              // The remote path is "trc", the platform separator, then the directory name.
              fileList = this.downloader.getFileList("trc" + Path.DirectorySeparatorChar + directory);
            }
            catch (BrokenDatabaseConnectionException)
            {
              // A listing failure counts only while the downloader is active; otherwise the
              // directory is still added, without children.
              if (downloader.active())
              {
                status = false;
              }
            }
            catch (DatabaseClosedException)
            {
              if (downloader.active())
              {
                status = false;
              }
            }

            // Once status is false, the remaining directories are skipped and the tree is not
            // replaced.
            if (status)
            {
              if (fileList != null)
              {
                // The comparer orders names descending without regard to case; for example,
                // "b.trc", "A.trc", "c.trc" become c, b, A.
                fileList.Sort(new filePropertyComparer());
                foreach (fileProperties file in fileList)
                {
                  TreeNode treeNodeFile = new TreeNode(file.ToString());
                  // Only file nodes carry a fileProperties Tag; the handlers use this and Parent
                  // to tell files from directories.
                  treeNodeFile.Tag = file;
                  treeNodeDirectory.Nodes.Add(treeNodeFile);
                }
              }

              nodes.Add(treeNodeDirectory);
            }
          }
        }
      }

      // Invoke is synchronous, so the worker waits until the UI thread has swapped the nodes.
      if (status)
      {
        // update the gui from the gui thread.
        treeView.Invoke(new ReplaceTreeViewNodesDelegate(replaceTreeViewNodes), nodes);
      }

      return status;
    }

    private void replaceTreeViewNodes(List<TreeNode> nodes)
    {
      // BeginUpdate and EndUpdate batch the redraw; the new nodes are all collapsed, so every
      // directory gets the closed icon.
      treeView.BeginUpdate();
      treeView.Nodes.Clear();
      treeView.Nodes.AddRange(nodes.ToArray());
      this.updateTreeIcons();
      // The timestamp updateView checks for its five-minute throttle.
      this.lastTreeUpdate = DateTime.Now;
      treeView.EndUpdate();
      this.UseWaitCursor = false;
    }

    private void updateTreeIcons()
    {
      // Only top-level directory nodes are visited; file nodes keep the tree's default image.
      foreach (TreeNode treeNode in treeView.Nodes)
      {
        if (treeNode.IsExpanded)
        {
          treeNode.ImageIndex = 1;
          treeNode.SelectedImageIndex = 1;
        }
        else
        {
          treeNode.ImageIndex = 0;
          treeNode.SelectedImageIndex = 0;
        }
      }
    }

    /// <summary>
    /// Sorts fileProperties by Name in descending order; any item of another type makes the casts
    /// throw.
    /// </summary>
    public class filePropertyComparer : IComparer
    {
      // Calls CaseInsensitiveComparer.Compare with the parameters reversed.
      int IComparer.Compare(Object x, Object y)
      {
        fileProperties fileNode1 = (fileProperties)x;
        fileProperties fileNode2 = (fileProperties)y;
        // A new comparer per call, using the current thread culture.
        return new CaseInsensitiveComparer().Compare(fileNode2.Name, fileNode1.Name);
      }
    }


    /// <summary>Called when a new node in the treeview is selected:
    /// The properties of the trace file are displayed in the textbox.</summary>
    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      TreeNode treeNodeFile = null;

      // show its properties in the textbox..
      treeNodeFile = this.treeView.SelectedNode;
      // A null selection is ignored; a directory node yields a null Tag and clears the properties
      // text.
      if (treeNodeFile == null) { return; }
      // update reference
      this.selectedTraceFile = (fileProperties)(treeNodeFile.Tag);
      this.showSelectedTraceFileProperties();
    }

    /// <summary>Called when a node was double-clicked in the treeview.
    /// The associated trace file is opened.</summary>
    private void treeView_DoubleClick(object sender, System.EventArgs e)
    {
      // error cases
      TreeNode treeNodeFile = this.treeView.SelectedNode;
      // Only a selected file node with a non-empty name opens; executeActiveTrace reads the
      // selection again itself.
      if (treeNodeFile == null)
      {
        return;
      }
      if (treeNodeFile.Tag == null)
      {
        return;
      }
      fileProperties fileProperties = (fileProperties)treeNodeFile.Tag;
      if ((fileProperties == null) || (fileProperties.Name.Length == 0))
      {
        return;
      }

      if (!executeActiveTrace())
      {
        this.invokeLogin();
      }
    }

    /// <summary>Called when a node was collpased in the tree: updates the 
    /// associated icons.</summary>
    private void treeView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      // Recomputes the icons of all top-level nodes, not only the collapsed one.
      updateTreeIcons();
    }

    /// <summary>Called when a node was expanded in the tree: updates the 
    /// associated icons.</summary>
    private void treeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      updateTreeIcons();
    }

    /// <summary>Opens the given trace file with the configured viewer.</summary>
    private void executeFile(string file)
    {
      // Extensions are compared in upper case, so ".trc" and ".TRC" match; a file with no
      // extension gets an empty string and falls to the default case.
      string extension = Path.GetExtension(file);
      try
      {
        switch (extension.ToUpper())
        {
          case ".TRC":
            // The viewer path comes from configuration; an empty value means no viewer is
            // available.
            String filter = this.cb.P.getEthereal();
            if (filter.Length == 0)
            {
              MessageSheet.Show(this.cb, L.sOf("Neither Wireshark nor Ethereal is installed!"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
              // Starts the viewer asynchronously with empty arguments and the downloaded file.
              asyncExecAndDelete aead = new asyncExecAndDelete(filter, "", file);
              aead.start();
            }
            break;
          default:
           MessageSheet.Show(this.cb, string.Format(L.sOf("No application registered for {0}"), file), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            break;
        }
      }
      catch (System.ComponentModel.Win32Exception)
      {
        MessageSheet.Show(this.cb, string.Format(L.sOf("No application registered for {0}"), file), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    /// <summary>Called when the downloading process is completed.</summary>
    /// <param name="filename">Name of file received.</param>
    /// <param name="args">Array of objects. args[1] contains the instanceList name.</param>
    private void executeCb(string filename, byte[] md5Hash, object[] args)
    {
      // Queued on cb's thread first, so the open button is reset whether or not the download
      // succeeded.
      this.cb.BeginInvoke(new ResetButtonOpenDelegate(this.resetButtonOpen));
      // A null filename means the download produced no file.
      if (filename == null)
      {
        this.showMessageBoxMissingFile();
        return;
      }

      // add the traceName to the beginning of the filename.
      try
      {
        // args[1] is the directory name (args[0] is this control); for example, "dl\x.trc" in
        // directory "srv1" becomes "dl\srv1-x.trc"; if the move fails, the original name is kept.
        string  instanceName = (string)(args[1]);
        string     file = Path.GetDirectoryName(filename);
        string     name = Path.GetFileName(filename);
        string newFilename = file + Path.DirectorySeparatorChar + instanceName + '-' + name;
        File.Move(filename, newFilename);
        filename = newFilename;
      }
      catch
      {
      }

      // execute file if any
      if (filename.Length > 0)
      {
        // An empty name is not opened.
        this.executeFile(filename);
      }
    }

    /// <summary>Sets the button per language and per action.</summary>
    /// <param name="action">can be play or stop.</param>
    private void setButtonOpen(PlayStopAction action)
    {
      // Suspending layout makes the tool strip recompute its size once after all three changes.
      this.toolStrip.SuspendLayout();
      // The same action index selects the image, the text and the tooltip.
      this.buttonOpen.Image = imageListPlayStop.Images[(int)action];
      this.buttonOpen.Text = buttonPlayStopText[(int)action];
      this.buttonOpen.ToolTipText = buttonPlayStopToolTipText[(int)action];
      this.toolStrip.ResumeLayout();
    }

    /// <summary>Switches the button open to play state</summary>
    private void resetButtonOpen()
    {
      // Also clears the wait cursor set by executeActiveTrace.
      this.setButtonOpen(PlayStopAction.play);
      this.UseWaitCursor = false;
    }

    /// <summary>Executes the selected traceFile: launches external application.</summary>
    /// <returns>true for success; false when the database is broken.</returns>
    public bool executeActiveTrace()
    {
      bool status = true;

      // Allowed when the UI is unrestricted or the openTraces permission is granted; otherwise
      // nothing happens and true is returned.
      if (!cb.uiRestricted || (cb.P.Permissions.openTraces))
      {
        // get the corresponding treenode from the selected node
        TreeNode treeNodeSelected = this.treeView.SelectedNode;
        if (treeNodeSelected != null)
        {
          fileProperties fileProperties = (fileProperties)treeNodeSelected.Tag;
          TreeNode treeNodeParentFileSelected = treeNodeSelected.Parent;
          // A file node must have a parent directory, whose text forms the remote path
          // "trc\<dir>\<name>".
          if ((fileProperties != null) && (treeNodeParentFileSelected != null))
          {
            try
            {
              // initiate the download
              this.setButtonOpen(PlayStopAction.cancel);
              this.UseWaitCursor = true;
              // The args array {this, directory} is what executeCb reads; a broken connection
              // during the transfer is reported through cb.invokeLogin.
              this.downloader.asyncGetByFilename("trc" + Path.DirectorySeparatorChar + treeNodeParentFileSelected.Text + Path.DirectorySeparatorChar + fileProperties.Name, null, new fileDownloader.onFileOperation(this.executeCb), new object[]{this, treeNodeParentFileSelected.Text}, new fileDownloader.brokenDatabaseDelegate(cb.invokeLogin));
            }
            catch (BrokenDatabaseConnectionException)
            {
              // Only a broken connection raised while starting the download returns false here.
              status = false;
            }
          }
        }
      }

      return status;
    }

    /// <summary>Deletes the selectedTraceFile from the database.</summary>
    public bool deleteSelectedTraces()
    {
      bool status = true;
      // Requires either an unrestricted UI or the deleteTraces permission; any answer other than
      // No goes ahead.
      if (!cb.uiRestricted || cb.P.Permissions.deleteTraces)
      {
        if (MessageSheet.Show(this.cb,
              L.sOf("Delete selected trace?\nOnce deleted this trace cannot be recovered."),
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) !=
                DialogResult.No)
        {
          TreeNode treeNodeSelected = this.treeView.SelectedNode;
          if (treeNodeSelected != null)
          {
            fileProperties fileProperties = (fileProperties)treeNodeSelected.Tag;
            TreeNode treeNodeParentFileSelected = treeNodeSelected.Parent;
            if ((fileProperties != null) && (treeNodeParentFileSelected != null))
            {
              try
              {
                int result = this.downloader.deleteFile("trc" + Path.DirectorySeparatorChar + treeNodeParentFileSelected.Text + Path.DirectorySeparatorChar + fileProperties.Name);

                // A result of 0 removes the node locally without reloading the tree; any other
                // value reports the file as in use.
                if (result == 0)
                {
                  treeNodeParentFileSelected.Nodes.Remove(treeNodeSelected);
                }
                else
                {
                  MessageSheet.Show(this.cb, L.sOf("File can not be deleted because it is used by an application.\n"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
              }
              catch (BrokenDatabaseConnectionException)
              {
                // The caller asks for a new login on false.
                status = false;
              }
            }
          }
        }
      }

      return status;
    }

    /// <summary>Mails the selectedTraceFile as attachment.</summary>
    /// <param name="filename">Name of file received.</param>
    /// <param name="args">Array of objects. args[0] contains the instanceList name.</param>
    private void mailCb(string filename, byte[] md5Hash, object[] args)
    {
      // Both a null and an empty name count as a missing file here.
      if (String.IsNullOrEmpty(filename))
      {
        this.showMessageBoxMissingFile();
        return;
      }

      // create meaningful displayName
      // subject = instanceList + file
      string displayName = (string)args[0] + ": " + (string)args[1];
      this.BeginInvoke(new ShowMailDialogDelegate(this.showMailDialog), new object[] { filename, displayName });
    }

    /// <summary>Saves the selectedTraceFile to the archive.</summary>
    private void archiveByFilenameCb(string filename, byte[] md5Hash, object[] args)
    {
      // Only a null filename counts as missing.
      if (filename == null)
      {
        this.showMessageBoxMissingFile();
        return;
      }

      // The suggested archive name is the directory from args[0], a dash, then the local file
      // name.
      this.BeginInvoke(new ShowArchiveDialogDelegate(this.showArchiveDialog), new object[] { filename, (string)args[0] + "-" + Path.GetFileName(filename), 0UL, new enumAndFlagsValue<columnDefinition.obift, columnDefinition.obiftFlags>(columnDefinition.obift.NONE, 0) });
    }

    /// <summary>Aborts the download if any opened.</summary>
    public void downloadStop()
    {
      // The null check allows calls before init; the button and cursor are reset in every case.
      if (this.downloader != null)
      {
        this.downloader.abort();
      }
      this.setButtonOpen(PlayStopAction.play);
      this.UseWaitCursor = false;
    }

    /// <summary>Verifies wether downloading is active.</summary>
    private bool downloadActive()
    {
      return this.downloader.active();
    }

    /// <summary>Sets/Resets the restricted user interface.</summary>
    override internal bool UiRestricted
    {
      set
      {
        // Only the item that switches to the other state is shown.
        menuSettingsRestrictedUI.Visible = !value;
        menuSettingsUnrestrictUI.Visible = value;
      }
    }

    /// <summary>Configures visibility of buttons and menus.</summary>
    override internal void restrictUI()
    {
      // tool strip
      buttonOpen.Visible = cb.P.Permissions.openTraces;
      // Each tool button and file menu item mirrors its permission flag.
      buttonSave.Visible = cb.P.Permissions.saveTraces;
      buttonMail.Visible = cb.P.Permissions.mailTraces;
      buttonDelete.Visible = cb.P.Permissions.deleteTraces;

      // File -> Open/Save/Delete
      menuFileOpen.Visible = cb.P.Permissions.openTraces;
      menuFileSave.Visible = cb.P.Permissions.saveTraces;
      menuFileDelete.Visible = cb.P.Permissions.deleteTraces;

      // Settings -> Configure Probes, Define Main Password, Unrestrict/RestrictUI
      menuSettingsDevice.Visible = cb.P.Permissions.configureDevices;
      menuSettingsDefinePassword.Visible = cb.P.Permissions.configurePassword;
      // The D-channel item also needs the openTraces permission and is hidden in the restricted
      // version.
      menuSettingsShowDChannelTraces.Visible = (cb.P.Permissions.openTraces && !cb.RestrictedVersion);
    }

    /// <summary>Configures visibility of buttons and menus.</summary>
    override internal void unrestrictUI()
    {
      // tool strip
      buttonOpen.Visible = true;
      // Every item is shown again, whatever the permissions.
      buttonSave.Visible = true;
      buttonMail.Visible = true;
      buttonDelete.Visible = true;

      // File -> Open/Save/Delete
      menuFileOpen.Visible = true;
      menuFileSave.Visible = true;
      menuFileDelete.Visible = true;

      // Settings -> Configure Probes, Define Main Password, Unrestrict/RestrictUI
      menuSettingsDevice.Visible = true;
      menuSettingsDefinePassword.Visible = true;
      menuSettingsShowDChannelTraces.Visible = true;
    }

    //*******************************************************
    // Event Handlers
    //*******************************************************

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void buttonOpen_Click(object sender, EventArgs e)
    {
      // Any running download is aborted first, then a new one starts for the current selection.
      this.downloadStop();
      if (!this.executeActiveTrace())
      {
        this.invokeLogin();
      }
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
      // A false result means the database connection is broken.
      if (!this.deleteSelectedTraces())
      {
        this.invokeLogin();
      }
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void buttonArchive_Click(object sender, EventArgs e)
    {
      // get the corresponding treenode from the selected node
      TreeNode treeNodeSelected = this.treeView.SelectedNode;
      // Same node guards as executeActiveTrace; args {directory} is read as args[0] by
      // archiveByFilenameCb.
      if (treeNodeSelected == null) { return; }
      fileProperties fileProperties = (fileProperties)treeNodeSelected.Tag;
      TreeNode treeNodeParentFileSelected = treeNodeSelected.Parent;
      if ((fileProperties == null) || (treeNodeParentFileSelected == null)) { return; }
      try
      {
        // initiate the stream
        // ready to be saved
        this.downloader.asyncGetByFilename("trc" + Path.DirectorySeparatorChar + treeNodeParentFileSelected.Text + Path.DirectorySeparatorChar + fileProperties.Name, null, new fileDownloader.onFileOperation(this.archiveByFilenameCb), new object[] { treeNodeParentFileSelected.Text }, new fileDownloader.brokenDatabaseDelegate(cb.invokeLogin));
      }
      catch (BrokenDatabaseConnectionException)
      {
        // A broken connection raised while starting the download prompts for login at once.
        this.invokeLogin();
      }
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void buttonMail_Click(object sender, EventArgs e)
    {
      // get the corresponding treenode from the selected node
      TreeNode treeNodeSelected = this.treeView.SelectedNode;
      if (treeNodeSelected == null) { return; }
      fileProperties fileProperties = (fileProperties)treeNodeSelected.Tag;
      TreeNode treeNodeParentFileSelected = treeNodeSelected.Parent;
      // Passes args {directory, file text} to mailCb for the mail subject.
      if ((fileProperties == null) || (treeNodeParentFileSelected == null)) { return; }
      try
      {
        // initiate the stream
        this.downloader.asyncGetByFilename("trc" + Path.DirectorySeparatorChar + treeNodeParentFileSelected.Text + Path.DirectorySeparatorChar + fileProperties.Name, null, new fileDownloader.onFileOperation(this.mailCb), new object[] { treeNodeParentFileSelected.Text, fileProperties.ToString() }, new fileDownloader.brokenDatabaseDelegate(cb.invokeLogin));
      }
      catch (BrokenDatabaseConnectionException)
      {
        this.invokeLogin();
      }
    }

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileOpen_Click(object sender, EventArgs e)
    {
      // The file menu items reuse the tool button handlers, so menu and toolbar behave the same.
      this.buttonOpen_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileDelete_Click(object sender, EventArgs e)
    {
      this.buttonDelete_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileArchive_Click(object sender, EventArgs e)
    {
      this.buttonArchive_Click(sender, e);
    }

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileInteractiveClient_Click(object sender, EventArgs e)
    {
      // This and the following menu handlers pass the event on to cb's handler of the same name.
      cb.menuFileInteractiveClient_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileExit_Click(object sender, EventArgs e)
    {
      this.cb.menuFileExit_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuFileLogout_Click(object sender, EventArgs e)
    {
      this.cb.menuFileLogout_Click(sender, e);
    }

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsDevice_Click(object sender, EventArgs e)
    {
      this.cb.menuSettingsDevice_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsLanguage_Click(object sender, EventArgs e)
    {
      this.cb.menuSettingsLanguage_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsRestrictedUI_Click(object sender, EventArgs e)
    {
      this.cb.menuSettingsRestrictedUI_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsUnrestrictUI_Click(object sender, EventArgs e)
    {
      this.cb.menuSettingsUnrestrictUI_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsDefinePassword_Click(object sender, EventArgs e)
    {
      this.cb.menuSettingsDefinePassword_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuSettingsShowDChannelTraces_Click(object sender, EventArgs e)
    {
      cb.menuSettingsShowDChannelTraces_Click(sender, e);
    }

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuHelpContent_Click(object sender, EventArgs e)
    {
      this.cb.menuHelpContent_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuHelpAbout_Click(object sender, EventArgs e)
    {
      this.cb.menuHelpAbout_Click(sender, e);
    }
    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuHelpWebsite_Click(object sender, EventArgs e)
    {
      this.cb.menuHelpWebsite_Click(sender, e);
    }

    /// <summary>Called when a tool bar button or menu item is clicked.</summary>
    private void menuNotificationFlag_Click(object sender, System.EventArgs e)
    {
      this.cb.menuNotificationFlag_Click(sender, e);
    }

    /// <summary>Called when a user hits a key while this window is focused.</summary>
    private void TracesControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Keys pressed with Alt, Control or Shift pass through unhandled.
      bool status = true;
      // open with shift or Control or alt: prevent Openn
      if ((e.Alt == true) || (e.Control == true) || (e.Shift == true))
      {
        e.Handled = false;
        return;
      }

      switch (e.KeyCode)
      {
        // Return opens the selected trace and Delete deletes it; a false status from either asks
        // for a new login.
        case Keys.Return:
          status = this.executeActiveTrace();
          e.Handled = true;
          break;
        case Keys.Delete:
          status = this.deleteSelectedTraces();
          e.Handled = true;
          break;
        default:
          e.Handled = false;
          break;
      }

      // prompt user for new connection if database is not longer responding.
      if (!status)
      {
        this.invokeLogin();
      }
    }

    //*******************************************************
    // Component Designer generated code
    //*******************************************************

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
    private System.Windows.Forms.Label labelTreeTitle;
    private System.Windows.Forms.SplitContainer splitContainerV;
    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.TextBox textBoxProperties;
    private ThemedMenuStrip menuStrip;
    private ThemedStatusStrip statusStrip;
    private ThemedToolStrip toolStrip;
    private ThemedToolStripMenuItem menuItemFile;
    private ThemedToolStripMenuItem menuFileOpen;
    private ThemedToolStripMenuItem menuFileDelete;
    private ThemedToolStripMenuItem menuFileSave;
    private ThemedToolStripMenuItem menuFileExit;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile2;
    private ThemedToolStripMenuItem menuFileLogout;
    private ThemedToolStripMenuItem menuItemSettings;
    private ThemedToolStripMenuItem menuSettingsDevice;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSettings;
    private ThemedToolStripMenuItem menuSettingsLanguage;
    private ThemedToolStripMenuItem menuSettingsRestrictedUI;
    private ThemedToolStripMenuItem menuSettingsUnrestrictUI;
    private ThemedToolStripMenuItem menuSettingsDefinePassword;
    private ThemedToolStripMenuItem menuSettingsShowDChannelTraces;
    private ThemedToolStripMenuItem menuItemHelp;
    private ThemedToolStripMenuItem menuHelpContent;
    private ThemedToolStripMenuItem menuHelpAbout;
    private ThemedToolStripMenuItem menuHelpWebsite;
    private ThemedToolStripButton buttonOpen;
    private ThemedToolStripButton buttonSave;
    private ThemedToolStripButton buttonDelete;
    private ThemedToolStripButton buttonMail;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelToolStrip;
    private System.Windows.Forms.ImageList imageListNodes;
    private System.Windows.Forms.ImageList imageListPlayStop;
    private System.ComponentModel.BackgroundWorker backgroundWorkerFillTreeView;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile1;
    private System.Windows.Forms.ToolStripMenuItem menuFileInteractiveClient;
    private System.Windows.Forms.ToolStripMenuItem menuItemNotificationFlag;

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      // The components container owns the two image lists created with it in InitializeComponent.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Adds menuStrip, tableLayoutPanelToolStrip and statusStrip to this control; the strip getters
    /// later detach them for the host.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
      this.labelTreeTitle = new System.Windows.Forms.Label();
      this.splitContainerV = new System.Windows.Forms.SplitContainer();
      this.treeView = new System.Windows.Forms.TreeView();
      this.imageListNodes = new System.Windows.Forms.ImageList(this.components);
      this.textBoxProperties = new System.Windows.Forms.TextBox();
      this.menuStrip = new ThemedMenuStrip();
      this.menuItemFile = new ThemedToolStripMenuItem();
      this.menuFileOpen = new ThemedToolStripMenuItem();
      this.menuFileDelete = new ThemedToolStripMenuItem();
      this.menuFileSave = new ThemedToolStripMenuItem();
      this.toolStripSeparatorFile1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileInteractiveClient = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorFile2 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileExit = new ThemedToolStripMenuItem();
      this.menuFileLogout = new ThemedToolStripMenuItem();
      this.menuItemSettings = new ThemedToolStripMenuItem();
      this.menuSettingsDevice = new ThemedToolStripMenuItem();
      this.toolStripSeparatorSettings = new System.Windows.Forms.ToolStripSeparator();
      this.menuSettingsLanguage = new ThemedToolStripMenuItem();
      this.menuSettingsRestrictedUI = new ThemedToolStripMenuItem();
      this.menuSettingsUnrestrictUI = new ThemedToolStripMenuItem();
      this.menuSettingsDefinePassword = new ThemedToolStripMenuItem();
      this.menuSettingsShowDChannelTraces = new ThemedToolStripMenuItem();
      this.menuItemHelp = new ThemedToolStripMenuItem();
      this.menuHelpContent = new ThemedToolStripMenuItem();
      this.menuHelpAbout = new ThemedToolStripMenuItem();
      this.menuHelpWebsite = new ThemedToolStripMenuItem();
      this.menuItemNotificationFlag = new System.Windows.Forms.ToolStripMenuItem();
      this.statusStrip = new ThemedStatusStrip();
      this.toolStrip = new ThemedToolStrip();
      this.buttonOpen = new ThemedToolStripButton();
      this.buttonSave = new ThemedToolStripButton();
      this.buttonDelete = new ThemedToolStripButton();
      this.buttonMail = new ThemedToolStripButton();
      this.tableLayoutPanelToolStrip = new System.Windows.Forms.TableLayoutPanel();
      this.imageListPlayStop = new System.Windows.Forms.ImageList(this.components);
      this.backgroundWorkerFillTreeView = new System.ComponentModel.BackgroundWorker();
      this.tableLayoutPanelContent.SuspendLayout();
      this.splitContainerV.Panel1.SuspendLayout();
      this.splitContainerV.Panel2.SuspendLayout();
      this.splitContainerV.SuspendLayout();
      this.menuStrip.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.tableLayoutPanelToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanelContent
      // 
      this.tableLayoutPanelContent.ColumnCount = 1;
      this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelContent.Controls.Add(this.labelTreeTitle, 0, 0);
      this.tableLayoutPanelContent.Controls.Add(this.splitContainerV, 0, 1);
      this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelContent.Location = new System.Drawing.Point(0, 74);
      this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
      this.tableLayoutPanelContent.RowCount = 2;
      this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelContent.Size = new System.Drawing.Size(567, 271);
      this.tableLayoutPanelContent.TabIndex = 2;
      // 
      // labelTreeTitle
      // 
      this.labelTreeTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.labelTreeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTreeTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTreeTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.labelTreeTitle.Location = new System.Drawing.Point(0, 0);
      this.labelTreeTitle.Margin = new System.Windows.Forms.Padding(0);
      this.labelTreeTitle.Name = "labelTreeTitle";
      this.labelTreeTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.labelTreeTitle.Size = new System.Drawing.Size(567, 24);
      this.labelTreeTitle.TabIndex = 0;
      this.labelTreeTitle.Text = "labelDchanTrace";
      this.labelTreeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // splitContainerV
      // 
      this.splitContainerV.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerV.Location = new System.Drawing.Point(0, 24);
      this.splitContainerV.Margin = new System.Windows.Forms.Padding(0);
      this.splitContainerV.Name = "splitContainerV";
      this.splitContainerV.Panel1.Controls.Add(this.treeView);
      this.splitContainerV.Panel2.Controls.Add(this.textBoxProperties);
      this.splitContainerV.Size = new System.Drawing.Size(567, 247);
      this.splitContainerV.SplitterDistance = 153;
      this.splitContainerV.TabIndex = 0;
      // 
      // treeView
      // 
      this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeView.ImageIndex = 0;
      this.treeView.ImageList = this.imageListNodes;
      this.treeView.ItemHeight = 32;
      this.treeView.LineColor = System.Drawing.Color.Blue;
      this.treeView.Location = new System.Drawing.Point(0, 0);
      this.treeView.Margin = new System.Windows.Forms.Padding(0);
      this.treeView.Name = "treeView";
      this.treeView.SelectedImageIndex = 0;
      this.treeView.ShowPlusMinus = false;
      this.treeView.ShowRootLines = false;
      this.treeView.Size = new System.Drawing.Size(153, 247);
      this.treeView.TabIndex = 0;
      this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
      this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
      this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
      this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
      // 
      // imageListNodes
      // 
      this.imageListNodes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageListNodes.ImageSize = new System.Drawing.Size(32, 32);
      this.imageListNodes.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // textBoxProperties
      // 
      this.textBoxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxProperties.Location = new System.Drawing.Point(0, 0);
      this.textBoxProperties.Margin = new System.Windows.Forms.Padding(0);
      this.textBoxProperties.Multiline = true;
      this.textBoxProperties.Name = "textBoxProperties";
      this.textBoxProperties.Size = new System.Drawing.Size(410, 247);
      this.textBoxProperties.TabIndex = 0;
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemSettings,
            this.menuItemHelp,
            this.menuItemNotificationFlag});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.ShowItemToolTips = true;
      this.menuStrip.Size = new System.Drawing.Size(567, 24);
      this.menuStrip.TabIndex = 3;
      this.menuStrip.Text = "menuStrip1";
      // 
      // menuItemFile
      // 
      this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileOpen,
            this.menuFileDelete,
            this.menuFileSave,
            this.toolStripSeparatorFile1,
            this.menuFileInteractiveClient,
            this.toolStripSeparatorFile2,
            this.menuFileExit,
            this.menuFileLogout});
      this.menuItemFile.Name = "menuItemFile";
      this.menuItemFile.Size = new System.Drawing.Size(37, 20);
      this.menuItemFile.Text = "File";
      // 
      // menuFileOpen
      // 
      this.menuFileOpen.Image = DefaultResources.multimedia_playback_start_32x32;
      this.menuFileOpen.Name = "menuFileOpen";
      this.menuFileOpen.Size = new System.Drawing.Size(141, 22);
      this.menuFileOpen.Text = "Open";
      this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
      // 
      // menuFileDelete
      // 
      this.menuFileDelete.Image = DefaultResources.document_delete_32x32;
      this.menuFileDelete.Name = "menuFileDelete";
      this.menuFileDelete.Size = new System.Drawing.Size(141, 22);
      this.menuFileDelete.Text = "Delete";
      this.menuFileDelete.Click += new System.EventHandler(this.menuFileDelete_Click);
      // 
      // menuFileSave
      // 
      this.menuFileSave.Image = DefaultResources.document_save_32x32;
      this.menuFileSave.Name = "menuFileSave";
      this.menuFileSave.Size = new System.Drawing.Size(141, 22);
      this.menuFileSave.Text = "Save";
      this.menuFileSave.Click += new System.EventHandler(this.menuFileArchive_Click);
      // 
      // toolStripSeparatorFile1
      // 
      this.toolStripSeparatorFile1.Name = "toolStripSeparatorFile1";
      this.toolStripSeparatorFile1.Size = new System.Drawing.Size(138, 6);
      // 
      // menuFileInteractiveClient
      // 
      this.menuFileInteractiveClient.Image = DefaultResources.app_interactiveclient_32x32;
      this.menuFileInteractiveClient.Name = "menuFileInteractiveClient";
      this.menuFileInteractiveClient.Size = new System.Drawing.Size(141, 22);
      this.menuFileInteractiveClient.Text = "Live Monitor";
      this.menuFileInteractiveClient.Click += new System.EventHandler(this.menuFileInteractiveClient_Click);
      // 
      // toolStripSeparatorFile2
      // 
      this.toolStripSeparatorFile2.Name = "toolStripSeparatorFile2";
      this.toolStripSeparatorFile2.Size = new System.Drawing.Size(138, 6);
      // 
      // menuFileExit
      // 
      this.menuFileExit.Image = DefaultResources.application_exit_32x32;
      this.menuFileExit.Name = "menuFileExit";
      this.menuFileExit.Size = new System.Drawing.Size(141, 22);
      this.menuFileExit.Text = "Exit";
      this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
      // 
      // menuFileLogout
      // 
      this.menuFileLogout.Image = DefaultResources.application_logout_32x32;
      this.menuFileLogout.Name = "menuFileLogout";
      this.menuFileLogout.Size = new System.Drawing.Size(141, 22);
      this.menuFileLogout.Text = "Logout";
      this.menuFileLogout.Click += new System.EventHandler(this.menuFileLogout_Click);
      // 
      // menuItemSettings
      // 
      this.menuItemSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsDevice,
            this.toolStripSeparatorSettings,
            this.menuSettingsLanguage,
            this.menuSettingsRestrictedUI,
            this.menuSettingsUnrestrictUI,
            this.menuSettingsDefinePassword,
            this.menuSettingsShowDChannelTraces});
      this.menuItemSettings.Name = "menuItemSettings";
      this.menuItemSettings.Size = new System.Drawing.Size(61, 20);
      this.menuItemSettings.Text = "Settings";
      // 
      // menuSettingsDevice
      // 
      this.menuSettingsDevice.Image = DefaultResources.preferences_system_16x16;
      this.menuSettingsDevice.Name = "menuSettingsDevice";
      this.menuSettingsDevice.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsDevice.Text = "Configure Probes";
      this.menuSettingsDevice.Click += new System.EventHandler(this.menuSettingsDevice_Click);
      // 
      // toolStripSeparatorSettings
      // 
      this.toolStripSeparatorSettings.Name = "toolStripSeparatorSettings";
      this.toolStripSeparatorSettings.Size = new System.Drawing.Size(198, 6);
      // 
      // menuSettingsLanguage
      // 
      this.menuSettingsLanguage.Image = DefaultResources.preferences_language_32x32;
      this.menuSettingsLanguage.Name = "menuSettingsLanguage";
      this.menuSettingsLanguage.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsLanguage.Text = "Language";
      this.menuSettingsLanguage.Click += new System.EventHandler(this.menuSettingsLanguage_Click);
      // 
      // menuSettingsRestrictedUI
      // 
      this.menuSettingsRestrictedUI.Image = DefaultResources.preferences_restrict_ui_16x16;
      this.menuSettingsRestrictedUI.Name = "menuSettingsRestrictedUI";
      this.menuSettingsRestrictedUI.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsRestrictedUI.Text = "Restricted User Interface";
      this.menuSettingsRestrictedUI.Click += new System.EventHandler(this.menuSettingsRestrictedUI_Click);
      // 
      // menuSettingsUnrestrictUI
      // 
      this.menuSettingsUnrestrictUI.Image = DefaultResources.preferences_unrestrict_ui_16x16;
      this.menuSettingsUnrestrictUI.Name = "menuSettingsUnrestrictUI";
      this.menuSettingsUnrestrictUI.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsUnrestrictUI.Text = "Unrestrict User Interface";
      this.menuSettingsUnrestrictUI.Click += new System.EventHandler(this.menuSettingsUnrestrictUI_Click);
      // 
      // menuSettingsDefinePassword
      // 
      this.menuSettingsDefinePassword.Image = DefaultResources.preferences_password_16x16;
      this.menuSettingsDefinePassword.Name = "menuSettingsDefinePassword";
      this.menuSettingsDefinePassword.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsDefinePassword.Text = "Set Main Password";
      this.menuSettingsDefinePassword.Click += new System.EventHandler(this.menuSettingsDefinePassword_Click);
      // 
      // menuSettingsShowDChannelTraces
      // 
      this.menuSettingsShowDChannelTraces.Checked = true;
      this.menuSettingsShowDChannelTraces.CheckState = System.Windows.Forms.CheckState.Checked;
      this.menuSettingsShowDChannelTraces.Name = "menuSettingsShowDChannelTraces";
      this.menuSettingsShowDChannelTraces.Size = new System.Drawing.Size(201, 22);
      this.menuSettingsShowDChannelTraces.Text = "Show D Channel Traces";
      this.menuSettingsShowDChannelTraces.Click += new System.EventHandler(this.menuSettingsShowDChannelTraces_Click);
      // 
      // menuItemHelp
      // 
      this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpContent,
            this.menuHelpAbout,
            this.menuHelpWebsite});
      this.menuItemHelp.Name = "menuItemHelp";
      this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
      this.menuItemHelp.Text = "Help";
      // 
      // menuHelpContent
      // 
      this.menuHelpContent.Image = DefaultResources.help_content_16x16;
      this.menuHelpContent.Name = "menuHelpContent";
      this.menuHelpContent.Size = new System.Drawing.Size(117, 22);
      this.menuHelpContent.Text = "Content";
      this.menuHelpContent.Click += new System.EventHandler(this.menuHelpContent_Click);
      // 
      // menuHelpAbout
      // 
      this.menuHelpAbout.Image = DefaultResources.help_about_16x16;
      this.menuHelpAbout.Name = "menuHelpAbout";
      this.menuHelpAbout.Size = new System.Drawing.Size(117, 22);
      this.menuHelpAbout.Text = "About";
      this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
      // 
      // menuHelpWebsite
      // 
      this.menuHelpWebsite.Image = DefaultResources.help_website_16x16;
      this.menuHelpWebsite.Name = "menuHelpWebsite";
      this.menuHelpWebsite.Size = new System.Drawing.Size(117, 22);
      this.menuHelpWebsite.Text = "Website";
      this.menuHelpWebsite.Click += new System.EventHandler(this.menuHelpWebsite_Click);
      // 
      // menuItemNotificationFlag
      // 
      this.menuItemNotificationFlag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.menuItemNotificationFlag.Image = DefaultResources.flag_32x32;
      this.menuItemNotificationFlag.Name = "menuItemNotificationFlag";
      this.menuItemNotificationFlag.Size = new System.Drawing.Size(28, 20);
      this.menuItemNotificationFlag.Visible = false;
      this.menuItemNotificationFlag.Click += new System.EventHandler(this.menuNotificationFlag_Click);
      // 
      // statusStrip
      // 
      this.statusStrip.BackgroundImage = DefaultResources.themeStatusStripBackgroundImage;
      this.statusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.statusStrip.Location = new System.Drawing.Point(0, 345);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(567, 22);
      this.statusStrip.TabIndex = 4;
      this.statusStrip.Text = "statusStrip1";
      // 
      // toolStrip
      // 
      this.toolStrip.AutoWrapText = true;
      this.toolStrip.CanOverflow = false;
      this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStrip.EqualButtonSize = true;
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(28, 28);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOpen,
            this.buttonSave,
            this.buttonDelete,
            this.buttonMail});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.toolStrip.Size = new System.Drawing.Size(567, 50);
      this.toolStrip.TabIndex = 5;
      this.toolStrip.Text = "toolStrip";
      // 
      // buttonOpen
      // 
      this.buttonOpen.Image = DefaultResources.document_view_32x32;
      this.buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonOpen.Name = "buttonOpen";
      this.buttonOpen.Size = new System.Drawing.Size(40, 47);
      this.buttonOpen.Text = "Open";
      this.buttonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
      // 
      // buttonSave
      // 
      this.buttonSave.Image = DefaultResources.document_save_32x32;
      this.buttonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(51, 47);
      this.buttonSave.Text = "Archive";
      this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.buttonSave.Click += new System.EventHandler(this.buttonArchive_Click);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Image = DefaultResources.document_delete_32x32;
      this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(44, 47);
      this.buttonDelete.Text = "Delete";
      this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonMail
      // 
      this.buttonMail.Image = DefaultResources.mail_send_32x32;
      this.buttonMail.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.buttonMail.Name = "buttonMail";
      this.buttonMail.Size = new System.Drawing.Size(34, 47);
      this.buttonMail.Text = "Mail";
      this.buttonMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
      // 
      // tableLayoutPanelToolStrip
      // 
      this.tableLayoutPanelToolStrip.AutoSize = true;
      this.tableLayoutPanelToolStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelToolStrip.ColumnCount = 1;
      this.tableLayoutPanelToolStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelToolStrip.Controls.Add(this.toolStrip, 0, 0);
      this.tableLayoutPanelToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanelToolStrip.Location = new System.Drawing.Point(0, 24);
      this.tableLayoutPanelToolStrip.MinimumSize = new System.Drawing.Size(0, 48);
      this.tableLayoutPanelToolStrip.Name = "tableLayoutPanelToolStrip";
      this.tableLayoutPanelToolStrip.RowCount = 1;
      this.tableLayoutPanelToolStrip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelToolStrip.Size = new System.Drawing.Size(567, 50);
      this.tableLayoutPanelToolStrip.TabIndex = 6;
      // 
      // imageListPlayStop
      // 
      this.imageListPlayStop.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageListPlayStop.ImageSize = new System.Drawing.Size(16, 16);
      this.imageListPlayStop.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // backgroundWorkerFillTreeView
      // 
      this.backgroundWorkerFillTreeView.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFillTreeView_DoWork);
      // 
      // TracesControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanelContent);
      this.Controls.Add(this.tableLayoutPanelToolStrip);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.menuStrip);
      this.Name = "TracesControl";
      this.Size = new System.Drawing.Size(567, 367);
      this.tableLayoutPanelContent.ResumeLayout(false);
      this.splitContainerV.Panel1.ResumeLayout(false);
      this.splitContainerV.Panel2.ResumeLayout(false);
      this.splitContainerV.Panel2.PerformLayout();
      this.splitContainerV.ResumeLayout(false);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.tableLayoutPanelToolStrip.ResumeLayout(false);
      this.tableLayoutPanelToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
