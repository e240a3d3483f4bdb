/*
 * Checks BaseRepository's built-in catalogs, its SQL type-name parsing, its per-type value
 * validation and the SmsSender cipher, all without a database or gateway.
 */
using System.Data;
using System.Linq;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.Framework.CommonTypes;
using Xunit;

namespace VALBEZA.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void CatalogsListTheirEntries()
        {
            var types = BaseRepository.GetColDataTypes();
            // The catalog is built once and handed out again, so both calls return the same list.
            Assert.Same(types, BaseRepository.GetColDataTypes());
            Assert.Equal(ColDataTypeStrongTypes.PersianDate, types.Single(t => t.TypeTitleID == 2).StrongType);
            Assert.True(types.Single(t => t.TypeTitleID == 7).IsCalculated);
            Assert.Equal(7, BaseRepository.GetRegexDataTypes().Count);
            Assert.Equal("Email", BaseRepository.GetNotifyType(2).TypeTitle);
            // An unknown id gives null instead of throwing.
            Assert.Null(BaseRepository.GetNotifyType(9));
            Assert.Equal(new[] { "EN", "FA", "AR" }, BaseRepository.GetColLanguages().Select(l => l.LangTitle));
            Assert.Equal(4, BaseRepository.GetDownLoadType().Count);
            Assert.Equal(3, BaseRepository.GetUploadType().Count);
            Assert.Equal("CheckSumControl", BaseRepository.GetGroupTypes()[2].GroupTypeTitle);
            var between = BaseRepository.GetCollConditionTypes().Single(c => c.ConditionID == 16);
            Assert.Equal(ComparisonTerms.Between, between.ComparisonTerm);
            Assert.Equal("", between.ConditionOperator);
        }

        [Fact]
        public void SqlTypeNamesMapToSqlDbType()
        {
            var repository = new BaseRepository();
            // Names are matched without regard to case, and a size suffix such as "(max)" or
            // "(50)" is ignored.
            Assert.Equal(SqlDbType.NVarChar, repository.GetSqlType("NVarChar"));
            Assert.Equal(SqlDbType.VarBinary, repository.GetSqlType("varbinary(max)"));
            Assert.Equal(SqlDbType.Variant, repository.GetSqlType("variant"));
            Assert.Equal(SqlDbType.VarChar, repository.GetSqlType("varchar(50)"));
        }

        /// <summary>
        /// One code accepts "TRUE" but not "1", and one takes Gregorian or slashed Persian dates
        /// while another takes only eight-digit ones. Times stop before "24:00", a smaller integer
        /// code refuses the long maximum the larger accepts, and an unknown code such as 9999
        /// accepts anything.
        /// </summary>
        [Theory]
        [InlineData(104, "TRUE", true)]
        [InlineData(104, "1", false)]
        [InlineData(61, "2014-03-21", true)]
        [InlineData(61, "1393/01/01", true)]
        [InlineData(61, "not a date", false)]
        [InlineData(2, "13930101", true)]
        [InlineData(2, "2014-03-21", false)]
        [InlineData(41, "13:45", true)]
        [InlineData(41, "9:30", true)]
        [InlineData(41, "24:00", false)]
        [InlineData(106, "12.5", true)]
        [InlineData(60, "12,5x", false)]
        [InlineData(62, "1e3", true)]
        [InlineData(127, "9223372036854775807", true)]
        [InlineData(56, "9223372036854775807", false)]
        [InlineData(167, "anything", true)]
        [InlineData(9999, "anything", true)]
        public void ValidateTypeValueChecksEachTypeFamily(int type, string value, bool valid)
        {
            Assert.Equal(valid, BaseRepository.ValidateTypeValue(type, value));
        }

        [Fact]
        public void SmsSenderCipherRoundTripsWithItsKeyOnly()
        {
            // Text encrypted with a key comes back only with that same key, in both the Base64 and
            // plain forms; a different key yields null rather than garbled text.
            string encrypted = ERP.SmsSender.Cipher.EncryptBase64("09121234567", "KEY_PLACEHOLDER");
            Assert.Equal("09121234567", ERP.SmsSender.Cipher.DecryptBase64(encrypted, "KEY_PLACEHOLDER"));
            Assert.Equal("abc", ERP.SmsSender.Cipher.Decrypt(ERP.SmsSender.Cipher.Encrypt("abc", "KEY_PLACEHOLDER"), "KEY_PLACEHOLDER"));
            Assert.Null(ERP.SmsSender.Cipher.DecryptBase64(encrypted, "another key"));
            Assert.Null(ERP.SmsSender.Cipher.Encrypt("abc", ""));
        }
    }
}
