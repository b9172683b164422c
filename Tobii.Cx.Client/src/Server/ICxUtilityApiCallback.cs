namespace Tobii.Cx.Client.Server {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICxUtilityApiCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICxUtilityApi/SessionStayAliveApplicationChanged", IsOneWay=true)]
        void SessionStayAliveApplicationChanged(System.EventArgs eventToTransmitt);
    }
}
