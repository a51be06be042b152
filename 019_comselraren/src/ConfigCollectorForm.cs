/*
 * Lets the user list, add, edit and remove collector transfer sets, each a CollectorParameters
 * object kept in the Tag of a row in listViewServers. The constructor loads rows from registry
 * values collector\000, collector\001 and so on, stopping at the first empty value or
 * IllegalQuery. Apply writes the rows back in list order and deletes the slots after them. Add and
 * Edit reopen a CollectorSettingsForm until the entry no longer clashes with a moving source, and
 * every list change rechecks the license, which toggles Add and Unlock. A communication failure
 * logs out through the parent ConfigForm and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using com.selraren.Licensing;
using L = com.selraren.Localization;

namespace com.selraren
{
	/// <summary>
	/// This form is used to manage the transfer sets of the collector service.
	/// </summary>
	public class ConfigCollectorForm : BaseForm, ILocalizableComponent
	{
		/// <summary>
		/// Upper bound on registry slots read, written or deleted, and on the transfer sets the
		/// license check allows; slot names use three digits ("d3"), so 000 to 999 fit.
		/// </summary>
		const int maxCollectors = 1000;

		ConfigForm config;
		IRemoteFileAccess remoteFileAccess;
		IRegistry reg;
		IRecordingServiceControl recordingServiceControl;
		Release rel;
		int serverParamsSchemaVersion;
		HelpBrowser helpBrowser;
		object databasesLock;
		/// <summary>
		/// Created in the constructor before LoadSettings, because CollectorParameters and
		/// createListViewItem use it to resolve destination database indexes to names.
		/// </summary>
		StorageManagerForm storageManager;
		L.AutoUpdater localizationUpdater;

		private System.ComponentModel.IContainer components;
		private ThemedButton buttonRemove;
		private ThemedButton buttonCancel;
		private ThemedButton buttonAdd;
		private ThemedButton buttonApply;
		private TableLayoutPanel tableLayoutPanelDialog;
		private TableLayoutPanel tableLayoutPanelApplyCancel;
		private TableLayoutPanel tableLayoutPanelServers;
		private TableLayoutPanel tableLayoutPanelButtons;
		private ThemedButton buttonEdit;
		private ListView listViewServers;
		private ColumnHeader columnHeaderMode;
		private ColumnHeader columnHeaderSource;
		private ColumnHeader columnHeaderDestination;
		private ThemedButton buttonUnlock;
		private TableLayoutPanel tableLayoutPanelAddUnlock;

		Licensing.LicenseManagement licensing = Licensing.LicenseManagement.Instance;
		/// <summary>
		/// Licensing handles from AllocResource, one per granted transfer set;
		/// checkCollectorLicense prunes and extends them, and Dispose frees them.
		/// </summary>
		List<UInt64> resourceHandles = new List<UInt64>();

		delegate void ApplyDatabaseQueryResults(bool ok, string[] databases);
		delegate void QueryDataBases(bool synchronous);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="config">Parent object</param>
		/// <param name="remoteFileAccess">class that provides remote file access methods</param>
		/// <param name="reg">class that provides an interface to the registry</param>
		/// <param name="recordingServiceControl">class that provides an interface to the recording service control</param>
		/// <param name="rel">class that describes the release</param>
		/// <param name="serverParamsSchemaVersion">The version of the server storage database schema.</param>
		/// <param name="helpBrowser">class that provides an embedded help browser</param>
		public ConfigCollectorForm(ConfigForm config, IRemoteFileAccess remoteFileAccess, IRegistry reg, IRecordingServiceControl recordingServiceControl, Release rel, int serverParamsSchemaVersion, HelpBrowser helpBrowser)
		{
			this.config = config;
			this.remoteFileAccess = remoteFileAccess;
			this.reg = reg;
			this.recordingServiceControl = recordingServiceControl;
			this.rel = rel;
			this.serverParamsSchemaVersion = serverParamsSchemaVersion;
			this.helpBrowser = helpBrowser;

			this.Icon = ((System.Windows.Forms.Form)config).Icon;

			InitializeComponent();
			localizationUpdater = new L.AutoUpdater(this);

			storageManager = new StorageManagerForm(
				helpBrowser,
				reg,
				remoteFileAccess,
				null,
				this,
				rel,
				serverParamsSchemaVersion,
				true);

			// Must follow InitializeComponent and the storageManager creation, since it fills
			// listViewServers and builds parameters against storageManager.
			LoadSettings();

			databasesLock = new object();

			// Add starts disabled in the designer, so without this first check it would stay
			// disabled even when a license allows more sets.
			checkCollectorLicense(listViewServers.Items.Count);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}

			// Handles are freed whatever the disposing flag is, not only on an explicit Dispose.
			foreach(UInt64 rsh in resourceHandles) {
				licensing.FreeResource(rsh);
			}
			resourceHandles.Clear();

			base.Dispose( disposing );
		}

		/// <summary>
		/// Column headers are looked up in the "collector" context, while the title and buttons use
		/// the default context.
		/// </summary>
		public void LocalizeComponent() {
			// set component text
			this.Text = L.sOf("Configure Collector Service Transfer Sets");
			buttonAdd.Text = L.sOf("Add");
			buttonEdit.Text = L.sOf("Edit");
			buttonRemove.Text = L.sOf("Remove");
			buttonCancel.Text = L.sOf("Cancel");
			buttonApply.Text = L.sOf("Apply");
			buttonUnlock.Text = L.sOf("Unlock");
			columnHeaderMode.Text = L.sOf("collector", "Mode");
			columnHeaderSource.Text = L.sOf("collector", "Source");
			columnHeaderDestination.Text = L.sOf("collector", "Destination");
		}

		/// <summary>
		/// List of all collectors
		/// </summary>
		public CollectorParameters[] Collectors {
			// Rows whose Tag is not a CollectorParameters are skipped; a new array is built on
			// each call, in list order.
			get {
				List<CollectorParameters> collectors = new List<CollectorParameters>();
				CollectorParameters c;

				foreach (ListViewItem lvi in listViewServers.Items) {
					c = lvi.Tag as CollectorParameters;
					if (c != null) {
						collectors.Add(c);
					}
				}

				return collectors.ToArray();
			}
		}

		void LoadSettings()
		{
			try {
				// try to retrieve settings for all collectors from registry
				int lastCollectorUsedStorageManagerIdx = reg.GetInt("DirIdx");
				for (int idx = 0; idx < maxCollectors; idx++) {
					try {
						// try to load in active directory
						string s = reg.GetString(@"collector\" + idx.ToString("d3"));
						if (s == null || s.Length == 0) {
							break;
						}
						// try to parse and create a parameter instance
						CollectorParameters collectorParameters = new CollectorParameters(storageManager, s, lastCollectorUsedStorageManagerIdx);
						// display
						listViewServers.Items.Add(createListViewItem(collectorParameters));
					} catch (IllegalQuery) {
						break;	// exit loop if all server have been read
					}
				}
			}
			catch (IllegalQuery) {
				communicationFailure();
			}
			catch (CommunicationFailureException) {
				communicationFailure();
			}
		}

		// returns true if the source database is used multiple times
		// in the list of active sources AND (!collectorParameters.CopyRecordings or !existing.CopyRecordings)
		// If optional parameter ignoredCollectorParameters is set it is ignored, which can be used to check for
		// duplicates after editing a file
		bool isMultipleMovingSourceDatabase(CollectorParameters collectorParameters, CollectorParameters ignoredCollectorParameters)
		{
			// Example: an existing copy row and a new move entry with the same source give true,
			// because one of them moves; two copies of the same source give false. During an edit,
			// the row equal to ignoredCollectorParameters is skipped so that the entry does not
			// clash with itself.
			bool foundAtLeastOne = false;

			CollectorParameters cpByCpInstance;
			foreach(ListViewItem lvi in listViewServers.Items) {
				cpByCpInstance = lvi.Tag as CollectorParameters;
				// if the same source connection
				if (cpByCpInstance.isSameSource(collectorParameters)) {
					// if at least one is moving
					if (!cpByCpInstance.CopyRecordings || !collectorParameters.CopyRecordings) {
						// but skip existing instance if argument is not null
						if (ignoredCollectorParameters != null) {
							// skip if found match, but don't stop check here, continue,
							// and check if there are more matchings that aren't ignored
							if (cpByCpInstance == ignoredCollectorParameters) {
								continue;
							} else {
								foundAtLeastOne = true;
								break;
							}
						} else {	// if not ignoring args, just return
							foundAtLeastOne = true;
							break;
						}
					}
				}
			}

			return foundAtLeastOne;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			using (CollectorSettingsForm csf = new CollectorSettingsForm(
				config,
				remoteFileAccess,
				storageManager,
				reg,
				rel,
				serverParamsSchemaVersion,
				helpBrowser)) {
				bool showDialog;
				// After a rejected entry, the same dialog instance is shown again; Cancel leaves
				// the loop with nothing added.
				do {
					showDialog = false;
					if (csf.ShowDialog(this) == DialogResult.OK) {
						CollectorParameters collectorParameters = new CollectorParameters(
							storageManager,
							csf.SourceHostname,
							csf.SourceHostPort,
							csf.SourceDatabase,
							csf.DestinationDatabaseIdx,
							csf.CopyRecordings);

						if (isMultipleMovingSourceDatabase(collectorParameters, null)) {
							MessageSheet.Show(this, L.sOf("The list of active source databases already contains this database."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							showDialog = true;
						} else {
							listViewServers.Items.Add(createListViewItem(collectorParameters));
						}
					}
				} while (showDialog);
			}
			// Runs even when the dialog was cancelled, so Add and Unlock always match the current
			// row count.
			checkCollectorLicense(listViewServers.Items.Count);
		}

		// creates the list view item for collector parameters
		ListViewItem createListViewItem(CollectorParameters newItem)
		{
			// Columns are mode (copy or move), source as host:port:database, and the destination
			// name resolved by index. The Tag set below is what Collectors, Edit, the duplicate
			// check and Apply read back.
			ListViewItem lvi = new ListViewItem(
				new string[] {
					newItem.CopyRecordings ? L.sOf("copy") : L.sOf("move"),
					newItem.SourceHostname + ":" + newItem.SourceHostPort + ":" + newItem.SourceDatabase,
					storageManager.getDatabaseName(newItem.DestinationDatabaseIdx)
				}
			);
			lvi.Tag = newItem;

			return lvi;
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			// MultiSelect is off in the designer, so this only rules out an empty selection.
			if (listViewServers.SelectedItems.Count == 1) {
				using (CollectorSettingsForm csf = new CollectorSettingsForm(
					config,
					remoteFileAccess,
					storageManager,
					reg,
					rel,
					serverParamsSchemaVersion,
					helpBrowser)) {
					// This original object is passed as the ignored entry to
					// isMultipleMovingSourceDatabase, so an unchanged source is not reported as a
					// duplicate.
					CollectorParameters collectorParameters = listViewServers.SelectedItems[0].Tag as CollectorParameters;

					csf.SourceHostname = collectorParameters.SourceHostname;
					csf.SourceHostPort = collectorParameters.SourceHostPort;
					csf.SourceDatabase = collectorParameters.SourceDatabase;
					csf.DestinationDatabaseIdx = collectorParameters.DestinationDatabaseIdx;
					csf.CopyRecordings = collectorParameters.CopyRecordings;

					bool showDialog;
					do {
						showDialog = false;
						if (csf.ShowDialog(this) == DialogResult.OK) {
							CollectorParameters newCollectorParameters = new CollectorParameters(
								storageManager,
								csf.SourceHostname,
								csf.SourceHostPort,
								csf.SourceDatabase,
								csf.DestinationDatabaseIdx,
								csf.CopyRecordings);

							if (isMultipleMovingSourceDatabase(newCollectorParameters, collectorParameters)) {
								MessageSheet.Show(this, L.sOf("The list of active source databases already contains this database."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								showDialog = true;
							} else {
								// The row is replaced at the same index instead of being changed
								// in place, which keeps list order and so the registry slot order
								// Apply writes. Example: with 3 rows and index 2 edited, the count
								// after removal is 2, so 2 < 2 fails and the new row is appended.
								int edited = listViewServers.SelectedItems[0].Index;
								listViewServers.Items.RemoveAt(edited);	// remove edited item
								if (edited < listViewServers.Items.Count) {
									listViewServers.Items.Insert(edited, createListViewItem(newCollectorParameters));
								} else {
									listViewServers.Items.Add(createListViewItem(newCollectorParameters));
								}
							}
						}
					} while (showDialog);
				}
			}
			checkCollectorLicense(listViewServers.Items.Count);
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// After a removal, the row now at the same index is selected, or the previous row if
			// the last one went. Example: 3 rows with index 2 removed leave 2 rows, and index 1 is
			// selected. A single remaining row is removed without reselecting.
			if (listViewServers.Items.Count>0 && listViewServers.SelectedItems.Count>0) {
				if (listViewServers.Items.Count == 1) {
					listViewServers.Items.RemoveAt(0);
				} else {
					int selectedIndex = listViewServers.SelectedItems[0].Index;

					// remove the selected item
					listViewServers.Items.RemoveAt(selectedIndex);

					// select a new item, if there are any left
					if (listViewServers.Items.Count > 0) { 

						if (listViewServers.Items.Count > selectedIndex) {
							listViewServers.Items[selectedIndex].Selected = true;
						} else {
							listViewServers.Items[selectedIndex - 1].Selected = true;
						}
					}
				}
			}
			checkCollectorLicense(listViewServers.Items.Count);
		}

		private void buttonDone_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			try {
				// write all collectors into registry
				int idx = 0;
				// idx is shared with the next loop so that deletion starts at the first slot after
				// the last one written. Example: 2 rows write 000 and 001, then 002 onward are
				// deleted until DeleteValue throws IllegalQuery.
				for (; idx < listViewServers.Items.Count; idx++) {
					CollectorParameters collectorParameters = listViewServers.Items[idx].Tag as CollectorParameters;
					reg.SetString(@"collector\" + idx.ToString("d3"), collectorParameters.toClientInfoString());
				}

				// delete all other that might be stored
				for(; idx<maxCollectors; idx++) {
					try {
						reg.DeleteValue(@"collector\" + idx.ToString("d3"));
					} catch (IllegalQuery) {
						break;
					}
				}
			}
			catch (CommunicationFailureException) {
				communicationFailure();
			}
			// Runs on every path, including after communicationFailure has already closed the
			// form; Cancel closes without writing anything.
			this.Close();
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
			try {
				// The wizard is limited to the multiple-transfer-sets license type, bound to the
				// recording service's system id. The bare catch treats any exception, including
				// one from GetSystemId, as a communication failure.
				using (LicenseWizardForm lwf = new LicenseWizardForm(
    					new LicenseWizardForm.AllowedLicenseTypeCollection {
							new LicenseWizardForm.AllowedLicenseType(LicenseType.RxUIServerMultipleTransferSets) {
								Bindings = new BindingCollection(
									new SystemIdBinding(recordingServiceControl.GetSystemId()))
							}
						},
    					this,
						recordingServiceControl,
						serverParamsSchemaVersion,
						rel,
						helpBrowser)) {

    				lwf.ShowDialog(this);

					// Rechecks after the wizard so that a newly entered license can enable Add
					// right away.
					checkCollectorLicense(listViewServers.Items.Count);
				}
			}
			catch {
				communicationFailure();
			}
		}

		// checks license, disables the Add button and shows the Unlock button if no more collector is allowed
		// returns true if another CP is allowed
		private bool checkCollectorLicense(int usedTransferSets)
		{
			bool ret = false;
			// Asks for one more than the used count, so the result tells whether another set may
			// be added.
			int requestedTransferSets = usedTransferSets + 1;
			bool checkColLicense = false;

			// checkColLicense stays false unless the lambda passed to Theming.setProperty is
			// called with true; when it is false, only the maxCollectors cap applies.
			Theming.setProperty((v) => {
				checkColLicense = v;
			}, DefaultResources.configCheckColsUnlockCode);

			if (checkColLicense) {
				// remove obsolete ones
				List<UInt64> toRemove = new List<UInt64>();
				foreach(UInt64 rsh in resourceHandles) {
					if (!licensing.CheckResource(rsh)) {
						toRemove.Add(rsh);
						licensing.FreeResource(rsh);
					}
				}
				// Removal runs in a second loop because resourceHandles cannot be changed while it
				// is being enumerated.
				foreach(UInt64 rsh in toRemove) {
					resourceHandles.Remove(rsh);
				}

				// allocate new requested ones
				for(int idx=resourceHandles.Count; idx<requestedTransferSets; idx++) {
					UInt64 rsh = licensing.AllocResource(ResourceType.CollectorTransferSet, idx.ToString(), null, null);
					// stop allocation if not available
					// this should break immediately, if there are non left
					if (rsh == 0) {
						break;
					}
					resourceHandles.Add(rsh);
				}

			    // check if #tr-sets smaller
				ret = (resourceHandles.Count >= requestedTransferSets);
			}
			else {
				ret = true;
			}

			// Example: 1000 rows request 1001, which fails even when licensing allows it.
			ret = ret && requestedTransferSets <= maxCollectors;

			showUnlockButton(!ret);

			return ret;
		}

		/// <summary>
		/// Shows the unlock button and disables the Add button,
		/// if <code>show</code> is set to <code>true</code>.
		/// </summary>
		/// <param name="show">if true, the unlock button is shown and Add disabled, if false then it's hidden and Add enabled</param>
		private void showUnlockButton(bool show)
		{
			// if the unlock button is to be displayed, disable the Add button
			buttonAdd.Enabled = !show;
			// if the unlock button is to be displayed, allow the Add button to shrink
			Size s = buttonEdit.MinimumSize;
			// Add normally takes Edit's minimum size so it lines up with Edit and Remove; its
			// width drops to zero when Unlock shares the row.
			if (show) s.Width = 0;
			buttonAdd.MinimumSize = s;
			// and then show / hide it
			buttonUnlock.Visible = show;
		}

		private void Collector_HelpRequested(object sender, HelpEventArgs hlpevent) {
			helpBrowser.Navigate("index.html");
		}

		/// <summary>
		/// The parent's logout runs first, then this form closes; callers treat the failure as
		/// ending the session.
		/// </summary>
		void communicationFailure() {
			config.logoutWithFailure();
			this.Close();
		}

		private void listViewServers_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Edit and Remove are enabled only with exactly one selected row; the designer starts
			// them disabled.
			buttonEdit.Enabled = buttonRemove.Enabled = listViewServers.SelectedItems.Count == 1;
		}

		private void listViewServers_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking a row runs the same path as Edit, including its single-selection
			// check.
			buttonEdit_Click(sender, e);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout with the list on the left, and Add and Unlock sharing the top cell of
		/// the button column above Edit and Remove. Apply is the AcceptButton and Cancel the
		/// CancelButton, and Add, Edit and Remove start disabled until the license check and
		/// selection events enable them.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonRemove = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.buttonAdd = new ThemedButton();
			this.buttonApply = new ThemedButton();
			this.tableLayoutPanelDialog = new TableLayoutPanel();
			this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
			this.tableLayoutPanelServers = new TableLayoutPanel();
			this.tableLayoutPanelButtons = new TableLayoutPanel();
			this.buttonEdit = new ThemedButton();
			this.listViewServers = new ListView();
			this.columnHeaderMode = new ColumnHeader();
			this.columnHeaderSource = new ColumnHeader();
			this.columnHeaderDestination = new ColumnHeader();
			this.buttonUnlock = new ThemedButton();
			this.tableLayoutPanelAddUnlock = new TableLayoutPanel();
			this.tableLayoutPanelDialog.SuspendLayout();
			this.tableLayoutPanelApplyCancel.SuspendLayout();
			this.tableLayoutPanelServers.SuspendLayout();
			this.tableLayoutPanelButtons.SuspendLayout();
			this.tableLayoutPanelAddUnlock.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonRemove.AutoSize = true;
			this.buttonRemove.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Location = new Point(3, 69);
			this.buttonRemove.MinimumSize = new Size(90, 27);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new Size(94, 27);
			this.buttonRemove.TabIndex = 5;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(607, 28);
			this.buttonCancel.Margin = new Padding(3, 15, 3, 3);
			this.buttonCancel.MinimumSize = new Size(90, 27);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(90, 27);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonDone_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonAdd.AutoSize = true;
			this.buttonAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.Location = new Point(3, 3);
			this.buttonAdd.MinimumSize = new Size(0, 27);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new Size(38, 27);
			this.buttonAdd.TabIndex = 7;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonApply.AutoSize = true;
			this.buttonApply.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonApply.Location = new Point(511, 28);
			this.buttonApply.Margin = new Padding(3, 15, 3, 3);
			this.buttonApply.MinimumSize = new Size(90, 27);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new Size(90, 27);
			this.buttonApply.TabIndex = 8;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
			// 
			// tableLayoutPanelDialog
			// 
			this.tableLayoutPanelDialog.AutoSize = true;
			this.tableLayoutPanelDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelDialog.ColumnCount = 1;
			this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
			this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelServers, 0, 0);
			this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
			this.tableLayoutPanelDialog.Location = new Point(0, 0);
			this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
			this.tableLayoutPanelDialog.Padding = new Padding(9);
			this.tableLayoutPanelDialog.RowCount = 2;
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelDialog.Size = new Size(724, 394);
			this.tableLayoutPanelDialog.TabIndex = 9;
			// 
			// tableLayoutPanelApplyCancel
			// 
			this.tableLayoutPanelApplyCancel.AutoSize = true;
			this.tableLayoutPanelApplyCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelApplyCancel.ColumnCount = 3;
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
			this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanelApplyCancel.Dock = DockStyle.Fill;
			this.tableLayoutPanelApplyCancel.Location = new Point(12, 324);
			this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
			this.tableLayoutPanelApplyCancel.RowCount = 1;
			this.tableLayoutPanelApplyCancel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelApplyCancel.Size = new Size(700, 58);
			this.tableLayoutPanelApplyCancel.TabIndex = 0;
			// 
			// tableLayoutPanelServers
			// 
			this.tableLayoutPanelServers.AutoSize = true;
			this.tableLayoutPanelServers.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelServers.ColumnCount = 2;
			this.tableLayoutPanelServers.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelServers.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelServers.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
			this.tableLayoutPanelServers.Controls.Add(this.listViewServers, 0, 0);
			this.tableLayoutPanelServers.Dock = DockStyle.Fill;
			this.tableLayoutPanelServers.Location = new Point(12, 12);
			this.tableLayoutPanelServers.Name = "tableLayoutPanelServers";
			this.tableLayoutPanelServers.RowCount = 1;
			this.tableLayoutPanelServers.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelServers.Size = new Size(700, 306);
			this.tableLayoutPanelServers.TabIndex = 1;
			// 
			// tableLayoutPanelButtons
			// 
			this.tableLayoutPanelButtons.AutoSize = true;
			this.tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelButtons.ColumnCount = 1;
			this.tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelButtons.Controls.Add(this.buttonEdit, 0, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 1);
			this.tableLayoutPanelButtons.Controls.Add(this.tableLayoutPanelAddUnlock, 0, 0);
			this.tableLayoutPanelButtons.Dock = DockStyle.Fill;
			this.tableLayoutPanelButtons.Location = new Point(600, 0);
			this.tableLayoutPanelButtons.Margin = new Padding(0);
			this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
			this.tableLayoutPanelButtons.RowCount = 2;
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelButtons.Size = new Size(100, 306);
			this.tableLayoutPanelButtons.TabIndex = 2;
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonEdit.AutoSize = true;
			this.buttonEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonEdit.Enabled = false;
			this.buttonEdit.Location = new Point(3, 36);
			this.buttonEdit.MinimumSize = new Size(90, 27);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(94, 27);
			this.buttonEdit.TabIndex = 8;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
			// 
			// listViewServers
			// 
			this.listViewServers.Columns.AddRange(new ColumnHeader[] {
				this.columnHeaderMode,
				this.columnHeaderSource,
				this.columnHeaderDestination});
			this.listViewServers.Dock = DockStyle.Fill;
			this.listViewServers.FullRowSelect = true;
			this.listViewServers.HideSelection = false;
			this.listViewServers.Location = new Point(3, 3);
			this.listViewServers.MultiSelect = false;
			this.listViewServers.Name = "listViewServers";
			this.listViewServers.Size = new Size(594, 300);
			this.listViewServers.TabIndex = 3;
			this.listViewServers.UseCompatibleStateImageBehavior = false;
			this.listViewServers.View = View.Details;
			this.listViewServers.SelectedIndexChanged += new EventHandler(this.listViewServers_SelectedIndexChanged);
			this.listViewServers.DoubleClick += new EventHandler(this.listViewServers_DoubleClick);
			// 
			// columnHeaderMode
			// 
			this.columnHeaderMode.Text = "Mode";
			// 
			// columnHeaderSource
			// 
			this.columnHeaderSource.Text = "Source";
			this.columnHeaderSource.Width = 300;
			// 
			// columnHeaderDestination
			// 
			this.columnHeaderDestination.Text = "Destination";
			this.columnHeaderDestination.Width = 200;
			// 
			// buttonUnlock
			// 
			this.buttonUnlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonUnlock.AutoSize = true;
			this.buttonUnlock.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.buttonUnlock.Location = new Point(44, 3);
			this.buttonUnlock.Margin = new Padding(0, 3, 3, 3);
			this.buttonUnlock.MinimumSize = new Size(0, 27);
			this.buttonUnlock.Name = "buttonUnlock";
			this.buttonUnlock.Size = new Size(53, 27);
			this.buttonUnlock.TabIndex = 2;
			this.buttonUnlock.Text = "Unlock";
			this.buttonUnlock.UseVisualStyleBackColor = true;
			this.buttonUnlock.Click += new EventHandler(this.buttonUnlock_Click);
			// 
			// tableLayoutPanelAddUnlock
			// 
			this.tableLayoutPanelAddUnlock.AutoSize = true;
			this.tableLayoutPanelAddUnlock.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelAddUnlock.ColumnCount = 2;
			this.tableLayoutPanelAddUnlock.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelAddUnlock.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelAddUnlock.Controls.Add(this.buttonAdd, 0, 0);
			this.tableLayoutPanelAddUnlock.Controls.Add(this.buttonUnlock, 1, 0);
			this.tableLayoutPanelAddUnlock.Dock = DockStyle.Fill;
			this.tableLayoutPanelAddUnlock.Location = new Point(0, 0);
			this.tableLayoutPanelAddUnlock.Margin = new Padding(0);
			this.tableLayoutPanelAddUnlock.Name = "tableLayoutPanelAddUnlock";
			this.tableLayoutPanelAddUnlock.RowCount = 1;
			this.tableLayoutPanelAddUnlock.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelAddUnlock.Size = new Size(100, 33);
			this.tableLayoutPanelAddUnlock.TabIndex = 9;
			// 
			// ConfigCollectorForm
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(724, 394);
			this.Controls.Add(this.tableLayoutPanelDialog);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(420, 341);
			this.Name = "configCollector";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Text = "Collector";
			this.HelpRequested += new HelpEventHandler(this.Collector_HelpRequested);
			this.tableLayoutPanelDialog.ResumeLayout(false);
			this.tableLayoutPanelDialog.PerformLayout();
			this.tableLayoutPanelApplyCancel.ResumeLayout(false);
			this.tableLayoutPanelApplyCancel.PerformLayout();
			this.tableLayoutPanelServers.ResumeLayout(false);
			this.tableLayoutPanelServers.PerformLayout();
			this.tableLayoutPanelButtons.ResumeLayout(false);
			this.tableLayoutPanelButtons.PerformLayout();
			this.tableLayoutPanelAddUnlock.ResumeLayout(false);
			this.tableLayoutPanelAddUnlock.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
