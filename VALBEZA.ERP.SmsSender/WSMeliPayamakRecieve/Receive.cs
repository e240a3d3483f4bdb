namespace VALBEZA.ERP.SmsSender.WSMeliPayamakRecieve {
    /// <summary>
    /// Client of the panel's post/receive.asmx; MeliSMS calls none of its operations. The URL comes from the VALBEZA_ERP_SmsSender_WSMeliPayamakRecieve_Receive setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReceiveSoap", Namespace="http://tempuri.org/")]
    public partial class Receive : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public Receive() {
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSMeliPayamakRecieve_Receive;
        }
    }
}
