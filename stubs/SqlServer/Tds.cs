// TDS 7.x protocol of the SQL Server stand-in (see Program.cs): PRELOGIN, LOGIN7, SQL batch, RPC, transaction manager; no encryption.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServer;

sealed class TdsConnection
{
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS
    readonly Stream mStream; readonly Engine mEngine; Session mSession;
    int mPacketSize = 4096;
    static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";

    public TdsConnection(Stream stream, Engine engine) { mStream = stream; mEngine = engine; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data, status) = ReadMessage();
                if (data == null) break;
                if ((status & 0x18) != 0 && mSession != null) mSession.Reset((status & 0x10) != 0); // a pooled connection handed out again
                if (Trace) Console.Error.WriteLine($"<- {type:X2} {data.Length}: " + (type is 1 ? Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data)) : Convert.ToHexString(data[..Math.Min(data.Length, 200)])));
                switch (type)
                {
                    case 0x12: Send(PreLogin()); break;
                    case 0x10: Send(Login(data)); break;
                    case 0x01: Send(Batch(data)); break;
                    case 0x03: Send(Rpc(data)); break;
                    case 0x0E: Send(Transaction(data)); break;
                    case 0x06: { var w = new TokenWriter(); w.Done(0x20, 0, 0); Send(w); break; }
                    default: throw new IOException("unexpected TDS packet type " + type);
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { mSession?.Dispose(); mStream.Dispose(); }
    }

    (byte, byte[], int) ReadMessage()
    {
        var ms = new MemoryStream(); var header = new byte[8]; var status = -1;
        while (true)
        {
            if (!ReadFull(header)) return (0, null, 0);
            if (status < 0) status = header[1];
            var len = header[2] << 8 | header[3];
            var body = new byte[len - 8]; if (!ReadFull(body)) return (0, null, 0);
            ms.Write(body);
            if ((header[1] & 1) != 0) return (header[0], ms.ToArray(), status);
        }
    }
    bool ReadFull(byte[] b) { var n = 0; while (n < b.Length) { var k = mStream.Read(b, n, b.Length - n); if (k <= 0) return false; n += k; } return true; }

    void Send(TokenWriter w) { if (Trace) Console.Error.WriteLine("-> " + Convert.ToHexString(w.ToArray()[..Math.Min(w.Length, 400)])); Send(w.ToArray(), 0x04); }
    void Send(byte[] data, byte type)
    {
        var max = mPacketSize - 8; var id = 1;
        for (var off = 0; off < data.Length || off == 0; off += max)
        {
            var n = Math.Min(max, data.Length - off); var last = off + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = (byte)id++;
            Array.Copy(data, off, p, 8, n); mStream.Write(p);
            if (last) break;
        }
        mStream.Flush();
    }

    TokenWriter PreLogin()
    {
        // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS; then terminator
        var opts = new (byte token, byte[] data)[] { (0, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
        var w = new TokenWriter(); var off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts) { w.Byte(t); w.Byte((byte)(off >> 8)); w.Byte((byte)off); w.Byte(0); w.Byte((byte)d.Length); off += d.Length; }
        w.Byte(0xFF); foreach (var (_, d) in opts) w.Bytes(d);
        return w;
    }

    TokenWriter Login(byte[] d)
    {
        string Str(int pos) { int off = BitConverter.ToUInt16(d, pos), len = BitConverter.ToUInt16(d, pos + 2); return Encoding.Unicode.GetString(d, off, len * 2); }
        var version = BitConverter.ToUInt32(d, 4);
        mPacketSize = Math.Clamp((int)BitConverter.ToUInt32(d, 8), 512, 32767);
        var database = Str(68);
        var w = new TokenWriter();
        if (database == "") database = "master";
        // No user name or password from the login is checked here, so any login naming a database
        // that can be opened succeeds, whereas SQL Server authenticates the credentials first.
        try { mEngine.GetDatabase(database, Values.EqualsCI(database, "master")); mSession = mEngine.OpenSession(database); }
        catch (SqlError) { w.Error(new SqlError(4060, $"Cannot open database \"{database}\" requested by the login. The login failed.", 11)); w.Done(2, 0, 0); return w; }
        w.EnvChange(1, W(mSession.Db.Name), W("master"));
        w.EnvChange(2, W("us_english"), W(""));
        w.EnvChange(7, B(Collation), B(Array.Empty<byte>()));
        w.EnvChange(4, W(mPacketSize.ToString()), W(mPacketSize.ToString()));
        // LOGINACK
        var prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
        // LOGINACK carries a fixed program name and a fixed server version, whereas SQL Server
        // reports its own product version.
        w.Byte(0xAD); w.UShort((ushort)(1 + 4 + 1 + prog.Length + 4)); w.Byte(1);
        w.Byte((byte)(version >> 24)); w.Byte((byte)(version >> 16)); w.Byte((byte)(version >> 8)); w.Byte((byte)version);
        w.Byte((byte)(prog.Length / 2)); w.Bytes(prog); w.Bytes(new byte[] { 11, 0, 0x08, 0x34 });
        w.Done(0, 0, 0);
        return w;
    }
    static byte[] W(string s) { var b = Encoding.Unicode.GetBytes(s); return new[] { (byte)s.Length }.Concat(b).ToArray(); }
    static byte[] B(byte[] v) => new[] { (byte)v.Length }.Concat(v).ToArray();

    static int SkipHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToUInt32(d, 0) is var n && n >= 4 && n <= d.Length && n < 1024 ? (int)n : 0;

    TokenWriter Batch(byte[] d)
    {
        var off = SkipHeaders(d);
        var sql = Encoding.Unicode.GetString(d, off, d.Length - off);
        return RunSql(sql, null, null);
    }

    TokenWriter RunSql(string sql, Dictionary<string, (SqlType, object)> parameters, List<(string name, int ordinal, SqlType type)> outputs, string proc = null, List<(string, SqlType, object, bool)> procArgs = null)
    {
        var w = new TokenWriter(); var output = new TdsOutput(w, mSession);
        var tranBefore = mSession.TransactionId;
        lock (mEngine.Lock)
        {
            if (proc == null)
            {
                output.Frame = mSession.Run(sql, parameters, output);
                if (outputs != null && output.Failed == false)
                {
                    // OUTPUT parameters of sp_executesql come back from the batch frame
                    foreach (var o in outputs) output.ReturnValue(o.name, o.type, output.Frame?.Vars.GetValueOrDefault(o.name)?.Value, o.ordinal);
                }
            }
            else mSession.RunProcedure(proc, procArgs, output);
        }
        TranChange(w, tranBefore);
        w.Done((ushort)(output.Failed ? 2 : 0), 0, 0);
        return w;
    }

    void TranChange(TokenWriter w, long before)
    {
        var now = mSession.TransactionId;
        if (before == now) return;
        if (before != 0) w.EnvChange(9, B(Array.Empty<byte>()), B(BitConverter.GetBytes(before)));
        if (now != 0) w.EnvChange(8, B(BitConverter.GetBytes(now)), B(Array.Empty<byte>()));
    }

    TokenWriter Rpc(byte[] d)
    {
        var r = new Reader(d) { Pos = SkipHeaders(d) };
        var w = new TokenWriter();
        while (r.Pos < d.Length)
        {
            var nameLen = r.UShort();
            // Only procedure ID 10 is given its real name here; any other ID becomes "sp_" plus
            // the number, whereas SQL Server maps each well-known procedure ID to its own
            // procedure.
            var name = nameLen == 0xFFFF ? r.UShort() switch { 10 => "sp_executesql", var id => "sp_" + id } : r.Chars(nameLen);
            // The option flags, such as the recompile and no-metadata bits, are read and dropped
            // here, while SQL Server honours them.
            r.UShort(); // option flags
            var ps = new List<(string name, SqlType type, object value, bool output)>();
            while (r.Pos < d.Length && d[r.Pos] is not (0x80 or 0xFF or 0xFE))
            {
                var pn = r.Chars(r.Byte()); var status = r.Byte();
                var (t, v) = r.TypedValue();
                ps.Add((pn, t, v, (status & 1) != 0));
            }
            if (r.Pos < d.Length) r.Pos++;
            TokenWriter part;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var sql = Values.ToStr(ps[0].value);
                var prms = new Dictionary<string, (SqlType, object)>(StringComparer.OrdinalIgnoreCase); var outs = new List<(string, int, SqlType)>();
                // The second argument, the parameter declaration string, is never read: each
                // parameter's type comes from its own RPC type info instead, while SQL Server
                // parses the declarations.
                for (var i = 2; i < ps.Count; i++) { prms[ps[i].name] = (ps[i].type, ps[i].value); if (ps[i].output) outs.Add((ps[i].name, i, ps[i].type)); }
                part = RunSql(sql, prms, outs);
            }
            else part = RunSql(null, null, null, name, ps);
            w.Bytes(part.ToArray());
        }
        return w;
    }

    TokenWriter Transaction(byte[] d)
    {
        var r = new Reader(d) { Pos = SkipHeaders(d) };
        var w = new TokenWriter(); var before = mSession.TransactionId;
        var type = r.UShort();
        try
        {
            lock (mEngine.Lock)
            {
                switch (type)
                {
                    case 5: mSession.BeginTran(); break;
                    case 7: mSession.Commit(); mSession.SaveAll(); break;
                    case 8:
                        // A savepoint name in the rollback request is read and dropped, and the
                        // whole transaction is rolled back, whereas SQL Server rolls back only to
                        // the named savepoint.
                        r.Chars(r.Byte()); var begin = r.Pos < d.Length && (r.Byte() & 1) != 0;
                        mSession.Rollback(); mSession.SaveAll();
                        if (begin) mSession.BeginTran();
                        if (before != 0) w.EnvChange(10, B(Array.Empty<byte>()), B(BitConverter.GetBytes(before)));
                        if (mSession.TransactionId != 0) w.EnvChange(8, B(BitConverter.GetBytes(mSession.TransactionId)), B(Array.Empty<byte>()));
                        w.Done(0, 0, 0); return w;
                    // A save-transaction request creates no savepoint here and only reports the
                    // transaction state, whereas SQL Server records the savepoint.
                    case 9: break;
                    // Other transaction manager requests get a plain DONE and nothing is done,
                    // whereas SQL Server acts on them.
                    default: w.Done(0, 0, 0); return w;
                }
            }
            TranChange(w, before);
            w.Done(0, 0, 0);
        }
        catch (SqlError e) { w.Error(e); w.Done(2, 0, 0); }
        return w;
    }
}

