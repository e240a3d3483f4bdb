/*
 * Each test instance copies the SmsSender build into a fresh folder, compiles the harness against
 * it, and writes a config naming the MIS connection on the fixture's server. Run starts the
 * harness under mono with a command word and its arguments, then returns the printed lines. Tests
 * seed tblSms, tblSmsOperator or tblSysSetting through the fixture and read the effects back the
 * same way.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace VALBEZA.Tests
{
    /// <summary>
    /// MISRepository reads the running program's own config (Application.ExecutablePath): the tests
    /// run it in a small program compiled here, whose config names the MIS connection.
    /// </summary>
    public class MisRepositoryTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// "send" passes its two numbers to UpdateSend in reverse order, so Run("send", "12",
        /// "4321") calls UpdateSend(true, 4321, 12). "sendid" reaches the non-public UpdateSendId
        /// by reflection, passing a null id and false when no second number is given.
        /// </summary>
        private const string Program = @"
using System;
using System.Reflection;
using VALBEZA.ERP.SmsSender.Repository;
static class Harness
{
    static void Main(string[] a)
    {
        var repository = new MISRepository();
        switch (a[0])
        {
            case ""messages"": foreach (var m in repository.GetSMSMessages(a[1])) Console.WriteLine(m.MessageId + ""|"" + m.RecipientNumber + ""|"" + m.MessageText); break;
            case ""send"": repository.UpdateSend(true, int.Parse(a[2]), int.Parse(a[1])); break;
            case ""sendid"": typeof(MISRepository).GetMethod(""UpdateSendId"", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, new object[] { long.Parse(a[1]), a.Length > 2 ? (long?)long.Parse(a[2]) : null, a.Length > 2 }); break;
            case ""save"": var c = new VALBEZA.ERP.SmsSender.Model.SmsConfig(); c.RemainBalance = decimal.Parse(a[2]); repository.SaveSmsConfig(c, a[1]); break;
            case ""settings"": foreach (System.Data.DataRow r in repository.GetSysSetting().Rows) Console.WriteLine(r[""SettingKey""] + ""|"" + r[""SettingValue""]); break;
            case ""config"": var config = repository.GetAllConfigByOperatorId(a[1]); Console.WriteLine(config.SmsUsername + ""|"" + config.SmsPassword + ""|"" + config.SmsNumber); break;
            case ""log"": MISRepository.WriteLog(a[1]); break;
        }
    }
}";
        private readonly DatabaseFixture db;
        private readonly string folder;

        public MisRepositoryTests(DatabaseFixture db)
        {
            this.db = db;
            // A GUID-named folder per test instance keeps each harness and its log file apart.
            folder = Path.Combine(db.Server.Folder, "mis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string library = Path.Combine(StandIn.Root, "VALBEZA.ERP.SmsSender", "bin", "Debug", "net48");
            // Copying every library DLL lets the harness load the repository and its dependencies
            // from its own folder.
            foreach (string file in Directory.GetFiles(library, "*.dll"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll", "System.Configuration.dll", Path.Combine(folder, "VALBEZA.ERP.SmsSender.dll"), Path.Combine(folder, "EntityFramework.dll") })
            {
                GenerateExecutable = true,
                OutputAssembly = Path.Combine(folder, "Harness.exe"),
            };
            CompilerResults results = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(parameters, Program);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
            // The file is named after the executable so the runtime loads it as the harness's
            // config.
            File.WriteAllText(Path.Combine(folder, "Harness.exe.config"), @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings><add key=""SelectedConnection"" value=""MIS"" /><add key=""Log"" value=""1"" /></appSettings>
  <connectionStrings><add name=""MIS"" connectionString=""Data Source=127.0.0.1," + db.Server.Port + @";Initial Catalog=MIS;user id=bWlz;password=bWlz;"" /></connectionStrings>
</configuration>");
        }

        private string[] Run(params string[] args)
        {
            // Each argument is quoted so text with spaces, such as "a line", stays a single
            // argument.
            var start = new ProcessStartInfo("mono", "Harness.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Output is read to the end before waiting, so a full pipe cannot stall the
                // harness.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private int Sms(int operatorId, string number, int phone = 0)
        {
            // Inserts a row expiring a day from now, with phone ID 0 unless one is given, and
            // returns its new ID from SCOPE_IDENTITY.
            return Convert.ToInt32(db.Sql("INSERT INTO tblSms (SMSText, SMSNumber, OperatorID, PhoneID, Expire_Date) VALUES (N'متن', '" + number + "', " + operatorId + ", " + phone + ", DATEADD(day, 1, GETDATE())) SELECT SCOPE_IDENTITY()"));
        }

        private object Column(string column, int id) => db.Sql("SELECT " + column + " FROM tblSms WHERE ID = " + id);

        [Fact]
        public void GetSMSMessagesSendsWhenTheBalanceIsAboveAThousand()
        {
            // The balances sit either side of the rule: 5000 is above 1000, while exactly 1000 is
            // not.
            int rich = Convert.ToInt32(db.Sql("INSERT INTO tblSmsOperator (Description, RemainBalance) VALUES ('Rich', 5000) SELECT SCOPE_IDENTITY()"));
            int poor = Convert.ToInt32(db.Sql("INSERT INTO tblSmsOperator (Description, RemainBalance) VALUES ('Poor', 1000) SELECT SCOPE_IDENTITY()"));
            // The rows are a valid message, one whose phone ID 77 is then blacklisted, one with a
            // four-digit number, and one under the poor operator.
            int valid = Sms(rich, "09121234567"), blocked = Sms(rich, "09121234568", 77), invalid = Sms(rich, "0912"), waiting = Sms(poor, "09121234567");
            db.Sql("INSERT INTO tblSmsPhoneBookBlackList (PhoneID) VALUES (77)");

            // Only the valid message is returned; it gets IsDeliver 997, Sended and this machine's
            // name. The blacklisted one gets 1000, and the invalid one has its number replaced by
            // the error text.
            Assert.Equal(new[] { valid + "|09121234567|متن" }, Run("messages", "Rich"));
            Assert.Equal(997, Column("IsDeliver", valid));
            Assert.Equal(true, Column("Sended", valid));
            Assert.Equal(Environment.MachineName, Column("HostName", valid));
            Assert.Equal(1000, Column("IsDeliver", blocked));
            Assert.Equal("شماره موبایل نامعتبر ", Column("SMSNumber", invalid));

            Assert.Empty(Run("messages", "Poor"));
            Assert.Null(Column("Sended", waiting));
        }

        [Fact]
        public void UpdateSendAndUpdateSendIdStoreTheGatewayId()
        {
            int first = Sms(1, "09121234567"), second = Sms(1, "09121234568"), refused = Sms(1, "09121234569");
            Run("send", first.ToString(), "4321");
            Run("sendid", second.ToString(), "8765");
            // Without a gateway ID the message is recorded with Sended false.
            Run("sendid", refused.ToString());
            Assert.Equal(4321L, Column("SendID", first));
            Assert.Equal(8765L, Column("SendID", second));
            Assert.Equal(true, Column("Sended", second));
            Assert.Equal(false, Column("Sended", refused));
        }

        [Fact]
        public void OperatorSettingsAndBalanceLiveInTheLegacyTables()
        {
            db.Sql("DELETE FROM tblSysSetting INSERT INTO tblSysSetting (SettingKey, SettingValue) VALUES ('MagfaSmsUserSms', 'mu'), ('MagfaSmsPasswordSms', 'mp'), ('MagfaSmsNumberSms', '3000'), ('Other', 'x')");
            // The unrelated "Other" key is left out, and the lines are sorted so the comparison
            // ignores row order.
            Assert.Equal(new[] { "MagfaSmsNumberSms|3000", "MagfaSmsPasswordSms|mp", "MagfaSmsUserSms|mu" }, Run("settings").OrderBy(l => l));
            // The operator name followed by UserSms, PasswordSms and NumberSms supplies the
            // username, password and number.
            Assert.Equal(new[] { "mu|mp|3000" }, Run("config", "MagfaSms"));

            Run("save", "NewOperator", "2500");
            Assert.Equal(2500m, db.Sql("SELECT RemainBalance FROM tblSmsOperator WHERE Description = 'NewOperator'"));
            Run("save", "NewOperator", "2400");
            // Saving the same operator again updates its row rather than adding one.
            Assert.Equal(1, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM tblSmsOperator WHERE Description = 'NewOperator'")));
            Assert.Equal(2400m, db.Sql("SELECT RemainBalance FROM tblSmsOperator WHERE Description = 'NewOperator'"));

            Run("log", "a line");
            Assert.Equal("a line", File.ReadAllText(Path.Combine(folder, "SmsErrLog.txt")).Trim());
        }
    }
}
