using System;
using System.IO;
using System.Linq;
using VALBEZA.ERP.SmsSender;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.Framework.Tools.WebServices;
using Xunit;

namespace VALBEZA.Tests
{
    public class GatewayFixture : IDisposable
    {
        public readonly StandIn Gateway;

        public GatewayFixture()
        {
            // The web-service clients make Mono's System.Web take over the configuration, which in the
            // test host no longer finds the test's config: ConnectionManager reads and keeps it first.
            Framework.Security.ConnectionManager.GetDefaultConnection("<security-password>");
            // Confirms the configuration was read and kept before any web-service client is
            // created.
            Assert.NotNull(Framework.Security.ConnectionManager.HashedSecurityPassword);
            Gateway = new StandIn("SmsGateway", g =>
            {
                // Each line gives an operator, a user or "-" for key-only adapters, a password or
                // key, and a balance. The credit test reads back the 250, and the "poor" user with
                // 0 is the one refused for insufficient balance.
                File.WriteAllLines(Path.Combine(g.Folder, "accounts.txt"), new[]
                {
                    "kavenegar - KEY1 100", "asanak user pass 100", "smartweb user pass 100", "smsir - SMSIRKEY 100",
                    "meli user pass 250", "raz user pass 100", "sitesaz user pass 100", "parsa user pass 100",
                    "navand user pass 75", "magfa user pass 100", "hostiran user pass 100", "meli poor pass 0",
                });
                return g.Port + " \"" + Path.Combine(g.Folder, "accounts.txt") + "\" \"" + Path.Combine(g.Folder, "outbox.txt") + "\"";
            });
            foreach (var service in new[] { "WSMeliPayamakSend_Send:meli/post/send.asmx", "WSRazSms_Send:raz/post/send.asmx",
                "WSSiteSaz_Send:sitesaz/post/send.asmx", "WSParsa_v2:parsa/v2.asmx", "WSNavand_TextMessage:navand/TextMessage.asmx",
                "WSMagfa_SoapSmsQueuableImplementationService:magfa/services/urn:SOAPSmsQueue", "WSHostIran_SmsWebService:hostiran/index.php" })
            {
                // Splits at the first colon only, so the queue service's path keeps its "urn:"
                // part whole.
                string[] parts = service.Split(new[] { ':' }, 2);
                StandIn.SetWebServiceUrl("VALBEZA_ERP_SmsSender_" + parts[0], Gateway.Url("/" + parts[1]));
            }
        }

        /// <summary>
        /// Reads the whole file and takes the last line, so it must be called right after the send
        /// it checks; an empty outbox makes Last throw.
        /// </summary>
        public string LastOutboxLine()
        {
            return File.ReadAllLines(Path.Combine(Gateway.Folder, "outbox.txt")).Last();
        }

        public void Dispose() { Gateway.Dispose(); }
    }

    public class GatewayTests : IClassFixture<GatewayFixture>
    {
        private readonly GatewayFixture fixture;

