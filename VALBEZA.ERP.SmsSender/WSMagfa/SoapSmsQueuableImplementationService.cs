/*
 * Sends batches of messages to a queue service over SOAP and reads the account's credit. A caller
 * builds the client, which takes Url from the application settings, then calls enqueue or
 * getCredit. Each call blocks until the service answers, and the first element of the returned
 * array is unwrapped as the result.
 */
namespace VALBEZA.ERP.SmsSender.WSMagfa {
    /// <summary>
    /// Client of Magfa's queue service; the account goes in the client's Credentials (HTTP basic). The URL comes from the VALBEZA_ERP_SmsSender_WSMagfa_SoapSmsQueuableImplementationService setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SoapSmsQueuableImplementationServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SoapSmsQueuableImplementationService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SoapSmsQueuableImplementationService() {
            // Url is read from the settings once per instance; assigning Url afterwards points
            // only that instance elsewhere.
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSMagfa_SoapSmsQueuableImplementationService;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/enqueue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long[] enqueue(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers) {
            // Invoke maps this array by position onto the method's parameters and sends their
            // names as element names, so the order and the parameter names must stay as declared.
            object[] results = this.Invoke("enqueue", new object[] { domain, messageBodies, recipientNumbers, senderNumbers});
            return ((long[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/getCredit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public float getCredit(string domain) {
            object[] results = this.Invoke("getCredit", new object[] { domain});
            return ((float)(results[0]));
        }
    }
}
