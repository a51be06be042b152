/*
 * Edits the CDR sources kept in the registry under "cdrSources", each stored as a
 * "path|type|timeout" string keyed by its index, together with a comma-separated line number list
 * for each port of each device. LoadList first builds lineNumberInfo from the device subkeys, then
 * parses every source entry into a CdrResourceModel and shows it as a list row whose tooltip names
 * its owners. Creating or editing a source opens CdrSettingsForm, passing it lineNumberInfo and
 * taking back the dialog's LineNumbers when the dialog ends with OK. SaveList writes the line
 * numbers, then the source entries, so lineNumberInfo is the state shared by loading, the dialogs
 * and saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using com.selraren;
using com.selraren.registry;
using com.selraren.ServiceAPI;
using L = com.selraren.L;

namespace com.selraren
{
	public partial class CdrManagerForm : IndexedResourcesManagerForm,ILocalizableComponent
	{
		#region FIELDS - maxCdrs, lineNumberInfo, remoteFileAccess, recordingServiceControl, localizationUpdater
		/// <summary>
		/// Returned as MaxResources; EnumerateDevices also uses this value, 30, as the channel
		/// count of a PRI port not flagged as T1.
		/// </summary>
		private const int maxCdrs = 30;

		/// <summary>
		/// Null until LoadList fills it, replaced by the dialog's copy after each confirmed create
		/// or edit, and read by FindLineNumberInfoForDevice during SaveList.
		/// </summary>
		private CdrSettingsForm.LineNumberInfo[] lineNumberInfo;

		private readonly IRemoteFileAccess remoteFileAccess;
		private readonly IRecordingServiceControl recordingServiceControl;

		private readonly L.AutoUpdater localizationUpdater;
		#endregion

		#region CONSTRUCTOR - CdrManagerForm
		/// <summary>
		/// The services are assigned and InitializeComponent runs before LoadList, because LoadList
		/// reads recordingServiceControl and fills listView.
		/// </summary>
		public CdrManagerForm(HelpBrowser helpBrowser, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, IRecordingServiceControl recordingServiceControl, ServerVersionModel serverVersion) : base(1, helpBrowser, persistence, serverVersion)
		{
			this.remoteFileAccess = remoteFileAccess;
			this.recordingServiceControl = recordingServiceControl;
			InitializeComponent();
			localizationUpdater = new L.AutoUpdater(this);
			lineNumberInfo = null;
			LoadList();
		}
		#endregion

		#region METHOD - OVERRIDE LocalizeComponent
		public override void LocalizeComponent()
		{
			base.LocalizeComponent();
			Text = L.SOf("CDR Source Manager");
			groupBox.Text = L.SOf("CDR sources");
			columnHeaderPath.Text = L.SOf("File");
			columnHeaderType.Text = L.SOf("Type");
			columnHeaderTimeout.Text = L.SOf("Timeout [ms]");
			columnHeaderUsed.Text = L.SOf("Used");
			// A width of -2 makes each of these columns size itself to its localized header text.
			columnHeaderTimeout.Width = -2;
			columnHeaderType.Width = -2;
			columnHeaderUsed.Width = -2;
		}
		#endregion

		#region PROPERTY - OVERRIDE MaxResources
		public override int MaxResources
		{
			get
			{
				return maxCdrs;
			}
		}
		#endregion

		#region METHOD - OVERRIDE CreateListViewItem
		/// <summary>
		/// Row cells are path, type label, timeout and owner count; type 0 shows "MAN3000", other
		/// types and a timeout of zero or less show blank. Example: path "C:\cdr.txt", type 0,
		/// timeout 500 and two owners give {"C:\cdr.txt", "MAN3000", "500", "2"}. The tooltip is
		/// the summary, a blank line, then one indented owner per line, or "unused".
		/// </summary>
		protected override ListViewItem CreateListViewItem(IndexedResourceModel resourceInfo)
		{
			CdrResourceModel cdrInfo = resourceInfo as CdrResourceModel;
			string type;
			if (cdrInfo.Type == 0)
				type = "MAN3000";
			else
				type = "";
			string timeout = ((cdrInfo.Timeout > 0) ? cdrInfo.Timeout.ToString() : "");
			ListViewItem item = new ListViewItem(new string[] {cdrInfo.Path, type, timeout, cdrInfo.UsedBy.Count.ToString()});
			item.Tag = cdrInfo;
			string tt = ResourceSummary(cdrInfo);
			tt += "\n\n";
			if (cdrInfo.UsedBy.Count > 0)
			{
				tt += L.SOf("used by") + ":";
				foreach (ResourceOwner owner in cdrInfo.UsedBy)
					tt += ("\n   " + owner.OwnerDescription);
			}
			else
				tt += L.SOf("unused");
			item.ToolTipText = tt;
			return item;
		}
		#endregion

		#region METHOD - OVERRIDE CreateResourceInfo
		/// <summary>
		/// Returns null when the dialog is cancelled; a confirmed source gets a new index from
		/// AllocIdx and starts with no owners.
		/// </summary>
		protected override IndexedResourceModel CreateResourceInfo(ResourceOwner[] usedResources)
		{
			CdrResourceModel cdrInfo = null;
			using (CdrSettingsForm cdrSettingsForm = new CdrSettingsForm(helpBrowser, persistence, remoteFileAccess, serverVersion))
			{
				cdrSettingsForm.LineNumbers = lineNumberInfo;
				cdrSettingsForm.UsedCdrSources = usedResources;
				cdrSettingsForm.OwnerName = new CommonOwner(usedResources.Length.ToString(), "");
				if (cdrSettingsForm.ShowDialog(this) == DialogResult.OK)
				{
					cdrInfo = new CdrResourceModel(AllocIdx(), new ResourceOwner[0], cdrSettingsForm.Path, cdrSettingsForm.Type, cdrSettingsForm.Timeout);
					lineNumberInfo = cdrSettingsForm.LineNumbers;
				}
			}
			return cdrInfo;
		}
		#endregion

		#region METHOD - OVERRIDE EditResourceInfo
		/// <summary>
		/// Returns null on cancel; otherwise the new model keeps the old index and owners, and only
		/// path, type and timeout come from the dialog.
		/// </summary>
		protected override IndexedResourceModel EditResourceInfo(IndexedResourceModel resourceInfo, ResourceOwner[] usedResources)
		{
			IndexedResourceModel indexedResource = null;
			int selectedIndex = listView.SelectedIndices[0];
			using (CdrSettingsForm cdrSettingsForm = new CdrSettingsForm(helpBrowser, persistence, remoteFileAccess, serverVersion))
			{
				CdrResourceModel cdrInfo = resourceInfo as CdrResourceModel;
				cdrSettingsForm.Path = cdrInfo.Path;
				cdrSettingsForm.Type = cdrInfo.Type;
				cdrSettingsForm.Timeout = cdrInfo.Timeout;
				cdrSettingsForm.LineNumbers = lineNumberInfo;
				cdrSettingsForm.UsedCdrSources = usedResources;
				cdrSettingsForm.OwnerName = new CommonOwner(cdrInfo.Index.ToString(), "");
				if (cdrSettingsForm.ShowDialog(this) == DialogResult.OK)
				{
					indexedResource = new CdrResourceModel(cdrInfo.Index, cdrInfo.UsedBy, cdrSettingsForm.Path, cdrSettingsForm.Type, cdrSettingsForm.Timeout);
					lineNumberInfo = cdrSettingsForm.LineNumbers;
				}
			}
			return indexedResource;
		}
		#endregion

		#region METHOD - ParseCdrEntry
		/// <summary>
		/// Needs exactly three '|'-separated parts or returns null, so a path containing '|' cannot
		/// be parsed. Example: "D:\a.cdr|0|2000" gives type 0 and timeout 2000, while "D:\a.cdr|x|"
		/// falls back to type 0 and timeout 0.
		/// </summary>
		private CdrResourceModel ParseCdrEntry(string cdr, int cdrIdx)
		{
			string[] comp = cdr.Split('|');
			if (comp.Length == 3)
			{
				int type;
				if (!Int32.TryParse(comp[1], out type))
					type = 0; //default value
				int timeout;
				if (!Int32.TryParse(comp[2], out timeout))
					timeout = 0; //default value
				ICollection<ResourceOwner> usedBy = DetermineUsage(cdrIdx);
				return new CdrResourceModel(cdrIdx, usedBy, comp[0], type, timeout);
			}
			return null;
		}
		#endregion

		#region METHOD - OVERRIDE ResourceSummary
		/// <summary>
		/// Example: path "C:\cdr.txt", type 0, timeout 500 gives "C:\cdr.txt (MAN3000), 500 ms"; a
		/// null or other model gives "".
		/// </summary>
		protected override string ResourceSummary(IndexedResourceModel resourceInfo)
		{
			string summary = "";
			CdrResourceModel cdrInfo = resourceInfo as CdrResourceModel;
			if (cdrInfo != null)
			{
				summary = cdrInfo.Path;
				if (cdrInfo.Type == 0)
					summary += " (MAN3000)";
				if (cdrInfo.Timeout > 0)
					summary += ", " + cdrInfo.Timeout.ToString() + " ms";
			}
			return summary;
		}
		#endregion

		#region METHOD - DetermineUsage
		/// <summary>
		/// When the index is the one currently selected, a CurrentSettingOwner is added to a new
		/// list copied from the checker's result, so the collection the checker returned is not
		/// itself changed.
		/// </summary>
		private ICollection<ResourceOwner> DetermineUsage(int cdrIdx)
		{
			CdrResourceUsageChecker usageChecker = new CdrResourceUsageChecker(persistence);
			ICollection<ResourceOwner> owners = usageChecker.DetermineUsage(cdrIdx);
			if (cdrIdx == SelectedIndex)
			{
				owners = new List<ResourceOwner>(owners);
				owners.Add(new CurrentSettingOwner());
			}
			return owners;
		}
		#endregion

		#region class DeviceInfo
		/// <summary>
		/// Serial, port count and channels per port of one device, as used to build and save line
		/// numbers.
		/// </summary>
		private class DeviceInfo
		{
			public string serial;
			public int maxPorts;
			public int maxChannels;
			public DeviceInfo(string serial, int maxPorts, int maxChannels)
			{
				this.serial = serial;
				this.maxPorts = maxPorts;
				this.maxChannels = maxChannels;
			}
		}
		#endregion

		#region METHOD - EnumerateDevices
		/// <summary>
		/// Each top-level registry subkey name is treated as a device serial. Channels per port are
		/// 1 for analogue, 2 for BRI, 24 or maxCdrs for PRI depending on the port0 "isT1" value,
		/// and the service's port 0 limit for SIP. Devices with zero ports or zero channels are
		/// left out.
		/// </summary>
		private IEnumerable<DeviceInfo> EnumerateDevices()
		{
			List<DeviceInfo> list = new List<DeviceInfo>();
			IEnumerable<string> devices = null;
			devices = persistence.Registry.SubKeyNames("");
			if (devices != null)
			{
				foreach (string serial in devices)
				{
					Interface.Type deviceType = Interface.TypeFromSerial(serial);
					int maxPorts = Interface.PortsFromType(deviceType);
					int maxChannels = 0;
					if (Interface.IsAnalogue(deviceType))
						maxChannels = 1;
					else if (Interface.IsBri(deviceType))
						maxChannels = 2;
					else if (Interface.IsPri(deviceType))
					{
						string isT1Key = serial + persistence.Registry.Delimiter + "port0" + persistence.Registry.Delimiter + "isT1";
						maxChannels = ((persistence.Registry.GetInt(isT1Key) > 0) ? 24 : maxCdrs);
					}
					else if (Interface.IsSIP(deviceType))
					{
						maxChannels = recordingServiceControl.GetChannelLimit(serial, 0);
					}
					if (maxPorts > 0 && maxChannels > 0)
						list.Add(new DeviceInfo(serial, maxPorts, maxChannels));
				}
			}
			return list.ToArray();
		}
		#endregion

		#region METHOD - LoadLineNumberInfo
		/// <summary>
		/// Yields one entry per device port. A failed or empty read falls back to numbers derived
		/// from the port's Name. A stored list with the wrong count is cut or padded with empty
		/// items to maxChannels: "10,11,12" with 2 channels becomes "10,11", and "5" with 3
		/// channels becomes "5,,".
		/// </summary>
		private CdrSettingsForm.LineNumberInfo[] LoadLineNumberInfo()
		{
			List<CdrSettingsForm.LineNumberInfo> list = new List<CdrSettingsForm.LineNumberInfo>();
			IEnumerable<DeviceInfo> devices = EnumerateDevices();
			if (devices != null)
			{
				foreach (DeviceInfo dev in devices)
				{
					for (int port = 0; port < dev.maxPorts; port++)
					{
						string deviceKey = dev.serial + persistence.Registry.Delimiter + "port" + port.ToString() + persistence.Registry.Delimiter;
						string lineNumbers = null;
						try
						{
							lineNumbers = persistence.Registry.GetString(deviceKey + "lineNumbers");
						}
						catch
						{
						}
						if (String.IsNullOrEmpty(lineNumbers))
							lineNumbers = GetDefaultLineNumbers(persistence.Registry.GetString(deviceKey + "Name"), dev.maxChannels);
						else
						{
							string[] ln = lineNumbers.Split(',');
							if (ln.Length != dev.maxChannels)
							{
								StringBuilder asb = new StringBuilder();
								for (int i = 0; i < dev.maxChannels; i++)
								{
									if (i > 0)
										asb.Append(',');
									if (i < ln.Length)
										asb.Append(ln[i]);
								}
								lineNumbers = asb.ToString();
							}
						}
						list.Add(new CdrSettingsForm.LineNumberInfo(dev.serial, port, lineNumbers));
					}
				}
			}
			return list.ToArray();
		}
		#endregion

		#region METHOD - GetDefaultLineNumbers
		/// <summary>
		/// The leading digits of the name give the first number, followed by consecutive numbers.
		/// Example: "200 Main" with 3 channels gives "200,201,202". A null name, a name without
		/// leading digits, or digits too large for an int start at 0, giving "0,1,2".
		/// </summary>
		private static string GetDefaultLineNumbers(string deviceName, int maxChannels)
		{
			int firstNumber = 0;
			if (deviceName != null)
			{
				int i;
				for (i = 0; i < deviceName.Length; i++)
				{
					if (!Char.IsDigit(deviceName[i]))
						break;
				}
				Int32.TryParse(deviceName.Substring(0, i), out firstNumber);
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 1; i <= maxChannels; i++)
			{
				if (i > 1)
					sb.Append(',');
				sb.Append(firstNumber + i - 1);
			}
			return sb.ToString();
		}
		#endregion

		#region METHOD - FindLineNumberInfoForDevice
		/// <summary>
		/// Gives "" when no entry matches, and also when the entry equals the defaults from the
		/// port Name, so defaults are not stored and LoadLineNumberInfo rebuilds them on the next
		/// load.
		/// </summary>
		private string FindLineNumberInfoForDevice(string serial, int port, int maxChannels)
		{
			string lineNumbers = "";
			foreach (CdrSettingsForm.LineNumberInfo lineNumberInfo in this.lineNumberInfo)
			{
				if (lineNumberInfo.Device.Equals(serial) && lineNumberInfo.Port == port)
				{
					lineNumbers = lineNumberInfo.LineNumbers;
					break;
				}
			}
			string deviceKey = serial + persistence.Registry.Delimiter + "port" + port.ToString() + persistence.Registry.Delimiter;
			string deviceName = persistence.Registry.GetString(deviceKey + "Name");
			if (lineNumbers.Equals(GetDefaultLineNumbers(deviceName, maxChannels)))
				lineNumbers = "";
			return lineNumbers;
		}
		#endregion

		#region METHOD - SaveLineNumberInfo
		/// <summary>
		/// Writes a value for every enumerated device port, including empty strings, which clear
		/// earlier custom lists.
		/// </summary>
		private void SaveLineNumberInfo()
		{
			foreach (DeviceInfo dev in EnumerateDevices())
			{
				for (int port = 0; port < dev.maxPorts; port++)
				{
					string deviceKey = dev.serial + persistence.Registry.Delimiter + "port" + port.ToString() + persistence.Registry.Delimiter;
					persistence.Registry.SetString(deviceKey + "lineNumbers", FindLineNumberInfoForDevice(dev.serial, port, dev.maxChannels));
				}
			}
		}
		#endregion

		#region METHOD - LoadList
		/// <summary>
		/// Does nothing when recordingServiceControl is null. Parameter names that are not integers
		/// are skipped. An IllegalQuery while listing loads no rows, while one on a single read
		/// stops the loop and keeps the rows added so far.
		/// </summary>
		protected override void LoadList()
		{
			if (!ReferenceEquals(recordingServiceControl, null))
			{
				lineNumberInfo = LoadLineNumberInfo();
				listView.Items.Clear();
				IEnumerable<string> cdrParams;
				try
				{
					cdrParams = persistence.Registry.ParameterNames("cdrSources");
				}
				catch (IllegalQuery)
				{
					cdrParams = null;
				}
				if (cdrParams != null)
				{
					foreach (string cdrParam in cdrParams)
					{
						int cdrIdx;
						if (Int32.TryParse(cdrParam, out cdrIdx))
						{
							try
							{
								string cdr = persistence.Registry.GetString("cdrSources/" + cdrParam);
								// An empty entry is skipped; later indices are still loaded.
								if (String.IsNullOrEmpty(cdr))
									continue;
								CdrResourceModel cdrInfo = ParseCdrEntry(cdr, cdrIdx);
								if (cdrInfo != null)
									listView.Items.Add(CreateListViewItem(cdrInfo));
							}
							catch (IllegalQuery)
							{
								break;
							}
						}
					}
				}
				base.LoadList();
			}
		}
		#endregion

		#region METHOD - SaveList
		/// <summary>
		/// Obsolete entries are removed before each row is written back under its index in the same
		/// "path|type|timeout" form that ParseCdrEntry reads.
		/// </summary>
		protected override void SaveList()
		{
			SaveLineNumberInfo();
			RemoveObsoleteListEntries("cdrSources");
			foreach(ListViewItem item in listView.Items)
			{
				CdrResourceModel cdrInfo = item.Tag as CdrResourceModel;
				persistence.Registry.SetString("cdrSources/" + cdrInfo.Index.ToString(), string.Format("{0}|{1}|{2}", cdrInfo.Path, cdrInfo.Type, cdrInfo.Timeout));
			}
			base.SaveList();
		}
		#endregion
	}
}
