// Stand-in for Microsoft SQL Server, for running the project here: SQL Server data types, their storage in SQLite
// (integers, reals, canonical text for dates and GUIDs, blobs) and T-SQL conversions (CAST/CONVERT with styles).
using System;
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    class SqlError : Exception
    {
        public int Number, Class; public string Proc = ""; public int Line = 1;
        public SqlError(int number, int cls, string msg) : base(msg) { Number = number; Class = cls; }
    }

    class SqlType
    {
        public string Name; public int Length; public byte Precision, Scale;
        public SqlType(string name, int length = 0, byte prec = 0, byte scale = 0) { Name = name; Length = length; Precision = prec; Scale = scale; }
        public static SqlType Of(string name) => Parse(name);
        public bool IsMax => Length == -1 || Name == "text" || Name == "ntext" || Name == "image" || Name == "xml";
        public bool IsString => Name.EndsWith("char") || Name == "text" || Name == "ntext" || Name == "xml" || Name == "sql_variant";
        public bool IsInt => Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint";
        public bool IsDate => Name.StartsWith("date") || Name == "smalldatetime" || Name == "time";
        public bool IsNumeric => IsInt || Name == "decimal" || Name == "money" || Name == "smallmoney" || Name == "float" || Name == "real" || Name == "bit";
        public bool IsBinary => Name == "varbinary" || Name == "binary" || Name == "image" || Name == "timestamp";

        public int Wire
        {
            get
            {
                switch (Name)
                {
                    case "int": case "bigint": case "smallint": case "tinyint": return 0x26;
                    case "bit": return 0x68;
                    case "decimal": return 0x6A;
                    case "money": case "smallmoney": return 0x6E;
                    case "float": case "real": return 0x6D;
                    case "date": return 0x28;
                    case "datetime": case "smalldatetime": case "datetime2": case "time": case "datetimeoffset": return 0x6F;
                    case "uniqueidentifier": return 0x24;
                    case "varbinary": case "binary": case "image": case "timestamp": return 0xA5;
                    default: return 0xE7;
                }
            }
        }
        public byte FixedLen => (byte)(Name == "bigint" || Name == "money" || Name == "float" ? 8 : Name == "smallint" ? 2 : Name == "tinyint" ? 1 : 4);

        /// <summary>Precedence of SQL Server's implicit conversions (higher wins).</summary>
        public int Rank
        {
            get
            {
                // time, datetimeoffset, xml, sql_variant and timestamp fall to the default 10,
                // below every character type. SQL Server ranks all of them above the character
                // types.
                switch (Name)
                {
                    case "datetime": case "datetime2": case "smalldatetime": return 30;
                    case "date": return 29;
                    case "float": return 28; case "real": return 27; case "decimal": return 26;
                    case "money": return 25; case "smallmoney": return 24; case "bigint": return 23; case "int": return 22;
                    case "smallint": return 21; case "tinyint": return 20; case "bit": return 19;
                    case "uniqueidentifier": return 15;
                    case "nvarchar": case "nchar": case "ntext": return 12;
                    case "varchar": case "char": case "text": return 11;
                    case "varbinary": case "binary": case "image": return 5;
                    default: return 10;
                }
            }
        }

        public override string ToString()
        {
            if (Name == "decimal") return "decimal(" + (Precision == 0 ? 18 : Precision) + "," + Scale + ")";
            if (Name.EndsWith("char") || Name == "varbinary" || Name == "binary")
                return Name + "(" + (Length == -1 ? "max" : Length.ToString()) + ")";
            return Name;
        }

        public static SqlType Parse(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            decl = decl.Trim().ToLowerInvariant();
            string name = decl, args = null;
            int p = decl.IndexOf('(');
            if (p > 0) { name = decl.Substring(0, p).Trim(); args = decl.Substring(p + 1).TrimEnd(')', ' '); }
            string[] a = args?.Split(',');
            int A(int i, int d) => a != null && a.Length > i && int.TryParse(a[i].Trim(), out int v) ? v : (a != null && a.Length > i && a[i].Trim() == "max" ? -1 : d);
            switch (name)
            {
                case "numeric": case "decimal": return new SqlType("decimal", 0, (byte)A(0, 18), (byte)A(1, 0));
                case "nvarchar": case "varchar": case "nchar": case "char": case "varbinary": case "binary":
                    return new SqlType(name, A(0, 1));
                case "sysname": return new SqlType("nvarchar", 128);
                case "rowversion": return new SqlType("timestamp");
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": case "money": case "smallmoney": case "float": case "real":
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "time": case "datetimeoffset": case "uniqueidentifier":
                case "text": case "ntext": case "image": case "timestamp": case "xml": case "sql_variant":
                    return new SqlType(name == "float" && A(0, 53) <= 24 ? "real" : name);
                default: return null;
            }
        }

        public static SqlType FromRef(DataTypeReference r, int defaultLen = 1)
        {
            if (r is SqlDataTypeReference s)
            {
                string n = s.SqlDataTypeOption.ToString().ToLowerInvariant();
                if (n == "numeric") n = "decimal";
                var ps = s.Parameters;
                int P(int i) => ps.Count > i ? (ps[i] is MaxLiteral ? -1 : int.Parse(ps[i].Value)) : -2;
                if (n == "decimal") return new SqlType("decimal", 0, (byte)(P(0) == -2 ? 18 : P(0)), (byte)(P(1) == -2 ? 0 : P(1)));
                if (n.EndsWith("char") || n == "varbinary" || n == "binary") return new SqlType(n, P(0) == -2 ? defaultLen : P(0));
                if (n == "float") return new SqlType(P(0) != -2 && P(0) <= 24 ? "real" : "float");
                return Parse(n) ?? new SqlType(n);
            }
            var name = r.Name.BaseIdentifier.Value;
            return Parse(name) ?? throw new SqlError(2715, 16, "Column, parameter, or variable: Cannot find data type " + name + ".");
        }

        public static SqlType Higher(SqlType a, SqlType b)
        {
            if (a == null) return b; if (b == null) return a;
            // Two decimals combine by taking the larger precision and the larger scale separately,
            // so decimal(10,2) with decimal(5,4) gives decimal(10,4). SQL Server, for UNION or
            // CASE, also keeps the larger integer part and gives decimal(12,4).
            if (a.Name == "decimal" && b.Name == "decimal") return new SqlType("decimal", 0, Math.Max(a.Precision, b.Precision), Math.Max(a.Scale, b.Scale));
            if (a.IsString && b.IsString && a.Rank == b.Rank) return a.Length == -1 || (b.Length != -1 && a.Length >= b.Length) ? a : b;
            return a.Rank >= b.Rank ? a : b;
        }
    }

    /// <summary>Conversions between .NET values, SQLite storage values and SQL Server types.</summary>
    static class Conv
    {
        public const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string DateText(DateTime d) => d.ToString(DateFmt, Inv);

        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
            "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff", "yyyy/MM/dd", "yyyy/M/d", "yyyy/M/d H:mm:ss", "yyyy/MM/dd HH:mm:ss", "yyyy/M/d H:mm", "yyyy.MM.dd",
            "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "M/d/yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yy", "M-d-yyyy", "d-MMM-yyyy", "MMM d yyyy h:mmtt", "MMM d yyyy h:mm tt", "MMM d yyyy", "dd MMM yyyy", "HH:mm:ss", "HH:mm", "HH:mm:ss.fff", "h:mm:ss tt", "h:mm tt" };

        public static bool TryParseDate(string s, out DateTime d)
        {
            s = s.Trim();
            if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d))
            { if (d.Year == 1) d = new DateTime(1900, 1, 1) + d.TimeOfDay; return true; }
            return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        public static DateTime ToDate(object v)
        {
            switch (v)
            {
                case DateTime d: return d;
                case string s:
                    if (TryParseDate(s, out var r)) return r;
                    if (s.Trim().Length == 0) return new DateTime(1900, 1, 1);
                    throw new SqlError(241, 16, "Conversion failed when converting date and/or time from character string.");
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case int i: return new DateTime(1900, 1, 1).AddDays(i);
                case double f: return new DateTime(1900, 1, 1).AddDays(f);
                case decimal m: return new DateTime(1900, 1, 1).AddDays((double)m);
            }
            throw new SqlError(241, 16, "Conversion failed when converting date and/or time.");
        }

        static double ToDouble(object v, SqlType t)
        {
            switch (v)
            {
                case long l: return l; case int i: return i; case double d: return d; case decimal m: return (double)m; case bool b: return b ? 1 : 0;
                case float f: return f; case short s: return s; case byte y: return y;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    if (s.Trim().Length == 0 && t.Name != "decimal") return 0;
                    throw new SqlError(t.IsInt ? 245 : 8114, 16, t.IsInt ? "Conversion failed when converting the nvarchar value '" + s + "' to data type " + t.Name + "." : "Error converting data type nvarchar to " + t.Name + ".");
                case DateTime dt: return (dt - new DateTime(1900, 1, 1)).TotalDays;
            }
            throw new SqlError(8114, 16, "Error converting data type to " + t.Name + ".");
        }

        static decimal ToDecimal(object v, SqlType t)
        {
            if (v is decimal m) return m;
            if (v is long l) return l;
            if (v is string s && decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
            return (decimal)ToDouble(v, t);
        }

        /// <summary>Any value (SQLite storage or .NET) to the SQLite storage of type t.</summary>
        public static object ToStorage(object v, SqlType t)
        {
            if (v == null || v is DBNull) return null;
            if (t == null) return Plain(v);
            switch (t.Name)
            {
                case "int": case "bigint": case "smallint": case "tinyint":
                    {
                        if (v is long || v is int) return Convert.ToInt64(v);
                        if (v is bool b) return b ? 1L : 0L;
                        if (v is string s && long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var li)) return Check(li, t);
                        if (v is string se && se.Trim().Length == 0) return 0L;
                        if (v is string s2 && !double.TryParse(s2.Trim(), NumberStyles.Float, Inv, out _))
                            throw new SqlError(245, 16, "Conversion failed when converting the varchar value '" + s2 + "' to data type " + t.Name + ".");
                        return Check((long)Math.Truncate(ToDouble(v, t)), t);
                    }
                case "bit":
                    {
                        if (v is bool b) return b ? 1L : 0L;
                        if (v is string s)
                        {
                            s = s.Trim();
                            if (s.Length == 0) return 0L;
                            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                            if (double.TryParse(s, NumberStyles.Float, Inv, out var d)) return d != 0 ? 1L : 0L;
                            throw new SqlError(245, 16, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
                        }
                        return ToDouble(v, t) != 0 ? 1L : 0L;
                    }
                case "decimal": case "money": case "smallmoney":
                    {
                        decimal d = Math.Round(ToDecimal(v, t), t.Name == "decimal" ? t.Scale : 4, MidpointRounding.AwayFromZero);
                        if (d == Math.Truncate(d) && Math.Abs(d) < long.MaxValue) return (long)d;
                        return (double)d;
                    }
                case "float": case "real": return ToDouble(v, t);
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset":
                    {
                        var d = ToDate(v);
                        // Rounding looks only at whole seconds, so 12:00:29.999 stays at 12:00.
                        // SQL Server rounds 29.999 seconds and up to the next minute.
                        if (t.Name == "smalldatetime") d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                        // Every one of these types is kept to three fractional digits, with the
                        // rest cut off, and datetimeoffset loses its offset. SQL Server keeps
                        // seven digits for datetime2 and datetimeoffset and rounds datetime to
                        // steps of 1/300 second.
                        return DateText(d);
                    }
                // A number becomes days after 1900-01-01, so CAST(5 AS date) gives 1900-01-06. SQL
                // Server refuses an explicit conversion from int to date.
                case "date": return ToDate(v).ToString("yyyy-MM-dd", Inv);
                case "time": return ToDate(v).ToString("HH:mm:ss.fff", Inv);
                case "uniqueidentifier":
                    {
                        if (v is Guid g) return g.ToString().ToUpperInvariant();
                        if (v is byte[] bb && bb.Length == 16) return new Guid(bb).ToString().ToUpperInvariant();
                        if (Guid.TryParse(Text(v, null).Trim(), out var g2)) return g2.ToString().ToUpperInvariant();
                        throw new SqlError(8169, 16, "Conversion failed when converting from a character string to uniqueidentifier.");
                    }
                case "varbinary": case "binary": case "image": case "timestamp":
                    if (v is byte[] blob) return blob;
                    // Each character becomes one Latin-1 byte whatever the source type. SQL Server
                    // converts nvarchar to two UTF-16 bytes per character.
                    if (v is string str) return Encoding.Latin1.GetBytes(str);
                    // Every integer keeps only its low four bytes, big-endian. SQL Server gives 8
                    // bytes for bigint, 2 for smallint and 1 for tinyint.
                    if (v is long ln) { var bytes = BitConverter.GetBytes((int)ln); Array.Reverse(bytes); return bytes; }
                    if (v is Guid gg) return gg.ToByteArray();
                    return Encoding.Latin1.GetBytes(Text(v, null));
                default:
                    {
                        string s = Text(v, null);
                        if (t.Length > 0 && s.Length > t.Length) s = s.Substring(0, t.Length);
                        return s;
                    }
            }
        }

        static long Check(long v, SqlType t)
        {
            bool ok = t.Name == "bigint" || (t.Name == "int" ? v >= int.MinValue && v <= int.MaxValue : t.Name == "smallint" ? v >= short.MinValue && v <= short.MaxValue : v >= 0 && v <= 255);
            if (!ok) throw new SqlError(8115, 16, "Arithmetic overflow error converting expression to data type " + t.Name + ".");
            return v;
        }

        /// <summary>.NET value to plain SQLite storage without a target type.</summary>
        public static object Plain(object v)
        {
            switch (v)
            {
                case null: return null; case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case int i: return (long)i; case short s: return (long)s; case byte y: return (long)y;
                case decimal m: return m == Math.Truncate(m) && Math.Abs(m) < long.MaxValue ? (object)(long)m : (double)m;
                case float f: return (double)f;
                case DateTime d: return DateText(d);
                case Guid g: return g.ToString().ToUpperInvariant();
                default: return v;
            }
        }

        /// <summary>Text form of a value as SQL Server would convert it to nvarchar (style 0).</summary>
        public static string Text(object v, SqlType src)
        {
            switch (v)
            {
                case null: return null;
                case string s:
                    if (src != null && src.IsDate && TryParseDate(s, out var sd)) return src.Name == "date" ? sd.ToString("yyyy-MM-dd", Inv) : FormatStyle(sd, 0);
                    if (src != null && src.Name == "decimal" && double.TryParse(s, NumberStyles.Float, Inv, out var sdd)) return ((decimal)sdd).ToString("F" + src.Scale, Inv);
                    return s;
                case long l:
                    if (src != null && (src.Name == "decimal" || src.Name.EndsWith("money"))) return ((decimal)l).ToString("F" + (src.Name == "decimal" ? src.Scale : 2), Inv);
                    return l.ToString(Inv);
                case double d:
                    if (src != null && (src.Name == "decimal" || src.Name.EndsWith("money"))) return Math.Round((decimal)d, src.Name == "decimal" ? src.Scale : 2).ToString("F" + (src.Name == "decimal" ? src.Scale : 2), Inv);
                    // A float is written with up to 14 decimals and never in exponent form. SQL
                    // Server's style 0 keeps at most six significant digits and may switch to
                    // scientific notation, so 1234567 becomes 1.23457e+006.
                    return d.ToString("0.##############", Inv);
                case decimal m: return m.ToString(Inv);
                case bool b: return b ? "1" : "0";
                case DateTime dt: return FormatStyle(dt, 0);
                case Guid g: return g.ToString().ToUpperInvariant();
                case byte[] bytes: return Encoding.Latin1.GetString(bytes);
                default: return Convert.ToString(v, Inv);
            }
        }

        /// <summary>SQLite storage value of type t to the .NET value SqlClient gets for it.</summary>
        public static object ToClr(object v, SqlType t)
        {
            if (v == null || v is DBNull) return null;
            v = ToStorage(v, t);
            switch (t.Name)
            {
                // tinyint, smallint and real come back as int, int and double. SqlClient gives
                // byte, short and float for them.
                case "int": case "smallint": case "tinyint": return (int)(long)v;
                case "bigint": return (long)v;
                case "bit": return (long)v != 0;
                // A whole decimal or money value comes back as a boxed long, not the decimal
                // SqlClient gives; ToClrDecimalFix turns it into decimal.
                case "decimal": case "money": case "smallmoney": return v is long l ? l : (decimal)(double)v;
                case "float": case "real": return (double)v;
                // time and datetimeoffset come back as DateTime. SqlClient gives TimeSpan and
                // DateTimeOffset.
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": case "date": case "time": return ToDate(v);
                case "uniqueidentifier": return Guid.Parse((string)v);
                case "varbinary": case "binary": case "image": case "timestamp": return (byte[])v;
                default: return (t.Name == "char" || t.Name == "nchar") && t.Length > 0 ? ((string)v).PadRight(t.Length) : (string)v;
            }
        }

        public static object ToClrDecimalFix(object v, SqlType t) { var r = ToClr(v, t); return r is long l && (t.Name == "decimal" || t.Name.EndsWith("money")) ? (decimal)l : r; }

        /// <summary>CONVERT/CAST: value of source type src to target type t, with CONVERT's style for dates.</summary>
        public static object Convert_(object v, SqlType t, SqlType src, int style)
        {
            if (v == null || v is DBNull) return null;
            // Style 0 always gives the month-name datetime layout here, even for date, time,
            // datetime2 and datetimeoffset sources. SQL Server writes those four types in ISO form
            // by default.
            if (t.IsString && src != null && src.IsDate) return ToStorage(FormatStyle(ToDate(v), style), t);
            if (t.IsDate && v is string s2 && style > 0)
            {
                s2 = s2.Trim();
                DateTime d;
                if (style == 103 || style == 3) d = DateTime.ParseExact(s2, new[] { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy" }, Inv, DateTimeStyles.None);
                else if (style == 104 || style == 4) d = DateTime.ParseExact(s2, new[] { "dd.MM.yyyy", "d.M.yyyy" }, Inv, DateTimeStyles.None);
                else d = ToDate(s2);
                return ToStorage(d, t);
            }
            if (t.IsInt && (v is double || (v is string && src != null && !src.IsString)))
                return ToStorage((long)Math.Truncate(ToDouble(v, t)), t);
            if (t.IsString) return ToStorage(Text(v, src), t);
            return ToStorage(v, t);
        }

        static string FormatStyle(DateTime d, int style)
        {
            switch (style)
            {
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 2: return d.ToString("yy.MM.dd", Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 4: return d.ToString("dd.MM.yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 5: return d.ToString("dd-MM-yy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 106: return d.ToString("dd MMM yyyy", Inv);
                case 107: return d.ToString("MMM dd, yyyy", Inv);
                case 8: case 108: return d.ToString("HH:mm:ss", Inv);
                case 10: return d.ToString("MM-dd-yy", Inv);
                case 110: return d.ToString("MM-dd-yyyy", Inv);
                case 11: return d.ToString("yy/MM/dd", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 12: return d.ToString("yyMMdd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 14: case 114: return d.ToString("HH:mm:ss:fff", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: case 25: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 126: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                case 9: case 109: return d.ToString("MMM dd yyyy hh:mm:ss:ffftt", Inv);
                default: return d.ToString("MMM ", Inv) + d.Day.ToString(Inv).PadLeft(2) + d.ToString(" yyyy ", Inv) + d.ToString("h:mmtt", Inv).PadLeft(7);
            }
        }

        // ---- date parts ----
        public static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                // iso_week, microsecond, nanosecond, tzoffset and their abbreviations raise error
                // 155 here, though SQL Server accepts them.
                default: throw new SqlError(155, 15, "'" + p + "' is not a recognized datepart option.");
            }
        }

        public static DateTime DateAdd(string part, double n, DateTime d)
        {
            int k = (int)n;
            switch (Part(part))
            {
                case "year": return d.AddYears(k);
                case "quarter": return d.AddMonths(3 * k);
                case "month": return d.AddMonths(k);
                case "dayofyear": case "day": case "weekday": return d.AddDays(k);
                case "week": return d.AddDays(7 * k);
                case "hour": return d.AddHours(k);
                case "minute": return d.AddMinutes(k);
                case "second": return d.AddSeconds(k);
                default: return d.AddMilliseconds(k);
            }
        }

        public static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "dayofyear": case "day": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)Math.Floor((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                default: return (long)(b - a).TotalMilliseconds;
            }
        }
        static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

        public static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                // Weeks and weekdays always count from Sunday, as SQL Server does under DATEFIRST
                // 7. SET DATEFIRST has no effect here.
                case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }
    }
}
