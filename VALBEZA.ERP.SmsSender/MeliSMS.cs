/*
 * Puts the Meli Payamak SOAP send service behind IAccount. Credit lookups and single sends call
 * the service synchronously, turn its return values into result objects and return them as
 * already-completed tasks. Both proxies are created once in the constructor and reused for every
 * call, and Username and Password are read fresh on each call. Bulk sending, inbox reading and
 * status queries are not supported and throw as soon as they are called.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSMeliPayamakRecieve;
using VALBEZA.ERP.SmsSender.WSMeliPayamakSend;
using System;
using System.Threading.Tasks;

namespace VALBEZA.ERP.SmsSender
{
    public class MeliSMS : IAccount
    {
        /// <summary>
        /// Send proxy used by both the credit check and sending; it is built in the constructor and
        /// kept for the life of the instance.
        /// </summary>
        private Send ClientSend;
        private Receive ClientRecieve;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public MeliSMS(string username, string password, string senderNumber = "", string url = "")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;

            ClientRecieve = new Receive();
            ClientSend = new Send();
        }

        /// <summary>
        /// Explicit interface member, so it can only be reached through an IAccount reference. The
        /// service reply is converted to a decimal. A credit of exactly zero is reported as a
        /// credentials error with a null Credit, and any other value, including a negative one, is
        /// returned as the credit. Errors from the call or the conversion are not caught here and
        /// reach the caller directly.
        /// </summary>
        Task<GetCreditResult> IAccount.GetCredit()
        {
            GetCreditResult result = new GetCreditResult();
            decimal credit = Convert.ToDecimal(ClientSend.GetCredit(Username, Password));
            if (credit == 0)
            {
                result.HasError = true;
                result.ErrorMessage = "UserName Or Password Is incorrect";
                result.Credit = null;
            }
            else
            {
                result.HasError = false;
                result.Credit = credit;
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Sends one message from SenderNumber and returns the outcome as a completed task.
        /// Failures do not throw: they come back as a result with HasError set.
        /// </summary>
        Task<SendMessageResult> IAccount.SendMessage(string toNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            SendMessageResult result = new SendMessageResult();

            try
            {
                // The service answers with a string that is either a known status code or the new
                // message's identifier.
                string messageID = ClientSend.SendSimpleSMS2(Username, Password, toNumber, SenderNumber, messageText, false);

                // Each listed code maps to a fixed English error message with a null MessageId;
                // for example, a reply of "2" gives HasError true and "Insufficient account
                // balance.".
                switch (messageID)
                {
                    case "-110":
                        result.HasError = true;
                        result.ErrorMessage = "API Key must be used instead of password.";
                        result.MessageId = null;
                        break;
                    case "-109":
                        result.HasError = true;
                        result.ErrorMessage = "Allowed IP address is not configured for API access.";
                        result.MessageId = null;
                        break;
                    case "-108":
                        result.HasError = true;
                        result.ErrorMessage = "IP address has been blocked due to failed API authentication attempts.";
                        result.MessageId = null;
                        break;
                    case "0":
                        result.HasError = true;
                        result.ErrorMessage = "Username or Password is incorrect.";
                        result.MessageId = null;
                        break;
                    case "2":
                        result.HasError = true;
                        result.ErrorMessage = "Insufficient account balance.";
                        result.MessageId = null;
                        break;
                    case "3":
                        result.HasError = true;
                        result.ErrorMessage = "Daily sending limit exceeded.";
                        result.MessageId = null;
                        break;
                    case "4":
                        result.HasError = true;
                        result.ErrorMessage = "Sending volume limit exceeded.";
                        result.MessageId = null;
                        break;
                    case "5":
                        result.HasError = true;
                        result.ErrorMessage = "Invalid sender number.";
                        result.MessageId = null;
                        break;
                    case "6":
                        result.HasError = true;
                        result.ErrorMessage = "The SMS service is currently under maintenance.";
                        result.MessageId = null;
                        break;
                    case "7":
                        result.HasError = true;
                        result.ErrorMessage = "The message contains filtered words.";
                        result.MessageId = null;
                        break;
                    case "9":
                        result.HasError = true;
                        result.ErrorMessage = "Sending from public lines via Web Service is not allowed.";
                        result.MessageId = null;
                        break;
                    case "10":
                        result.HasError = true;
                        result.ErrorMessage = "User account is inactive.";
                        result.MessageId = null;
                        break;
                    case "11":
                        result.HasError = true;
                        result.ErrorMessage = "Message was not sent.";
                        result.MessageId = null;
                        break;
                    case "12":
                        result.HasError = true;
                        result.ErrorMessage = "User documents are incomplete.";
                        result.MessageId = null;
                        break;
                    case "14":
                        result.HasError = true;
                        result.ErrorMessage = "The message contains a link.";
                        result.MessageId = null;
                        break;
                    case "15":
                        result.HasError = true;
                        result.ErrorMessage = "Sending to multiple recipients requires including 'لغو11' in the message.";
                        result.MessageId = null;
                        break;
                    case "16":
                        result.HasError = true;
                        result.ErrorMessage = "No recipient number was found.";
                        result.MessageId = null;
                        break;
                    case "17":
                        result.HasError = true;
                        result.ErrorMessage = "Message text is empty.";
                        result.MessageId = null;
                        break;
                    case "18":
                        result.HasError = true;
                        result.ErrorMessage = "Invalid recipient number.";
                        result.MessageId = null;
                        break;

                    // Any reply that is not listed is taken as the message identifier, so
                    // "8734512" gives MessageId 8734512. A reply that is not a whole number makes
                    // Int64.Parse throw, and the catch below turns that into an error result.
                    default:
                        result.HasError = false;
                        result.ErrorMessage = null;
                        result.MessageId = Int64.Parse(messageID);
                        break;
                }

            }
            catch (Exception ex)
            {
                // Network, SOAP and parse failures become an error result instead of propagating,
                // and MessageId is not assigned here. The inner exception's text is appended, so
                // an outer message "A" wrapping "B" reads "A - B".
                result.HasError = true;
                result.ErrorMessage = ex.Message;
                if (ex.InnerException != null)
                    result.ErrorMessage += " - " + ex.InnerException.Message;
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Bulk sending is not supported. Because the method is not async, the exception is thrown
        /// at call time rather than stored in a returned task.
        /// </summary>
        Task<SendMessageResult[]> IAccount.SendMessages(string[] toNumber, string messageText)
        {
            throw new Exception("error");
        }

        /// <summary>
        /// Inbox reading is not supported and throws immediately, before any filter argument is
        /// looked at.
        /// </summary>
        Task<SmsMessage[]> IAccount.GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            throw new Exception("error");
        }

        /// <summary>
        /// Looking up a single message status is not supported and throws when called.
        /// </summary>
        Task<MessageStatus> IAccount.GetMessageStatus(long messageID)
        {
            throw new Exception("error");
        }

        /// <summary>
        /// Looking up a batch of message statuses is not supported and throws when called.
        /// </summary>
        Task<MessageStatus[]> IAccount.GetMessagesStatus(long[] messageIDs)
        {
            throw new Exception("error");
        }
    }
}
