namespace com.selraren.NetConfigTool
{
    /// <summary>
    /// Defines a class for storing volume configuration data in configuration tree.
    /// </summary>
    public class VolumeConfigItem : SysConfigItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serial">the device serial</param>
        /// <param name="volumeId">the volume id</param>
        /// <param name="password">the password</param>
        public VolumeConfigItem(string serial, string volumeId, AgingPassword password)
            : base(serial, password)
        {
            // VolumeId serves both as the tail of Id and as the display name.
            this.VolumeId = volumeId;
            // Starts as Neutral rather than the base default Idle.
            this.OperationState = ConfigItemOperationState.Neutral;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override string Id
        {
            // Example: under a parent with id "Host-a/Volumes", volume "v1" gets the id
            // "Host-a/Volumes/v1".
            get { return this.ParentIdPrefix + this.VolumeId; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get { return this.VolumeId; }
        }

		/// <summary>
		/// Gets the item type.
		/// </summary>
		public override ConfigItemType ItemType
        {
            get { return ConfigItemType.Volume; }
        }

        /// <summary>
        /// Gets the volume id.
        /// </summary>
        public string VolumeId { get; private set; }
    }
}
