/*
 * Holds the program's startup and its per-user settings store. Main prepares isolated storage and
 * a crash handler bound to the settings path, then runs the call browser form. mainParams builds
 * its state in two steps when constructed: queryRegistry reads service names, version, vendor, an
 * expiry time and external tool paths, then loadSettings deserializes savedSettings from XML or
 * falls back to defaults. Properties and getters then read or change that one savedSettings object
 * in memory, and nothing reaches disk until saveParams serializes it back to the same file.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace com.selraren
{
    /// <summary>
    /// Entry point; the order matters because the crash handler is installed before any form or
    /// settings work runs.
    /// </summary>
    public class MainEntry
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and
        /// clipboard access.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Stays null when the user store for the domain can't be opened, and is passed on as
            // null in that case rather than stopping startup.
            IsolatedStorageFile iso;
            try
            {
                iso = IsolatedStorageFile.GetUserStoreForDomain();
            }
            catch
            {
                iso = null;
            }

            // Reading mainParams.fileName only builds a path string; it does not create a
            // mainParams instance, so no registry or file access happens here.
            CrashDump.AddHandler(iso, mainParams.fileName);

            // Both rendering calls must come before the first window is created, which is why they
            // precede Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            L.ReInit("Defaults4");
            Application.Run(new CallBrowser.CallBrowserForm(args));
        }
    }

    // access point to the persistant saved parameters and for managing the state of some runtime parameters
    public class mainParams
    {

        /// <summary>
        /// Path of the XML settings file under the user's roaming application data folder, in a
        /// subfolder chosen by VersionInfo.IsRestricted; the folder may not exist yet, and
        /// saveSettings creates it.
        /// </summary>
        public static string fileName
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "selraren" + Path.DirectorySeparatorChar + (VersionInfo.IsRestricted ? "CallBrowser" : "CallBrowserRestricted") + Path.DirectorySeparatorChar + "settings.xml";
            }
        }
        private const string defaultServiceName = "EyeSDN-USB4";
        private const string defaultRegistryName = "EyeSDN-USB4";
        private const string registryService = "Software\\selraren\\";
        private const string registryCallBrowser = "Software\\selraren\\CallBrowser";
        private const string registryDefaults = "Software\\selraren\\Defaults4";
        public string serviceName = defaultServiceName;
        public string registryName = defaultRegistryName;
        public string version = "0.0.0.0";
        public string vendor = "selraren Ltd.";
        /// <summary>
        /// Year 9999 is the marker for no expiry, both here and in checkExpiry.
        /// </summary>
        private DateTime Expiry = new DateTime(9999, 1, 1, 0, 0, 0, 0);
        private string ethereal; // full path to the ethereal trace viewer
        private string confTool; // full path to the modem configuration tool
        private string interActiveClient; // full path to the interactive client
        private string fax2pdf; // full path to the fax2pdf converter utility
        private string audioTool;
        /// <summary>
        /// Owned by this instance and replaced as a whole by loadSettings; every property below
        /// reads or writes through it.
        /// </summary>
        private savedSettings settings;

        /// <summary>
        /// The registry is read before the settings file; the two fill separate fields, so the
        /// order only decides what is set first.
        /// </summary>
        public mainParams()
        {
            queryRegistry();
            loadSettings("");
        }
        /// <summary>
        /// Writes to the default file; any failure to open or serialize is swallowed inside
        /// saveSettings, so callers get no error.
        /// </summary>
        public void saveParams()
        {
            // persist the parameters
            saveSettings("");
        }
        /// <summary>
        /// Each registry value is read in its own try block, so one bad or unreadable value falls
        /// back to its default without affecting the others.
        /// </summary>
        private void queryRegistry()
        {
            RegistryKey registryKey;
            RegistryKey key;
            object value;

            try
            {
                // The 32-bit view is forced so the same key is read from a 64-bit process; if the
                // key is missing or can't be opened, all registry defaults stay in place.
                key = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                registryKey = key.OpenSubKey(registryDefaults);
            }
            catch
            {
                registryKey = null;
            }

            if (registryKey != null)
            {
                try
                {
                    value = registryKey.GetValue("sn");
                    if (value != null)
                    {
                        // The stored text is passed through support.hex2asc before use; a failure
                        // there restores the default name.
                        serviceName = support.hex2asc(value.ToString());
                    }
                }
                catch
                {
                    serviceName = defaultServiceName;
                }

                try
                {
                    value = registryKey.GetValue("rn");
                    if (value != null)
                    {
                        registryName = support.hex2asc(value.ToString());
                    }
                }
                catch
                {
                    registryName = defaultRegistryName;
                }

                try
                {
                    value = registryKey.GetValue("vn");
                    if (value != null)
                    {
                        version = value.ToString();
                    }
                }
                catch
                {
                    version = "0.0.0.0";
                }

                try
                {
                    value = registryKey.GetValue("vd");
                    if (value != null)
                    {
                        vendor = value.ToString();
                    }
                }
                catch
                {
                    vendor = "selraren Ltd.";
                }

                // Expiry is built from two values: "it" gives a start time in minutes since
                // 1970-01-01, and "tb" adds a length in minutes. With "it" = 60 and a "tb" that
                // parses to 1440, Expiry becomes 1970-01-01 01:00 plus one day.
                try
                {
                    value = registryKey.GetValue("it");
                    if (value != null)
                    {
                        // One minute is 60 × 10,000,000 ticks of 100 ns, so the minute count is
                        // scaled to ticks before building the TimeSpan.
                        long ti = long.Parse(value.ToString()) * 10000000l * 60l;
                        TimeSpan t = new TimeSpan(ti);
                        Expiry = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        Expiry = Expiry.Add(t);
                    }

                    value = registryKey.GetValue("tb");
                    if (value != null)
                    {
                        // The "tb" text goes through support.hex2asc first and is then parsed as
                        // hexadecimal, unlike "it", which is parsed as decimal.
                        string stub = support.hex2asc(value.ToString());
                        long tci =
                            long.Parse(stub,
                                System.Globalization.NumberStyles.AllowHexSpecifier);
                        TimeSpan tc = new TimeSpan(tci * 60l * 10000000l);
                        // A length of zero means no expiry, so the year-9999 marker is restored.
                        if (tci == 0)
                        {
                            Expiry = new DateTime(9999, 1, 1, 0, 0, 0, 0);
                        }
                        else
                        {
                            Expiry = Expiry.Add(tc);
                        }
                    }
                }
                catch
                {
                    // Any parse error or date overflow in either value falls back to no expiry.
                    Expiry = new DateTime(9999, 1, 1, 0, 0, 0, 0);
                }

                registryKey.Close();
            }

            // get directory of current executable.
            string path = Application.ExecutablePath;
            // Ends with a separator so the tool file names below can be appended directly; if the
            // directory can't be worked out, the names become relative paths.
            try
            {
                path = Path.GetDirectoryName(path);
                path += Path.DirectorySeparatorChar;
            }
            catch
            {
                path = "";
            }

            // On Mono under Unix the viewer, converter and audio tool are left as bare command
            // names for the system to resolve, while the two helper programs are still looked for
            // beside the executable.
            if (System.Environment.OSVersion.Platform == PlatformID.Unix) //if MONO is used
            {
                ethereal = "wireshark";
                confTool = path + "confTool.exe";
                interActiveClient = path + "interactiveClient.exe";
                fax2pdf = "fax2pdf";
                audioTool = "audioTool";
            }
            else //if platform is windows
            {

                // get the correct paths from the registry
                try
                {
                    // If the Wireshark uninstall key is missing, OpenSubKey returns null and
                    // GetValue throws NullReferenceException, which moves the lookup on to the
                    // Ethereal key. Only that exception type is caught here.
                    key = RegistryKey.OpenBaseKey(
                        Microsoft.Win32.RegistryHive.LocalMachine,
                        RegistryView.Registry32);
                    registryKey = key.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstall\\Wireshark");
                    value = registryKey.GetValue("UninstallString");
                    registryKey.Close();
                    ethereal = (string)value;
                    ethereal = ethereal.Trim(new char[] { '\"' });
                    try
                    {
                        ethereal = Path.GetDirectoryName(ethereal);
                        ethereal += "\\";
                    }
                    catch
                    {
                        ethereal = "";
                    }
                    ethereal += "wireshark.exe";

                }
                catch (NullReferenceException)
                {
                    try
                    {
                        key = RegistryKey.OpenBaseKey(
                        Microsoft.Win32.RegistryHive.LocalMachine,
                        RegistryView.Registry32);
                        registryKey = key.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UnInstall\\Ethereal");
                        value = registryKey.GetValue("UninstallString");
                        registryKey.Close();
                        ethereal = (string)value;
                        ethereal = ethereal.Trim(new char[] { '\"' });
                        try
                        {
                            ethereal = Path.GetDirectoryName(ethereal);
                            ethereal += "\\";
                        }
                        catch
                        {
                            ethereal = "";
                        }
                        ethereal += "ethereal.exe";

                    }
                    catch (NullReferenceException)
                    {
                        // Neither key was found, so the trace viewer path is left empty.
                        ethereal = "";
                    }
                }

                // Only confTool and interActiveClient are checked for existence below and set to
                // null when missing; the viewer, converter and audio tool paths are kept even if
                // no such file exists.
                confTool = path + "confTool.exe";
                interActiveClient = path + "interactiveClient.exe";
                fax2pdf = "fax2pdf.exe";
                audioTool = "audioTool.exe";
            }

            // if the files don't exist set them to null
            if (!fileExists(confTool))
                confTool = null;

            if (!fileExists(interActiveClient))
                interActiveClient = null;

        }
        /// <summary>
        /// Returns -1 once expired, 0 when there is no expiry (year 9999), otherwise the days left
        /// rounded down plus one. With 2.5 days left it returns 3, and on the last partial day it
        /// returns 1, so 0 never means "expires today".
        /// </summary>
        public int checkExpiry()
        {
            DateTime utcNow = DateTime.UtcNow;

            if (Expiry < utcNow)
                return -1;

            if (Expiry.Year == 9999)
                return 0;

            return (int)(Expiry - utcNow).TotalDays + 1;
        }
        public string getEthereal()
        {
            return ethereal;
        }
        public string getConfTool()
        {
            return confTool;
        }
        public string getInteractiveClient()
        {
            return interActiveClient;
        }
        public string getFax2Pdf()
        {
            return fax2pdf;
        }
        public string getAudioTool()
        {
            return audioTool;
        }
        /// <summary>
        /// The plain field holds only a marker after migrateToPasswordHash runs: "x" when a hash is
        /// set and "" when it isn't.
        /// </summary>
        private string Password
        {
            get
            {
                return settings.password;
            }
            set
            {
                settings.password = value;
            }
        }
        /// <summary>
        /// Setting a value stores the given hash and puts the "x" marker in the plain field; null
        /// or empty clears both, which means no password.
        /// </summary>
        public string PasswordHash
        {
            get
            {
                return settings.passwordX;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    settings.password = "";
                    settings.passwordX = "";
                }
                else
                {
                    settings.password = "x";
                    settings.passwordX = value;
                }
            }
        }
        /// <summary>
        /// A null restricted password is what turns the restricted UI off; the getter returns null
        /// whenever the restricted UI is off, whatever is stored.
        /// </summary>
        private string RestrictedPassword
        {
            get
            {
                if (!settings.restrictedUI)
                {
                    return null;
                }
                return settings.restrictedPassword;
            }
            set
            {
                if (value == null)
                {
                    settings.restrictedUI = false;
                    settings.restrictedPassword = "";
                }
                else
                {
                    settings.restrictedUI = true;
                    settings.restrictedPassword = value;
                }
            }
        }
        /// <summary>
        /// Same contract as RestrictedPassword, but works on the hash: any non-null value, even an
        /// empty one, switches the restricted UI on.
        /// </summary>
        public string RestrictedPasswordHash
        {
            get
            {
                if (!settings.restrictedUI)
                {
                    return null;
                }
                return settings.restrictedPasswordX;
            }
            set
            {
                if (value == null)
                {
                    settings.restrictedUI = false;
                    settings.restrictedPassword = "";
                    settings.restrictedPasswordX = "";
                }
                else
                {
                    settings.restrictedUI = true;
                    settings.restrictedPassword = "x";
                    settings.restrictedPasswordX = value;
                }
            }
        }
        /// <summary>
        /// Permissions is a struct, so the getter returns a copy; changes to that copy only take
        /// effect after they are assigned back through the setter.
        /// </summary>
        public savedSettings.Permissions Permissions
        {
            get
            {
                return settings.permissions;
            }
            set
            {
                settings.permissions = value;
            }
        }
        /// <summary>
        /// Converts between the stored column enum plus direction flag and a sort expression of the
        /// form "[tStamp] ASC".
        /// </summary>
        public String ColSort
        {
            // parse the sort structure
            // should look like this: "[tStamp] ASC"
            get
            {
                ColumnDefinition colDefin = new ColumnDefinition();
                return "[" + colDefin.ColName(settings.colSort) + "] " + (settings.Ascending ? "ASC" : "DESC");
            }

            set
            {
                // Splitting "[tStamp] ASC" on ']' gives "[tStamp" and " ASC"; dropping the first
                // character leaves the column name "tStamp".
                char[] seps = { ']' };
                string[] col = value.Split(seps);
                string colName = col[0].Substring(1);

                // For "[tStamp]" the second part is empty, so ascending is assumed.
                if (col[1] == null || col[1].Length == 0)
                    col[1] = " ASC";

                string dir = col[1].Trim();

                ColumnDefinition colDefin = new ColumnDefinition();
                settings.colSort = colDefin.ColEnum(colName);
                // Only the exact text "ASC" selects ascending; anything else, including lowercase
                // "asc", selects descending.
                if (dir.CompareTo("ASC") == 0)
                    settings.Ascending = true;
                else
                    settings.Ascending = false;

            }
        }

        public String ColSortDirection
        {
            get
            {
                return (settings.Ascending ? "ASC" : "DESC");
            }
        }

        public String ColSortName
        {
            get
            {
                ColumnDefinition colDefin = new ColumnDefinition();
                return colDefin.ColName(settings.colSort);
            }
        }

        /// <summary>
        /// Returns the live Filter object from the settings, so changes made through it are saved
        /// by the next saveParams.
        /// </summary>
        public Filter filter
        {
            get
            {
                return settings.filter;
            }
        }
        public List<Filter> filterHistory
        {
            get
            {
                return settings.filterHistory;
            }
        }
        public ColumnDefinition colDef
        {
            get
            {
                return settings.colDef;
            }
        }
        public string getAudioPlayer()
        {
            return settings.audioPlayer;
        }
        public bool internalPlayerActive()
        {
            return settings.internalPlayer;
        }
        public bool systemPlayerActive()
        {
            return settings.systemPlayer;
        }
        public void setAudioPlayer(string player, bool internalPlayer, bool systemPlayer)
        {
            settings.audioPlayer = player;
            settings.internalPlayer = internalPlayer;
            settings.systemPlayer = systemPlayer;
        }
        /// <summary>
        /// Returns the live list, so callers that change it change the saved history directly.
        /// </summary>
        public ArrayList getHosts()
        {
            return settings.hostlist;
        }
        /// <summary>
        /// Keeps a most-recent-first history of at most 10 hosts with no duplicates.
        /// </summary>
        public void addHost(string host)
        {
            // remove the element if exists
            foreach (string te in settings.hostlist)
            {
                // The match is exact, so names that differ only in letter case are kept as
                // separate entries.
                if (host.CompareTo(te) == 0)
                {
                    // The loop stops right after the removal, so the changed list is never
                    // enumerated again.
                    settings.hostlist.Remove(te);
                    break;
                }
            }

            // Place host on top of the History...
            settings.hostlist.Insert(0, host);
            // removes the oldest entry, Ignore if settings.hostlist is not yet full.
            // (when host was already in list, then the list can't become full anyway.)
            while (settings.hostlist.Count > 10)
                settings.hostlist.RemoveAt(10);

        }
        public bool showDChannelTraces
        {
            get
            {
                return settings.showDChannelTraces;
            }
            set
            {
                settings.showDChannelTraces = value;
            }
        }
        public bool autoLogin
        {
            get
            {
                return settings.autoLogin;
            }
            set
            {
                settings.autoLogin = value;
            }
        }
        public string database
        {
            get
            {
                return settings.database;
            }
            set
            {
                settings.database = value;
            }
        }
        public bool phoneBookPrecedesDatabase
        {
            get
            {
                return settings.phoneBookPrecedesDatabase;
            }
            set
            {
                settings.phoneBookPrecedesDatabase = value;
            }
        }
        /// <summary>
        /// Called after every load. A null hash means none was ever stored, because the
        /// savedSettings constructor sets null and XmlSerializer keeps that when the element is
        /// missing, so it is computed from the plain text. The plain text is then replaced by the
        /// "x" or "" marker.
        /// </summary>
        private void migrateToPasswordHash(ref string password, ref string passwordHash)
        {
            // A hash that is already present is left untouched, so a file that has already been
            // migrated passes through unchanged.
            if (passwordHash == null)
                passwordHash = com.selraren.PasswordHash.Hash(password);

            if (string.IsNullOrEmpty(passwordHash))
            {
                password = "";
            }
            else
            {
                password = "x";
            }
        }
        /// <summary>
        /// Passing null or "" reads from the default fileName. Whether the open fails or the
        /// deserialization fails, fresh defaults are used and migrated.
        /// </summary>
        private void loadSettings(string path)
        {
            FileStream stream;

            try
            {
                if (path != null && path.Length > 0)
                {
                    stream = new FileStream(path, FileMode.Open);
                }
                else
                {
                    string f = fileName;
                    stream = new FileStream(f, FileMode.Open);
                }
            }
            catch
            {
                settings = new savedSettings();
                migrateToPasswordHash(ref settings.password, ref settings.passwordX);
                migrateToPasswordHash(ref settings.restrictedPassword, ref settings.restrictedPasswordX);
                return;
            }

            try
            {
                // XmlSerializer runs the savedSettings constructor before reading the file, so any
                // element missing from an older file keeps its constructor default.
                XmlSerializer serializer = new XmlSerializer(typeof(savedSettings));
                settings = (savedSettings)serializer.Deserialize(stream);
                stream.Close();
                // An older file can leave the restriction filter unset, and it is replaced so
                // later code doesn't find it null.
                if (settings.permissions.restrictionFilter == null)
                    settings.permissions.restrictionFilter = new Filter();

                migrateToPasswordHash(ref settings.password, ref settings.passwordX);
                migrateToPasswordHash(ref settings.restrictedPassword, ref settings.restrictedPasswordX);
            }
            catch
            {
                settings = new savedSettings();
                migrateToPasswordHash(ref settings.password, ref settings.passwordX);
                migrateToPasswordHash(ref settings.restrictedPassword, ref settings.restrictedPasswordX);
                return;
            }
            // Runs only after a successful load; default settings built in the catch blocks are
            // returned without this check.
            settings.validateSettings();
        }

        /// <summary>
        /// A null or empty path writes to fileName, creating its folder first; an explicit path
        /// must already have an existing folder. FileMode.Create truncates any existing file.
        /// </summary>
        private void saveSettings(string path)
        {
            FileStream stream;

            try
            {
                if (path == null || path.Length == 0)
                {
                    path = fileName;
                    var dir = Path.GetDirectoryName(path);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    stream = new FileStream(path, FileMode.Create);
                }
                else
                {
                    stream = new FileStream(path, FileMode.Create);
                }
            }
            catch
            {
                // If the file can't be opened, the call ends without saving, and the settings in
                // memory stay as they are.
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(savedSettings));
                serializer.Serialize(stream, settings);
                stream.Close();
            }
            catch (Exception x)
            {
                // Serialization errors are only written to the console; the caller is not told.
                System.Console.WriteLine(x.ToString());
            }
        }
        /// <summary>
        /// FileInfo resolves a relative name against the current working directory, which matters
        /// when the executable directory could not be found.
        /// </summary>
        private bool fileExists(string name)
        {
            return new FileInfo(name).Exists;
        }

    }

    // this class will hold the savedSettings
    public class savedSettings
    {
        /// <summary>
        /// Public fields and the parameterless constructor are what XmlSerializer needs to read and
        /// write this class.
        /// </summary>
        public string password;
        public string passwordX;
        public string restrictedPassword;
        public string restrictedPasswordX;
        /// <summary>
        /// Set through mainParams whenever the restricted password or its hash changes; it decides
        /// whether the restricted getters return a value.
        /// </summary>
        public bool restrictedUI = false;
        /// <summary>
        /// Value type, so reading it through mainParams.Permissions gives a copy.
        /// </summary>
        public struct Permissions
        {
            // normal gui-mode
            public bool openRecordings;
            public bool saveRecordings;
            public bool mailRecordings;
            public bool editRecordings;
            public bool deleteRecordings;

            public bool openTraces;
            public bool saveTraces;
            public bool mailTraces;
            public bool deleteTraces;

            public Filter restrictionFilter;
            public bool configureColumns;
            public bool configureAudioPlayer;
            public bool configureDevices;
            public bool configurePassword;
            public bool exportCSV;
        }
        public Permissions permissions;
        public ColumnDefinition colDef;

        public Filter filter;
        public ColumnDefinition.ColumnNames colSort;
        public bool Ascending = false;
        public string audioPlayer;
        public bool internalPlayer;
        public bool systemPlayer;
        public bool showDChannelTraces;

        /// <summary>
        /// Kept most-recent-first and capped at 10 entries by mainParams.addHost.
        /// </summary>
        public ArrayList hostlist; // a collection of hostnames to which we previously have been connected 
        public string database;
        public bool autoLogin;
        public List<Filter> filterHistory; // a collection of recently used filters
        public bool phoneBookPrecedesDatabase;

        /// <summary>
        /// The defaults set here stay in effect for any field the XML file leaves out.
        /// </summary>
        public savedSettings()
        {
            password = "";
            // Null rather than empty, so migrateToPasswordHash can tell that a hash has never been
            // computed.
            passwordX = null;
            // defaults in normal mode
            permissions.openRecordings = true;
            permissions.saveRecordings = false;
            permissions.mailRecordings = true;
            permissions.editRecordings = false;
            permissions.deleteRecordings = false;
            permissions.openTraces = true;
            permissions.saveTraces = false;
            permissions.mailTraces = true;
            permissions.deleteTraces = false;
            permissions.restrictionFilter = new Filter();
            // All configuration and export permissions start enabled.
            permissions.configureColumns = permissions.configureAudioPlayer = permissions.configureDevices =
                permissions.configurePassword = permissions.exportCSV = true;

            audioPlayer = "wmplayer.exe";
            internalPlayer = true;
            systemPlayer = false;

            showDChannelTraces = true;

            restrictedUI = false;
            restrictedPassword = "";
            restrictedPasswordX = null;

            colDef = new ColumnDefinition();
            filter = new Filter();
            colSort = ColumnDefinition.ColumnNames.setupTime;
            Ascending = false;
            autoLogin = false;
            hostlist = new ArrayList();
            database = "";
            filterHistory = new List<Filter>();
            phoneBookPrecedesDatabase = false;
        }

        /// <summary>
        /// Validates settings (currently only settings which are related to columns)
        /// </summary>
        public void validateSettings()
        {
            // Only the column definition is checked here.
            colDef.Validate();
        }
    }
    /// <summary>
    /// Carries one peak value per entry in MaxSampleValues.
    /// </summary>
    public class StreamVolumeEventArgs : EventArgs
    {
        public float[] MaxSampleValues { get; set; }
    }
}
