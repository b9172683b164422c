using System;

namespace Tobii.Cx.Common.Licenses
{
    /// <summary>
    /// The events that the licensing service sends to its clients.
    /// </summary>
    public enum LicensingEvent
    {
        LicensingEvent_LicenseChanged
    }

    /// <summary>
    /// The devices that a licence enables; the last one stands for no device.
    /// </summary>
    [Flags]
    public enum LicHardwareFlags
    {
        LicenseHardware_None = 0,
        LicenseHardware_eyex = 1,
        LicenseHardware_cloudNet = 2,
        LicenseHardware_tracker = 4,
        LicenseHardware_highLight = 8,
        LicenseHardware_noDevice = 16
    }

    /// <summary>
    /// The applications that a licence enables.
    /// </summary>
    [Flags]
    public enum LicApplicationFlags
    {
        LicenseApplication_None = 0
    }
}
