/*
 * Stores Sitesaz account settings and creates one Send web service proxy per instance. The
 * constructor parses Url into a Uri while building an endpoint address, so a null or malformed URL
 * makes construction throw before the proxy exists.
 */
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.WSSiteSaz;
using System;
using System.ServiceModel;

namespace VALBEZA.ERP.SmsSender
{
    public partial class SitesazSMS : IAccount
    {
        Send client;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string SenderNumber { get; set; }

        public SitesazSMS(string username, string password, string senderNumber = "", string url = "http://sms.sitesaz.ir/post/send.asmx")
        {
            Username = username;
            Password = password;
            SenderNumber = senderNumber;
            Url = url;
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
            EndpointAddress endpointAddress = new EndpointAddress(new Uri(Url));
            client = new Send();
        }
    }
}
