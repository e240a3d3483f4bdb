namespace VALBEZA.ERP.SmsSender.WSSiteSaz {
    /// <summary>
    /// The panel's post/send.asmx, which WSMeliPayamak.SendSoapClient is the client of, on the URL
    /// of the VALBEZA_ERP_SmsSender_WSSiteSaz_Send setting.
    /// </summary>
    public partial class Send : VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoapClient {

        public Send() :
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(global::VALBEZA.ERP.SmsSender.Properties.Settings.Default.VALBEZA_ERP_SmsSender_WSSiteSaz_Send)) {
        }
    }
}
