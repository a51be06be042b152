namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a device in the configuration tree.
    /// </summary>
    public class DeviceConfigItem : ConfigItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceConfigItem(string serial)
        {
            this.Serial = serial;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            // Example: serial "S1" under "Host-a/RecordingService" gives
            // "Host-a/RecordingService/Device-S1". HostConfigItem finds devices by Serial.
            get { return this.ParentIdPrefix + "Device-" + this.Serial; }
        }

        /// <summary>
        /// Gets the serial.
        /// </summary>
        public override string Name
        {
            get { return this.Serial; }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Device; }
        }

        /// <summary>
        /// Gets the serial.
        /// </summary>
        public string Serial { get; }
    }
}
