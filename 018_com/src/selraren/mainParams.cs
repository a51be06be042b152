/*
 * Gathers the call browser's configuration from two sources: read-only values under the machine
 * registry, and per-user settings kept as XML. Construction resolves the application folder,
 * builds the service and CallBrowser registry key paths from the registry path and service name,
 * loads the settings and then builds the column header list. That last step must follow loading
 * because the header array's length comes from the loaded width array. Registry accessors fall
 * back to built-in defaults when a key or value is missing. The password, history, directory and
 * width accessors read and write one shared settings object, which is written back when the object
 * is finalized.
 */
namespace selraren
{
	using System;
	using Microsoft.Win32;
	using System.Xml.Serialization;
	using System.IO;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using System.IO.IsolatedStorage;
	
	public class mainParams
	{
#region service parameter names

		const string defaultServiceName = "EyeSDN-USB";
		const string defaultRegistryName = "EyeSDN-USB";
		const string defaultRegistryPath = "selraren";
		const string defaultDisplayName = "EyeSDN-USB";
		const string defaultVendor = "selraren Ltd.";

#endregion service parameter names
		
#region registry pathes

		const string registryRoot = "Software\\";
		const string registryDefaults = "Software\\selraren\\Defaults";

#endregion registry pathes
		
#region fields

		/// <summary>
		/// Folder of the running executable with a trailing backslash, or empty if it could not be
		/// resolved, so the tool path fallbacks below become bare file names.
		/// </summary>
		private string appPath;
		private Form1 CallBrowser;
		const string Filename = "CallBrowserRel3.xml";
		/// <summary>
		/// Column header resource ids; an index here is the same index into each width array in
		/// settings.
		/// </summary>
		private ResId [] headers;
		/// <summary>
		/// With the built-in defaults this becomes Software\selraren\EyeSDN-USB; it is the service
		/// key read for Directory and dchanInterval.
		/// </summary>
		string registryService = "";
		string registryCallBrowser = "";
		/// <summary>
		/// Replaced wholesale by loadSettings; the password, history, directory and width accessors
		/// all read and write this one object.
		/// </summary>
		public persistantSettings settings;
		
#endregion fields
		
		#region constructor & destructor

		public mainParams(Form1 parent) {
			CallBrowser = parent;
			appPath = Application.ExecutablePath;
			try  {
				appPath = Path.GetDirectoryName(appPath);
				appPath += '\\' ;
			}
			catch {
				appPath = "";
			}
			// Each getter opens and closes the defaults key on its own, so these two paths are
			// computed once here and reused by later lookups.
			registryService = registryRoot + getRegistryPath() + '\\' + getServiceName();
			registryCallBrowser = registryRoot + getRegistryPath() + "\\CallBrowser";
			// Settings must be loaded before initHeaders, which sizes the header array from
			// settings.Vwidth.
			loadSettings(null);
				initHeaders();
		}

		/// <summary>
		/// Runs when the garbage collector finalizes the object, so when settings reach isolated
		/// storage depends on collection rather than on an explicit call.
		/// </summary>
		~mainParams() {
			saveSettings(null);
		}

#endregion constructor & destructor

#region registry accessors
		
		/// <summary>
		/// Returns null when the defaults key is absent or cannot be opened; callers take null as a
		/// reason to use their built-in defaults.
		/// </summary>
		private RegistryKey defaultsKey() {
			try  {
				return(Registry.LocalMachine.OpenSubKey(registryDefaults));
			}
			catch {
				return(null);
			}
		}

		/// <summary>
		/// Falls back to defaultName when the key or value is missing or the read fails; a found
		/// value is passed through support.hex2asc, unlike getRegistryPath, which uses its value as
		/// stored.
		/// </summary>
		private string getDefaultName(string parameter, string defaultName) {
			string returnValue;
			object obj;
			RegistryKey key = defaultsKey();
			returnValue = defaultName;
			if(key != null) {
				try  {
					obj = key.GetValue(parameter);
					if(obj != null)
						returnValue = support.hex2asc(obj.ToString());
				}
				catch {
				}
				key.Close();
			}
			return(returnValue);
		}