/// <summary>Writes a batch's results as TDS tokens.</summary>
sealed class TdsOutput : IOutput
{
    readonly TokenWriter w; readonly Session mSession; public bool Failed; public Frame Frame;
    public TdsOutput(TokenWriter writer, Session s) { w = writer; mSession = s; }

    public void Result(ResultSet rs)
    {
        var cols = rs.Columns;
        w.Byte(0x81); w.UShort((ushort)cols.Count);
        foreach (var c in cols)
        {
            w.UInt(0);
            var flags = 1 /* always nullable: this client misreads non-nullable INTN */ | (c.Base != null && !c.Identity ? 0x08 : 0) | (c.Identity ? 0x10 : 0) | (c.Base == null ? 0x20 : 0);
            w.UShort((ushort)flags);
            w.TypeInfo(c.Type);
            w.BVarChar(c.Name);
        }
        if (mSession.Browse)
        {
            var tables = cols.Where(c => c.Base != null).Select(c => c.Base).Distinct().ToList();
            var tn = new TokenWriter();
            foreach (var t in tables) { tn.Byte(1); tn.UShort((ushort)t.Name.Length); tn.Bytes(Encoding.Unicode.GetBytes(t.Name)); }
            w.Byte(0xA4); w.UShort((ushort)tn.Length); w.Bytes(tn.ToArray());
            var ci = new TokenWriter();
            for (var i = 0; i < cols.Count; i++)
            {
                var c = cols[i]; var diff = c.Base != null && c.BaseColumn != c.Name;
                ci.Byte((byte)(i + 1)); ci.Byte((byte)(c.Base == null ? 0 : tables.IndexOf(c.Base) + 1));
                ci.Byte((byte)((c.Base == null ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (c.Hidden ? 0x10 : 0) | (diff ? 0x20 : 0)));
                if (diff) ci.BVarChar(c.BaseColumn);
            }
            w.Byte(0xA5); w.UShort((ushort)ci.Length); w.Bytes(ci.ToArray());
        }
        foreach (var row in rs.Rows)
        {
            w.Byte(0xD1);
            for (var i = 0; i < cols.Count; i++) w.Value(cols[i].Type, Values.ConvertTo(row[i], cols[i].Type));
        }
    }
    public void Done(long count, bool hasCount, bool inProc, int curCmd) => w.Done((ushort)(1 | (hasCount ? 0x10 : 0)), (ushort)curCmd, count, inProc ? (byte)0xFF : (byte)0xFD);
    public void Message(string text) => w.Message(0xAB, 0, 0, 1, text, 1);
    public void ReturnStatus(int status) { w.Byte(0x79); w.Int(status); }
    public void ReturnValue(string name, SqlType type, object value, int ordinal)
    {
        w.Byte(0xAC); w.UShort((ushort)ordinal); w.BVarChar(name); w.Byte(1); w.UInt(0); w.UShort(1);
        w.TypeInfo(type); w.Value(type, Values.ConvertTo(value, type));
    }
    public void Error(SqlError e) { Failed = true; w.Error(e); }
}

sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void UInt(uint v) => Bytes(BitConverter.GetBytes(v));
    public void Long(long v) => Bytes(BitConverter.GetBytes(v));
    public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void Done(ushort status, ushort curCmd, long count, byte token = 0xFD) { Byte(token); UShort(status); UShort(curCmd); Long(count); }
    public void EnvChange(byte type, byte[] newV, byte[] oldV) { Byte(0xE3); UShort((ushort)(1 + newV.Length + oldV.Length)); Byte(type); Bytes(newV); Bytes(oldV); }
    public void Error(SqlError e) => Message(0xAA, e.Number, (byte)e.Class, (byte)e.State, e.Message, e.Line);
    public void Message(byte token, int number, byte cls, byte state, string text, int line)
    {
        var body = new TokenWriter(); body.Int(number); body.Byte(state); body.Byte(cls); body.UsVarChar(text); body.BVarChar("127.0.0.1"); body.BVarChar(""); body.Int(line);
        Byte(token); UShort((ushort)body.Length); Bytes(body.ToArray());
    }

