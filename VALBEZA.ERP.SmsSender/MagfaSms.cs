/*
 * Stores Magfa account settings and prepares a SOAP queue client that sends network credentials
 * with its requests.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSMagfa;
using System.Net;

namespace VALBEZA.ERP.SmsSender {
    public partial class MagfaSms : IAccount {
        private SoapSmsQueuableImplementationService client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public string Domain { get; set; }

        public MagfaSms(string username, string password, string domain, string senderNumber = "", string url = "http://sms.magfa.com/services/urn:SOAPSmsQueue?wsdl") {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            Domain = domain;

            // The credential captures Username and Password as they are at this point, so later
            // changes to those properties do not reach the client.
            client = new SoapSmsQueuableImplementationService();
            client.Credentials = new NetworkCredential(Username, Password);
            client.PreAuthenticate = true;
        }
    }
}