		public string getServiceName() {
			return(getDefaultName("sn", defaultServiceName));
		}

		public string getDisplayName() {
			return(getDefaultName("sn", defaultServiceName));
		}

		public string getRegistryName() {
			return(getDefaultName("rn", defaultRegistryName));
		}

		public string getRegistryPath() {
			string returnValue;
			object obj;
			RegistryKey key = defaultsKey();
			returnValue = defaultRegistryPath;
			if(key != null) {
				try  {
					obj = key.GetValue("rp");
					if(obj != null)
						returnValue = obj.ToString();
				}
				catch {
				}
				key.Close();
			}
			return(returnValue);
		}

		public string getVersion() {

			string returnValue;
			object obj;
			RegistryKey key = defaultsKey();
			returnValue = "0.0.0.0";
			try  {
				obj = key.GetValue("vn");
				if(obj != null)
					returnValue = obj.ToString();
				key.Close();
			}
			catch {
			}
			return(returnValue);
		}

		public string getVendor() {

			string returnValue;
			object obj;
			RegistryKey key = defaultsKey();
			returnValue = defaultVendor;
			try  {
				obj = key.GetValue("vd");
				if(obj != null)
					returnValue = obj.ToString();
				key.Close();
			}
			catch {
			}
			return(returnValue);
		}

		/// <summary>
		/// Starts at 9999-01-01, which checkExpiry treats as no expiry. A present it value is
		/// minutes after 1970-01-01, each minute being 60 * 10000000 ticks, so 60 gives 1970-01-01
		/// 01:00. A present tb value is decoded with hex2asc, read as hexadecimal minutes and added
		/// to that date, so 5A0 adds 1440 minutes, one day. A tb of zero resets the result to
		/// 9999-01-01. Any exception keeps whatever value had been reached.
		/// </summary>
		public DateTime getExpiryDate() {
			DateTime returnValue = new DateTime(9999, 1 , 1, 0, 0, 0, 0);
			object obj;
			RegistryKey key = defaultsKey();
			try {
				obj = key.GetValue("it");
				if(obj != null) {
					DateTime startDate;
					TimeSpan tp;
					string s = obj.ToString();
					long duration = long.Parse(s) * 60 * 10000000;
					tp = new TimeSpan(duration);
					startDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
					returnValue = startDate.Add(tp);
				}
				obj = key.GetValue("tb");
				if(obj != null) {
					String s = support.hex2asc(obj.ToString());
					long duration = long.Parse(s, System.Globalization.NumberStyles.HexNumber);
					TimeSpan tp = new TimeSpan(duration * 60 * 10000000);
					if(duration == 0)
						returnValue = new DateTime(9999, 1, 1, 0,0,0,0);
					else
						returnValue = returnValue.Add(tp);
				}
				key.Close();
			}
			catch {
			}
			return(returnValue);
		}
		
		/// <summary>
		/// Returns -1 once expired and 0 for the no-expiry year 9999. Otherwise it returns the
		/// whole days left plus one, so 2.5 days left truncates to 2 and returns 3.
		/// </summary>
		public int checkExpiry() {
			DateTime expiry = getExpiryDate();
			DateTime now = DateTime.UtcNow;
			if(expiry < now)
				return(-1);
			
			if(expiry.Year == 9999)
				return(0);
			return((int)(expiry - now).TotalDays + 1);		// fixup for UTC time difference
		}

		/// <summary>
		/// Any failure, including a missing key or value, yields "0".
		/// </summary>
		private string getHistoryPeriod() {
			RegistryKey key1;
			object obj;
			string returnValue;
			try {
				key1 = Registry.LocalMachine.OpenSubKey(registryCallBrowser);
				obj = key1.GetValue("HistoryPeriod");
				returnValue = obj.ToString();
				key1.Close();
			}
			catch {
				returnValue = "0";
			}
			return(returnValue);
		}