    public void TypeInfo(SqlType t)
    {
        switch (t.Kind)
        {
            case Kind.Bit: Byte(0x68); Byte(1); break;
            case Kind.TinyInt: Byte(0x26); Byte(1); break;
            case Kind.SmallInt: Byte(0x26); Byte(2); break;
            case Kind.Int: Byte(0x26); Byte(4); break;
            case Kind.BigInt: Byte(0x26); Byte(8); break;
            case Kind.Decimal: Byte(0x6A); Byte(17); Byte(Math.Max((byte)1, t.Precision)); Byte(t.Scale); break;
            case Kind.Money: Byte(0x6E); Byte(8); break;
            case Kind.Float: Byte(0x6D); Byte(8); break;
            case Kind.Real: Byte(0x6D); Byte(4); break;
            // Date and smalldatetime columns go out as 8-byte DATETIMN, whereas SQL Server sends
            // date columns as the DATE type and smalldatetime as 4 bytes.
            case Kind.DateTime: case Kind.SmallDateTime: case Kind.Date: Byte(0x6F); Byte(8); break;
            case Kind.Guid: Byte(0x24); Byte(16); break;
            case Kind.Binary: case Kind.VarBinary: case Kind.Image: Byte(0xA5); UShort(t.IsMax || t.Length > 8000 ? (ushort)0xFFFF : (ushort)Math.Max(1, t.Length)); break;
            // Every kind not listed above, varchar and text included, is described as NVARCHAR
            // with the fixed collation, whereas SQL Server keeps varchar, text and ntext as their
            // own types.
            default: Byte(0xE7); UShort(t.IsMax || t.Length > 4000 ? (ushort)0xFFFF : (ushort)(Math.Max(1, t.Length) * 2)); Bytes(new byte[] { 0x04, 0x08, 0xD0, 0x00, 0x00 }); break;
        }
    }

