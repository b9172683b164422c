/*
 * Lists each board setting or reading that a client can ask the service to refresh, one enum
 * member apiece, with no explicit numbers.
 */
namespace Tobii.Cx.Common
{
    /// <summary>
    /// A setting or reading of the power board that a client can ask the service to refresh.
    /// </summary>
    public enum PowerBoardSetting
    {
        /// <summary>
        /// Numbering runs from 0 in declaration order (RgbLedLeftValue 0, LcdBacklightLevel 2,
        /// SpeakerOperationAllow 38), so inserting or reordering a member changes the number of
        /// every later one.
        /// </summary>
        RgbLedLeftValue,
        RgbLedRightValue,
        LcdBacklightLevel,
        LcdBacklightLevelParameters,
        LcdMode,
        LcdSuspendAllowed,
        AudioChannel,
        HeadPhoneOutputEnabled,
        AudioInverted,
        BlueToothEnabled,
        GpsEnabled,
        WLanRfEnabled,
        TiraEnabled,
        JoystickEnabled,
        PowerSwitchRoute,
        FanMode,
        ButtonBacklight,
        TouchScreenEnabled,
        BoardTemperature,
        FanControlTemperature,
        ShutdownTemperatureLimits,
        FanSlope,
        FanSpeed,
        ThermalManagementMode,
        PortableModeHighTemperatureTimeElapsed,
        Ps12VLevel,
        Ps5VLevel,
        SupplyVoltage,
        CurrentConsumption,
        PowerConsumption,
        PowerMeter,
        LightSensor,
        UnitType,
        FirmwareVersion,
        SerialNumber,
        PowerButtonSenseEnabled,
        ExternalPowerEnabled,
        MountedModeAllow,
        SpeakerOperationAllow
    }
}
