// Stand-in for Microsoft SQL Server: SQL Server types, value conversions, dates and the T-SQL functions registered in SQLite.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;
namespace SqlServerStub;

/// <summary>A typed column or expression: SQL Server type name (lower case, "" = unknown, "null" = NULL literal).</summary>
sealed class Col
{
    public string Name = "", Type = "", Default; public int Size; public byte Prec, Scale; public bool Ident, NotNull; public long Seed = 1;
    public Col Named(string n) { var c = (Col)MemberwiseClone(); c.Name = n; return c; }
    public static Col Of(string t, int size = 0, byte prec = 0, byte scale = 0) => new Col { Type = t, Size = size, Prec = prec, Scale = scale };
}

public static partial class Engine
{
    internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const string DtFmt = "yyyy-MM-dd HH:mm:ss.fff";
    internal static SqlStubException Err(int n, string m) => new SqlStubException(n, m);

    internal static string Cat(string t) => t switch
    {
        "tinyint" or "smallint" or "int" or "bigint" or "bit" or "decimal" or "numeric" or "money" or "smallmoney" or "float" or "real" => "n",
        "datetime" or "smalldatetime" or "date" or "datetime2" or "time" or "datetimeoffset" => "d",
        "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname" or "uniqueidentifier" or "xml" => "s",
        "image" or "varbinary" or "binary" or "timestamp" => "b", _ => ""
    };
    internal static bool IsInt(string t) => t is "tinyint" or "smallint" or "int" or "bigint";
    /// <summary>
    /// Types missing here, such as xml, datetimeoffset, time, image and varbinary, get index -1 and
    /// so rank lowest, whereas SQL Server ranks xml, datetimeoffset and time above float.
    /// </summary>
    static readonly string[] Prec = { "char", "varchar", "nchar", "nvarchar", "uniqueidentifier", "text", "ntext", "bit", "tinyint", "smallint", "int", "bigint", "smallmoney", "money", "numeric", "decimal", "real", "float", "date", "smalldatetime", "datetime", "datetime2" };
    internal static Col Higher(Col a, Col b)
    {
        if (a == null || a.Type is "" or "null") return b ?? a;
        if (b == null || b.Type is "" or "null") return a;
        return Array.IndexOf(Prec, b.Type) > Array.IndexOf(Prec, a.Type) ? b : a;
    }

    /// <summary>Parses a type text such as "nvarchar(50)", "decimal(10,2)", "varchar(max)".</summary>
    internal static Col ParseType(string name, IList<string> ps)
    {
        var t = name.ToLowerInvariant().Trim('[', ']');
        if (t == "sysname") return Col.Of("nvarchar", 128);
        if (t == "integer") t = "int";
        if (t is "character varying") t = "varchar";
        int P(int i, int d) => ps != null && ps.Count > i ? (ps[i].Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(ps[i], Inv)) : d;
        return t switch
        {
            "varchar" or "char" or "nvarchar" or "nchar" or "varbinary" or "binary" => Col.Of(t, P(0, 1)),
            "decimal" or "numeric" => Col.Of(t, 17, (byte)P(0, 18), (byte)P(1, 0)),
            "money" => Col.Of(t, 8, 19, 4), "smallmoney" => Col.Of(t, 4, 10, 4),
            "float" => P(0, 53) <= 24 ? Col.Of("real", 4) : Col.Of("float", 8),
            "real" => Col.Of(t, 4), "int" => Col.Of(t, 4), "bigint" => Col.Of(t, 8), "smallint" => Col.Of(t, 2), "tinyint" => Col.Of(t, 1), "bit" => Col.Of(t, 1),
            "datetime" or "smalldatetime" or "date" or "datetime2" => Col.Of(t, 8, 23, 3),
            "text" or "ntext" or "image" => Col.Of(t, int.MaxValue), "uniqueidentifier" => Col.Of(t, 16),
            _ => Col.Of(t)
        };
    }
    internal static Col ParseTypeText(string s)
    {
        if (string.IsNullOrWhiteSpace(s)) return Col.Of("");
        var m = System.Text.RegularExpressions.Regex.Match(s.Trim(), @"^\[?([\w ]+?)\]?\s*(?:\((.*)\))?$");
        return m.Success ? ParseType(m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value.Split(',').Select(x => x.Trim()).ToList() : null) : Col.Of("");
    }
    internal static Col TypeOfValue(object v) => v switch
    {
        int => Col.Of("int", 4), long => Col.Of("bigint", 8), short => Col.Of("smallint", 2), byte => Col.Of("tinyint", 1), bool => Col.Of("bit", 1),
        double => Col.Of("float", 8), float => Col.Of("real", 4), decimal m => Col.Of("decimal", 17, 38, (byte)((decimal.GetBits(m)[3] >> 16) & 0xFF)), DateTime => Col.Of("datetime", 8),
        byte[] b => Col.Of("varbinary", b.Length), string s => Col.Of("nvarchar", Math.Max(1, s.Length)), Guid => Col.Of("uniqueidentifier", 16), _ => Col.Of("")
    };

