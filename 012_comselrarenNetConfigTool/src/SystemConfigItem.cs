namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a class for storing system configuration data in configuration tree.
    /// </summary>
    public class SystemConfigItem : SysConfigItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serial">the device serial</param>
        /// <param name="password">the password</param>
        public SystemConfigItem(string serial, AgingPassword password)
            : base(serial, password)
        {
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            // The id is the parent id plus a fixed "System". For example, a parent with id
            // "Host-a" gives "Host-a/System", so one such item per parent keeps ids unique.
            get { return this.ParentIdPrefix + "System"; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get { return L.SOf("System"); }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.System; }
        }
    }
}
