/*
 * Exercises the framework's helpers on small inputs: XML serialization, list-to-DataTable
 * conversion, deep cloning, Shamsi date parsing, and the date and currency formatters used through
 * string.Format. Contact is the sample type: a string, a nullable int and a list, three kinds of
 * member these helpers treat differently.
 */
using System;
using System.Collections.Generic;
using VALBEZA.Framework.Formating;
using VALBEZA.Framework.Tools.Common;
using VALBEZA.Framework.Tools.Data;
using VALBEZA.Framework.Tools.Shamsi;
using VALBEZA.Framework.Tools.Transform;
using Xunit;

namespace VALBEZA.Tests
{
    /// <summary>
    /// ObjectCloning.Clone depends on this attribute; cloning ToolsTests, which lacks it, throws
    /// ArgumentException.
    /// </summary>
    [Serializable]
    public class Contact
    {
        public string Name { get; set; }
        public int? Age { get; set; }
        public List<string> Numbers { get; set; }
    }

    public class ToolsTests
    {
        [Fact]
        public void XmlHelperRoundTrip()
        {
            string xml = XmlHelper.ObjectToXml(new Contact { Name = "علی", Age = 30, Numbers = new List<string> { "0912" } });
            var back = XmlHelper.Deserialize<Contact>(xml);
            Assert.Equal("علی", back.Name);
            Assert.Equal(30, back.Age);
            Assert.Equal("0912", back.Numbers[0]);
            // A null object gives an empty string and input that is not XML gives null, without an
            // exception.
            Assert.Equal("", XmlHelper.ObjectToXml(null));
            Assert.Null(XmlHelper.Deserialize<Contact>("<not xml"));
        }

        [Fact]
        public void ToDataTableTakesPropertiesAsColumns()
        {
            var table = new[] { new Contact { Name = "a", Age = 1 }, new Contact { Name = "b" } }.ToDataTable();
            // The table takes the element type's name, and the nullable int? property becomes an
            // int column.
            Assert.Equal("Contact", table.TableName);
            Assert.Equal(typeof(int), table.Columns["Age"].DataType);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(1, table.Rows[0]["Age"]);
            // A null Age is stored as DBNull.
            Assert.Equal(DBNull.Value, table.Rows[1]["Age"]);
        }

        [Fact]
        public void CloneIsADeepCopy()
        {
            var source = new Contact { Name = "a", Numbers = new List<string> { "1" } };
            var copy = ObjectCloning.Clone(source);
            copy.Numbers.Add("2");
            Assert.Equal("a", copy.Name);
            // The copy's added number leaves the source list with one item, so the list was
            // copied, not shared.
            Assert.Single(source.Numbers);
            Assert.Throws<ArgumentException>(() => ObjectCloning.Clone(new ToolsTests()));
        }

        [Fact]
        public void ShamsiDatesParseInBothForms()
        {
            DateTime dt = DateTime.MinValue;
            Exception error = null;
            // Both yyyyMMdd and yyyy/MM/dd are accepted. 1393/01/01 is 21 March 2014, and
            // 1403/12/30, the last day of a leap year, is 20 March 2025.
            Assert.True(DateHelper.TryParseShamshiToGregorianDate("13930101", ref dt, ref error));
            Assert.Equal(new DateTime(2014, 3, 21), dt);
            Assert.True(DateHelper.TryParseShamshiToGregorianDate("1403/12/30", ref dt, ref error));
            Assert.Equal(new DateTime(2025, 3, 20), dt);
            // Month 13 and text that is no date both fail. On failure dt keeps its last value and
            // error receives the exception.
            Assert.False(DateHelper.TryParseShamshiToGregorianDate("1393/13/01", ref dt, ref error));
            Assert.False(DateHelper.TryParseShamshiToGregorianDate("hello", ref dt, ref error));
            Assert.NotNull(error);
            Assert.Equal(new DateTime(2025, 3, 20), dt);
            // Today's date comes back as yyyy/MM/dd with a 13xx or 14xx year.
            Assert.Matches(@"^1[34]\d\d/\d\d/\d\d$", DateHelper.CurrentShamsiDate());
        }

        [Fact]
        public void DateFormatWritesShamsiDates()
        {
            // FD pads month and day to two digits, so 1393/2/5 becomes 1393/02/05. A DateTime is
            // converted to Shamsi first, and text that is no date is returned unchanged.
            Assert.Equal("1393/01/01", string.Format(new DateFormat(), "{0:FD}", "13930101"));
            Assert.Equal("1393/02/05", string.Format(new DateFormat(), "{0:FD}", "1393/2/5"));
            Assert.Equal("1393/01/01", string.Format(new DateFormat(), "{0:FD}", new DateTime(2014, 3, 21)));
            Assert.Equal("abc", string.Format(new DateFormat(), "{0:FD}", "abc"));
        }

        [Fact]
        public void CurrencyFormatGroupsDigits()
        {
            // FC strips existing commas and groups by thousands. A trailing + multiplies by 100
            // and - by 1000, so 12+ gives 1,200 and 12- gives 12,000; a lone - gives an empty
            // string.
            Assert.Equal("1,234,567", string.Format(new CurrencyFormat(), "{0:FC}", "1234567"));
            Assert.Equal("1,234", string.Format(new CurrencyFormat(), "{0:FC}", "1,23,4"));
            Assert.Equal("1,200", string.Format(new CurrencyFormat(), "{0:FC}", "12+"));
            Assert.Equal("12,000", string.Format(new CurrencyFormat(), "{0:FC}", "12-"));
            Assert.Equal("", string.Format(new CurrencyFormat(), "{0:FC}", "-"));
        }
    }
}
