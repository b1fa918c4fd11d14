using System;
using System.Configuration;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// The program's settings from UpdateService.exe.config. Not a static class: Main names it as a
    /// type argument to find this assembly.
    /// </summary>
    public sealed class UpdateConfig
    {
        private const string ServerUrlSetting = "UpdateServerUrl";
        private const string ServerUrlVariable = "UPDATE_SERVER_URL";
        private static string serverUrl;

        private UpdateConfig()
        {
        }

        /// <summary>
        /// The update server's address, always ending with '/'. A value set here wins, then the
        /// UPDATE_SERVER_URL environment variable, then the appSettings of UpdateService.exe.config
        /// (or of the running program's own config). Setting null goes back to those.
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                string url = serverUrl ?? Environment.GetEnvironmentVariable(ServerUrlVariable);
                if (string.IsNullOrEmpty(url))
                {
                    url = ReadConfiguredUrl();
                }
                if (string.IsNullOrEmpty(url))
                {
                    throw new ConfigurationErrorsException("UpdateService.exe.config has no " + ServerUrlSetting + " setting.");
                }
                return WithSlash(url);
            }
            set { serverUrl = string.IsNullOrEmpty(value) ? null : WithSlash(value); }
        }

        private static string ReadConfiguredUrl()
        {
            try
            {
                KeyValueConfigurationElement element = ConfigurationManager
                    .OpenExeConfiguration(UpdateConstants.UpdateServiceExe).AppSettings.Settings[ServerUrlSetting];
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    return element.Value;
                }
            }
            catch (ConfigurationErrorsException)
            {
            }
            return ConfigurationManager.AppSettings[ServerUrlSetting];
        }

        private static string WithSlash(string url)
        {
            return url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
        }
    }
}
