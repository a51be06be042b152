using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren.Licensing
{
    /// <summary>
    /// The licensing of the unit as a whole: its hardware ids and licence files at the recording
    /// service (through LicenseManagement.Instance) and their state at the online licensing service.
    /// </summary>
    public class LicenseService
    {
        private LicenseService()
        {
        }

        public static LicenseService Instance { get; } = new LicenseService();

        /// <summary>
        /// The bindings the recording service reports for this unit; empty when it reports none.
        /// </summary>
        public BindingCollection ListHardwareIds()
        {
            var bindings = new BindingCollection();
            try
            {
                IEnumerable<string> ids = LicenseManagement.Instance?.Client?.ListHardwareIds();
                if (ids != null)
                {
                    bindings.Add(ids.Select(Binding.Parse).Where(b => b != null));
                }
            }
            catch
            {
                bindings.Clear();
            }
            return bindings;
        }

        public IEnumerable<string> ListRegisteredLicenseFiles()
        {
            return LicenseManagement.Instance?.ListRegisteredLicenseFiles();
        }

        public LicenseFile GetLicenseFileInformation(string serial, string language)
        {
            return LicenseManagement.Instance?.GetLicenseFileInformation(serial, language);
        }

        /// <summary>
        /// Registers a licence (the content of a licence file) at the recording service. Returns the
        /// serial number it was registered under, or null when the service refuses it.
        /// </summary>
        public string RegisterLicenseFile(string content)
        {
            try
            {
                string serial = LicenseManagement.Instance?.Client?.RegisterLicense(content);
                return string.IsNullOrEmpty(serial) ? null : serial;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the online licensing service for the state of the given licences: a licence the
        /// service does not list is NOT_FOUND, and all take the service's status when it refuses
        /// the request. Empty when the service cannot be reached.
        /// </summary>
        public List<LicenseOnlineCheckResultModel> CheckLicenseOnlineStatus(Form caller, IEnumerable<string> serials, List<string> systemUnits)
        {
            var results = new List<LicenseOnlineCheckResultModel>();
            List<string> serialList = serials.ToList();
            OnlineLicenseService.Result result = OnlineLicenseService.Instance.CheckLicenses(caller, serialList, systemUnits);
            if (result != null)
            {
                foreach (string serial in serialList)
                {
                    OnlineLicenseService.ResultItem item = result.Items.FirstOrDefault(i => i.Serial == serial);
                    results.Add(new LicenseOnlineCheckResultModel
                    {
                        Serial = serial,
                        Description = GetLicenseFileInformation(serial, null)?.Name,
                        Status = result.Status != OnlineLicenseService.StatusCode.Okay ? result.Status
                            : item?.Status ?? OnlineLicenseService.StatusCode.NOT_FOUND
                    });
                }
            }
            return results;
        }

        /// <summary>
        /// Fetches the current licence files of the given serial numbers from the online licensing
        /// service and registers them at the recording service.
        /// </summary>
        public void UpdateLicenseFiles(Form caller, IEnumerable<string> serials)
        {
            OnlineLicenseService.Result result = OnlineLicenseService.Instance.GetLicenseFiles(caller, serials.ToList());
            if (result != null && result.Status == OnlineLicenseService.StatusCode.Okay)
            {
                foreach (OnlineLicenseService.ResultItem item in result.Items)
                {
                    if (item.Status == OnlineLicenseService.StatusCode.Okay && !string.IsNullOrEmpty(item.Data))
                    {
                        RegisterLicenseFile(item.Data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The online licensing service's answer for one licence.
    /// </summary>
    public class LicenseOnlineCheckResultModel
    {
        public string Serial { get; set; }

        public string Description { get; set; }

        public OnlineLicenseService.StatusCode Status { get; set; }
    }
}
