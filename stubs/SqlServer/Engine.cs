// Storage and sessions of the SQL Server stand-in (see Program.cs): databases kept in memory, one JSON file per database.
using System.Data;
using System.Globalization;
using System.Text.Json;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer;

public sealed class Column
{
    public string Name; public SqlType Type; public bool Nullable = true, Identity, Key;
    public long Seed = 1, Incr = 1; public string Default;
    public Column Clone() => (Column)MemberwiseClone();
}

public sealed class Table
{
    public string Name; public int Id; public List<Column> Columns = new(); public List<object[]> Rows = new();
    public long IdentCurrent; public bool IdentUsed;
    public int Ordinal(string name) => Columns.FindIndex(c => Values.EqualsCI(c.Name, name));
    public Table Clone() => new() { Name = Name, Id = Id, Columns = Columns.Select(c => c.Clone()).ToList(), Rows = Rows.Select(r => (object[])r.Clone()).ToList(), IdentCurrent = IdentCurrent, IdentUsed = IdentUsed };
    public long NextIdentity(Column c) { IdentCurrent = IdentUsed ? IdentCurrent + c.Incr : c.Seed; IdentUsed = true; return IdentCurrent; }
}

/// <summary>A stored procedure or function: its CREATE text and parsed body.</summary>
public sealed class Routine
{
    public string Name, Text; public int Id; public string Type; // P, FN (scalar), IF (inline), TF (multi-statement)
    public TSqlFragment Body;
}

public sealed class Database
{
    public string Name; public int NextId = 1000;
    public Dictionary<string, Table> Tables = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, Routine> Routines = new(StringComparer.OrdinalIgnoreCase);
    public bool Dirty;
}

public sealed class Engine
{
    readonly string mDataDir;
    readonly Dictionary<string, Database> mDatabases = new(StringComparer.OrdinalIgnoreCase);
    public readonly object Lock = new();

    public Engine(string dataDir)
    {
        mDataDir = dataDir; Directory.CreateDirectory(dataDir);
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        foreach (var f in Directory.GetFiles(dataDir, "*.json")) Load(f);
    }

    /// <summary>
    /// An unknown or empty database name gives an empty new database here (empty means master),
    /// while SQL Server refuses a login to a database that does not exist.
    /// </summary>
    public Session OpenSession(string database) => new(this, GetDatabase(string.IsNullOrEmpty(database) ? "master" : database, true));

    public Database GetDatabase(string name, bool create)
    {
        lock (Lock)
        {
            if (mDatabases.TryGetValue(name, out var db)) return db;
            if (!create) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            db = new Database { Name = name, Dirty = true }; mDatabases[name] = db; return db;
        }
    }

    internal List<string> DatabaseNames() { lock (Lock) return mDatabases.Keys.ToList(); }

    public void Save(Database db)
    {
        if (!db.Dirty) return;
        var o = new Dictionary<string, object>
        {
            ["Name"] = db.Name, ["NextId"] = db.NextId,
            ["Tables"] = db.Tables.Values.Select(t => new Dictionary<string, object>
            {
                ["Name"] = t.Name, ["Id"] = t.Id, ["IdentCurrent"] = t.IdentCurrent, ["IdentUsed"] = t.IdentUsed,
                ["Columns"] = t.Columns.Select(c => new object[] { c.Name, c.Type.ToString(), c.Nullable, c.Identity, c.Seed, c.Incr, c.Default, c.Key }).ToList(),
                ["Rows"] = t.Rows.Select(r => r.Select(Encode).ToArray()).ToList()
            }).ToList(),
            ["Routines"] = db.Routines.Values.Select(r => new object[] { r.Id, r.Text }).ToList()
        };
        var file = Path.Combine(mDataDir, db.Name + ".json");
        File.WriteAllText(file + ".tmp", JsonSerializer.Serialize(o));
        File.Move(file + ".tmp", file, true);
        db.Dirty = false;
    }

    static string Encode(object v) => v switch
    {
        null => null, byte[] b => Convert.ToBase64String(b), DateTime d => d.ToString("o"), bool b => b ? "1" : "0",
        double f => f.ToString("R", CultureInfo.InvariantCulture), float f => f.ToString("R", CultureInfo.InvariantCulture), _ => Values.ToStr(v)
    };

