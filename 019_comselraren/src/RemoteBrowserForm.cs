/*
 * Shows a dialog with a tree of a remote machine's volumes and folders, plus files in file mode,
 * and returns the path the user picks through IRemoteFileAccess. The tree fills lazily: an
 * unlisted node carries a dummy child, and Populate replaces it with real entries when
 * BeforeExpand, AfterSelect or ExpandPath reaches the node. Paths come from TreeNode.FullPath with
 * the host prefix cut off by hostLength, and those cut paths go to the remote calls and into
 * tmpSelectedItem. Selecting a node or typing a file name updates tmpSelectedItem and the OK
 * button, and clicking OK copies it to SelectedItem. Changing the file-type filter rebuilds the
 * whole tree and reopens the previously selected path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace com.selraren
{
    public class RemoteBrowserForm : SheetForm, ILocalizableComponent
    {
        public enum BrowserType { FolderBrowser, FileBrowser }

        #region Private helpers

        private class NodeTag
        {
            public enum NodeType { Dummy, Unknown, File, Folder, Drive, Computer }
            /// <summary>
            /// Set when the node's children have been listed, so Populate queries the remote side
            /// at most once per node until the tree is rebuilt.
            /// </summary>
            public bool Populated { get; set; }
            public NodeType Type { get; set; }
            public NodeTag(NodeType type) { Type = type; }
        }

        /// <summary>
        /// One entry of the file-type combo box: the text shown to the user and the wildcard
        /// pattern that MatchFilePattern applies to file names.
        /// </summary>
        public class FilterItem
        {
            public string description;
            public string pattern;

            public FilterItem(string description, string pattern)
            {
                this.description = description;
                this.pattern = pattern;
            }

            public override string ToString()
            {
                return description;
            }
        }

        #endregion

        #region Initialization/Shutdown

        /// <summary>
        /// Initializes a new instance of the RemoteBrowserForm class.
        /// </summary>
        public RemoteBrowserForm(BrowserType type,
            string title, Icon icon, IRemoteFileAccess remoteFileAccess, string currentFolder, string filter, bool allowEditFileName)
        {
            InitializeComponent();
            // The updater is kept in a field for the life of the form.
            localizationUpdater = new L.AutoUpdater(this);

            Text = title;
            Icon = icon;

            // Images are added in the same order as the imageIdx constants (0 to 5), so
            // SetImageIdx's indexes point at the right pictures.
            imageList.Images.Add(DefaultResources.new_document);
            imageList.Images.Add(DefaultResources.computer);
            imageList.Images.Add(DefaultResources.hard_drive);
            imageList.Images.Add(DefaultResources.folder_closed);
            imageList.Images.Add(DefaultResources.folder_open);
            imageList.Images.Add(DefaultResources.file);

            this.remoteFileAccess = remoteFileAccess;
            this.buttonOK.Enabled = false;
            // FullPath, ExpandPath and the remote path strings all rely on this separator.
            this.treeView.PathSeparator = new string(System.IO.Path.DirectorySeparatorChar, 1);

            if (type == BrowserType.FileBrowser)
            {
                isFileBrowser = true;
                if (string.IsNullOrEmpty(filter))
                    filter = "All files (*.*) |*.*";

                // The filter alternates description and pattern, so an odd number of parts throws.
                // For example, the default "All files (*.*) |*.*" splits into ["All files (*.*) ",
                // "*.*"].
                string[] splitted = filter.Split('|');
                if (splitted.Length % 2 != 0)
                    throw new System.Data.SyntaxErrorException();

                for (int i = 0; i < splitted.Length; i += 2)
                    comboBoxFileType.Items.Add(new FilterItem(splitted[i], splitted[i + 1]));
                // Nothing is rebuilt here: the handler only acts when the tree already has nodes,
                // and PopulateRoot has not run yet.
                comboBoxFileType.SelectedIndex = 0; // this will call 'comboBoxFileType_SelectedIndexChanged'

                comboBoxFileType.Visible = true;
                this.tableLayoutPanelFileName.Visible = allowEditFileName;
            }
            else
            {
                isFileBrowser = false;
                buttonCreateFolder.Visible = true;
                tableLayoutPanelFileName.Visible = false;

            }

            // Relayouts the auto-sized panels after the visibility changes above.
            PerformLayout();

            // The finally block restores the cursor even if a remote call throws while the tree is
            // built.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                PopulateRoot();

                ExpandPath(currentFolder);
                treeView.Focus();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public void LocalizeComponent()
        {
            this.buttonCreateFolder.Text = L.SOf("Create new folder");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.labelFileName.Text = L.SOf("File name");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Folders switch between the open and closed icon with their expanded state, which is why
        /// AfterExpand and AfterCollapse call this again. Dummy and Unknown nodes get the file
        /// icon.
        /// </summary>
        private void SetImageIdx(TreeNode node)
        {
            int idx;
            switch (((NodeTag) node.Tag).Type)
            {
                case NodeTag.NodeType.Computer: idx = imageIdxComputer; break;
                case NodeTag.NodeType.Drive: idx = imageIdxDrive; break;
                case NodeTag.NodeType.Folder: idx = node.IsExpanded ? imageIdxFolderOpen : imageIdxFolderClosed; break;
                case NodeTag.NodeType.File: idx = imageIdxFile; break;
                default: idx = imageIdxFile; break;
            }

            node.SelectedImageIndex = node.ImageIndex = idx;
        }

        private void PopulateRoot()
        {
            TreeNode node = new TreeNode(remoteFileAccess.Host);
            NodeTag tag = new NodeTag(NodeTag.NodeType.Computer);
            node.Tag = tag;
            SetImageIdx(node);
            // hostLength is the number of leading FullPath characters to drop to get a remote
            // path. It starts as the host name's length and grows by one for the separator when
            // volumes exist. For example, host "srv" (3) with volumes becomes 4, so "srv\C:\data"
            // maps to "C:\data".
            hostLength = remoteFileAccess.Host.Length;
            treeView.Nodes.Add(node);

            string[] volumeNames = remoteFileAccess.VolumeNames().ToArray();
            // A single empty volume name means the host has no volumes. The root is then left
            // unpopulated, so Populate later lists folders directly under the host with the remote
            // path "".
            if (volumeNames.Length == 1 && volumeNames[0] == "")
                return;
            tag.Populated = true;
            hostLength++;

            // Volumes, folders and files are each sorted with culture-sensitive string CompareTo
            // before they are added.
            Array.Sort(volumeNames, (s1, s2) => s1.CompareTo(s2));
            foreach (var volumeName in volumeNames)
            {
                TreeNode child = new TreeNode(volumeName) 
                    { Tag = new NodeTag(NodeTag.NodeType.Drive) };
                SetImageIdx(child);
                node.Nodes.Add(child);

                if (child.IsExpanded)
                    Populate(child);
                else
                {
                    // The dummy child gives the node an expand button. Populate clears it when the
                    // node is listed.
                    TreeNode dummy = new TreeNode("") { Tag = new NodeTag(NodeTag.NodeType.Dummy) };
                    child.Nodes.Add(dummy);
                }

                // Selects the first volume only. Setting SelectedNode raises AfterSelect, which
                // populates that volume.
                if (treeView.SelectedNode == null)
                    treeView.SelectedNode = child;
            }
        }

        /// <summary>
        /// Walks the path one segment at a time from the root, matching child Text exactly, and
        /// populates and expands each match. It stops at the first segment with no match, leaving
        /// the deepest matched node selected. For example, "C:\data\x" with no "x" under "data"
        /// ends on "data".
        /// </summary>
        private void ExpandPath(string path)
        {
            string[] expandNodes = path.Split(new string[] { treeView.PathSeparator },
                StringSplitOptions.RemoveEmptyEntries);
            TreeNode node = treeView.Nodes[0];

            Populate(node);
            node.Expand();

            foreach (string nodeText in expandNodes)
            {
                bool found = false;
                foreach (TreeNode child in node.Nodes)
                    if (child.Text == nodeText)
                    {
                        node = child;
                        Populate(node);
                        node.Expand();
                        treeView.SelectedNode = node;
                        found = true;
                        break;
                    }
                if (!found)
                    break;
            }
        }

        private void Populate(TreeNode node)
        {
            NodeTag nodeTag = (NodeTag)node.Tag;
            if (nodeTag.Populated)
                return;
            nodeTag.Populated = true;

            // Removes the dummy placeholder before the real children are added.
            node.Nodes.Clear();

            if (nodeTag.Type != NodeTag.NodeType.File)
            {
                string[] directoryNames = remoteFileAccess.DirectoryNames(
                    node.FullPath.Substring(hostLength)).ToArray();

                Array.Sort(directoryNames, (s1, s2) => s1.CompareTo(s2));
                foreach (string directoryName in directoryNames)
                {
                    if (directoryName == "")
                        continue;

                    TreeNode child = new TreeNode(directoryName)
                        { Tag = new NodeTag(NodeTag.NodeType.Folder) };
                    SetImageIdx(child);
                    node.Nodes.Add(child);

                    // A child of an already expanded node is listed at once. Otherwise it gets a
                    // dummy and is listed when first expanded or selected.
                    if (node.IsExpanded)
                        Populate(child);
                    else
                    {
                        TreeNode dummy = new TreeNode("") { Tag = new NodeTag(NodeTag.NodeType.Dummy) };
                        child.Nodes.Add(dummy);
                    }
                }

                // Files are listed only in file mode and only when they pass the current combo box
                // filter.
                if (isFileBrowser)
                {
                    string[] fileNames = remoteFileAccess.FileNames(
                        node.FullPath.Substring(hostLength)).ToArray();

                    Array.Sort(fileNames, (s1, s2) => s1.CompareTo(s2));
                    foreach (string fileName in fileNames)
                    {
                        if (fileName == "" || !MatchFilePattern(fileName))
                            continue;

                        TreeNode child = new TreeNode(fileName) { Tag = new NodeTag(NodeTag.NodeType.File) };
                        SetImageIdx(child);
                        node.Nodes.Add(child);
                    }
                }
            }
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Populate(e.Node);
        }

        public string SelectedItem { get; private set; }

        /// <summary>
        /// Turns the wildcard pattern into a regex by escaping it and then mapping the escaped * to
        /// .* and ? to a single dot. For example, "*.txt" becomes ".*\.txt", matched without regard
        /// to case. A new Regex is built for every file name checked.
        /// </summary>
        private bool MatchFilePattern(string text)
        {
            Regex rx = new Regex(
                Regex.Escape(((FilterItem)comboBoxFileType.SelectedItem).pattern).Replace("\\*", ".*").Replace("\\?",
                    "."), RegexOptions.IgnoreCase);
            return rx.Matches(text).Count > 0;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Populate(e.Node);

            // The root's FullPath is never longer than hostLength, so selecting the host node
            // changes nothing.
            if (e.Node.FullPath.Length > hostLength)
            {
                NodeTag nodeTag = (NodeTag)e.Node.Tag;
                if (isFileBrowser)
                {
                    if (nodeTag.Type == NodeTag.NodeType.File)
                    {
                        textBoxFileName.Text = e.Node.Text;
                        // Recomputes tmpSelectedItem at once, since the TextChanged event does not
                        // fire when the text stays the same.
                        textBoxFileName_TextChanged(textBoxFileName, EventArgs.Empty);
                    }
                    else
                    {
                        // A folder or drive selected in file mode clears the pending choice until
                        // a file name is typed.
                        textBoxFileName.Text = "";
                        tmpSelectedItem = "";
                        buttonOK.Enabled = false;
                    }
                    return;
                }

                // In folder mode only folders and drives can be chosen. The host node is excluded
                // by the length check above.
                if (nodeTag.Type == NodeTag.NodeType.Folder || nodeTag.Type== NodeTag.NodeType.Drive)
                {
                    this.tmpSelectedItem = e.Node.FullPath.Substring(hostLength);
                    buttonOK.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Builds the pending path from the selected node and the typed name. For a file node, the
        /// name replaces the last path segment: "C:\data\a.txt" with "b.txt" gives "C:\data\b.txt".
        /// For a folder or drive, the name is appended after a separator. OK stays enabled only
        /// while the result is non-empty.
        /// </summary>
        private void textBoxFileName_TextChanged(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            tmpSelectedItem = "";
            if (node != null && node.FullPath.Length > hostLength)
            {
                switch (((NodeTag)node.Tag).Type)
                {
                    case NodeTag.NodeType.File:
                        string path = node.FullPath.Substring(hostLength);
                        int lastSlashPos = path.LastIndexOf(treeView.PathSeparator);
                        tmpSelectedItem = lastSlashPos >= 0
                            ? path.Substring(0, lastSlashPos + 1) + textBoxFileName.Text
                            : textBoxFileName.Text;
                        break;
                    case NodeTag.NodeType.Drive:
                    case NodeTag.NodeType.Folder:
                        tmpSelectedItem = node.FullPath.Substring(hostLength) + treeView.PathSeparator +
                                          textBoxFileName.Text;
                        break;
                }
            }

            buttonOK.Enabled = !string.IsNullOrEmpty(tmpSelectedItem);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // buttonOK's DialogResult is OK, so the dialog closes after this copy, and callers
            // read SelectedItem afterwards.
            SelectedItem = tmpSelectedItem;
        }

        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            SetImageIdx(e.Node);
        }

        private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            SetImageIdx(e.Node);
        }

        /// <summary>
        /// Saves the selected path before rebuilding, so the new filter is applied to freshly
        /// listed files. The path is taken after the first backslash: "srv\C:\data" gives
        /// "C:\data", which ExpandPath then reopens.
        /// </summary>
        private void comboBoxFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string currentNode = null;
            if (treeView.SelectedNode != null)
            {
                int startOfFolder = treeView.SelectedNode.FullPath.IndexOf('\\') + 1;
                currentNode = treeView.SelectedNode.FullPath.Substring(startOfFolder);
            }

            if (treeView.Nodes.Count > 0)
            {
                treeView.Nodes.Clear();

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    PopulateRoot();

                    if (currentNode != null)
                        ExpandPath(currentNode);
                    treeView.Focus();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void buttonCreateFolder_Click(object sender, EventArgs e)
        {
            TreeNode newNode = new TreeNode("NewFolder")
                { Tag = new NodeTag(NodeTag.NodeType.Folder) { Populated = true } };
            // The new folder exists only in the tree until the label edit succeeds; MakeDirectory
            // is called from AfterLabelEdit. It is empty, so it is not listed from the server.
            treeView.SelectedNode.Nodes.Add(newNode);
            treeView.SelectedNode = newNode;
            // BeginEdit needs LabelEdit enabled. It is switched off again once the edit is given
            // up or the folder is created.
            treeView.LabelEdit = true;
            newNode.BeginEdit();
        }

        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without a new text, so the unsaved "NewFolder"
            // node is removed and its parent is selected again.
            if (e.Label == null)
            {
                e.CancelEdit = true;
                treeView.LabelEdit = false;
                treeView.SelectedNode = e.Node.Parent;
                // Typically it is not advisable to make this kind of modification within an event handler 
                // that is raised beacause of an alteration in a TreeView. This can consistently lead to an exception. 
                e.Node.Parent.Nodes.Remove(e.Node);
            }
            else
            {
                if (e.Label.Length > 0)
                {
                    if (e.Label.IndexOfAny(new char[] { '@', ';', '*', '!', '?', '#', '\\', '/' }) == -1)
                    {
                        // The node's Text must hold the new name before FullPath is read for
                        // MakeDirectory.
                        e.Node.EndEdit(false);
                        e.Node.Text = e.Label;
                        try
                        {
                            remoteFileAccess.MakeDirectory(e.Node.FullPath.Substring(hostLength));
                            // The new folder becomes the pending choice without a further
                            // selection.
                            tmpSelectedItem = e.Node.FullPath.Substring(hostLength);
                            SetImageIdx(e.Node);
                            treeView.LabelEdit = false;
                        }
                        catch
                        {
                            // Any exception from MakeDirectory shows this message and reopens the
                            // edit, so the user can try another name.
                            MessageSheet.Show(this, "Could not create directory '" + e.Node.FullPath.Substring(hostLength) +
                                "' on machine '" + remoteFileAccess.Host + "'",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            e.CancelEdit = true;
                            e.Node.BeginEdit();
                        }
                    }
                    else
                    {
                        /* Cancel the edit if the label contains an invalid character. */
                        e.CancelEdit = true;
                        MessageSheet.Show(this, "Invalid tree node label.\nThe invalid characters are: '@', ';', '*', '!', '?', '#', '\\', '/'");
                        e.Node.BeginEdit();
                        return;
                    }
                }
                else
                {
                    /* Cancel the edit if no characters were entered. */
                    e.CancelEdit = true;
                    MessageSheet.Show(this, "Invalid tree node label.\nThe label cannot be blank");
                    e.Node.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list created in InitializeComponent, so disposing it also
            // releases that list.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.comboBoxFileType = new ThemedComboBox();
            this.buttonCreateFolder = new ThemedButton();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelFileName = new System.Windows.Forms.TableLayoutPanel();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(12, 12);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size(464, 400);
            this.treeView.TabIndex = 0;
            this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(275, 15);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(371, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxFileType
            // 
            this.comboBoxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFileType.FormattingEnabled = true;
            this.comboBoxFileType.Location = new System.Drawing.Point(118, 15);
            this.comboBoxFileType.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.comboBoxFileType.Name = "comboBoxFileType";
            this.comboBoxFileType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxFileType.TabIndex = 5;
            this.comboBoxFileType.Visible = false;
            this.comboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileType_SelectedIndexChanged);
            // 
            // buttonCreateFolder
            // 
            this.buttonCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCreateFolder.AutoSize = true;
            this.buttonCreateFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCreateFolder.Location = new System.Drawing.Point(3, 15);
            this.buttonCreateFolder.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCreateFolder.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCreateFolder.Name = "buttonCreateFolder";
            this.buttonCreateFolder.Size = new System.Drawing.Size(109, 27);
            this.buttonCreateFolder.TabIndex = 6;
            this.buttonCreateFolder.Text = "Create new folder";
            this.buttonCreateFolder.UseVisualStyleBackColor = true;
            this.buttonCreateFolder.Visible = false;
            this.buttonCreateFolder.Click += new System.EventHandler(this.buttonCreateFolder_Click);
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.treeView, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelFileName, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(488, 501);
            this.tableLayoutPanelDialog.TabIndex = 7;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.tableLayoutPanelButtons, 0, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 452);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(464, 45);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelButtons.ColumnCount = 2;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.Controls.Add(this.comboBoxFileType, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCreateFolder, 0, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(272, 45);
            this.tableLayoutPanelButtons.TabIndex = 4;
            // 
            // tableLayoutPanelFileName
            // 
            this.tableLayoutPanelFileName.AutoSize = true;
            this.tableLayoutPanelFileName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFileName.ColumnCount = 2;
            this.tableLayoutPanelFileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelFileName.Controls.Add(this.labelFileName, 0, 0);
            this.tableLayoutPanelFileName.Controls.Add(this.textBoxFileName, 1, 0);
            this.tableLayoutPanelFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFileName.Location = new System.Drawing.Point(12, 418);
            this.tableLayoutPanelFileName.Name = "tableLayoutPanelFileName";
            this.tableLayoutPanelFileName.RowCount = 1;
            this.tableLayoutPanelFileName.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFileName.Size = new System.Drawing.Size(464, 28);
            this.tableLayoutPanelFileName.TabIndex = 1;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFileName.Location = new System.Drawing.Point(3, 0);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(56, 28);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "File name";
            this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFileName.Location = new System.Drawing.Point(65, 3);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(396, 22);
            this.textBoxFileName.TabIndex = 1;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
            // 
            // remoteBrowser
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(488, 501);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(380, 221);
            this.Name = "remoteBrowser";
            this.Text = "remoteFileBrowser";
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelFileName.ResumeLayout(false);
            this.tableLayoutPanelFileName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The pending choice, updated by selection, the file-name text and folder creation, and
        /// only made public through SelectedItem when OK is clicked.
        /// </summary>
        private string tmpSelectedItem;
        private IRemoteFileAccess remoteFileAccess;
        /// <summary>
        /// Set by PopulateRoot, and valid only once the root node exists.
        /// </summary>
        private int hostLength;
        private bool isFileBrowser;
        private const int imageIdxNew = 0;
        private const int imageIdxComputer = 1;
        private const int imageIdxDrive = 2;
        private const int imageIdxFolderClosed = 3;
        private const int imageIdxFolderOpen = 4;
        private const int imageIdxFile = 5;
        private L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.ImageList imageList;
        private ThemedComboBox comboBoxFileType;
        private ThemedButton buttonCreateFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
    }
}
