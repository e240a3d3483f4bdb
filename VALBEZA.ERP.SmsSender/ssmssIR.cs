/*
 * Adapts the IPE.SmsIrClient SmsIr client to the IAccount contract, creating a new SmsIr per call
 * from Password as the API key. SendMessage hands off to SendMessageWithPanelTemplate when a
 * template ID is given; otherwise it bulk-sends to one receiver from SenderNumber. Both map the
 * client response into a SendMessageResult, where Status 1 means success. Credit, inbox and status
 * methods build their results locally without contacting the service. Username, Url and Domain are
 * stored but not read by the methods here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VALBEZA.ERP.SmsSender.Base;
using System.Linq;
using IPE.SmsIrClient;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Text.Json;
using IPE.SmsIrClient.Models.Requests;
using RestSharp;

namespace VALBEZA.ERP.SmsSender
{
    public class ssmssIR : IAccount
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// Only assigns properties. Password must hold the service API key, and SenderNumber must
        /// be digits only, because the plain send path parses it with long.Parse. With the default
        /// empty SenderNumber, that parse throws and SendMessage reports it as an error result
        /// instead of sending.
        /// </summary>
        public ssmssIR(string username,string password,string domain,string senderNumber="",string url= "https://api.sms.ir/v1/")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            Domain = domain;
        }

        /// <summary>
        /// Returns a new GetCreditResult with default field values; no request is made to the
        /// service.
        /// </summary>
        public async Task<GetCreditResult> GetCredit()
        {
            GetCreditResult result = new GetCreditResult();

            return result;
        }
       

		/// <summary>
		/// A non-zero PanelTemplateID selects a template send, where VarJson supplies the variables
		/// and messageText is ignored. Zero sends messageText as plain text to the single receiver.
		/// Either way, callers learn of failure through HasError, not an exception.
		/// </summary>
		public async Task<SendMessageResult> SendMessage(string ReciverNumber, string messageText, int PanelTemplateID, string VarJson)
		{
            SendMessageResult tmpresult = new SendMessageResult();
            try
            {
                if (PanelTemplateID != 0)
                {
                    return await SendMessageWithPanelTemplate(ReciverNumber, PanelTemplateID, VarJson);
                }

                SmsIr sms = new SmsIr(Password);
                // BulkSend gets a one-element receiver array, so the first ID in the response
                // belongs to ReciverNumber.
                var smsRes = sms.BulkSend(long.Parse(SenderNumber), messageText, new[] { ReciverNumber });
                // Status 1 is success and leaves ErrorMessage as an empty string rather than null.
                // Any other status copies the service message and sets HasError, while Status
                // keeps the raw code for callers.
                tmpresult.ErrorMessage = (smsRes.Status == 1)?"":smsRes.Message;
                // When Data is null, as on a failed send, MessageId becomes null instead of
                // throwing; otherwise the first returned ID is cast to long.
                tmpresult.MessageId = (smsRes.Data?.MessageIds[0] == null?(long?)null:(long)smsRes.Data?.MessageIds[0]);
                tmpresult.Status = smsRes.Status;
                tmpresult.HasError = smsRes.Status != 1;
            }
			catch (Exception e)
			{
				// Catches everything from both paths, including long.Parse errors, network
				// failures and JSON errors raised inside the awaited template send. If there is an
				// inner exception, its text is appended after " - ", e.g. "outer - inner".
				tmpresult.HasError= true;
                tmpresult.ErrorMessage = e.Message;
                if (e.InnerException != null) tmpresult.ErrorMessage = tmpresult.ErrorMessage + " - " + e.InnerException.Message;
			}
            return tmpresult;
        }
        /// <summary>
        /// VarJson must be a flat JSON object with string values, e.g. {"code":"1234"}, which
        /// yields one VerifySendParameter named code with value 1234. System.Text.Json throws on a
        /// numeric value such as {"code":1234} when the target is Dictionary&lt;string,string&gt;.
        /// A JSON null literal gives a null dictionary, so Select throws. Called directly, this
        /// method has no try/catch and these exceptions reach the caller; through SendMessage they
        /// become error results.
        /// </summary>
        public async Task<SendMessageResult> SendMessageWithPanelTemplate(string ReciverNumber, int PanelTemplateID, string VarJson)
        {
            SmsIr sms = new SmsIr(Password);

            // استفاده از این روش می‌توانیم رشته جیسونی که به این تابع پاس داده شده به دیکشنری تبدیل کنم

            // Deserialize کردن JSON به دیکشنری
            Dictionary<string, string> jsonData = JsonSerializer.Deserialize<Dictionary<string, string>>(VarJson);

            // تبدیل دیکشنری به آرایه VerifySendParameter
            VerifySendParameter[] Params = jsonData.Select(kv => new VerifySendParameter(kv.Key, kv.Value)).ToArray();

            // VerifySend takes one receiver, the template ID and the parameters. The response
            // mapping below mirrors SendMessage but reads a single MessageId instead of an array.
            var smsRes = sms.VerifySend(ReciverNumber, PanelTemplateID, Params);
            var tmpresult = new SendMessageResult();
            tmpresult.ErrorMessage = (smsRes.Status == 1) ? "" : smsRes.Message;
            tmpresult.MessageId = (smsRes.Data?.MessageId == null ? (long?)null : (long)smsRes.Data?.MessageId);
            tmpresult.Status = smsRes.Status;
            tmpresult.HasError = smsRes.Status != 1;
            return tmpresult;
        }
        /// <summary>
        /// Produces one SendMessageResult per position of an array sized to toNumber, in the same
        /// order. For example, three receivers always give three results.
        /// </summary>
        public async Task<SendMessageResult[]> SendMessages(string[] toNumber, string messageText)
        {
            List<SendMessageResult> result = new List<SendMessageResult>();
            string[] res = new string[toNumber.Length];
            foreach (var item in res)
            {
                SendMessageResult tmpresult = new SendMessageResult();
                // Each listed service code maps to HasError true, a Persian message and a null
                // MessageId. The cases differ only in message text, so a new code needs its own
                // case with the same three assignments.
                switch (item)
                {
                    //  نام کاربری و رمز عبور صحیح نمی باشد
                    case "error_login_user_not_found":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "چنین کاربری یافت نشد";
                        tmpresult.MessageId = null;
                        break;

                    //  نام کاربری فاقد شرایط لازم است
                    case "error_login_not_like_username":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "نام کاربری مشکلی دارد مانند وجود فاصله";
                        tmpresult.MessageId = null;
                        break;

                    //  رمز عبور فاقد شرایط لازم است
                    case "error_login_not_like_password":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "پسورد مشکلی دارد";
                        tmpresult.MessageId = null;
                        break;

                    //  حساب کاربری غیر فعال می باشد
                    case "error_login_not_like_accept":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "دسترسی شما مسدود شده است و یا کد تایید پیامکی را وارد نکرده اید";
                        tmpresult.MessageId = null;
                        break;

                    case "error_register_taken_email":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "چنین ایمیلی قبلا استفاده شده است";
                        tmpresult.MessageId = null;
                        break;

                    case "error_register_taken_user_username":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "نام کاربری قبلا استفاده شده است";
                        tmpresult.MessageId = null;
                        break;

                    case "error_register_taken_user_mobile":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "موبایل قبلا استفاده شده است";
                        tmpresult.MessageId = null;
                        break;

                    case "error_no_receiver":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "گیرنده های خالی میباشد";
                        tmpresult.MessageId = null;
                        break;

                    case "error_sender_number_is_not_allow":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "شماره ی ارسال کننده مجاز نمیباشد";
                        tmpresult.MessageId = null;
                        break;

                    case "error_long_request_uniqueid":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "طول کد یکتا بیشتر از جد مجاز است";
                        tmpresult.MessageId = null;
                        break;

                    //  شماره ارسال کننده غیر فعال می باشد
                    case "error_sender_number_is_disable":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "شماره ی ارسال کننده غیرفعال میباشد";
                        tmpresult.MessageId = null;
                        break;

                    //  شماره گیرنده وارد شده نا معتبر می باشد
                    case "error_number_format_error":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "فرمت شماره ی گیرنده مشکل دارد";
                        tmpresult.MessageId = null;
                        break;

                    //  شماره ارسال کنده احراز هویت نشده است
                    case "error_number_whois_error":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "شماره ی ارسال کننده احراز هویت نشده است";
                        tmpresult.MessageId = null;
                        break;

                    //  تعداد دریافت کنندگان برای ارسال پیامک در یک خط بیش از حد مجاز می باشد
                    case "error_sms_receiver_number_limit":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "تعداد گیرنده ها بیشتر از حد مجاز میباشد";
                        tmpresult.MessageId = null;
                        break;

                    //  ارسال در حال حاضر موقتا مسدود می باشد
                    case "error_sms_send_config_is_disable":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "ارسال از این پیش شماره موقتا غیر فعال میباشد";
                        tmpresult.MessageId = null;
                        break;

                    //  مشکل در محاسبه قیمت
                    case "error_sms_price_not_found_for_admin":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "هزینه ی اراسال پیامک مدیر مشخص نمیباشد";
                        tmpresult.MessageId = null;
                        break;

                    //  مشکل در محاسبه قیمت
                    case "error_sms_price_packageid_not_found_for_admin":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "پکیج قیمت مدیر یافت نشد";
                        tmpresult.MessageId = null;
                        break;

                    //  مشکل در محاسبه قیمت
                    case "error_sms_price_not_found_for_user":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "هزینه ی اراسال پیامک برای کاربر مشخص نمیباشد";
                        tmpresult.MessageId = null;
                        break;

                    case "error_credit_admin_error":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "شارژ مدیر کم است";
                        tmpresult.MessageId = null;
                        break;
                    case "error_credit_admin_empty_error":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "هزینه ی ارسال برای مدیر اشتباه محاسبه شده است";
                        tmpresult.MessageId = null;
                        break;
                    case "error_credit_error":
                        tmpresult.HasError = true;
                        tmpresult.ErrorMessage = "کمبود شارژ کاربر";
                        tmpresult.MessageId = null;
                        break;
                    // Any string not matched above is read as a numeric message ID.
                    // Convert.ToInt32 throws FormatException for non-numeric text and
                    // OverflowException beyond the int range, and neither is caught here.
                    default:
                        tmpresult.HasError = false;
                        tmpresult.MessageId = Convert.ToInt32(item);
                        break;
                }

                result.Add(tmpresult);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Treats epoch as seconds since midnight on the first day of 1970 UTC; for example, 86400
        /// gives the next day. The result uses the current culture's short date pattern and drops
        /// the time of day. Because the input is an int, only values up to int.MaxValue seconds can
        /// be passed.
        /// </summary>
        private string epoch2string(int epoch)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(epoch);
            return dateTime.ToShortDateString();
        }

        /// <summary>
        /// Returns an empty array whatever filters are passed, so callers receive no messages
        /// rather than null.
        /// </summary>
        public async Task<SmsMessage[]> GetInbox(string FromNumber = "", bool? IsRead = null, DateTime? FromDate = null, DateTime? ToDate = null)
        {
            List<SmsMessage> result = new List<SmsMessage>();
            string[] res = new string[0];
            if (res == null)
            {
                return null;
            }

            return result.ToArray();
        }



        /// <summary>
        /// Reports success with Status 1 for any ID, matching the success code used by the send
        /// methods, without querying the service.
        /// </summary>
        public async Task<MessageStatus> GetMessageStatus(long messageID)
        {
            return new MessageStatus()
            {
                HasError = false,
                Status = 1,
            };
        }

        /// <summary>
        /// The loop reads a new int array of length 10, so the result always holds ten entries with
        /// Status 0 and HasError false. The count does not follow messageIDs, e.g. three IDs still
        /// yield ten entries.
        /// </summary>
        public async Task<MessageStatus[]> GetMessagesStatus(long[] messageIDs)
        {
            // An empty messageIDs array is accepted here. A null array throws
            // ArgumentNullException from Select before any result is built.
            string[] arr = messageIDs.Select(l => l.ToString()).ToArray();
            int[] res = new int[10];
            List<MessageStatus> result = new List<MessageStatus>();

            foreach (int item in res)
            {
                result.Add(new MessageStatus()
                {
                    HasError = false,
                    Status = item,
                });
            }

            return result.ToArray();
        }
    }
}