    void Load(string file)
    {
        var j = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
        var db = new Database { Name = j.GetProperty("Name").GetString(), NextId = j.GetProperty("NextId").GetInt32() };
        foreach (var t in j.GetProperty("Tables").EnumerateArray())
        {
            var tab = new Table { Name = t.GetProperty("Name").GetString(), Id = t.GetProperty("Id").GetInt32(), IdentCurrent = t.GetProperty("IdentCurrent").GetInt64(), IdentUsed = t.GetProperty("IdentUsed").GetBoolean() };
            foreach (var c in t.GetProperty("Columns").EnumerateArray())
            {
                var a = c.EnumerateArray().ToArray();
                tab.Columns.Add(new Column { Name = a[0].GetString(), Type = SqlType.Parse(a[1].GetString()), Nullable = a[2].GetBoolean(), Identity = a[3].GetBoolean(), Seed = a[4].GetInt64(), Incr = a[5].GetInt64(), Default = a[6].GetString(), Key = a[7].GetBoolean() });
            }
            foreach (var r in t.GetProperty("Rows").EnumerateArray())
                tab.Rows.Add(r.EnumerateArray().Select((v, i) => v.ValueKind == JsonValueKind.Null ? null : Decode(v.GetString(), tab.Columns[i].Type)).ToArray());
            db.Tables[tab.Name] = tab;
        }
        mDatabases[db.Name] = db;
        var s = new Session(this, db) { Loading = true };
        foreach (var r in j.GetProperty("Routines").EnumerateArray())
        {
            s.Execute(r[1].GetString());
            db.Routines.Values.First(x => x.Text == r[1].GetString()).Id = r[0].GetInt32();
        }
        db.Dirty = false;
    }

    static object Decode(string s, SqlType t) => t.IsBinary ? Convert.FromBase64String(s)
        : t.Kind is Kind.DateTime or Kind.Date or Kind.SmallDateTime ? DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
        : Values.ConvertTo(s, t);
}

/// <summary>Undo log entry: restores one change on rollback.</summary>
sealed class Undo
{
    public Table Table; public object[] Row, Old; public char Op; // I insert, D delete, U update, T table replaced, R routine replaced
    public Database Db; public string Name; public Table OldTable; public Routine OldRoutine; public bool Temp;
}

public sealed class Session : IDisposable
{
    public readonly Engine Engine; public Database Db;
    public readonly Dictionary<string, Table> TempTables = new(StringComparer.OrdinalIgnoreCase);
    internal readonly Dictionary<string, Executor.Cursor> Cursors = new(StringComparer.OrdinalIgnoreCase);
    internal readonly List<Undo> UndoLog = new();
    public int TranCount; public bool NoCount, FmtOnly, Browse;
    public long RowCount; public int FetchStatus = -1; public long? LastIdentity; public int LastError;
    public long TransactionId; internal bool Loading;
    internal readonly HashSet<Table> IdentityInsert = new();
    static long sTran;

    internal Session(Engine engine, Database db) { Engine = engine; Db = db; }

    public void Use(string database) { Db = Engine.GetDatabase(database, false); }

    /// <summary>Runs a batch in process: one DataTable per result set; an error throws SqlError.</summary>
    public List<DataTable> Execute(string sql, IDictionary<string, object> parameters = null)
    {
        var sink = new TableSink();
        Run(sql, parameters?.ToDictionary(p => p.Key.StartsWith('@') ? p.Key : "@" + p.Key, p => (SqlType.Of(p.Value is DBNull ? null : p.Value) ?? SqlType.NVarChar, p.Value is DBNull ? null : p.Value)), sink);
        if (sink.Failure != null) throw sink.Failure;
        return sink.Tables;
    }

    /// <summary>Runs a batch under the engine lock and saves changed databases when no transaction is open.</summary>
    internal Frame Run(string sql, Dictionary<string, (SqlType, object)> parameters, IOutput output)
    {
        // Each batch holds the one engine lock until it ends, so sessions run strictly one batch
        // at a time, unlike SQL Server, which runs sessions side by side under row and page locks.
        lock (Engine.Lock)
        {
            try { return new Executor(this, output).RunBatch(sql, parameters); }
            finally { if (TranCount == 0) { UndoLog.Clear(); SaveAll(); } }
        }
    }