    public void Value(SqlType t, object v)
    {
        switch (t.Kind)
        {
            case Kind.Bit: if (v == null) Byte(0); else { Byte(1); Byte((byte)((bool)v ? 1 : 0)); } break;
            case Kind.TinyInt: if (v == null) Byte(0); else { Byte(1); Byte((byte)v); } break;
            case Kind.SmallInt: if (v == null) Byte(0); else { Byte(2); Bytes(BitConverter.GetBytes((short)v)); } break;
            case Kind.Int: if (v == null) Byte(0); else { Byte(4); Int((int)v); } break;
            case Kind.BigInt: if (v == null) Byte(0); else { Byte(8); Long((long)v); } break;
            case Kind.Decimal:
                if (v == null) { Byte(0); break; }
                {
                    var d = (decimal)v; var m = Mantissa(Math.Abs(d), t.Scale);
                    Byte(17); Byte((byte)(d < 0 ? 0 : 1)); var b = m.ToByteArray(); Bytes(b.Concat(new byte[16]).Take(16).ToArray());
                }
                break;
            case Kind.Money: if (v == null) Byte(0); else { var l = (long)Math.Round((decimal)v * 10000); Byte(8); Int((int)(l >> 32)); UInt((uint)l); } break;
            case Kind.Float: if (v == null) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes((double)v)); } break;
            case Kind.Real: if (v == null) Byte(0); else { Byte(4); Bytes(BitConverter.GetBytes((float)v)); } break;
            case Kind.DateTime: case Kind.SmallDateTime: case Kind.Date:
                if (v == null) { Byte(0); break; }
                { var d = (DateTime)v; var days = (int)Math.Floor((d - Values.Epoch).TotalDays); var ticks = (uint)Math.Round((d - Values.Epoch.AddDays(days)).Ticks * 300.0 / TimeSpan.TicksPerSecond); Byte(8); Int(days); UInt(ticks); }
                break;
            case Kind.Guid: if (v == null) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); } break;
            case Kind.Binary: case Kind.VarBinary: case Kind.Image: Var(v == null ? null : (byte[])v, t.IsMax || t.Length > 8000); break;
            default: Var(v == null ? null : Encoding.Unicode.GetBytes((string)v), t.IsMax || t.Length > 4000); break;
        }
    }
    static BigInteger Mantissa(decimal abs, int scale)
    {
        var s = Values.SetScale(abs, scale).ToString(System.Globalization.CultureInfo.InvariantCulture).Replace(".", "");
        return BigInteger.Parse(s);
    }
    void Var(byte[] b, bool plp)
    {
        if (!plp) { if (b == null) UShort(0xFFFF); else { UShort((ushort)b.Length); Bytes(b); } return; }
        if (b == null) { Long(-1); return; }
        Long(b.Length); if (b.Length > 0) { UInt((uint)b.Length); Bytes(b); } UInt(0);
    }
}

