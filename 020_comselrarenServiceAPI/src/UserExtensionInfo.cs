using System.Linq;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// A logged-in user and their extension. Every value except ExtensionSource is a string as
    /// delivered, LoginTime included, and is not parsed here.
    /// </summary>
    public class UserExtensionInfo
    {
        /// <summary>
        /// Gets user name
        /// </summary>
        public virtual string User { get; set; }

        /// <summary>
        /// Gets user display name
        /// </summary>
        public virtual string FullUserName { get; set; }

        /// <summary>
        /// Gets user extension number presented as a string
        /// </summary>
        public virtual string Extension { get; set; }

        /// <summary>
        /// Gets user extension source presented as an integer.
        /// </summary>
        public virtual int ExtensionSource { get; set; }

        /// <summary>
        /// Gets the IP address the user logged in from
        /// </summary>
        public virtual string LoginFrom { get; set; }

        /// <summary>
        /// Gets the IP address the user logged in to
        /// </summary>
        public virtual string LoginTo { get; set; }

        /// <summary>
        /// Gets the time when the user logged in in human readable format 
        /// </summary>
        public virtual string LoginTime { get; set; }
    }
}
