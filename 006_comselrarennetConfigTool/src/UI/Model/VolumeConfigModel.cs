/*
 * Holds data for one volume (identity, hardware details, size, free space, mount state and slot),
 * with no logic of its own.
 */
using System;

namespace com.selraren.netConfigTool.UI.Model
{
    public class VolumeConfigModel : IVolumeConfigModel
    {
        #region IVolumeConfigModel Members

        public string Id
        {
            get;
            set;
        }

        public string Vendor
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public UInt64 Size
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a volume can report no free-space figure while Size always holds a value.
        /// </summary>
        public UInt64? Free
        {
            get;
            set;
        }

        public bool Mounted
        {
            get;
            set;
        }

        public int Slot
        {
            get;
            set;
        }

        #endregion
    }
}
