using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// The RGB LEDs of the front panel.
    /// </summary>
    [Flags]
    public enum RgbLedId
    {
        LeftLed = 1,
        RightLed = 2
    }

    /// <summary>
    /// The colour an RGB LED shows.
    /// </summary>
    public enum RgbLedState
    {
        Off,
        Red,
        Green
    }

    /// <summary>
    /// The level of the LCD backlight.
    /// </summary>
    public enum LcdBacklightLevel
    {
        Off,
        Low,
        Medium,
        High
    }

    public enum LcdMode
    {
        NotAttached,
        Lamp
    }

    public enum AudioChannel
    {
        StereoBothFront,
        Speaker
    }

    /// <summary>
    /// Where the power switch is routed; the switch bits tell which switch powers the unit up or down.
    /// </summary>
    [Flags]
    public enum PowerSwitchRouting
    {
        CpuBoard = 0,
        Switch1AsOn = 1,
        Switch1AsOff = 2,
        Switch2AsOn = 4,
        Switch2AsOff = 8
    }

    public enum FanMode
    {
        Automatic,
        Low
    }

    /// <summary>
    /// The radio and eye tracker modules that a board has.
    /// </summary>
    [Flags]
    public enum HwModules
    {
        None = 0,
        HasGsm = 1,
        HasGps = 2,
        HasWlan = 4,
        HasBlueTooth = 8,
        HasTira = 16
    }

    public enum UnitType
    {
        Unknown,
        C8,
        C12,
        C15,
        MettP
    }

    public enum ThermalManagementMode
    {
        Normal,
        Silent
    }

    public enum InfoSeverity
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Parameters of the LCD backlight levels.
    /// </summary>
    [DataContract]
    public class LcdBacklightLevelParameters
    {
    }

    /// <summary>
    /// The result of one line of a firmware upgrade.
    /// </summary>
    public class FirmwareUpgradeLineResponseParameters
    {
        public FirmwareUpgradeLineResponseParameters(bool success, int lineNumber)
        {
            Success = success;
            LineNumber = lineNumber;
        }

        public bool Success { get; private set; }

        public int LineNumber { get; private set; }
    }
}
