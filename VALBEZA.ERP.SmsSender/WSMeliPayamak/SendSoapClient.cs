namespace VALBEZA.ERP.SmsSender.WSMeliPayamak {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SendSoapClient : System.ServiceModel.ClientBase<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap>, VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap {
        
        public SendSoapClient() {
        }
        
        public SendSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SendSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SendSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SendSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string SendOtp(string username, string password, string to, string from, int code) {
            return base.Channel.SendOtp(username, password, to, from, code);
        }
        
        public System.Threading.Tasks.Task<string> SendOtpAsync(string username, string password, string to, string from, int code) {
            return base.Channel.SendOtpAsync(username, password, to, from, code);
        }
        
        public string SendOtp2(string username, string password, string to, string from, string code) {
            return base.Channel.SendOtp2(username, password, to, from, code);
        }
        
        public System.Threading.Tasks.Task<string> SendOtp2Async(string username, string password, string to, string from, string code) {
            return base.Channel.SendOtp2Async(username, password, to, from, code);
        }
        
        public string[] SendSimpleSMS(string username, string password, string[] to, string from, string text, bool isflash) {
            return base.Channel.SendSimpleSMS(username, password, to, from, text, isflash);
        }
        
        public System.Threading.Tasks.Task<string[]> SendSimpleSMSAsync(string username, string password, string[] to, string from, string text, bool isflash) {
            return base.Channel.SendSimpleSMSAsync(username, password, to, from, text, isflash);
        }
        
        public string SendSimpleSMS2(string username, string password, string to, string from, string text, bool isflash) {
            return base.Channel.SendSimpleSMS2(username, password, to, from, text, isflash);
        }

        public System.Threading.Tasks.Task<string> SendSimpleSMS2Async(string username, string password, string to, string from, string text, bool isflash) {
            return base.Channel.SendSimpleSMS2Async(username, password, to, from, text, isflash);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsResponse VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.SendSms(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest request) {
            return base.Channel.SendSms(request);
        }
        
        public int SendSms(string username, string password, string[] to, string from, string text, bool isflash, string udh, ref long[] recId, ref byte[] status) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest();
            inValue.username = username;
            inValue.password = password;
            inValue.to = to;
            inValue.from = from;
            inValue.text = text;
            inValue.isflash = isflash;
            inValue.udh = udh;
            inValue.recId = recId;
            inValue.status = status;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsResponse retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).SendSms(inValue);
            recId = retVal.recId;
            status = retVal.status;
            return retVal.SendSmsResult;
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsResponse> SendSmsAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest request) {
            return base.Channel.SendSmsAsync(request);
        }
        
        public string SendWithDomain(string username, string password, string to, string from, string text, bool isflash, string domainName) {
            return base.Channel.SendWithDomain(username, password, to, from, text, isflash, domainName);
        }
        
        public System.Threading.Tasks.Task<string> SendWithDomainAsync(string username, string password, string to, string from, string text, bool isflash, string domainName) {
            return base.Channel.SendWithDomainAsync(username, password, to, from, text, isflash, domainName);
        }
        
        public double GetSmsPrice(string username, string password, int irancellCount, int mtnCount, string from, string text) {
            return base.Channel.GetSmsPrice(username, password, irancellCount, mtnCount, from, text);
        }
        
        public System.Threading.Tasks.Task<double> GetSmsPriceAsync(string username, string password, int irancellCount, int mtnCount, string from, string text) {
            return base.Channel.GetSmsPriceAsync(username, password, irancellCount, mtnCount, from, text);
        }
        
        public double GetCredit(string username, string password) {
            return base.Channel.GetCredit(username, password);
        }
        
        public System.Threading.Tasks.Task<double> GetCreditAsync(string username, string password) {
            return base.Channel.GetCreditAsync(username, password);
        }
        
        public int GetDelivery(long recId) {
            return base.Channel.GetDelivery(recId);
        }
        
        public System.Threading.Tasks.Task<int> GetDeliveryAsync(long recId) {
            return base.Channel.GetDeliveryAsync(recId);
        }
        
        public int GetDelivery2(string recId) {
            return base.Channel.GetDelivery2(recId);
        }
        
        public System.Threading.Tasks.Task<int> GetDelivery2Async(string recId) {
            return base.Channel.GetDelivery2Async(recId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.GetMultiDelivery(VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest request) {
            return base.Channel.GetMultiDelivery(request);
        }
        
        public byte[] GetMultiDelivery(string recId) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest();
            inValue.recId = recId;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).GetMultiDelivery(inValue);
            return retVal.GetMultiDeliveryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse> VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.GetMultiDeliveryAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest request) {
            return base.Channel.GetMultiDeliveryAsync(request);
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse> GetMultiDeliveryAsync(string recId) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest();
            inValue.recId = recId;
            return ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).GetMultiDeliveryAsync(inValue);
        }
        
        public string[] GetMultiDelivery2(string recId) {
            return base.Channel.GetMultiDelivery2(recId);
        }
        
        public System.Threading.Tasks.Task<string[]> GetMultiDelivery2Async(string recId) {
            return base.Channel.GetMultiDelivery2Async(recId);
        }
        
        public int[] GetDeliveries(long[] recIds, string username, string password) {
            return base.Channel.GetDeliveries(recIds, username, password);
        }
        
        public System.Threading.Tasks.Task<int[]> GetDeliveriesAsync(long[] recIds, string username, string password) {
            return base.Channel.GetDeliveriesAsync(recIds, username, password);
        }
        
        public int GetDeliveries2(string recId) {
            return base.Channel.GetDeliveries2(recId);
        }
        
        public System.Threading.Tasks.Task<int> GetDeliveries2Async(string recId) {
            return base.Channel.GetDeliveries2Async(recId);
        }
        
        public int[] GetDeliveries3(string[] recId, string username, string password) {
            return base.Channel.GetDeliveries3(recId, username, password);
        }
        
        public System.Threading.Tasks.Task<int[]> GetDeliveries3Async(string[] recId, string username, string password) {
            return base.Channel.GetDeliveries3Async(recId, username, password);
        }
        
        public int GetInboxCount(string username, string password, bool isRead) {
            return base.Channel.GetInboxCount(username, password, isRead);
        }
        
        public System.Threading.Tasks.Task<int> GetInboxCountAsync(string username, string password, bool isRead) {
            return base.Channel.GetInboxCountAsync(username, password, isRead);
        }
        
        public VALBEZA.ERP.SmsSender.WSMeliPayamak.MessagesBL[] getMessages(string username, string password, int location, string from, int index, int count) {
            return base.Channel.getMessages(username, password, location, from, index, count);
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.MessagesBL[]> getMessagesAsync(string username, string password, int location, string from, int index, int count) {
            return base.Channel.getMessagesAsync(username, password, location, from, index, count);
        }
        
        public string SendByBaseNumber(string username, string password, string[] text, string to, int bodyId) {
            return base.Channel.SendByBaseNumber(username, password, text, to, bodyId);
        }
        
        public System.Threading.Tasks.Task<string> SendByBaseNumberAsync(string username, string password, string[] text, string to, int bodyId) {
            return base.Channel.SendByBaseNumberAsync(username, password, text, to, bodyId);
        }
        
        public string SendByBaseNumber2(string username, string password, string text, string to, int bodyId) {
            return base.Channel.SendByBaseNumber2(username, password, text, to, bodyId);
        }
        
        public System.Threading.Tasks.Task<string> SendByBaseNumber2Async(string username, string password, string text, string to, int bodyId) {
            return base.Channel.SendByBaseNumber2Async(username, password, text, to, bodyId);
        }
        
        public string SendByBaseNumber3(string username, string password, string text, string to) {
            return base.Channel.SendByBaseNumber3(username, password, text, to);
        }
        
        public System.Threading.Tasks.Task<string> SendByBaseNumber3Async(string username, string password, string text, string to) {
            return base.Channel.SendByBaseNumber3Async(username, password, text, to);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Response VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.SendByBaseNumber4(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request request) {
            return base.Channel.SendByBaseNumber4(request);
        }
        
        public string SendByBaseNumber4(string username, string password, string text, string to, int bodyId, ref double smsPrice) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request();
            inValue.username = username;
            inValue.password = password;
            inValue.text = text;
            inValue.to = to;
            inValue.bodyId = bodyId;
            inValue.smsPrice = smsPrice;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Response retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).SendByBaseNumber4(inValue);
            smsPrice = retVal.smsPrice;
            return retVal.SendByBaseNumber4Result;
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Response> SendByBaseNumber4Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request request) {
            return base.Channel.SendByBaseNumber4Async(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Response VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.SendSms2(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request request) {
            return base.Channel.SendSms2(request);
        }
        
        public int SendSms2(string username, string password, string[] to, string from, string text, bool isflash, string udh, ref long[] recId, ref byte[] status, ref int filterId) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request();
            inValue.username = username;
            inValue.password = password;
            inValue.to = to;
            inValue.from = from;
            inValue.text = text;
            inValue.isflash = isflash;
            inValue.udh = udh;
            inValue.recId = recId;
            inValue.status = status;
            inValue.filterId = filterId;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Response retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).SendSms2(inValue);
            recId = retVal.recId;
            status = retVal.status;
            filterId = retVal.filterId;
            return retVal.SendSms2Result;
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Response> SendSms2Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request request) {
            return base.Channel.SendSms2Async(request);
        }
        
        public int[] GetSMSQueueDeliveries(long[] Id, string username, string password) {
            return base.Channel.GetSMSQueueDeliveries(Id, username, password);
        }
        
        public System.Threading.Tasks.Task<int[]> GetSMSQueueDeliveriesAsync(long[] Id, string username, string password) {
            return base.Channel.GetSMSQueueDeliveriesAsync(Id, username, password);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSResponse VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.SendMultipleSMS(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest request) {
            return base.Channel.SendMultipleSMS(request);
        }
        
        public int[] SendMultipleSMS(string username, string password, string[] to, string from, string[] text, bool isflash, string udh, ref long[] recId, ref byte[] status) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest();
            inValue.username = username;
            inValue.password = password;
            inValue.to = to;
            inValue.from = from;
            inValue.text = text;
            inValue.isflash = isflash;
            inValue.udh = udh;
            inValue.recId = recId;
            inValue.status = status;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSResponse retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).SendMultipleSMS(inValue);
            recId = retVal.recId;
            status = retVal.status;
            return retVal.SendMultipleSMSResult;
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSResponse> SendMultipleSMSAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest request) {
            return base.Channel.SendMultipleSMSAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Response VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap.SendMultipleSMS2(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request request) {
            return base.Channel.SendMultipleSMS2(request);
        }
        
        public int[] SendMultipleSMS2(string username, string password, string[] to, string[] from, string[] text, bool isflash, string udh, ref long[] recId, ref byte[] status) {
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request inValue = new VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request();
            inValue.username = username;
            inValue.password = password;
            inValue.to = to;
            inValue.from = from;
            inValue.text = text;
            inValue.isflash = isflash;
            inValue.udh = udh;
            inValue.recId = recId;
            inValue.status = status;
            VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Response retVal = ((VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSoap)(this)).SendMultipleSMS2(inValue);
            recId = retVal.recId;
            status = retVal.status;
            return retVal.SendMultipleSMS2Result;
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Response> SendMultipleSMS2Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request request) {
            return base.Channel.SendMultipleSMS2Async(request);
        }
        
        public VALBEZA.ERP.SmsSender.WSMeliPayamak.ReceptionsRecID[] GetReceptionsRecID(string username, string password, System.DateTime dateFrom, System.DateTime dateTo, int index, int count) {
            return base.Channel.GetReceptionsRecID(username, password, dateFrom, dateTo, index, count);
        }
        
        public System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.ReceptionsRecID[]> GetReceptionsRecIDAsync(string username, string password, System.DateTime dateFrom, System.DateTime dateTo, int index, int count) {
            return base.Channel.GetReceptionsRecIDAsync(username, password, dateFrom, dateTo, index, count);
        }
    }
}
