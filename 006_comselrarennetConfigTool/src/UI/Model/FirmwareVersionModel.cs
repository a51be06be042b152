namespace com.selraren.netConfigTool.UI.Model
{
    /// <summary>
    /// Holds two version strings; no parsing or comparison happens here.
    /// </summary>
    public class FirmwareVersionModel : IFirmwareVersionModel
    {
        #region IFirmwareVersionModel Members

        /// <summary>
        /// Active version of RecS
        /// </summary>
        public string ActiveVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Running version of RecS
        /// </summary>
        public string RunningVersion
        {
            get;
            set;
        }

        #endregion
    }
}
