/*
 * Opens configuration objects either for the running executable or for a config file at a given
 * path, both at the shared level rather than a per-user one.
 */
using System.Configuration;

namespace Tobii.Cx.Client.ClientUtilities
{
    public static class AppConfigHelper
    {
        public static Configuration GetCurrentAppConfig()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public static Configuration GetAppConfigFromFile(string filename)
        {
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap { ExeConfigFilename = filename };
            return ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
        }
    }
}
