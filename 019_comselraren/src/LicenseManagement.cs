/*
 * Talks to the online licensing service to activate licenses for this unit and to store the
 * license data it returns. GetActivationPolicyFromServer asks for the policy of one activation
 * key. BuildBindings picks which hardware bindings identify the unit for a given license type.
 * GetLicenseHashFromServer then sends the key, those bindings and the component list from
 * CollectSystemUnitsInformation, and returns the server's data string. UpdateSoftwareLicenses runs
 * these steps in that order for every activation key found in registered license files whose names
 * start with CRS, and registers each non-empty result. No state is kept between calls beyond the
 * LicenseService and OnlineLicenseService singletons, and failures are reported with message
 * sheets on the caller form.
 */
using com.selraren.Licensing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
    internal static class OnlineLicenseManagement
    {
        /// <summary>
        /// Returns true only when the server answers with exactly one item whose status is not
        /// InvalidActivationKey and whose ClientActivationPolicy equals 1. A null result gives
        /// false with no message. A wrong item count or an InvalidActivationKey status shows an
        /// error and also gives false. UpdateSoftwareLicenses passes this result on as its
        /// usePublicLicensingServerApi flag.
        /// </summary>
        public static bool GetActivationPolicyFromServer(Form caller, string activationKey)
        {
            var requestIsOk = false;
            // One key is sent, so exactly one item is expected back.
            var result = OnlineLicenseService.Instance.GetActivationPolicy(caller, new[] { activationKey });
            if (result != null)
            {
                if (result.Items.Count != 1)
                {
                    MessageSheet.Show(
                        caller, L.SOf("The licensing server gave an unexpected answer"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    var serverResult = result.Items[0];
                    if (serverResult.Status == OnlineLicenseService.StatusCode.InvalidActivationKey)
                    {
                        MessageSheet.Show(
                            caller, string.Format(
                                L.SOf("The licensing server rejected the activation key with error: {0}"),
                                OnlineLicenseService.StatusText(serverResult.Status)),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Any status other than InvalidActivationKey reaches this check, so the
                        // policy field alone decides the result.
                        requestIsOk = serverResult.ClientActivationPolicy == 1;
                    }
                }
            }

            return requestIsOk;
        }

        /// <summary>
        /// This function build the correct bindings that must be used to contact the licensing web service. The list of available
        /// bings is constrained by the type of license that is desired and by the license already owned by the unit.
        /// </summary>
        /// <param name="licenseService">Interface to the  licensing library</param>
        /// <param name="desiredLicenseType">The license used to make the call.</param>
        /// <param name="isSipTestLicenseRequest">True of this request is trying to get a SIP test license</param>
        /// <param name="alreadyActivated">False if this license has never been activated</param>
        public static BindingCollection BuildBindings(
            LicenseService licenseService,
            LicenseType desiredLicenseType,
            bool isSipTestLicenseRequest,
            bool alreadyActivated,
            LicenseWizardForm.AllowedLicenseTypeCollection allowedLicenses,
            BindingCollection sipBindings)
        {
            // All hardware IDs are read once here. Every later branch picks from these, from
            // registered license file names, or from the caller's allowedLicenses and sipBindings.
            var bindings = licenseService.ListHardwareIds();
            var resultBindings = new BindingCollection();
            // A BaseBinding, when present, overrides every other rule: the result is that single
            // binding, whatever the license type or test flag.
            var analogBinding = bindings.Find<BaseBinding>();
            var systemIdBinding = bindings.Find<SystemIdBinding>();
            if (analogBinding != null)
            {
                resultBindings.Add(analogBinding);
            }
            else if (isSipTestLicenseRequest)
            {
                // Test licenses are issued with the System ID binding.
                if (systemIdBinding != null)
                {
                    resultBindings.Add(systemIdBinding);
                }
            }
            else
            {
                // Reached only when there is no BaseBinding and the request is not for a SIP test
                // license; each case fills resultBindings for its own license type.
                switch (desiredLicenseType)
                {
#pragma warning disable 618
                    // SIP ignores the unit's hardware IDs and copies the caller's sipBindings as
                    // they are.
                    case LicenseType.SIP:
#pragma warning restore 618
                        foreach (var toAddBinding in sipBindings)
                        {
                            resultBindings.Add(toAddBinding);
                        }

                        break;
                    case LicenseType.SB_BaseIdOnly:
                        if (systemIdBinding != null)
                        {
                            resultBindings.Add(systemIdBinding);
                        }

                        break;
                    // The System ID binding goes first when present. On a unit that was activated
                    // before, it is followed by the serial number hardware bindings and by a
                    // SerialNumberBinding for each registered license file whose serial is guessed
                    // as SIP. For a first activation, only the System ID binding is sent, if there
                    // is one.
                    case LicenseType.SB_ExtendedFeatureSet:
                    {
                        if (systemIdBinding != null)
                        {
                            resultBindings.Add(systemIdBinding);
                        }

                        // Do not use the baseID as it is now superseeded by the perfect match of the System Id binding.
                        if (alreadyActivated)
                        {
                            foreach (var toAddBinding in bindings)
                            {
                                if (toAddBinding is SerialNumberBinding)
                                {
                                    resultBindings.Add(toAddBinding);
                                }
                            }

                            foreach (var serialNumber in licenseService.ListRegisteredLicenseFiles())
                            {
#pragma warning disable 618
                                if (LicenseFile.GuessTypeFromSerial(serialNumber) ==
                                    LicenseType.SIP)
#pragma warning restore 618
                                {
                                    resultBindings.Add(new SerialNumberBinding(serialNumber));
                                }
                            }
                        }

                        break;
                    }
                    // These two types take their bindings from allowedLicenses rather than from
                    // the unit's hardware IDs.
                    case LicenseType.CCRM:
                    case LicenseType.DRIM:
                        resultBindings.Add(allowedLicenses.GetExpectedBindings(desiredLicenseType));
                        break;
                    case LicenseType.CAS:
                    case LicenseType.CLM:
                    case LicenseType.CRM_DRI:
                        // Use for the SB license the serial number binding as System ID or BaseID are already used by the application.
                        foreach (var toAddBinding in bindings)
                        {
                            if (toAddBinding is SerialNumberBinding)
                            {
                                resultBindings.Add(toAddBinding);
                            }
                        }

                        // Registered files whose serial is guessed as SIP come after the hardware
                        // serials; for example, one serial number hardware binding and two SIP
                        // files give three bindings.
                        foreach (var serialNumber in licenseService.ListRegisteredLicenseFiles())
                        {
#pragma warning disable 618
                            if (LicenseFile.GuessTypeFromSerial(serialNumber) == LicenseType.SIP)
#pragma warning restore 618
                            {
                                resultBindings.Add(new SerialNumberBinding(serialNumber));
                            }
                        }

                        break;
                    // Tries sources in order and stops at the first one that yields anything:
                    // serial number hardware bindings, then SIP license file serials, then CAS
                    // license file serials, then the System ID binding. For example, a unit with
                    // no serial number binding and one registered file guessed as CAS sends only
                    // that file's serial, and the System ID step is skipped because the count is
                    // no longer zero.
                    case LicenseType.CRM_WCM_CRSMonitoring:
                    {
                        foreach (var toAddBinding in bindings)
                        {
                            if (toAddBinding is SerialNumberBinding)
                            {
                                resultBindings.Add(toAddBinding);
                            }
                        }

                        //  If the unit does not have a SIP + CRM license but for CRS Monitoring
                        if (resultBindings.Count == 0)
                        {
                            foreach (var serialNumber in licenseService.ListRegisteredLicenseFiles())
                            {
#pragma warning disable 618
                                if (LicenseFile.GuessTypeFromSerial(serialNumber) == LicenseType.SIP)
#pragma warning restore 618
                                {
                                    resultBindings.Add(new SerialNumberBinding(serialNumber));
                                }
                            }
                        }

                        //  If the unit does not have a SIP + CRM license but for CRS Monitoring
                        if (resultBindings.Count == 0)
                        {
                            foreach (var serialNumber in licenseService.ListRegisteredLicenseFiles())
                            {
                                if (LicenseFile.GuessTypeFromSerial(serialNumber) ==
                                    LicenseType.CAS)
                                {
                                    resultBindings.Add(new SerialNumberBinding(serialNumber));
                                }
                            }
                        }

                        // If the unit is not already activated with an SB or DRI license use the systemID.
                        if (resultBindings.Count == 0 && systemIdBinding != null)
                        {
                            resultBindings.Add(systemIdBinding);
                        }

                        break;
                    }
                    // Every listed hardware binding is sent unchanged, with no filtering by type.
                    case LicenseType.CRS: // CRS 3 units.
                        foreach (var toAddBinding in bindings)
                        {
                            resultBindings.Add(toAddBinding);
                        }

                        break;
                    // The default label sits before the last case; C# matches case labels by
                    // value, not by position, so SB_SystemIdOnly still reaches its own case.
                    default:
                        // Nothing to do. We keep an empty bindings collection.
                        break;
                    // UpdateSoftwareLicenses asks for this type, so when there is no BaseBinding
                    // its activations carry only the System ID binding, or nothing if the unit has
                    // none.
                    case LicenseType.SB_SystemIdOnly: // From CRM 4.4
                        if (systemIdBinding != null)
                        {
                            resultBindings.Add(systemIdBinding);
                        }

                        break;
                }
            }

            // The collection can be empty; GetLicenseHashFromServer still sends it as one
            // registration string.
            return resultBindings;
        }

        /// <summary>
        /// Returns the server's license data string, or null when the server gives no result or any
        /// check fails. Errors in the top-level status, the item count, the item status or the data
        /// field each show a message sheet unless ignoreErrors is set. A null result is never
        /// reported.
        /// </summary>
        public static string GetLicenseHashFromServer(
            Form caller,
            LicenseService licenseService,
            OnlineLicenseService onlineLicenseService,
            bool usePublicLicensingServerApi,
            string activationKey,
            BindingCollection bindings,
            bool ignoreErrors)
        {
            string licenseHash = null;
            var hardwareIds = licenseService.ListHardwareIds();
            // The BaseBinding is preferred as the base ID, with the SystemIdBinding as fallback;
            // typing hardwareId as Licensing.Binding lets it hold either one.
            Licensing.Binding hardwareId = hardwareIds.Find<BaseBinding>();
            var baseId = hardwareIds.Find<SystemIdBinding>();
            if (hardwareId == null)
            {
                hardwareId = baseId;
            }

            // The component list goes to the server alongside the single activation item.
            var componentIds = CollectSystemUnitsInformation(licenseService, hardwareIds);

            var result = onlineLicenseService.ActivateLicenses(
                caller, usePublicLicensingServerApi,
                new[]
                {
                    new OnlineLicenseService.ActivateItem
                    {
                        // Both IDs are upper-cased before sending. With neither a BaseBinding nor
                        // a System ID binding, the base ID is sent as an empty string.
                        ActivationKey = activationKey, HardwareId = bindings.ToRegistrationString().ToUpper(),
                        BaseId = (hardwareId == null) ? "" : hardwareId.ToRegistrationString().ToUpper()
                    },
                }, componentIds);
            if (result != null)
            {
                // Checks run from the whole response down to its single item, so the first level
                // that fails decides which message is shown.
                if (result.Status != OnlineLicenseService.StatusCode.Okay)
                {
                    if (!ignoreErrors)
                    {
                        MessageSheet.Show(
                            caller,
                            string.Format(
                                L.SOf("The licensing server rejected the activation with error: {0}"),
                                OnlineLicenseService.StatusText(result.Status)), MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                else if (result.Items.Count != 1)
                {
                    if (!ignoreErrors)
                    {
                        MessageSheet.Show(
                            caller, L.SOf("The licensing server gave an unexpected answer"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    var serverResult = result.Items[0];
                    if (serverResult.Status != OnlineLicenseService.StatusCode.Okay)
                    {
                        if (!ignoreErrors)
                        {
                            MessageSheet.Show(
                                caller, string.Format(
                                    L.SOf("The licensing server rejected the activation with error: {0}"),
                                    OnlineLicenseService.StatusText(serverResult.Status)), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    else if (string.IsNullOrEmpty(serverResult.Data))
                    {
                        if (!ignoreErrors)
                        {
                            MessageSheet.Show(
                                caller, L.SOf("The licensing server gave an unexpected answer"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        licenseHash = serverResult.Data;
                    }
                }
            }

            return licenseHash;
        }

        /// <summary>
        /// Collects the different components information to send to the licensing server.
        /// </summary>
        /// <param name="licenseService">This system license service.</param>
        /// <param name="hardwareIds">The list of hardware ids.</param>
        /// <returns>A list of declared components.</returns>
        private static List<string> CollectSystemUnitsInformation(LicenseService licenseService, BindingCollection hardwareIds)
        {
            // Each hardware binding is listed by its registration string as returned, not
            // upper-cased as in the activation item. After these comes one "ser:" entry for each
            // registered license file whose information is found and valid. For example, two
            // hardware bindings and one valid file named X give three entries, the last being
            // ser:X.
            List<string> componentIds = new List<string>();
            foreach (var toAddBinding in hardwareIds)
            {
                componentIds.Add(toAddBinding.ToRegistrationString());
            }

            var plugins = licenseService.ListRegisteredLicenseFiles();
            // A null file list leaves only the hardware entries.
            if (plugins != null)
            {
                foreach (var licenseFileName in plugins)
                {
                    var licenseInfo = licenseService.GetLicenseFileInformation(licenseFileName, null);
                    if (licenseInfo != null && licenseInfo.IsValid)
                    {
                        componentIds.Add("ser:" + licenseFileName);
                    }
                }
            }

            return componentIds;
        }

        /// <summary>
        /// Collects all the licensed components activation keys.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="licenseService">The license service.</param>
        /// <returns>A collection of all components' activation keys. The collection can be empty.</returns>
        private static IEnumerable<string> GetCrsActivationKeys(Form caller, LicenseService licenseService)
        {
            // Only files whose names start with CRS, matched case-sensitively, are read. A file
            // with no information or an empty activation key is skipped. Two files that share a
            // key add that key twice, which later means two activation requests.
            var returnValue = new List<string>();
            var plugins = licenseService.ListRegisteredLicenseFiles();
            foreach (var licenseFileName in plugins)
            {
                if (licenseFileName.StartsWith("CRS"))
                {
                    var licenseInfo = licenseService.GetLicenseFileInformation(licenseFileName, null);
                    if (!string.IsNullOrEmpty(licenseInfo?.ActivationKey))
                    {
                        returnValue.Add(licenseInfo.ActivationKey);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the list of system components that should be declared in this machine.
        /// </summary>
        /// <returns>A list of system components.</returns>
        public static List<string> GetSystemUnits()
        {
            // Uses the singleton service and builds the same kind of list that
            // GetLicenseHashFromServer sends as component IDs.
            var licenseService = LicenseService.Instance;
            var hardwareIds = licenseService.ListHardwareIds();

            return CollectSystemUnitsInformation(licenseService, hardwareIds);
        }

        /// <summary>
        /// Request for the software licenses files to the licensing server and stores them if requests are done properly.
        /// <para>Currently, this method only deals with CRS licensing policies.</para>
        /// </summary>
        /// <param name="caller">The caller.</param>
        public static void UpdateSoftwareLicenses(Form caller)
        {
            // Keys are handled one at a time; an empty answer for one key only skips registration
            // for that key.
            var licenseService = LicenseService.Instance;
            var licensingService = OnlineLicenseService.Instance;

            foreach (var activationKey in GetCrsActivationKeys(caller, licenseService))
            {
                // The policy answer is reused as the public-API flag. This call can still show
                // error sheets, even though the activation below suppresses its own.
                var usePublicLicensingServerApi = GetActivationPolicyFromServer(caller, activationKey);
                // The SB_SystemIdOnly branch reads neither alreadyActivated nor the two empty
                // collections, so the bindings are the BaseBinding if present, else the System ID
                // binding, else nothing.
                var bindings = BuildBindings(
                    licenseService,
                    LicenseType.SB_SystemIdOnly,
                    isSipTestLicenseRequest: false,
                    alreadyActivated: true,
                    new LicenseWizardForm.AllowedLicenseTypeCollection(),
                    new BindingCollection());
                var licenseHash = GetLicenseHashFromServer(
                    caller,
                    licenseService,
                    licensingService,
                    usePublicLicensingServerApi,
                    activationKey,
                    bindings,
                    ignoreErrors: true);
                // Only a non-empty license string is registered; a rejected activation registers
                // nothing.
                if (!string.IsNullOrEmpty(licenseHash))
                {
                    licenseService.RegisterLicenseFile(licenseHash);
                }
            }
        }
    }
}
