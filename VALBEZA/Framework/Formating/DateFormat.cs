using System;
using VALBEZA.Framework.Tools.Shamsi;

namespace VALBEZA.Framework.Formating
{
    /// <summary>
    /// "FD": a Shamsi date as yyyy/MM/dd. A DateTime is converted to Shamsi; text such as "13930101"
    /// or "1393/1/1" is written out in full. Anything that is not a date is returned as it is.
    /// </summary>
    public class DateFormat : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format != "FD")
                return arg is IFormattable ? ((IFormattable)arg).ToString(format, null) : Convert.ToString(arg);
            if (arg is DateTime)
                return DateHelper.ToShamsiDate((DateTime)arg);

            string text = Convert.ToString(arg);
            DateTime date = DateTime.MinValue;
            Exception error = null;
            return DateHelper.TryParseShamshiToGregorianDate(text, ref date, ref error) ? DateHelper.ToShamsiDate(date) : text;
        }
    }
}
