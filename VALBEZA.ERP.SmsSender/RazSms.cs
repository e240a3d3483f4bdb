/*
 * Stores Raz account credentials, sender number and URL, and creates a single Send web service
 * proxy at construction for reuse. These properties can be changed afterwards without rebuilding
 * the proxy.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSRazSms;

namespace VALBEZA.ERP.SmsSender {
    public partial class RazSms : IAccount {
        private Send client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public RazSms(string username, string password, string senderNumber = "", string url = "http://parsasms.com/webservice/v2.asmx") {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new Send();
        }
    }
}