/// <summary>Reads LOGIN7/RPC payloads, including typed parameter values.</summary>
sealed class Reader
{
    readonly byte[] d; public int Pos;
    public Reader(byte[] data) { d = data; }
    public byte Byte() => d[Pos++];
    public ushort UShort() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public int Int() { var v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public byte[] Take(int n) { var b = d[Pos..(Pos + n)]; Pos += n; return b; }
    public string Chars(int n) => Encoding.Unicode.GetString(Take(n * 2));

    static Encoding EncodingOf(byte[] collation)
    {
        var lcid = collation[0] | collation[1] << 8 | (collation[2] & 0x0F) << 16;
        if ((collation[3] & 0x04) != 0) return Encoding.UTF8;
        return Encoding.GetEncoding(lcid switch { 0x0804 or 0x1004 => 936, 0x0404 or 0x0C04 or 0x1404 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252 });
    }

    public (SqlType, object) TypedValue()
    {
        var type = Byte();
        switch (type)
        {
            case 0x1F: return (SqlType.Int, null);
            case 0x30: return (new SqlType(Kind.TinyInt), Byte());
            case 0x32: return (SqlType.Bit, Byte() != 0);
            case 0x34: return (new SqlType(Kind.SmallInt), BitConverter.ToInt16(Take(2)));
            case 0x38: return (SqlType.Int, Int());
            case 0x7F: return (SqlType.BigInt, BitConverter.ToInt64(Take(8)));
            case 0x3E: return (SqlType.Float, BitConverter.ToDouble(Take(8)));
            case 0x3B: return (new SqlType(Kind.Real), BitConverter.ToSingle(Take(4)));
            case 0x3D: return (SqlType.DateTime, DateTimeOf(Take(8)));
            case 0x3C: return (SqlType.Money, MoneyOf(Take(8)));
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    var max = Byte(); var len = Byte(); var b = Take(len);
                    SqlType t = type switch
                    {
                        0x26 => max switch { 1 => new(Kind.TinyInt), 2 => new(Kind.SmallInt), 8 => SqlType.BigInt, _ => SqlType.Int },
                        0x68 => SqlType.Bit, 0x6D => max == 4 ? new(Kind.Real) : SqlType.Float, 0x6E => SqlType.Money, 0x6F => max == 4 ? new(Kind.SmallDateTime) : SqlType.DateTime, _ => SqlType.Guid
                    };
                    if (len == 0) return (t, null);
                    object v = type switch
                    {
                        0x26 => len switch { 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 8 => BitConverter.ToInt64(b), _ => BitConverter.ToInt32(b) },
                        0x68 => b[0] != 0, 0x6D => len == 4 ? (object)BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                        0x6E => len == 4 ? BitConverter.ToInt32(b) / 10000m : MoneyOf(b),
                        0x6F => len == 4 ? Values.Epoch.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)) : DateTimeOf(b),
                        _ => new Guid(b)
                    };
                    return (t, v);
                }
            case 0x6A: case 0x6C:
                {
                    Byte(); var p = Byte(); var s = Byte(); var len = Byte(); var t = new SqlType(Kind.Decimal, 0, p, s);
                    if (len == 0) return (t, null);
                    var sign = Byte(); var m = new BigInteger(Take(len - 1).Concat(new byte[] { 0 }).ToArray());
                    var v = (decimal)m; for (var i = 0; i < s; i++) v /= 10;
                    return (t, Values.SetScale(sign == 0 ? -v : v, s));
                }
            case 0x28: { var len = Byte(); if (len == 0) return (new SqlType(Kind.Date), null); var b = Take(3); return (new SqlType(Kind.Date), new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16)); }
            case 0x29: case 0x2A: case 0x2B:
                {
                    var scale = Byte(); var len = Byte(); if (len == 0) return (SqlType.DateTime, null);
                    // The offset bytes of a datetimeoffset are never read, and time, datetime2 and
                    // datetimeoffset values all come back as plain datetime, whereas SQL Server
                    // keeps each type and the offset.
                    var b = Take(len); var tl = type == 0x2B ? len - 5 : type == 0x2A ? len - 3 : len;
                    long units = 0; for (var i = tl - 1; i >= 0; i--) units = units << 8 | b[i];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    var date = type == 0x29 ? Values.Epoch : new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16);
                    return (SqlType.DateTime, date + time);
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    var max = UShort(); var coll = Take(5); var unicode = type is 0xE7 or 0xEF;
                    var b = max == 0xFFFF ? Plp() : ShortBytes();
                    var t = new SqlType(unicode ? Kind.NVarChar : Kind.VarChar, max == 0xFFFF ? -1 : unicode ? max / 2 : max);
                    return (t, b == null ? null : unicode ? Encoding.Unicode.GetString(b) : EncodingOf(coll).GetString(b));
                }
            case 0xA5: case 0xAD:
                { var max = UShort(); var b = max == 0xFFFF ? Plp() : ShortBytes(); return (new SqlType(Kind.VarBinary, max == 0xFFFF ? -1 : max), b); }
            case 0x23: case 0x63: case 0x22:
                {
                    Int(); byte[] coll = type == 0x22 ? null : Take(5);
                    var len = Int(); var b = len < 0 ? null : Take(len);
                    return type switch
                    {
                        0x22 => (new SqlType(Kind.Image, -1), b),
                        0x63 => (new SqlType(Kind.NText, -1), b == null ? null : Encoding.Unicode.GetString(b)),
                        _ => (new SqlType(Kind.Text, -1), b == null ? null : EncodingOf(coll).GetString(b))
                    };
                }
            case 0xF1: { var schema = Byte(); if (schema != 0) throw new SqlError(40000, "XML schema parameters are not supported"); var b = Plp(); return (new SqlType(Kind.NVarChar, -1), b == null ? null : Encoding.Unicode.GetString(b)); }
            default: throw new SqlError(40000, $"Parameter type 0x{type:X2} is not supported by the SQL Server stand-in.");
        }
    }
    byte[] ShortBytes() { var len = UShort(); return len == 0xFFFF ? null : Take(len); }
    byte[] Plp()
    {
        var total = BitConverter.ToUInt64(d, Pos); Pos += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true) { var n = Int(); if (n == 0) break; ms.Write(Take(n)); }
        return ms.ToArray();
    }
    static DateTime DateTimeOf(byte[] b) => Values.Epoch.AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (double)TimeSpan.TicksPerSecond / 300));
    static decimal MoneyOf(byte[] b) => ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
}
