/*
 * Tests that GenerateDatabase builds the SMS model's tables in a database that starts with only
 * the settings table, and records the model version and build date in tblSysSetting under Key. The
 * fixture creates that database once from a temporary script. The constructor drops the CRM tables
 * and clears the settings, so each test starts empty. The tests show that a stored version equal
 * to the model's skips all work, and that a different stored version upgrades only when the build
 * date is newer.
 */
using System;
using System.IO;
using VALBEZA.ERP.SmsSender.Model;
using VALBEZA.Framework.Security;
using Xunit;

namespace VALBEZA.Tests
{
    /// <summary>
    /// A database that holds only dbo.tblSysSetting.
    /// </summary>
    public class SettingsOnlyDatabaseFixture : DatabaseFixture
    {
        public SettingsOnlyDatabaseFixture() : base(Script()) { }

        static string Script()
        {
            // A new Guid in the name gives each fixture its own script file.
            string file = Path.Combine(Path.GetTempPath(), "settings-only-" + Guid.NewGuid().ToString("N") + ".sql");
            // SettingKey is the primary key, so each setting key has one row.
            File.WriteAllText(file, "CREATE TABLE dbo.tblSysSetting (DBName nvarchar(128) NULL, SettingKey varchar(100) NOT NULL PRIMARY KEY, SettingValue nvarchar(500) NULL, SettingDesc nvarchar(500) NULL)");
            return file;
        }
    }

    public class UpgradeTests : IClassFixture<SettingsOnlyDatabaseFixture>
    {
        private const string Key = "VALBEZA.Tests.dll.SmsModel";
        private readonly SettingsOnlyDatabaseFixture db;

        public UpgradeTests(SettingsOnlyDatabaseFixture db)
        {
            this.db = db;
            // xUnit runs this before each test. Sms and SmsReceive are dropped before SmsConfig,
            // because the first test shows two foreign keys that reference SmsConfig.
            db.Sql("DROP TABLE IF EXISTS CRM.Sms DROP TABLE IF EXISTS CRM.SmsConfig DROP TABLE IF EXISTS CRM.SmsReceive DELETE FROM dbo.tblSysSetting");
        }

        private static SmsModel Model() => new SmsModel(ConnectionManager.GetConnectionByName("SmsSender", "<security-password>", "Model.SmsSenderModel"));

        /// <summary>
        /// OBJECT_ID yields NULL for a missing object, so the count is 0 or 1.
        /// </summary>
        private bool TableExists(string name) => Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.objects WHERE object_id = OBJECT_ID('" + name + "')")) == 1;

        [Fact]
        public void GenerateDatabaseCreatesTheModelsTablesOnce()
        {
            // The time has seconds so the check below pins the stored format, e.g. 2026-01-02
            // 03:04:05.
            var built = new DateTime(2026, 1, 2, 3, 4, 5);
            DatabaseUpgradeByEdmxModel.GenerateDatabase(Model(), built);

            Assert.True(TableExists("CRM.Sms") && TableExists("CRM.SmsConfig") && TableExists("CRM.SmsReceive"));
            Assert.Equal(1, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('CRM.Sms') AND name = 'SendID'")));
            // the foreign keys of the new tables are added too
            Assert.Equal(2, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.foreign_keys WHERE referenced_object_id = OBJECT_ID('CRM.SmsConfig')")));
            Assert.NotNull(db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = '" + Key + "'"));
            // The build date is stored under the same key with the prefix DLLDATE.
            Assert.Equal("2026-01-02 03:04:05", db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'DLLDATE" + Key + "'"));

            db.Sql("DROP TABLE CRM.SmsReceive");
            // The stored version equals the model's, so a newer build still changes nothing: the
            // dropped table stays gone and the date keeps its first value.
            DatabaseUpgradeByEdmxModel.GenerateDatabase(Model(), built.AddDays(1));
            Assert.False(TableExists("CRM.SmsReceive"));
            Assert.Equal("2026-01-02 03:04:05", db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'DLLDATE" + Key + "'"));
        }

        [Fact]
        public void AChangedModelUpgradesOnlyFromANewerBuildAndAddsMissingColumns()
        {
            var built = new DateTime(2026, 1, 2);
            DatabaseUpgradeByEdmxModel.GenerateDatabase(Model(), built);
            string version = (string)db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = '" + Key + "'");
            // Dropping two columns and overwriting the stored version makes the database look like
            // an older model.
            db.Sql("ALTER TABLE CRM.SmsReceive DROP COLUMN SmsInboxId ALTER TABLE CRM.SmsConfig DROP COLUMN SmsDomain UPDATE tblSysSetting SET SettingValue = 'older model' WHERE SettingKey = '" + Key + "'");

            // Same build date as stored, so no upgrade runs.
            DatabaseUpgradeByEdmxModel.GenerateDatabase(Model(), built);
            Assert.Equal(0, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('CRM.SmsReceive') AND name = 'SmsInboxId'")));
            Assert.Equal(0, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('CRM.SmsConfig') AND name = 'SmsDomain'")));
            Assert.Equal("older model", db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = '" + Key + "'"));

            // A newer build triggers the upgrade, which re-adds the dropped columns and writes the
            // model's version back.
            DatabaseUpgradeByEdmxModel.GenerateDatabase(Model(), built.AddDays(1));
            Assert.Equal(1, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('CRM.SmsReceive') AND name = 'SmsInboxId'")));
            Assert.Equal(1, Convert.ToInt32(db.Sql("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('CRM.SmsConfig') AND name = 'SmsDomain'")));
            Assert.Equal(version, db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = '" + Key + "'"));
        }
    }
}
