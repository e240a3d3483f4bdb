/*
 * Exercises BaseRepository's static SQL helpers against the DatabaseFixture database. It covers
 * scalar reads, non-queries, table, data-set and schema fills, and table lookup by schema, along
 * with the empty answers each helper gives when the SQL fails and the server MAC lookup. Every
 * test starts from the two setting rows the constructor writes. Results are checked either through
 * the helpers themselves or through the fixture's own Sql call.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.Framework.Tools.Diagnostic;
using Xunit;

namespace VALBEZA.Tests
{
    // Reaches BaseRepository's protected ExistsTable as a repository of the project does.
    class ProbeRepository : BaseRepository
    {
        public bool Exists(string schema, string table) { return ExistsTable(schema, table); }
    }

    /// <summary>
    /// xUnit shares one DatabaseFixture across the class but builds a new instance, and so reruns
    /// the constructor, for every test.
    /// </summary>
    public class DatabaseHelperTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture db;

        public DatabaseHelperTests(DatabaseFixture db)
        {
            this.db = db;
            new ProbeRepository();
            // Clears tblSysSetting and inserts exactly A=1 and B=2, so each test sees two rows
            // whatever an earlier test inserted or updated.
            db.Sql("DELETE FROM dbo.tblSysSetting INSERT INTO dbo.tblSysSetting (SettingKey, SettingValue, SettingDesc) VALUES ('A', '1', N'یک'), ('B', '2', N'دو')");
        }

        /// <summary>
        /// Builds a fresh one-element list on each call, so separate calls never share a
        /// SqlParameter object.
        /// </summary>
        private static List<SqlParameter> Key(string key) => new List<SqlParameter> { new SqlParameter("@key", key) };

        [Fact]
        public void ScalarsReadTheFirstValue()
        {
            Assert.Equal("2", BaseRepository.ExecuteScalar("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'B'"));
            Assert.Equal("1", BaseRepository.ExecuteScalar("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", Key("A"), true));
            // COUNT(*) comes back as a boxed int, which equals 2 as an object because the
            // constructor left two rows.
            Assert.Equal(2, BaseRepository.ExecuteScalarObject("SELECT COUNT(*) FROM tblSysSetting"));
            Assert.Equal("دو", BaseRepository.ExecuteScalarQuery("SELECT SettingDesc FROM tblSysSetting WHERE SettingKey = @key", Key("B")));
            // no row gives ""
            Assert.Equal("", BaseRepository.ExecuteScalar("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'Z'"));
            Assert.Equal("", BaseRepository.ExecuteScalar("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", Key("Z")));
        }

        [Fact]
        public void NonQueriesChangeRows()
        {
            // ExecuteNonQuery answers true on success; the changes are then read back through the
            // fixture's connection rather than through the helper.
            Assert.True(BaseRepository.ExecuteNonQuery("UPDATE tblSysSetting SET SettingValue = '10' WHERE SettingKey = 'A'"));
            Assert.True(BaseRepository.ExecuteNonQuery("INSERT INTO tblSysSetting (SettingKey, SettingValue) VALUES (@key, '3')", Key("C")));
            Assert.Equal("10", db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'A'"));
            Assert.Equal("3", db.Sql("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = 'C'"));
        }

        [Fact]
        public void FillsReadTablesAndSchemas()
        {
            // The N prefix lets the Persian literal match row B, A matches by key, and ORDER BY
            // returns them as A then B.
            DataTable quoted = BaseRepository.Fill("SELECT SettingKey, SettingDesc FROM tblSysSetting WHERE SettingDesc = N'دو' OR SettingKey = 'A' ORDER BY SettingKey");
            Assert.Equal(new[] { "A", "B" }, quoted.Rows.Cast<DataRow>().Select(r => r["SettingKey"]));
            List<SqlParameter> keyB = Key("B");
            DataTable withParameters = BaseRepository.Fill("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", keyB);
            Assert.Equal("2", withParameters.Rows[0][0]);
            // the same parameter list serves another Fill and FillSchema
            Assert.Equal("2", BaseRepository.Fill("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", keyB).Rows[0][0]);
            // A SqlParameter can belong to only one command's parameter collection at a time, so
            // these repeated calls succeed only if each helper releases the parameters when it is
            // done.
            BaseRepository.FillSchema("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", keyB, out _, out _);
            Assert.Equal("2", BaseRepository.Fill("SELECT SettingValue FROM tblSysSetting WHERE SettingKey = @key", keyB).Rows[0][0]);

            // The batch holds two SELECTs and the names are given to the result sets in order, so
            // "Keys" gets the two key rows and "Count" one row holding 2.
            DataSet set = BaseRepository.FillDataSet("SELECT SettingKey FROM tblSysSetting SELECT COUNT(*) AS Total FROM tblSysSetting", "Keys", "Count");
            Assert.Equal(2, set.Tables["Keys"].Rows.Count);
            Assert.Equal(2, set.Tables["Count"].Rows[0]["Total"]);

            BaseRepository.FillSchema("SELECT SettingKey, SettingValue FROM tblSysSetting", out DataTable table, out DataTable schema);
            Assert.Equal(new[] { "SettingKey", "SettingValue" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(string), table.Columns[0].DataType);
            // The schema table holds one row per result column, so two columns give two rows.
            Assert.Equal(2, schema.Rows.Count);
        }

        [Fact]
        public void ExistsTableLooksUpSchemaAndTable()
        {
            var repository = new ProbeRepository();
            Assert.True(repository.Exists("CRM", "Sms"));
            Assert.True(repository.Exists("dbo", "tblSysSetting"));
            // The same table name under another schema is not found, so schema and table are
            // matched together.
            Assert.False(repository.Exists("dbo", "Sms"));
        }

        [Fact]
        public void SqlErrorsComeBackAsEmptyAnswers()
        {
            const string bad = "SELECT Missing FROM NoSuchTable";
            // Each helper answers a failed query with its own empty value: "" from the string
            // scalars, null from the object scalars, false from the non-queries, a table with no
            // columns, a data set with no tables and a null schema.
            Assert.Equal("", BaseRepository.ExecuteScalar(bad));
            Assert.Equal("", BaseRepository.ExecuteScalar(bad, new List<SqlParameter>()));
            Assert.Null(BaseRepository.ExecuteScalarObject(bad));
            Assert.Null(BaseRepository.ExecuteScalarQuery(bad, new List<SqlParameter>()));
            Assert.False(BaseRepository.ExecuteNonQuery(bad));
            Assert.False(BaseRepository.ExecuteNonQuery(bad, new List<SqlParameter>()));
            Assert.Equal(0, BaseRepository.Fill(bad).Columns.Count);
            Assert.Equal(0, BaseRepository.Fill(bad, new List<SqlParameter>()).Columns.Count);
            Assert.Equal(0, BaseRepository.FillDataSet(bad).Tables.Count);
            BaseRepository.FillSchema(bad, out DataTable table, out DataTable schema);
            Assert.Null(schema);
        }

        [Fact]
        public void ServerMacAddressIsThisMachinesNetworkCard()
        {
            // Formats each card's address as upper-case hex pairs joined by dashes, so bytes 10
            // and 255 give "0A-FF"; addresses that are not six bytes long are dropped.
            var cards = NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().GetAddressBytes())
                .Where(b => b.Length == 6)
                .Select(b => string.Join("-", b.Select(x => x.ToString("X2"))));
            // The server lookup must name one of this machine's cards, and two lookups must agree.
            Assert.Contains(ServerMethods.GetServerMacAddress(db.ConnectionString), cards);
            Assert.Equal(ServerMethods.GetServerMacAddress(db.ConnectionString), ServerMethods.GetServerMacAddress(db.ConnectionString));
        }
    }
}
