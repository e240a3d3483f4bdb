/*
 * SOAP client for HostIran's web service, built on SoapHttpClientProtocol. The constructor takes
 * the endpoint from the application settings. Each method passes its operation name and arguments,
 * in order, to Invoke, then casts the first element of the reply to the return type.
 */
namespace VALBEZA.ERP.SmsSender.WSHostIran {
    /// <summary>
    /// Client of HostIran's SMS web service. The URL comes from the VALBEZA_ERP_SmsSender_WSHostIran_SmsWebService setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SmsWebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SmsWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SmsWebService() {
            // The endpoint comes only from this setting; HostIran's own Url property is never
            // copied here.
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSHostIran_SmsWebService;
        }

        /// <summary>
        /// The document/literal wrapped style sends the arguments as child elements, named after
        /// the parameters, of a SendSms element in the request namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendSms", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long SendSms(string username, string password, string from, string to, string text) {
            object[] results = this.Invoke("SendSms", new object[] { username, password, from, to, text});
            // The unboxing cast throws if the reply is not a long, and HostIran's SendMessage
            // catches that as a Failure.
            return ((long)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCredit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetCredit(string username, string password) {
            object[] results = this.Invoke("GetCredit", new object[] { username, password});
            // The reply is a double, for example 1500.0, which GatewayResults.Credit turns into
            // decimal 1500.
            return ((double)(results[0]));
        }
    }
}
