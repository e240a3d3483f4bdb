/*
 * Describes a SOAP gateway for WCF. CompositeSmsGateway lists five operations, each taking a
 * wrapped request message and returning a wrapped response whose single body member is the reply's
 * return element. Requests identify the account with a userCredential holding a username and
 * password. XmlSerializer writes it as unqualified elements in a fixed order. ConfigurationName is
 * the contract name that a client endpoint in the application configuration must give to be bound
 * to this interface.
 */
namespace VALBEZA.ERP.SmsSender.WSAsanak {
    // The service contract, the data types and the messages CompositeSmsGatewayClient uses.

    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", ConfigurationName="WSAsanak.CompositeSmsGateway")]
    public interface CompositeSmsGateway {

        /// <summary>
        /// An empty Action sends no SOAPAction value, and ReplyAction "*" accepts a reply with any
        /// action. SupportFaults makes XmlSerializer also read the faults the service returns.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getReportByMsgIdResponse getReportByMsgId(getReportByMsgId request);

        /// <summary>
        /// The credit request carries only the credential, and the reply's body is a
        /// userCreditResult.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getUserCreditResponse getUserCredit(getUserCredit request);

        /// <summary>
        /// The reply's body is a getReceivedMsgResult.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getReceivedMsgResponse getReceivedMsg(getReceivedMsg request);

        /// <summary>
        /// sendSmsToPort and sendSms both answer with a sendSmsResult, which adds nothing to
        /// baseResult.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendSmsToPortResponse sendSmsToPort(sendSmsToPort request);

        /// <summary>
        /// The reply has the same wrapped shape as sendSmsToPort's, sendSmsResponse holding a
        /// sendSmsResult.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendSmsResponse sendSms(sendSms request);
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public partial class userCredential {
        /// <summary>
        /// Order 0 writes password before username in the element, whatever the field order in C#.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string password;
        /// <summary>
        /// Both credential elements are unqualified, so they are written without the type's
        /// namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string username;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public partial class sendSmsResult : baseResult {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportByMsgId", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class getReportByMsgId {
        /// <summary>
        /// Inside the getReportByMsgId wrapper, the credential comes first by Order, then the ids.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        /// <summary>
        /// With XmlElement, each id is written as its own repeated msgIds element rather than
        /// inside a container, and a null array writes none.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] msgIds;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserCredit", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class getUserCredit {
        /// <summary>
        /// The credit request holds only the credential.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportByMsgIdResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class getReportByMsgIdResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public getReportByMsgIdResult @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getUserCreditResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class getUserCreditResponse {
        /// <summary>
        /// The credit reply's return element is read into userCreditResult.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCreditResult @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getReceivedMsgResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class getReceivedMsgResponse {
        /// <summary>
        /// The received-message reply's return element is read into getReceivedMsgResult.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public getReceivedMsgResult @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSmsToPortResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class sendSmsToPortResponse {
        /// <summary>
        /// The reply of sendSmsToPort carries the same sendSmsResult as sendSms.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sendSmsResult @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSmsResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public partial class sendSmsResponse {
        /// <summary>
        /// The sendSms reply's return element is read into sendSmsResult.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sendSmsResult @return;
    }
}
