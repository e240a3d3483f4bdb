/*
 * Implements IAccount for HostIran over the SmsWebService SOAP client. Credit comes from GetCredit
 * and single sends come from SendSms, and GatewayResults turns each reply into a result, with
 * negative replies becoming errors. Send exceptions return as error results, while credit
 * exceptions reach the caller.
 */
using System;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSHostIran;

namespace VALBEZA.ERP.SmsSender
{
    /// <summary>
    /// Credit lookup and single sends go through the adapter's client; every other IAccount member
    /// throws, as MeliSMS's do.
    /// </summary>
    public partial class HostIran
    {
        /// <summary>
        /// Created once in the constructor and reused for every call on this account.
        /// </summary>
        private SmsWebService client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        /// <summary>
        /// As its siblings: the URL is stored only, and the client keeps the endpoint of its setting.
        /// </summary>
        public HostIran(string username, string password, string senderNumber = "", string url = "http://sms.hostiran.net/webservice/v1/index.php")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new SmsWebService();
        }

        Task<GetCreditResult> IAccount.GetCredit()
        {
            // There is no try here, so a SOAP or network exception leaves this method directly. A
            // reply of -1 gives the credentials error, and 250 gives Credit 250.
            return Task.FromResult(GatewayResults.Credit(client.GetCredit(Username, Password)));
        }

        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            try
            {
                // PanelTemplateID and VarJson are ignored, and every send is plain text from
                // SenderNumber. A reply of 12345 becomes MessageId 12345, and -3 becomes the
                // invalid-recipient error.
                return Task.FromResult(GatewayResults.Send(client.SendSms(Username, Password, SenderNumber, toNumber, messageText)));
            }
            catch (Exception ex)
            {
                // Failure appends the inner exception's message when there is one.
                return Task.FromResult(GatewayResults.Failure(ex));
            }
        }

        Task<SendMessageResult[]> IAccount.SendMessages(string[] toNumber, string messageText)
        {
            // The unsupported operations throw a plain Exception rather than
            // NotSupportedException.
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
