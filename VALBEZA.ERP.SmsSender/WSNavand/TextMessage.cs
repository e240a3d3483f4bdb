/*
 * Sends a single text message and reads the remaining ticket count from a SOAP service, with each
 * call made synchronously through SoapHttpClientProtocol.Invoke. Both calls take the account as
 * username and password arguments. Both results come back as long values, unwrapped from the first
 * element of the response array.
 */
namespace VALBEZA.ERP.SmsSender.WSNavand {
    /// <summary>
    /// Client of Navand's TextMessage service. The URL comes from the VALBEZA_ERP_SmsSender_WSNavand_TextMessage setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TextMessageSoap", Namespace="http://tempuri.org/")]
    public partial class TextMessage : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public TextMessage() {
            // Url is taken from the settings when the instance is built; set Url on the instance
            // to reach another endpoint.
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSNavand_TextMessage;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendSingle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long SendSingle(string username, string password, string number, string message, string senderNumber) {
            // The arguments must stay in parameter order, because Invoke matches them to this
            // method's parameters by position and sends the parameter names as element names.
            object[] results = this.Invoke("SendSingle", new object[] { username, password, number, message, senderNumber});
            return ((long)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRemainedTickets", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetRemainedTickets(string username, string password) {
            object[] results = this.Invoke("GetRemainedTickets", new object[] { username, password});
            return ((long)(results[0]));
        }
    }
}
