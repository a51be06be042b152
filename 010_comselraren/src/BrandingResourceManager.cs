/*
 * Looks up resources first in an optional "extra.resources" file beside the executing assembly,
 * falling back to the embedded resources. The constructor opens that file only outside design time
 * and only if it exists. GetObject and GetString then try it first and ignore its errors.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace com.selraren {
    class BrandingResourceManager : ResourceManager {
        /// <summary>
        /// Stays null at design time, when the file is missing, or if setup throws, so every lookup
        /// then goes straight to the base manager.
        /// </summary>
        private ResourceManager resourceManager;

        internal BrandingResourceManager(string baseName, Assembly assembly) : base(baseName, assembly) {
            if (!DesignMode) {
                try {
                    string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (new FileInfo(Path.Combine(folder, "extra.resources")).Exists) {
                        // Passing null selects the default ResourceSet type for reading the file.
                        resourceManager = ResourceManager.CreateFileBasedResourceManager("extra", folder, null);
                    }
                } catch {
                }
            }
        }

        public override object GetObject(string name, System.Globalization.CultureInfo culture) {
            object branded = null;
            if (resourceManager != null) {
                try {
                    branded = resourceManager.GetObject(name, culture);
                } catch {
                }
            }
            // A null here, from a missing name or a swallowed error, falls through to the embedded
            // value.
            if (branded == null) {
                branded = base.GetObject(name, culture);
            }
            return branded;
        }
        public override string GetString(string name, System.Globalization.CultureInfo culture) {
            string branded = null;
            if (resourceManager != null) {
                try {
                    branded = resourceManager.GetString(name, culture);
                } catch {
                }
            }
            if (branded == null) {
                branded = base.GetString(name, culture);
            }
            return branded;
        }

        private bool DesignMode {
            // True while a designer hosts the code, which keeps the extra file from being loaded.
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
