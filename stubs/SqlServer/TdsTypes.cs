// Stand-in for Microsoft SQL Server: TDS data types (MS-TDS 2.2.5): result columns (COLMETADATA/ROW) and RPC parameter values.
using System.Globalization;
using System.Numerics;
using System.Text;
namespace SqlServerStub;

enum TdsKind { Int, Bit, Float, Money, Decimal, DateTime, NVarChar, VarChar, NText, Text, VarBinary, Image, Guid }

/// <summary>How one result column goes on the wire.</summary>
sealed class TdsColumn
{
    public string Name; public TdsKind Kind; public int Len; public byte Prec, Scale; public bool Plp, Numeric;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS: LCID 0x0804, CI AS KI WI
    public static readonly Encoding Ansi;
    static readonly DateTime Base = new(1900, 1, 1);
    static TdsColumn() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); Ansi = Encoding.GetEncoding(936); }

    /// <summary>Picks the wire type from the declared SQL type (or the values when unknown); rows becomes a copy with values converted to it.</summary>
    public static TdsColumn[] Plan(List<ResultColumn> cols, ref List<object[]> rows)
    {
        rows = rows.Select(x => x == null ? Array.Empty<object>() : (object[])x.Clone()).ToList();
        var r = new TdsColumn[cols.Count];
        for (int i = 0; i < r.Length; i++)
        {
            var rc = cols[i]; var c = r[i] = new TdsColumn { Name = rc.Name ?? "" };
            string t = new string((rc.SqlType ?? "").Trim().ToLowerInvariant().TakeWhile(char.IsLetterOrDigit).ToArray());
            if (!c.FromName(t, rc)) c.FromValue(rows.Select(x => i < x.Length ? x[i] : null).FirstOrDefault(v => v != null && v is not DBNull), rc);
            int maxBytes = 0; int digits = 0;
            foreach (var row in rows)
            {
                if (i >= row.Length) continue;
                object v;
                try { v = row[i] = c.Convert(row[i]); }
                catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException or ArgumentException)
                { throw new SqlStubException(245, $"Conversion failed when converting the value '{row[i]}' to data type {(rc.SqlType ?? c.Kind.ToString()).ToLowerInvariant()}."); }
                if (v is string s) maxBytes = Math.Max(maxBytes, c.Kind is TdsKind.NVarChar or TdsKind.NText ? s.Length * 2 : Ansi.GetByteCount(s));
                else if (v is byte[] b) maxBytes = Math.Max(maxBytes, b.Length);
                else if (v is decimal d && c.Kind == TdsKind.Decimal) digits = Math.Max(digits, BigInteger.Abs(Scaled(d, c.Scale)).ToString().Length);
            }
            // Columns widen to their longest value and switch to max (PLP) above 8000 bytes. SQL
            // Server sends the declared length.
            if (c.Kind is TdsKind.NVarChar or TdsKind.VarChar or TdsKind.VarBinary) { if (maxBytes > 8000) c.Plp = true; else c.Len = Math.Max(c.Len, maxBytes); }
            if (c.Kind == TdsKind.Decimal && digits > c.Prec) c.Prec = digits <= 38 ? (byte)digits : throw new SqlStubException(8115, "Arithmetic overflow error converting numeric to data type numeric.");
        }
        return r;
    }

    bool FromName(string t, ResultColumn rc)
    {
        switch (t)
        {
            case "int": Kind = TdsKind.Int; Len = 4; break;
            case "bigint": Kind = TdsKind.Int; Len = 8; break;
            case "smallint": Kind = TdsKind.Int; Len = 2; break;
            case "tinyint": Kind = TdsKind.Int; Len = 1; break;
            case "bit": Kind = TdsKind.Bit; Len = 1; break;
            case "float": Kind = TdsKind.Float; Len = 8; break;
            case "real": Kind = TdsKind.Float; Len = 4; break;
            case "money": Kind = TdsKind.Money; Len = 8; break;
            case "smallmoney": Kind = TdsKind.Money; Len = 4; break;
            case "decimal": case "numeric": case "dec":
                Kind = TdsKind.Decimal; Numeric = t == "numeric";
                Prec = rc.Precision is > 0 and <= 38 ? rc.Precision : (byte)18; Scale = Math.Min(rc.Scale, Prec); break;
            // date and datetime2 go out as DATETIMN rounded to 1/300 second. SQL Server sends them
            // as their own types to TDS 7.3 and later clients.
            case "datetime": case "datetime2": case "date": Kind = TdsKind.DateTime; Len = 8; break;
            case "smalldatetime": Kind = TdsKind.DateTime; Len = 4; break;
            // nchar, char, binary, timestamp and xml go out as their variable-length or binary
            // counterparts. SQL Server sends each with its own type code.
            case "nvarchar": case "nchar": case "sysname": case "xml": Kind = TdsKind.NVarChar; Len = rc.Size is > 0 and <= 4000 ? rc.Size * 2 : 8000; break;
            case "varchar": case "char": Kind = TdsKind.VarChar; Len = rc.Size is > 0 and <= 8000 ? rc.Size : 8000; break;
            case "ntext": Kind = TdsKind.NText; break;
            case "text": Kind = TdsKind.Text; break;
            case "varbinary": case "binary": case "timestamp": case "rowversion": Kind = TdsKind.VarBinary; Len = rc.Size is > 0 and <= 8000 ? rc.Size : 8000; break;
            case "image": Kind = TdsKind.Image; break;
            case "uniqueidentifier": Kind = TdsKind.Guid; Len = 16; break;
            default: return false;
        }
        return true;
    }

    void FromValue(object v, ResultColumn rc)
    {
        string t = v switch
        {
            int => "int", long => "bigint", short => "smallint", byte => "tinyint", bool => "bit", double => "float", float => "real",
            decimal => "decimal", DateTime => "datetime", byte[] => "varbinary", Guid => "uniqueidentifier", _ => "nvarchar"
        };
        if (v is decimal d) { rc = new ResultColumn { Precision = 38, Scale = (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF) }; }
        FromName(t, rc);
    }

    /// <summary>Converts a value of any .NET type to the one this column writes (DBNull/null → null).</summary>
    public object Convert(object v)
    {
        if (v == null || v is DBNull) return null;
        return Kind switch
        {
            TdsKind.Int => v switch { string s => (long)decimal.Truncate(ParseDec(s)), bool b => b ? 1L : 0L, DateTime => throw Bad(v), _ => (long)decimal.Truncate(System.Convert.ToDecimal(v, Inv)) },
            TdsKind.Bit => v switch { bool b => b, string s => ParseBool(s), DateTime => throw Bad(v), _ => System.Convert.ToDecimal(v, Inv) != 0 },
            TdsKind.Float => v switch { string s => double.Parse(s.Trim(), NumberStyles.Float, Inv), bool b => b ? 1.0 : 0.0, _ => System.Convert.ToDouble(v, Inv) },
            TdsKind.Money or TdsKind.Decimal => v switch { string s => ParseDec(s), bool b => b ? 1m : 0m, double or float => (decimal)System.Convert.ToDouble(v, Inv), _ => System.Convert.ToDecimal(v, Inv) },
            TdsKind.DateTime => v switch { DateTime d => d, DateTimeOffset d => d.DateTime, string s => ParseDate(s), _ => throw Bad(v) },
            TdsKind.VarBinary or TdsKind.Image => v switch { byte[] => v, string s => Encoding.UTF8.GetBytes(s), Guid g => g.ToByteArray(), _ => throw Bad(v) },
            TdsKind.Guid => v switch { Guid => v, string s => Guid.Parse(s), byte[] { Length: 16 } a => new Guid(a), _ => throw Bad(v) },
            _ => v switch
            {
                string s => s, bool b => b ? "1" : "0", byte[] a => Encoding.UTF8.GetString(a),
                DateTime d => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", Inv),
                IFormattable f => f.ToString(null, Inv), _ => v.ToString()
            }
        };
    }
    static Exception Bad(object v) => new InvalidCastException(v.GetType().Name);
    static decimal ParseDec(string s) => decimal.Parse(s.Trim(), NumberStyles.Float, Inv);
    static bool ParseBool(string s)
    {
        s = s.Trim();
        if (bool.TryParse(s, out var b)) return b;
        return ParseDec(s) != 0;
    }
    static DateTime ParseDate(string s) =>
        DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) ? d : DateTime.Parse(s, new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces);

    static BigInteger Scaled(decimal d, int scale)
    {
        d = Math.Round(d, Math.Min(scale, 28), MidpointRounding.AwayFromZero);
        var b = decimal.GetBits(d); int e = (b[3] >> 16) & 0xFF;
        var m = ((BigInteger)(uint)b[2] << 64) | ((BigInteger)(uint)b[1] << 32) | (uint)b[0];
        if (b[3] < 0) m = -m;
        return e <= scale ? m * BigInteger.Pow(10, scale - e) : m / BigInteger.Pow(10, e - scale);
    }
    int DecLen => Prec <= 9 ? 5 : Prec <= 19 ? 9 : Prec <= 28 ? 13 : 17;

    /// <summary>Column part of COLMETADATA: UserType, Flags, TYPE_INFO, [TableName], ColName.</summary>
    public void WriteMeta(TdsOut o)
    {
        // Every column is reported nullable with UserType 0. SQL Server reports each column's real
        // nullability.
        o.I32(0); o.U16(0x0001 | 0x0008); // nullable, updateable unknown
        switch (Kind)
        {
            case TdsKind.Int: o.U8(0x26); o.U8(Len); break;
            case TdsKind.Bit: o.U8(0x68); o.U8(1); break;
            case TdsKind.Float: o.U8(0x6D); o.U8(Len); break;
            case TdsKind.Money: o.U8(0x6E); o.U8(Len); break;
            case TdsKind.Decimal: o.U8(Numeric ? 0x6C : 0x6A); o.U8(DecLen); o.U8(Prec); o.U8(Scale); break;
            case TdsKind.DateTime: o.U8(0x6F); o.U8(Len); break;
            // Every character column carries the same fixed collation. SQL Server sends each
            // column's own.
            case TdsKind.NVarChar: o.U8(0xE7); o.U16(Plp ? 0xFFFF : Len); o.Bytes(Collation); break;
            case TdsKind.VarChar: o.U8(0xA7); o.U16(Plp ? 0xFFFF : Len); o.Bytes(Collation); break;
            case TdsKind.VarBinary: o.U8(0xA5); o.U16(Plp ? 0xFFFF : Len); break;
            case TdsKind.Guid: o.U8(0x24); o.U8(16); break;
            case TdsKind.NText: case TdsKind.Text: case TdsKind.Image:
                o.U8(Kind == TdsKind.NText ? 0x63 : Kind == TdsKind.Text ? 0x23 : 0x22);
                o.I32(Kind == TdsKind.NText ? 0x7FFFFFFE : 0x7FFFFFFF);
                if (Kind != TdsKind.Image) o.Bytes(Collation);
                // The table name for text columns is always the one-part name "t". SQL Server
                // sends the real table name.
                o.U8(1); o.USVarChar("t"); break;
        }
        o.BVarChar(Name);
    }

    static readonly byte[] TextPtr = new byte[16], TextTs = new byte[8];
    /// <summary>One value of a ROW token; v is already converted (Convert) or null.</summary>
    public void WriteValue(TdsOut o, object v)
    {
        switch (Kind)
        {
            case TdsKind.Int:
                if (v == null) { o.U8(0); return; }
                long l = (long)v; o.U8(Len);
                if (Len == 1) o.U8((byte)l); else if (Len == 2) o.U16((short)l); else if (Len == 4) o.I32((int)l); else o.I64(l);
                return;
            case TdsKind.Bit: if (v == null) o.U8(0); else { o.U8(1); o.U8((bool)v ? 1 : 0); } return;
            case TdsKind.Float:
                if (v == null) { o.U8(0); return; }
                o.U8(Len); if (Len == 4) o.I32(BitConverter.SingleToInt32Bits((float)(double)v)); else o.I64(BitConverter.DoubleToInt64Bits((double)v));
                return;
            case TdsKind.Money:
                if (v == null) { o.U8(0); return; }
                long m = (long)Scaled((decimal)v, 4); o.U8(Len);
                if (Len == 4) o.I32((int)m); else { o.I32((int)(m >> 32)); o.I32((int)m); }
                return;
            case TdsKind.Decimal:
                {
                    if (v == null) { o.U8(0); return; }
                    var x = Scaled((decimal)v, Scale); int k = DecLen - 1;
                    var bytes = BigInteger.Abs(x).ToByteArray(isUnsigned: true);
                    if (bytes.Length > k) k = bytes.Length <= 16 ? 16 : throw new SqlStubException(8115, "Arithmetic overflow error converting numeric to data type numeric.");
                    o.U8(k + 1); o.U8(x.Sign < 0 ? 0 : 1); o.Bytes(bytes); o.Bytes(new byte[k - bytes.Length]);
                    return;
                }
            case TdsKind.DateTime:
                {
                    if (v == null) { o.U8(0); return; }
                    var d = (DateTime)v; o.U8(Len);
                    if (Len == 4)
                    {
                        int min = (int)Math.Round(d.TimeOfDay.TotalMinutes, MidpointRounding.AwayFromZero); var day = d.Date;
                        if (min >= 1440) { min = 0; day = day.AddDays(1); }
                        o.U16((day - Base).Days); o.U16(min); return;
                    }
                    long t = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond, MidpointRounding.AwayFromZero); var dd = d.Date;
                    if (t >= 300L * 86400) { t = 0; dd = dd.AddDays(1); }
                    o.I32((dd - Base).Days); o.I32((int)t); return;
                }
            case TdsKind.Guid: if (v == null) o.U8(0); else { o.U8(16); o.Bytes(((Guid)v).ToByteArray()); } return;
            case TdsKind.NText: case TdsKind.Text: case TdsKind.Image:
                {
                    if (v == null) { o.U8(0); return; }
                    var b = Bytes(v); o.U8(16); o.Bytes(TextPtr); o.Bytes(TextTs); o.I32(b.Length); o.Bytes(b); return;
                }
            default: // NVarChar, VarChar, VarBinary
                {
                    if (Plp)
                    {
                        if (v == null) { o.I64(-1); return; }
                        var b = Bytes(v); o.I64(b.Length);
                        for (int p = 0; p < b.Length; p += 8000) { int c = Math.Min(8000, b.Length - p); o.I32(c); o.Bytes(b.AsSpan(p, c)); }
                        o.I32(0); return;
                    }
                    if (v == null) { o.U16(0xFFFF); return; }
                    var s = Bytes(v); o.U16(s.Length); o.Bytes(s); return;
                }
        }
    }
    byte[] Bytes(object v) => v is byte[] b ? b : Kind is TdsKind.NVarChar or TdsKind.NText ? Encoding.Unicode.GetBytes((string)v) : Ansi.GetBytes((string)v);
}

