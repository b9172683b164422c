#pragma warning disable 1591

namespace Tobii.Cx.Client.Server {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Tobii.Cx.Service", ConfigurationName="Tobii.Cx.Client.Server.ICxUtilityApi", CallbackContract=typeof(ICxUtilityApiCallback))]
    public interface ICxUtilityApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxUtilityApi/ServerVersion", ReplyAction="Tobii.Cx.Service/ICxUtilityApi/ServerVersionResponse")]
        string ServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxUtilityApi/AddSessionStayAliveApplication", ReplyAction="Tobii.Cx.Service/ICxUtilityApi/AddSessionStayAliveApplicationResponse")]
        void AddSessionStayAliveApplication(string applicationName, string executablePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxUtilityApi/Subscribe", ReplyAction="Tobii.Cx.Service/ICxUtilityApi/SubscribeResponse")]
        void Subscribe();
        
        [System.ServiceModel.OperationContractAttribute(Action="Tobii.Cx.Service/ICxUtilityApi/UnSubscribe", ReplyAction="Tobii.Cx.Service/ICxUtilityApi/UnSubscribeResponse")]
        void UnSubscribe();
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CxUtilityApiClient : Tobii.Cx.Client.ClientUtilities.DuplexClientBase<ICxUtilityApi>, ICxUtilityApi {

        public CxUtilityApiClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public CxUtilityApiClient(System.ServiceModel.InstanceContext callbackInstance, System.Configuration.Configuration configuration) : 
                base(callbackInstance, configuration) {
        }

        public string ServerVersion() {
            return base.Channel.ServerVersion();
        }
        
        public void AddSessionStayAliveApplication(string applicationName, string executablePath) {
            base.Channel.AddSessionStayAliveApplication(applicationName, executablePath);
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
