using System;
using System.Configuration;

namespace Tobii.Cx.Popup.Common.Utilities
{
    /// <summary>
    /// The kinds of platform the popups run on.
    /// </summary>
    internal enum PlatformIdentity
    {
        Other,
        DevKit,
        PcX2,
        Myriad
    }

    /// <summary>
    /// Tells which platform this is, from the setting PlatformIdentity in the appSettings of the
    /// running program's configuration file.
    /// </summary>
    internal static class PlatformInfo
    {
        internal static PlatformIdentity Identity
        {
            get
            {
                PlatformIdentity identity;
                return Enum.TryParse(ConfigurationManager.AppSettings["PlatformIdentity"], out identity) ? identity : PlatformIdentity.Other;
            }
        }
    }
}