    /// <summary>An RPC call of a stored procedure: named or positional arguments, OUTPUT ones returned as RETURNVALUE.</summary>
    internal void RunProcedure(string name, List<(string name, SqlType type, object value, bool output)> args, IOutput output)
    {
        lock (Engine.Lock)
        {
            try { new Executor(this, output).RunProcedure(name, args); }
            finally { if (TranCount == 0) { UndoLog.Clear(); SaveAll(); } }
        }
    }

    internal void SaveAll() { Engine.Save(Db); }

    internal void Log(Undo u) { if (u.Temp) return; UndoLog.Add(u); }
    internal void MarkDirty(bool temp) { if (!temp) Db.Dirty = true; }

    public void BeginTran() { if (TranCount++ == 0) TransactionId = ++sTran; }
    public void Commit() { if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION."); if (--TranCount == 0) { UndoLog.Clear(); TransactionId = 0; } }
    public void Rollback() { if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION."); UndoTo(0); TranCount = 0; TransactionId = 0; }

    internal void UndoTo(int mark)
    {
        for (var i = UndoLog.Count - 1; i >= mark; i--)
        {
            var u = UndoLog[i];
            switch (u.Op)
            {
                case 'I': u.Table.Rows.Remove(u.Row); break;
                case 'D': u.Table.Rows.Add(u.Row); break;
                case 'U': Array.Copy(u.Old, u.Row, u.Row.Length); break;
                case 'T': if (u.OldTable == null) u.Db.Tables.Remove(u.Name); else u.Db.Tables[u.Name] = u.OldTable; break;
                case 'R': if (u.OldRoutine == null) u.Db.Routines.Remove(u.Name); else u.Db.Routines[u.Name] = u.OldRoutine; break;
            }
            Db.Dirty = true;
        }
        UndoLog.RemoveRange(mark, UndoLog.Count - mark);
    }

    /// <summary>sp_reset_connection: options back to defaults, temp tables and cursors gone, open transaction rolled back.</summary>
    internal void Reset(bool keepTransaction)
    {
        lock (Engine.Lock)
        {
            if (TranCount > 0 && !keepTransaction) { UndoTo(0); TranCount = 0; TransactionId = 0; SaveAll(); }
            NoCount = FmtOnly = Browse = false; TempTables.Clear(); Cursors.Clear(); IdentityInsert.Clear();
        }
    }

    public void Dispose()
    {
        lock (Engine.Lock) { if (TranCount > 0) { UndoTo(0); TranCount = 0; SaveAll(); } TempTables.Clear(); Cursors.Clear(); }
    }
}

/// <summary>Where a batch's results go: the TDS stream or DataTables.</summary>
interface IOutput
{
    void Result(ResultSet rs);
    void Done(long count, bool hasCount, bool inProc, int curCmd);
    void Message(string text);
    void ReturnStatus(int status);
    void ReturnValue(string name, SqlType type, object value, int ordinal);
    void Error(SqlError e);
}

sealed class TableSink : IOutput
{
    public List<DataTable> Tables = new(); public SqlError Failure;
    public void Result(ResultSet rs)
    {
        var t = new DataTable();
        foreach (var c in rs.Columns.Where(c => !c.Hidden)) t.Columns.Add(t.Columns.Contains(c.Name) || c.Name == "" ? "Column" + (t.Columns.Count + 1) : c.Name, Executor.ClrType(c.Type));
        foreach (var r in rs.Rows) t.Rows.Add(r.Take(t.Columns.Count).Select(v => v ?? DBNull.Value).ToArray());
        Tables.Add(t);
    }
    public void Done(long count, bool hasCount, bool inProc, int curCmd) { }
    public void Message(string text) { }
    public void ReturnStatus(int status) { }
    public void ReturnValue(string name, SqlType type, object value, int ordinal) { }
    public void Error(SqlError e) { Failure ??= e; }
}
