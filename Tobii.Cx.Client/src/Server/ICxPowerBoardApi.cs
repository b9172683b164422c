#pragma warning disable 1591

namespace Tobii.Cx.Client.Server {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Collections.Generic;
    using Tobii.Cx.Common;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Tobii.Cx.Service", ConfigurationName="Tobii.Cx.Client.Server.ICxPowerBoardApi", CallbackContract=typeof(ICxPowerBoardApiCallback))]
    public interface ICxPowerBoardApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/Subscribe", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SubscribeResponse")]
        void Subscribe();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/UnSubscribe", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/UnSubscribeResponse")]
        void UnSubscribe();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/RefreshSetting", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/RefreshSettingResponse")]
        void RefreshSetting(PowerBoardSetting setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/RefreshAllSettings", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/RefreshAllSettingsResponse")]
        void RefreshAllSettings(bool fromEEProm);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/RefreshSettings", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/RefreshSettingsResponse")]
        void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetRgbLedValue", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetRgbLedValueResponse")]
        void SetRgbLedValue(RgbLedId led, RgbLedState value);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdBacklight", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdBacklightResponse")]
        void SetLcdBacklight(LcdBacklightLevel level);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdBacklightLevelParameters", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdBacklightLevelParametersResponse")]
        void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdMode", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdModeResponse")]
        void SetLcdMode(LcdMode mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdSuspendAllowed", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetLcdSuspendAllowedResponse")]
        void SetLcdSuspendAllowed(bool allowed);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetAudioChannel", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetAudioChannelResponse")]
        void SetAudioChannel(AudioChannel channel);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetHeadPhoneOutputEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetHeadPhoneOutputEnabledResponse")]
        void SetHeadPhoneOutputEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetFlightModeEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetFlightModeEnabledResponse")]
        void SetFlightModeEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetGsmEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetGsmEnabledResponse")]
        void SetGsmEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/GsmIgnite", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/GsmIgniteResponse")]
        void GsmIgnite();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetBlueToothEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetBlueToothEnabledResponse")]
        void SetBlueToothEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetGpsEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetGpsEnabledResponse")]
        void SetGpsEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetTiraEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetTiraEnabledResponse")]
        void SetTiraEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetJoystickEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetJoystickEnabledResponse")]
        void SetJoystickEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetWLanRfEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetWLanRfEnabledResponse")]
        void SetWLanRfEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetPowerSwitchRoute", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetPowerSwitchRouteResponse")]
        void SetPowerSwitchRoute(PowerSwitchRouting routing);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetFanMode", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetFanModeResponse")]
        void SetFanMode(FanMode mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetButtonBacklight", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetButtonBacklightResponse")]
        void SetButtonBacklight(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetTouchScreenEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetTouchScreenEnabledResponse")]
        void SetTouchScreenEnabled(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/StoreSettings", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/StoreSettingsResponse")]
        void StoreSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/RecallSettings", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/RecallSettingsResponse")]
        void RecallSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/ReadEEProm", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/ReadEEPromResponse")]
        void ReadEEProm(int address);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/WriteEEProm", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/WriteEEPromResponse")]
        void WriteEEProm(int address, int data);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/ReadAndClearPowerMeter", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/ReadAndClearPowerMeterResponse")]
        void ReadAndClearPowerMeter();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetExternalPowerEnabled", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetExternalPowerEnabledResponse")]
        void SetExternalPowerEnabled(short mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/PushResetButton", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/PushResetButtonResponse")]
        void PushResetButton();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/GetAvailableModules", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/GetAvailableModulesResponse")]
        HwModules GetAvailableModules();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetFanControlTemperature", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetFanControlTemperatureResponse")]
        void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted);
        
        bool AudioLoopbackActive {
            [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/get_AudioLoopbackActive", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/get_AudioLoopbackActiveResponse")]
            get;
            [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/set_AudioLoopbackActive", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/set_AudioLoopbackActiveResponse")]
            set;
        }
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetMountedModeAllow", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetMountedModeAllowResponse")]
        void SetMountedModeAllow(int value, bool permanent);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetSpeakerOperationAllow", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetSpeakerOperationAllowResponse")]
        void SetSpeakerOperationAllow(int value, bool permanent);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetThermalManagementMode", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetThermalManagementModeResponse")]
        void SetThermalManagementMode(ThermalManagementMode mode);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/SetAudioInverted", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/SetAudioInvertedResponse")]
        void SetAudioInverted(bool inverted);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/FirmwareUpgrade", ReplyAction="Tobii.Cx.Service/ICxPowerBoardApi/FirmwareUpgradeResponse")]
        void FirmwareUpgrade(int linenumber, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/BeginFirmwareUpgrade")]
        void BeginFirmwareUpgrade();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/EndFirmwareUpgrade")]
        void EndFirmwareUpgrade();
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CxPowerBoardApiClient : Tobii.Cx.Client.ClientUtilities.DuplexClientBase<ICxPowerBoardApi>, ICxPowerBoardApi {

        public CxPowerBoardApiClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public CxPowerBoardApiClient(System.ServiceModel.InstanceContext callbackInstance, System.Configuration.Configuration configuration) : 
                base(callbackInstance, configuration) {
        }

        public void Subscribe() {
            base.Channel.Subscribe();
        }
        
        public void UnSubscribe() {
            base.Channel.UnSubscribe();
        }
        
        public void Close() {
            ((System.ServiceModel.InstanceContext)this.CallbackInstance).Abort();
        }
        
        public void RefreshSetting(Common.PowerBoardSetting setting) {
            base.Channel.RefreshSetting(setting);
        }
        
        public void RefreshAllSettings(bool fromEEProm) {
            base.Channel.RefreshAllSettings(fromEEProm);
        }
        
        public void RefreshSettings(bool fromEEProm, System.Collections.Generic.IList<global::Tobii.Cx.Common.PowerBoardSetting> settings) {
            base.Channel.RefreshSettings(fromEEProm, settings);
        }
        
        public void SetRgbLedValue(RgbLedId led, RgbLedState value) {
            base.Channel.SetRgbLedValue(led, value);
        }
        
        public void SetLcdBacklight(LcdBacklightLevel level) {
            base.Channel.SetLcdBacklight(level);
        }
        
        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters) {
            base.Channel.SetLcdBacklightLevelParameters(parameters);
        }
        
        public void SetLcdMode(LcdMode mode) {
            base.Channel.SetLcdMode(mode);
        }
        
        public void SetLcdSuspendAllowed(bool allowed) {
            base.Channel.SetLcdSuspendAllowed(allowed);
        }
        
        public void SetAudioChannel(AudioChannel channel) {
            base.Channel.SetAudioChannel(channel);
        }
        
        public void SetHeadPhoneOutputEnabled(bool enabled) {
            base.Channel.SetHeadPhoneOutputEnabled(enabled);
        }
        
        public void SetFlightModeEnabled(bool enabled) {
            base.Channel.SetFlightModeEnabled(enabled);
        }
        
        public void SetGsmEnabled(bool enabled) {
            base.Channel.SetGsmEnabled(enabled);
        }
        
        public void GsmIgnite() {
            base.Channel.GsmIgnite();
        }
        
        public void SetBlueToothEnabled(bool enabled) {
            base.Channel.SetBlueToothEnabled(enabled);
        }
        
        public void SetGpsEnabled(bool enabled) {
            base.Channel.SetGpsEnabled(enabled);
        }
        
        public void SetTiraEnabled(bool enabled) {
            base.Channel.SetTiraEnabled(enabled);
        }
        
        public void SetJoystickEnabled(bool enabled) {
            base.Channel.SetJoystickEnabled(enabled);
        }
        
        public void SetWLanRfEnabled(bool enabled) {
            base.Channel.SetWLanRfEnabled(enabled);
        }
        
        public void SetPowerSwitchRoute(PowerSwitchRouting routing) {
            base.Channel.SetPowerSwitchRoute(routing);
        }
        
        public void SetFanMode(FanMode mode) {
            base.Channel.SetFanMode(mode);
        }
        
        public void SetButtonBacklight(bool enabled) {
            base.Channel.SetButtonBacklight(enabled);
        }
        
        public void SetTouchScreenEnabled(bool enabled) {
            base.Channel.SetTouchScreenEnabled(enabled);
        }
        
        public void StoreSettings() {
            base.Channel.StoreSettings();
        }
        
        public void RecallSettings() {
            base.Channel.RecallSettings();
        }
        
        public void ReadEEProm(int address) {
            base.Channel.ReadEEProm(address);
        }
        
        public void WriteEEProm(int address, int data) {
            base.Channel.WriteEEProm(address, data);
        }
        
        public void ReadAndClearPowerMeter() {
            base.Channel.ReadAndClearPowerMeter();
        }
        
        public void SetExternalPowerEnabled(short mode) {
            base.Channel.SetExternalPowerEnabled(mode);
        }
        
        public void PushResetButton() {
            base.Channel.PushResetButton();
        }
        
        public Common.HwModules GetAvailableModules() {
            return base.Channel.GetAvailableModules();
        }
        
        public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted) {
            base.Channel.SetFanControlTemperature(fanOnTemperaturePortable, fanOffTemperaturePortable, fanOnTemperatureMounted, fanOffTemperatureMounted);
        }
        
        public bool AudioLoopbackActive {
            get {
                return base.Channel.AudioLoopbackActive;
            }
            set {
                base.Channel.AudioLoopbackActive = value;
            }
        }
        
        public void SetMountedModeAllow(int value, bool permanent) {
            base.Channel.SetMountedModeAllow(value, permanent);
        }
        
        public void SetSpeakerOperationAllow(int value, bool permanent) {
            base.Channel.SetSpeakerOperationAllow(value, permanent);
        }
        
        public void SetThermalManagementMode(Common.ThermalManagementMode mode) {
            base.Channel.SetThermalManagementMode(mode);
        }
        
        public void SetAudioInverted(bool inverted) {
            base.Channel.SetAudioInverted(inverted);
        }
        
        public void FirmwareUpgrade(int linenumber, string content) {
            base.Channel.FirmwareUpgrade(linenumber, content);
        }
        
        public void BeginFirmwareUpgrade() {
            base.Channel.BeginFirmwareUpgrade();
        }
        
        public void EndFirmwareUpgrade() {
            base.Channel.EndFirmwareUpgrade();
        }
    }
}

#pragma warning restore 1591
