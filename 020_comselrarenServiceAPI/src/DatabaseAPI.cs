using System;
using System.Collections.Generic;
using System.Text;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// Defines an auxiliary database parameter.
    /// </summary>
    /// <remarks>
    /// <para>Use this to name and compose auxiliary database connections.</para>
    /// <para><code>Database name ::= physical database name ( '?' parameter {{ '&amp;' parameter }} )</code></para>
    /// </remarks>
    public class AuxDatabaseParameter
    {
        /// <summary>
        /// <para>
        /// Defines a parameter that can either identify or create a new physical database.
        /// </para>
        /// <para>
        /// Examples are:
        ///
        ///     AuxDatabaseParameter Type = new AuxDatabaseParameter("type", "ram")          // RAM-database
        ///     AuxDatabaseParameter File = new AuxDatabaseParameter("file", "/path/to.db3") // Ordinary file database
        /// </para>
        /// </summary>
        public AuxDatabaseParameter(string name, string val)
        {
            Name = name;
            Value = val;
        }
        /// <summary>
        /// Name for the parameter of this instance
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// Value for the parameter of this instance
        /// </summary>
        public string Value { get; }
    }

    /// <summary>
    /// Hierachical record identifier. Identifies a license to be allocated.
    /// </summary>
    public class LicenseAllocatorIdentifier
    {
        /// <summary>
        /// One hierarchy level. List order is the order of the constructor call followed by
        /// AppendIdentity calls.
        /// </summary>
        private class Identity
        {
            /// <summary>
            /// Kind of record identified by Name.
            /// </summary>
            public int Scope { get; set; }
            
            /// <summary>
            /// Name - and also identifier - of record at level Scope.
            /// </summary>
            public string Name { get; set; }


            public Identity(int scope, string name)
            {
                Scope = scope;
                Name = name;
            }
        }

        /// <summary>
        /// Never empty after construction, since the constructor always appends the first level.
        /// </summary>
        private readonly List<Identity> identities = new List<Identity>();


        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="scope">Kind of information contained in the name argument.</param>
        /// <param name="name">Absolute identifier for the record.</param>
        public LicenseAllocatorIdentifier(int scope, string name)
        {
            AppendIdentity(scope, name);
        }

        /// <summary>
        /// Appends another hierarchy level.
        /// </summary>
        /// <param name="scope">Kind of information contained in the name argument.</param>
        /// <param name="name">Identifier at the specified level scope.</param>
        public void AppendIdentity(int scope, string name)
        {
            identities.Add(new Identity(scope, name));
        }

        /// <summary>
        /// Transforms this instance into an textual representation.
        /// </summary>
        public override string ToString()
        {
            // Levels are joined by commas, each written as scope:name. Example: levels (1, "a:b")
            // and (2, "c") give "1:a\cb,2:c".
            StringBuilder identityString = new StringBuilder();

            foreach (Identity identity in identities)
            {
                // A comma goes between levels only, never before the first.
                if (identityString.Length != 0)
                    identityString.Append(',');

                identityString.Append(identity.Scope);
                identityString.Append(':');
                // A colon inside a name becomes \c so it cannot be confused with the scope
                // separator. A null Name throws NullReferenceException here.
                identityString.Append(identity.Name.Replace(":", "\\c"));
            }

            return identityString.ToString();
        }
    }
}
