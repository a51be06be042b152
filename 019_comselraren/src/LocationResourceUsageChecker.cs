using System.Collections.Generic;
using System;
using System.Linq;

namespace com.selraren
{
    /// <summary>
    /// Class to find out where a storage location is used in this configuration
    /// </summary>
    public class LocationResourceUsageChecker
    {
        /// <summary>
        /// Source of the registry used for the default location, the per-device keys and the stored
        /// collector transfer sets.
        /// </summary>
        private readonly IConfigPersistence persistence;
        /// <summary>
        /// May be null; then no device is being edited and every device is read from the registry
        /// only.
        /// </summary>
        private readonly ConfigDeviceForm configDevice;
        /// <summary>
        /// May be null; then only the stored collector transfer sets are checked.
        /// </summary>
        private readonly ICollectorConfigModelProvider activeCollectorConfigDialog;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persistence">The persistence providing access to all data parts in the config</param>
        /// <param name="configDevice">The device configuration, in which production ongoing right now</param>
        /// <param name="activeCollectorConfigDialog">The collector configuratio, that is used right now. New configuration, or old one, if not changed</param>
        public LocationResourceUsageChecker(IConfigPersistence persistence, ConfigDeviceForm configDevice, ICollectorConfigModelProvider activeCollectorConfigDialog)
        {

            this.persistence = persistence;
            this.configDevice = configDevice;
            this.activeCollectorConfigDialog = activeCollectorConfigDialog;
        }

        /// <summary>
        /// Method determining the resource owners, using a certain storage location
        /// </summary>
        /// <param name="dirIdx">The storage location the owners are looked for</param>
        /// <returns>A list of owners</returns>
        public ICollection<ResourceOwner> DetermineUsage(int dirIdx)
        {
            List<ResourceOwner> result = new List<ResourceOwner>();
            string fqDeviceName = null;

            // The global default location comes first in the result; the owner takes an empty
            // string where other owners take a device name.
            if (persistence.Registry.GetInt("DirIdx") == dirIdx)
            {
                result.Add(new DefaultStorageLocationOwner(""));
            }
            // The device being edited is read from its in-memory rules, so edits not yet written
            // to the registry are still found.
            if(configDevice != null)
            {
                fqDeviceName = configDevice.DeviceName;

                // Rule indexes here run from zero up to the length of the in-memory rule array,
                // not up to MaxRules.
                var rules = configDevice.Rules;
                for (int ruleIndex = 0; ruleIndex < rules.Length; ruleIndex++)
                {
                    if (rules[ruleIndex].DirIdx == dirIdx)
                    {
                        result.Add(new PreFilterRuleOwner(fqDeviceName, ruleIndex, ""));
                    }
                }
            }
            // Top-level registry keys are walked; only those whose name maps to a non-default
            // interface type are treated as devices.
            var devices = persistence.Registry.SubKeyNames("");
            foreach (string device in devices)
            {
                if (Interface.TypeFromSerial(device) != default(Interface.Type))
                {
                    // Each subkey of a device is a port key; its last character must be a digit,
                    // since PortName parses it.
                    var members = persistence.Registry.SubKeyNames(device);
                    foreach (string member in members)
                    {
                        // Builds the same "serial-letter" form as DeviceName, e.g. device "1234"
                        // with member "Port2" gives "1234-C".
                        string fullName = device + "-" + this.PortName(member);
                        // The trailing delimiter lets parameter names be appended directly to this
                        // path.
                        string subPathDevice = device + persistence.Registry.Delimiter + member + persistence.Registry.Delimiter;

                        // Skips the device that is being edited, because its rules were already
                        // checked from memory above; this avoids listing it twice.
                        if (!fullName.Equals(fqDeviceName))
                        {
                            if (persistence.Registry.GetInt(subPathDevice + "DirIdx") == dirIdx)
                            {
                                result.Add(new DeviceSpecificStorageLocationOwner(fullName, ""));
                            }

                            // Looks for rule keys 0 to MaxRules-1 in this device's stored
                            // parameters.
                            int maxRules = PrefilterRuleModel.MaxRules;
                            IEnumerable<string> deviceSections = persistence.Registry.ParameterNames(subPathDevice);

                            for (int i = 0; i < maxRules; i++)
                            {
                                // Does the device Section have the Rule in it?
                                if (deviceSections.Contains(persistence.PrefilterRuleKeyName(i)))
                                {
                                    string value;
                                    try
                                    {
                                        value = persistence.Registry.GetString(subPathDevice + persistence.PrefilterRuleKeyName(i));
                                    }
                                    catch (com.selraren.registry.IllegalQuery)
                                    {
                                        //Der Parameter, der abgefragt wird, existiert nicht, da PrefilterRule6 z.B. verlangt wird!
                                        value = null;
                                    }
                                    // Stops the scan at the first rule whose value is null or
                                    // cannot be read, so any higher-numbered rules on this device
                                    // are not checked.
                                    if (value == null)
                                    {
                                        break; //Kein Schleifendurchlauf mehr!
                                    }
                                    else
                                    {
                                        // Rules too short to hold the location field give -1, so
                                        // they only match if -1 is passed in.
                                        if (ExtractDirIdxFromRule(value) == dirIdx)
                                        {
                                            result.Add(new PreFilterRuleOwner(fullName, i, ""));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Checking, whether the current collector configuration dialog has a transfer set using this location
            if(activeCollectorConfigDialog != null)
            {
                // Index i counts every transfer set, not only the matches, so the owner records
                // the set's position in the collection.
                int i = 0;
                foreach(CollectorTransferSetModel tsm in activeCollectorConfigDialog.CollectorConfigModel.TransferSets)
                {
                    if(tsm.DestinationDatabaseIdx == dirIdx)
                    {
                        result.Add(new CollectorStorageLocationOwner(i, ""));
                    }
                    i++;
                }
            }
            //Checking, whether any other transfer set is using this location
            var collectorSettings = persistence.CollectorSettings;
            // The stored transfer sets are checked as well as the dialog's sets, so one set can be
            // reported twice when both sources hold it.
            if (collectorSettings != null)
            {
                int i = 0;
                foreach (CollectorTransferSetModel tsm in collectorSettings.TransferSets)
                {
                    if (tsm.DestinationDatabaseIdx == dirIdx)
                    {
                        result.Add(new CollectorStorageLocationOwner(i, ""));
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Determines the port letter from the last digit of a port key name
        /// </summary>
        /// <param name="port">The port key name</param>
        /// <returns>The port letter</returns>
        private char PortName(string port)
        {
            // Only the last character is used, so port names "Port0" to "Port9" give the letters A
            // to J; a non-digit throws FormatException.
            int portIndex = int.Parse(port.Substring(port.Length - 1));
            // Turns a digit into a letter by adding it to 'A', e.g. 0 gives 'A' and 3 gives 'D'.
            return Convert.ToChar(Convert.ToInt32('A') + portIndex);
        }

        /// <summary>
        /// Reads the storage location index out of a pre filter rule string
        /// </summary>
        /// <param name="rule">The comma separated pre filter rule</param>
        /// <returns>The storage location index, or -1 if there is none</returns>
        private int ExtractDirIdxFromRule(string rule)
        {
            string[] fields = rule.Split(new char[] { ',' });
            int ruleDirIdx;
            // The location index is the 25th comma-separated field (index 24); a shorter rule or a
            // non-numeric field gives -1.
            if (fields.Length >= 25 && int.TryParse(fields[24], out ruleDirIdx))
            {
                return ruleDirIdx;
            }
            return -1;
        }
    }
}
