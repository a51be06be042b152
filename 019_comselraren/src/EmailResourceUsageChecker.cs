/*
 * Collects every setting that refers to a given e-mail entry index: the admin and sender address
 * indexes, the prefilter rules of the device open in configDevice, and the stored prefilter rules
 * of every port under each serial. Stored values are read through persistence.Registry, while the
 * open device's rules come from the form when configDevice is set. Its saved copy is then skipped,
 * so those rules are counted once. Each match becomes a ResourceOwner built with an empty text
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using com.selraren.registry;
using com.selraren.ServiceAPI;

namespace com.selraren {
    public class EmailResourceUsageChecker {
        private readonly ConfigDeviceForm configDevice;
        private readonly IConfigPersistence persistence;

        public EmailResourceUsageChecker(IConfigPersistence persistence, ConfigDeviceForm configDevice) {
            this.persistence = persistence;
            this.configDevice = configDevice;
        }

        public ICollection<ResourceOwner> DetermineUsage(int emailIdx) {
            var result = new List<ResourceOwner>();

            if (persistence.Registry.GetInt("smtpAdminAddressIdx") == emailIdx) {
                result.Add(new AdminMailAddressOwner(""));
            }
            if (persistence.Registry.GetInt("smtpFromIdx") == emailIdx) {
                result.Add(new SenderMailAddressOwner(""));
            }

            if (configDevice != null) {
                // r counts every rule, matching or not, so each owner records the rule's position
                // in configDevice.Rules.
                var r = 0;
                var rules = configDevice.Rules;
                foreach (var rule in rules) {
                    if (rule.MailIdx == emailIdx) {
                        result.Add(new PreFilterRuleOwner(configDevice.DeviceName, r, ""));
                    }
                    ++r;
                }
            }

            // Top-level subkeys are taken as serials; those whose type is None are ignored, and
            // the subkeys of the rest are taken as ports.
            var serials = persistence.Registry.SubKeyNames("");
            foreach (var serial in serials) {
                var type = Interface.TypeFromSerial(serial);
                if (type != Interface.Type.None) {
                    var ports = persistence.Registry.SubKeyNames($"{serial}");
                    foreach (var port in ports) {
                        var portPath = $"{serial}{persistence.Registry.Delimiter}{port}{persistence.Registry.Delimiter}";
                        // Rules are read from index 0 upward. The first missing one, shown by null
                        // or an IllegalQuery, ends the scan for that port, so rules after a gap
                        // are never checked.
                        for (int r = 0; r < PrefilterRuleModel.MaxRules; ++r) {
                            string rule;
                            try {
                                rule = persistence.Registry.GetString(portPath + persistence.PrefilterRuleKeyName(r));
                            }
                            catch (IllegalQuery) {
                                rule = null;
                            }
                            if (rule == null) {
                                break;
                            }

                            if (ExtractEmailIdxFromRule(rule) == emailIdx) {
                                var portName = $"{serial}-{PortName(port)}";
                                // The port open in configDevice was already counted from the form
                                // above.
                                if (configDevice == null || portName != configDevice.DeviceName) {
                                    result.Add(new PreFilterRuleOwner(portName, r, ""));
                                }
                            }
                        }
                    }
                }
            }

            return result.ToArray();
        }

        private int ExtractEmailIdxFromRule(string rule) {
            // The e-mail index is the fourteenth comma-separated field; a rule with 13 fields or a
            // non-numeric value there gives -1.
            var fields = rule.Split(',');
            if (fields.Length >= 14 && int.TryParse(fields[13], out int idx)) {
                return idx;
            }
            else {
                return -1;
            }
        }

        private char PortName(string port) {
            // Only the last character of the port key is parsed, as a digit, and added to 'A': a
            // key ending in 2 gives 'C'. A non-digit there makes int.Parse throw.
            var portNumber = int.Parse(port.Substring(port.Length - 1));
            return Convert.ToChar(Convert.ToInt32('A') + portNumber);
        }
    }
}
