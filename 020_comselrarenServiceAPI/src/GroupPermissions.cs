namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Describes GUI permissions of group members.
    /// </summary>
    public class GroupPermissions
    {
        /// <summary>
        /// Gets whether group members are allowed to connect to configuration server.
        /// </summary>
        public virtual bool CanConnectConfig { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to modify configuration server.
        /// </summary>
        public virtual bool CanModifyConfig { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to change their passwords.
        /// </summary>
        public virtual bool CanChangePassword { get; set; }

        /// <summary>
        /// Gets whether group members are allowed to edit the phone book.
        /// </summary>
        public virtual bool CanEditPhoneBook { get; set; }

        /// <summary>
        /// Gets the live monitor permissions.
        /// </summary>
        public virtual LiveMonitorPermissions LiveMonitor { get; set; }

        /// <summary>
        /// Gets the call browser permissions.
        /// </summary>
        public virtual CallBrowserPermissions CallBrowser { get; set; }
    }
}
