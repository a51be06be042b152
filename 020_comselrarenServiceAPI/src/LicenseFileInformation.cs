/*
 * Parses a license description string of ';'-separated fields into read-only properties. Two
 * layouts are accepted. In the key:value layout the first field starts with "serial:", values are
 * unescaped with CrLfSCUnescapeMap, and unknown keys are kept in SupplementaryData. The older
 * positional layout has at least ten fields. Parse reports any missing key, bad number, bad
 * timestamp or other exception as false instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.ServiceAPI
{
    class LicenseFileInformation : ILicenseFileInformation
    {
        public LicenseFileInformation()
        {
            // Parse adds to this dictionary and never clears it, so entries from several Parse
            // calls on one instance accumulate.
            SupplementaryData = new Dictionary<string, string>();
        }


        public bool Parse(string infoStr)
        {
            bool ok = true;

            try
            {
                string[] split = infoStr.Split(';');
                // Both layouts need at least ten fields. With fewer, Parse fails without touching
                // any property.
                if (split.Length < 10)
                {
                    ok = false;
                }
                else if (split[0].StartsWith("serial:"))
                {
                    Dictionary<string, string> kdict = new Dictionary<string, string>();

                    foreach (string kval in split)
                    {
                        // A raw ':' inside a value gives more than two parts and fails the whole
                        // parse, which is why values arrive with ':' escaped as \c.
                        string[] item = kval.Split(':');
                        if (item.Length != 2)
                        {
                            ok = false;
                            break;
                        }

                        // Add throws on a duplicate key, and the outer catch turns that into
                        // false. Unescaping happens here, so every value below is already plain
                        // text.
                        kdict.Add(item[0], CharacterEscape.Unescape(item[1], CharacterEscape.CrLfSCUnescapeMap));
                    }

                    if (ok)
                    {
                        // Each indexer throws KeyNotFoundException for a missing mandatory key,
                        // and Parse then returns false. Properties assigned before that point keep
                        // their new values.
                        Serial = kdict["serial"];
                        IsBaseLicense = int.Parse(kdict["isBase"]) != 0;
                        CanBeExported = int.Parse(kdict["canBeExported"]) != 0;
                        CanBeWritten = int.Parse(kdict["canBeWritten"]) != 0;
                        CanBeDeleted = int.Parse(kdict["canBeDeleted"]) != 0;
                        // Enum.Parse accepts a member name or a numeric string, and a number does
                        // not have to match a defined member.
                        Valid = (LicenseFileValidity)Enum.Parse(typeof(LicenseFileValidity), kdict["validity"]);
                        // .Value throws when ParseTimeStamp returns null, so a created time beyond
                        // its cutoff fails the parse. For expiry the same result just means no
                        // expiry.
                        Created = ParseTimeStamp(kdict["created"]).Value;
                        Expiry = ParseTimeStamp(kdict["expiry"]);
                        MaxSoftwareRelease = int.Parse(kdict["maxRelease"]);
                        // This key is optional; when it is absent the value is 0, the same value
                        // the old layout always uses.
                        EffectiveMaxSoftwareRelease = kdict.ContainsKey("effectiveMaxRelease") ? int.Parse(kdict["effectiveMaxRelease"]) : 0;
                        Description = kdict["description"];
                        Resources = kdict["resources"];
                        Bindings = kdict["bindings"];
                        AllowedUsers = kdict["allowedUsers"];

                        // Keys outside this list, including effectiveMaxRelease, are copied into
                        // SupplementaryData.
                        List<string> knownList = new List<string>
                        {
                            "serial",
                            "isBase",
                            "canBeExported",
                            "canBeWritten",
                            "canBeDeleted",
                            "validity",
                            "created",
                            "expiry",
                            "maxRelease",
                            "description",
                            "resources",
                            "bindings",
                            "allowedUsers"
                        };
                        foreach (KeyValuePair<string, string> kvp in kdict)
                        {
                            if (!knownList.Contains(kvp.Key))
                            {
                                SupplementaryData.Add(kvp);
                            }
                        }
                    }
                }
                else
                {
                    //old string, without "key:value" tuple

                    Serial = split[0];
                    // In the old layout fields are read by position, 0 to 9, and only fields 6 to
                    // 9 are unescaped. The three CanBe flags have no field and are set to true.
                    IsBaseLicense = int.Parse(split[1]) != 0;
                    CanBeExported = true;
                    CanBeWritten = true;
                    CanBeDeleted = true;
                    Valid = (LicenseFileValidity)Enum.Parse(typeof(LicenseFileValidity), split[2]);
                    Created = ParseTimeStamp(split[3]).Value;
                    Expiry = ParseTimeStamp(split[4]);
                    MaxSoftwareRelease = int.Parse(split[5]);
                    EffectiveMaxSoftwareRelease = 0;
                    Description = CharacterEscape.Unescape(split[6], CharacterEscape.CrLfSCUnescapeMap);
                    Resources = CharacterEscape.Unescape(split[7], CharacterEscape.CrLfSCUnescapeMap);
                    Bindings = CharacterEscape.Unescape(split[8], CharacterEscape.CrLfSCUnescapeMap);
                    AllowedUsers = CharacterEscape.Unescape(split[9], CharacterEscape.CrLfSCUnescapeMap);
                }
            }
            catch
            {
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Splits on '/', '.', '-' and ':' and builds a DateTime from the first six numbers, year
        /// through second. Example: "2021-1-5.14:30:0" gives year 2021, month 1, day 5, 14:30:00.
        /// Fewer than six parts, or numbers out of range, throw, and Parse turns that into false.
        /// </summary>
        private static DateTime? ParseTimeStamp(string str)
        {
            string[] split = str.Split(new char[] { '/', '.', '-', ':' });     //expected string (example): 2020/6/30-8:7:53
            DateTime? time = new DateTime(int.Parse(split[0]), int.Parse(split[1]), int.Parse(split[2]), int.Parse(split[3]), int.Parse(split[4]), int.Parse(split[5]));
            // Any time after the fixed cutoff comes back as null.
            if (time > new DateTime(2038, 01, 01))
            {
                time = null;
            }
            return time;
        }


        public string Serial { get; private set; }
        public bool IsBaseLicense { get; private set; }
        public bool CanBeExported { get; private set; }
        public bool CanBeWritten { get; private set; }
        public bool CanBeDeleted { get; private set; }
        public LicenseFileValidity Valid { get; private set; }
        public DateTime Created { get; private set; }
        public DateTime? Expiry { get; private set; }
        public int MaxSoftwareRelease { get; private set; }
        public int EffectiveMaxSoftwareRelease { get; private set; }
        public string Description { get; private set; }
        public string Resources { get; private set; }
        public string Bindings { get; private set; }
        public string AllowedUsers { get; private set; }
        public IDictionary<string, string> SupplementaryData { get; private set; }
    }
}
