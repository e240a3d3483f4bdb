/*
 * Sends one SMS through an HTTP GET to a bulk SMS server addressed by Server and Port, with every
 * parameter in the query string. The pipe-separated text reply is decoded into a SendMessageResult
 * by its leading status code. Settings come from the constructor and the SenderNumber property.
 * Each send rewrites the public request, response, reader and reply fields, so after a call they
 * hold the last exchange. Two helpers convert bytes to hex and text to digits; the bulk, inbox and
 * status members either return null or throw.
 */
using VALBEZA.ERP.SmsSender;
using VALBEZA.ERP.SmsSender.Base;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace VALBEZA.ERP.SmsSender
{
    public class SmartWeb : IAccount
    {

        /// <summary>
        /// Per-call state that SendMessage overwrites each time; a call that fails early can leave
        /// values from an earlier call in place.
        /// </summary>
        public WebRequest WebRequest;
        public WebResponse WebResponse;
        public StreamReader reader;
        public string WebResponseString = "";
        private string Error = string.Empty;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }
        public string Domain { get; set; }
        public string Server { get; set; }
        public string Port { get; set; }

        /// <summary>
        /// type and DLR are sent in the query string as given, and the constructor defaults them to
        /// 2 and 1.
        /// </summary>
        public int type { get; set; }
        public string Message { get; set; }
        public int DLR { get; set; }
        public string source { get; set; }
        public string destination { get; set; }
        public string SenderName { get; set; }
        /// <summary>
        /// SenderNumber is not a constructor argument; it must be set through its property before
        /// sending, because source is read from it.
        /// </summary>
        public SmartWeb(string server, string port, string username, string password, int type = 2, int DLR = 1)
        {
            Server = server;
            Username = username;
            Password = password;
            Port = port;
            this.type = type;
            this.DLR = DLR;
        }



        /// <summary>
        /// Produces uppercase hex without separators; the bytes {0x0A, 0x1B} give "0A1B".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            string hex = BitConverter.ToString(ba);
            return hex.Replace("-", "");
        }

        /// <summary>
        /// Takes the UTF-16 little-endian bytes, swaps each pair into big-endian order, and then
        /// keeps only the bytes whose decimal form is a single digit (0 to 9). For "A", the bytes
        /// 41 00 become 00 41, that is 0 and 65, so the result is "0".
        /// </summary>
        public string ConvertToUnicode(string str)
        {
            byte[] arr = Encoding.Unicode.GetBytes(str);
            string R = "";


            int temp = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                if (i % 2 == 0)
                {
                    temp = arr[i];
                    // i + 1 stays in range because UTF-16 always yields an even number of bytes.
                    arr[i] = arr[i + 1];
                    arr[i + 1] = System.Convert.ToByte(temp);
                }
            }

            for (int i = 0; i < arr.Length; i++)
            {
                string s = System.Convert.ToString(arr[i]);
                if (s.Length == 1) R = R + s;
            }
            return R;
        }

        System.Threading.Tasks.Task<GetCreditResult> IAccount.GetCredit()
        {

            throw new NotSupportedException();

        }

        Task<SendMessageResult> IAccount.SendMessage(string ReciverNumber, string messageText, int PanelTemplateID, string VarJson)
        {
            SendMessageResult result = new SendMessageResult();

            // Strips two or more leading zeros: "00989121234567" becomes "989121234567", while
            // "09121234567" keeps its single zero. A null number throws here, outside the try, and
            // reaches the caller.
            destination = Regex.Replace(ReciverNumber, @"^00+", "");
            source = SenderNumber;

            // UrlEncode turns spaces into "+" and non-ASCII characters into percent-encoded UTF-8
            // bytes.
            Message = HttpUtility.UrlEncode(messageText);

            // Url is rebuilt on every call and overwrites the property. Username, password,
            // destination and source are encoded here, while the message was already encoded
            // above.
            Url = "http://" + Server + ":" + Port + "/bulksms/bulksms?username=" + HttpUtility.UrlEncode(Username) + "&password=" + HttpUtility.UrlEncode(Password) + "&type=" + type.ToString() + "&dlr=" + DLR.ToString() + "&destination=" + HttpUtility.UrlEncode(destination) + "&source=" + HttpUtility.UrlEncode(source) + "&message=" + Message;


            // Created outside the try, so a Server or Port that does not form a valid URI raises
            // its exception to the caller instead of producing an error result.
            WebRequest = WebRequest.Create(Url);
            // GetResponse waits at most 25000 ms (25 s); a timeout raises a WebException, which
            // the catch reports as an error result.
            WebRequest.Timeout = 25000;

            try
            {
                WebResponse = WebRequest.GetResponse();

                reader = new StreamReader(WebResponse.GetResponseStream());
                WebResponseString = reader.ReadToEnd();

                // Split always returns at least one element, so ReSultArray[0] exists even for an
                // empty reply, which then falls to the default case.
                string[] ReSultArray = WebResponseString.Split('|');

                switch (ReSultArray[0])

                {
                    // Codes must match the whole first field exactly. On 1701, the third field
                    // with all non-digits removed becomes MessageId: "1701|x|ID:5678" gives 5678.
                    // A missing third field, or a number too large for long, leaves 0.
                    case "1701":
                        result.ErrorMessage = "";
                        result.HasError = false;
                        long MessageIdResult = 0;
                        long.TryParse(Regex.Replace(ReSultArray.Length > 2 ? ReSultArray[2] : "", @"\D", ""), out MessageIdResult);
                        result.MessageId = MessageIdResult;
                        break;
                    case "1702":
                        result.ErrorMessage = "Invalid URL Error, This means that one of the parameters was not provided or left blank";
                        result.HasError = true;
                        break;
                    case "1703":
                        result.ErrorMessage = "Invalid value in username or password field";
                        result.HasError = true;
                        break;
                    case "1704":
                        result.ErrorMessage = "Invalid value in type field";
                        result.HasError = true;
                        break;
                    case "1705":
                        result.ErrorMessage = "Invalid Message";
                        result.HasError = true;
                        break;
                    case "1706":
                        result.ErrorMessage = "Invalid Destinationdefault";
                        result.HasError = true;
                        break;
                    case "1707":
                        result.ErrorMessage = "Invalid Source (Sender)";
                        result.HasError = true;
                        break;
                    case "1708":
                        result.ErrorMessage = "Invalid value for dlr field";
                        result.HasError = true;
                        break;
                    case "1709":
                        result.ErrorMessage = "User validation failed";
                        result.HasError = true;
                        break;
                    case "1710":
                        result.ErrorMessage = "Internal Error";
                        result.HasError = true;
                        break;
                    case "1025":
                        result.ErrorMessage = "Insufficient Credit";
                        result.HasError = true;
                        break;
                    // For an unknown code, the raw reply text becomes the error message.
                    default:
                        result.ErrorMessage = WebResponseString;
                        result.HasError = true;
                        break;
                }
                WebResponse.Close();
                // Writes the raw reply to the console output.
                Console.Write(WebResponseString);
            }
            catch (Exception ex)
            {
                result.HasError = true;
                result.ErrorMessage = (ex.Message);
                if (ex.InnerException != null)
                    result.ErrorMessage = result.ErrorMessage + " - " + (ex.InnerException.Message);
            }
            finally
            {
                // Closes the response on every path, including failures after GetResponse has
                // returned.
                if (WebResponse != null)
                    WebResponse.Close();
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Returns null instead of a Task, so awaiting it directly throws NullReferenceException.
        /// GetInbox and GetMessagesStatus do the same, while GetMessageStatus throws
        /// NotSupportedException.
        /// </summary>
        Task<SendMessageResult[]> IAccount.SendMessages(string[] toNumber, string messageText)
        {
                return null;
        }

        Task<SmsMessage[]> IAccount.GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null)
        {
                return null;
        }

        Task<MessageStatus> IAccount.GetMessageStatus(long messageID)
        {
            throw new NotSupportedException();
        }

        Task<MessageStatus[]> IAccount.GetMessagesStatus(long[] messageIDs)
        {
            return null;
        }



    }
}
