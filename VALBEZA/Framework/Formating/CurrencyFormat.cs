using System;
using System.Linq;

namespace VALBEZA.Framework.Formating
{
    /// <summary>
    /// "FC": the digits of the value grouped by thousands, "1234567" giving "1,234,567". As in price
    /// entry, a '+' after the digits adds "00" and a '-' adds "000", so "12+" gives "1,200". A value
    /// with no digits gives "".
    /// </summary>
    public class CurrencyFormat : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format != "FC")
                return arg is IFormattable ? ((IFormattable)arg).ToString(format, null) : Convert.ToString(arg);

            string text = Convert.ToString(arg);
            string digits = new string(text.Where(char.IsDigit).ToArray());
            if (digits.Length == 0)
                return "";
            if (text.Contains("+"))
                digits += "00";
            else if (text.Contains("-"))
                digits += "000";
            return decimal.Parse(digits).ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
