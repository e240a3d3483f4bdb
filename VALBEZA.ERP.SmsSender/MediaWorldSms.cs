/*
 * Declares an IAccount with the usual settings properties, but every interface member throws
 * NotSupportedException. It can be instantiated, yet it sends, reads and queries nothing.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender;
namespace VALBEZA.ERP.SmsSender
{
    public class MediaWorldSms : VALBEZA.ERP.SmsSender.Base.IAccount
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }



        public MediaWorldSms(string username, string password, string senderNumber = "", string url = "http://ws.asanak.ir:8082/services/CompositeSmsGateway?wsdl")
        {
           
          
        }
        /// <summary>
        /// Throws NotSupportedException, like each member below. No call on this type reaches a
        /// gateway, so code that selects an account type must treat this exception as the account
        /// being unavailable.
        /// </summary>
        Task<VALBEZA.ERP.SmsSender.Base.GetCreditResult> VALBEZA.ERP.SmsSender.Base.IAccount.GetCredit()
        {
           
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws before any work is done; callers that need a SendMessageResult must use another
        /// IAccount implementation.
        /// </summary>
        Task<VALBEZA.ERP.SmsSender.Base.SendMessageResult> VALBEZA.ERP.SmsSender.Base.IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            
            throw new NotSupportedException();
        }

        Task<VALBEZA.ERP.SmsSender.Base.SendMessageResult[]> VALBEZA.ERP.SmsSender.Base.IAccount.SendMessages(string[] toNumber, string messageText)
        {
            
            throw new NotSupportedException();
        }

        Task<VALBEZA.ERP.SmsSender.Base.SmsMessage[]> VALBEZA.ERP.SmsSender.Base.IAccount.GetInbox(string FromNumber, bool? IsRead, DateTime? FromDate, DateTime? ToDate)
        {
            
            throw new NotSupportedException();
        }

        Task<VALBEZA.ERP.SmsSender.Base.MessageStatus> VALBEZA.ERP.SmsSender.Base.IAccount.GetMessageStatus(long messageID)
        {
           
            throw new NotSupportedException();
        }

        Task<VALBEZA.ERP.SmsSender.Base.MessageStatus[]> VALBEZA.ERP.SmsSender.Base.IAccount.GetMessagesStatus(long[] messageIDs)
        {
            throw new NotSupportedException();
        }
    }
}