    /// <summary>SQLite storage form of a .NET value.</summary>
    internal static object ToDb(object v) => v switch
    {
        null => DBNull.Value, bool b => b ? 1L : 0L, DateTime d => DtText(d), decimal m => (double)m,
        int or short or byte or sbyte or ushort or uint => Convert.ToInt64(v), float f => (double)f, Guid g => g.ToString(), char ch => ch.ToString(), _ => v
    };

    internal static string DtText(DateTime d) => d.ToString(DtFmt, Inv);
    static readonly string[] DtFormats = { DtFmt, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy/M/d H:mm:ss", "yyyy/M/d", "yyyy-M-d H:mm:ss", "yyyy-M-d H:mm", "yyyy-M-d", "yyyy.M.d", "HH:mm:ss", "HH:mm" };
    static readonly CultureInfo Zh = CultureInfo.GetCultureInfo("zh-CN");
    internal static bool TryDate(object v, out DateTime d)
    {
        d = default;
        switch (v)
        {
            case DateTime x: d = x; return true;
            case long or int or double or decimal: d = new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)); return true;
            case string s:
                s = s.Trim(); if (s.Length == 0) { d = new DateTime(1900, 1, 1); return true; }
                var st = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault;
                if (DateTime.TryParseExact(s, DtFormats, Inv, st, out d) || DateTime.TryParse(s, Inv, st, out d) || DateTime.TryParse(s, Zh, st, out d))
                { if (d.Year == 1 && d.Month == 1 && d.Day == 1) d = new DateTime(1900, 1, 1) + d.TimeOfDay; return d.Year >= 1753; }
                return false;
        }
        return false;
    }
    internal static DateTime ToDate(object v) => TryDate(v, out var d) ? d : throw Err(241, "Conversion failed when converting date and/or time from character string.");

    /// <summary>Converts a raw SQLite or .NET value to the .NET value of SQL Server type t (errors like SQL Server's conversion errors).</summary>
    internal static object Coerce(object v, Col t)
    {
        if (v == null || v is DBNull) return DBNull.Value;
        var ty = t?.Type ?? "";
        try
        {
            switch (ty)
            {
                case "int": return checked((int)ToLong(v, ty));
                case "bigint": return ToLong(v, ty);
                case "smallint": return checked((short)ToLong(v, ty));
                case "tinyint": return checked((byte)ToLong(v, ty));
                case "bit": return v switch { bool b => b, string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => true, string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => false, _ => ToDouble(v, ty) != 0 };
                case "float": return ToDouble(v, ty);
                case "real": return (float)ToDouble(v, ty);
                case "money" or "smallmoney": return Math.Round(ToDec(v, ty), 4, MidpointRounding.AwayFromZero);
                case "decimal" or "numeric": return Math.Round(ToDec(v, ty), t.Scale, MidpointRounding.AwayFromZero);
                // Through ToDate, date and datetime2 values before 1753 fail here, although both
                // types reach back to year 1 in SQL Server.
                case "datetime" or "smalldatetime" or "date" or "datetime2": return ToDate(v);
                case "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname" or "uniqueidentifier" or "xml":
                    return v switch { string s => s, double d => d.ToString("R", Inv), DateTime dt => DtText(dt), bool b => b ? "1" : "0", byte[] bs => Encoding.UTF8.GetString(bs), _ => Convert.ToString(v, Inv) };
                case "image" or "varbinary" or "binary" or "timestamp": return v is byte[] ? v : v is string s2 ? Encoding.UTF8.GetBytes(s2) : v;
                default: return v is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : v;
            }
        }
        catch (OverflowException) { throw Err(8115, $"Arithmetic overflow error converting expression to data type {ty}."); }
    }
    static SqlStubException ConvErr(object v, string ty) => Err(245, $"Conversion failed when converting the varchar value '{v}' to data type {ty}.");
    static long ToLong(object v, string ty) => v switch
    {
        long l => l, double d => checked((long)Math.Truncate(d)), bool b => b ? 1 : 0, decimal m => checked((long)decimal.Truncate(m)),
        string s => long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var r) ? r : s.Trim() == "" ? 0 : throw ConvErr(s, ty),
        DateTime dt => (long)(dt - new DateTime(1900, 1, 1)).TotalDays, _ => Convert.ToInt64(v, Inv)
    };
    static double ToDouble(object v, string ty) => v switch
    {
        double d => d, long l => l, bool b => b ? 1 : 0, decimal m => (double)m,
        string s => double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r) ? r : s.Trim() == "" ? 0 : throw ConvErr(s, ty), _ => Convert.ToDouble(v, Inv)
    };
    static decimal ToDec(object v, string ty) => v switch
    {
        double d => (decimal)d, long l => l, bool b => b ? 1 : 0, decimal m => m,
        string s => decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r) ? r : throw ConvErr(s, ty), _ => Convert.ToDecimal(v, Inv)
    };

    /// <summary>SQL Server's CONVERT(varchar, x, style) of a value of type src.</summary>
    internal static string ToText(object v, string src, long style, long scale)
    {
        if (v == null || v is DBNull) return null;
        switch (src)
        {
            // Style 2 gives two decimals here, where SQL Server gives four.
            case "money" or "smallmoney": return ToDec(v, src).ToString(style == 1 ? "#,0.00" : "0.00", Inv);
            case "decimal" or "numeric": return ToDec(v, src).ToString("F" + scale, Inv);
            case "float" or "real": { var d = ToDouble(v, src); return style switch { 1 => d.ToString("0.0000000E+0", Inv), 2 => d.ToString("0.000000000000000E+0", Inv), 3 => d.ToString("R", Inv), _ => d.ToString("G6", Inv).Replace("E+0", "e+00").Replace("E-0", "e-00") }; }
            case "bit": return ToDouble(v, src) != 0 ? "1" : "0";
            case "datetime" or "smalldatetime" or "date" or "datetime2":
                {
                    var d = ToDate(v);
                    return style switch
                    {
                        1 => d.ToString("MM/dd/yy", Inv), 101 => d.ToString("MM/dd/yyyy", Inv), 2 => d.ToString("yy.MM.dd", Inv), 102 => d.ToString("yyyy.MM.dd", Inv),
                        3 => d.ToString("dd/MM/yy", Inv), 103 => d.ToString("dd/MM/yyyy", Inv), 104 => d.ToString("dd.MM.yyyy", Inv), 105 => d.ToString("dd-MM-yyyy", Inv),
                        8 or 108 => d.ToString("HH:mm:ss", Inv), 10 => d.ToString("MM-dd-yy", Inv), 110 => d.ToString("MM-dd-yyyy", Inv), 11 => d.ToString("yy/MM/dd", Inv), 111 => d.ToString("yyyy/MM/dd", Inv),
                        12 => d.ToString("yyMMdd", Inv), 112 => d.ToString("yyyyMMdd", Inv), 20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv), 21 or 121 => DtText(d),
                        23 => d.ToString("yyyy-MM-dd", Inv), 126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
                        _ => d.ToString("MMM ", Inv) + d.Day.ToString(Inv).PadLeft(2) + d.ToString(" yyyy ", Inv) + d.ToString("h:mm", Inv).PadLeft(5) + d.ToString("tt", Inv)
                    };
                }
            default: return v switch { double d => d.ToString("R", Inv), _ => Convert.ToString(v, Inv) };
        }
    }

    static long DatePartOf(string part, DateTime d) => part switch
    {
        "year" or "yy" or "yyyy" => d.Year, "quarter" or "qq" or "q" => (d.Month - 1) / 3 + 1, "month" or "mm" or "m" => d.Month, "dayofyear" or "dy" or "y" => d.DayOfYear,
        "day" or "dd" or "d" => d.Day, "week" or "wk" or "ww" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" or "dw" => (int)d.DayOfWeek + 1,
        "hour" or "hh" => d.Hour, "minute" or "mi" or "n" => d.Minute, "second" or "ss" or "s" => d.Second, "millisecond" or "ms" => d.Millisecond,
        _ => throw Err(155, $"'{part}' is not a recognized datepart option.")
    };
    static DateTime DateAdd(string part, long n, DateTime d) => part switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n), "quarter" or "qq" or "q" => d.AddMonths(3 * (int)n), "month" or "mm" or "m" => d.AddMonths((int)n),
        "day" or "dd" or "d" or "dayofyear" or "dy" or "y" or "weekday" or "dw" => d.AddDays(n), "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n), "minute" or "mi" or "n" => d.AddMinutes(n), "second" or "ss" or "s" => d.AddSeconds(n), "millisecond" or "ms" => d.AddMilliseconds(n),
        _ => throw Err(155, $"'{part}' is not a recognized dateadd option.")
    };
    static long DateDiff(string part, DateTime a, DateTime b) => part switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year, "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month, "day" or "dd" or "d" or "dayofyear" or "dy" or "y" => (long)(b.Date - a.Date).TotalDays,
        "week" or "wk" or "ww" => (long)(b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7,
        "hour" or "hh" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours,
        "minute" or "mi" or "n" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes,
        "second" or "ss" or "s" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds,
        "millisecond" or "ms" => (long)(b - a).TotalMilliseconds, _ => throw Err(155, $"'{part}' is not a recognized datediff option.")
    };
    static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

    static readonly int[] PyCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
    const string PyLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";
    static Encoding gb;
    /// <summary>F_GetHelpCode: pinyin initials of the GB2312 level-1 Chinese characters; other characters are kept.</summary>
    internal static string HelpCode(string s)
    {
        if (s == null) return null;
        if (gb == null) { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); gb = Encoding.GetEncoding(936); }
        var sb = new StringBuilder();
        foreach (var ch in s)
        {
            if (ch < 128) { sb.Append(ch); continue; }
            var b = gb.GetBytes(ch.ToString()); int code = b.Length == 2 ? b[0] * 256 + b[1] : 0, i = PyCodes.Length - 2;
            if (code < PyCodes[0] || code >= PyCodes[^1]) { sb.Append(ch); continue; }
            while (code < PyCodes[i]) i--;
            sb.Append(PyLetters[i]);
        }
        return sb.ToString();
    }

    static object Num(object o) => o is string s ? (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) ? l : double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d : throw ConvErr(s, "int")) : o;
    static object Arith(object a, object b, bool div)
    {
        if (a is null or DBNull || b is null or DBNull) return null;
        a = Num(a); b = Num(b);
        if (b is long lb ? lb == 0 : Convert.ToDouble(b, Inv) == 0) throw Err(8134, "Divide by zero error encountered.");
        if (a is long x && b is long y) return div ? x / y : x % y;
        double p = Convert.ToDouble(a, Inv), q = Convert.ToDouble(b, Inv); return div ? p / q : Math.IEEERemainder(p, q) is var r && Math.Sign(r) != Math.Sign(p) && r != 0 ? r + Math.Abs(q) * Math.Sign(p) : r;
    }
    static string Str(object o) => o is DBNull or null ? null : o is string s ? s : Convert.ToString(o, Inv);
    static object N(object o) => o ?? DBNull.Value;
    static object Wrap(Func<object> f)
    {
        try { return f() ?? DBNull.Value; }
        catch (SqlStubException e) { throw new InvalidOperationException("#" + e.Number + "#" + e.Message); }
    }

    /// <summary>The T-SQL built-ins that SQLite lacks or does differently.</summary>
    internal static void RegisterFunctions(SqliteConnection c)
    {
        var rnd = new Random();
        c.CreateFunction("getdate", () => DtText(DateTime.Now));
        c.CreateFunction("getutcdate", () => DtText(DateTime.UtcNow));
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        c.CreateFunction("rand", () => rnd.NextDouble());
        // A seed fixes only this one call, whereas in SQL Server it also reseeds the later
        // unseeded RAND() calls of the connection.
        c.CreateFunction("rand", (object s) => s is null or DBNull ? rnd.NextDouble() : new Random(Convert.ToInt32(s, Inv)).NextDouble());
        c.CreateFunction("__div", (object a, object b) => Wrap(() => Arith(a, b, true)), true);
        c.CreateFunction("__mod", (object a, object b) => Wrap(() => Arith(a, b, false)), true);
        c.CreateFunction("__dt", (object v) => Wrap(() => v is null or DBNull ? null : DtText(ToDate(v))), true);
        c.CreateFunction("__bit", (object v) => Wrap(() => v is null or DBNull ? null : (bool)Coerce(v, Col.Of("bit")) ? 1L : 0L), true);
        c.CreateFunction("__str", (object v, string src, long style, long scale) => Wrap(() => ToText(v, src, style, scale)), true);
        c.CreateFunction("dateadd", (string p, object n, object d) => Wrap(() => n is null or DBNull || d is null or DBNull ? null : DtText(DateAdd(p.ToLowerInvariant(), Convert.ToInt64(n, Inv), ToDate(d)))), true);
        c.CreateFunction("datediff", (string p, object a, object b) => Wrap(() => a is null or DBNull || b is null or DBNull ? null : DateDiff(p.ToLowerInvariant(), ToDate(a), ToDate(b))), true);
        c.CreateFunction("datepart", (string p, object d) => Wrap(() => d is null or DBNull ? null : DatePartOf(p.ToLowerInvariant(), ToDate(d))), true);
        c.CreateFunction("datename", (string p, object d) => Wrap(() => d is null or DBNull ? null : p.ToLowerInvariant() is "month" or "mm" or "m" ? ToDate(d).ToString("MMMM", Inv) : p.ToLowerInvariant() is "weekday" or "dw" ? ToDate(d).DayOfWeek.ToString() : DatePartOf(p.ToLowerInvariant(), ToDate(d)).ToString(Inv)), true);
        c.CreateFunction("len", (object v) => v is null or DBNull ? DBNull.Value : (object)(long)Str(v).TrimEnd(' ').Length, true);
        // This counts UTF-8 bytes, so an nvarchar 'abc' gives 3 here and 6 in SQL Server.
        c.CreateFunction("datalength", (object v) => v is null or DBNull ? DBNull.Value : (object)(long)(v is byte[] b ? b.Length : Encoding.UTF8.GetByteCount(Str(v))), true);
        // A negative length gives an empty string here, as it also does in __right and
        // __substring, where SQL Server raises an invalid length error.
        c.CreateFunction("__left", (object v, object n) => v is null or DBNull || n is null or DBNull ? DBNull.Value : (object)new string(Str(v).Take((int)Math.Max(0, Convert.ToInt64(n, Inv))).ToArray()), true);
        c.CreateFunction("__right", (object v, object n) => { if (v is null or DBNull || n is null or DBNull) return (object)DBNull.Value; var s = Str(v); var k = (int)Math.Min(s.Length, Math.Max(0, Convert.ToInt64(n, Inv))); return s.Substring(s.Length - k); }, true);
        c.CreateFunction("__substring", (object v, object st, object n) =>
        {
            if (v is null or DBNull || st is null or DBNull || n is null or DBNull) return (object)DBNull.Value; var s = Str(v); long a = Convert.ToInt64(st, Inv), e = a + Convert.ToInt64(n, Inv);
            a = Math.Max(1, a); e = Math.Min(s.Length + 1, e); return e <= a ? "" : s.Substring((int)a - 1, (int)(e - a));
        }, true);
        c.CreateFunction("charindex", (object f, object v) => f is null or DBNull || v is null or DBNull ? DBNull.Value : (object)(long)(Str(v).IndexOf(Str(f), StringComparison.OrdinalIgnoreCase) + 1), true);
        c.CreateFunction("charindex", (object f, object v, object st) => f is null or DBNull || v is null or DBNull ? DBNull.Value : (object)(long)(Str(v).IndexOf(Str(f), (int)Math.Min(Str(v).Length, Math.Max(0, Convert.ToInt64(st is null or DBNull ? 1L : st, Inv) - 1)), StringComparison.OrdinalIgnoreCase) + 1), true);
        c.CreateFunction("__replace", (object v, object a, object b) => v is null or DBNull || a is null or DBNull || b is null or DBNull ? DBNull.Value : (object)(Str(a) == "" ? Str(v) : Str(v).Replace(Str(a), Str(b), StringComparison.OrdinalIgnoreCase)), true);
        // A negative count gives an empty string here and in replicate below, whereas SQL Server
        // returns NULL for both.
        c.CreateFunction("space", (object n) => n is null or DBNull ? DBNull.Value : (object)new string(' ', (int)Math.Max(0, Convert.ToInt64(n, Inv))), true);
        c.CreateFunction("replicate", (object s, object n) => s is null or DBNull || n is null or DBNull ? DBNull.Value : (object)string.Concat(Enumerable.Repeat(Str(s), (int)Math.Max(0, Convert.ToInt64(n, Inv)))), true);
        c.CreateFunction("reverse", (object s) => s is null or DBNull ? DBNull.Value : (object)new string(Str(s).Reverse().ToArray()), true);
        c.CreateFunction("__floor", (object v) => v is null or DBNull ? DBNull.Value : v is long ? v : (object)Math.Floor(Convert.ToDouble(v, Inv)), true);
        c.CreateFunction("__ceiling", (object v) => v is null or DBNull ? DBNull.Value : v is long ? v : (object)Math.Ceiling(Convert.ToDouble(v, Inv)), true);
        c.CreateFunction("__round", (object v, object n) => v is null or DBNull || n is null or DBNull ? DBNull.Value : v is long l && Convert.ToInt64(n, Inv) >= 0 ? l : (object)((double)Math.Round((decimal)Convert.ToDouble(v, Inv) * (decimal)Math.Pow(10, Convert.ToInt64(n, Inv)), MidpointRounding.AwayFromZero) / Math.Pow(10, Convert.ToInt64(n, Inv))), true);
        c.CreateFunction("power", (object a, object b) => a is null or DBNull || b is null or DBNull ? DBNull.Value : (object)Math.Pow(Convert.ToDouble(a, Inv), Convert.ToDouble(b, Inv)), true);
        // A negative argument gives NaN here instead of SQL Server's invalid floating point
        // operation error.
        c.CreateFunction("sqrt", (object a) => a is null or DBNull ? DBNull.Value : (object)Math.Sqrt(Convert.ToDouble(a, Inv)), true);
        // Strings such as '$', '-' or '.' give 0 here, while SQL Server's ISNUMERIC gives 1 for
        // them.
        c.CreateFunction("isnumeric", (object v) => v is long or double ? 1L : v is string s && double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, Inv, out _) && s.Trim() != "" ? 1L : 0L, true);
        c.CreateFunction("isdate", (object v) => v is string s && TryDate(s, out _) && s.Trim() != "" ? 1L : 0L, true);
        c.CreateFunction("__strfn", (object v, object n, object d) =>
        {
            if (v is null or DBNull) return (object)DBNull.Value; int len = n is null or DBNull ? 10 : Convert.ToInt32(n, Inv), dec = d is null or DBNull ? 0 : Convert.ToInt32(d, Inv);
            var s = Math.Round(Convert.ToDouble(v, Inv), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv); return s.Length > len ? new string('*', len) : s.PadLeft(len);
        }, true);
        c.CreateFunction("F_GetHelpCode", (object v) => v is null or DBNull ? DBNull.Value : (object)HelpCode(Str(v)), true);
        c.CreateFunction("__objname", (object v) => v is null or DBNull ? DBNull.Value : (object)Str(v).Split('.').Last().Trim().Trim('[', ']', '"'), true);
    }
}
