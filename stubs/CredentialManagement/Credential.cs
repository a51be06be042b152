// Stand-in for the outside CredentialManagement library: the user's generic credentials (the Windows
// credential store) kept in a file of the user's local application data folder, each password encrypted
// for the current user (ProtectedData).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace CredentialManagement
{
    public enum PersistanceType
    {
        Session = 1,
        LocalComputer = 2,
        Enterprise = 3
    }

    public class Credential : IDisposable
    {
        public string Target { get; set; }
        public string Username { get; set; }
        public SecureString SecurePassword { get; set; }
        public PersistanceType PersistanceType { get; set; } = PersistanceType.LocalComputer;

        /// <summary>
        /// Writes the credential, replacing one with the same target.
        /// </summary>
        public bool Save()
        {
            // Save always reports success here, while the real library returns false when the
            // Windows credential store refuses the write.
            var entries = Vault.Read().Where(e => e.Target != Target).ToList();
            entries.Add(this);
            Vault.Write(entries);
            return true;
        }

        public bool Delete()
        {
            // This returns true even when no credential had this target, where the real library
            // returns the store's result, which is false when nothing was deleted.
            Vault.Write(Vault.Read().Where(e => e.Target != Target));
            return true;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The credentials whose target matches the filter.
    /// </summary>
    public class CredentialSet : List<Credential>, IDisposable
    {
        public CredentialSet(string filter)
        {
            Filter = filter;
        }

        public string Filter { get; set; }

        public CredentialSet Load()
        {
            Clear();
            // Only an exact target matches here, while the real library hands the filter to the
            // credential store, where a trailing asterisk matches every target with that prefix.
            AddRange(Vault.Read().Where(e => Filter == null || e.Target == Filter));
            return this;
        }

        public void Dispose()
        {
        }
    }

    internal static class Vault
    {
        private static readonly object sync = new object();

        private static string FileName => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CredentialManagement", "credentials");

        internal static List<Credential> Read()
        {
            var result = new List<Credential>();
            lock (sync)
            {
                if (!File.Exists(FileName))
                {
                    return result;
                }
                foreach (var line in File.ReadAllLines(FileName))
                {
                    var f = line.Split('\t');
                    if (f.Length == 4)
                    {
                        var password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(f[2]), null, DataProtectionScope.CurrentUser));
                        result.Add(new Credential { Target = Unescape(f[0]), Username = Unescape(f[1]), SecurePassword = ToSecure(password), PersistanceType = (PersistanceType)int.Parse(f[3]) });
                    }
                }
            }
            return result;
        }

        internal static void Write(IEnumerable<Credential> credentials)
        {
            var lines = credentials.Select(c => Escape(c.Target) + "\t" + Escape(c.Username) + "\t"
                + Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(ToPlain(c.SecurePassword)), null, DataProtectionScope.CurrentUser))
                + "\t" + (int)c.PersistanceType).ToList();
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                File.WriteAllLines(FileName, lines);
            }
        }

        private static string Escape(string s) => Uri.EscapeDataString(s ?? "");

        private static string Unescape(string s) => Uri.UnescapeDataString(s);

        private static SecureString ToSecure(string s)
        {
            var secure = new SecureString();
            foreach (char c in s)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        private static string ToPlain(SecureString s)
        {
            if (s == null)
            {
                return "";
            }
            IntPtr p = Marshal.SecureStringToGlobalAllocUnicode(s);
            try
            {
                return Marshal.PtrToStringUni(p);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(p);
            }
        }
    }
}
