// Stand-in for the IPE.SmsIrClient package (the sms.ir client, not served here): the members ssmssIR
// calls. It posts JSON with the API key in x-api-key to the base address of the app setting
// "SmsIrBaseAddress" (default the operator's), so a run can point it at stubs/SmsGateway.
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using IPE.SmsIrClient.Models.Requests;
using IPE.SmsIrClient.Models.Results;
using Newtonsoft.Json;

namespace IPE.SmsIrClient
{
    public class SmsIr
    {
        private readonly string apiKey;

        public SmsIr(string apiKey)
        {
            this.apiKey = apiKey;
        }

        public SmsIrResult<BulkSendResult> BulkSend(long lineNumber, string messageText, string[] mobiles)
        {
            return Post<BulkSendResult>("send/bulk", new { lineNumber, messageText, mobiles });
        }

        public SmsIrResult<VerifySendResult> VerifySend(string mobile, int templateId, VerifySendParameter[] parameters)
        {
            return Post<VerifySendResult>("send/verify", new { mobile, templateId, parameters });
        }

        private SmsIrResult<T> Post<T>(string path, object body)
        {
            string baseAddress = ConfigurationManager.AppSettings["SmsIrBaseAddress"] ?? "https://api.sms.ir/v1/";
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(baseAddress), path));
                request.Headers.Add("x-api-key", apiKey);
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult();
                string json = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                return JsonConvert.DeserializeObject<SmsIrResult<T>>(json);
            }
        }
    }
}
