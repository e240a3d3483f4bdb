/*
 * Implements IAccount for MagfaSms through its client and Domain. Credit comes from
 * getCredit(Domain) through GatewayResults.Credit. A single send queues one message with enqueue
 * and decodes the first reply with MagfaSend. Send exceptions return as error results, credit
 * exceptions reach the caller, and the other members throw.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender.Base;

namespace VALBEZA.ERP.SmsSender
{
    /// <summary>
    /// Credit lookup and single sends go through the adapter's client, whose Credentials carry the
    /// account; every other IAccount member throws, as MeliSMS's do.
    /// </summary>
    public partial class MagfaSms
    {
        Task<GetCreditResult> IAccount.GetCredit()
        {
            // Credit below zero maps through the shared negative codes, and zero or more is taken
            // as the balance.
            return Task.FromResult(GatewayResults.Credit(client.getCredit(Domain)));
        }

        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            try
            {
                // enqueue takes parallel arrays of texts, recipients and senders. One entry each
                // is passed, and only element 0 of the reply is read. The template arguments are
                // ignored.
                return Task.FromResult(MagfaSend(client.enqueue(Domain, new[] { messageText }, new[] { toNumber }, new[] { SenderNumber })[0]));
            }
            catch (Exception ex)
            {
                return Task.FromResult(GatewayResults.Failure(ex));
            }
        }

        /// <summary>
        /// Magfa answers the id of the queued message, or an error code below 1000.
        /// </summary>
        private static SendMessageResult MagfaSend(long reply)
        {
            string error = null;
            switch (reply)
            {
                case 1: error = "Invalid recipient number."; break;
                case 13: error = "Message text is empty."; break;
                case 14: error = "Credit is not enough."; break;
                // Any other reply under 1000, negatives included, is an error; for example, 7
                // gives "Magfa error 7". 1000 or more falls through as an id.
                default: if (reply < 1000) error = "Magfa error " + reply; break;
            }
            // error stays null only for replies of 1000 or more, so 50001 becomes MessageId 50001.
            if (error != null)
                return new SendMessageResult { HasError = true, ErrorMessage = error };
            return new SendMessageResult { MessageId = reply };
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
