namespace Tools.EasyService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class EasyServiceSoapClient : System.ServiceModel.ClientBase<EasyServiceSoap>, EasyServiceSoap {
        
        public EasyServiceSoapClient() {
        }
        
        public EasyServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EasyServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EasyServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EasyServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HelloWorldResponse EasyServiceSoap.HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            HelloWorldRequest inValue = new HelloWorldRequest();
            inValue.Body = new HelloWorldRequestBody();
            HelloWorldResponse retVal = ((EasyServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendNewClientEmailResponse EasyServiceSoap.SendNewClientEmail(SendNewClientEmailRequest request) {
            return base.Channel.SendNewClientEmail(request);
        }
        
        public void SendNewClientEmail(string name, string emailAddress) {
            SendNewClientEmailRequest inValue = new SendNewClientEmailRequest();
            inValue.Body = new SendNewClientEmailRequestBody();
            inValue.Body.name = name;
            inValue.Body.emailAddress = emailAddress;
            SendNewClientEmailResponse retVal = ((EasyServiceSoap)(this)).SendNewClientEmail(inValue);
        }
    }
}
