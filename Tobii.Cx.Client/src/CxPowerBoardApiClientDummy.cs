/*
 * Simulates a power board in memory: each setting is held in a field, and each call answers with a
 * completion event instead of talking to hardware. Public setters and refresh calls store a value,
 * then pass an event ID to FireCompletion. FireCompletion runs FireCompletionAsync as a separate
 * asynchronous call, and that method switches on the ID to one Fire...Completed helper. The helper
 * builds event args from the current fields or from fixed constants and hands them to the
 * callback. Events reach the callback only between Subscribe and UnSubscribe, and the map built in
 * the constructor turns PowerBoardSetting values into event IDs for the refresh methods.
 */
namespace Tobii.Cx.Client {
    using Tobii.Cx.Client.Server;
    using Tobii.Cx.Common;
    using Tobii.Cx.Common.Events;
    using System;
    using System.Collections.Generic;



    /// <summary>
    /// Every public method returns without waiting, and the matching event reaches
    /// ICxPowerBoardApiCallback.TransmittEvent from another thread, possibly after the call has
    /// returned.
    /// </summary>
    internal class CxPowerBoardApiClientDummy : ICxPowerBoardApi {
        /// <summary>
        /// Fixed readings reported by the refresh events; no method changes them, so every refresh
        /// of temperature, voltages, unit type, version, serial number, consumption or fan speed
        /// sends the same values.
        /// </summary>
        private const int BoardTemperature = 8;
        private const int ChassiTemperature = 9;
        private const float VoltageLevel12V = 12.01f;
        private const float VoltageLevel5V = 5.01f;
        private const UnitType DummyUnitType = UnitType.MettP;
        private const string FwVersion = "0.0.13";
        private const string SerialNumber = "MTCxx-101-816-00002";
        private const float CurrentConsumption = 23.23f;
        private const float PowerConsumption = 13.23f;
        private const int FanSpeed = 5;
        /// <summary>
        /// The shutdown limits and fan slopes are sent as pairs, portable value first and mounted
        /// value second, by FireShutdownTemperatureLimitsCompleted and FireFanSlopeCompleted.
        /// </summary>
        private const int PortableShutdownTemperatureLimit = 37;
        private const int MountedShutdownTemperatureLimit = 42;
        private const int PortableFanSlope = 4;


        private const int MountedFanSlope = 4;

        /* Callback to clients */
        private readonly ICxPowerBoardApiCallback _callBack;

        /* State of the board manager */
        private bool _subscribed;

        /// <summary>
        /// Current values of the settable board options; each setter writes one of them and its
        /// completion event reads it back, so an event reports the value at the moment it is built.
        /// Fields without an initializer start at false, zero or the enum's default.
        /// </summary>
        private RgbLedState _leftLedState;
        private RgbLedState _rightLedState;
        private LcdBacklightLevel _lcdBacklightLevel;
        private LcdBacklightLevelParameters _lcdBacklightCfg;
        private LcdMode _lcdMode = LcdMode.Lamp;
        private AudioChannel _audioChannel = AudioChannel.Speaker;
        private bool _flightModeEnabled;
        private bool _gsmEnabled;
        private bool _blueToothEnabled;
        private bool _gpsEnabled;
        private bool _wLanEnabled;
        /// <summary>
        /// Radio states captured when flight mode turns on and written back when it turns off; they
        /// are not touched at any other time.
        /// </summary>
        private bool _gsmPriorToFlightMode;
        private bool _blueToothPriorToFlightMode;
        private bool _gpsPriorToFlightMode;
        private bool _wLanPriorToFlightMode;
        private PowerSwitchRouting _pwrSwRouting = PowerSwitchRouting.CpuBoard;
        private bool _headphoneOutputEnabled = true;
        private bool _lcdSuspendAllowed = true;
        private FanMode _fanMode = FanMode.Low;
        private bool _tiraEnabled;
        private bool _joystickEnabled;
        private bool _buttonBacklightEnabled = true;
        private bool _touchScreenEnabled = true;
        /// <summary>
        /// Stored exactly as passed to SetExternalPowerEnabled and echoed unchanged in the
        /// ExternalPower event.
        /// </summary>
        private short _externalPowerEnabled = 2;
        private bool _audioLoopbackActive;
        private int _mountedModeAllow;
        private int _speakerOperationAllow;
        private ThermalManagementMode _thermalManagementMode;
        private bool _audioInverted;
        /// <summary>
        /// Fan on/off thresholds for portable and mounted use, reported together by the
        /// FanControlTemperatures event in the order portable on, portable off, mounted on, mounted
        /// off.
        /// </summary>
        private int _fanOnTemperaturePortable = 45;
        private int _fanOffTemperaturePortable = 40;
        private int _fanOnTemperatureMounted = 45;
        private int _fanOffTemperatureMounted = 40;


