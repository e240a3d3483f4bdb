namespace VALBEZA.ERP.SmsSender.WsNiazPardaz {
    /// <summary>
    /// Client of NiazPardaz's send service; NiazPardazSMS calls none of its operations. The URL comes from the VALBEZA_ERP_SmsSender_WsNiazPardaz_SendService setting.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendServiceSoap", Namespace="http://tempuri.org/")]
    public partial class SendService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SendService() {
            this.Url = global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WsNiazPardaz_SendService;
        }
    }
}
