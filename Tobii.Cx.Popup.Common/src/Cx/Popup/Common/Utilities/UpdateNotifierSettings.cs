using System.Configuration;

namespace Tobii.Cx.Popup.Common.Utilities
{
    /// <summary>
    /// The popups' settings, read from the appSettings of the running program's configuration file.
    /// </summary>
    internal static class UpdateNotifierSettings
    {
        /// <summary>
        /// True when the setting UseDummySerialNumber is true: the serial number is then DummySerialNumber.
        /// </summary>
        internal static bool UseDummySerialNumber
        {
            get
            {
                bool useDummySerialNumber;
                return bool.TryParse(ConfigurationManager.AppSettings["UseDummySerialNumber"], out useDummySerialNumber) && useDummySerialNumber;
            }
        }

        /// <summary>
        /// The setting DummySerialNumber, empty when it is not set.
        /// </summary>
        internal static string DummySerialNumber
        {
            get
            {
                return ConfigurationManager.AppSettings["DummySerialNumber"] ?? string.Empty;
            }
        }
    }
}