        /// <summary>
        /// Holds the seconds value last passed to SetPortableModeHighTemperatureElapsed; reported
        /// by the matching event.
        /// </summary>
        private int _portableModeHighTemperatureTimeElapsed;
        /// <summary>
        /// Holds the line number last passed to FirmwareUpgrade, echoed by the FirmwareUpgradeLine
        /// event.
        /// </summary>
        private int _firmwareUpgradeLine;

 
        /// <summary>
        /// Filled once by CreateSettingsMap; settings with no entry are skipped silently by
        /// RefreshSetting and RefreshSettings.
        /// </summary>
        private readonly Dictionary<PowerBoardSetting, PowerBoardEvent> _settingsMap =
            new Dictionary<PowerBoardSetting, PowerBoardEvent>();


        /// <summary>
        /// The map is built here so that refresh calls made right after construction can already
        /// look up their settings.
        /// </summary>
        public CxPowerBoardApiClientDummy(ICxPowerBoardApiCallback callBack) {
            _callBack = callBack;
            CreateSettingsMap();
        }


        /// <summary>
        /// Events already queued but not yet built will also be delivered, since the flag is
        /// checked when each event is built.
        /// </summary>
        public void Subscribe() {
            _subscribed = true;
        }


        /// <summary>
        /// Queued events that have not yet reached their subscription check are dropped; state
        /// changes keep being stored.
        /// </summary>
        public void UnSubscribe() {
            _subscribed = false;
        }


        /// <summary>
        /// Looks up the event for one setting and fires it, so the callback receives the current
        /// stored or fixed value; an unknown setting produces no event.
        /// </summary>
        public void RefreshSetting(PowerBoardSetting setting) {
            if (_settingsMap.ContainsKey(setting))
                FireCompletion(_settingsMap[setting]);
        }


        /// <summary>
        /// Fixed set of five module flags, returned regardless of the stored enable states.
        /// </summary>
        public HwModules GetAvailableModules() {    
            return (HwModules.HasGsm | HwModules.HasGps | HwModules.HasWlan | HwModules.HasBlueTooth | HwModules.HasTira);
        }


        /// <summary>
        /// Walks every PowerBoardEvent value rather than the settings map, so events with no
        /// setting entry (flight mode, GSM, GSM kill, audio loopback) are sent too. Command IDs
        /// land in the no-op cases, and any value with no case logs a warning.
        /// </summary>
        public void RefreshAllSettings(bool fromEEProm) {
            foreach (PowerBoardEvent id in Enum.GetValues(typeof (PowerBoardEvent))) 
                FireCompletion(id);
        }


        /// <summary>
        /// Fires one event per listed setting that has a map entry, queued in list order; an empty
        /// list fires nothing, and a null list throws from the foreach.
        /// </summary>
        public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings) {
            foreach (PowerBoardSetting setting in settings) {
                if (_settingsMap.ContainsKey(setting))
                    FireCompletion(_settingsMap[setting]);
            }
        }


        /// <summary>
        /// The LED ID is treated as bit flags: an ID with both LeftLed and RightLed bits stores the
        /// value in both fields and fires both the LedA and LedB events, while an ID with neither
        /// bit changes nothing and fires nothing.
        /// </summary>
        public void SetRgbLedValue(RgbLedId led, RgbLedState value) {
            if ((led & RgbLedId.LeftLed) > 0) {
                _leftLedState = value;
                FireCompletion(PowerBoardEvent.PowerBoardEvent_LedA);
            }

            if ((led & RgbLedId.RightLed) > 0) {
                _rightLedState = value;
                FireCompletion(PowerBoardEvent.PowerBoardEvent_LedB);
            }
        }