		/// <summary>
		/// A missing key or value ends in a NullReferenceException and returns true; only a stored
		/// value of exactly 1234567890 returns false.
		/// </summary>
		public bool getHideBTrace() {
			RegistryKey key1;
			object obj;
			bool returnValue;
			try {
				key1 = Registry.LocalMachine.OpenSubKey(registryService);
				obj = key1.GetValue("dchanInterval");
				key1.Close();
				long interval = (long)obj;
				if(interval == 1234567890) {
					returnValue = false;
				}
				else {
					returnValue = true;
				}
			}
			catch(NullReferenceException) {
				returnValue = true;
			}
			return(returnValue);
		}

		/// <summary>
		/// Reads the default value of the App Paths entry. When that key is absent, key1 is null
		/// and the result falls back to the executable folder plus the file name. getListen and
		/// getDecrypt follow the same pattern.
		/// </summary>
		public string getConfTool() {
			try {
				RegistryKey key1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\confTool.exe");
				object obj = key1.GetValue("");
				key1.Close();
				return((string)obj);
			}
			catch(NullReferenceException) {
				return(appPath + "confTool.exe");
			}
		}

		public string getListen() {
			try {
				RegistryKey key1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Listen.exe");
				object obj = key1.GetValue("");
				key1.Close();
				return((string)obj);
			}
			catch(NullReferenceException) {
				return(appPath + "listen.exe");
			}
		}

		public string getDecrypt() {
			try {
				RegistryKey key1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Decrypt.exe");
				object obj = key1.GetValue("");
				key1.Close();
				return((string)obj);
			}
			catch(NullReferenceException) {
				return(appPath + "decrypt.exe");
			}
		}

		public string getWireshark () {
			RegistryKey key1;
			object obj;
			String returnValue;
			try {
				key1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstall\\Wireshark");
				obj = key1.GetValue("UninstallString");
				key1.Close();
				returnValue = (string)obj;
				returnValue = returnValue.Trim(new char[] {'"'});
				try  {
					returnValue = Path.GetDirectoryName(returnValue);
					returnValue += '\\' ;
				}
				catch {
					returnValue = "";
				}
				returnValue += "wireshark.exe";
			}
			catch(NullReferenceException) {
				try {
					key1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstall\\Ethereal");
					obj = key1.GetValue("UninstallString");
					key1.Close();
					returnValue = (string)obj;
					returnValue = returnValue.Trim(new char[] {'"'});
					try  {
			returnValue = Path.GetDirectoryName(returnValue);
			returnValue += '\\' ;
					}
					catch {
						returnValue = "";
					}
					returnValue += "ethereal.exe";
				}
				catch(NullReferenceException) {
					returnValue = "";
				}
			}
			return(returnValue);
		}
		
		/// <summary>
		/// Resolves the storage directory from the saved setting, else the service's Directory
		/// value, else a folder picker; cancelling the picker ends the process with exit code 1.
		/// The loop repeats until a non-empty path is chosen, and the result is stored back into
		/// settings through setDir.
		/// </summary>
		public string getDir() {
			string returnValue = settings.storageDir;
			if(returnValue == null || returnValue.Length == 0)
				returnValue = readServiceDir();

			// Allows one network connection attempt per call, so an unreachable share leads to the
			// picker instead of repeated attempts.
			bool retryNet = true;
			while(true) {
				if(returnValue == "") {
					FolderBrowserDialog dialog = new FolderBrowserDialog();
					dialog.Description = L.sOf((ResId)201);
					dialog.RootFolder = Environment.SpecialFolder.MyComputer;
					dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
					dialog.ShowNewFolderButton = true;
					if(dialog.ShowDialog(CallBrowser) == DialogResult.OK) {
						returnValue = dialog.SelectedPath;
					}
					else {		// operator aborted dialog - no directory
						Environment.Exit(1);
					}
				}
				DirectoryInfo dir;
				try {
					dir = new DirectoryInfo(returnValue);
				}
				catch(ArgumentException) {
					returnValue = readServiceDir();
					dir = new DirectoryInfo(returnValue);
				}
				// now do sanity checking and queries and retry
				if(dir.Exists == false) {
					if(retryNet == true) {
						// A UNC path such as \\server\share gets one WNetAddConnection3 attempt.
						// On success the next pass re-checks the same path; on failure the path is
						// cleared so the picker opens.
						if(returnValue[0] == '\\' && returnValue[1] == '\\') {
							IntPtr password = new IntPtr(0);
							int result;
							string passwd;
							NETRESOURCE netResource = new NETRESOURCE();
							netResource.LocalName = null;
							netResource.RemoteName = returnValue;
							netResource.Provider = null;
							netResource.RType = 1;
							passwd = null;
							result = WNet.WNetAddConnection3(password, netResource, passwd, null, 8);
							retryNet = false;
							if(result == 0) {	// success
								continue;
							}
							returnValue = "";
							continue;
						}
					}
					else {
						// After the single network attempt, a missing directory is cleared so the
						// next pass shows the picker.
						returnValue = "";
					}
				}
				if(returnValue != "")
					break;
			}
			setDir(returnValue);
			return(returnValue);
		}

