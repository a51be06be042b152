namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Used to transmit additional user parameters from Call Matching Server.
    /// Used in IGatekeeperClient.GetUsers, AddUsers and EditUsers.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// User's login name. Mandatory in IGatekeeperClient.AddUsers.
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// User's display name.
        /// </summary>
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// Is user allowed to change his password?
        /// </summary>
        public virtual bool? ChangePassword { get; set; }

        /// <summary>
        /// The name of the group to which the user belongs to.
        /// </summary>
        public virtual string Group { get; set; }

        /// <summary>
        /// User's phone number.
        /// </summary>
        public virtual string Phone { get; set; }

        /// <summary>
        /// User's e-mail address.
        /// </summary>
        public virtual string EMail { get; set; }

        /// <summary>
        /// User account is enabled?
        /// </summary>
        public virtual bool? Enabled { get; set; }
    }
}
