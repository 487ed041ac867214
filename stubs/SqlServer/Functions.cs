// Part of the stand-in for Microsoft SQL Server: the T-SQL built-ins that SQLite lacks, as SQLite functions.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// T-SQL built-in functions registered on every SQLite connection, and the value formats they share
    /// (datetimes are stored as text 'yyyy-MM-dd HH:mm:ss.fff', GUIDs as lower-case text).
    /// </summary>
    internal static class Functions
    {
        #region Fields
        /// <summary>The text format every datetime is stored in.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly DateTime _baseDate = new DateTime(1900, 1, 1);
        private static readonly Regex _dateLiteral = new Regex(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?$");
        private static readonly Regex _guidLiteral = new Regex(@"^\{?[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\}?$");
        private static readonly Regex _convertType = new Regex(@"^\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?\s*$");
        #endregion

        #region Registration
        /// <summary>Registers the built-ins on a freshly opened connection.</summary>
        public static void Register(SqliteConnection conn)
        {
            // GETDATE gives text in the stored format here, unlike SQL Server, which returns a
            // datetime value rounded to .000, .003 or .007 seconds.
            conn.CreateFunction("getdate", (object[] a) => (object)DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture), false);
            // NEWID gives lower-case text here, unlike SQL Server, whose uniqueidentifier shows in
            // upper case when converted to text.
            conn.CreateFunction("newid", (object[] a) => (object)Guid.NewGuid().ToString(), false);
            conn.CreateFunction("year", (object[] a) => DatePart("yy", a[0]), true);
            conn.CreateFunction("month", (object[] a) => DatePart("mm", a[0]), true);
            conn.CreateFunction("day", (object[] a) => DatePart("dd", a[0]), true);
            conn.CreateFunction("datepart", (object[] a) => DatePart(ToText(a[0]), a[1]), true);
            conn.CreateFunction("datediff", (object[] a) => DateDiff(ToText(a[0]), a[1], a[2]), true);
            conn.CreateFunction("dateadd", (object[] a) => DateAdd(ToText(a[0]), a[1], a[2]), true);
            conn.CreateFunction("len", (object[] a) => IsNull(a[0]) ? null : (object)(long)ToText(a[0]).TrimEnd(' ').Length, true);
            conn.CreateFunction("charindex", (object[] a) => CharIndex(a), true);
            conn.CreateFunction("tsql_left", (object[] a) => Cut(a, true), true);
            conn.CreateFunction("tsql_right", (object[] a) => Cut(a, false), true);
            conn.CreateFunction("tsql_convert", (object[] a) => Convert(ToText(a[0]), a[1], a.Length > 2 && !IsNull(a[2]) ? System.Convert.ToInt32(a[2]) : -1), true);
        }
        #endregion

        #region Value helpers
        /// <summary>True for SQL NULL as the SQLite callbacks hand it over.</summary>
        public static bool IsNull(object v)
        {
            return v == null || v is DBNull;
        }

        /// <summary>A value as T-SQL would show it as text (invariant culture).</summary>
        public static string ToText(object v)
        {
            if (IsNull(v)) return null;
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            return System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a stored datetime (text, or a number of days since 1900-01-01; '' is 1900-01-01, as in T-SQL).</summary>
        public static DateTime? ToDate(object v)
        {
            if (IsNull(v)) return null;
            if (v is long || v is double) return _baseDate.AddDays(System.Convert.ToDouble(v));
            DateTime d;
            string s = ToText(v).Trim();
            if (s.Length == 0) return _baseDate;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new TdsError(241, 16, "Conversion failed when converting date and/or time from character string.");
        }

        /// <summary>A datetime in the stored text format.</summary>
        public static string FormatDate(DateTime d)
        {
            return d.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Brings a string value to the stored form SQL Server would compare it in: a date or datetime
        /// to 'yyyy-MM-dd HH:mm:ss.fff', a GUID to lower case without braces; anything else unchanged.
        /// </summary>
        public static string Normalize(string s)
        {
            if (s == null) return null;
            DateTime d;
            if (s.Length >= 10 && s.Length <= 27 && _dateLiteral.IsMatch(s) && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return FormatDate(d);
            if ((s.Length == 36 || s.Length == 38) && _guidLiteral.IsMatch(s)) return s.Trim('{', '}').ToLowerInvariant();
            return s;
        }

        /// <summary>True when the text is a datetime exactly in the stored format.</summary>
        public static bool IsStoredDate(string s)
        {
            DateTime d;
            return s.Length == 23 && DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        /// <summary>True when the text is a GUID in the stored (lower-case) format.</summary>
        public static bool IsStoredGuid(string s)
        {
            return s.Length == 36 && _guidLiteral.IsMatch(s) && s == s.ToLowerInvariant();
        }
        #endregion

        #region Dates
        private static string Part(string part)
        {
            switch ((part ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "yy";
                case "qq": case "q": case "quarter": return "qq";
                case "mm": case "m": case "month": return "mm";
                case "dy": case "y": case "dayofyear": return "dy";
                case "dd": case "d": case "day": return "dd";
                case "wk": case "ww": case "week": return "wk";
                case "dw": case "w": case "weekday": return "dw";
                case "hh": case "hour": return "hh";
                case "mi": case "n": case "minute": return "mi";
                case "ss": case "s": case "second": return "ss";
                case "ms": case "millisecond": return "ms";
            }
            // The microsecond, nanosecond, tz and ISO week parts give error 155 here, unlike SQL
            // Server, which accepts them.
            throw new TdsError(155, 15, "'" + part + "' is not a recognized datepart option.");
        }

        private static object DatePart(string part, object value)
        {
            DateTime? v = ToDate(value);
            if (v == null) return null;
            DateTime d = v.Value;
            switch (Part(part))
            {
                case "yy": return (long)d.Year;
                case "qq": return (long)((d.Month + 2) / 3);
                case "mm": return (long)d.Month;
                case "dy": return (long)d.DayOfYear;
                case "dd": return (long)d.Day;
                case "wk": return (long)((d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1);
                // Sunday is always the first day of the week here, for both dw and wk, unlike SQL
                // Server, where these parts follow SET DATEFIRST.
                case "dw": return (long)d.DayOfWeek + 1;
                case "hh": return (long)d.Hour;
                case "mi": return (long)d.Minute;
                case "ss": return (long)d.Second;
                default: return (long)d.Millisecond;
            }
        }

        /// <summary>DATEDIFF counts the boundaries of the part crossed between the two dates.</summary>
        private static object DateDiff(string part, object from, object to)
        {
            DateTime? f = ToDate(from), t = ToDate(to);
            if (f == null || t == null) return null;
            DateTime a = f.Value, b = t.Value;
            switch (Part(part))
            {
                case "yy": return (long)(b.Year - a.Year);
                case "qq": return (long)((b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3));
                case "mm": return (long)((b.Year * 12 + b.Month) - (a.Year * 12 + a.Month));
                case "dd": case "dy": case "dw": return (long)(b.Date - a.Date).TotalDays;
                case "wk": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hh": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "mi": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "ss": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                default: return (long)(Trunc(b, TimeSpan.TicksPerMillisecond) - Trunc(a, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond;
            }
        }

        private static long Trunc(DateTime d, long unit)
        {
            return d.Ticks - d.Ticks % unit;
        }

        private static object DateAdd(string part, object number, object value)
        {
            DateTime? v = ToDate(value);
            if (v == null || IsNull(number)) return null;
            int n = (int)System.Convert.ToDouble(number, CultureInfo.InvariantCulture);
            DateTime d = v.Value;
            switch (Part(part))
            {
                case "yy": d = d.AddYears(n); break;
                case "qq": d = d.AddMonths(3 * n); break;
                case "mm": d = d.AddMonths(n); break;
                case "wk": d = d.AddDays(7 * n); break;
                case "hh": d = d.AddHours(n); break;
                case "mi": d = d.AddMinutes(n); break;
                case "ss": d = d.AddSeconds(n); break;
                case "ms": d = d.AddMilliseconds(n); break;
                default: d = d.AddDays(n); break;
            }
            return FormatDate(d);
        }
        #endregion

        #region Strings
        /// <summary>CHARINDEX(needle, haystack[, start]): 1-based, 0 when absent, case-insensitive like the default collation.</summary>
        private static object CharIndex(object[] a)
        {
            if (IsNull(a[0]) || IsNull(a[1])) return null;
            string needle = ToText(a[0]), hay = ToText(a[1]);
            int start = a.Length > 2 && !IsNull(a[2]) ? Math.Max(1, System.Convert.ToInt32(a[2])) : 1;
            if (start > hay.Length) return 0L;
            return (long)(hay.IndexOf(needle, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        }

        private static object Cut(object[] a, bool left)
        {
            if (IsNull(a[0]) || IsNull(a[1])) return null;
            string s = ToText(a[0]);
            // A negative length gives an empty string here, unlike SQL Server, which raises an
            // invalid length error for LEFT and RIGHT.
            int n = Math.Max(0, Math.Min(s.Length, System.Convert.ToInt32(a[1])));
            return left ? s.Substring(0, n) : s.Substring(s.Length - n);
        }
        #endregion

        #region CONVERT and CAST
        /// <summary>CONVERT(type, value[, style]) and CAST(value AS type) into the stored form of the type.</summary>
        public static object Convert(string type, object v, int style)
        {
            if (IsNull(v)) return null;
            Match m = _convertType.Match(type ?? "");
            if (!m.Success) throw new TdsError(243, 16, "Type " + type + " is not a defined system type.");
            string name = m.Groups[1].Value.ToLowerInvariant();
            try
            {
                switch (name)
                {
                    case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname":
                        string s = ToText(v);
                        if (v is string && IsStoredDate(s)) s = DateText(ToDate(v).Value, style);
                        int n = m.Groups[2].Success ? (m.Groups[2].Value.ToLowerInvariant() == "max" ? int.MaxValue : int.Parse(m.Groups[2].Value)) : 30;
                        // char and nchar values are only cut to length here and never padded,
                        // unlike SQL Server, which pads them with spaces to n.
                        return s.Length > n ? s.Substring(0, n) : s;
                    case "bit":
                        return v is string ? (long)(bool.Parse(BoolText((string)v)) ? 1 : 0) : (long)(System.Convert.ToDouble(v) != 0 ? 1 : 0);
                    case "tinyint": case "smallint": case "int": case "bigint":
                        // Text such as '1.5' is truncated to 1 here, and no range is checked for
                        // any of the four types. SQL Server instead raises a conversion error for
                        // such text and an overflow error for out-of-range values.
                        return (long)Math.Truncate(System.Convert.ToDouble(v, CultureInfo.InvariantCulture));
                    case "decimal": case "numeric": case "money": case "smallmoney":
                        int scale = name.EndsWith("money") ? 4 : m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                        // The result is a double here and the precision is not checked, unlike SQL
                        // Server, which keeps an exact decimal and raises an overflow error when
                        // the value needs more digits.
                        return Math.Round(System.Convert.ToDouble(v, CultureInfo.InvariantCulture), scale, MidpointRounding.AwayFromZero);
                    case "float": case "real":
                        return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case "datetime": case "smalldatetime": case "datetime2": case "date":
                        // Only styles 101 and 103 change how text is read here. SQL Server also
                        // applies its other date style numbers on input.
                        DateTime d = v is string && (style == 103 || style == 101)
                            ? DateTime.ParseExact(((string)v).Trim(), style == 103 ? "d/M/yyyy" : "M/d/yyyy", CultureInfo.InvariantCulture)
                            : ToDate(v).Value;
                        // smalldatetime and datetime keep whole milliseconds here. SQL Server
                        // rounds smalldatetime to the minute and datetime to 1/300 of a second.
                        return FormatDate(name == "date" ? d.Date : d);
                    case "uniqueidentifier":
                        return Guid.Parse(ToText(v)).ToString();
                }
            }
            catch (FormatException)
            {
                throw new TdsError(245, 16, "Conversion failed when converting the value '" + ToText(v) + "' to data type " + name + ".");
            }
            // System types that SQL Server defines but this switch lacks, such as time, varbinary
            // or xml, give error 243 here.
            throw new TdsError(243, 16, "Type " + type + " is not a defined system type.");
        }

        private static string BoolText(string s)
        {
            s = s.Trim();
            return s == "1" ? "true" : s == "0" ? "false" : s;
        }

        /// <summary>The text CONVERT gives a datetime in the given style.</summary>
        private static string DateText(DateTime d, int style)
        {
            string f;
            switch (style)
            {
                case 8: case 108: f = "HH:mm:ss"; break;
                case 14: case 114: f = "HH:mm:ss:fff"; break;
                case 101: f = "MM/dd/yyyy"; break;
                case 103: f = "dd/MM/yyyy"; break;
                case 3: f = "dd/MM/yy"; break;
                case 104: f = "dd.MM.yyyy"; break;
                case 105: f = "dd-MM-yyyy"; break;
                case 112: f = "yyyyMMdd"; break;
                case 23: f = "yyyy-MM-dd"; break;
                case 20: case 120: f = "yyyy-MM-dd HH:mm:ss"; break;
                case 21: case 121: f = DateFormat; break;
                case 126: f = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                // An unknown style number falls back to the default format here, unlike SQL
                // Server, which rejects it as not a valid style.
                default:
                    return d.ToString("MMM", CultureInfo.InvariantCulture) + " " + d.Day.ToString().PadLeft(2) + " " + d.Year + " "
                        + (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2) + ":" + d.ToString("mmtt", CultureInfo.InvariantCulture);
            }
            return d.ToString(f, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
