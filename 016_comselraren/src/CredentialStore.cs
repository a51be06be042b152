/*
 * Persists user-and-password credentials in the operating system credential store through the
 * CredentialManagement library, one entry per user and hostname, keyed by a target string. Get and
 * Remove find the entry by target and user name, and Add saves a new entry unless a matching one
 * already exists. Only UserPassCredential values are handled, and other credential types are
 * ignored.
 */
using System.Runtime.CompilerServices;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    public class CredentialStore
    {
        private static readonly string credentialTargetPrefix = "callrecording://";

        public ICredential Get(string hostname, string user, CredentialType type)
        {
            CredentialManagement.Credential credential = null;
            ICredential result = null;
            // Get serves only an exact UserPass request, while Remove accepts any type that
            // includes the UserPass flag. Every other request returns null.
            if (type == CredentialType.UserPass)
            {
                credential = FindCredential(hostname, user);
                result = credential != null ? new UserPassCredential(user, credential.SecurePassword) : null;
            }

            // The library credential is disposed once its password has been handed to the new
            // UserPassCredential.
            credential?.Dispose();
            return result;
        }

        public void Add(string hostname, ICredential credential)
        {
            if (credential is UserPassCredential upc)
            {
                using (CredentialManagement.Credential existing = FindCredential(hostname, credential.User))
                {
                    if (existing != null)
                    {
                        // When the stored password does not compare equal, the old entry is
                        // deleted and a new one is saved below. Otherwise Add returns without
                        // writing anything.
                        if (existing.SecurePassword != upc.SecurePassword)
                        {
                            existing.Delete();
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Saved with LocalComputer persistence, so the entry stays on this machine across
                // logon sessions.
                using (CredentialManagement.Credential newCredential = new CredentialManagement.Credential
                {
                    Username = upc.User,
                    SecurePassword = upc.SecurePassword,
                    Target = BuildTarget(hostname, upc.User),
                    PersistanceType = CredentialManagement.PersistanceType.LocalComputer
                })
                {
                    newCredential.Save();
                }
            }
        }

        public void Remove(string hostname, string user, CredentialType type)
        {
            if ((type & CredentialType.UserPass) != 0)
            {
                using (CredentialManagement.Credential credential = FindCredential(hostname, user))
                {
                    if (credential != null)
                    {
                        credential.Delete();
                    }
                }
            }
        }

        private static string BuildTarget(string hostname, string user)
        {
            return credentialTargetPrefix + user + "@" + hostname;
        }

        private CredentialManagement.Credential FindCredential(string hostname, string user)
        {
            // The set is filtered by target, and the first entry whose Username matches exactly is
            // returned. The caller owns the returned credential and disposes it.
            CredentialManagement.CredentialSet set = new CredentialManagement.CredentialSet(BuildTarget(hostname, user));
            set.Load();
            foreach (CredentialManagement.Credential credential in set)
            {
                if (user == credential.Username)
                {
                    return credential;
                }
            }

            return null;
        }
    }
}
