namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// User account data. GroupPermissions stays null unless the sender sets it.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// The members have explicit numbers. Auto is 0, so it is the value of an unset AuthMode.
        /// </summary>
        public enum AuthenticationModeEnum
        {
            Auto = 0,
            Ldap = 1,
            Pam = 2,
            File = 3,
            Global = 4
        }

        /// <summary>
        /// Gets user name
        /// </summary>
        public virtual string User { get; set; }

        /// <summary>
        /// Gets user display name
        /// </summary>
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// Gets value whether user is allowed to change his password
        /// </summary>
        public virtual bool ChangePassword { get; set; }

        /// <summary>
        /// Gets group name
        /// </summary>
        public virtual string Group { get; set; }

        /// <summary>
        /// Gets group GUI permissions
        /// </summary>
        public virtual GroupPermissions GroupPermissions { get; set; }

        /// <summary>
        /// Gets user's phone number
        /// </summary>
        public virtual string Phone { get; set; }

        /// <summary>
        /// Gets user's e-mail address
        /// </summary>
        public virtual string EMail { get; set; }

        /// <summary>
        /// Gets authentication mode
        /// </summary>
        public virtual AuthenticationModeEnum AuthMode { get; set; }
    }
}
