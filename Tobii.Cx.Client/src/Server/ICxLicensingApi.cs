#pragma warning disable 1591

namespace Tobii.Cx.Client.Server {
    using System.Diagnostics;
    using System.ServiceModel;
    using Tobii.Cx.Common.Licenses;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Tobii.Cx.Service", ConfigurationName="Tobii.Cx.Client.Server.ICxLicensingApi", CallbackContract=typeof(ICxLicensingApiCallback))]
    public interface ICxLicensingApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/ApplicationEnabled", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/ApplicationEnabledResponse")]
        bool ApplicationEnabled(LicApplicationFlags which);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/DeviceEnabled", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/DeviceEnabledResponse")]
        bool DeviceEnabled(LicHardwareFlags which);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/EnabledApplications", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/EnabledApplicationsResponse")]
        LicApplicationFlags EnabledApplications();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/EnabledDevices", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/EnabledDevicesResponse")]
        LicHardwareFlags EnabledDevices();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/HasTried", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/HasTriedResponse")]
        bool HasTried();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/IsTrying", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/IsTryingResponse")]
        bool IsTrying();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/TrialTimeLeft", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/TrialTimeLeftResponse")]
        int TrialTimeLeft();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/StartTrial", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/StartTrialResponse")]
        bool StartTrial();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/GetLicenseData", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/GetLicenseDataResponse")]
        LicenseListData[] GetLicenseData();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/AddLicense", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/AddLicenseResponse")]
        bool AddLicense(string license);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/Refresh", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/RefreshResponse")]
        void Refresh();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/Subscribe", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/SubscribeResponse")]
        void Subscribe();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxLicensingApi/UnSubscribe", ReplyAction="Tobii.Cx.Service/ICxLicensingApi/UnSubscribeResponse")]
        void UnSubscribe();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICxLicensingApiCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="Tobii.Cx.Service/ICxLicensingApi/LicenseChanged")]
        void LicenseChanged(LicenseEventArgs eventToTransmitt);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CxLicensingApiClient : Tobii.Cx.Client.ClientUtilities.DuplexClientBase<ICxLicensingApi>, ICxLicensingApi {

        public CxLicensingApiClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public CxLicensingApiClient(System.ServiceModel.InstanceContext callbackInstance, System.Configuration.Configuration configuration) : 
                base(callbackInstance, configuration) {
        }

        public bool ApplicationEnabled(LicApplicationFlags which) {
            return base.Channel.ApplicationEnabled(which);
        }
        
        public bool DeviceEnabled(LicHardwareFlags which) {
            return base.Channel.DeviceEnabled(which);
        }
        
        public LicApplicationFlags EnabledApplications() {
            return base.Channel.EnabledApplications();
        }
        
        public LicHardwareFlags EnabledDevices() {
            return base.Channel.EnabledDevices();
        }
        
        public bool HasTried() {
            return base.Channel.HasTried();
        }
        
        public bool IsTrying() {
            return base.Channel.IsTrying();
        }
        
        public int TrialTimeLeft() {
            return base.Channel.TrialTimeLeft();
        }
        
        public bool StartTrial() {
            return base.Channel.StartTrial();
        }
        
        public LicenseListData[] GetLicenseData() {
            return base.Channel.GetLicenseData();
        }
        
        public bool AddLicense(string license) {
            return base.Channel.AddLicense(license);
        }
        
        public void Refresh() {
            base.Channel.Refresh();
        }
        
        public void Subscribe() {
            base.Channel.Subscribe();
        }
        
        public void UnSubscribe() {
            base.Channel.UnSubscribe();
        }
    }
}

#pragma warning restore 1591
