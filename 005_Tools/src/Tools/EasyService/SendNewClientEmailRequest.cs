using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace Tools.EasyService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public sealed class SendNewClientEmailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendNewClientEmail", Namespace="http://tempuri.org/", Order=0)]
        public SendNewClientEmailRequestBody Body;
        
        public SendNewClientEmailRequest() {
        }
        
        public SendNewClientEmailRequest(SendNewClientEmailRequestBody Body) {
            this.Body = Body;
        }
    }
}
