using System;

namespace com.selraren.Licensing
{
    /// <summary>
    /// Kinds of licence a unit can be given; Any stands for every kind.
    /// </summary>
    public enum LicenseType
    {
        Any,
        /// <summary>
        /// A licence file installed from a file or typed in.
        /// </summary>
        Manual,
        /// <summary>
        /// A licence activated at the online licensing service.
        /// </summary>
        Online,
        Rich,
        MatchRecords,
        [Obsolete]
        SIP,
        CAS,
        CCRM,
        CLM,
        CRM_DRI,
        CRM_WCM_CRSMonitoring,
        CRS,
        DRIM,
        SB_BaseIdOnly,
        SB_SystemIdOnly,
        SB_ExtendedFeatureSet
    }

    /// <summary>
    /// Licensed resources allocated at the recording service; the value is the type number of the
    /// "alloc resource" command.
    /// </summary>
    public enum ResourceType
    {
        CAS = 1,
        TapiDevice = 2,
        Collector = 3
    }
}
