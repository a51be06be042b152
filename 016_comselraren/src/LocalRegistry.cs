/*
 * Implements IRegistry on the local machine's registry, working in the 32-bit view of HKLM. Its
 * key lives under Software, at a path and name read from a defaults key whose name value is stored
 * hex-encoded; built-in constants are used otherwise. The constructor opens that key for writing,
 * or creates it with an access list granting the world and administrators groups full control, and
 * throws IllegalQuery if neither works. The typed getters and setters wrap registry failures in
 * IllegalQuery. GetText and SetText add backslash escaping for line breaks, and the connection
 * properties return fixed local values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using com.selraren.ServiceAPI;
using com.selraren.registry;

namespace com.selraren
{
    /// <summary>
    /// The configuration of this machine in HKLM\Software\&lt;rp&gt;\&lt;rn&gt;, the path and name
    /// that HKLM\Software\selraren\Defaults4 gives (its own defaults otherwise).
    /// </summary>
    public class LocalRegistry : IRegistry, IDisposable
    {
        /// <summary>
        /// Open writable handle to this machine's configuration key, or null after Close. While it
        /// is null, getters and setters throw IllegalQuery, and the delete and enumeration methods
        /// do nothing or return null.
        /// </summary>
        private RegistryKey key;
        private const string defaultRegistryPath = "selraren";
        private const string defaultDefaultsPath = "Defaults4";
        private const string defaultRegistryName = "EyeSDN USB4";

        public LocalRegistry()
        {
            var registryName = getRegistryName();
            try
            {
                // Every open in this class uses the 32-bit view, so on 64-bit Windows the data
                // sits where 32-bit processes see it.
                var machineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                key = machineKey.OpenSubKey(registryName, true);
            }
            catch
            {
                key = null;
            }
            if (key == null)
            {
                // Reached when the key is missing or cannot be opened for writing.
                key = CreateWorldWritableSubKey(registryName);
                if (key == null)
                {
                    throw (new IllegalQuery());
                }
            }
        }

        private RegistryKey CreateWorldWritableSubKey(string registryName)
        {
            RegistryKey key;

            try
            {
                RegistrySecurity rs = new RegistrySecurity();
                SecurityIdentifier worldSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount worldAccount = worldSid.Translate(typeof(NTAccount)) as NTAccount;
                // Full control for the world group, inherited by subkeys and values, lets any
                // account open the key for writing later. The administrators group gets the same
                // rule below.
                RegistryAccessRule rule = new RegistryAccessRule(worldAccount.ToString()
                          , RegistryRights.FullControl
                          , InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit
                          , PropagationFlags.None
                          , AccessControlType.Allow);

                rs.AddAccessRule(rule);

                SecurityIdentifier administratorSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                NTAccount administratorAccount = administratorSid.Translate(typeof(NTAccount)) as NTAccount;
                rule = new RegistryAccessRule(administratorAccount.ToString()
                          , RegistryRights.FullControl
                          , InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit
                          , PropagationFlags.None
                          , AccessControlType.Allow);

                rs.AddAccessRule(rule);

                var machineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                // CreateSubKey also opens the key if it already exists. Any exception, such as
                // missing rights, yields null.
                key = machineKey.CreateSubKey(registryName, RegistryKeyPermissionCheck.ReadWriteSubTree, rs);
            }
            catch
            {
                key = null;
            }
            return key;
        }

        public void Dispose()
        {
            Close();
        }

        private string getRegistryName()
        {
            // For example, with no defaults key this builds Software\default path\default name.
            // Each of the two calls reads the defaults key again.
            return "Software" + Delimiter + GetRegistryPath() + Delimiter + GetRegistryName();
        }

        public static string GetRegistryPath()
        {
            ReadDefaults(out string path, out string name);
            return path;
        }

        public static string GetRegistryName()
        {
            ReadDefaults(out string path, out string name);
            return name;
        }

        private static void ReadDefaults(out string registryPath, out string registryName)
        {
            const string Delimiter = "\\";
            registryPath = defaultRegistryPath;
            registryName = defaultRegistryName;

            try
            {
                using (var machineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    using (var defKey = machineKey.OpenSubKey("Software" + Delimiter + defaultRegistryPath + Delimiter + defaultDefaultsPath))
                    {
                        if (defKey != null)
                        {
                            string defPath = (string)defKey.GetValue("rp");
                            string defVal = (string)defKey.GetValue("rn");
                            // Both rp and rn must be present; otherwise the constants are kept.
                            // Exceptions, including a value that is not a string, are swallowed.
                            if (defVal != null && defPath != null)
                            {
                                registryPath = defPath;
                                // rn holds the name as hexadecimal text with two digits per
                                // character, so it needs an even number of digits.
                                registryName = hex2asc(defVal);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts one pair of ASCII hex digit codes, upper or lower case, to a character: 48 to
        /// 57 are 0 to 9, 65 to 70 are A to F, and 97 to 102 are a to f. For example, the codes for
        /// 4 and 1 give 4*16+1 = 65, the character A. A non-hex digit yields ?, and so does a value
        /// above 127 under the ASCII decoder.
        /// </summary>
        static string hex2str(byte d1, byte d2)
        {
            string res;
            byte[] bt = new byte[1];
            if (d1 >= 48 && d1 <= 57)
            {
                d1 -= 48;
            }
            else if (d1 >= 65 && d1 <= 70)
            {
                d1 = (byte)(d1 - 65 + 10);
            }
            else if (d1 >= 97 && d1 <= 102)
            {
                d1 = (byte)(d1 - 97 + 10);
            }
            else
            {
                d1 = 255;
            }
            if (d2 >= 48 && d2 <= 57)
            {
                d2 -= 48;
            }
            else if (d2 >= 65 && d2 <= 70)
            {
                d2 = (byte)(d2 - 65 + 10);
            }
            else if (d2 >= 97 && d2 <= 102)
            {
                d2 = (byte)(d2 - 97 + 10);
            }
            else
            {
                d2 = 255;
            }
            if (d1 == 255 || d2 == 255)
            {
                return "?";
            }
            bt[0] = (byte)(d1 * 16 + d2);
            res = System.Text.Encoding.ASCII.GetString(bt);
            return res;
        }

        static string hex2asc(string hex)
        {
            byte[] bArr = System.Text.Encoding.ASCII.GetBytes(hex);
            string res = "";
            for (int i = 0; i < bArr.Length; i += 2)
            {
                res += hex2str(bArr[i], bArr[i + 1]);
            }
            return res;
        }

        public void Close()
        {
            if (key != null)
            {
                key.Close();
                key = null;
            }
        }

        public string Version
        {
            get
            {
                return GetString("Version");
            }
        }

        public string Location
        {
            get
            {
                return "local";
            }
        }

        public void DeleteSubKey(string name)
        {
            if (key != null)
            {
                try
                {
                    // Deleting a missing subkey, or one that still has subkeys, throws, and that
                    // is reported as IllegalQuery.
                    key.DeleteSubKey(name);
                }
                catch
                {
                    throw (new IllegalQuery());
                }
            }
        }

        public IEnumerable<string> SubKeyNames(string name)
        {
			string[] sknames = null;
            if (key != null)
            {
				try
				{
					using (var nkey = key.OpenSubKey(name))
					{
						// OpenSubKey returns null for a missing subkey, so this call throws and
						// the caller sees IllegalQuery. With no key open, the method returns null.
						sknames = nkey.GetSubKeyNames();
					}
				}
				catch
				{
					throw (new IllegalQuery());
				}
			}
            return sknames;
		}
       
        public IEnumerable<string> ParameterNames(string name)
        {
			string[] vals = null;
			if (key != null)
			{
				try
				{
					using (var nkey = key.OpenSubKey(name))
					{
						// Same handling as SubKeyNames: a missing subkey gives IllegalQuery, and a
						// closed key gives null.
						vals = nkey.GetValueNames();
					}
				}
				catch
				{
					throw (new IllegalQuery());
				}
			}
            return vals;
		}

        /// <summary>
        /// Host, Port, ServerCertificate and Credential return fixed values, and this class opens
        /// no connection.
        /// </summary>
        public string Host
        {
            get
            {
                return "localhost";
            }
        }

        public int Port
        {
            get
            {
                return 0;
            }
        }

        public X509Certificate ServerCertificate
        {
            get
            {
                return null;
            }
        }

        public ICredential Credential
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Separator used to build the key path in getRegistryName.
        /// </summary>
        public string Delimiter
        {
            get
            {
                return "\\";
            }
        }

        public int GetInt(string name)
        {
			if (key == null)
			{
				throw (new IllegalQuery());
			}
			object val;
			try
			{
				val = key.GetValue(name);
			}
#pragma warning disable 0168
			catch (Exception e)
#pragma warning restore 0168
			{
				throw (new IllegalQuery());
			}
			if (val == null)
			{
				throw (new IllegalQuery());
			}
			// A value stored as any type other than a 32-bit integer makes this cast throw
			// InvalidCastException, which is not wrapped in IllegalQuery.
			return (int)val;
        }

        public void SetInt(string name, int val)
        {
			if (key == null)
			{
				throw (new IllegalQuery());
			}
			try
			{
				// SetValue with an int writes a DWORD value, replacing any existing value of that
				// name.
				key.SetValue(name, val);
			}
#pragma warning disable 0168
			catch (Exception e)
#pragma warning restore 0168
			{
				throw (new IllegalQuery());
			}
		}

        public string GetString(string name)
        {
            string rv = null;
			if (key == null)
			{
				throw (new IllegalQuery());
			}
			try
			{
				// A missing value gives null and so IllegalQuery. A value of another type makes
				// the cast throw, which is also turned into IllegalQuery.
				rv = (string)key.GetValue(name, null);
			}
#pragma warning disable 0168
			catch (Exception e)
#pragma warning restore 0168
			{
				throw (new IllegalQuery());
			}
			if (rv == null)
			{
				throw (new IllegalQuery());
			}
            return rv;
        }

        public void SetString(string name, string val)
        {
			if (key == null)
			{
				throw (new IllegalQuery());
			}
			try
			{
				key.SetValue(name, val);
			}
#pragma warning disable 0168
			catch (Exception e)
#pragma warning restore 0168
			{
				throw (new IllegalQuery());
			}
		}

        /// <summary>
        /// Undoes EncodeCrLf: backslash-n becomes a line feed, backslash-r a carriage return, and a
        /// doubled backslash a single backslash. Other escaped characters keep their backslash, and
        /// a single backslash at the very end is dropped.
        /// </summary>
        private string DecodeCrLf(string inTxt)
        {
            string rv = "";
            bool esc = false;

            foreach (char c in inTxt)
            {
                if (!esc)
                {
                    if (c == '\\')
                        esc = true;
                    else
                        rv += c;
                }
                else
                {
                    switch (c)
                    {
                        case '\\':
                            rv += "\\";
                            break;
                        case 'n':
                            rv += "\n";
                            break;
                        case 'r':
                            rv += "\r";
                            break;
                        default:
                            rv += "\\";
                            rv += c;
                            break;
                    }
                    esc = false;
                }
            }
            return rv;
        }

        /// <summary>
        /// Escapes backslashes as well as line breaks, so DecodeCrLf restores the text exactly. For
        /// example, a, line feed, b becomes the four characters a\nb.
        /// </summary>
        private string EncodeCrLf(string inTxt)
        {
            string rv = "";
            foreach (char c in inTxt)
            {
                switch (c)
                {
                    case '\n':
                        rv += "\\n";
                        break;
                    case '\r':
                        rv += "\\r";
                        break;
                    case '\\':
                        rv += "\\\\";
                        break;
                    default:
                        rv += c;
                        break;
                }
            }
            return rv;
        }

        public string GetText(string name)
        {
            // GetString throws IllegalQuery for a missing value, so GetText never returns null.
            string rv = GetString(name);
            if (rv != null)
            {
                rv = DecodeCrLf(rv);
            }
            return rv;
        }

        public void SetText(string name, string val)
        {
            SetString(name, EncodeCrLf(val));
        }

        public void DeleteValue(string name)
        {
			if (key != null)
			{
                // Unlike the setters, failures here, such as a missing value, propagate as the
                // registry's own exception rather than IllegalQuery. With no key open, nothing
                // happens.
                key.DeleteValue(name);
            }
        }
    }
}