/// <summary>Reads RPC parameter TYPE_INFO + value (MS-TDS 2.2.6.6).</summary>
static class TdsParamReader
{
    static readonly DateTime Base = new(1900, 1, 1);
    public static SqlParam Read(TdsIn r)
    {
        var p = new SqlParam { Name = r.BVarChar() };
        r.U8(); // status flags
        p.Value = Value(r, out p.SqlType) ?? DBNull.Value;
        return p;
    }

    static object Value(TdsIn r, out string type)
    {
        byte t = r.U8(); int len;
        switch (t)
        {
            case 0x1F: type = "sql_variant"; return null;
            case 0x30: type = "tinyint"; return r.U8();
            case 0x34: type = "smallint"; return (short)r.U16();
            case 0x38: type = "int"; return r.I32();
            case 0x7F: type = "bigint"; return r.I64();
            case 0x32: type = "bit"; return r.U8() != 0;
            case 0x3B: type = "real"; return BitConverter.Int32BitsToSingle(r.I32());
            case 0x3E: type = "float"; return BitConverter.Int64BitsToDouble(r.I64());
            case 0x3C: type = "money"; return Money(r, 8);
            case 0x7A: type = "smallmoney"; return Money(r, 4);
            case 0x3D: type = "datetime"; return DateTimeV(r, 8);
            case 0x3A: type = "smalldatetime"; return DateTimeV(r, 4);
            case 0x26:
                len = r.U8(); type = len == 1 ? "tinyint" : len == 2 ? "smallint" : len == 8 ? "bigint" : "int";
                len = r.U8(); return len switch { 0 => null, 1 => r.U8(), 2 => (short)r.U16(), 4 => r.I32(), _ => r.I64() };
            case 0x68: r.U8(); type = "bit"; return r.U8() == 0 ? null : r.U8() != 0;
            case 0x6D:
                len = r.U8(); type = len == 4 ? "real" : "float";
                len = r.U8(); return len == 0 ? null : len == 4 ? BitConverter.Int32BitsToSingle(r.I32()) : BitConverter.Int64BitsToDouble(r.I64());
            case 0x6E: len = r.U8(); type = len == 4 ? "smallmoney" : "money"; len = r.U8(); return len == 0 ? null : Money(r, len);
            case 0x6F: len = r.U8(); type = len == 4 ? "smalldatetime" : "datetime"; len = r.U8(); return len == 0 ? null : DateTimeV(r, len);
            case 0x6A: case 0x6C:
                {
                    r.U8(); byte prec = r.U8(), scale = r.U8(); type = t == 0x6A ? "decimal" : "numeric";
                    len = r.U8(); if (len == 0) return null;
                    bool pos = r.U8() != 0; var m = new BigInteger(r.Take(len - 1), isUnsigned: true);
                    if (!pos) m = -m;
                    // Digits past scale 28 are dropped, as a .NET decimal holds at most 28. SQL
                    // Server keeps up to 38.
                    while (scale > 28) { m /= 10; scale--; }
                    return (decimal)m / (decimal)BigInteger.Pow(10, scale);
                }
            case 0x24: r.U8(); type = "uniqueidentifier"; len = r.U8(); return len == 0 ? null : new Guid(r.Take(16));
            case 0x28: type = "date"; len = r.U8(); return len == 0 ? null : Date3(r);
            case 0x2A: case 0x29: case 0x2B:
                {
                    int sc = r.U8(); type = t == 0x29 ? "time" : t == 0x2A ? "datetime2" : "datetimeoffset";
                    len = r.U8(); if (len == 0) return null;
                    int tl = sc <= 2 ? 3 : sc <= 4 ? 4 : 5; var tb = r.Take(tl); long ticks = 0;
                    for (int i = tl - 1; i >= 0; i--) ticks = (ticks << 8) | tb[i];
                    for (int i = sc; i < 7; i++) ticks *= 10;
                    if (t == 0x29) return new TimeSpan(ticks);
                    var d = Date3(r).AddTicks(ticks);
                    if (t == 0x2B) { int off = (short)r.U16(); return d.AddMinutes(off); }
                    return d;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    bool uni = t is 0xE7 or 0xEF, bin = t is 0xA5 or 0xAD;
                    int max = r.U16(); byte[] coll = bin ? null : r.Take(5);
                    type = t switch { 0xE7 => "nvarchar", 0xEF => "nchar", 0xA7 => "varchar", 0xAF => "char", 0xA5 => "varbinary", _ => "binary" };
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(r);
                    else { len = r.U16(); b = len == 0xFFFF ? null : r.Take(len); }
                    return b == null ? null : bin ? b : uni ? Encoding.Unicode.GetString(b) : Decode(b, coll);
                }
            case 0x63: case 0x23: case 0x22:
                {
                    r.I32(); byte[] coll = t == 0x22 ? null : r.Take(5);
                    type = t == 0x63 ? "ntext" : t == 0x23 ? "text" : "image";
                    len = r.I32(); if (len == -1) return null;
                    var b = r.Take(len);
                    return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Decode(b, coll);
                }
            default: throw new SqlStubException(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x{t:X2} is not supported.");
        }
    }
    static decimal Money(TdsIn r, int len) => (len == 4 ? r.I32() : ((long)r.I32() << 32) | (uint)r.I32()) / 10000m;
    static DateTime DateTimeV(TdsIn r, int len) =>
        len == 4 ? Base.AddDays(r.U16()).AddMinutes(r.U16()) : Base.AddDays(r.I32()).AddTicks((long)Math.Round((uint)r.I32() * (double)TimeSpan.TicksPerSecond / 300));
    static DateTime Date3(TdsIn r) { int d = r.U8() | r.U8() << 8 | r.U8() << 16; return DateTime.MinValue.AddDays(d); }
    static byte[] Plp(TdsIn r)
    {
        long total = r.I64(); if (total == -1) return null;
        var ms = new MemoryStream();
        for (int c; (c = r.I32()) != 0;) ms.Write(r.Take(c));
        return ms.ToArray();
    }
    static string Decode(byte[] b, byte[] coll)
    {
        int lcid = coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16;
        // Only three encodings are picked from, and other collations decode as code page 1252. SQL
        // Server uses each collation's own code page.
        var enc = (coll[3] & 0x04) != 0 ? Encoding.UTF8 : lcid == 0x0804 || coll[4] == 0 && lcid == 0 ? TdsColumn.Ansi : Encoding.GetEncoding(1252);
        return enc.GetString(b);
    }
}
