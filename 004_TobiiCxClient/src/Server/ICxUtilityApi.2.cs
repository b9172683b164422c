namespace Tobii.Cx.Client.Server {
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="Tobii.Cx.Client.Server.ICxUtilityApi", CallbackContract=typeof(ICxUtilityApiCallback))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICxUtilityApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICxUtilityApi/ServerVersion", ReplyAction="http://tempuri.org/ICxUtilityApi/ServerVersionResponse")]
        string ServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICxUtilityApi/AddSessionStayAliveApplication", ReplyAction="http://tempuri.org/ICxUtilityApi/AddSessionStayAliveApplicationResponse")]
        void AddSessionStayAliveApplication(string applicationName, string executablePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICxUtilityApi/Subscribe", ReplyAction="http://tempuri.org/ICxUtilityApi/SubscribeResponse")]
        void Subscribe();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICxUtilityApi/UnSubscribe", ReplyAction="http://tempuri.org/ICxUtilityApi/UnSubscribeResponse")]
        void UnSubscribe();
    }
}
