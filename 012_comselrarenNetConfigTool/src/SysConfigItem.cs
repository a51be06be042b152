namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a class for storing system configuration data in configuration tree.
    /// </summary>
    public abstract class SysConfigItem : ConfigItem, ISysConfigItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serial">the device serial</param>
        /// <param name="password">the password</param>
        protected SysConfigItem(string serial, AgingPassword password)
        {
            this.Serial = serial;
            // The same AgingPassword instance is handed on to child volume items, so they all
            // share one idle timeout.
            this.Password = password;
        }

        /// <summary>
        /// Gets the device serial.
        /// </summary>
        public string Serial { get; private set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public AgingPassword Password { get; private set; }
    }
}