        /// <summary>
        /// Same store-then-fire pattern as the setters below: the field is written before
        /// FireCompletion so the queued event reads the new value.
        /// </summary>
        public void SetLcdBacklight(LcdBacklightLevel level) {
            _lcdBacklightLevel = level;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_TuneBacklight);
        }


        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters) {
            _lcdBacklightCfg = parameters;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_TuneBacklightConfig);
        }


        public void SetLcdMode(LcdMode mode) {
            _lcdMode = mode;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_LcdMode);
        }


        public void SetLcdSuspendAllowed(bool allowed)
        {
            _lcdSuspendAllowed = allowed;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_LcdSuspendAllowed);
        }


        public void SetAudioChannel(AudioChannel channel) {
            _audioChannel = channel;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_AudioChannel);
        }


        public void SetHeadPhoneOutputEnabled(bool enabled) {
            _headphoneOutputEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Headphone);
        }


        public void SetBlueToothEnabled(bool enabled) {
            _blueToothEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_BlueTooth);
        }


        public void SetGpsEnabled(bool enabled) {
            _gpsEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Gps);
        }


        public void SetTiraEnabled(bool enabled) {
            _tiraEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Tira);
        }


        public void SetJoystickEnabled(bool enabled) {
            _joystickEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Joystick);
        }


        /// <summary>
        /// WLAN change is also written to the console before the event is queued.
        /// </summary>
        public void SetWLanRfEnabled(bool enabled) {
            _wLanEnabled = enabled;
			Console.WriteLine("Set wlan " + enabled);
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Wlan);
        }


        public void SetPowerSwitchRoute(PowerSwitchRouting routing) {
            _pwrSwRouting = routing;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_PowerSwitchRouting);
        }


        public void SetFanMode(FanMode mode) {
            _fanMode = mode;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_FanMode);
        }


        public void SetButtonBacklight(bool enabled) {
            _buttonBacklightEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_LightButton);
        }


        public void SetTouchScreenEnabled(bool enabled) {
            _touchScreenEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_TouchScreen);
        }


        /// <summary>
        /// The ID passed here falls into the no-op group in FireCompletionAsync, so StoreSettings,
        /// RecallSettings, ReadEEProm and WriteEEProm send nothing to the callback.
        /// </summary>
        public void StoreSettings() {
            FireCompletion(PowerBoardEvent.StoreSettingsCompletedId);
        }


        public void RecallSettings() {
            FireCompletion(PowerBoardEvent.RecallSettingsCompletedId);
        }


        public void ReadEEProm(int address) {
            FireCompletion(PowerBoardEvent.ReadEPromCommandId);
        }


        public void WriteEEProm(int address, int data) {
            FireCompletion(PowerBoardEvent.WriteEPromCommandId);
        }


        /// <summary>
        /// Turning flight mode on saves the four radio states and switches them off; turning it off
        /// writes the saved states back. For example, with GSM and WLAN on and GPS and Bluetooth
        /// off, enabling sends four off events, and disabling turns only GSM and WLAN back on. Each
        /// radio change fires its own event and flight mode fires one more, all queued separately,
        /// so their arrival order is not fixed.
        /// </summary>
        public void SetFlightModeEnabled(bool enabled) {
            // The state check keeps a repeated enable from overwriting the saved states with the
            // already-off radios, and a repeated disable from restoring anything.
            if (enabled && !_flightModeEnabled) {
                _gsmPriorToFlightMode = _gsmEnabled;
                _gpsPriorToFlightMode = _gpsEnabled;
                _wLanPriorToFlightMode = _wLanEnabled;
                _blueToothPriorToFlightMode = _blueToothEnabled;
                SetGsmEnabled(false);
                SetGpsEnabled(false);
                SetWLanRfEnabled(false);
                SetBlueToothEnabled(false);
            }
            else if (!enabled && _flightModeEnabled) {
                SetGsmEnabled(_gsmPriorToFlightMode);
                SetGpsEnabled(_gpsPriorToFlightMode);
                SetWLanRfEnabled(_wLanPriorToFlightMode);
                SetBlueToothEnabled(_blueToothPriorToFlightMode);
            }
            // Set after the radio changes, and before this method's own event is queued, so that
            // event reports the new flight-mode state.
            _flightModeEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_FlightMode);
        }


        public void SetGsmEnabled(bool enabled) {
            _gsmEnabled = enabled;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_Gsm);
        }


        /// <summary>
        /// Only fires the ignite event, whose args carry a fixed text; no GSM state changes.
        /// </summary>
        public void GsmIgnite() {
            FireCompletion(PowerBoardEvent.PowerBoardEvent_GsmIgnite);
        }


        /// <summary>
        /// Fires the clear event, which FirePowerMeterCompleted answers with a level of 0.
        /// </summary>
        public void ReadAndClearPowerMeter() {
            FireCompletion(PowerBoardEvent.PowerBoardEvent_PowerMeterClear);
        }


        /// <summary>
        /// PowerButtonSenseEnabledId is in the no-op group, so this call stores nothing and sends
        /// nothing.
        /// </summary>
        public void SetPowerButtonSenseEnabled(bool enabled) {
            FireCompletion(PowerBoardEvent.PowerButtonSenseEnabledId);
        }


        /// <summary>
        /// The short mode is stored without range checks and reported back as given.
        /// </summary>
        public void SetExternalPowerEnabled(short mode) {
            _externalPowerEnabled = mode;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_ExternalPower);
        }


        /// <summary>
        /// PushResetButtonId is in the no-op group, so no event reaches the callback.
        /// </summary>
        public void PushResetButton() {
            FireCompletion(PowerBoardEvent.PushResetButtonId);
        }


        /// <summary>
        /// Reading has no side effect; assigning stores the value and queues the
        /// AudioLoopbackActive event.
        /// </summary>
        public bool AudioLoopbackActive {
            get { return _audioLoopbackActive; }
            set {
                _audioLoopbackActive = value;
                FireCompletion(PowerBoardEvent.PowerBoardEvent_AudioLoopbackActive);
            }
        }


        /// <summary>
        /// Stores the value and reports it back as an integer event.
        /// </summary>
        public void SetMountedModeAllow(int value, bool permanent) {
            _mountedModeAllow = value;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_MountedModeAllow);
        }


        public void SetSpeakerOperationAllow(int value, bool permanent) {
            _speakerOperationAllow = value;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_SpeakerOperationAllow);
        }


        /// <summary>
        /// Runs on the asynchronous call started by FireCompletion and sends one event to the
        /// matching helper. Exceptions from building args or from the callback are caught and
        /// logged here, because nothing waits on the asynchronous call to see them.
        /// </summary>
        private void FireCompletionAsync(PowerBoardEvent id) {
            try {
                switch (id) {
                    case PowerBoardEvent.PowerBoardEvent_LedA:
                        FireRgbLedValueCompleted(RgbLedId.LeftLed);
                        break;

                    case PowerBoardEvent.PowerBoardEvent_LedB:
                        FireRgbLedValueCompleted(RgbLedId.RightLed);
                        break;

                    case PowerBoardEvent.PowerBoardEvent_TuneBacklight:
                        FireLcdBacklightCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_TuneBacklightConfig:
                        FireLcdBacklightParametersCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_LcdMode:
                        FireLcdModeCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_AudioChannel:
                        FireAudioChannelCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FlightMode:
                        FireFlightModeEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Gsm:
                        FireGsmEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_BlueTooth:
                        FireBlueToothEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Gps:
                        FireGpsEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Tira:
                        FireTiraEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Joystick:
                        FireJoystickEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Wlan:
                        FireWLanRfEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_PowerSwitchRouting:
                        FirePowerSwitchRouteCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Headphone:
                        FireHeadPhoneOutputEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_LcdSuspendAllowed:
                        FireLcdSuspendAllowedCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FanMode:
                        FireFanModeCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_LightButton:
                        FireButtonBacklightCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_TouchScreen:
                        FireTouchScreenEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Temperature:
                        FireTemperatureCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Voltage12V:
                        FireVoltage12VCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_Voltage5V:
                        FireVoltage5VCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_UnitType:
                        FireUnitTypeCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FwVersion:
                        FireFirmwareVersionCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_SerialNumber:
                        FireSerialNumberCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_CurrentConsumption:
                        FireCurrentConsumptionCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_PowerConsumption:
                        FirePowerConsumptionCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FanSpeed:
                        FireFanSpeedCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_LightSensor:
                        FireLightSensorCompleted();
                        break;

                    // Both IDs share one helper, which passes the ID through so the event keeps
                    // whichever ID was fired.
                    case PowerBoardEvent.PowerBoardEvent_PowerMeter:
                    case PowerBoardEvent.PowerBoardEvent_PowerMeterClear:
                        FirePowerMeterCompleted(id);
                        break;

                    case PowerBoardEvent.PowerBoardEvent_SupplyVoltage:
                        FireSupplyVoltageCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FanControlTemperatures:
                        FireFanControlTemperatureCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_AudioLoopbackActive:
                        FireAudioLoopbackActiveCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_MountedModeAllow:
                        FireMountedModeAllowCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_SpeakerOperationAllow:
                        FireSpeakerOperationAllowCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_ThermalManagementMode:
                        FireThermalManagementModeCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_ShutdownTemperatureLimits:
                        FireShutdownTemperatureLimitsCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FanSlope:
                        FireFanSlopeCompleted();
                        break;
                    
                    case PowerBoardEvent.PowerBoardEvent_AudioInverted:
                        FireAudioInvertedCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_PortableModeHighTemperatureTimeElapsed:
                        FirePortableModeHighTemperatureTimeElapsedCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_GsmIgnite:
                        FireGsmIgniteCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_GsmKill:
                        FireGsmKillCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_ExternalPower:
                        FireExternalPowerEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerBoardEvent_FirmwareUpgradeLine:
                        FireFirmwareUpgradeCompleted();
                        break;

                    // Command and status IDs with no args to report are accepted without sending
                    // anything and without the unknown-event warning.
                    case PowerBoardEvent.StoreSettingsCompletedId:
                    case PowerBoardEvent.RecallSettingsCompletedId:
                    case PowerBoardEvent.ReadEPromCommandId:
                    case PowerBoardEvent.WriteEPromCommandId:
                    case PowerBoardEvent.WdtIndicationId:
                    case PowerBoardEvent.GsmSimLockedId:
                    case PowerBoardEvent.PowerButtonSenseEnabledId:
                    case PowerBoardEvent.PushResetButtonId:
                    case PowerBoardEvent.NoEventId:
                        break;

                    // Reached by any PowerBoardEvent value without a case, for example through
                    // RefreshAllSettings.
                    default:
                        Log.Warn($"Unknown event, ID={id}");
                        break;
                }
            }
            catch (Exception e) {
                // Logs the event ID with the exception so a failing handler can be traced to the
                // call that queued it.
                Log.ErrorFormat(e, "Error in command completion, ID={0}", id);
            }
        }


        /// <summary>
        /// Matches FireCompletionAsync so it can be started through the delegate's BeginInvoke.
        /// </summary>
        private delegate void CompletionDelegate(PowerBoardEvent id);


        /// <summary>
        /// Starts FireCompletionAsync with BeginInvoke and returns at once; no callback or state
        /// object is passed and EndInvoke is never called, so completion is not tracked. Every
        /// setter, refresh and command path goes through here.
        /// </summary>
        private void FireCompletion(PowerBoardEvent id) {
            var asyncDelegate = new CompletionDelegate(FireCompletionAsync);
            asyncDelegate.BeginInvoke(id, null, null);
        }


        /// <summary>
        /// The switch passes exactly one LED bit, so one of the two branches sets args, tagged with
        /// the matching LedA or LedB event and that LED's stored state.
        /// </summary>
        private void FireRgbLedValueCompleted(RgbLedId id) {
            RgbLedEventArgs args = null;
            if ((id & RgbLedId.LeftLed) > 0)
                args = new RgbLedEventArgs(
                    PowerBoardEvent.PowerBoardEvent_LedA, 
                    true,
                    id, 
                    _leftLedState);

            if ((id & RgbLedId.RightLed) > 0)
                args = new RgbLedEventArgs(
                    PowerBoardEvent.PowerBoardEvent_LedB, 
                    true, 
                    id, 
                    _rightLedState);

            // The subscription check comes after the args are built, so the args are created even
            // when nothing is sent; every helper below follows this order.
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdBacklightCompleted() {
            var args = new LcdBacklightLevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_TuneBacklight,
                true,
                _lcdBacklightLevel);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdBacklightParametersCompleted() {
            var args = new LcdBacklightLevelParametersEventArgs(
                PowerBoardEvent.PowerBoardEvent_TuneBacklightConfig,
                true,
                _lcdBacklightCfg);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdModeCompleted() {
            var args = new LcdModeEventArgs(
                PowerBoardEvent.PowerBoardEvent_LcdMode,
                true,
                _lcdMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioChannelCompleted() {
            var args = new AudioChannelEventArgs(
                PowerBoardEvent.PowerBoardEvent_AudioChannel,
                true,
                _audioChannel);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireBlueToothEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_BlueTooth,
                true,
                _blueToothEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGpsEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Gps,
                true,
                _gpsEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireTiraEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Tira,
                true,
                _tiraEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireJoystickEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Joystick,
                true,
                _joystickEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireWLanRfEnabledCompleted() {
            var args = new WLanRfEnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Wlan,
                true,
                _wLanEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FirePowerSwitchRouteCompleted() {
            var args = new PowerSwitchRoutingEventArgs(
                PowerBoardEvent.PowerBoardEvent_PowerSwitchRouting,
                true,
                _pwrSwRouting);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireHeadPhoneOutputEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Headphone,
                true,
                _headphoneOutputEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdSuspendAllowedCompleted() {
            var args = new LcdSuspendAllowedEventArgs(
                PowerBoardEvent.PowerBoardEvent_LcdSuspendAllowed,
                true,
                _lcdSuspendAllowed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanModeCompleted() {
            var args = new FanModeEventArgs(
                PowerBoardEvent.PowerBoardEvent_FanMode,
                true,
                _fanMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireButtonBacklightCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_LightButton,
                true,
                _buttonBacklightEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireTouchScreenEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_TouchScreen,
                true,
                _touchScreenEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Board and chassis temperatures come from the fixed constants, not from stored state.
        /// </summary>
        private void FireTemperatureCompleted() {
            var args = new TemperatureEventArgs(
                PowerBoardEvent.PowerBoardEvent_Temperature,
                true,
                BoardTemperature,
                ChassiTemperature);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireVoltage12VCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_Voltage12V,
                true,
                VoltageLevel12V);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireVoltage5VCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_Voltage5V,
                true,
                VoltageLevel5V);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireUnitTypeCompleted() {
            var args = new UnitTypeEventArgs(
                PowerBoardEvent.PowerBoardEvent_UnitType,
                true,
                DummyUnitType);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Text events use a constructor without the success flag that the other event types take.
        /// </summary>
        private void FireFirmwareVersionCompleted() {
            var args = new TextEventArgs(
                PowerBoardEvent.PowerBoardEvent_FwVersion,
                FwVersion);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireSerialNumberCompleted() {
            var args = new TextEventArgs(
                PowerBoardEvent.PowerBoardEvent_SerialNumber,
                SerialNumber);

            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireCurrentConsumptionCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_CurrentConsumption,
                true,
                CurrentConsumption);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FirePowerConsumptionCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_PowerConsumption,
                true,
                PowerConsumption);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanSpeedCompleted() {
            var args = new FanSpeedEventArgs(
                PowerBoardEvent.PowerBoardEvent_FanSpeed,
                true,
                FanSpeed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFlightModeEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_FlightMode,
                true,
                _flightModeEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGsmEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_Gsm,
                true,
                _gsmEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Fixed text payload in an otherwise empty event; the same shape is used for the kill
        /// event below.
        /// </summary>
        private void FireGsmIgniteCompleted() {
            var args = new EmptyEventArgs(
               PowerBoardEvent.PowerBoardEvent_GsmIgnite,
               true,
               "GSM,+");
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// No setter and no settings-map entry fire this event, so within this class it is reached
        /// only through RefreshAllSettings.
        /// </summary>
        private void FireGsmKillCompleted() {
            var args = new EmptyEventArgs(
               PowerBoardEvent.PowerBoardEvent_GsmKill,
               true,
               "GSK,+");
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Fixed light-sensor reading; no method stores a light value.
        /// </summary>
        private void FireLightSensorCompleted() {
            var args = new LightSensorEventArgs(
                PowerBoardEvent.PowerBoardEvent_LightSensor,
                true,
                333);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Shared by the PowerMeter refresh and the ReadAndClearPowerMeter command; both report a
        /// level of 0.
        /// </summary>
        private void FirePowerMeterCompleted(PowerBoardEvent id) {
            var args = new LevelEventArgs(
                id,
                true,
                0);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Always reports a supply voltage of 0.
        /// </summary>
        private void FireSupplyVoltageCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerBoardEvent_SupplyVoltage,
                true,
                0);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Order matters: portable on and off come before mounted on and off.
        /// </summary>
        private void FireFanControlTemperatureCompleted() {
            var args = new FanControlTemperatureEventArgs(
                PowerBoardEvent.PowerBoardEvent_FanControlTemperatures,
                true,
                _fanOnTemperaturePortable, _fanOffTemperaturePortable,
                _fanOnTemperatureMounted, _fanOffTemperatureMounted);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioLoopbackActiveCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.PowerBoardEvent_AudioLoopbackActive, 
                true, 
                _audioLoopbackActive);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireMountedModeAllowCompleted() {
            var args = new IntEventArgs(
                PowerBoardEvent.PowerBoardEvent_MountedModeAllow, true, _mountedModeAllow);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireSpeakerOperationAllowCompleted() {
            var args = new IntEventArgs(
                PowerBoardEvent.PowerBoardEvent_SpeakerOperationAllow, true, _speakerOperationAllow);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Reports the stored mode, which starts at the enum's default until
        /// SetThermalManagementMode is called.
        /// </summary>
        private void FireThermalManagementModeCompleted()
        {
            var args = new ThermalManagementModeEventArgs(
                PowerBoardEvent.PowerBoardEvent_ThermalManagementMode, true, _thermalManagementMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireShutdownTemperatureLimitsCompleted() {
            var args =
                new ShutdownTemperatureLimitsEventArgs(PowerBoardEvent.PowerBoardEvent_ShutdownTemperatureLimits, true,
                    PortableShutdownTemperatureLimit,
                    MountedShutdownTemperatureLimit);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanSlopeCompleted() 
        {
            var args = 
                new FanSlopeEventArgs(PowerBoardEvent.PowerBoardEvent_FanSlope, true, PortableFanSlope, MountedFanSlope);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioInvertedCompleted()
        {
            var args =
                new EnabledEventArgs(PowerBoardEvent.PowerBoardEvent_AudioInverted, true, _audioInverted);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Sends the short mode stored by SetExternalPowerEnabled; it starts at 2.
        /// </summary>
        private void FireExternalPowerEnabledCompleted()
        {
            var args = new ExternalPowerEventArgs(PowerBoardEvent.PowerBoardEvent_ExternalPower, true, _externalPowerEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFirmwareUpgradeCompleted() {
            var args =
                new IntEventArgs(PowerBoardEvent.PowerBoardEvent_FirmwareUpgradeLine, true, _firmwareUpgradeLine);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Records the line number and fires an event echoing it, so each upgrade line gets its own
        /// acknowledgement.
        /// </summary>
        public void FirmwareUpgrade(int linenumber, string content) {
            _firmwareUpgradeLine = linenumber;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_FirmwareUpgradeLine);
        }


        public void BeginFirmwareUpgrade() {
            
        }


        public void EndFirmwareUpgrade() {
            
        }


        /// <summary>
        /// Stores all four thresholds as given, with no check of their order or range, then fires
        /// one event that reports all four together.
        /// </summary>
        public void SetFanControlTemperature(
            int fanOnTemperaturePortable,
            int fanOffTemperaturePortable,
            int fanOnTemperatureMounted,
            int fanOffTemperatureMounted) {
            _fanOnTemperaturePortable = fanOnTemperaturePortable;
            _fanOffTemperaturePortable = fanOffTemperaturePortable;
            _fanOnTemperatureMounted = fanOnTemperatureMounted;
            _fanOffTemperatureMounted = fanOffTemperatureMounted;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_FanControlTemperatures);
        }


        /// <summary>
        /// Stores the mode; the next ThermalManagementMode event reports it.
        /// </summary>
        public void SetThermalManagementMode(ThermalManagementMode mode) {
            _thermalManagementMode = mode;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_ThermalManagementMode);
        }


        private void FirePortableModeHighTemperatureTimeElapsedCompleted() {
            var args =
                new IntEventArgs(PowerBoardEvent.PowerBoardEvent_PortableModeHighTemperatureTimeElapsed, 
                true, _portableModeHighTemperatureTimeElapsed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        /// <summary>
        /// Stores the seconds value; the event reports it as an integer.
        /// </summary>
        public void SetPortableModeHighTemperatureElapsed(int seconds) {
            _portableModeHighTemperatureTimeElapsed = seconds;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_PortableModeHighTemperatureTimeElapsed);
        }


        /// <summary>
        /// Stores the flag; the AudioInverted event sends it as an enabled-style value.
        /// </summary>
        public void SetAudioInverted(bool inverted) {
            _audioInverted = inverted;
            FireCompletion(PowerBoardEvent.PowerBoardEvent_AudioInverted);
        }


        /// <summary>
        /// Called once from the constructor; Dictionary.Add throws on a repeated key, so each
        /// setting may appear only once here. PowerButtonSenseEnabled maps to a no-op ID, so
        /// refreshing it sends nothing. Flight mode, GSM and audio loopback have no entry and can
        /// only be refreshed through RefreshAllSettings.
        /// </summary>
        private void CreateSettingsMap() {
            _settingsMap.Add(PowerBoardSetting.RgbLedLeftValue,
                PowerBoardEvent.PowerBoardEvent_LedA);
            _settingsMap.Add(PowerBoardSetting.RgbLedRightValue,
                PowerBoardEvent.PowerBoardEvent_LedB);
            _settingsMap.Add(PowerBoardSetting.LcdBacklightLevel,
                PowerBoardEvent.PowerBoardEvent_TuneBacklight);
            _settingsMap.Add(PowerBoardSetting.LcdBacklightLevelParameters,
                PowerBoardEvent.PowerBoardEvent_TuneBacklightConfig);
            _settingsMap.Add(PowerBoardSetting.LcdMode,
                PowerBoardEvent.PowerBoardEvent_LcdMode);
            _settingsMap.Add(PowerBoardSetting.AudioChannel,
                PowerBoardEvent.PowerBoardEvent_AudioChannel);
            _settingsMap.Add(PowerBoardSetting.BlueToothEnabled,
                PowerBoardEvent.PowerBoardEvent_BlueTooth);
            _settingsMap.Add(PowerBoardSetting.GpsEnabled,
                PowerBoardEvent.PowerBoardEvent_Gps);
            _settingsMap.Add(PowerBoardSetting.TiraEnabled,
                PowerBoardEvent.PowerBoardEvent_Tira);
            _settingsMap.Add(PowerBoardSetting.JoystickEnabled,
                PowerBoardEvent.PowerBoardEvent_Joystick);
            _settingsMap.Add(PowerBoardSetting.WLanRfEnabled,
                PowerBoardEvent.PowerBoardEvent_Wlan);
            _settingsMap.Add(PowerBoardSetting.PowerSwitchRoute,
                PowerBoardEvent.PowerBoardEvent_PowerSwitchRouting);
            _settingsMap.Add(PowerBoardSetting.HeadPhoneOutputEnabled,
                PowerBoardEvent.PowerBoardEvent_Headphone);
            _settingsMap.Add(PowerBoardSetting.LcdSuspendAllowed,
                PowerBoardEvent.PowerBoardEvent_LcdSuspendAllowed);
            _settingsMap.Add(PowerBoardSetting.FanMode,
                PowerBoardEvent.PowerBoardEvent_FanMode);
            _settingsMap.Add(PowerBoardSetting.ButtonBacklight,
                PowerBoardEvent.PowerBoardEvent_LightButton);
            _settingsMap.Add(PowerBoardSetting.TouchScreenEnabled,
                PowerBoardEvent.PowerBoardEvent_TouchScreen);
            _settingsMap.Add(PowerBoardSetting.BoardTemperature,
                PowerBoardEvent.PowerBoardEvent_Temperature);
            _settingsMap.Add(PowerBoardSetting.Ps12VLevel,
                PowerBoardEvent.PowerBoardEvent_Voltage12V);
            _settingsMap.Add(PowerBoardSetting.Ps5VLevel,
                PowerBoardEvent.PowerBoardEvent_Voltage5V);
            _settingsMap.Add(PowerBoardSetting.UnitType,
                PowerBoardEvent.PowerBoardEvent_UnitType);
            _settingsMap.Add(PowerBoardSetting.FirmwareVersion,
                PowerBoardEvent.PowerBoardEvent_FwVersion);
            _settingsMap.Add(PowerBoardSetting.SerialNumber,
                PowerBoardEvent.PowerBoardEvent_SerialNumber);
            _settingsMap.Add(PowerBoardSetting.CurrentConsumption,
                PowerBoardEvent.PowerBoardEvent_CurrentConsumption);
            _settingsMap.Add(PowerBoardSetting.PowerConsumption,
                PowerBoardEvent.PowerBoardEvent_PowerConsumption);
            _settingsMap.Add(PowerBoardSetting.FanSpeed,
                PowerBoardEvent.PowerBoardEvent_FanSpeed);
            _settingsMap.Add(PowerBoardSetting.LightSensor,
                PowerBoardEvent.PowerBoardEvent_LightSensor);
            _settingsMap.Add(PowerBoardSetting.PowerMeter,
                PowerBoardEvent.PowerBoardEvent_PowerMeter);
            _settingsMap.Add(PowerBoardSetting.SupplyVoltage,
                PowerBoardEvent.PowerBoardEvent_SupplyVoltage);
            _settingsMap.Add(PowerBoardSetting.PowerButtonSenseEnabled,
                PowerBoardEvent.PowerButtonSenseEnabledId);
            _settingsMap.Add(PowerBoardSetting.ExternalPowerEnabled,
                PowerBoardEvent.PowerBoardEvent_ExternalPower);
            _settingsMap.Add(PowerBoardSetting.FanControlTemperature,
                PowerBoardEvent.PowerBoardEvent_FanControlTemperatures);
            _settingsMap.Add(PowerBoardSetting.ThermalManagementMode,
                PowerBoardEvent.PowerBoardEvent_ThermalManagementMode);
            _settingsMap.Add(PowerBoardSetting.MountedModeAllow,
                PowerBoardEvent.PowerBoardEvent_MountedModeAllow);
            _settingsMap.Add(PowerBoardSetting.SpeakerOperationAllow,
                PowerBoardEvent.PowerBoardEvent_SpeakerOperationAllow);
            _settingsMap.Add(PowerBoardSetting.ShutdownTemperatureLimits,
                PowerBoardEvent.PowerBoardEvent_ShutdownTemperatureLimits);
            _settingsMap.Add(PowerBoardSetting.FanSlope,
                PowerBoardEvent.PowerBoardEvent_FanSlope);
            _settingsMap.Add(PowerBoardSetting.AudioInverted,
                PowerBoardEvent.PowerBoardEvent_AudioInverted);
            _settingsMap.Add(PowerBoardSetting.PortableModeHighTemperatureTimeElapsed,
                PowerBoardEvent.PowerBoardEvent_PortableModeHighTemperatureTimeElapsed);

        }
    }
}
