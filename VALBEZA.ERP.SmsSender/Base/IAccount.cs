using System;
using System.Threading.Tasks;

namespace VALBEZA.ERP.SmsSender.Base
{
    /// <summary>
    /// One account on an SMS operator's gateway; every adapter implements it.
    /// </summary>
    public interface IAccount
    {
        string Username { get; set; }
        string Password { get; set; }
        string Url { get; set; }
        string SenderNumber { get; set; }

        Task<GetCreditResult> GetCredit();

        /// <summary>
        /// A nonzero PanelTemplateID asks for a template send with the values of VarJson, where the
        /// adapter has one.
        /// </summary>
        Task<SendMessageResult> SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson);

        Task<SendMessageResult[]> SendMessages(string[] toNumber, string messageText);

        Task<SmsMessage[]> GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null);

        Task<MessageStatus> GetMessageStatus(long messageID);

        Task<MessageStatus[]> GetMessagesStatus(long[] messageIDs);
    }
}
