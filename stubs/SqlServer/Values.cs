// SQL Server value types and conversion rules for the SQL Server stand-in (see Program.cs).
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer;

public enum Kind { Bit, TinyInt, SmallInt, Int, BigInt, Decimal, Money, Float, Real, DateTime, SmallDateTime, Date, Char, VarChar, NChar, NVarChar, Text, NText, Binary, VarBinary, Image, Guid }

/// <summary>A column or variable type: kind plus length (-1 = max) or precision/scale.</summary>
public sealed class SqlType
{
    public Kind Kind; public int Length; public byte Precision; public byte Scale;
    public SqlType(Kind k, int len = 0, byte p = 0, byte s = 0) { Kind = k; Length = len; Precision = p; Scale = s; }
    public static readonly SqlType Int = new(Kind.Int), BigInt = new(Kind.BigInt), Bit = new(Kind.Bit), Float = new(Kind.Float),
        DateTime = new(Kind.DateTime), NVarChar = new(Kind.NVarChar, 4000), VarChar = new(Kind.VarChar, 8000), VarBinary = new(Kind.VarBinary, 8000),
        Money = new(Kind.Money, 0, 19, 4), Guid = new(Kind.Guid);
    public bool IsString => Kind is Kind.Char or Kind.VarChar or Kind.NChar or Kind.NVarChar or Kind.Text or Kind.NText;
    public bool IsBinary => Kind is Kind.Binary or Kind.VarBinary or Kind.Image;
    public bool IsMax => Length == -1 || Kind is Kind.Text or Kind.NText or Kind.Image;
    public override string ToString() => Kind switch
    {
        Kind.Decimal => $"decimal({Precision},{Scale})",
        Kind.Char or Kind.VarChar or Kind.NChar or Kind.NVarChar or Kind.Binary or Kind.VarBinary => $"{Kind.ToString().ToLowerInvariant()}({(Length < 0 ? "max" : Length.ToString())})",
        _ => Kind.ToString().ToLowerInvariant()
    };
    public static SqlType Parse(string text)
    {
        var s = text.Trim().ToLowerInvariant(); int a = -2, b = 0; var i = s.IndexOf('(');
        if (i > 0)
        {
            var args = s[(i + 1)..s.IndexOf(')')].Split(','); s = s[..i].Trim();
            a = args[0].Trim() == "max" ? -1 : int.Parse(args[0]); if (args.Length > 1) b = int.Parse(args[1]);
        }
        s = s.Replace("[", "").Replace("]", "");
        // Unlike SQL Server, this stub maps datetime2 to the same kind as datetime, so it loses
        // datetime2's 100-nanosecond precision and is rounded like datetime. It also maps
        // timestamp and rowversion to a max-length image type, whereas in SQL Server they are
        // binary(8).
        return s switch
        {
            "bit" => new(Kind.Bit), "tinyint" => new(Kind.TinyInt), "smallint" => new(Kind.SmallInt), "int" or "integer" => new(Kind.Int), "bigint" => new(Kind.BigInt),
            "decimal" or "numeric" or "dec" => new(Kind.Decimal, 0, (byte)(a == -2 ? 18 : a), (byte)b),
            "money" => new(Kind.Money, 0, 19, 4), "smallmoney" => new(Kind.Money, 0, 10, 4),
            "float" => new(Kind.Float), "real" => new(Kind.Real),
            "datetime" or "datetime2" => new(Kind.DateTime), "smalldatetime" => new(Kind.SmallDateTime), "date" => new(Kind.Date),
            "char" => new(Kind.Char, a == -2 ? 1 : a), "varchar" => new(Kind.VarChar, a == -2 ? 1 : a), "nchar" => new(Kind.NChar, a == -2 ? 1 : a),
            "nvarchar" or "sysname" => new(Kind.NVarChar, a == -2 ? (s == "sysname" ? 128 : 1) : a), "text" => new(Kind.Text, -1), "ntext" => new(Kind.NText, -1),
            "binary" => new(Kind.Binary, a == -2 ? 1 : a), "varbinary" => new(Kind.VarBinary, a == -2 ? 1 : a), "image" or "timestamp" or "rowversion" => new(Kind.Image, -1),
            "uniqueidentifier" => new(Kind.Guid),
            _ => throw new SqlError(2715, $"Column, parameter, or variable #1: Cannot find data type {text}.")
        };
    }
    /// <summary>Type of a declaration; in CAST/CONVERT a character type without length is 30 long.</summary>
    public static SqlType From(DataTypeReference dt, bool cast = false)
    {
        if (dt is not SqlDataTypeReference sd) return Parse(dt.Name.BaseIdentifier.Value);
        var name = sd.Name.BaseIdentifier.Value;
        if (sd.Parameters.Count == 0) { var t = Parse(name); if (cast && t.Kind is Kind.Char or Kind.VarChar or Kind.NChar or Kind.NVarChar or Kind.Binary or Kind.VarBinary) t.Length = 30; return t; }
        return Parse(name + "(" + string.Join(",", sd.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")");
    }
    /// <summary>Type of a runtime value (for expressions without a declared type).</summary>
    public static SqlType Of(object v) => v switch
    {
        null => null, bool => Bit, byte => new(Kind.TinyInt), short => new(Kind.SmallInt), int => Int, long => BigInt,
        decimal d => new(Kind.Decimal, 0, 38, d.Scale), double => Float, float => new(Kind.Real), System.DateTime => DateTime,
        string s => new(Kind.VarChar, Math.Max(1, s.Length)), byte[] => VarBinary, System.Guid => Guid, _ => NVarChar
    };
    /// <summary>
    /// In SQL Server's data type precedence, image ranks above timestamp and uniqueidentifier. This
    /// stub ranks image with varbinary, below uniqueidentifier and every string kind.
    /// </summary>
    public static int Precedence(Kind k) => k switch
    {
        Kind.DateTime or Kind.SmallDateTime => 20, Kind.Date => 19, Kind.Float => 18, Kind.Real => 17, Kind.Decimal => 16, Kind.Money => 15,
        Kind.BigInt => 14, Kind.Int => 13, Kind.SmallInt => 12, Kind.TinyInt => 11, Kind.Bit => 10, Kind.NText => 9, Kind.Text => 8, Kind.Guid => 7,
        Kind.NVarChar => 6, Kind.NChar => 5, Kind.VarChar => 4, Kind.Char => 3, Kind.VarBinary or Kind.Image => 2, _ => 1
    };
    /// <summary>The wider of two types by SQL Server's data type precedence.</summary>
    public static SqlType Wider(SqlType a, SqlType b)
    {
        if (a == null) return b; if (b == null) return a;
        if (a.Kind == Kind.Decimal && b.Kind == Kind.Decimal) return a.Scale >= b.Scale ? a : b;
        if (a.IsString && b.IsString && a.Kind == b.Kind) return a.Length < 0 || (b.Length >= 0 && a.Length >= b.Length) ? a : b;
        return Precedence(a.Kind) >= Precedence(b.Kind) ? a : b;
    }
}

public class SqlError : Exception
{
    public int Number; public int Class = 16; public int State = 1; public int Line = 1;
    public SqlError(int number, string message, int cls = 16) : base(message) { Number = number; Class = cls; }
}

public static class Values
{
    static readonly CompareInfo Cmp = CultureInfo.GetCultureInfo("zh-CN").CompareInfo;
    const CompareOptions CI = CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth;
    public static readonly DateTime Epoch = new(1900, 1, 1);

