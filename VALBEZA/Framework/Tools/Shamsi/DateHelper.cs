using System;
using System.Globalization;

namespace VALBEZA.Framework.Tools.Shamsi
{
    /// <summary>
    /// Shamsi (Persian calendar) dates, written as yyyy/MM/dd.
    /// </summary>
    public static class DateHelper
    {
        private static readonly PersianCalendar persianCalendar = new PersianCalendar();

        public static string CurrentShamsiDate()
        {
            return ToShamsiDate(DateTime.Now);
        }

        public static string ToShamsiDate(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", persianCalendar.GetYear(date),
                persianCalendar.GetMonth(date), persianCalendar.GetDayOfMonth(date));
        }

        /// <summary>
        /// Reads "1393/01/01", "1393/1/1" or "13930101" as a Shamsi date. On failure dt is left as
        /// it was, error holds the reason and false is returned.
        /// </summary>
        public static bool TryParseShamshiToGregorianDate(string value, ref DateTime dt, ref Exception error)
        {
            try
            {
                string[] parts = (value ?? "").Trim().Split('/');
                if (parts.Length == 1 && parts[0].Length == 8)
                    parts = new[] { parts[0].Substring(0, 4), parts[0].Substring(4, 2), parts[0].Substring(6, 2) };
                if (parts.Length != 3)
                    throw new FormatException("تاریخ شمسی نامعتبر است: " + value);

                dt = persianCalendar.ToDateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0, 0, 0, 0);
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }
    }
}
