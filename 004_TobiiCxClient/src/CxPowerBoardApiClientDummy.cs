namespace Tobii.Cx.Client {
    using Tobii.Cx.Client.Server;
    using Tobii.Cx.Common;
    using Tobii.Cx.Common.Events;
    using System;
    using System.Collections.Generic;
    using Common;



    internal class CxPowerBoardApiClientDummy : ICxPowerBoardApi {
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
        private const int PortableShutdownTemperatureLimit = 37;
        private const int MountedShutdownTemperatureLimit = 42;
        private const int PortableFanSlope = 4;


        private const int MountedFanSlope = 4;

        /* Callback to clients */
        private readonly ICxPowerBoardApiCallback _callBack;

        /* State of the board manager */
        private bool _subscribed;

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
        private short _externalPowerEnabled = 2;
        private bool _audioLoopbackActive;
        private int _mountedModeAllow;
        private int _speakerOperationAllow;
        private ThermalManagementMode _thermalManagementMode;
        private bool _audioInverted;


        private int _portableModeHighTemperatureTimeElapsed;

 
        private readonly Dictionary<PowerBoardSetting, PowerBoardEvent> _settingsMap =
            new Dictionary<PowerBoardSetting, PowerBoardEvent>();


        public CxPowerBoardApiClientDummy(ICxPowerBoardApiCallback callBack) {
            _callBack = callBack;
            CreateSettingsMap();
        }


        public void Subscribe() {
            _subscribed = true;
        }


        public void UnSubscribe() {
            _subscribed = false;
        }


        public void RefreshSetting(PowerBoardSetting setting) {
            if (_settingsMap.ContainsKey(setting))
                FireCompletion(_settingsMap[setting]);
        }


        public HwModules GetAvailableModules() {    
            return (HwModules.GsmGpsModule | HwModules.WLanBlueToothModule | HwModules.TiraModule);
        }


        public void RefreshAllSettings(bool fromEEProm) {
            foreach (PowerBoardEvent id in Enum.GetValues(typeof (PowerBoardEvent))) 
                FireCompletion(id);
        }


        public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings) {
            foreach (PowerBoardSetting setting in settings) {
                if (_settingsMap.ContainsKey(setting))
                    FireCompletion(_settingsMap[setting]);
            }
        }


        public void SetRgbLedValue(RgbLedId led, RgbLedState value) {
            if ((led & RgbLedId.Left) > 0)
                _leftLedState = value;

            if ((led & RgbLedId.Right) > 0)
                _rightLedState = value;

            FireCompletion(PowerBoardEvent.RgbLedValueCommandId);
        }


        public void SetLcdBacklight(LcdBacklightLevel level) {
            _lcdBacklightLevel = level;
            FireCompletion(PowerBoardEvent.LcdBacklightCommandId);
        }


        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters) {
            _lcdBacklightCfg = parameters;
            FireCompletion(PowerBoardEvent.LcdBacklightParametersCommandId);
        }


        public void SetLcdMode(LcdMode mode) {
            _lcdMode = mode;
            FireCompletion(PowerBoardEvent.LcdModeCommandId);
        }


        public void SetLcdSuspendAllowed(bool allowed)
        {
            _lcdSuspendAllowed = allowed;
            FireCompletion(PowerBoardEvent.LcdSuspendAllowedCommandId);
        }


        public void SetAudioChannel(AudioChannel channel) {
            _audioChannel = channel;
            FireCompletion(PowerBoardEvent.AudioChannelCommandId);
        }


        public void SetHeadPhoneOutputEnabled(bool enabled) {
            _headphoneOutputEnabled = enabled;
            FireCompletion(PowerBoardEvent.HeadPhoneOutputEnabledCommandId);
        }


        public void SetBlueToothEnabled(bool enabled) {
            _blueToothEnabled = enabled;
            FireCompletion(PowerBoardEvent.BlueToothEnabledCommandId);
        }


        public void SetGpsEnabled(bool enabled) {
            _gpsEnabled = enabled;
            FireCompletion(PowerBoardEvent.GpsEnabledCommandId);
        }


        public void SetTiraEnabled(bool enabled) {
            _tiraEnabled = enabled;
            FireCompletion(PowerBoardEvent.TiraEnabledCommandId);
        }


        public void SetJoystickEnabled(bool enabled) {
            _joystickEnabled = enabled;
            FireCompletion(PowerBoardEvent.JoystickEnabledCommandId);
        }


        public void SetWLanRfEnabled(bool enabled) {
            _wLanEnabled = enabled;
			Console.WriteLine("Set wlan " + enabled);
            FireCompletion(PowerBoardEvent.WLanRfEnabledCommandId);
        }


        public void SetPowerSwitchRoute(PowerSwitchRouting routing) {
            _pwrSwRouting = routing;
            FireCompletion(PowerBoardEvent.PowerSwitchRouteCommandId);
        }


        public void SetFanMode(FanMode mode) {
            _fanMode = mode;
            FireCompletion(PowerBoardEvent.FanModeCommandId);
        }


        public void SetButtonBacklight(bool enabled) {
            _buttonBacklightEnabled = enabled;
            FireCompletion(PowerBoardEvent.ButtonBacklightCommandId);
        }


        public void SetTouchScreenEnabled(bool enabled) {
            _touchScreenEnabled = enabled;
            FireCompletion(PowerBoardEvent.TouchScreenEnabledCommandId);
        }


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


        public void SetFlightModeEnabled(bool enabled) {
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
            _flightModeEnabled = enabled;
            FireCompletion(PowerBoardEvent.FlightModeEnabledCommandId);
        }


        public void SetGsmEnabled(bool enabled) {
            _gsmEnabled = enabled;
            FireCompletion(PowerBoardEvent.GsmEnabledCommandId);
        }


        public void GsmIgnite() {
            FireCompletion(PowerBoardEvent.GsmIgniteCommandId);
        }


        public void ReadAndClearPowerMeter() {
            FireCompletion(PowerBoardEvent.PowerMeterResetCompleteRequestId);
        }


        public void SetPowerButtonSenseEnabled(bool enabled) {
            FireCompletion(PowerBoardEvent.PowerButtonSenseEnabledId);
        }


        public void SetExternalPowerEnabled(short mode) {
            _externalPowerEnabled = mode;
            FireCompletion(PowerBoardEvent.ExternalPowerEnabledId);
        }


        public void PushResetButton() {
            FireCompletion(PowerBoardEvent.PushResetButtonId);
        }


        public bool AudioLoopbackActive {
            get { return _audioLoopbackActive; }
            set { _audioLoopbackActive = value; }
        }


        public void SetMountedModeAllow(int value, bool permanent) {
            _mountedModeAllow = value;
            FireCompletion(PowerBoardEvent.MountedModeAllowId);
        }


        public void SetSpeakerOperationAllow(int value, bool permanent) {
            _speakerOperationAllow = value;
            FireCompletion(PowerBoardEvent.SpeakerOperationAllowId);
        }


        private void FireCompletionAsync(PowerBoardEvent id) {
            try {
                switch (id) {
                    case PowerBoardEvent.RgbLedValueCommandId:
                        FireRgbLedValueCompleted(RgbLedId.Left | RgbLedId.Right);
                        break;

                    case PowerBoardEvent.LcdBacklightCommandId:
                        FireLcdBacklightCompleted();
                        break;

                    case PowerBoardEvent.LcdBacklightParametersCommandId:
                        FireLcdBacklightParametersCompleted();
                        break;

                    case PowerBoardEvent.LcdModeCommandId:
                        FireLcdModeCompleted();
                        break;

                    case PowerBoardEvent.AudioChannelCommandId:
                        FireAudioChannelCompleted();
                        break;

                    case PowerBoardEvent.FlightModeEnabledCommandId:
                        FireFlightModeEnabledCompleted();
                        break;

                    case PowerBoardEvent.GsmEnabledCommandId:
                        FireGsmEnabledCompleted();
                        break;

                    case PowerBoardEvent.BlueToothEnabledCommandId:
                        FireBlueToothEnabledCompleted();
                        break;

                    case PowerBoardEvent.GpsEnabledCommandId:
                        FireGpsEnabledCompleted();
                        break;

                    case PowerBoardEvent.TiraEnabledCommandId:
                        FireTiraEnabledCompleted();
                        break;

                    case PowerBoardEvent.JoystickEnabledCommandId:
                        FireJoystickEnabledCompleted();
                        break;

                    case PowerBoardEvent.WLanRfEnabledCommandId:
                        FireWLanRfEnabledCompleted();
                        break;

                    case PowerBoardEvent.PowerSwitchRouteCommandId:
                        FirePowerSwithRouteCompleted();
                        break;

                    case PowerBoardEvent.HeadPhoneOutputEnabledCommandId:
                        FireHeadPhoneOutputEnabledCompleted();
                        break;

                    case PowerBoardEvent.LcdSuspendAllowedCommandId:
                        FireLcdSuspendAllowedCompleted();
                        break;

                    case PowerBoardEvent.FanModeCommandId:
                        FireFanModeCompleted();
                        break;

                    case PowerBoardEvent.ButtonBacklightCommandId:
                        FireButtonBacklightCompleted();
                        break;

                    case PowerBoardEvent.TouchScreenEnabledCommandId:
                        FireTouchScreenEnabledCompleted();
                        break;

                    case PowerBoardEvent.BoardTemperatureId:
                        FireTemperatureCompleted();
                        break;

                    case PowerBoardEvent.Ps12VId:
                        FireVoltage12VCompleted();
                        break;

                    case PowerBoardEvent.Ps5VId:
                        FireVoltage5VCompleted();
                        break;

                    case PowerBoardEvent.UnitTypeId:
                        FireUnitTypeCompleted();
                        break;

                    case PowerBoardEvent.FwVersionId:
                        FireFirmwareVersionCompleted();
                        break;

                    case PowerBoardEvent.SerialNumberId:
                        FireSerialNumberCompleted();
                        break;

                    case PowerBoardEvent.CurrentConsumptionId:
                        FireCurrentConsumptionCompleted();
                        break;

                    case PowerBoardEvent.PowerConsumptionId:
                        FirePowerConsumptionCompleted();
                        break;

                    case PowerBoardEvent.FanSpeedId:
                        FireFanSpeedCompleted();
                        break;

                    case PowerBoardEvent.LightSensorId:
                        FireLightSensorCompleted();
                        break;

                    case PowerBoardEvent.PowerMeterId:
                        FirePowerMeterCompleted();
                        break;

                    case PowerBoardEvent.SupplyVoltageId:
                        FireSupplyVoltageCompleted();
                        break;

                    case PowerBoardEvent.FanControlTemperatureId:
                        FireFanControlTemperatureCompleted();
                        break;

                    case PowerBoardEvent.AudioLoopbackActiveId:
                        FireAudioLoopbackActiveCompleted();
                        break;

                    case PowerBoardEvent.MountedModeAllowId:
                        FireMountedModeAllowCompleted();
                        break;

                    case PowerBoardEvent.SpeakerOperationAllowId:
                        FireSpeakerOperationAllowCompleted();
                        break;

                    case PowerBoardEvent.ThermalManagementModeId:
                        FireThermalManagementModeCompleted();
                        break;

                    case PowerBoardEvent.ShutdownTemperatureLimitsId:
                        FireShutdownTemperatureLimitsCompleted();
                        break;

                    case PowerBoardEvent.FanSlopeId:
                        FireFanSlopeCompleted();
                        break;
                    
                    case PowerBoardEvent.AudioInvertedId:
                        FireAudioInvertedCompleted();
                        break;

                    case PowerBoardEvent.PortableModeHighTemperatureTimeElapsedId:
                        PortableModeHighTemperatureTimeElapsedCompleted();
                        break;

                    case PowerBoardEvent.GsmIgniteCommandId:
                        FireGsmIgniteCompleted();
                        break;

                    case PowerBoardEvent.GsmKillCommandId:
                        FireGsmKillCompleted();
                        break;

                    case PowerBoardEvent.ExternalPowerEnabledId:
                        FireExteralPowerEnabledCompleted();
                        break;

                    case PowerBoardEvent.FirmwareUpgradeId:
                        FireFirmwareUpgradeCompleted();
                        break;

                    case PowerBoardEvent.StoreSettingsCompletedId:
                    case PowerBoardEvent.RecallSettingsCompletedId:
                    case PowerBoardEvent.ReadEPromCommandId:
                    case PowerBoardEvent.WriteEPromCommandId:
                    case PowerBoardEvent.WdtIndicationId:
                    case PowerBoardEvent.GsmSimLockedId:
                    case PowerBoardEvent.PowerMeterResetCompleteRequestId:
                    case PowerBoardEvent.PowerButtonSenseEnabledId:
                    case PowerBoardEvent.PushResetButtonId:
                    case PowerBoardEvent.NoEventId:
                        break;

                    default:
                        Log.Warn($"Unknown event, ID={id}");
                        break;
                }
            }
            catch (Exception e) {
                Log.ErrorFormat(e, "Error in command completion, ID={0}", id);
            }
        }


        private delegate void CompletionDelegate(PowerBoardEvent id);


        private void FireCompletion(PowerBoardEvent id) {
            var asyncDelegate = new CompletionDelegate(FireCompletionAsync);
            asyncDelegate.BeginInvoke(id, null, null);
        }


        private void FireRgbLedValueCompleted(RgbLedId id) {
            RgbLedEventArgs args = null;
            if ((id & RgbLedId.Left) > 0)
                args = new RgbLedEventArgs(
                    PowerBoardEvent.RgbLedValueCommandId, 
                    true,
                    id, 
                    _leftLedState);

            if ((id & RgbLedId.Right) > 0)
                args = new RgbLedEventArgs(
                    PowerBoardEvent.RgbLedValueCommandId, 
                    true, 
                    id, 
                    _rightLedState);

            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdBacklightCompleted() {
            var args = new LcdBacklightLevelEventArgs(
                PowerBoardEvent.LcdBacklightCommandId,
                true,
                _lcdBacklightLevel);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdBacklightParametersCompleted() {
            var args = new LcdBacklightLevelParametersEventArgs(
                PowerBoardEvent.LcdBacklightParametersCommandId,
                true,
                _lcdBacklightCfg);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdModeCompleted() {
            var args = new LcdModeEventArgs(
                PowerBoardEvent.LcdModeCommandId,
                true,
                _lcdMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioChannelCompleted() {
            var args = new AudioChannelEventArgs(
                PowerBoardEvent.AudioChannelCommandId,
                true,
                _audioChannel);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireBlueToothEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.BlueToothEnabledCommandId,
                true,
                _blueToothEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGpsEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.GpsEnabledCommandId,
                true,
                _gpsEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireTiraEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.TiraEnabledCommandId,
                true,
                _tiraEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireJoystickEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.JoystickEnabledCommandId,
                true,
                _joystickEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireWLanRfEnabledCompleted() {
            var args = new WLanRfEnabledEventArgs(
                PowerBoardEvent.WLanRfEnabledCommandId,
                true,
                _wLanEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FirePowerSwithRouteCompleted() {
            var args = new PowerSwitchRoutingEventArgs(
                PowerBoardEvent.PowerSwitchRouteCommandId,
                true,
                _pwrSwRouting);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireHeadPhoneOutputEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.HeadPhoneOutputEnabledCommandId,
                true,
                _headphoneOutputEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLcdSuspendAllowedCompleted() {
            var args = new LcdSuspendAllowedEventArgs(
                PowerBoardEvent.LcdSuspendAllowedCommandId,
                true,
                _lcdSuspendAllowed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanModeCompleted() {
            var args = new FanModeEventArgs(
                PowerBoardEvent.FanModeCommandId,
                true,
                _fanMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireButtonBacklightCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.ButtonBacklightCommandId,
                true,
                _buttonBacklightEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireTouchScreenEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.TouchScreenEnabledCommandId,
                true,
                _touchScreenEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireTemperatureCompleted() {
            var args = new TemperatureEventArgs(
                PowerBoardEvent.BoardTemperatureId,
                true,
                BoardTemperature,
                ChassiTemperature);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireVoltage12VCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.Ps12VId,
                true,
                VoltageLevel12V);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireVoltage5VCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.Ps5VId,
                true,
                VoltageLevel5V);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireUnitTypeCompleted() {
            var args = new UnitTypeEventArgs(
                PowerBoardEvent.UnitTypeId,
                true,
                DummyUnitType);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFirmwareVersionCompleted() {
            var args = new TextEventArgs(
                PowerBoardEvent.FwVersionId,
                FwVersion);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireSerialNumberCompleted() {
            var args = new TextEventArgs(
                PowerBoardEvent.SerialNumberId,
                SerialNumber);

            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireCurrentConsumptionCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.CurrentConsumptionId,
                true,
                CurrentConsumption);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FirePowerConsumptionCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerConsumptionId,
                true,
                PowerConsumption);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanSpeedCompleted() {
            var args = new FanSpeedEventArgs(
                PowerBoardEvent.FanSpeedId,
                true,
                FanSpeed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFlightModeEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.FlightModeEnabledCommandId,
                true,
                _flightModeEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGsmEnabledCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.GsmEnabledCommandId,
                true,
                _gsmEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGsmIgniteCompleted() {
            var args = new EmptyEventArgs(
               PowerBoardEvent.GsmIgniteCommandId,
               true,
               "GSM,+");
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireGsmKillCompleted() {
            var args = new EmptyEventArgs(
               PowerBoardEvent.GsmKillCommandId,
               true,
               "GSK,+");
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireLightSensorCompleted() {
            var args = new LightSensorEventArgs(
                PowerBoardEvent.LightSensorId,
                true,
                333);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FirePowerMeterCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.PowerMeterId,
                true,
                0);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireSupplyVoltageCompleted() {
            var args = new LevelEventArgs(
                PowerBoardEvent.SupplyVoltageId,
                true,
                0);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanControlTemperatureCompleted() {
            var args = new FanControlTemperatureEventArgs(
                PowerBoardEvent.FanControlTemperatureId,
                true,
                45, 40);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioLoopbackActiveCompleted() {
            var args = new EnabledEventArgs(
                PowerBoardEvent.AudioLoopbackActiveId, 
                true, 
                _audioLoopbackActive);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireMountedModeAllowCompleted() {
            var args = new IntEventArgs(
                PowerBoardEvent.MountedModeAllowId, true, _mountedModeAllow);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireSpeakerOperationAllowCompleted() {
            var args = new IntEventArgs(
                PowerBoardEvent.SpeakerOperationAllowId, true, _speakerOperationAllow);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireThermalManagementModeCompleted()
        {
            var args = new ThermalManagementModeEventArgs(
                PowerBoardEvent.ThermalManagementModeId, true, _thermalManagementMode);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireShutdownTemperatureLimitsCompleted() {
            var args =
                new ShutdownTemperatureLimitsEventArgs(PowerBoardEvent.ShutdownTemperatureLimitsId, true,
                    PortableShutdownTemperatureLimit,
                    MountedShutdownTemperatureLimit);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFanSlopeCompleted() 
        {
            var args = 
                new FanSlopeEventArgs(PowerBoardEvent.FanSlopeId, true, PortableFanSlope, MountedFanSlope);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireAudioInvertedCompleted()
        {
            var args =
                new EnabledEventArgs(PowerBoardEvent.AudioInvertedId, true, _audioInverted);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireExteralPowerEnabledCompleted()
        {
            var args = new ExternalPowerEventArgs(PowerBoardEvent.ExternalPowerEnabledId, true, _externalPowerEnabled);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        private void FireFirmwareUpgradeCompleted() {
            var args =
                new IntEventArgs(PowerBoardEvent.FirmwareUpgradeId, true, 1);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        public void FirmwareUpgrade(int linenumber, string content) {
            FireCompletion(PowerBoardEvent.FirmwareUpgradeId);
        }


        public void BeginFirmwareUpgrade() {
            
        }


        public void EndFirmwareUpgrade() {
            
        }


        public void SetFanControlTemperature(
            int fanOnTemperaturePortable,
            int fanOffTemperaturePortable,
            int fanOnTemperatureMounted,
            int fanOffTemperatureMounted) {

            FireCompletion(PowerBoardEvent.FanControlTemperatureId);
        }


        public void SetThermalManagementMode(ThermalManagementMode mode) {
            _thermalManagementMode = mode;
            FireCompletion(PowerBoardEvent.ThermalManagementModeId);
        }


        private void PortableModeHighTemperatureTimeElapsedCompleted() {
            var args =
                new IntEventArgs(PowerBoardEvent.PortableModeHighTemperatureTimeElapsedId, 
                true, _portableModeHighTemperatureTimeElapsed);
            if (_subscribed)
                _callBack.TransmittEvent(args);
        }


        public void SetPortableModeHighTemperatureElapsed(int seconds) {
            _portableModeHighTemperatureTimeElapsed = seconds;
            FireCompletion(PowerBoardEvent.PortableModeHighTemperatureTimeElapsedId);
        }


        public void SetAudioInverted(bool inverted) {
            _audioInverted = inverted;
            FireCompletion(PowerBoardEvent.AudioInvertedId);
        }


        private void CreateSettingsMap() {
            _settingsMap.Add(PowerBoardSetting.RgbLedLeftValue,
                PowerBoardEvent.RgbLedValueCommandId);
            _settingsMap.Add(PowerBoardSetting.RgbLedRightValue,
                PowerBoardEvent.RgbLedValueCommandId);
            _settingsMap.Add(PowerBoardSetting.LcdBacklightLevel,
                PowerBoardEvent.LcdBacklightCommandId);
            _settingsMap.Add(PowerBoardSetting.LcdBacklightLevelParameters,
                PowerBoardEvent.LcdBacklightParametersCommandId);
            _settingsMap.Add(PowerBoardSetting.LcdMode,
                PowerBoardEvent.LcdModeCommandId);
            _settingsMap.Add(PowerBoardSetting.AudioChannel,
                PowerBoardEvent.AudioChannelCommandId);
            _settingsMap.Add(PowerBoardSetting.BlueToothEnabled,
                PowerBoardEvent.BlueToothEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.GpsEnabled,
                PowerBoardEvent.GpsEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.TiraEnabled,
                PowerBoardEvent.TiraEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.JoystickEnabled,
                PowerBoardEvent.JoystickEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.WLanRfEnabled,
                PowerBoardEvent.WLanRfEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.PowerSwitchRoute,
                PowerBoardEvent.PowerSwitchRouteCommandId);
            _settingsMap.Add(PowerBoardSetting.HeadPhoneOutputEnabled,
                PowerBoardEvent.HeadPhoneOutputEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.LcdSuspendAllowed,
                PowerBoardEvent.LcdSuspendAllowedCommandId);
            _settingsMap.Add(PowerBoardSetting.FanMode,
                PowerBoardEvent.FanModeCommandId);
            _settingsMap.Add(PowerBoardSetting.ButtonBacklight,
                PowerBoardEvent.ButtonBacklightCommandId);
            _settingsMap.Add(PowerBoardSetting.TouchScreenEnabled,
                PowerBoardEvent.TouchScreenEnabledCommandId);
            _settingsMap.Add(PowerBoardSetting.BoardTemperature,
                PowerBoardEvent.BoardTemperatureId);
            _settingsMap.Add(PowerBoardSetting.Ps12VLevel,
                PowerBoardEvent.Ps12VId);
            _settingsMap.Add(PowerBoardSetting.Ps5VLevel,
                PowerBoardEvent.Ps5VId);
            _settingsMap.Add(PowerBoardSetting.UnitType,
                PowerBoardEvent.UnitTypeId);
            _settingsMap.Add(PowerBoardSetting.FirmwareVersion,
                PowerBoardEvent.FwVersionId);
            _settingsMap.Add(PowerBoardSetting.SerialNumber,
                PowerBoardEvent.SerialNumberId);
            _settingsMap.Add(PowerBoardSetting.CurrentConsumption,
                PowerBoardEvent.CurrentConsumptionId);
            _settingsMap.Add(PowerBoardSetting.PowerConsumption,
                PowerBoardEvent.PowerConsumptionId);
            _settingsMap.Add(PowerBoardSetting.FanSpeed,
                PowerBoardEvent.FanSpeedId);
            _settingsMap.Add(PowerBoardSetting.LightSensor,
                PowerBoardEvent.LightSensorId);
            _settingsMap.Add(PowerBoardSetting.PowerMeter,
                PowerBoardEvent.PowerMeterId);
            _settingsMap.Add(PowerBoardSetting.SupplyVoltage,
                PowerBoardEvent.SupplyVoltageId);
            _settingsMap.Add(PowerBoardSetting.PowerButtonSenseEnabled,
                PowerBoardEvent.PowerButtonSenseEnabledId);
            _settingsMap.Add(PowerBoardSetting.ExternalPowerEnabled,
                PowerBoardEvent.ExternalPowerEnabledId);
            _settingsMap.Add(PowerBoardSetting.FanControlTemperature,
                PowerBoardEvent.FanControlTemperatureId);
            _settingsMap.Add(PowerBoardSetting.ThermalManagementMode,
                PowerBoardEvent.ThermalManagementModeId);
            _settingsMap.Add(PowerBoardSetting.MountedModeAllow,
                PowerBoardEvent.MountedModeAllowId);
            _settingsMap.Add(PowerBoardSetting.SpeakerOperationAllow,
                PowerBoardEvent.SpeakerOperationAllowId);
            _settingsMap.Add(PowerBoardSetting.ShutdownTemperatureLimits,
                PowerBoardEvent.ShutdownTemperatureLimitsId);
            _settingsMap.Add(PowerBoardSetting.FanSlope,
                PowerBoardEvent.FanSlopeId);
            _settingsMap.Add(PowerBoardSetting.AudioInverted,
                PowerBoardEvent.AudioInvertedId);
            _settingsMap.Add(PowerBoardSetting.PortableModeHighTemperatureTimeElapsed,
                PowerBoardEvent.PortableModeHighTemperatureTimeElapsedId);

        }
    }
}
