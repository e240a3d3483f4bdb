/*
 * Defines the XML shapes of the SOAP bodies exchanged with the panel's send service. There is a
 * small polymorphic type family for the XML serializer, then one request wrapper and one response
 * wrapper per operation. Each wrapper names its body element through WrapperName and
 * WrapperNamespace. Each public field becomes a child element placed by its Order value, so
 * renaming a field or changing an Order changes what goes on the wire. Each response wrapper's
 * name is its request wrapper's name with Response appended.
 */
namespace VALBEZA.ERP.SmsSender.WSMeliPayamak {
    // The data and message contracts SendSoap and SendSoapClient name, with the members they set and read.

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MessagesBL))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReceptionsRecID))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class BaseBL {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MessagesBL : BaseBL {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ReceptionsRecID : BaseBL {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSms", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSmsRequest {
        /// <summary>
        /// Username and password travel as plain body elements of this request, as in the other
        /// send requests here, so the account goes with each call.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        /// <summary>
        /// to is an array while text, from and isflash are single values, so one call sends the
        /// same text to several recipients.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string[] to;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string from;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string text;
        /// <summary>
        /// isflash is a bool, so a caller that leaves it unset sends false.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool isflash;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string udh;
        /// <summary>
        /// The request carries recId and status too, with the same types as in SendSmsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] recId;
        /// <summary>
        /// status is a byte array, which goes on the wire as base64 text rather than as a list of
        /// numbers.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public byte[] status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSmsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSmsResponse {
        /// <summary>
        /// SendSmsResult is one int for the whole call; the recId and status arrays follow it at
        /// Order 1 and 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SendSmsResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public byte[] status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMultiDelivery", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetMultiDeliveryRequest {
        /// <summary>
        /// This is the only request here without username and password, and it takes recId as a
        /// single string instead of the long[] of the send contracts, so ids must be turned into
        /// text before the call.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string recId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMultiDeliveryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetMultiDeliveryResponse {
        /// <summary>
        /// The result is a raw byte array, not a typed list.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] GetMultiDeliveryResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendByBaseNumber4", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendByBaseNumber4Request {
        /// <summary>
        /// to is a single string in this contract, unlike the arrays of SendSms and
        /// SendMultipleSMS.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string text;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string to;
        /// <summary>
        /// bodyId is an int, so an unset value goes out as 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int bodyId;
        /// <summary>
        /// smsPrice is a double in both this request and its response, at Order 5 here and at Order
        /// 1 there.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public double smsPrice;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendByBaseNumber4Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendByBaseNumber4Response {
        /// <summary>
        /// The result comes back as a string, unlike the int and int[] results of the other send
        /// contracts.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string SendByBaseNumber4Result;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double smsPrice;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSms2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSms2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string[] to;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string from;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string text;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool isflash;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string udh;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public byte[] status;
        /// <summary>
        /// filterId is the only member SendSms2Request has beyond those of SendSmsRequest, and it
        /// takes the next Order, 9.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int filterId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSms2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSms2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SendSms2Result;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public byte[] status;
        /// <summary>
        /// The response adds filterId at Order 3, after recId and status.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int filterId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMultipleSMS", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendMultipleSMSRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string[] to;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string from;
        /// <summary>
        /// text is an array here, where SendSmsRequest has a single string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string[] text;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool isflash;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string udh;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public byte[] status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMultipleSMSResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendMultipleSMSResponse {
        /// <summary>
        /// The result is an int array here, against the single int of SendSmsResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int[] SendMultipleSMSResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public byte[] status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMultipleSMS2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendMultipleSMS2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string[] to;
        /// <summary>
        /// from is an array here; otherwise this request matches SendMultipleSMSRequest member for
        /// member and Order for Order.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string[] from;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string[] text;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool isflash;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string udh;
        /// <summary>
        /// recId and status appear in both this request and its response, as in the other
        /// multiple-send contracts.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public byte[] status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMultipleSMS2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendMultipleSMS2Response {
        /// <summary>
        /// This has the same shape as SendMultipleSMSResponse under its own wrapper names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int[] SendMultipleSMS2Result;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long[] recId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public byte[] status;
    }
}
