/*
 * Stores Parsa account credentials, sender number and URL, and builds one v2 web service proxy at
 * construction, which the instance keeps. The proxy is created with no arguments, so it starts
 * from its own default settings.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSParsa;

namespace VALBEZA.ERP.SmsSender {
    public partial class ParsaSMS : IAccount {
        private v2 client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public ParsaSMS(string username, string password, string senderNumber = "", string url = "http://parsasms.com/webservice/v2.asmx") {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new v2();
        }
    }
}
