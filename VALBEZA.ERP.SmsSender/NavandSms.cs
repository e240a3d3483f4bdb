/*
 * Stores Navand account settings in settable properties and creates one TextMessage web service
 * proxy in the constructor, which the instance keeps for its lifetime. The sender number defaults
 * to empty and the URL to a fixed Navand address.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSNavand;

namespace VALBEZA.ERP.SmsSender {
    public partial class NavandSms : IAccount {
        private TextMessage client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public NavandSms(string username, string password, string senderNumber = "", string url = "http://www.navand.ir/Webservices/TextMessage.asmx?wdl") {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            client = new TextMessage();
        }
    }
}