        public GatewayTests(GatewayFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Blocks on the send task, then expects the newest outbox line to begin with the operator,
        /// the sender every adapter here is built with, the fixed recipient and the text. Its fifth
        /// field, parsed as a long, must equal the result's MessageId.
        /// </summary>
        private SendMessageResult SendAndCheckOutbox(IAccount account, string operatorName, string sender = "3000123")
        {
            SendMessageResult result = account.SendMessage("09121234567", "سلام دنیا", 0, null).Result;
            Assert.False(result.HasError, result.ErrorMessage);
            string[] line = fixture.LastOutboxLine().Split('\t');
            Assert.Equal(new[] { operatorName, sender, "09121234567", "سلام دنیا" }, line.Take(4));
            Assert.Equal(long.Parse(line[4]), result.MessageId);
            return result;
        }

        /// <summary>
        /// A refused send must carry no MessageId and exactly the given error text.
        /// </summary>
        private static void AssertError(SendMessageResult result, string message)
        {
            Assert.True(result.HasError);
            Assert.Null(result.MessageId);
            Assert.Equal(message, result.ErrorMessage);
        }

        [Fact]
        public void KavenegarSendsThroughItsUrlTemplate()
        {
            string template = fixture.Gateway.Url("/kavenegar/v1/APIKEY/sms/send.json?receptor=RECIEVER_NUMBER&sender=SENDER_NUMBER&message=TEXT");
            SendAndCheckOutbox(new KavenegarSms("", "KEY1", "3000123", template), "kavenegar");
            SendMessageResult refused = ((IAccount)new KavenegarSms("", "WRONG", "3000123", template)).SendMessage("09121234567", "x", 0, null).Result;
            Assert.True(refused.HasError);
            Assert.Equal("کلید API نامعتبر است", refused.ErrorMessage);
        }

        [Fact]
        public void AsanakSendsAMultipartForm()
        {
            string url = fixture.Gateway.Url("/asanak/v1/sms/send");
            SendAndCheckOutbox(new AsanakSms("user", "pass", "3000123", url), "asanak");
            SendMessageResult refused = ((IAccount)new AsanakSms("user", "bad", "3000123", url)).SendMessage("09121234567", "x", 0, null).Result;
            Assert.True(refused.HasError);
            Assert.Equal("نام کاربری یا رمز عبور اشتباه است", refused.ErrorMessage);
        }

        [Fact]
        public void SmartWebSendsAndMapsItsCodes()
        {
            // This adapter takes host and port as separate strings instead of a URL, and its
            // sender number is set after construction.
            IAccount account = new SmartWeb("127.0.0.1", fixture.Gateway.Port.ToString(), "user", "pass") { SenderNumber = "3000123" };
            SendAndCheckOutbox(account, "smartweb");
            AssertError(new SmartWeb("127.0.0.1", fixture.Gateway.Port.ToString(), "user", "bad").SendMessageAs("09121234567", "x"),
                "Invalid value in username or password field");
            AssertError(((SmartWeb)account).SendMessageAs("0912", "x"), "Invalid Destinationdefault");
        }

        [Fact]
        public void SmsIrSendsPlainAndTemplateMessages()
        {
            IAccount account = new ssmssIR("", "SMSIRKEY", "", "3000123");
            // The base address is set only after the account is built, so the send works only if
            // the adapter reads the setting when sending.
            StandIn.SetAppSetting("SmsIrBaseAddress", fixture.Gateway.Url("/smsir/v1/"));
            SendAndCheckOutbox(account, "smsir");
            // With template 100 and empty text, the JSON parameters are sent instead, and the
            // outbox line ends with "template 100: CODE=1234" and the new id.
            SendMessageResult template = account.SendMessage("09121234567", "", 100, "{\"CODE\":\"1234\"}").Result;
            Assert.False(template.HasError, template.ErrorMessage);
            Assert.EndsWith("template 100: CODE=1234\t" + template.MessageId, fixture.LastOutboxLine());
            Assert.Equal("کلید وب سرویس نامعتبر است", new ssmssIR("", "BAD", "", "3000123").SendMessage("09121234567", "x", 0, null).Result.ErrorMessage);
            // The three-argument constructor leaves out the sender number, and that send must
            // fail.
            Assert.True(new ssmssIR("", "SMSIRKEY", "").SendMessage("09121234567", "x", 0, null).Result.HasError);
        }

        [Fact]
        public void SmsIrLocalMembersAnswerWithoutTheGateway()
        {
            IAccount account = new ssmssIR("", "SMSIRKEY", "", "3000123");
            // Pins the fixed answers of these members: one result per recipient with MessageId 0,
            // an empty inbox, status 1, and ten statuses for a single id.
            var results = account.SendMessages(new[] { "0912", "0935" }, "x").Result;
            Assert.Equal(2, results.Length);
            Assert.All(results, r => Assert.Equal(0, r.MessageId));
            Assert.Empty(account.GetInbox().Result);
            Assert.Equal(1, account.GetMessageStatus(5).Result.Status);
            Assert.Equal(10, account.GetMessagesStatus(new long[] { 5 }).Result.Length);
        }

        [Fact]
        public void MeliSmsReadsCreditAndSendsThroughThePanel()
        {
            IAccount account = new MeliSMS("user", "pass", "3000123");
            Assert.Equal(250m, account.GetCredit().Result.Credit);
            SendAndCheckOutbox(account, "meli");
            // The credit and send paths give differently worded errors for the same bad password,
            // and each is compared exactly.
            Assert.Equal("UserName Or Password Is incorrect", ((IAccount)new MeliSMS("user", "bad")).GetCredit().Result.ErrorMessage);
            AssertError(((IAccount)new MeliSMS("user", "bad", "3000123")).SendMessage("09121234567", "x", 0, null).Result, "Username or Password is incorrect.");
            AssertError(account.SendMessage("09121234567", "", 0, null).Result, "Message text is empty.");
            AssertError(account.SendMessage("0912", "x", 0, null).Result, "Invalid recipient number.");
            AssertError(((IAccount)new MeliSMS("poor", "pass", "3000123")).SendMessage("09121234567", "x", 0, null).Result, "Insufficient account balance.");
        }

        [Theory]
        [InlineData("raz")]
        [InlineData("sitesaz")]
        [InlineData("parsa")]
        [InlineData("navand")]
        [InlineData("magfa")]
        [InlineData("hostiran")]
        public void SoapAdaptersReadCreditAndSend(string name)
        {
            // Builds the adapter named by the case with a given password, so one type is tried
            // with good and bad credentials; only the queue adapter also takes a domain.
            Func<string, IAccount> adapter = password =>
                name == "raz" ? new RazSms("user", password, "3000123")
                : name == "sitesaz" ? new SitesazSMS("user", password, "3000123")
                : name == "parsa" ? new ParsaSMS("user", password, "3000123")
                : name == "navand" ? new NavandSms("user", password, "3000123")
                : name == "magfa" ? new MagfaSms("user", password, "domain", "3000123")
                : (IAccount)new HostIran("user", password, "3000123");
            IAccount account = adapter("pass");
            Assert.True(account.GetCredit().Result.Credit > 0);
            SendAndCheckOutbox(account, name);
            SendMessageResult refused = adapter("bad").SendMessage("09121234567", "x", 0, null).Result;
            Assert.True(refused.HasError);
            Assert.NotEmpty(refused.ErrorMessage);
            Assert.True(account.SendMessage("0912", "x", 0, null).Result.HasError);
        }

        [Fact]
        public void NavandErrorCodesComeBackAsMessages()
        {
            IAccount account = new NavandSms("user", "pass", "3000123");
            AssertError(new NavandSms("user", "bad", "3000123").SendMessageAs("09121234567", "x"), "Username or Password is incorrect.");
            // A text of a single space counts as empty.
            AssertError(account.SendMessage("09121234567", " ", 0, null).Result, "Message text is empty.");
            AssertError(account.SendMessage("0912", "x", 0, null).Result, "Invalid recipient number.");
            Assert.Equal("Username or Password is incorrect.", ((IAccount)new NavandSms("user", "bad")).GetCredit().Result.ErrorMessage);
        }

        [Fact]
        public void RuntimeServicesImportsTheServiceAndCallsIt()
        {
            string url = fixture.Gateway.Url("/navand/TextMessage.asmx");
            // GetMethods imports the service description from the URL at run time; the names are
            // sorted so the comparison ignores their order.
            Assert.Equal(new[] { "GetRemainedTickets", "SendSingle" }, RuntimeServices.GetMethods(url).Select(m => m.Name).OrderBy(n => n));
            var table = RuntimeServices.GetResult(url, "SendSingle", new object[] { "user", "pass", "09121234567", "از وب سرویس", "3000123" });
            Assert.Equal(long.Parse(fixture.LastOutboxLine().Split('\t')[4]), table.Rows[0]["Value"]);
            Assert.Equal(-1L, RuntimeServices.GetResult(url, "GetRemainedTickets", new object[] { "user", "bad" }).Rows[0]["Value"]);
            // no result and an empty jagged array give an empty table
            Assert.Equal(0, RuntimeServices.ConvertToDataTable(null).Rows.Count);
            Assert.Equal(0, RuntimeServices.ConvertToDataTable(new long[0][]).Rows.Count);
            // a description with no SOAP 1.2 binding is refused with its import warnings
            string soap11 = Path.Combine(fixture.Gateway.Folder, "soap11.wsdl");
            // The description declares no bindings at all, so the import has nothing to generate
            // from.
            File.WriteAllText(soap11, "<wsdl:definitions xmlns:wsdl=\"http://schemas.xmlsoap.org/wsdl/\" targetNamespace=\"http://tempuri.org/\"/>");
            // The refusal surfaces as InvalidOperationException with the NoCodeGenerated warning
            // name in its message.
            Assert.Contains("NoCodeGenerated", Assert.Throws<InvalidOperationException>(() => RuntimeServices.GetMethods(new Uri(soap11).AbsoluteUri)).Message);
        }
    }

    static class AccountExtensions
    {
        public static SendMessageResult SendMessageAs(this IAccount account, string to, string text)
        {
            return account.SendMessage(to, text, 0, null).Result;
        }
    }
}
