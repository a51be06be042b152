/*
 * Holds the license values of a speech AI service; every property is virtual so a subclass can
 * redeclare it with serialization attributes.
 */
using System;

namespace com.selraren.ServiceAPI
{
    public class SpeechAiLicenseInfo
    {
        public virtual string Serial { get; set; }
        public virtual bool Enable { get; set; }
        public virtual int MaxThreads { get; set; }
        public virtual bool AllowGpu { get; set; }
        public virtual DateTime? Expiry { get; set; }

        public SpeechAiLicenseInfo()
        {
        }
    }

}
