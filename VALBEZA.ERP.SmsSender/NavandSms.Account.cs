/*
 * Implements IAccount for NavandSms. Remaining tickets serve as credit and SendSingle does single
 * sends, with GatewayResults turning negative replies into errors and other values into balances
 * or ids. Send exceptions return as error results, credit exceptions reach the caller, and the
 * other members throw.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender.Base;

namespace VALBEZA.ERP.SmsSender
{
    /// <summary>
    /// Credit lookup and single sends go through the adapter's client; every other IAccount member
    /// throws, as MeliSMS's do.
    /// </summary>
    public partial class NavandSms
    {
        Task<GetCreditResult> IAccount.GetCredit()
        {
            // The ticket count is the credit, so 0 is saved as a zero balance; only negatives such
            // as -1 are errors.
            return Task.FromResult(GatewayResults.Credit(client.GetRemainedTickets(Username, Password)));
        }

        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            try
            {
                // Argument order here is recipient, text, then sender. The template arguments are
                // ignored, and a reply of 4021 becomes MessageId 4021.
                return Task.FromResult(GatewayResults.Send(client.SendSingle(Username, Password, toNumber, messageText, SenderNumber)));
            }
            catch (Exception ex)
            {
                return Task.FromResult(GatewayResults.Failure(ex));
            }
        }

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
