using System.Configuration;

namespace com.selraren.Licensing
{
    /// <summary>
    /// Settings of the licensing library, read from the application's configuration file
    /// (applicationSettings, section "com.selraren.Licensing.Settings").
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Base URL of the online licensing service; empty: there is none.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string OnlineLicenseServiceUrl => (string)this["OnlineLicenseServiceUrl"];

        /// <summary>
        /// Base URL of the online licensing service's demo instance; empty: there is none.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string OnlineLicenseServiceDemoUrl => (string)this["OnlineLicenseServiceDemoUrl"];
    }
}
