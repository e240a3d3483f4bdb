/*
 * Stores credentials, a sender number and an endpoint, and creates a SendService client. Even so,
 * every IAccount member throws NotSupportedException, so no message, credit, inbox or status call
 * is made.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WsNiazPardaz;

namespace VALBEZA.ERP.SmsSender
{
    public class NiazPardazSMS : IAccount
    {
       SendService client;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }
        /// <summary>
        /// The client is created with its parameterless constructor, and the url argument is only
        /// kept in Url.
        /// </summary>
        public NiazPardazSMS(string username, string password, string senderNumber = "", string url = "http://parsasms.com/webservice/v2.asmx")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new SendService();
          
        }
        /// <summary>
        /// Throws NotSupportedException, as does every member below.
        /// </summary>
        Task<GetCreditResult> IAccount.GetCredit()
        {
            throw new NotSupportedException();
        }

        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            throw new NotSupportedException();
        }

        Task<SendMessageResult[]> IAccount.SendMessages(string[] toNumber, string messageText)
        {
            throw new NotSupportedException();
        }

        Task<SmsMessage[]> IAccount.GetInbox(string FromNumber, bool? IsRead, DateTime? FromDate, DateTime? ToDate)
        {
            throw new NotSupportedException();
        }

        Task<MessageStatus> IAccount.GetMessageStatus(long messageID)
        {
            throw new NotSupportedException();
        }

        Task<MessageStatus[]> IAccount.GetMessagesStatus(long[] messageIDs)
        {
            throw new NotSupportedException();
        }
    }
}
