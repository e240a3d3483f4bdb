/*
 * Each public method packs its arguments, in parameter order, into an object array for
 * SoapHttpClientProtocol.Invoke. Invoke posts them as a document/literal wrapped call in the
 * tempuri namespace and returns the reply values. The first of those values is cast to the
 * method's return type. The attribute on each method sets the SOAPAction and the element
 * namespaces that Invoke uses.
 */
namespace VALBEZA.ERP.SmsSender.WSParsa {
    /// <summary>
    /// Client of Parsa's v2 service. The URL comes from the VALBEZA_ERP_SmsSender_WSParsa_v2 setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="v2Soap", Namespace="http://tempuri.org/")]
    public partial class v2 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public v2() {
            // Each instance takes the setting's value when it is built, and assigning Url
            // afterwards redirects only that instance.
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSParsa_v2;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendSMS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long[] SendSMS(string username, string password, string[] senderNumbers, string[] recipientNumbers, string[] messageBodies) {
            object[] results = this.Invoke("SendSMS", new object[] { username, password, senderNumbers, recipientNumbers, messageBodies});
            // The array comes straight from the deserialized reply, so its length is whatever the
            // service sent; nothing here ties it to the lengths of the input arrays.
            return ((long[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCredit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetCredit(string username, string password) {
            object[] results = this.Invoke("GetCredit", new object[] { username, password});
            return ((double)(results[0]));
        }
    }
}
