/*
 * Implements the IAccount contract by storing credentials, sender number and URL and creating a
 * samWSDL web service client, but every operation throws NotSupportedException. Callers must use
 * another account type for sending, credit, inbox or status queries.
 */
using VALBEZA.ERP.SmsSender.Base;
using System;
using System.Threading.Tasks;

namespace VALBEZA.ERP.SmsSender
{
    public class WebSms : IAccount
    {
        private WSWebsms.samWSDL client;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        /// <summary>
        /// senderNumber defaults to an empty string. The client is created here, once per instance,
        /// and no request reaches the service during construction.
        /// </summary>
        public WebSms(string username, string password, string senderNumber = "", string url= "http://smsg.ir/webservice/index.php?wsdl")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new WSWebsms.samWSDL();
        }


        /// <summary>
        /// The method is not async, so NotSupportedException is thrown at the call itself rather
        /// than returned as a faulted task. The same holds for every method below.
        /// </summary>
        public Task<GetCreditResult> GetCredit()
        {
            throw new NotSupportedException();
        }


        public Task<SendMessageResult> SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            throw new NotSupportedException();
        }



        public Task<SendMessageResult[]> SendMessages(string[] toNumber, string messageText)
        {
            throw new NotSupportedException();
        }
        public Task<SmsMessage[]> GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            throw new NotSupportedException();
        }

        public Task<MessageStatus> GetMessageStatus(long messageID)
        {
            throw new NotSupportedException();
        }

        public Task<MessageStatus[]> GetMessagesStatus(long[] messageIDs)
        {
            throw new NotSupportedException();
        }
    }
}
