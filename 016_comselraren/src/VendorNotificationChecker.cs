/*
 * Fetches vendor news messages and software update notices from an update service as XML and hands
 * the caller a filtered list through a callback. Start creates a CheckWorkItem whose PerformWork
 * downloads the XML and extracts notices from the product, platform, repository and package nodes.
 * It then drops notices whose version filter rejects the current version, drops those already
 * read, drops unreachable ones and sorts newest first. CheckWorkItemResult passes that list to the
 * stored callback. The constructor fills the list of read notices from an XML file in the user
 * application data folder, and the file is rewritten whenever a new id is marked read. The service
 * URL comes from an app setting when present, otherwise from a static URL type shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace com.selraren
{
    /// <summary>
    /// Start, Abort and, through Abort, Dispose all lock on the instance, so a new Start replaces
    /// the running check instead of running beside it.
    /// </summary>
    public class VendorNotificationChecker : IDisposable
    {
        /// <summary>
        /// Picks which built-in endpoint ServiceUrl returns when no UpdateCheckUrl setting is
        /// present.
        /// </summary>
        public enum ServiceUrlType
        {
            Public,
            Test
        }

        /// <summary>
        /// Receives the checker as sender and the filtered list; the list is null when the download
        /// returned nothing.
        /// </summary>
        public delegate void VendorNotificationCheckCompletedDelegate(object sender, IList<VendorNotification> result);


        /// <summary>
        /// Static, so one SetServiceUrlType call affects every checker; it starts as Public, the
        /// enum's zero value.
        /// </summary>
        private static ServiceUrlType serviceUrlType;


        /// <summary>
        /// Null arguments fall back to the entry assembly's product and file version and to the
        /// platform name "windows". The read list is loaded only here, once per instance.
        /// </summary>
        public VendorNotificationChecker(string currentVersion = null, string platform = null, string product = null)
        {
            Product = product ?? VersionInfo.Product;
            CurrentVersion = currentVersion ?? VersionInfo.FileVersion;
            Platform = platform ?? "windows";
            LoadReadNotificationsList();
        }


        #region IDisposable Support

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Only a disposing call aborts the running check; disposedValue turns every later call
        /// into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Abort();
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }

        #endregion


        /// <summary>
        /// Pairs a notification id with the date it was marked read; CompareNotificationReadStatus
        /// measures the interval from that date.
        /// </summary>
        private class ReadNotification
        {
            public ReadNotification(string id, DateTime date)
            {
                Id = id;
                Date = date;
            }

            public string Id { get; private set; }

            public DateTime Date { get; private set; }
        }

        /// <summary>
        /// Holds at most one entry per id, because MarkNotificationAsRead is the only place that
        /// adds entries and it skips ids already present. The worker's read filter reads it, and
        /// SaveReadNotificationsList writes it to disk.
        /// </summary>
        private List<ReadNotification> readNotifications = new List<ReadNotification>();


        /// <summary>
        /// Set by Start and cleared by Abort; while it is null, CheckWorkItemResult calls nothing.
        /// </summary>
        private VendorNotificationCheckCompletedDelegate vendorNotificationCheckCompleted;
        /// <summary>
        /// The check belonging to this checker, if any; each Start replaces it and Abort clears it.
        /// </summary>
        private CheckWorkItem workItem;


        /// <summary>
        /// Aborts any previous work item before storing the new callback, so only the latest caller
        /// is notified. With updateOnly set, CollectNews adds nothing, so only the package update
        /// notice can reach the result.
        /// </summary>
        public void Start(VendorNotificationCheckCompletedDelegate vendorNotificationCheckCompleted, bool updateOnly = false)
        {
            lock (this)
            {
                if (workItem != null)
                    workItem.Abort();

                this.vendorNotificationCheckCompleted = vendorNotificationCheckCompleted;
                workItem = new CheckWorkItem(this, updateOnly);
                workItem.DoWork();
            }
        }


        /// <summary>
        /// Does nothing when no check exists; otherwise it aborts the check and drops both the work
        /// item and the callback.
        /// </summary>
        public void Abort()
        {
            lock (this)
            {
                if (workItem != null)
                {
                    workItem.Abort();
                    workItem = null;
                    vendorNotificationCheckCompleted = null;
                }
            }
        }


        /// <summary>
        /// Interval 0 means the notice stays hidden once read. A positive interval hides it only
        /// for that many days after reading: read on the 1st with interval 7, it is hidden until
        /// the 8th and shown again after that. A negative interval never counts as read.
        /// </summary>
        private static bool CompareNotificationReadStatus(string notificationId, int notificationInterval, ReadNotification read, DateTime now)
        {
            // Only an entry with the same id can count as read. The positive-interval test is
            // strict, so when read date plus interval equals now exactly, the notice is shown
            // again.
            if (notificationId == read.Id)
            {
                if (notificationInterval == 0)
                    return true;
                else if (notificationInterval > 0)
                    return read.Date.AddDays(notificationInterval) > now;
            }

            return false;
        }


        /// <summary>
        /// Passes interval 0, so any stored entry with this id counts as read whatever its date.
        /// </summary>
        private bool WasNotificationAlreadyRead(string id)
        {
            DateTime now = DateTime.Now;

            foreach (var read in readNotifications)
            {
                if (CompareNotificationReadStatus(id, 0, read, now))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Keeps the first date recorded for an id: a repeat call returns early without changing
        /// the date or saving. Each new id triggers a rewrite of the whole persistence file.
        /// </summary>
        public void MarkNotificationAsRead(string id, DateTime date)
        {
            foreach (var read in readNotifications)
            {
                if (read.Id == id)
                    return;
            }

            readNotifications.Add(new ReadNotification(id, date));
            SaveReadNotificationsList();
        }


        /// <summary>
        /// Uses the local current time as the read date.
        /// </summary>
        public void MarkNotificationAsRead(string id)
        {
            MarkNotificationAsRead(id, DateTime.Now);
        }


        /// <summary>
        /// Affects checkers already created as well, because ServiceUrl reads the static field on
        /// every download.
        /// </summary>
        public static void SetServiceUrlType(ServiceUrlType type)
        {
            serviceUrlType = type;
        }


        /// <summary>
        /// Does the download and filtering for one Start call; the base class receives the
        /// checker's CheckWorkItemResult as its result callback.
        /// </summary>
        private class CheckWorkItem : AsyncWorkItem<IList<VendorNotification>>
        {
            private readonly VendorNotificationChecker checker;

            /// <summary>
            /// When true, CollectNews adds nothing at any level, so only the package update notice
            /// can appear.
            /// </summary>
            private readonly bool updateOnly;


            public CheckWorkItem(VendorNotificationChecker checker, bool updateOnly)
                : base(checker.CheckWorkItemResult, false, "notification check", false)
            {
                this.checker = checker;
                this.updateOnly = updateOnly;
            }


            /// <summary>
            /// Returns null when the download gave nothing. When the XML was fetched, it returns a
            /// list, which is empty if nothing matched or parsing failed. Each filter removes
            /// entries in place, and sorting runs last on what survives.
            /// </summary>
            protected override IList<VendorNotification> PerformWork()
            {
                List<VendorNotification> result = null;

                string xml = DownloadUpdateCheckXml();
                if (xml != null)
                {
                    // The mapped name is used for the product lookup, so both alias names from
                    // MapProductName read the same product node; only the "release" repository is
                    // read.
                    result = ExtractNotifications(xml, VendorNotificationChecker.MapProductName(checker.Product), checker.Platform, "release");

                    if (result != null)
                    {
                        FilterOutMessagesForOtherVersions(result, checker.CurrentVersion);
                        FilterOutReadNotifications(result);
                        FilterOutUnreachableNotifications(result);
                        SortByDate(result);
                    }
                }

                return result;
            }


            /// <summary>
            /// Any exception from the download, including one caused by a null URL, is caught and
            /// yields null.
            /// </summary>
            private string DownloadUpdateCheckXml()
            {
                string xml = null;

                using (var client = new System.Net.WebClient())
                {
                    try
                    {
                        xml = client.DownloadString(checker.ServiceUrl);
                    }
                    catch
                    {
                    }
                }

                return xml;
            }


            /// <summary>
            /// Collects news at each level it reaches (product, then platform, then repository,
            /// then the "Windows installer" package), so a message under the product node is
            /// collected whatever the platform. The list is created outside the try, so a failure
            /// part-way returns everything added before it.
            /// </summary>
            private List<VendorNotification> ExtractNotifications(string xml, string product, string platform, string repository)
            {
                List<VendorNotification> notifications = new List<VendorNotification>();

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With XmlResolver null, the document resolves no external entities or DTDs
                    // while loading.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);

                    // With no product element whose name child equals the mapped name, nothing is
                    // collected and the empty list is returned.
                    XmlNode productNode = doc.SelectSingleNode("/update/product[name='" + product + "']");
                    if (productNode != null)
                    {
                        CollectNews(notifications, productNode);

                        XmlNode platformNode = productNode.SelectSingleNode("platform[name='" + platform + "']");
                        if (platformNode != null)
                        {
                            CollectNews(notifications, platformNode);

                            XmlNode repositoryNode = platformNode.SelectSingleNode("repository[name='" + repository + "']");
                            if (repositoryNode != null)
                            {
                                CollectNews(notifications, repositoryNode);

                                try
                                {
                                    XmlNode packageNode = repositoryNode.SelectSingleNode("packages/package[name='Windows installer']");
                                    if (packageNode != null)
                                    {
                                        CollectNews(notifications, packageNode);

                                        XmlNode versionNode = packageNode.SelectSingleNode("version");
                                        XmlNode urlNode = packageNode.SelectSingleNode("url");
                                        XmlNode dateNode = packageNode.SelectSingleNode("date");
                                        XmlNode intervalNode = packageNode.SelectSingleNode("notesinterval");

                                        // Falls back to notesarchive when notes is absent. The
                                        // update notice is added only when version, url, date and
                                        // one of these two exist.
                                        XmlNode changesNode = packageNode.SelectSingleNode("notes");
                                        if (changesNode == null)
                                            changesNode = packageNode.SelectSingleNode("notesarchive");

                                        if (versionNode != null && urlNode != null && dateNode != null && changesNode != null)
                                        {
                                            string version = versionNode.InnerText.Trim();
                                            // Example: product "BrareMex EyeSDN" and version
                                            // "3.2.1" give the headline "BrareMex EyeSDN 3.2.1
                                            // software update".
                                            string headline = product + " " + version + " software update";
                                            int interval;
                                            // A missing notesinterval element throws on InnerText
                                            // and, like a non-numeric value, gives interval 0, so
                                            // once read the notice stays hidden.
                                            try { interval = int.Parse(intervalNode.InnerText.Trim()); } catch { interval = 0; }
                                            // The date must match yyyy-MM-dd exactly; otherwise
                                            // the exception leaves this notice out.
                                            DateTime date = DateTime.ParseExact(dateNode.InnerText.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                            // The filter "<" + version accepts only older
                                            // installed versions. Trace with package 3.2.1 and
                                            // current version 3.1: CompareWithVersionFilter reads
                                            // "<3.2.1" as operator "<" and version "3.2.1".
                                            // VersionCompare gives -1 ([3,1,0] against [3,2,1]),
                                            // so the notice stays. At 3.2.1 or later it is
                                            // dropped.
                                            notifications.Add(new VendorNotification(headline, date, interval, "<" + version, changesNode.InnerText.Trim(), urlNode.InnerText.Trim()));
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                return notifications;
            }


            /// <summary>
            /// Adds each news/message child of the node that has a newsid, a date and a url or
            /// archive element. Messages missing any of these, or with a bad date, are skipped one
            /// at a time by the per-message catch, and the rest are still read.
            /// </summary>
            private void CollectNews(List<VendorNotification> notifications, XmlNode node)
            {
                if (!updateOnly)
                {
                    foreach (XmlNode messageNode in node.SelectNodes("news/message"))
                    {
                        try
                        {
                            XmlNode idNode = messageNode.SelectSingleNode("newsid");
                            if (idNode != null)
                            {
                                // Ids get a "news " prefix, so newsid 12 is stored and matched in
                                // the read list as "news 12".
                                string id = "news " + idNode.InnerText.Trim();
                                XmlNode dateNode = messageNode.SelectSingleNode("date");
                                XmlNode intervalNode = messageNode.SelectSingleNode("interval");
                                XmlNode versionFilterNode = messageNode.SelectSingleNode("versionfilter");

                                // url wins, and archive is used only without it. Its text goes in
                                // the position where the package notice puts its notes, and the
                                // final argument is null for news.
                                XmlNode archiveNode = messageNode.SelectSingleNode("url");
                                if (archiveNode == null)
                                    archiveNode = messageNode.SelectSingleNode("archive");

                                if (archiveNode != null && dateNode != null)
                                {
                                    DateTime date = DateTime.ParseExact(dateNode.InnerText.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);

                                    int days;
                                    // A missing interval element or a non-number gives 0, which
                                    // keeps a read message hidden for good.
                                    try { days = int.Parse(intervalNode.InnerText.Trim()); } catch { days = 0; }

                                    // A missing versionfilter gives null, which
                                    // CompareWithVersionFilter accepts for every version.
                                    string versionFilter = versionFilterNode != null ? versionFilterNode.InnerText.Trim() : null;

                                    notifications.Add(new VendorNotification(id, date, days, versionFilter, archiveNode.InnerText.Trim(), null));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }


            /// <summary>
            /// Splits both strings on ".", "-", "rc", "dev" and "fb", pads the shorter list with
            /// zeros and compares number by number. So "3.2" equals "3.2.0", "3.10" is greater than
            /// "3.9", and "3.2rc1" splits to [3,2,1] and so equals "3.2.1". A non-numeric part
            /// makes int.Parse throw, and the caller catches that.
            /// </summary>
            private int VersionCompare(string v1, string v2)
            {
                if (v1 == v2)
                    return 0;

                string[] delimiters = new string[] { ".", "-", "rc", "dev", "fb" };
                StringSplitOptions options = StringSplitOptions.RemoveEmptyEntries;

                List<int> ed1 = v1.Split(delimiters, options).Select(int.Parse).ToList();
                List<int> ed2 = v2.Split(delimiters, options).Select(int.Parse).ToList();

                while (ed1.Count < ed2.Count)
                    ed1.Add(0);

                for (int i = 0; i < ed1.Count; i++)
                {
                    if (i >= ed2.Count)
                        ed2.Add(0);

                    if (ed1[i] > ed2[i])
                        return 1;
                    else if (ed1[i] < ed2[i])
                        return -1;
                }

                return 0;
            }


            /// <summary>
            /// A filter is a list of terms separated by space, comma, semicolon, colon or bar. Each
            /// term is an optional run of &lt;, &gt; and = followed by a version, and the version
            /// passes when any term matches. A null, empty or blank filter passes everything, and a
            /// term without an operator means equality. Example: for version 3.5, the filter "&lt;3
            /// &gt;=4.1" fails both terms and returns false, while "&gt;=3.0" passes because cmp is
            /// 1.
            /// </summary>
            private bool CompareWithVersionFilter(string versionFilter, string version)
            {
                if (string.IsNullOrEmpty(versionFilter))
                    return true;

                if (string.IsNullOrEmpty(versionFilter.Trim()))
                    return true;

                char[] delimiters = new char[] { ' ', ',', ';', ':', '|' };
                StringSplitOptions options = StringSplitOptions.RemoveEmptyEntries;

                foreach (string vf in versionFilter.Split(delimiters, options))
                {
                    // k is one past the last operator character, so for ">=3.0" the operator is
                    // ">=" and the version "3.0"; without an operator k is 0.
                    int k = vf.LastIndexOfAny(new char[] { '<', '>', '=' }) + 1;
                    string comparator = vf.Substring(0, k);

                    if (string.IsNullOrEmpty(comparator))
                        comparator = "=";

                    try
                    {
                        // A term whose version cannot be parsed throws and is skipped. If the
                        // current version itself cannot be parsed, every term naming a different
                        // version string fails the same way.
                        int cmp = VersionCompare(version, vf.Substring(k));

                        if (comparator.Contains('=') && cmp == 0)
                            return true;

                        if (comparator.Contains('<') && cmp < 0)
                            return true;

                        if (comparator.Contains('>') && cmp > 0)
                            return true;
                    }
                    catch
                    {
                    }
                }

                return false;
            }


            /// <summary>
            /// Removes each notification whose filter rejects the current version.
            /// </summary>
            private void FilterOutMessagesForOtherVersions(List<VendorNotification> notifications, string version)
            {
                if (notifications != null)
                    notifications.RemoveAll(x => !CompareWithVersionFilter(x.VersionFilter, version));
            }


            /// <summary>
            /// For each stored read entry, removes the notifications with that id, judged by each
            /// notification's own interval. For example, a notice with interval 7 read 3 days ago
            /// is removed, but one read 10 days ago stays.
            /// </summary>
            private void FilterOutReadNotifications(List<VendorNotification> notifications)
            {
                DateTime now = DateTime.Now;

                foreach (var read in checker.readNotifications)
                {
                    if (notifications != null)
                        notifications.RemoveAll(x => VendorNotificationChecker.CompareNotificationReadStatus(x.Id, x.Interval, read, now));
                }
            }


            private void FilterOutUnreachableNotifications(List<VendorNotification> notifications)
            {
                if (notifications != null)
                    notifications.RemoveAll(x => !x.IsAccessable);
            }


            /// <summary>
            /// Negating CompareTo puts the newest date first; List.Sort is not stable, so notices
            /// with equal dates may come back in any order.
            /// </summary>
            private void SortByDate(List<VendorNotification> notifications)
            {
                if (notifications != null)
                    notifications.Sort((x, y) => -(x.Date.CompareTo(y.Date)));
            }
        }


        /// <summary>
        /// Forwards only the result; isFinalResult and exception are not passed to the caller's
        /// callback.
        /// </summary>
        private void CheckWorkItemResult(IList<VendorNotification> result, bool isFinalResult, Exception exception)
        {
            if (vendorNotificationCheckCompleted != null)
                vendorNotificationCheckCompleted(this, result);
        }


        /// <summary>
        /// Produces the public URL with the product's subtype and the current version as query
        /// values. For example, "EyeSDN USB" at 2.0 gives subtype=eyesdn&amp;version=2.0. It
        /// returns null only for a type value outside the two defined members.
        /// </summary>
        private string ServiceUrl
        {
            get
            {
                // The setting UpdateCheckUrl (appSettings of the program's .config) points the check
                // at another update service.
                string configured = System.Configuration.ConfigurationManager.AppSettings["UpdateCheckUrl"];
                if (!string.IsNullOrEmpty(configured))
                    return configured;

                switch (serviceUrlType)
                {
                    case ServiceUrlType.Public:
                        return "https://update.example/updatecheck?type=eyesdn&subtype=" + MapProductToSubtype(Product) + "&version=" + CurrentVersion;

                    case ServiceUrlType.Test:
                        return "https://update.example/updatecheck/test.php";
                }

                return null;
            }
        }


        /// <summary>
        /// Both load and save use this one path, built from
        /// PathConstants.UserCompanyApplicationDataFolder on each access.
        /// </summary>
        private string PersistanceFileName { get { return Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "vendornotifications.xml"); } }


        /// <summary>
        /// Adds each /notifications/read entry through MarkNotificationAsRead, which skips
        /// duplicate ids and saves the file after each new id. A bad or missing date becomes the
        /// current time. A missing id throws, and the outer catch then stops loading but keeps the
        /// entries already added. A missing or unreadable file leaves the list empty.
        /// </summary>
        private void LoadReadNotificationsList()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(PersistanceFileName);

                foreach (XmlNode node in doc.SelectNodes("/notifications/read"))
                {
                    XmlNode idNode = node.SelectSingleNode("id");
                    XmlNode dateNode = node.SelectSingleNode("date");

                    DateTime date;
                    try
                    {
                        date = DateTime.ParseExact(dateNode.InnerText.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        date = DateTime.Now;
                    }

                    MarkNotificationAsRead(idNode.InnerText.Trim(), date);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Creates the folder when needed, then writes the whole list anew with dates in the
        /// yyyy-MM-dd form that loading parses. Any failure is swallowed, so an entry stays marked
        /// in memory even when the file was not written.
        /// </summary>
        private void SaveReadNotificationsList()
        {
            try
            {
                string folder = Path.GetDirectoryName(PersistanceFileName);
                if (folder != null)
                {
                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                }

                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode notificationsNode = doc.AppendChild(doc.CreateElement("notifications"));

                foreach (var read in readNotifications)
                {
                    XmlNode readNode = notificationsNode.AppendChild(doc.CreateElement("read"));
                    readNode.AppendChild(doc.CreateElement("id")).InnerText = read.Id;
                    readNode.AppendChild(doc.CreateElement("date")).InnerText = read.Date.ToString("yyyy-MM-dd");
                }
                doc.Save(PersistanceFileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Product, CurrentVersion and Platform are fixed at construction and read by the worker
        /// and by ServiceUrl.
        /// </summary>
        public string Product { get; }
        public string CurrentVersion { get; }
        public string Platform { get; }

        /// <summary>
        /// Maps the two aliases "BrareMex Call Recording" and "PRODUCT" to "BrareMex EyeSDN" for
        /// the XML product lookup; every other name passes through unchanged.
        /// </summary>
        private static string MapProductName(string product)
        {
            switch (product)
            {
                case "BrareMex Call Recording":
                    return "BrareMex EyeSDN";

                case "PRODUCT":
                    return "BrareMex EyeSDN";

                default:
                    return product;
            }
        }

        /// <summary>
        /// Supplies the subtype value of the public URL; an unlisted product gives an empty string,
        /// so the URL carries an empty subtype.
        /// </summary>
        private static string MapProductToSubtype(string product)
        {
            switch (product)
            {
                case "PRODUCT":
                    return "priroza";

                case "BrareMex EyeSDN":
                    return "priroza";
                case "BrareMex Call Recording":
                    return "priroza";
                case "BTEVR Lite":
                    return "bt";
                case "BTECR Lite":
                    return "bt";
                case "Micro BBR":
                    return "mbbr";
                case "BackOffice 4IP":
                    return "irl";
                case "Aurall Office":
                    return "void";
                case "PIST-ISDN-BRI USB":
                    return "utel";
                case "Voice Recording Service":
                    return "belreren";
                case "EyeSDN 4ACC":
                    return "4acc";
                case "EyeSDN USB":
                    return "eyesdn";
                case "RecallE1":
                    return "rallator";
                case "DataLOG@USB":
                    return "syrivan";
            }

            return "";
        }
    }
}
