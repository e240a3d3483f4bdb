namespace VALBEZA.ERP.SmsSender.WSWebsms {
    /// <summary>
    /// Client of WebSms's service; WebSms calls none of its operations. The URL comes from the VALBEZA_ERP_SmsSender_WSWebsms_samWSDL setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="samWSDLSoap", Namespace="http://tempuri.org/")]
    public partial class samWSDL : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public samWSDL() {
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSWebsms_samWSDL;
        }
    }
}