		public void setDir(string dir) {
			settings.storageDir = dir;
		}

		/// <summary>
		/// Returns an empty string when the service key or Directory value is absent, which getDir
		/// and loadSettings treat as no directory.
		/// </summary>
		public string readServiceDir() {
			RegistryKey key1;
			object obj;
			try {
				key1 = Registry.LocalMachine.OpenSubKey(registryService);
				obj = key1.GetValue("Directory");
				key1.Close();
				return(obj.ToString());
			}
			catch(NullReferenceException) {
				return("");
			}
		}
		
		public string Password {
			get {
				return(settings.mainPassword);
			}
			set {
				settings.mainPassword = value;
			}
		}
		
		public string RestrictedPassword {
			get {
				return(settings.restrictedPassword);
			}
			set {
				settings.restrictedPassword = value;
			}
		}
		
		/// <summary>
		/// historyPeriodInNs holds TimeSpan ticks, written and read back unchanged.
		/// </summary>
		public TimeSpan HistoryPeriod {
			get {
				return(new TimeSpan(settings.historyPeriodInNs));
			}
			set {
				settings.historyPeriodInNs = value.Ticks;
			}
		}
		
		/// <summary>
		/// Fills fifteen entries, so settings.Vwidth must hold at least fifteen; validateSettings
		/// pads loaded arrays to that length and the default arrays already have it.
		/// </summary>
		private void initHeaders() {
			headers = new ResId[settings.Vwidth.Length];
			headers[0] = ResId.stHeader_Chan;
			headers[1] = ResId.stHeader_Used;
			headers[2] = ResId.stHeader_Length;
			headers[3] = ResId.stHeader_EndTime;
			headers[4] = ResId.stHeader_Remote;
			headers[5] = ResId.stHeader_Number;
			headers[6] = ResId.stHeader_Service;
			headers[7] = ResId.stHeader_Duration;
			headers[8] = ResId.stHeader_UserToUser;
			headers[9] = ResId.stHeader_Port;
			headers[10] = ResId.stHeader_Direction;
			headers[11] = ResId.stHeader_Local;
			headers[12] = ResId.stHeader_Server;
			headers[13] = ResId.stHeader_Id;
			headers[14] = ResId.dsr;
		}

		public int getColCount() {
			return(headers.Length);
		}

		/// <summary>
		/// Out-of-range indices return an empty string rather than throwing.
		/// </summary>
		public string textOfCol(int i) {
			if(i < 0 || i >= getColCount())
				return("");
			return(L.sOf(headers[i]));
		}

		/// <summary>
		/// Matches name against the localized header text and returns the width at the same index
		/// in the tab's array, or 0 when no header matches. Any tab not listed uses the validation
		/// widths.
		/// </summary>
		public int GetWidth(string name, RecordType selectedTab) {
			int[] arr;
			switch(selectedTab) {
				case RecordType.BTrace:
					arr = settings.Bwidth;
					break;
				case RecordType.DTrace:
					arr = settings.Dwidth;
					break;
				case RecordType.CDR:
					arr = settings.Cwidth;
					break;
				case RecordType.Current :
					arr = settings.Awidth;
					break;
				default:
					arr = settings.Vwidth;
					break;
			}
			for(int i=0; i < headers.Length; i++) {
				if(L.sOf(headers[i]).CompareTo(name) == 0)
					return(arr[i]);
			}
			return(0);
		}

