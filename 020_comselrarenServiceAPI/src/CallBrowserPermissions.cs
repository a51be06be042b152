using System.Collections.Generic;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Call browser permissions of a group, one entry per database.
    /// </summary>
    public class CallBrowserPermissions
    {
        /// <summary>
        /// Gets databases to which group members have access.
        /// </summary>
        public virtual List<DatabasePermissions> Databases { get; protected set; }
    }
}
