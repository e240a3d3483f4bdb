// Stand-in for Microsoft SQL Server: values as SQLite stores them (datetime as
// "yyyy-MM-dd HH:mm:ss.fff" text, bit and integers as INTEGER, decimals as REAL) and the T-SQL rules
// the translated statements call back into (string comparison without case, '+' by type, LIKE).
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

static class Values
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static long ToLong(object value)
    {
        if (value is string s) return (long)decimal.Parse(s.Trim(), NumberStyles.Float, Invariant);
        if (value is double d) return (long)d;
        return Convert.ToInt64(value, Invariant);
    }

    public static double ToDouble(object value)
    {
        return value is string s ? double.Parse(s.Trim(), NumberStyles.Float, Invariant) : Convert.ToDouble(value, Invariant);
    }

    public static decimal ToDecimal(object value)
    {
        return value is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, Invariant) : Convert.ToDecimal(value, Invariant);
    }

    public static DateTime ToDate(object value)
    {
        if (value is DateTime date) return date;
        string text = Convert.ToString(value, Invariant).Trim();
        if (DateTime.TryParse(text, Invariant, DateTimeStyles.None, out date)) return date;
        if (DateTime.TryParseExact(text, "yyyyMMdd", Invariant, DateTimeStyles.None, out date)) return date;
        throw new SqlError("Conversion failed when converting date and/or time from character string.", 241);
    }

    public static string ToText(object value)
    {
        if (value is DateTime date) return date.ToString(DateFormat, Invariant);
        if (value is double d) return d.ToString("0.############", Invariant);
        return Convert.ToString(value, Invariant);
    }

    /// <summary>
    /// A value as it is bound to SQLite.
    /// </summary>
    public static object ToSqlite(object value)
    {
        switch (value)
        {
            case null: return DBNull.Value;
            case DateTime date: return date.ToString(DateFormat, Invariant);
            case bool b: return b ? 1L : 0L;
            case decimal m: return m == Math.Truncate(m) && Math.Abs(m) < long.MaxValue ? (object)(long)m : (double)m;
            case float f: return (double)f;
            case int i: return (long)i;
            case short sh: return (long)sh;
            case byte by: return (long)by;
            default: return value;
        }
    }

    /// <summary>
    /// A value converted to a T-SQL type, as assignment to a variable or a CAST does.
    /// </summary>
    public static object Coerce(string type, object value)
    {
        if (value == null || value is DBNull) return null;
        string baseType = TdsTypes.BaseType(type);
        try
        {
            switch (baseType)
            {
                case "bit":
                    if (value is string bs) return bs.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : bs.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L : (ToLong(bs) != 0 ? 1L : 0L);
                    return ToDouble(value) != 0 ? 1L : 0L;
                case "tinyint": case "smallint": case "int": case "bigint":
                    // A string with a fraction, such as '2.7', becomes 2 here, while SQL Server
                    // fails to convert it to int; a decimal value goes through Convert.ToInt64,
                    // which rounds, where SQL Server truncates.
                    return value is double dv ? (long)Math.Truncate(dv) : ToLong(value);
                case "decimal": case "numeric": case "money": case "smallmoney":
                {
                    int scale = 0;
                    int comma = type.IndexOf(',');
                    if (comma > 0) scale = int.Parse(type.Substring(comma + 1).TrimEnd(')', ' '));
                    if (baseType.EndsWith("money")) scale = 4;
                    decimal m = Math.Round(ToDecimal(value), scale, MidpointRounding.AwayFromZero);
                    return ToSqlite(m);
                }
                case "float": case "real":
                    return ToDouble(value);
                case "datetime": case "smalldatetime": case "datetime2": case "date":
                    // date keeps the time part here, in the same text format as datetime; SQL
                    // Server's date type drops it.
                    return ToDate(value).ToString(DateFormat, Invariant);
                case "uniqueidentifier":
                    return Guid.Parse(Convert.ToString(value)).ToString().ToUpperInvariant();
                case "varbinary": case "binary": case "image":
                    return value is byte[] ? value : Encoding.UTF8.GetBytes(ToText(value));
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                {
                    string text = ToText(value);
                    int open = type.IndexOf('(');
                    // Without a length, as in CAST(x AS varchar), nothing is cut here; SQL Server
                    // cuts such a CAST or CONVERT at 30 characters.
                    if (open > 0 && int.TryParse(type.Substring(open + 1).TrimEnd(')', ' '), out int length) && text.Length > length)
                        text = text.Substring(0, length);
                    return text;
                }
                default:
                    return ToSqlite(value);
            }
        }
        catch (FormatException)
        {
            throw new SqlError("Conversion failed when converting the value '" + value + "' to data type " + baseType + ".", 245);
        }
    }

    static bool IsNumber(object value) => value is long || value is double || value is int || value is decimal;

    /// <summary>
    /// T-SQL comparison: strings without case and trailing spaces; a string against a number is
    /// read as a number. Null when either side is null.
    /// </summary>
    public static object Compare(object a, object b)
    {
        if (a == null || b == null || a is DBNull || b is DBNull) return null;
        if (IsNumber(a) && IsNumber(b)) return (long)ToDouble(a).CompareTo(ToDouble(b));
        if (IsNumber(a) || IsNumber(b))
        {
            if (double.TryParse(Convert.ToString(IsNumber(a) ? b : a, Invariant).Trim(), NumberStyles.Float, Invariant, out double number))
                return (long)(IsNumber(a) ? ToDouble(a).CompareTo(number) : number.CompareTo(ToDouble(b)));
            throw new SqlError("Conversion failed when converting the varchar value '" + (IsNumber(a) ? b : a) + "' to data type int.", 245);
        }
        if (a is byte[] || b is byte[]) return (long)string.CompareOrdinal(Convert.ToBase64String(a as byte[] ?? new byte[0]), Convert.ToBase64String(b as byte[] ?? new byte[0]));
        // Strings always compare without case here; SQL Server follows the collation, so under a
        // case-sensitive one 'a' and 'A' differ.
        return (long)Math.Sign(string.Compare(ToText(a).TrimEnd(' '), ToText(b).TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// T-SQL '+': two strings are joined; otherwise numbers are added, a string being read as a number.
    /// </summary>
    public static object Add(object a, object b)
    {
        if (a == null || b == null || a is DBNull || b is DBNull) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is long la && b is long lb) return la + lb;
        return ToDouble(a) + ToDouble(b);
    }

    public static object Like(object value, object pattern)
    {
        if (value == null || pattern == null || value is DBNull || pattern is DBNull) return null;
        var regex = new StringBuilder("^");
        string p = ToText(pattern);
        for (int i = 0; i < p.Length; i++)
        {
            char c = p[i];
            if (c == '%') regex.Append(".*");
            else if (c == '_') regex.Append('.');
            else if (c == '[')
            {
                int end = p.IndexOf(']', i + 1);
                if (end < 0) { regex.Append("\\["); continue; }
                string set = p.Substring(i + 1, end - i - 1);
                regex.Append('[').Append(set.StartsWith("^") ? "^" + Regex.Escape(set.Substring(1)).Replace("\\-", "-") : Regex.Escape(set).Replace("\\-", "-")).Append(']');
                i = end;
            }
            else regex.Append(Regex.Escape(c.ToString()));
        }
        regex.Append('$');
        return Regex.IsMatch(ToText(value), regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline) ? 1L : 0L;
    }
}
