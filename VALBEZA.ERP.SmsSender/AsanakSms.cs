/*
 * Sends one SMS through an HTTP gateway as a multipart form POST and maps the gateway's JSON reply
 * onto a SendMessageResult. The constructor only stores credentials, sender number and endpoint,
 * and SendMessage reads them on each call. SendMessage blocks on the request and turns both
 * gateway errors and thrown exceptions into a result with HasError set. GetCredit returns an empty
 * result without any request, and the remaining IAccount members throw.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSRazSms;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;


namespace VALBEZA.ERP.SmsSender
{
    public class AsanakSms : IAccount
    {

        Send client;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }
        /// <summary>
        /// Url defaults to an empty string, which gives the request no address, so SendMessage then
        /// fails inside its try and returns an error result; callers must pass an absolute
        /// endpoint.
        /// </summary>
        public AsanakSms(string username, string password, string senderNumber = "", string url = "")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;

        }
        /// <summary>
        /// Makes no request; the returned result carries only the defaults of a newly constructed
        /// GetCreditResult.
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
                var client = new HttpClient();
                var request = new HttpRequestMessage(HttpMethod.Post, Url);
                request.Headers.Add("Accept", "application/json");
                // Each value goes in as its own form part under the names username, password,
                // source (the sender number), message and destination.
                var content = new MultipartFormDataContent();
                content.Add(new StringContent(Username), "username");
                content.Add(new StringContent(Password), "password");
                content.Add(new StringContent(SenderNumber), "source");
                content.Add(new StringContent(messageText), "message");
                content.Add(new StringContent(toNumber), "destination");
                request.Content = content;
                // Blocks the calling thread until the reply and its body arrive, so the Task
                // returned below is already completed.
                var response = client.SendAsync(request).GetAwaiter().GetResult();
                string responsebody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                // A body that is not JSON, or that lacks meta.status, throws here or on the next
                // line and ends in the catch below.
                var Response = JObject.Parse(responsebody);

                var status = (int)Response["meta"]["status"];
                // Any meta.status other than 200 counts as failure: meta.message becomes the error
                // text and MessageId is set to 0.
                if (status != 200)
                {
                    result.HasError = true;
                    result.ErrorMessage = (string)Response["meta"]["message"];

                    result.MessageId = 0;
                }
                else
                {
                    result.HasError = false;

                    // On success the first element of data is read as the message id; for a body
                    // such as {"meta":{"status":200},"data":[12345]}, MessageId becomes 12345.
                    long MessageId = (long)Response["data"][0];

                    result.MessageId = MessageId;
                }
            }
            catch (Exception ex)
            {
                result.HasError = true;
                result.ErrorMessage = (ex.Message);
                // Only one level of inner exception is appended after " - "; deeper causes are not
                // included in ErrorMessage.
                if (ex.InnerException != null)
                    result.ErrorMessage = result.ErrorMessage + " - " + (ex.InnerException.Message);
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Bulk sending is not provided: this throws a plain Exception with the message "error", as
        /// do GetInbox and both status lookups below.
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
