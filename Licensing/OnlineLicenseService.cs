using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.selraren.Licensing
{
    /// <summary>
    /// Client of the online licensing service: activation policy, activation, licence state and
    /// licence updates. Each request is a JSON POST to "{service URL}/{operation}"; the answer is a
    /// status and one item per key or serial. The service URLs are the Settings
    /// OnlineLicenseServiceUrl and OnlineLicenseServiceDemoUrl; with none set there is no service,
    /// and every request gives null.
    /// </summary>
    public class OnlineLicenseService
    {
        public enum StatusCode
        {
            Okay,
            InvalidActivationKey,
            UP_TO_DATE,
            UPDATE_AVAILABLE,
            NOT_FOUND,
            INVALID,
            /// <summary>
            /// The service refused the request.
            /// </summary>
            Refused
        }

        public enum ServiceUrlType
        {
            Production,
            Demo
        }

        public class ActivateItem
        {
            public string ActivationKey { get; set; }
            public string HardwareId { get; set; }
            public string BaseId { get; set; }
        }

        public class Result
        {
            [JsonConverter(typeof(StringEnumConverter))]
            public StatusCode Status { get; set; }

            public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        }

        public class ResultItem
        {
            public string Serial { get; set; }

            [JsonConverter(typeof(StringEnumConverter))]
            public StatusCode Status { get; set; }

            /// <summary>
            /// 1 when the activation key is to be activated through the public licensing API.
            /// </summary>
            public int ClientActivationPolicy { get; set; }

            /// <summary>
            /// A licence (the content of a licence file).
            /// </summary>
            public string Data { get; set; }
        }

        private static ServiceUrlType serviceUrlType = ServiceUrlType.Production;

        private OnlineLicenseService()
        {
        }

        public static OnlineLicenseService Instance { get; } = new OnlineLicenseService();

        public static void SelectServiceUrlType(ServiceUrlType type)
        {
            serviceUrlType = type;
        }

        public static string StatusText(StatusCode status)
        {
            switch (status)
            {
                case StatusCode.Okay: return "okay";
                case StatusCode.InvalidActivationKey: return "invalid activation key";
                case StatusCode.UP_TO_DATE: return "up to date";
                case StatusCode.UPDATE_AVAILABLE: return "update available";
                case StatusCode.NOT_FOUND: return "not found";
                case StatusCode.INVALID: return "invalid";
                case StatusCode.Refused: return "refused";
            }
            return status.ToString();
        }

        /// <summary>
        /// How each activation key is to be activated (ResultItem.ClientActivationPolicy).
        /// </summary>
        public Result GetActivationPolicy(Form caller, IEnumerable<string> activationKeys)
        {
            return Request(caller, "activationPolicy", new { ActivationKeys = activationKeys });
        }

        /// <summary>
        /// Activates licences for this unit; each item's Data is the licence to register.
        /// </summary>
        public Result ActivateLicenses(Form caller, bool usePublicLicensingServerApi, IEnumerable<ActivateItem> items, IEnumerable<string> componentIds)
        {
            return Request(caller, "activate", new { PublicApi = usePublicLicensingServerApi, Items = items, ComponentIds = componentIds });
        }

        internal Result CheckLicenses(Form caller, IEnumerable<string> serials, IEnumerable<string> systemUnits)
        {
            return Request(caller, "check", new { Serials = serials, SystemUnits = systemUnits });
        }

        internal Result GetLicenseFiles(Form caller, IEnumerable<string> serials)
        {
            return Request(caller, "update", new { Serials = serials });
        }

        private static string ServiceUrl
        {
            get
            {
                string url = serviceUrlType == ServiceUrlType.Demo ? Settings.Default.OnlineLicenseServiceDemoUrl : Settings.Default.OnlineLicenseServiceUrl;
                return string.IsNullOrEmpty(url) ? null : url.TrimEnd('/');
            }
        }

        /// <summary>
        /// Sends one request, showing the wait cursor on the caller meanwhile; null when there is
        /// no service or no answer.
        /// </summary>
        private static Result Request(Form caller, string operation, object body)
        {
            string url = ServiceUrl;
            if (url == null)
            {
                return null;
            }

            bool waitCursor = caller != null && caller.UseWaitCursor;
            if (caller != null)
            {
                caller.UseWaitCursor = true;
            }
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    string answer = client.UploadString(url + "/" + operation, "POST", JsonConvert.SerializeObject(body));
                    Result result = JsonConvert.DeserializeObject<Result>(answer);
                    if (result != null && result.Items == null)
                    {
                        result.Items = new List<ResultItem>();
                    }
                    return result;
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (caller != null)
                {
                    caller.UseWaitCursor = waitCursor;
                }
            }
        }
    }
}
