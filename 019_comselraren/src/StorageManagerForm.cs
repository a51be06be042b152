/*
 * Lets a user list, add, edit and store up to thirty storage locations, each with a directory or
 * network share, an optional quota in MB and an optional maximum age in days, kept in the settings
 * registry under "folderList" keyed by index. LoadList reads the stored indexes, loads each
 * location through persistence and attaches its owners, the objects that describe who uses it,
 * which feed the list's usage count and tooltip. SaveList drops obsolete entries and writes one
 * pipe-separated string per list item. When the server's parameter schema is below 18, network
 * shares are shown greyed out and cannot be selected. The path models keep a platform-style path
 * and convert it to and from a normalized form for storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace com.selraren
{
	#region Collector Resource Owners

	public class CollectorStorageLocationOwner : ResourceOwner
	{
		private int collectorParameterIdx;

		public CollectorStorageLocationOwner(int collectorParameterIdx, string resource)
		: base(OwnerType.CollectorStorageLocation, resource) {
			this.collectorParameterIdx = collectorParameterIdx;
		}

		/// <summary>
		/// Two owners match only when the base comparison passes and both refer to the same
		/// collector parameter index.
		/// </summary>
		public override bool OwnerEquals(ResourceOwner resourceOwner) {
			bool equality = false;
			if(base.OwnerEquals(resourceOwner)) {
				CollectorStorageLocationOwner rd = resourceOwner as CollectorStorageLocationOwner;
				if(collectorParameterIdx == rd.collectorParameterIdx) {
					equality = true;
				}
			}
			return equality;
		}

		public override string OwnerDescription {
			get {
				return string.Format(L.SOf("collector storage location"));
			}
		}
	}

	public class DefaultStorageLocationOwner : ResourceOwner
	{

		public DefaultStorageLocationOwner(string directory)
		: base(OwnerType.DefaultStorageLocation, directory) { }

		public override string OwnerDescription {
			get {
				return L.SOf("default storage location");
			}
		}
	}

	public class AdminMailAddressOwner : ResourceOwner
	{
		public AdminMailAddressOwner(string resource)
		: base(OwnerType.AdminMailAddress, resource)
		{}

		public override string OwnerDescription {
			get {
				return L.SOf("administrator mail address");
			}
		}
	}

	public class SenderMailAddressOwner : ResourceOwner
	{
		public SenderMailAddressOwner(string resource)
		: base(OwnerType.SenderMailAddress, resource)
		{}

		public override string OwnerDescription {
			get {
				return L.SOf("sender mail address");
			}
		}
	}

	public class CurrentSettingOwner : ResourceOwner {
		/// <summary>
		/// The resource is empty because this owner stands for the location currently selected in
		/// the tool rather than for a stored setting; DetermineUsage adds it.
		/// </summary>
		public CurrentSettingOwner() : base(OwnerType.CurrentSetting, "") { }

		public override string OwnerDescription {
			get {
				return L.SOf("current setting");
			}
		}
	}

	#endregion Collector Ressource Owners

	public class StorageManagerForm : IndexedResourcesManagerForm
	{
		/// <summary>
		/// Exposed as MaxResources, so the base form works with at most 30 locations.
		/// </summary>
		const int maxLocations = 30;

		readonly ConfigDeviceForm						configDevice;
		readonly ICollectorConfigModelProvider			activeCollectorConfigDialog;
		readonly IRemoteFileAccess						remoteFileAccess;

		/// <summary>
		/// Network shares are enabled only when the caller asks for them and the server supports
		/// them; this flag decides whether share entries are greyed out and whether they can be
		/// selected.
		/// </summary>
		private bool									allowNetworkShares;

		private L.AutoUpdater							localizationUpdater;


		/// <summary>
		/// Set as a side effect of ResourceSummary, so it holds the summary of whichever location
		/// was summarized last.
		/// </summary>
		public string SelectedDatabase { get; private set; } = "";

		public StorageManagerForm(HelpBrowser helpBrowser, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, ConfigDeviceForm configDevice, ICollectorConfigModelProvider activeCollectorConfigDialog, ServerVersionModel serverVersion, bool allowNetworkShares)
		:	base(0, helpBrowser, persistence, serverVersion) {

			this.configDevice = configDevice;
			this.activeCollectorConfigDialog = activeCollectorConfigDialog;
			this.remoteFileAccess = remoteFileAccess;

			// Both conditions must hold: a schema of 17 with allowNetworkShares true still gives
			// false.
			this.allowNetworkShares = (serverVersion.ParamsSchema >= 18) ? allowNetworkShares : false;

			// The controls must exist before the localization updater and LoadList touch the
			// column headers and the list view.
			InitializeComponent();

			localizationUpdater = new L.AutoUpdater(this);
			LoadList();
		}

		public override void LocalizeComponent() {
			base.LocalizeComponent();
			this.Text = L.SOf("Storage Manager");
			groupBox.Text = L.SOf("Locations");

			columnHeaderDirectory.Text = L.SOf("Directory");
			columnHeaderQuota.Text = L.SOf("Quota [MB]");
			columnHeaderMaxAge.Text = L.SOf("Max. age [days]");
			columnHeaderUsed.Text = L.SOf("Used");

			// A width of -2 makes the ListView size each column to its newly translated header
			// text.
			columnHeaderMaxAge.Width = -2;
			columnHeaderQuota.Width = -2;
			columnHeaderUsed.Width = -2;
		}

		#region IndexedResourceListForm Specialisation

		public override int MaxResources {
			get {
				return maxLocations;
			}
		}

		protected override ListViewItem CreateListViewItem(IndexedResourceModel resourceInfo) {
			LocationResourceModel location = resourceInfo as LocationResourceModel;
			// A zero or negative value means no limit and shows as a blank cell: a Quota of 500
			// shows "500", a Quota of 0 shows "".
			string quota = (location.Quota > 0) ? location.Quota.ToString() : "";
			string age = (location.MaxAge > 0) ? location.MaxAge.ToString() : "";
			// The subitem order matches the column order set in InitializeComponent, and the last
			// column counts the owners. Tag keeps the model so that SaveList and IsSelectable can
			// read it back.
			ListViewItem item = new ListViewItem(new string[]{location.Path.Summary, quota, age, location.UsedBy.Count.ToString()});
			item.Tag = location;

			// The tooltip is the summary, a blank line, then either "used by:" with one indented
			// owner per line or "unused".
			string toolTip = ResourceSummary(location);
			toolTip += "\n\n";
			if(location.UsedBy.Count > 0) {
				toolTip += L.SOf("used by") + ":";
				foreach(ResourceOwner owner in location.UsedBy) {
					toolTip += "\n   " + owner.OwnerDescription;
				}
			}
			else {
				toolTip += L.SOf("unused");
			}
			item.ToolTipText = toolTip;

			// mark unsupported net entries
			if((allowNetworkShares == false) && (location.Path is NetworkShareModel)) {
				item.ForeColor = System.Drawing.SystemColors.GrayText;
			}

			return item;
		}

		protected override IndexedResourceModel CreateResourceInfo(ResourceOwner[] usedResources) {
			LocationResourceModel location = null;
			using (QuotaSettingsForm dlg = new QuotaSettingsForm(this, helpBrowser, persistence, remoteFileAccess, serverVersion, false, allowNetworkShares))
			{
				dlg.UsedDirectories = usedResources;
				dlg.OwnerName = new CommonOwner(usedResources.Length.ToString(),"");
				if(dlg.ShowDialog(this) == DialogResult.OK) {
					// A new location gets a freshly allocated index and no owners. It stays null,
					// so nothing is added, when the dialog is cancelled.
					location = new LocationResourceModel(AllocIdx(), new ResourceOwner[0], dlg.StoragePath, dlg.Quota, dlg.Days);
				}
			}
			return location;
		}

		protected override IndexedResourceModel EditResourceInfo(IndexedResourceModel resourceInfo, ResourceOwner[] usedResources) {
			IndexedResourceModel result = null;
			// Requires a selected list item, otherwise indexing SelectedIndices fails.
			int selectedItemIndex = listView.SelectedIndices[0];
			using (QuotaSettingsForm dlg = new QuotaSettingsForm(this, helpBrowser, persistence, remoteFileAccess, serverVersion, false, allowNetworkShares))
			{
				LocationResourceModel location = resourceInfo as LocationResourceModel;
				dlg.StoragePath = location.Path;
				dlg.Quota = location.Quota;
				dlg.Days = location.MaxAge;
				dlg.UsedDirectories = usedResources;
				dlg.OwnerName = new CommonOwner(location.Index.ToString(),"");
				if(dlg.ShowDialog(this) == DialogResult.OK) {
					// Keeps the original index and owners and replaces only the path, quota and
					// age with the dialog's values.
					result = new LocationResourceModel(location.Index, location.UsedBy, dlg.StoragePath, dlg.Quota, dlg.Days);
				}
			}
			return result;
		}

		protected override bool IsSelectable() {
			bool result = base.IsSelectable();

			if(result == true) {
				// no network share support for this version -> mark invalid items as not selectable
				if(allowNetworkShares == false) {
					// Only reached after the base check passed, which is where a selected item is
					// expected to exist.
					LocationResourceModel location = listView.SelectedItems[0].Tag as LocationResourceModel;
					if((location != null) && (location.Path is NetworkShareModel)) {
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns "" for an index that has no location, so callers can show it directly.
		/// </summary>
		public string GetDatabaseName(int dirIdx) {
			LocationResourceModel location = GetResourceInfo(dirIdx) as LocationResourceModel;
			if(location == null) {
				return "";
			}
			return location.Path.Summary;
		}

		public LocationResourceModel SelectedLocation {
			get {
				return SelectedResource as LocationResourceModel;
			}
		}

		/// <summary>
		/// Builds entries such as "D:\data, 200 MB, 1 day". The quota and age parts are left out
		/// when their value is 0, and an age of 1 uses the singular "day".
		/// </summary>
		protected override string ResourceSummary(IndexedResourceModel resourceInfo) {
			string retVal = "";
			LocationResourceModel location = resourceInfo as LocationResourceModel;
			if(location != null) {
				retVal = location.Path.Summary;
				SelectedDatabase = location.Path.Summary;
				if(location.Quota > 0) {
					retVal += ", " + location.Quota.ToString() + " MB";
				}
				string days = (location.MaxAge == 1) ? L.SOf("day") : L.SOf("days");
				if(location.MaxAge > 0) {
					retVal += ", " + location.MaxAge.ToString() + " " + days;
				}
			}
			return retVal;
		}

		private ICollection<ResourceOwner> DetermineUsage(int dirIdx) {
			LocationResourceUsageChecker locationResourceUsageChecker = new LocationResourceUsageChecker(persistence, configDevice, activeCollectorConfigDialog);
			// Collects the owners found in the stored configuration, in the device settings and in
			// the active collector dialog.
			ICollection<ResourceOwner> usage = locationResourceUsageChecker.DetermineUsage(dirIdx);

			// is this the current selected location in configTool?
			if(dirIdx == SelectedIndex) {
				// add current selection as an owner info
				usage = new List<ResourceOwner>(usage);
				usage.Add(new CurrentSettingOwner());
			}
			return usage;
		}

		protected override void LoadList() {

			listView.Items.Clear();

			IEnumerable<string> fldListIdxs;
			try {
				fldListIdxs = persistence.Registry.ParameterNames("folderList");
			}
			catch(selraren.registry.IllegalQuery) { // no entry
				// A missing "folderList" key is not an error; it leaves an empty list.
				fldListIdxs = null;
			}

			if(fldListIdxs != null) {
				List<string> sortedIdxs = new List<string>(fldListIdxs);
				// The sort compares strings, so the keys "1", "10" and "2" load in the order 1,
				// 10, 2.
				sortedIdxs.Sort();

				foreach(string fldListIdx in sortedIdxs) {
					int idx;
					// Parameter names that are not integers are skipped.
					if(Int32.TryParse(fldListIdx, out idx) == true) {

						LocationResourceModel location;
						try {
							location = persistence.GetLocation(idx);
						}
						catch(selraren.registry.IllegalQuery) { // parameterlist exhausted
							// A failed lookup ends the loop, and any later indexes are not loaded.
							break;
						}

						location.UsedBy = DetermineUsage(idx);

						listView.Items.Add(CreateListViewItem(location));
					}
				}
			}
			// The base form runs only after the items are filled, since it may use them.
			base.LoadList();
		}

		protected override void SaveList() {

			// Stale entries are removed first so that deleted locations do not remain in the
			// registry after the rewrite.
			RemoveObsoleteListEntries("folderList");

			// update list in registry
			foreach(ListViewItem item in listView.Items) {
				LocationResourceModel location = item.Tag as LocationResourceModel;
				if(location.Path is NetworkShareModel) {
					NetworkShareModel netPath = location.Path as NetworkShareModel;
					// A share is stored as normalized path|quota|age|empty field|user name|hash of
					// the ASCII bytes of the password; the field order must match what GetLocation
					// reads back.
					persistence.Registry.SetString("folderList" + persistence.Registry.Delimiter + location.Index.ToString(),
						netPath.NormalizedPath + "|" + location.Quota.ToString() + "|" + location.MaxAge.ToString() + "|" + "" + "|" +
							netPath.UserName + "|" + selraren.Hash.GetHashOf(Encoding.ASCII.GetBytes(netPath.Password)));
				} else {
					// A local directory writes only the first three fields, followed by a trailing
					// delimiter.
					persistence.Registry.SetString("folderList" + persistence.Registry.Delimiter + location.Index.ToString(),
						location.Path.NormalizedPath + "|" + location.Quota.ToString() + "|" + location.MaxAge.ToString() + "|"); // no network options
				}
			}

			base.SaveList();
		}


		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the four list columns. Their order defines the subitem layout used by
		/// CreateListViewItem, and LocalizeComponent later replaces the header texts and widths set
		/// here.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.columnHeaderDirectory = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderQuota = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMaxAge = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUsed = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			//
			// listView
			//
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderDirectory,
				this.columnHeaderQuota,
				this.columnHeaderMaxAge,
				this.columnHeaderUsed});
			//
			// columnHeaderDirectory
			//
			this.columnHeaderDirectory.Text = "Directory";
			this.columnHeaderDirectory.Width = 120;
			//
			// columnHeaderQuota
			//
			this.columnHeaderQuota.Text = "Quota [MB]";
			this.columnHeaderQuota.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderQuota.Width = 90;
			//
			// columnHeaderMaxAge
			//
			this.columnHeaderMaxAge.Text = "Max. Age [days]";
			this.columnHeaderMaxAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderMaxAge.Width = 90;
			//
			// columnHeaderUsed
			//
			this.columnHeaderUsed.Text = "Used";
			this.columnHeaderUsed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderUsed.Width = 37;
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeaderDirectory;
		private System.Windows.Forms.ColumnHeader columnHeaderUsed;
		private System.Windows.Forms.ColumnHeader columnHeaderQuota;
		private System.Windows.Forms.ColumnHeader columnHeaderMaxAge;
		#endregion IndexedResourceListForm Specialisation

	} // class StorageManagerForm

	#region Helper Classes and Interfaces

	public class ServerVersionModel
	{
		public ServerVersionModel(string version, int paramsSchemaVersion) {
			Version = version;
			ParamsSchema = paramsSchemaVersion;
		}

		public string Version { get; private set; }
		/// <summary>
		/// Worked out again from Version on each read, so it always follows the stored version
		/// string.
		/// </summary>
		public Release Release { get { return GetRelease(Version); } }
		public int ParamsSchema { get; private set; }

		private Release GetRelease(string version) {
			Release result = Release.Unknown;
			try {
				// Only the major number counts: "4.2.1" gives Rel4, "10.1" gives Unknown, and a
				// null version makes Split throw, which the empty catch turns into Unknown.
				switch(version.Split('.')[0]) {
				case "3":
					result = Release.Rel3;
					break;
				case "4":
					result = Release.Rel4;
					break;
				case "5":
					result = Release.Rel5;
					break;
				}
			}
			catch {
				// ignore
			}
			return result;
		}
	}

	public abstract class StoragePathModel
	{
		protected StoragePathModel(string path) {
			// A trailing platform separator is removed so that "C:\data\" and "C:\data" are stored
			// alike on Windows.
			Path = path.TrimEnd(System.IO.Path.DirectorySeparatorChar);
		}
		protected StoragePathModel(string path, bool isNormalized) {
			// A normalized input goes through the NormalizedPath setter, which converts the
			// network separators to platform ones before storing the result in Path.
			if(isNormalized == true) {
				NormalizedPath = path.TrimEnd(System.IO.Path.DirectorySeparatorChar);
			}
			else {
				Path = path.TrimEnd(System.IO.Path.DirectorySeparatorChar);
			}
		}

		public string Path { get; private set; }
		public string NormalizedPath {
			get {
				// Path always holds the platform form; this getter produces the network-separator
				// form used for storage.
				return Path.Replace(System.IO.Path.DirectorySeparatorChar, PathConstants.NetDirectorySeparatorChar);
			}
			private set {
				Path = value.Replace(PathConstants.NetDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
			}
		}
		public abstract string Summary { get; }
	}
	public class EmptyStoragePathModel : StoragePathModel
	{
		public EmptyStoragePathModel() : base("") { }
		public override string Summary {
			get {
				return "";
			}
		}
	}

	public class LocalDirectoryModel : StoragePathModel
	{
		public LocalDirectoryModel(string path) : base(path) { }
		public LocalDirectoryModel(string path, bool isNormalized) : base(path, isNormalized) { }
		public override string Summary {
			get {
				return Path;
			}
		}
	}
	public class NetworkShareModel : StoragePathModel
	{
		public NetworkShareModel(string path, string userName, string password)
		: base(path)
		{
			UserName = userName;
			Password = password;
		}
		public string UserName { get; private set; }
		public string Password { get; private set; }
		public override string Summary {
			get {
				// Adds the user name in front as "user @ path" only when one is set, so a share
				// without credentials looks like a plain path.
				if(!String.IsNullOrEmpty(UserName)) {
					return UserName + " @ " + Path;
				}
				else {
					return Path;
				}
			}
		}
	}
	#endregion Helper Classes and Interfaces
} // namespace com.selraren
