/*
 * Pairs a license type with an optional pre-install check, post-installer, expected bindings and
 * user. A list of these pairings answers lookups by license type. Each getter resolves an entry
 * through Find and returns one of its members, or null when no entry matches.
 */
using System;
using System.Collections.Generic;
using com.selraren.Licensing;

namespace com.selraren {
    public class AllowedLicenseType {

		public AllowedLicenseType(LicenseType licenseType) {
			this.Type = licenseType;
		}

		public LicenseType Type { get; private set; }
		public LicenseWizardForm.PreInstallCheckDelegate PreInstallCheck { get; set; }
		public LicenseWizardForm.PostInstallDelegate PostInstaller { get; set; }
		public BindingCollection Bindings { get; set; }
        public Identity User { get; set; }
    }

    public class AllowedLicenseTypeCollection : List<AllowedLicenseType> {

        /// <summary>
        /// An exact non-Any match wins over an Any entry even when the Any entry comes first; for
        /// example, with [Any, Trial], asking for Trial returns the Trial entry. Among several
        /// matches, the earliest in list order is returned.
        /// </summary>
        public AllowedLicenseType Find(LicenseType licenseType) {
            // first try to find an exact license type match
            foreach (AllowedLicenseType a in this) {
                if (a.Type != LicenseType.Any) {
                    if (a.Type == licenseType)
                        return a;
                }
            }
            // next try to find an instance requiring no license type
            foreach (AllowedLicenseType a in this) {
                if (a.Type == LicenseType.Any) {
                    return a;
                }
            }
            // Reached only when there is no exact match and no Any entry, including when the list
            // is empty.
            return null;
        }
        public LicenseWizardForm.PreInstallCheckDelegate GetPreInstallCheck(LicenseType licenseType) {
            AllowedLicenseType allowedLicenseType = Find(licenseType);
            if (allowedLicenseType == null) {
                return null;
            }
            return allowedLicenseType.PreInstallCheck;
        }

		public LicenseWizardForm.PostInstallDelegate GetPostInstaller(LicenseType licenseType) {
			AllowedLicenseType allowedLicenseType = Find(licenseType);
			if (allowedLicenseType == null) {
				return null;
			}
			return allowedLicenseType.PostInstaller;
		}
		public BindingCollection GetExpectedBindings(LicenseType licenseType) {
			AllowedLicenseType allowedLicenseType = Find(licenseType);
			if (allowedLicenseType == null) {
				return null;
			}
			return allowedLicenseType.Bindings;
		}

		/// <summary>
		/// This is false only when the list holds exactly one entry and that entry is not Any. An
		/// empty list, a single Any entry, or two or more entries all give true.
		/// </summary>
		public bool ContainsMultipleLicenseTypes {
			get {
				if (this.Count == 1 && this[0].Type != LicenseType.Any)
					return false;
				return true;
			}
		}

	}
	
}