    public static bool IsNumeric(object v) => v is bool or byte or short or int or long or decimal or double or float;
    static int Rank(object v) => v == null ? 0 : SqlType.Precedence(SqlType.Of(v).Kind);

    public static string Name(object v) => v switch { string => "varchar", int => "int", long => "bigint", decimal => "numeric", DateTime => "datetime", double => "float", bool => "bit", byte[] => "varbinary", _ => SqlType.Of(v)?.ToString() ?? "null" };

    public static object ConvertTo(object v, SqlType t, int style = -1)
    {
        if (v == null || t == null) return v;
        try
        {
            switch (t.Kind)
            {
                case Kind.Bit: return v is string s0 ? s0.Trim().ToLowerInvariant() switch { "true" => true, "false" => false, _ => ToInteger(s0) != 0 } : v is DateTime ? throw Bad(v, t) : ToDecimal(v) != 0;
                case Kind.TinyInt: return checked((byte)ToInteger(v));
                case Kind.SmallInt: return checked((short)ToInteger(v));
                case Kind.Int: return checked((int)ToInteger(v));
                case Kind.BigInt: return ToInteger(v);
                case Kind.Decimal: case Kind.Money:
                    var d = Math.Round(ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                    return t.Kind == Kind.Money || t.Precision - t.Scale >= 29 || Math.Abs(d) < Pow10(t.Precision - t.Scale) ? SetScale(d, t.Scale) : throw new SqlError(8115, $"Arithmetic overflow error converting {Name(v)} to data type numeric.");
                case Kind.Float: return v is string fs ? double.Parse(fs.Trim(), CultureInfo.InvariantCulture) : v is DateTime fd ? (fd - Epoch).TotalDays : Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case Kind.Real: return (float)(double)ConvertTo(v, SqlType.Float);
                case Kind.DateTime: case Kind.SmallDateTime: case Kind.Date:
                    var dt = ToDateTime(v); if (t.Kind == Kind.Date) return dt.Date;
                    if (t.Kind == Kind.SmallDateTime) return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0).AddMinutes(dt.Second >= 30 ? 1 : 0);
                    return RoundDateTime(dt);
                case Kind.Guid: return v is Guid ? v : v is byte[] gb ? new Guid(gb) : Guid.Parse(v.ToString());
                case Kind.Binary: case Kind.VarBinary: case Kind.Image:
                    // A byte array shorter than a binary(n) length is returned unchanged here. SQL
                    // Server pads a binary(n) value with zero bytes up to n.
                    return v switch { byte[] b => t.Length > 0 && b.Length > t.Length ? b[..t.Length] : b, string s => Encoding.GetEncoding(936).GetBytes(s), int i => BitConverter.GetBytes(i).Reverse().ToArray(), _ => throw Bad(v, t) };
                default:
                    var str = ToStr(v, style, t);
                    // The next branch shortens only non-string values. So a string longer than a
                    // varchar(n) or nvarchar(n) target is kept whole in this stub, whereas SQL
                    // Server's CAST truncates it; for example, CAST('abcdef' AS varchar(3)) gives
                    // 'abc'.
                    if (t.Kind is Kind.Char or Kind.NChar && t.Length > 0) str = str.Length > t.Length ? str[..t.Length] : str.PadRight(t.Length);
                    else if (t.Length > 0 && str.Length > t.Length && v is not string) str = str[..t.Length];
                    return str;
            }
        }
        catch (SqlError) { throw; }
        catch (OverflowException) { throw new SqlError(8115, $"Arithmetic overflow error converting {Name(v)} to data type {t}."); }
        catch (Exception) { throw Bad(v, t); }
    }
    static SqlError Bad(object v, SqlType t) => v is string s
        ? (t.Kind is Kind.DateTime or Kind.Date or Kind.SmallDateTime ? new SqlError(241, "Conversion failed when converting date and/or time from character string.")
           : t.Kind is Kind.Decimal or Kind.Money or Kind.Float or Kind.Real ? new SqlError(8114, $"Error converting data type varchar to {t}.")
           : new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {t}."))
        : new SqlError(529, $"Explicit conversion from data type {Name(v)} to {t} is not allowed.");

    static decimal Pow10(int n) { decimal r = 1; for (var i = 0; i < n && i < 28; i++) r *= 10; return r; }
    public static decimal SetScale(decimal d, int scale) => d.Scale + scale > 28 ? Math.Round(d, scale, MidpointRounding.AwayFromZero) : Math.Round(d * Pow10Scaled(scale), scale, MidpointRounding.AwayFromZero);
    static decimal Pow10Scaled(int n) => n == 0 ? 1m : decimal.Parse("1." + new string('0', n), CultureInfo.InvariantCulture);

    public static long ToInteger(object v) => v switch
    {
        bool b => b ? 1 : 0, byte b => b, short s => s, int i => i, long l => l,
        decimal d => (long)decimal.Truncate(d), double f => checked((long)Math.Truncate(f)), float f => checked((long)Math.Truncate(f)),
        string s when s.Trim() == "" => 0,
        string s => long.Parse(s.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture),
        DateTime d => (long)(d - Epoch).TotalDays, _ => throw new FormatException()
    };
    public static decimal ToDecimal(object v) => v switch
    {
        bool b => b ? 1 : 0, byte b => b, short s => s, int i => i, long l => l, decimal d => d, double f => (decimal)f, float f => (decimal)f,
        string s => s.Trim() == "" ? throw new FormatException() : decimal.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        DateTime d => (decimal)(d - Epoch).TotalDays, _ => throw new FormatException()
    };
    static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyy-M-d", "yyyy-MM-dd HH:mm:ss", "yyyy-M-d H:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy/MM/dd", "yyyy/M/d", "yyyy/M/d H:mm:ss", "yyyy/MM/dd HH:mm:ss", "HH:mm:ss", "H:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF" };
    public static DateTime ToDateTime(object v)
    {
        switch (v)
        {
            case DateTime d: return d;
            case string s:
                s = s.Trim();
                if (s == "") return Epoch;
                if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var r)) return s.Contains(':') && !s.Contains('-') && !s.Contains('/') && s.Length <= 8 ? Epoch + r.TimeOfDay : r;
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out r)) return r;
                throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            case byte[]: throw new FormatException();
            default: return Epoch.AddDays((double)ToDecimal(v));
        }
    }
    public static DateTime RoundDateTime(DateTime d) { var ms = d.Ticks % TimeSpan.TicksPerSecond; var t300 = Math.Round(ms * 300.0 / TimeSpan.TicksPerSecond); return new DateTime(d.Ticks - ms + (long)(t300 * TimeSpan.TicksPerSecond / 300)); }

    public static string ToStr(object v, int style = -1, SqlType target = null) => v switch
    {
        string s => s, bool b => b ? "1" : "0",
        decimal d => d.ToString(CultureInfo.InvariantCulture),
        double f => style == -1 && Math.Abs(f) >= 1e6 || (f != 0 && Math.Abs(f) < 1e-4) ? f.ToString("0.#####e+0", CultureInfo.InvariantCulture) : f.ToString("0.######", CultureInfo.InvariantCulture),
        float f => ((double)f).ToString("0.######", CultureInfo.InvariantCulture),
        DateTime d => style switch
        {
            120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss"), 121 or 21 or 126 => d.ToString(style == 126 ? "yyyy-MM-ddTHH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss.fff"),
            112 => d.ToString("yyyyMMdd"), 12 => d.ToString("yyMMdd"), 108 or 8 or 24 => d.ToString("HH:mm:ss"), 111 => d.ToString("yyyy/MM/dd"), 102 => d.ToString("yyyy.MM.dd"),
            23 => d.ToString("yyyy-MM-dd"), 114 => d.ToString("HH:mm:ss:fff"),
            _ => $"{d.ToString("MMM", CultureInfo.InvariantCulture)} {d.Day,2} {d.Year} {(d.Hour + 11) % 12 + 1,2}:{d:mm}{(d.Hour < 12 ? "AM" : "PM")}"
        },
        byte[] b => Encoding.GetEncoding(936).GetString(b), Guid g => g.ToString().ToUpperInvariant(),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    /// <summary>Compare two non-null values after implicit conversion (strings case-insensitive, trailing blanks ignored).</summary>
    public static int Compare(object a, object b)
    {
        if (a is string sa && b is string sb) return Cmp.Compare(sa.TrimEnd(' '), sb.TrimEnd(' '), CI);
        if (a is byte[] ba && b is byte[] bb) { for (var i = 0; i < Math.Min(ba.Length, bb.Length); i++) if (ba[i] != bb[i]) return ba[i].CompareTo(bb[i]); return ba.Length.CompareTo(bb.Length); }
        var t = Rank(a) >= Rank(b) ? SqlType.Of(a) : SqlType.Of(b);
        if (t.Kind is Kind.DateTime or Kind.Date or Kind.SmallDateTime) return ToDateTime(a).CompareTo(ToDateTime(b));
        if (t.Kind is Kind.Float or Kind.Real) return ((double)ConvertTo(a, SqlType.Float)).CompareTo((double)ConvertTo(b, SqlType.Float));
        if (t.Kind == Kind.Guid) return string.Compare(ToStr(a), ToStr(b), StringComparison.OrdinalIgnoreCase);
        if (a is string s1) a = ConvertTo(s1, t.Kind == Kind.Bit ? SqlType.Bit : t.Kind is Kind.Decimal or Kind.Money ? new SqlType(Kind.Decimal, 0, 38, 10) : SqlType.BigInt);
        if (b is string s2) b = ConvertTo(s2, t.Kind == Kind.Bit ? SqlType.Bit : t.Kind is Kind.Decimal or Kind.Money ? new SqlType(Kind.Decimal, 0, 38, 10) : SqlType.BigInt);
        return ToDecimal(a).CompareTo(ToDecimal(b));
    }
    public static bool EqualsCI(string a, string b) => Cmp.Compare(a, b, CI) == 0;

    /// <summary>Key for grouping / DISTINCT (equal under Compare => equal key).</summary>
    public static object Key(object v) => v switch
    {
        null => "\0null", string s => Cmp.GetSortKey(s.TrimEnd(' '), CI).KeyData.Aggregate(new StringBuilder("s"), (sb, x) => sb.Append((char)x)).ToString(),
        DateTime d => d, double f => f, float f => (double)f, byte[] b => "b" + Convert.ToBase64String(b), Guid g => g, bool b => b ? 1m : 0m,
        _ => ToDecimal(v) / 1.000000000000000000m
    };

    public static object Arith(BinaryExpressionType op, object a, object b)
    {
        if (a == null || b == null) return null;
        if (op == BinaryExpressionType.Add && (a is string || a is byte[]) && (b is string || b is byte[]) && a.GetType() == b.GetType())
            return a is string ? (string)a + (string)b : ((byte[])a).Concat((byte[])b).ToArray();
        var ta = SqlType.Of(a); var tb = SqlType.Of(b);
        var t = SqlType.Precedence(ta.Kind) >= SqlType.Precedence(tb.Kind) ? ta : tb;
        if (t.Kind is Kind.DateTime or Kind.SmallDateTime or Kind.Date)
        {
            if (op == BinaryExpressionType.Add) return a is DateTime da ? da.AddDays(ToDays(b)) : ((DateTime)b).AddDays(ToDays(a));
            if (op == BinaryExpressionType.Subtract) return a is DateTime d1 ? (b is DateTime d2 ? Epoch + (d1 - d2) : d1.AddDays(-ToDays(b))) : Epoch.AddDays(ToDays(a)) - ((DateTime)b - Epoch);
            throw new SqlError(8117, $"Operand data type datetime is invalid for {op.ToString().ToLowerInvariant()} operator.");
        }
        if (t.IsString) t = new SqlType(Kind.Int); // only for bit-ish strings mixed with strings, else below
        try
        {
            switch (t.Kind)
            {
                case Kind.Float: case Kind.Real:
                    double x = (double)ConvertTo(a, SqlType.Float), y = (double)ConvertTo(b, SqlType.Float);
                    return op switch { BinaryExpressionType.Add => x + y, BinaryExpressionType.Subtract => x - y, BinaryExpressionType.Multiply => x * y, BinaryExpressionType.Divide => y == 0 ? throw DivZero() : x / y, BinaryExpressionType.Modulo => x % y, _ => throw BadOp(op, t) };
                case Kind.Decimal: case Kind.Money:
                    decimal m = ToDecimal(a is string ? ConvertTo(a, new SqlType(Kind.Decimal, 0, 38, 10)) : a), n = ToDecimal(b is string ? ConvertTo(b, new SqlType(Kind.Decimal, 0, 38, 10)) : b);
                    var r = op switch { BinaryExpressionType.Add => m + n, BinaryExpressionType.Subtract => m - n, BinaryExpressionType.Multiply => m * n, BinaryExpressionType.Divide => n == 0 ? throw DivZero() : m / n, BinaryExpressionType.Modulo => n == 0 ? throw DivZero() : m % n, _ => throw BadOp(op, t) };
                    if (op == BinaryExpressionType.Divide) r = Math.Round(r, Math.Max(6, Math.Min(20, m.Scale + 6)));
                    return r;
                default:
                    long i = ToInteger(a is string ? ConvertTo(a, SqlType.BigInt) : a), j = ToInteger(b is string ? ConvertTo(b, SqlType.BigInt) : b);
                    long v = op switch
                    {
                        BinaryExpressionType.Add => checked(i + j), BinaryExpressionType.Subtract => checked(i - j), BinaryExpressionType.Multiply => checked(i * j),
                        BinaryExpressionType.Divide => j == 0 ? throw DivZero() : i / j, BinaryExpressionType.Modulo => j == 0 ? throw DivZero() : i % j,
                        BinaryExpressionType.BitwiseAnd => i & j, BinaryExpressionType.BitwiseOr => i | j, BinaryExpressionType.BitwiseXor => i ^ j, _ => throw BadOp(op, t)
                    };
                    if (t.Kind == Kind.BigInt) return v;
                    if (v > int.MaxValue || v < int.MinValue) throw new SqlError(8115, "Arithmetic overflow error converting expression to data type int.");
                    return (int)v;
            }
        }
        catch (OverflowException) { throw new SqlError(8115, $"Arithmetic overflow error converting expression to data type {t}."); }
    }
    static double ToDays(object v) => v is string s ? (ToDateTime(s) - Epoch).TotalDays : (double)ToDecimal(v);
    static SqlError DivZero() => new(8134, "Divide by zero error encountered.");
    static SqlError BadOp(BinaryExpressionType op, SqlType t) => new(8117, $"Operand data type {t} is invalid for {op} operator.");

    /// <summary>LIKE with % _ [..] [^..] and case-insensitive matching.</summary>
    public static bool Like(string s, string p, char? esc)
    {
        var sb = new StringBuilder("^");
        for (var i = 0; i < p.Length; i++)
        {
            var c = p[i];
            if (esc.HasValue && c == esc && i + 1 < p.Length) { sb.Append(System.Text.RegularExpressions.Regex.Escape(p[++i].ToString())); continue; }
            if (c == '%') sb.Append(".*"); else if (c == '_') sb.Append('.');
            else if (c == '[') { var j = p.IndexOf(']', i + 1); if (j < 0) { sb.Append("\\["); continue; } var cls = p[(i + 1)..j]; sb.Append('[').Append(cls.StartsWith('^') ? "^" + cls[1..].Replace("\\", "\\\\") : cls.Replace("\\", "\\\\")).Append(']'); i = j; }
            else sb.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
        }
        return System.Text.RegularExpressions.Regex.IsMatch(s, sb.Append('$').ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
    }
}
