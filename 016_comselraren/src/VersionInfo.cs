/*
 * Reads descriptive attributes of the entry assembly, which the static constructor captures once,
 * and returns them as strings with every null character and "@" removed. IsRestricted is derived
 * from the configuration attribute, and the vendor image and home page come from resources. Each
 * string property looks up its attribute again through GetAssemblyAttribute on every access.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace com.selraren
{
    public static class VersionInfo
    {
        /// <summary>
        /// When GetEntryAssembly returns null, GetAssemblyAttribute returns null and each string
        /// property then throws NullReferenceException.
        /// </summary>
        private static readonly Assembly assembly;

        static VersionInfo()
		{
			assembly = Assembly.GetEntryAssembly();
		}

		public static string Company
		{
			get
			{
                // The same pattern holds for every string property: a missing attribute gives null
                // and the chained Replace throws, while a present value has every "\0" and "@"
                // removed, so "A@B" becomes "AB".
                return GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly).Company.Replace("\0", "").Replace("@", "");
			}
		}

		public static string Copyright
		{
			get
			{
                return GetAssemblyAttribute<AssemblyCopyrightAttribute>(assembly).Copyright.Replace("\0", "").Replace("@", "");
			}
		}

		public static string Description
		{
			get
			{
                return GetAssemblyAttribute<AssemblyDescriptionAttribute>(assembly).Description.Replace("\0", "").Replace("@", "");
			}
		}

		public static string FileVersion
		{
			get
			{
                return GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly).Version.Replace("\0", "").Replace("@", "");
			}
		}

		public static string Product
		{
			get
			{
                return GetAssemblyAttribute<AssemblyProductAttribute>(assembly).Product.Replace("\0", "").Replace("@", "");
			}
		}

		public static string Configuration
		{
			get
			{
                return GetAssemblyAttribute<AssemblyConfigurationAttribute>(assembly).Configuration.Replace("\0", "").Replace("@", "");
			}
		}

        /// <summary>
        /// True only when the configuration, split on commas, has an entry exactly "r": "r,x"
        /// passes, but " r" with a space or "R" does not.
        /// </summary>
        public static bool IsRestricted
        {
            get
            {
                string[] configuration = Configuration.Split(',');

                foreach (string entry in configuration)
                {
                    if (entry == "r")
                        return true;
                }

                return false;
            }
        }

		public static Image VendorIcon
		{
			get
			{
				return DefaultResources.vendor_image;
			}
		}

		public static string VendorHomePage
		{
			get
			{
				return DefaultResources.homePageUrl;
			}
		}

        /// <summary>
        /// Returns the first matching attribute, inherited ones included, or default(T), which is
        /// null here, when the assembly is null or carries none.
        /// </summary>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            T a = default(T);
            if (assembly != null)
            {
                object[] attr = assembly.GetCustomAttributes(typeof(T), true);
                if (attr != null && attr.Length > 0)
                {
                    a = (T)attr[0];
                }
            }
            return a;
        }
    }
}
