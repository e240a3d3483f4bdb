/*
 * Runs SmsSenderRepository against a real SQL Server process started through StandIn, with a
 * database built from the schema script. DatabaseFixture starts that server once per test class
 * and rewrites ConnectionManager's cached connection strings so every repository reaches it;
 * Dispose puts the strings back. Its Sql helper runs one scalar query, which the tests use both to
 * seed rows through Config and Message and to read them back after one repository call. Each test
 * uses its own operator names because rows from earlier tests stay in the shared database. The
 * rewrite changes static state that other test classes also read, and parallel runs are disabled
 * for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.Repository;
using VALBEZA.Framework.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALBEZA.Tests
{
    /// <summary>
    /// The SQL Server stand-in on a free port with a fresh database made by the schema script; the
    /// config's connection strings (read through ConnectionManager, as BaseRepository reads them) are
    /// pointed at it.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// The server process: its Port replaces the config's server address, and Dispose stops it.
        /// </summary>
        public readonly StandIn Server;
        /// <summary>
        /// Read after the rewrite, so it already names the running server; Sql opens every
        /// connection with it.
        /// </summary>
        public readonly string ConnectionString;

        public DatabaseFixture() : this(Path.Combine(StandIn.Root, "VALBEZA.ERP.SmsSender", "Model", "SmsSenderSchema.sql"))
        {
        }

        /// <summary>
        /// The server has to start before the strings are rewritten, because the new address needs
        /// its port.
        /// </summary>
        protected DatabaseFixture(string script)
        {
            // StandIn calls this builder inside its constructor, after Port and Folder are set.
            // The server therefore gets its port, a database file in its own temporary folder and
            // the script, with both paths quoted.
            Server = new StandIn("SqlServer", s => s.Port + " \"" + Path.Combine(s.Folder, "sms.db") + "\" \"" + script + "\"");
            PointConnectionsAt("127.0.0.1,14330", "127.0.0.1," + Server.Port);
            ConnectionString = ConnectionManager.GetDefaultConnection("<security-password>");
        }

        /// <summary>
        /// Changes the server of the connection strings ConnectionManager has read from the config,
        /// and makes the next repository read them again.
        /// </summary>
        static void PointConnectionsAt(string from, string to)
        {
            // Called first so that ConnectionManager has filled its private cache from the config
            // before that cache is edited.
            ConnectionManager.GetDefaultConnection("<security-password>");
            // The private static dictionary is reached by field name. If ConnectionManager renames
            // that field, GetField returns null and this line throws.
            var cache = (Dictionary<string, string>)typeof(ConnectionManager).GetField("_connectionStrings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The keys are copied to a list first, because assigning to the dictionary while
            // enumerating its live key collection throws.
            foreach (string name in cache.Keys.ToList())
                cache[name] = cache[name].Replace(from, to);
            // Clearing the cached model makes the next repository build it from the rewritten
            // strings instead of reusing one bound to the old address.
            BaseRepository.SmsModelBase = null;
            // Drops pooled connections so that no open connection to the previous address is
            // handed out after the switch.
            SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Returns the first column of the first row. The helpers pair an INSERT with SELECT
        /// SCOPE_IDENTITY() to get the new key in one call.
        /// </summary>
        public object Sql(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                object value = command.ExecuteScalar();
                // SQL NULL arrives as DBNull and is mapped to null, so tests can use Assert.Null.
                // ExecuteScalar itself returns null when no row comes back.
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// Restores the config's own address before stopping the server, so later readers of
        /// ConnectionManager see the strings as the config holds them.
        /// </summary>
        public void Dispose()
        {
            PointConnectionsAt("127.0.0.1," + Server.Port, "127.0.0.1,14330");
            Server.Dispose();
        }
    }

    /// <summary>
    /// xUnit shares one fixture among all tests of this class, so the database keeps every row the
    /// earlier tests added.
    /// </summary>
    public class RepositoryTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture db;

        public RepositoryTests(DatabaseFixture db) { this.db = db; }

        /// <summary>
        /// Adds a config row with fixed credentials and number 3000 and returns its identity.
        /// SCOPE_IDENTITY gives a decimal, hence Convert.ToInt64.
        /// </summary>
        private long Config(string operatorName)
        {
            return Convert.ToInt64(db.Sql("INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator) VALUES ('u', 'p', '3000', '" + operatorName + "') SELECT SCOPE_IDENTITY()"));
        }

        /// <summary>
        /// Adds a message planned for yesterday. expires is a SQL expression (tomorrow by default,
        /// "NULL" for none), and a null number becomes SQL NULL. PanelTemplateID 7 and VarJson {}
        /// let tests see that those columns come through.
        /// </summary>
        private long Message(long config, string number, string expires = "DATEADD(day, 1, GETDATE())", int withoutTimeLimit = 0)
        {
            return Convert.ToInt64(db.Sql("INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate, WithOutSendTimeLimit, PanelTemplateID, VarJson) VALUES ("
                + config + ", N'متن', " + (number == null ? "NULL" : "'" + number + "'") + ", DATEADD(day, -1, GETDATE()), " + expires + ", " + withoutTimeLimit + ", 7, '{}') SELECT SCOPE_IDENTITY()"));
        }

        [Fact]
        public void GetAllConfigByOperatorIdFindsTheOperatorsConfig()
        {
            Config("FindMe");
            var config = new SmsSenderRepository().GetAllConfigByOperatorId("FindMe");
            Assert.Equal("FindMe", config.SmsOperator);
            Assert.Equal("3000", config.SmsNumber);
            // An unknown operator gives null, not an exception.
            Assert.Null(new SmsSenderRepository().GetAllConfigByOperatorId("NoSuchOperator"));
        }

        [Fact]
        public void GetSMSMessagesReturnsValidPendingMessagesAndMarksBadNumbers()
        {
            // OtherOperator gets a matching message below, which must not appear, so the query is
            // shown to filter by operator.
            long config = Config("Pending11"), other = Config("OtherOperator");
            long valid = Message(config, "09121234567"), open = Message(config, "09351234567", "NULL");
            // Each of these is rejected under the default length: a number with letters, a
            // 15-digit number, and no number at all.
            long bad = Message(config, "0912-ABC"), longNumber = Message(config, "009891212345678"), none = Message(config, null);
            // The expired message is left out but keeps IsSended false, unlike the rejected
            // numbers.
            long expired = Message(config, "09121234567", "DATEADD(day, -1, GETDATE())");
            Message(other, "09121234567");

            List<SmsMessage> messages = new SmsSenderRepository().GetSMSMessages("Pending11");

            // The expected order puts open, which has no expiry, ahead of valid, although valid
            // was inserted first.
            Assert.Equal(new[] { open, valid }, messages.Select(m => m.MessageId));
            Assert.Equal("09351234567", messages[0].RecipientNumber);
            Assert.Equal(7, messages[0].PanelTemplateID);
            Assert.Equal("{}", messages[0].VarJson);
            // Rejected numbers get SmsNumber overwritten with a fixed marker text that has a
            // trailing space, and bad also gets IsSended set.
            Assert.Equal("نامعتبر ", db.Sql("SELECT SmsNumber FROM CRM.Sms WHERE Sms_ID = " + bad));
            Assert.Equal("نامعتبر ", db.Sql("SELECT SmsNumber FROM CRM.Sms WHERE Sms_ID = " + longNumber));
            Assert.Equal(true, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + bad));
            // A missing number gets a different marker text.
            Assert.Equal("شماره موبایل تنظیم نشده ", db.Sql("SELECT SmsNumber FROM CRM.Sms WHERE Sms_ID = " + none));
            Assert.Equal(false, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + expired));
            // Reading a valid message does not mark it sent; UpdateSendId does that.
            Assert.Equal(false, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + valid));
        }

        [Fact]
        public void GetSMSMessagesTakesFifteenDigitNumbersWhenAsked()
        {
            long config = Config("Pending15");
            long international = Message(config, "009891212345678"), local = Message(config, "09121234567");
            // The second argument is the accepted length. With "15" the 15-digit number passes,
            // and the 11-digit one is rejected and marked.
            var messages = new SmsSenderRepository().GetSMSMessages("Pending15", "15");
            Assert.Equal(international, messages.Single().MessageId);
            Assert.Equal("نامعتبر ", db.Sql("SELECT SmsNumber FROM CRM.Sms WHERE Sms_ID = " + local));
        }

        [Fact]
        public void OutsideTheHourWindowOnlyMessagesWithoutTimeLimitAreSent()
        {
            long config = Config("Window");
            long limited = Message(config, "09121234567"), unlimited = Message(config, "09121234568", withoutTimeLimit: 1);
            // Start and stop both at 0000 leave no open hours, so only the message flagged
            // WithOutSendTimeLimit comes back. The setting rows are global, hence the cleanup in
            // finally.
            db.Sql("INSERT INTO dbo.tblSysSetting (SettingKey, SettingValue) VALUES ('HourInSmsServiceActive', '1'), ('StartHourInSmsService', '0000'), ('StopHourInSmsService', '0000')");
            try
            {
                Assert.Equal(new[] { unlimited }, new SmsSenderRepository().GetSMSMessages("Window").Select(m => m.MessageId));
                // Stop 2400 opens the whole day, so both messages return, the unlimited one first.
                db.Sql("UPDATE dbo.tblSysSetting SET SettingValue = '2400' WHERE SettingKey = 'StopHourInSmsService'");
                Assert.Equal(new[] { unlimited, limited }, new SmsSenderRepository().GetSMSMessages("Window").Select(m => m.MessageId));
            }
            finally
            {
                // Clears the whole table so that later GetSMSMessages calls run without an hour
                // window.
                db.Sql("DELETE FROM dbo.tblSysSetting");
            }
        }

        [Fact]
        public void UpdateSendIdStoresTheGatewayIdOrResetsTheRow()
        {
            long config = Config("Update");
            long sent = Message(config, "09121234567"), failed = Message(config, "09121234568");
            // failed starts out as sent with a date, so the reset below has something to undo.
            db.Sql("UPDATE CRM.Sms SET IsSended = 1, SendDate = GETDATE() WHERE Sms_ID = " + failed);
            var repository = new SmsSenderRepository();
            repository.UpdateSendId(sent, 987654, true);
            // A failed send with no id sets IsSended back to false and SendDate to NULL, which
            // makes the message pending again.
            repository.UpdateSendId(failed, null, false);
            // The value comes back as a long, so the assertion holds only if SendID is stored as
            // bigint.
            Assert.Equal(987654L, db.Sql("SELECT SendID FROM CRM.Sms WHERE Sms_ID = " + sent));
            Assert.Equal(true, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + sent));
            Assert.NotNull(db.Sql("SELECT SendDate FROM CRM.Sms WHERE Sms_ID = " + sent));
            Assert.Equal(false, db.Sql("SELECT IsSended FROM CRM.Sms WHERE Sms_ID = " + failed));
            Assert.Null(db.Sql("SELECT SendDate FROM CRM.Sms WHERE Sms_ID = " + failed));
        }

        [Fact]
        public void SaveSmsConfigSavesTheTrackedConfig()
        {
            Config("Balance");
            var repository = new SmsSenderRepository();
            // Read through the same repository instance, so SaveSmsConfig writes back an entity
            // that this repository already tracks.
            var config = repository.GetAllConfigByOperatorId("Balance");
            config.RemainBalance = 12345;
            repository.SaveSmsConfig(config);
            Assert.Equal(12345m, db.Sql("SELECT RemainBalance FROM CRM.SmsConfig WHERE SmsOperator = 'Balance'"));
        }

        [Fact]
        public void SaveReceiveSMSCleansTextAndNumberAndSkipsRepeats()
        {
            long config = Config("Inbox");
            var repository = new SmsSenderRepository();
            // The text is trimmed, underscores, slashes, dots and backslashes become hyphens, and
            // the quote is dropped: " a_b/c.d\e'f\n " turns into a-b-c-d-ef. The leading 98
            // becomes 0, so 989121234567 is stored as 09121234567.
            repository.SaveReceiveSMS(" a_b/c.d\\e'f\n ", "989121234567", new DateTime(2026, 12, 14, 10, 30, 0), "Inbox", 55);
            // A repeat of inbox id 55 for the same operator is skipped, and empty text is not
            // stored either, so one row remains.
            repository.SaveReceiveSMS("again", "989121234567", DateTime.Now, "Inbox", 55);
            repository.SaveReceiveSMS("", "989121234567", DateTime.Now, "Inbox", 56);
            Assert.Equal(1, db.Sql("SELECT COUNT(*) FROM CRM.SmsReceive WHERE SmsOperator = 'Inbox'"));
            Assert.Equal("a-b-c-d-ef", db.Sql("SELECT SmsText FROM CRM.SmsReceive WHERE SmsInboxId = 55"));
            Assert.Equal("09121234567", db.Sql("SELECT MobileNumber FROM CRM.SmsReceive WHERE SmsInboxId = 55"));
            // The row is linked to the config of the named operator.
            Assert.Equal(config, db.Sql("SELECT SmsConfig_ID FROM CRM.SmsReceive WHERE SmsInboxId = 55"));
            Assert.Equal(new DateTime(2026, 12, 14, 10, 30, 0), db.Sql("SELECT SendDate FROM CRM.SmsReceive WHERE SmsInboxId = 55"));

            // a culture with another calendar still stores the receive date itself
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The default calendar of th-TH is the Thai Buddhist one, whose year number differs
            // from the Gregorian one.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            // The culture is restored in finally, so later tests format dates as before.
            try { repository.SaveReceiveSMS("thai", "09121234567", new DateTime(2026, 12, 14, 11, 0, 0), "Inbox", 57); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(new DateTime(2026, 12, 14, 11, 0, 0), db.Sql("SELECT SendDate FROM CRM.SmsReceive WHERE SmsInboxId = 57"));
        }
    }
}