		/// <summary>
		/// Stores the caller's array itself, so later changes to it show up in settings and are
		/// saved with them.
		/// </summary>
		public void SetWidths(RecordType selectedTab, int[] widths) {
			switch(selectedTab) {
				case RecordType.BTrace:
					settings.Bwidth = widths;
					break;
				case RecordType.DTrace:
					settings.Dwidth = widths;
					break;
				case RecordType.CDR:
					settings.Cwidth = widths;
					break;
				case RecordType.Current :
					settings.Awidth = widths;
					break;
				default:
					settings.Vwidth = widths;
					break;
			}
		}

#endregion registry accessors

#region settings persistance
		
		/// <summary>
		/// Returns false for a malformed path instead of throwing.
		/// </summary>
		private bool checkDir(string dir) {
			DirectoryInfo di;
			try {
				di = new DirectoryInfo(dir);
			}
			catch(ArgumentException) {
				return(false);
			}
			return(di.Exists);

		}
		
		/// <summary>
		/// A null or empty path means the fixed file in isolated storage. With OpenOrCreate, a
		/// first run creates an empty file, which fails to deserialize and yields defaults. Any
		/// open or read failure returns default settings at once, skipping validation and the
		/// directory check.
		/// </summary>
		private void loadSettings(string path) {
			IsolatedStorageFileStream iss = null;
			FileStream fs = null;
			try  {
				if(path == null || path.Length == 0) {
					iss = new IsolatedStorageFileStream(Filename,     // file name
						FileMode.OpenOrCreate);			// open mode
				}
				else {
					fs = new FileStream(path,     // file name
						FileMode.OpenOrCreate);		// open mode
				}
			}
			catch {
				settings = new persistantSettings();
				return;
			}
			try {
				TextReader reader;
				Stream dds;
				if(iss == null)
					dds = fs;
				else
					dds = iss;
				reader = new StreamReader(dds);
				XmlSerializer serializer = new XmlSerializer(typeof(persistantSettings));
				settings = (persistantSettings)serializer.Deserialize(reader);
				reader.Close();
				if(iss == null)
					fs.Close();
				else
					iss.Close();
			}
			catch {
				settings = new persistantSettings();
				return;
			}
			// Loaded width arrays are padded to fifteen entries before initHeaders and GetWidth
			// index them. An invalid storage directory then falls back to the service directory
			// and then C:\; if neither exists, the user is told and the application is asked to
			// exit.
			settings.validateSettings();
			if(checkDir(settings.storageDir) == false) {
				// automatically correct invalid storage directory name
				settings.storageDir = readServiceDir();
				if(checkDir(settings.storageDir) == false) {
					settings.storageDir = "C:\\";
					if(checkDir(settings.storageDir) == false) {
						System.Windows.Forms.MessageBox.Show("Could not find a valid storage location.\nClick OK to terminate program.");
						System.Windows.Forms.Application.Exit();
					}
				}
			}
		}
		
		/// <summary>
		/// FileMode.Create truncates any earlier file. Failures to open or write are ignored, so
		/// settings can go unsaved without notice.
		/// </summary>
		private void saveSettings(string path) {
			IsolatedStorageFileStream iss = null;
			FileStream fs = null;
			try {
				if(path == null || path.Length == 0) {
					iss = new IsolatedStorageFileStream(Filename,     // file name
						FileMode.Create);			// open mode
				}
				else {
					fs = new FileStream(path,     // file name
						FileMode.Create);		// open mode
				}
			}
			catch {
				return;
			}
			try {
				TextWriter writer;
				Stream dds;
				if(iss == null)
					dds = fs;
				else
					dds = iss;
				writer = new StreamWriter(dds);
				XmlSerializer serializer = new XmlSerializer(typeof(persistantSettings));
				serializer.Serialize(writer, settings);
				writer.Close();
				if(iss == null)
					fs.Close();
				else
					iss.Close();
			}
			catch {
			}
		}

#endregion settings persistance
	}
}
