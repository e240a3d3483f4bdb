namespace VALBEZA.ERP.SmsSender.WSAsanak {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;

    // CODEGEN: Generating message contract since the wrapper name (sendSmsToPort) of message sendSmsToPort doesn't match the default value (sendSmsToPort)
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="sendSmsToPort", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class sendSmsToPort {
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("srcAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] srcAddresses;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("msgBody", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] msgBody;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("msgEncoding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] msgEncoding;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("sourcePorts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] sourcePorts;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute("destinationPorts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] destinationPorts;
        
        public sendSmsToPort() {
        }
        
        public sendSmsToPort(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            this.userCredential = userCredential;
            this.srcAddresses = srcAddresses;
            this.destAddresses = destAddresses;
            this.msgBody = msgBody;
            this.msgEncoding = msgEncoding;
            this.sourcePorts = sourcePorts;
            this.destinationPorts = destinationPorts;
        }
    }
    
    // CODEGEN: Generating message contract since the wrapper name (sendSms) of message sendSms does not match the default value (sendSms)
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="sendSms", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class sendSms {
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("srcAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] srcAddresses;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("msgBody", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] msgBody;
        
        [MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("msgEncoding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] msgEncoding;
        
        public sendSms() {
        }
        
        public sendSms(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding) {
            this.userCredential = userCredential;
            this.srcAddresses = srcAddresses;
            this.destAddresses = destAddresses;
            this.msgBody = msgBody;
            this.msgEncoding = msgEncoding;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompositeSmsGatewayClient : System.ServiceModel.ClientBase<CompositeSmsGateway>, CompositeSmsGateway {
        
        /// <remarks/>
        public CompositeSmsGatewayClient() {
        }
        
        /// <remarks/>
        public CompositeSmsGatewayClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public CompositeSmsGatewayClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CompositeSmsGatewayClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CompositeSmsGatewayClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getReportByMsgIdResponse CompositeSmsGateway.getReportByMsgId(getReportByMsgId request) {
            return base.Channel.getReportByMsgId(request);
        }
        
        /// <remarks/>
        public getReportByMsgIdResult getReportByMsgId(userCredential userCredential, long[] msgIds) {
            getReportByMsgId inValue = new getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            getReportByMsgIdResponse retVal = ((CompositeSmsGateway)(this)).getReportByMsgId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getUserCreditResponse CompositeSmsGateway.getUserCredit(getUserCredit request) {
            return base.Channel.getUserCredit(request);
        }
        
        /// <remarks/>
        public userCreditResult getUserCredit(userCredential userCredential) {
            getUserCredit inValue = new getUserCredit();
            inValue.userCredential = userCredential;
            getUserCreditResponse retVal = ((CompositeSmsGateway)(this)).getUserCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getReceivedMsgResponse CompositeSmsGateway.getReceivedMsg(getReceivedMsg request) {
            return base.Channel.getReceivedMsg(request);
        }
        
        /// <remarks/>
        public getReceivedMsgResult getReceivedMsg(userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            getReceivedMsg inValue = new getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            getReceivedMsgResponse retVal = ((CompositeSmsGateway)(this)).getReceivedMsg(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        sendSmsToPortResponse CompositeSmsGateway.sendSmsToPort(sendSmsToPort request) {
            return base.Channel.sendSmsToPort(request);
        }
        
        /// <remarks/>
        public sendSmsResult sendSmsToPort(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            sendSmsToPort inValue = new sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            sendSmsToPortResponse retVal = ((CompositeSmsGateway)(this)).sendSmsToPort(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        sendSmsResponse CompositeSmsGateway.sendSms(sendSms request) {
            return base.Channel.sendSms(request);
        }
        
        /// <remarks/>
        public sendSmsResult sendSms(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding) {
            sendSms inValue = new sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            sendSmsResponse retVal = ((CompositeSmsGateway)(this)).sendSms(inValue);
            return retVal.@return;
        }
    }
}
