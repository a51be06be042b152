/*
 * Exposes assembly-level attributes of the entry assembly, which is captured once when the class
 * is first used. Each is returned as a string with every NUL and "@" character removed.
 * GetAssemblyAttribute returns the first attribute of the requested type, or null when the
 * assembly is null or has none; the string properties dereference that result, so they need the
 * attribute to be present. IsRestricted is derived from the configuration string.
 */
using System;
using System.Reflection;

namespace com.selraren.tapiConnector
{
    public static class VersionInfo
    {
        // ReSharper disable FieldNamesNotNamingConvention
        private static Assembly m_Assembly;

        static VersionInfo()
        {
            // GetEntryAssembly can return null, for example when the process was started from
            // unmanaged code; GetAssemblyAttribute then returns null.
            m_Assembly        = Assembly.GetEntryAssembly();
        }

        public static string Company
        {
            get 
            {
                AssemblyCompanyAttribute Attribute = GetAssemblyAttribute<AssemblyCompanyAttribute>(m_Assembly);
                return Attribute.Company.Replace("\0", "").Replace("@", "");
            }
        }
        public static string Copyright
        {
            get 
            {
                AssemblyCopyrightAttribute Attribute = GetAssemblyAttribute<AssemblyCopyrightAttribute>(m_Assembly);
                return Attribute.Copyright.Replace("\0", "").Replace("@", "");
            }
        }
        public static string Description
        {
            get 
            {
                AssemblyDescriptionAttribute Attribute = GetAssemblyAttribute<AssemblyDescriptionAttribute>(m_Assembly);
                return Attribute.Description.Replace("\0", "").Replace("@", "");
            }
        }
        public static string FileVersion
        {
            get 
            {
                AssemblyFileVersionAttribute Attribute = GetAssemblyAttribute<AssemblyFileVersionAttribute>(m_Assembly);
                return Attribute.Version.Replace("\0", "").Replace("@", "");
            }
        }
        public static string Product
        {
            get 
            {
                AssemblyProductAttribute Attribute = GetAssemblyAttribute<AssemblyProductAttribute>(m_Assembly);
                return Attribute.Product.Replace("\0", "").Replace("@", "");
            }
        }
        public static string Configuration
        {
            get
            {
                AssemblyConfigurationAttribute Attribute = GetAssemblyAttribute<AssemblyConfigurationAttribute>(m_Assembly);
                return Attribute.Configuration.Replace("\0", "").Replace("@", "");
            }
        }
        public static bool IsRestricted
        {
            get
            {
                // True only when a comma-separated element is exactly "r": "r,x" and "x,r" give
                // true, but "x, r" gives false because that element is " r".
                string[] config = Configuration.Split(',');
                foreach (string attr in config)
                {
                    if (attr == "r")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        // ReSharper restore FieldNamesNotNamingConvention

        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            T Result          = null;

            if(assembly != null)
            {
                // Inherited attributes are included, and when several are found the first one
                // returned is used.
                object[] Attributes = assembly.GetCustomAttributes(typeof(T), true);
                if(Attributes != null && Attributes.Length > 0)
                {
                    Result          = (T)Attributes[0];
                }
            }
            return Result;
        }
    }
}
