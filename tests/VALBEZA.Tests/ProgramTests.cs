using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace VALBEZA.Tests
{
    /// <summary>
    /// Runs the program (001) as a user does: its build copied beside the stand-ins' ports, its config
    /// changed as the test needs, started with mono.
    /// </summary>
    public class ProgramTests : IClassFixture<DatabaseFixture>, IClassFixture<GatewayFixture>
    {
        private readonly DatabaseFixture db;
        private readonly GatewayFixture gateway;
        private readonly string folder;

        public ProgramTests(DatabaseFixture db, GatewayFixture gateway)
        {
            this.db = db;
            this.gateway = gateway;
            folder = Path.Combine(db.Server.Folder, "program-" + Guid.NewGuid().ToString("N"));
            string build = Path.Combine(StandIn.Root, "VALBEZA.ERP.SmsSender.Service", "bin", "Debug", "net48");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(build))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        /// <summary>
        /// Empty until something has been logged.
        /// </summary>
        private string Log => File.Exists(Path.Combine(folder, "SmsErrLog.txt")) ? File.ReadAllText(Path.Combine(folder, "SmsErrLog.txt")) : "";

        private Process Start(string wsName, string autorunJob = "0", string period = "1")
        {
            string configFile = Path.Combine(folder, "VALBEZA.ERP.SmsSender.Service.exe.config");
            // The shipped config names fixed local ports, and plain text replacement swaps in the
            // fixtures' ports before the XML is parsed.
            XDocument config = XDocument.Parse(File.ReadAllText(configFile)
                .Replace("127.0.0.1:18080", "127.0.0.1:" + gateway.Gateway.Port).Replace("127.0.0.1,14330", "127.0.0.1," + db.Server.Port));
            // ToList takes a copy so settings can be removed inside the loop.
            foreach (XElement setting in config.Root.Element("appSettings").Elements("add").ToList())
            {
                string key = (string)setting.Attribute("key");
                // Only the three named keys change, and a null value removes the key so a case can
                // test a missing setting.
                string value = key == "WSName" ? wsName : key == "AutorunJob" ? autorunJob : key == "AutorunJobPeriodMinute" ? period : (string)setting.Attribute("value");
                if (value == null) setting.Remove(); else setting.SetAttributeValue("value", value);
            }
            config.Save(configFile);
            var start = new ProcessStartInfo("mono", "VALBEZA.ERP.SmsSender.Service.exe")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Returned without waiting, so a caller can keep a repeating process running.
            return Process.Start(start);
        }

        private string Run(string wsName, string autorunJob = "0", string period = "1")
        {
            using (Process process = Start(wsName, autorunJob, period))
            {
                string output = process.StandardOutput.ReadToEnd();
                // Output is read to the end first so the pipe cannot fill; the program must then
                // exit within two minutes, which with AutorunJob "0" is expected after one round.
                Assert.True(process.WaitForExit(120000));
                return output;
            }
        }

        private long Message(string operatorName, string number, string text)
        {
            // Takes the operator's SmsConfig_ID by name and plans the message a day ago with
            // expiry a day ahead, so it is due on the next run.
            return Convert.ToInt64(db.Sql("INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate) SELECT SmsConfig_ID, N'" + text + "', '"
                + number + "', DATEADD(day, -1, GETDATE()), DATEADD(day, 1, GETDATE()) FROM CRM.SmsConfig WHERE SmsOperator = '" + operatorName + "' SELECT SCOPE_IDENTITY()"));
        }

        private string[] Outbox(string text)
        {
            string file = Path.Combine(gateway.Gateway.Folder, "outbox.txt");
            // Matching the text between tabs keeps "round one" from matching a longer text, and a
            // missing outbox gives no lines.
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains("\t" + text + "\t")).ToArray() : new string[0];
        }

        private object SendId(long message) => db.Sql("SELECT SendID FROM CRM.Sms WHERE Sms_ID = " + message);

        [Fact]
        public void SendOnceSendsThePendingMessagesOfEachOperator()
        {
            db.Sql("INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator, SmsDomain) VALUES ('', 'KEY1', '3000', 'KavenegarSms', '"
                + gateway.Gateway.Url("/kavenegar/v1/APIKEY/sms/send.json?receptor=RECIEVER_NUMBER&sender=SENDER_NUMBER&message=TEXT") + "')");
            db.Sql("INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator) VALUES ('user', 'pass', '5000', 'MeliSMS')");
            long first = Message("KavenegarSms", "09121234567", "rest one"), second = Message("KavenegarSms", "09351234567", "rest two");
            long soap = Message("MeliSMS", "09191234567", "soap one");

            Run("KavenegarSms");
            Run("MeliSMS");

            Assert.Equal(long.Parse(Outbox("rest one").Single().Split('\t')[4]), SendId(first));
            Assert.Equal(long.Parse(Outbox("rest two").Single().Split('\t')[4]), SendId(second));
            Assert.Equal(long.Parse(Outbox("soap one").Single().Split('\t')[4]), SendId(soap));
            Assert.Equal(250m, db.Sql("SELECT RemainBalance FROM CRM.SmsConfig WHERE SmsOperator = 'MeliSMS'"));

            db.Sql("UPDATE CRM.SmsConfig SET SmsUsername = 'poor' WHERE SmsOperator = 'MeliSMS'");
            long refused = Message("MeliSMS", "09191234568", "refused one");
            Run("MeliSMS");
            Assert.Empty(Outbox("refused one"));
            Assert.Equal(false, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + refused));
            Assert.Null(SendId(refused));
            // The log line names the operator, message ID and number before the gateway's error,
            // and the stored balance stays at 250.
            Assert.Contains("MeliSMS message " + refused + " to 09191234568: Insufficient account balance.", Log);
            Assert.Equal(250m, db.Sql("SELECT RemainBalance FROM CRM.SmsConfig WHERE SmsOperator = 'MeliSMS'"));
        }

        [Fact]
        public void AnUnknownOperatorIsLoggedAndNothingIsSent()
        {
            db.Sql("INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator) VALUES ('u', 'p', '5000', 'NoSuchAdapter')");
            long message = Message("NoSuchAdapter", "09121234567", "never sent");
            Run("NoSuchAdapter");
            Assert.Contains("No SMS adapter for operator NoSuchAdapter", Log);
            Assert.Empty(Outbox("never sent"));
            Assert.Equal(false, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + message));
        }

        [Theory]
        [InlineData("2", "1", "invalid AutorunJob value")]
        [InlineData("1", "0", "invalid AutorunJobPeriodMinute value")]
        [InlineData("0", "abc", null)]
        [InlineData("0", null, null)]
        public void BadSettingsStopBeforeSending(string autorunJob, string period, string printed)
        {
            // The guard keeps one NavandSms config while the theory runs four times against the
            // shared database.
            db.Sql("IF NOT EXISTS (SELECT * FROM CRM.SmsConfig WHERE SmsOperator = 'NavandSms') INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator) VALUES ('user', 'pass', '5000', 'NavandSms')");
            // The text carries the case's values, so each case looks for its own outbox line.
            long message = Message("NavandSms", "09121234567", "bad settings " + autorunJob + period);
            string output = Run("NavandSms", autorunJob, period);
            // Invalid AutorunJob or period values print a message and stop; the other cases are
            // expected to leave something in the log instead.
            if (printed != null) Assert.Equal(printed, output.Trim());
            else Assert.NotEqual("", Log.Trim());
            Assert.Empty(Outbox("bad settings " + autorunJob + period));
            Assert.Null(SendId(message));
        }

        [Fact]
        public void SendEveryMinuteSendsMessagesAddedBetweenRounds()
        {
            db.Sql("INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator) VALUES ('user', 'pass', '5000', 'ParsaSMS')");
            Message("ParsaSMS", "09121234567", "round one");
            // AutorunJob "1" with a one-minute period keeps the program running and sending each
            // period.
            using (Process process = Start("ParsaSMS", "1", "1"))
            {
                try
                {
                    // Polls every 100 ms for up to 60 s for the first round.
                    for (int i = 0; i < 600 && Outbox("round one").Length == 0; i++) Thread.Sleep(100);
                    Assert.Single(Outbox("round one"));
                    long later = Message("ParsaSMS", "09121234568", "round two");
                    // The second message is added after the first round, so it waits for a later
                    // round, with up to 120 s allowed.
                    for (int i = 0; i < 1200 && SendId(later) == null; i++) Thread.Sleep(100);
                    Assert.Equal(long.Parse(Outbox("round two").Single().Split('\t')[4]), SendId(later));
                    // The first message must not be sent again in later rounds.
                    Assert.Single(Outbox("round one"));
                }
                finally
                {
                    // The repeating process never ends by itself, so it is killed even when an
                    // assertion fails.
                    process.Kill();
                }
            }
        }
    }
}
