/*
 * Reads assembly-level attributes from the process's entry assembly, which is captured once in the
 * static constructor. Each property returns the attribute text with every NUL and '@' character
 * removed. GetAssemblyAttribute returns the first matching attribute, or null when the assembly is
 * null or has none. IsRestricted builds on Configuration.
 */
using System;
using System.Reflection;

namespace com.selraren.TapiConnector {

  public static class VersionInfo
  {
    static VersionInfo() 
    {
      assembly = Assembly.GetEntryAssembly();
    }

    public static String Company
    {
      get
      {
        return GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly).Company.Replace("\0", "").Replace("@", "");
      }
    }

    public static String Copyright
    {
      get
      {
        return GetAssemblyAttribute<AssemblyCopyrightAttribute>(assembly).Copyright.Replace("\0", "").Replace("@", "");
      }
    }

    public static String Description
    {
      get
      {
        return GetAssemblyAttribute<AssemblyDescriptionAttribute>(assembly).Description.Replace("\0", "").Replace("@", "");
      }
    }

    public static String FileVersion
    {
      get
      {
        return GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly).Version.Replace("\0", "").Replace("@", "");
      }
    }

    public static String Product
    {
      get
      {
        return GetAssemblyAttribute<AssemblyProductAttribute>(assembly).Product.Replace("\0", "").Replace("@", "");
      }
    }

    public static String Configuration
    {
      get
      {
        return GetAssemblyAttribute<AssemblyConfigurationAttribute>(assembly).Configuration.Replace("\0", "").Replace("@", "");
      }
    }

    public static Boolean IsRestricted
    {
      get
      {
        String[] configuration = Configuration.Split(new Char[] { ',' });
        foreach (String config in configuration)
        {
          // The split does not trim entries, so "Release,r" yields true but "Release, r" yields "
          // r" and returns false.
          if (config == "r") return true;
        }
        return false;
      }
    }

    public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
    {
      T attr = default(T);
      if (assembly != null)
      {
        // Inherited attributes are included, and only the first match is used.
        object[] attrs = assembly.GetCustomAttributes(typeof(T), true);
        if ((attrs != null) && (attrs.Length > 0))
        {
          attr = (T)attrs[0];
        }
      }

      return attr;
    }

    private static readonly Assembly assembly;

  }
}
