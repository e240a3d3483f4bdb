namespace VALBEZA.ERP.SmsSender.WSMeliPayamak {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSMeliPayamak.SendSoap")]
    public interface SendSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOtp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendOtp(string username, string password, string to, string from, int code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOtp", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendOtpAsync(string username, string password, string to, string from, int code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOtp2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendOtp2(string username, string password, string to, string from, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOtp2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendOtp2Async(string username, string password, string to, string from, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSimpleSMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] SendSimpleSMS(string username, string password, string[] to, string from, string text, bool isflash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSimpleSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> SendSimpleSMSAsync(string username, string password, string[] to, string from, string text, bool isflash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSimpleSMS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendSimpleSMS2(string username, string password, string to, string from, string text, bool isflash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSimpleSMS2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendSimpleSMS2Async(string username, string password, string to, string from, string text, bool isflash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsResponse SendSms(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsResponse> SendSmsAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendWithDomain", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendWithDomain(string username, string password, string to, string from, string text, bool isflash, string domainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendWithDomain", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendWithDomainAsync(string username, string password, string to, string from, string text, bool isflash, string domainName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSmsPrice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        double GetSmsPrice(string username, string password, int irancellCount, int mtnCount, string from, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSmsPrice", ReplyAction="*")]
        System.Threading.Tasks.Task<double> GetSmsPriceAsync(string username, string password, int irancellCount, int mtnCount, string from, string text);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCredit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        double GetCredit(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCredit", ReplyAction="*")]
        System.Threading.Tasks.Task<double> GetCreditAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetDelivery(long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetDeliveryAsync(long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetDelivery2(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDelivery2", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetDelivery2Async(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMultiDelivery", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse GetMultiDelivery(VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMultiDelivery", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryResponse> GetMultiDeliveryAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.GetMultiDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMultiDelivery2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetMultiDelivery2(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMultiDelivery2", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetMultiDelivery2Async(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetDeliveries(long[] recIds, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> GetDeliveriesAsync(long[] recIds, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetDeliveries2(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries2", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetDeliveries2Async(string recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetDeliveries3(string[] recId, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeliveries3", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> GetDeliveries3Async(string[] recId, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInboxCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetInboxCount(string username, string password, bool isRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInboxCount", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetInboxCountAsync(string username, string password, bool isRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.MessagesBL[] getMessages(string username, string password, int location, string from, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getMessages", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.MessagesBL[]> getMessagesAsync(string username, string password, int location, string from, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        string SendByBaseNumber(string username, string password, string[] text, string to, int bodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendByBaseNumberAsync(string username, string password, string[] text, string to, int bodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        string SendByBaseNumber2(string username, string password, string text, string to, int bodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendByBaseNumber2Async(string username, string password, string text, string to, int bodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        string SendByBaseNumber3(string username, string password, string text, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber3", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendByBaseNumber3Async(string username, string password, string text, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Response SendByBaseNumber4(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendByBaseNumber4", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Response> SendByBaseNumber4Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendByBaseNumber4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Response SendSms2(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSms2", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Response> SendSms2Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendSms2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSMSQueueDeliveries", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        int[] GetSMSQueueDeliveries(long[] Id, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSMSQueueDeliveries", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> GetSMSQueueDeliveriesAsync(long[] Id, string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMultipleSMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSResponse SendMultipleSMS(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMultipleSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSResponse> SendMultipleSMSAsync(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMultipleSMS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Response SendMultipleSMS2(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMultipleSMS2", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Response> SendMultipleSMS2Async(VALBEZA.ERP.SmsSender.WSMeliPayamak.SendMultipleSMS2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReceptionsRecID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VALBEZA.ERP.SmsSender.WSMeliPayamak.BaseBL))]
        VALBEZA.ERP.SmsSender.WSMeliPayamak.ReceptionsRecID[] GetReceptionsRecID(string username, string password, System.DateTime dateFrom, System.DateTime dateTo, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReceptionsRecID", ReplyAction="*")]
        System.Threading.Tasks.Task<VALBEZA.ERP.SmsSender.WSMeliPayamak.ReceptionsRecID[]> GetReceptionsRecIDAsync(string username, string password, System.DateTime dateFrom, System.DateTime dateTo, int index, int count);
    }
}
