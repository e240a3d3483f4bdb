/*
 * Sends one SMS by filling a URL template with the API key, receiver, sender and text, then POSTs
 * it through RestSharp. The JSON reply is mapped onto a SendMessageResult. The constructor stores
 * the settings, and SendMessage reads them on each call. GetCredit returns an empty result without
 * a request, and the other IAccount members throw.
 */
using Newtonsoft.Json.Linq;
using VALBEZA.ERP.SmsSender.Base;
using RestSharp;
using System;
using System.Threading.Tasks;

namespace VALBEZA.ERP.SmsSender
{
    public class KavenegarSms : IAccount
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }
        /// <summary>
        /// Url is a template whose tokens APIKEY, RECIEVER_NUMBER, SENDER_NUMBER and TEXT are
        /// replaced in SendMessage. Password, not Username, supplies the API key, and a custom url
        /// without these tokens is sent unchanged.
        /// </summary>
        public KavenegarSms(string username, string password, string senderNumber = "", string url = "https://api.kavenegar.com/v1/APIKEY/sms/send.json?receptor=RECIEVER_NUMBER&sender=SENDER_NUMBER&message=TEXT")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
        }
        /// <summary>
        /// Makes no request; the result holds only the defaults of a new GetCreditResult.
        /// </summary>
        Task<GetCreditResult> IAccount.GetCredit()
        {
            GetCreditResult result = new GetCreditResult();

            return Task.FromResult(result);

        }

        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {

            SendMessageResult result = new SendMessageResult();
            try
            {
                // Each value is percent-escaped and null becomes empty; a text of "Hi there", for
                // example, is inserted as "Hi%20there".
                string url = Url.Replace("APIKEY", Uri.EscapeDataString(Password ?? "")).Replace("RECIEVER_NUMBER", Uri.EscapeDataString(toNumber ?? "")).Replace("SENDER_NUMBER", Uri.EscapeDataString(SenderNumber ?? "")).Replace("TEXT", Uri.EscapeDataString(messageText ?? ""));
                RestClient client = new RestClient(url);
                // All data travels in the query string; the request sets a form content-type
                // header but adds no body.
                RestRequest request = new RestRequest(Method.POST);
                request.AddHeader("content-type", "application/x-www-form-urlencoded");

                IRestResponse iResult = client.Execute(request);

                // A reply that is not JSON, such as missing content after a failed connection,
                // throws here and ends in the catch.
                var Response = JObject.Parse(iResult.Content);

                var status = (int)Response["return"]["status"];
                // Only return.status 200 counts as success; otherwise return.message becomes the
                // error text and MessageId is set to 0.
                if (status != 200)
                {
                    result.HasError = true;
                    result.ErrorMessage = (string)Response["return"]["message"];

                    result.MessageId = 0;
                }
                else
                {
                    result.HasError = false;

                    // Takes the id of the first entry only; for entries [{"messageid":8792343}],
                    // MessageId is 8792343.
                    long MessageId = (long)Response["entries"][0]["messageid"];

                    result.MessageId = MessageId;
                }
            }
            catch (Exception ex)
            {
                result.HasError = true;
                result.ErrorMessage = (ex.Message);
                if (ex.InnerException != null)
                    result.ErrorMessage = result.ErrorMessage + " - " + (ex.InnerException.Message);
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Throws a plain Exception with the message "error", as do the inbox and status members
        /// below.
        /// </summary>
        Task<SendMessageResult[]> IAccount.SendMessages(string[] toNumber, string messageText)
        {

            throw new Exception("error");

        }

        Task<SmsMessage[]> IAccount.GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            throw new Exception("error");

        }

        Task<MessageStatus> IAccount.GetMessageStatus(long messageID)
        {
            throw new Exception("error");

        }

        Task<MessageStatus[]> IAccount.GetMessagesStatus(long[] messageIDs)
        {
            throw new Exception("error");
        }

    }
}
