namespace Tobii.Cx.Client.Server {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICxPowerBoardApiCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxPowerBoardApi/TransmittEvent", IsOneWay=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.EmptyEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.TextEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.IntEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LevelEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.EnabledEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.ExternalPowerEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.UnitTypeEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.TemperatureEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.FanSlopeEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.WLanRfEnabledEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.InfoMessageEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.PowerSwitchRoutingEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.FanControlTemperatureEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.AudioChannelEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LcdBacklightLevelEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LcdBacklightLevelParametersEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.RgbLedEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.EEPromEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LightSensorEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LcdModeEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.LcdSuspendAllowedEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.FanModeEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.FanSpeedEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.ShutdownTemperatureLimitsEventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Tobii.Cx.Common.Events.ThermalManagementModeEventArgs))]
        void TransmittEvent(Tobii.Cx.Common.PowerBoardEventArgs eventToTransmitt);
    }
}
