using System;
using System.Collections.Generic;
using com.selraren.ServiceAPI;

namespace com.selraren.Licensing
{
    /// <summary>
    /// A licence file as the recording service describes it.
    /// </summary>
    public class LicenseFile : ILicenseInfo
    {
        private readonly ILicenseFileInformation info;
        private readonly Lazy<string> hash;

        internal LicenseFile(ILicenseFileInformation info, Func<string> readHash)
        {
            this.info = info;
            hash = new Lazy<string>(readHash);
        }

        public string Serial => info.Serial;

        /// <summary>
        /// The licence's description.
        /// </summary>
        public string Name => info.Description;

        /// <summary>
        /// The licence content, read from the recording service on first use; null when it cannot be read.
        /// </summary>
        public string Hash => hash.Value;

        public bool IsValid => info.Valid == LicenseFileValidity.Valid;

        public bool CanBeDeleted => info.CanBeDeleted;

        public bool CanBeExported => info.CanBeExported;

        /// <summary>
        /// The key the licence was activated with online; null for a licence that was not.
        /// </summary>
        public string ActivationKey
        {
            get
            {
                string key = null;
                info.SupplementaryData?.TryGetValue("activationKey", out key);
                return key;
            }
        }

        public IEnumerable<LicenseProperty> Properties
        {
            get
            {
                var valid = info.Valid;
                yield return new LicenseProperty("Serial number", info.Serial);
                yield return new LicenseProperty("Description", info.Description);
                yield return new LicenseProperty("State", IsValid ? "valid" : valid.ToString(),
                    IsValid ? LicenseProperty.StateEnum.Good : LicenseProperty.StateEnum.Critical);
                yield return new LicenseProperty("Created", info.Created.ToShortDateString());
                yield return new LicenseProperty("Expiry", info.Expiry?.ToShortDateString(),
                    valid.HasFlag(LicenseFileValidity.Expired) ? LicenseProperty.StateEnum.Expired : LicenseProperty.StateEnum.Good);
                yield return new LicenseProperty("Software release", info.MaxSoftwareRelease,
                    valid.HasFlag(LicenseFileValidity.ReleaseMissmatch) ? LicenseProperty.StateEnum.Critical : LicenseProperty.StateEnum.Good);
                yield return new LicenseProperty("Resources", info.Resources);
                yield return new LicenseProperty("Bindings", info.Bindings,
                    valid.HasFlag(LicenseFileValidity.BindingFailed) ? LicenseProperty.StateEnum.Critical : LicenseProperty.StateEnum.Good);
                yield return new LicenseProperty("Allowed users", info.AllowedUsers);
            }
        }

        /// <summary>
        /// The licence type a serial number is for, from its prefix (e.g. "SIP..." for a SIP
        /// device); Any when the prefix names none.
        /// </summary>
        public static LicenseType GuessTypeFromSerial(string serial)
        {
            if (!string.IsNullOrEmpty(serial))
            {
                string s = serial.ToUpperInvariant();
#pragma warning disable 618
                if (s.StartsWith("SIP"))
                {
                    return LicenseType.SIP;
                }
#pragma warning restore 618
                foreach (LicenseType type in new[] { LicenseType.CCRM, LicenseType.DRIM, LicenseType.CAS, LicenseType.CLM, LicenseType.CRS })
                {
                    if (s.StartsWith(type.ToString()))
                    {
                        return type;
                    }
                }
            }
            return LicenseType.Any;
        }
    }
}
