using System;
using System.IO;
using System.Net;

namespace com.selraren
{
    /// <summary>
    /// One notice of the vendor's update service: a news message (its text is the address of the
    /// message) or a software update (its text is the release notes, UpdateUrl the package).
    /// </summary>
    public class VendorNotification
    {
        public VendorNotification(string id, DateTime date, int interval, string versionFilter, string text, string updateUrl)
        {
            Id = id;
            Date = date;
            Interval = interval;
            VersionFilter = versionFilter;
            Text = text;
            UpdateUrl = updateUrl;
        }

        public string Id { get; }
        public DateTime Date { get; }

        /// <summary>
        /// Days a read notice stays hidden (0: for good, negative: never).
        /// </summary>
        public int Interval { get; }
        public string VersionFilter { get; }
        public string Text { get; }
        public string UpdateUrl { get; }

        /// <summary>
        /// The page to show for the notice: the update package or the news message.
        /// </summary>
        public string GetNotificationUrl(string languageCode)
        {
            return UpdateUrl ?? Text;
        }

        /// <summary>
        /// Whether the notice's page can be fetched; a notice without an address is.
        /// </summary>
        public bool IsAccessable
        {
            get
            {
                if (!Uri.TryCreate(GetNotificationUrl(null) ?? "", UriKind.Absolute, out Uri uri))
                {
                    return true;
                }
                if (uri.IsFile)
                {
                    return File.Exists(uri.LocalPath);
                }
                try
                {
                    var request = WebRequest.Create(uri);
                    request.Method = "HEAD";
                    request.Timeout = 5000;
                    using (request.GetResponse())
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
