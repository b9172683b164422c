/*
 * Defines the payloads the power board service sends to its clients, one class per kind of answer,
 * each adding its own values to the event id and success flag of PowerBoardEventArgs. The
 * [DataContract] and [DataMember] marks let the data contract serializer carry them between
 * service and client. The setters are private, so on the sending side the constructor fixes the
 * values and on the receiving side the serializer sets them. A handler subscribed through
 * EventPool receives an event only when it is an instance of the handler's argument type, so the
 * class that is built decides which subscribers see it.
 */
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// An event that carries no value, only the board's response text.
    /// </summary>
    [DataContract]
    public class EmptyEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Success is passed through as given, so unlike TextEventArgs this class can report a
        /// failed command along with the text the board answered.
        /// </summary>
        public EmptyEventArgs(PowerBoardEvent id, bool success, string response)
            : base(id, success)
        {
            Response = response;
        }

        [DataMember]
        public string Response { get; private set; }
    }

    /// <summary>
    /// Carries a text but no success flag of its own: the constructor always passes true to the
    /// base, so a text event cannot report failure.
    /// </summary>
    [DataContract]
    public class TextEventArgs : PowerBoardEventArgs
    {
        public TextEventArgs(PowerBoardEvent id, string text)
            : base(id, true)
        {
            Text = text;
        }

        [DataMember]
        public string Text { get; private set; }
    }

    /// <summary>
    /// A single integer reading; which reading it is comes only from the id, since the id is a
    /// constructor argument and several ids can share this class.
    /// </summary>
    [DataContract]
    public class IntEventArgs : PowerBoardEventArgs
    {
        public IntEventArgs(PowerBoardEvent id, bool success, int value)
            : base(id, success)
        {
            Value = value;
        }

        [DataMember]
        public int Value { get; private set; }
    }

    /// <summary>
    /// Same shape as IntEventArgs but with a float; neither type derives from the other, so a
    /// subscriber for IntEventArgs never receives these.
    /// </summary>
    [DataContract]
    public class LevelEventArgs : PowerBoardEventArgs
    {
        public LevelEventArgs(PowerBoardEvent id, bool success, float level)
            : base(id, success)
        {
            Level = level;
        }

        [DataMember]
        public float Level { get; private set; }
    }

    /// <summary>
    /// Base of WLanRfEnabledEventArgs: EventPool tests with is, so a handler subscribed with
    /// EnabledEventArgs also receives WLanRfEnabledEventArgs posted under its key, while a handler
    /// for the derived type ignores plain EnabledEventArgs.
    /// </summary>
    [DataContract]
    public class EnabledEventArgs : PowerBoardEventArgs
    {
        public EnabledEventArgs(PowerBoardEvent id, bool success, bool enabled)
            : base(id, success)
        {
            Enabled = enabled;
        }

        [DataMember]
        public bool Enabled { get; private set; }
    }

    /// <summary>
    /// Holds its value as a short, a narrower range (-32768 to 32767) than the int of IntEventArgs.
    /// </summary>
    [DataContract]
    public class ExternalPowerEventArgs : PowerBoardEventArgs
    {
        public ExternalPowerEventArgs(PowerBoardEvent id, bool success, short value)
            : base(id, success)
        {
            Value = value;
        }

        [DataMember]
        public short Value { get; private set; }
    }

    [DataContract]
    public class UnitTypeEventArgs : PowerBoardEventArgs
    {
        public UnitTypeEventArgs(PowerBoardEvent id, bool success, UnitType unitType)
            : base(id, success)
        {
            UnitType = unitType;
        }

        [DataMember]
        public UnitType UnitType { get; private set; }
    }

    /// <summary>
    /// Both temperatures travel in one event, so a single answer updates BoardTemperature and
    /// ChassiTemperature together.
    /// </summary>
    [DataContract]
    public class TemperatureEventArgs : PowerBoardEventArgs
    {
        public TemperatureEventArgs(PowerBoardEvent id, bool success, int boardTemperature, int chassiTemperature)
            : base(id, success)
        {
            BoardTemperature = boardTemperature;
            ChassiTemperature = chassiTemperature;
        }

        [DataMember]
        public int BoardTemperature { get; private set; }

        [DataMember]
        public int ChassiTemperature { get; private set; }
    }

    /// <summary>
    /// Carries one value for portable and one for mounted use, the same pair as
    /// ShutdownTemperatureLimitsEventArgs; they stay separate types, so a handler subscribed to one
    /// never receives the other.
    /// </summary>
    [DataContract]
    public class FanSlopeEventArgs : PowerBoardEventArgs
    {
        public FanSlopeEventArgs(PowerBoardEvent id, bool success, int portableValue, int mountedValue)
            : base(id, success)
        {
            PortableValue = portableValue;
            MountedValue = mountedValue;
        }

        [DataMember]
        public int PortableValue { get; private set; }

        [DataMember]
        public int MountedValue { get; private set; }
    }

    /// <summary>
    /// Adds no members; its own type lets a handler subscribe to these answers alone, while they
    /// still reach EnabledEventArgs handlers under the same key.
    /// </summary>
    [DataContract]
    public class WLanRfEnabledEventArgs : EnabledEventArgs
    {
        public WLanRfEnabledEventArgs(PowerBoardEvent id, bool success, bool enabled)
            : base(id, success, enabled)
        {
        }
    }

    /// <summary>
    /// Routing can combine flags, e.g. Switch1AsOn | Switch2AsOff = 1 + 8 = 9. CpuBoard is 0, so it
    /// is the value only when no switch bit is set, and HasFlag(CpuBoard) is true for any value.
    /// </summary>
    [DataContract]
    public class PowerSwitchRoutingEventArgs : PowerBoardEventArgs
    {
        public PowerSwitchRoutingEventArgs(PowerBoardEvent id, bool success, PowerSwitchRouting routing)
            : base(id, success)
        {
            Routing = routing;
        }

        [DataMember]
        public PowerSwitchRouting Routing { get; private set; }
    }

    /// <summary>
    /// Holds an on and an off temperature for each of portable and mounted use; the constructor
    /// takes them as on, off, on, off, so swapped arguments swap the thresholds without any error.
    /// </summary>
    [DataContract]
    public class FanControlTemperatureEventArgs : PowerBoardEventArgs
    {
        public FanControlTemperatureEventArgs(PowerBoardEvent id, bool success, int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted)
            : base(id, success)
        {
            FanOnTemperaturePortable = fanOnTemperaturePortable;
            FanOffTemperaturePortable = fanOffTemperaturePortable;
            FanOnTemperatureMounted = fanOnTemperatureMounted;
            FanOffTemperatureMounted = fanOffTemperatureMounted;
        }

        [DataMember]
        public int FanOnTemperaturePortable { get; private set; }

        [DataMember]
        public int FanOffTemperaturePortable { get; private set; }

        [DataMember]
        public int FanOnTemperatureMounted { get; private set; }

        [DataMember]
        public int FanOffTemperatureMounted { get; private set; }
    }

    [DataContract]
    public class AudioChannelEventArgs : PowerBoardEventArgs
    {
        public AudioChannelEventArgs(PowerBoardEvent id, bool success, AudioChannel channel)
            : base(id, success)
        {
            Channel = channel;
        }

        [DataMember]
        public AudioChannel Channel { get; private set; }
    }

    [DataContract]
    public class LcdBacklightLevelEventArgs : PowerBoardEventArgs
    {
        public LcdBacklightLevelEventArgs(PowerBoardEvent id, bool success, LcdBacklightLevel level)
            : base(id, success)
        {
            Level = level;
        }

        [DataMember]
        public LcdBacklightLevel Level { get; private set; }
    }

    [DataContract]
    public class LcdBacklightLevelParametersEventArgs : PowerBoardEventArgs
    {
        public LcdBacklightLevelParametersEventArgs(PowerBoardEvent id, bool success, LcdBacklightLevelParameters parameters)
            : base(id, success)
        {
            Parameters = parameters;
        }

        [DataMember]
        public LcdBacklightLevelParameters Parameters { get; private set; }
    }

    /// <summary>
    /// Leds is a flag set, so one event can cover both LEDs: LeftLed | RightLed = 3 with LedState
    /// Green means both show green.
    /// </summary>
    [DataContract]
    public class RgbLedEventArgs : PowerBoardEventArgs
    {
        public RgbLedEventArgs(PowerBoardEvent id, bool success, RgbLedId leds, RgbLedState ledState)
            : base(id, success)
        {
            Leds = leds;
            LedState = ledState;
        }

        [DataMember]
        public RgbLedId Leds { get; private set; }

        [DataMember]
        public RgbLedState LedState { get; private set; }
    }

    /// <summary>
    /// Carries nothing beyond the id and success flag of the base.
    /// </summary>
    [DataContract]
    public class EEPromEventArgs : PowerBoardEventArgs
    {
        public EEPromEventArgs(PowerBoardEvent id, bool success)
            : base(id, success)
        {
        }
    }

    /// <summary>
    /// An integer level, unlike the float of LevelEventArgs; a handler must subscribe with this
    /// type to receive these answers.
    /// </summary>
    [DataContract]
    public class LightSensorEventArgs : PowerBoardEventArgs
    {
        public LightSensorEventArgs(PowerBoardEvent id, bool success, int level)
            : base(id, success)
        {
            Level = level;
        }

        [DataMember]
        public int Level { get; private set; }
    }

    [DataContract]
    public class LcdModeEventArgs : PowerBoardEventArgs
    {
        public LcdModeEventArgs(PowerBoardEvent id, bool success, LcdMode mode)
            : base(id, success)
        {
            Mode = mode;
        }

        [DataMember]
        public LcdMode Mode { get; private set; }
    }

    [DataContract]
    public class LcdSuspendAllowedEventArgs : PowerBoardEventArgs
    {
        public LcdSuspendAllowedEventArgs(PowerBoardEvent id, bool success, bool suspendAllowed)
            : base(id, success)
        {
            SuspendAllowed = suspendAllowed;
        }

        [DataMember]
        public bool SuspendAllowed { get; private set; }
    }

    [DataContract]
    public class FanModeEventArgs : PowerBoardEventArgs
    {
        public FanModeEventArgs(PowerBoardEvent id, bool success, FanMode mode)
            : base(id, success)
        {
            Mode = mode;
        }

        [DataMember]
        public FanMode Mode { get; private set; }
    }

    [DataContract]
    public class FanSpeedEventArgs : PowerBoardEventArgs
    {
        public FanSpeedEventArgs(PowerBoardEvent id, bool success, int speedRpm)
            : base(id, success)
        {
            SpeedRpm = speedRpm;
        }

        [DataMember]
        public int SpeedRpm { get; private set; }
    }

    [DataContract]
    public class ShutdownTemperatureLimitsEventArgs : PowerBoardEventArgs
    {
        public ShutdownTemperatureLimitsEventArgs(PowerBoardEvent id, bool success, int portableValue, int mountedValue)
            : base(id, success)
        {
            PortableValue = portableValue;
            MountedValue = mountedValue;
        }

        [DataMember]
        public int PortableValue { get; private set; }

        [DataMember]
        public int MountedValue { get; private set; }
    }

    [DataContract]
    public class ThermalManagementModeEventArgs : PowerBoardEventArgs
    {
        public ThermalManagementModeEventArgs(PowerBoardEvent id, bool success, ThermalManagementMode mode)
            : base(id, success)
        {
            Mode = mode;
        }

        [DataMember]
        public ThermalManagementMode Mode { get; private set; }
    }

    /// <summary>
    /// A message for the user about the state of the connection or the board.
    /// </summary>
    [DataContract]
    public class InfoMessageEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The id is fixed to PowerBoardEvent_InfoMessage and success to true, so these messages
        /// reach only subscribers of that id and never report failure through Success; Severity
        /// carries how serious the message is.
        /// </summary>
        public InfoMessageEventArgs(string messageKey, string text, InfoSeverity severity, string source, string details)
            : base(PowerBoardEvent.PowerBoardEvent_InfoMessage, true)
        {
            MessageKey = messageKey;
            Text = text;
            Severity = severity;
            Source = source;
            Details = details;
        }

        [DataMember]
        public string MessageKey { get; private set; }

        [DataMember]
        public string Text { get; private set; }

        [DataMember]
        public InfoSeverity Severity { get; private set; }

        [DataMember]
        public string Source { get; private set; }

        [DataMember]
        public string Details { get; private set; }
    }
}
