namespace com.selraren
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using com.selraren.Licensing;

    /// <summary>
    /// License wizard form.
    /// </summary>
    public partial class LicenseWizardForm : SheetForm
    {
        /// <summary>
        /// Describes a license type allowed to be installed in the current context.
        /// </summary>
        public class AllowedLicenseType
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="AllowedLicenseType"/> class.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            public AllowedLicenseType(LicenseType licenseType)
            {
                this.Type = licenseType;
            }

            /// <summary>
            /// Gets the license type.
            /// </summary>
            public LicenseType Type { get; private set; }

            /// <summary>
            /// Gets or sets the expected license bindings.
            /// </summary>
            public BindingCollection Bindings { get; set; }

            /// <summary>
            /// Gets or sets the expected license user.
            /// </summary>
            public Identity User { get; set; }

            /// <summary>
            /// Gets or sets the pre check method of the current context.
            /// </summary>
            public PreInstallCheckDelegate PreInstallCheck { get; set; }

            /// <summary>
            /// Gets or sets the post installer method of the current context.
            /// </summary>
            public PostInstallDelegate PostInstaller { get; set; }
        }

        /// <summary>
        /// Describes all license types allowed to be installed in the current context.
        /// </summary>
        public class AllowedLicenseTypeCollection : List<AllowedLicenseType>
        {
            /// <summary>
            /// Finds an allowed license type of a specific type.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>An allowed license type or null if not found.</returns>
            public AllowedLicenseType Find(LicenseType licenseType)
            {
                // The first pass prefers an exact type match, so a specific entry wins over an Any
                // entry wherever the two appear in the list.
                foreach (AllowedLicenseType item in this)
                {
                    if (item.Type != LicenseType.Any && item.Type == licenseType)
                    {
                        return item;
                    }
                }

                // Only reached when no exact match exists; the first Any entry acts as the
                // fallback for every other license type.
                foreach (AllowedLicenseType item in this)
                {
                    if (item.Type == LicenseType.Any)
                    {
                        return item;
                    }
                }

                // Null when neither an exact match nor an Any entry exists; the getters below pass
                // that null through to their callers.
                return null;
            }

            /// <summary>
            /// Gets the pre install check method of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A license wizard delegate method or null if not found.</returns>
            public PreInstallCheckDelegate GetPreInstallCheck(LicenseType licenseType)
            {
                // Null both when no entry matches and when the matching entry has no pre check
                // set.
                return this.Find(licenseType)?.PreInstallCheck;
            }

            /// <summary>
            /// Gets the post installer method of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A license wizard delegate method or null if not found.</returns>
            public PostInstallDelegate GetPostInstaller(LicenseType licenseType)
            {
                // Null both when no entry matches and when the matching entry has no post
                // installer set.
                return this.Find(licenseType)?.PostInstaller;
            }

            /// <summary>
            /// Gets the expected bindings of a specific license type in the current context.
            /// </summary>
            /// <param name="licenseType">License type.</param>
            /// <returns>A binding collection or null if not found.</returns>
            public BindingCollection GetExpectedBindings(LicenseType licenseType)
            {
                return this.Find(licenseType)?.Bindings;
            }

            /// <summary>
            /// Gets a value indicating whether the collection contains more than one license type or
            /// contains a specific license type (any) that represents multiple license types.
            /// </summary>
            public bool ContainsMultipleLicenseTypes
            {
                get
                {
                    // An empty collection also counts as multiple, because Count is then not 1. A
                    // single Any entry counts too, since it stands for many types.
                    if (this.Count != 1 || this[0].Type == LicenseType.Any)
                    {
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Serial number and MAC addresses of a tap device.
        /// </summary>
        private class TapInfo
        {
            /// <summary>
            /// Public fields, not properties, on a private helper holding a serial and its MAC
            /// addresses.
            /// </summary>
            public string serial;
            public List<string> macAddresses;
        }

        /// <summary>
        /// The pre install check method delegate definition.
        /// </summary>
        /// <param name="serial">The license serial to be installed.</param>
        /// <param name="dataSource">The data source to be installed.</param>
        /// <returns>True if the installation should proceed.</returns>
        public delegate bool PreInstallCheckDelegate(
            string serial,
            string dataSource);

        /// <summary>
        /// The post install method delegate definition.
        /// </summary>
        /// <param name="license">The installed license file.</param>
        /// <param name="dataSource">The data source to be installed.</param>
        /// <returns>True if the installation should proceed.</returns>
        public delegate bool PostInstallDelegate(
            LicenseFile license,
            string dataSource);
    }
}
