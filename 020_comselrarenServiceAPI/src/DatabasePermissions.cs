using Newtonsoft.Json.Linq;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Per-database call browser permissions. Every flag defaults to false, so a permission that is
    /// never set reads as not allowed. The two JToken members hold raw JSON passed on as is and
    /// stay null when unset.
    /// </summary>
    public class DatabasePermissions
    {
        /// <summary>
        /// Gets database display name.
        /// </summary>
        public virtual string Name { get; set; }
        /// <summary>
        /// Gets whether member allowed to access recordings.
        /// </summary>
        public virtual bool CanAccessRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to play recordings.
        /// </summary>
        public virtual bool CanPlayRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to save recordings.
        /// </summary>
        public virtual bool CanSaveRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to email recordings.
        /// </summary>
        public virtual bool CanEmailRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to change recordings.
        /// </summary>
        public virtual bool CanModifyRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to delete recordings.
        /// </summary>
        public virtual bool CanDeleteRecordings { get; set; }
        /// <summary>
        /// Gets whether member allowed to export recordings list.
        /// </summary>
        public virtual bool CanExportRecordingsList { get; set; }
        /// <summary>
        /// Gets whether member allowed to open audio in external player.
        /// </summary>
        public virtual bool CanUseExternalAudioPlayer { get; set; }
        /// <summary>
        /// Gets whether member allowed to configure columns.
        /// </summary>
        public virtual bool CanConfigureColumns { get; set; }
        /// <summary>
        /// Gets whether member allowed to modify filter.
        /// </summary>
        public virtual bool CanEditFilter { get; set; }
        /// <summary>
        /// Gets the json string of visible columns order and width
        /// </summary>
        public virtual JToken VisibleColumnsJson { get; set; }
        /// <summary>
        /// Gets the json string of display filter
        /// </summary>
        public virtual JToken DisplayFilterJson { get; set; }
    }
}
