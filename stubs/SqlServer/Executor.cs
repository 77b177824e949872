// Statement interpreter of the SQL Server stand-in (see Program.cs): DDL, DML, variables, control flow, procedures, functions, cursors.
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer;

sealed class Var { public SqlType Type; public object Value; public Table Table; }

sealed class Frame
{
    public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public object ReturnValue; public List<string> TempTables = new();
}

enum Flow { Next, Break, Continue, Return }

sealed partial class Executor
{
    internal sealed class Cursor { public SelectStatement Select; public ResultSet Rows; public int Pos = -1; }

    readonly Session mSession; readonly IOutput mOut;
    Frame mFrame = new(); int mDepth; string mText = "";
    static readonly Dictionary<string, ScalarExpression> sDefaults = new();
    static readonly HashSet<int> StatementOnly = new() { 515, 544, 2627, 2714, 2705, 3701, 4901, 8134, 16916, 16917, 3902, 3903 };

    public Executor(Session session, IOutput output) { mSession = session; mOut = output; }

    public static Type ClrType(SqlType t) => t.Kind switch
    {
        Kind.Bit => typeof(bool), Kind.TinyInt => typeof(byte), Kind.SmallInt => typeof(short), Kind.Int => typeof(int), Kind.BigInt => typeof(long),
        Kind.Decimal or Kind.Money => typeof(decimal), Kind.Float => typeof(double), Kind.Real => typeof(float),
        Kind.DateTime or Kind.SmallDateTime or Kind.Date => typeof(DateTime), Kind.Binary or Kind.VarBinary or Kind.Image => typeof(byte[]), Kind.Guid => typeof(Guid), _ => typeof(string)
    };

    static TSqlFragment Parse(string sql)
    {
        var frag = new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
        // Every syntax error is reported as number 102 with the parser's first message, while SQL
        // Server also uses other numbers, such as 156 for an unexpected keyword.
        if (errors.Count > 0) throw new SqlError(102, errors[0].Message) { Line = errors[0].Line };
        return frag;
    }

    /// <summary>Runs one batch; parameters become variables. Returns the batch frame (for OUTPUT parameters).</summary>
    public Frame RunBatch(string sql, Dictionary<string, (SqlType, object)> parameters)
    {
        // the client's browse-mode switches are not T-SQL the parser knows: NO_BROWSETABLE becomes ARITHIGNORE, which nothing else uses
        sql = Regex.Replace(sql, @"\bSET\s+NO_BROWSETABLE\s+(ON|OFF)", "SET ARITHIGNORE $1", RegexOptions.IgnoreCase);
        if (parameters != null) foreach (var p in parameters) mFrame.Vars[p.Key] = new Var { Type = p.Value.Item1, Value = Values.ConvertTo(p.Value.Item2, p.Value.Item1) };
        try { RunText(sql); }
        catch (SqlError e) { mSession.LastError = e.Number; mOut.Error(e); }
        return mFrame;
    }

    public void RunProcedure(string name, List<(string name, SqlType type, object value, bool output)> args)
    {
        try
        {
            var r = GetRoutine(name.Split('.').Last().Trim('[', ']'));
            var given = new List<(string, object, VariableReference)>();
            foreach (var a in args)
            {
                VariableReference v = null;
                if (a.output) { v = new VariableReference { Name = "@out" + given.Count }; mFrame.Vars[v.Name] = new Var { Type = a.type, Value = a.value }; }
                given.Add((a.name == "" ? null : a.name, a.value, v));
            }
            var status = CallProcedure(r, given);
            for (var i = 0; i < given.Count; i++) if (given[i].Item3 != null) mOut.ReturnValue(args[i].name, args[i].type, mFrame.Vars[given[i].Item3.Name].Value, i);
            mOut.ReturnStatus(status);
        }
        catch (SqlError e) { mSession.LastError = e.Number; mOut.Error(e); }
    }

    void RunText(string sql)
    {
        var old = mText; mText = sql;
        try
        {
            var script = (TSqlScript)Parse(sql);
            foreach (var b in script.Batches)
                foreach (var s in b.Statements) if (Exec(s) == Flow.Return) return;
        }
        finally { mText = old; }
    }

    Flow Exec(TSqlStatement s)
    {
        var mark = mSession.UndoLog.Count;
        try { return ExecInner(s); }
        catch (SqlError e) when (StatementOnly.Contains(e.Number) && s is not (BeginEndBlockStatement or IfStatement or WhileStatement or ExecuteStatement))
        {
            // like SQL Server, these errors end the statement only; the batch goes on
            if (e.Line == 1 && s.StartLine > 0 && mDepth == 0) e.Line = s.StartLine;
            mSession.UndoTo(mark); mSession.LastError = e.Number; mOut.Error(e); return Flow.Next;
        }
        catch (SqlError e) { if (e.Line == 1 && s.StartLine > 0 && mDepth == 0) e.Line = s.StartLine; mSession.UndoTo(mark); throw; }
        catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException or ArgumentException or IndexOutOfRangeException or NullReferenceException or KeyNotFoundException or InvalidOperationException)
        { mSession.UndoTo(mark); throw new SqlError(50000, "Internal error: " + e.Message); }
        finally { if (mSession.TranCount == 0 && mDepth == 0) mSession.UndoLog.Clear(); }
    }

    Flow Block(IEnumerable<TSqlStatement> list) { foreach (var s in list) { var f = Exec(s); if (f != Flow.Next) return f; } return Flow.Next; }

    Flow ExecInner(TSqlStatement s)
    {
        var ctx = new Ctx { Schema = new() };
        switch (s)
        {
            case SelectStatement sel: DoSelect(sel); break;
            case InsertStatement ins: Done(Insert(ins.InsertSpecification), 0xC3); break;
            case UpdateStatement up: Done(Update(up.UpdateSpecification), 0xC5); break;
            case DeleteStatement del: Done(Delete(del.DeleteSpecification), 0xC4); break;
            case DeclareVariableStatement dv:
                foreach (var d in dv.Declarations)
                {
                    var t = SqlType.From(d.DataType);
                    mFrame.Vars[d.VariableName.Value] = new Var { Type = t, Value = d.Value == null ? null : Values.ConvertTo(Eval(d.Value, ctx), t) };
                }
                break;
            case DeclareTableVariableStatement dt:
                mFrame.Vars[dt.Body.VariableName.Value] = new Var { Table = NewTable(dt.Body.VariableName.Value, dt.Body.Definition) };
                break;
            case SetVariableStatement sv:
                if (sv.Expression == null) throw new SqlError(40000, "Unsupported SET of a cursor variable.");
                Assign(sv.Variable.Name, sv.AssignmentKind, Eval(sv.Expression, ctx)); break;
            case IfStatement ifs:
                return Pred(ifs.Predicate, ctx) == true ? Exec(ifs.ThenStatement) : ifs.ElseStatement != null ? Exec(ifs.ElseStatement) : Flow.Next;
            case WhileStatement ws:
                while (Pred(ws.Predicate, ctx) == true)
                {
                    var f = Exec(ws.Statement);
                    if (f == Flow.Break) break; if (f == Flow.Return) return f;
                }
                break;
            case BeginEndBlockStatement be: return Block(be.StatementList.Statements);
            case BreakStatement: return Flow.Break;
            case ContinueStatement: return Flow.Continue;
            case ReturnStatement rs: mFrame.ReturnValue = rs.Expression == null ? null : Eval(rs.Expression, ctx); return Flow.Return;
            case ExecuteStatement ex: Execute(ex.ExecuteSpecification); break;
            case PredicateSetStatement ps:
                if (ps.Options.HasFlag(SetOptions.NoCount)) mSession.NoCount = ps.IsOn;
                if (ps.Options.HasFlag(SetOptions.FmtOnly)) mSession.FmtOnly = ps.IsOn;
                // SET ARITHIGNORE only switches the session's browse flag here. In SQL Server it
                // decides whether overflow and divide-by-zero errors are reported.
                if (ps.Options.HasFlag(SetOptions.ArithIgnore)) mSession.Browse = ps.IsOn;
                break;
            case SetIdentityInsertStatement si:
                { var t = FindTable(si.Table); if (si.IsOn) mSession.IdentityInsert.Add(t); else mSession.IdentityInsert.Remove(t); break; }
            // These statements are accepted and do nothing. SET ROWCOUNT does not limit rows, and
            // CREATE INDEX builds no index, so a unique index enforces nothing. In SQL Server both
            // take effect.
            case SetTransactionIsolationLevelStatement: case SetCommandStatement: case SetRowCountStatement: case CreateIndexStatement: case SetStatisticsStatement: case SetOnOffStatement:
                break;
            case BeginTransactionStatement: mSession.BeginTran(); break;
            case CommitTransactionStatement: mSession.Commit(); break;
            case RollbackTransactionStatement: mSession.Rollback(); break;
            case CreateTableStatement ct: CreateTable(ct); break;
            case AlterTableAddTableElementStatement at: AlterAdd(at); break;
            case AlterTableAlterColumnStatement ac: AlterColumn(ac); break;
            case AlterTableDropTableElementStatement ad: AlterDrop(ad); break;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    var name = o.BaseIdentifier.Value;
                    if (name.StartsWith('#')) { if (!mSession.TempTables.Remove(name) && !dt.IsIfExists) throw DropError(name); continue; }
                    if (!mSession.Db.Tables.TryGetValue(name, out var t)) { if (dt.IsIfExists) continue; throw DropError(name); }
                    mSession.Log(new Undo { Op = 'T', Db = mSession.Db, Name = t.Name, OldTable = t }); mSession.Db.Tables.Remove(name); mSession.MarkDirty(false);
                }
                break;
            case TruncateTableStatement tt: { var t = FindTable(tt.TableName); foreach (var r in t.Rows) mSession.Log(new Undo { Op = 'D', Table = t, Row = r, Temp = IsTemp(t) }); t.Rows.Clear(); t.IdentUsed = false; mSession.MarkDirty(IsTemp(t)); break; }
            case ProcedureStatementBody pb: DefineRoutine(pb.ProcedureReference.Name, "P", pb, s is AlterProcedureStatement); break;
            case FunctionStatementBody fb:
                DefineRoutine(fb.Name, fb.ReturnType switch { ScalarFunctionReturnType => "FN", SelectFunctionReturnType => "IF", _ => "TF" }, fb, s is AlterFunctionStatement); break;
            case DropProcedureStatement dp: DropRoutines(dp.Objects, dp.IsIfExists); break;
            case DropFunctionStatement df: DropRoutines(df.Objects, df.IsIfExists); break;
            // Cursor options such as SCROLL, FORWARD_ONLY or STATIC are not kept, so every cursor
            // here allows FETCH PRIOR, FIRST and LAST. SQL Server rejects those on a forward-only
            // cursor.
            case DeclareCursorStatement dc: mSession.Cursors[dc.Name.Value] = new Cursor { Select = dc.CursorDefinition.Select }; break;
            // The rows are read once at OPEN and later table changes never show, which SQL Server
            // does only for STATIC or INSENSITIVE cursors. Opening a cursor that is already open
            // reruns the query here, where SQL Server raises a "cursor is already open" error.
            case OpenCursorStatement oc: { var c = GetCursor(oc.Cursor); c.Rows = Query(c.Select.QueryExpression, null); c.Pos = -1; break; }
            case FetchCursorStatement fc:
                {
                    var c = GetCursor(fc.Cursor);
                    if (c.Rows == null) throw new SqlError(16917, "Cursor is not open.");
                    var kind = fc.FetchType?.Orientation ?? FetchOrientation.Next;
                    // FETCH ABSOLUTE and RELATIVE fall to the default arm and move one row
                    // forward, ignoring their offset, whereas SQL Server moves to the given
                    // position. Example: from Pos 2, FETCH ABSOLUTE 10 lands on row index 3.
                    c.Pos = kind switch { FetchOrientation.First => 0, FetchOrientation.Last => c.Rows.Rows.Count - 1, FetchOrientation.Prior => c.Pos - 1, _ => c.Pos + 1 };
                    var ok = c.Pos >= 0 && c.Pos < c.Rows.Rows.Count;
                    c.Pos = Math.Max(-1, Math.Min(c.Rows.Rows.Count, c.Pos));
                    mSession.FetchStatus = ok ? 0 : -1;
                    if (ok && fc.IntoVariables.Count > 0)
                    {
                        if (fc.IntoVariables.Count != c.Rows.Columns.Count) throw new SqlError(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                        for (var i = 0; i < fc.IntoVariables.Count; i++) Assign(fc.IntoVariables[i].Name, AssignmentKind.Equals, c.Rows.Rows[c.Pos][i]);
                    }
                    else if (ok) { mOut.Result(new ResultSet { Columns = c.Rows.Columns, Rows = new() { c.Rows.Rows[c.Pos] } }); }
                    break;
                }
            // Closing a cursor that is not open just sets Rows to null again, with no error. SQL
            // Server raises error 16917 for it.
            case CloseCursorStatement cc: GetCursor(cc.Cursor).Rows = null; break;
            // Deallocating an unknown cursor name is silently ignored here, unlike SQL Server,
            // which raises error 16916.
            case DeallocateCursorStatement dc: mSession.Cursors.Remove(dc.Cursor.Name.Value); break;
            case PrintStatement pr: mOut.Message(Values.ToStr(Eval(pr.Expression, ctx)) ?? ""); break;
            case RaiseErrorStatement re:
                {
                    var msg = Values.ToStr(Eval(re.FirstParameter, ctx)); var args = re.OptionalParameters.Select(p => Eval(p, ctx)).ToList(); var i = 0;
                    // Only %s, %d, %i and %u are filled, each by plain ToStr of the next argument.
                    // Width and flags are dropped, and precision forms such as %.5s or types such
                    // as %x stay as written, while SQL Server formats them all.
                    msg = Regex.Replace(msg, @"%[-+ 0#]*\d*[sdiu]", m => i < args.Count ? Values.ToStr(args[i++]) : m.Value);
                    var sev = (int)Values.ToInteger(Eval(re.SecondParameter, ctx));
                    // A severity above 10 throws error 50000, which is not in the statement-only
                    // set, so the whole batch stops here. In SQL Server, RAISERROR at severity 11
                    // to 18 does not end the batch. The state argument is never read.
                    if (sev <= 10) mOut.Message(msg); else throw new SqlError(50000, msg, sev);
                    break;
                }
            case UseStatement us: mSession.Use(us.DatabaseName.Value); break;
            case CreateDatabaseStatement cd: mSession.Engine.GetDatabase(cd.DatabaseName.Value, true); break;
            default: throw new SqlError(40000, "Statement not supported by the SQL Server stand-in: " + s.GetType().Name);
        }
        return Flow.Next;
    }

    static SqlError DropError(string name) => new(3701, $"Cannot drop the table '{name}', because it does not exist or you do not have permission.");

    void Done(long count, int curCmd) { mSession.RowCount = count; mOut.Done(count, !mSession.NoCount, mDepth > 0, curCmd); }

    Cursor GetCursor(CursorId id) => mSession.Cursors.TryGetValue(id.Name.Value, out var c) ? c : throw new SqlError(16916, $"A cursor with the name '{id.Name.Value}' does not exist.");

    // ---------- variables ----------
    Var FindVar(string name, bool must) =>
        mFrame.Vars.TryGetValue(name, out var v) ? v : must ? throw new SqlError(137, $"Must declare the scalar variable \"{name}\".") : null;

    Table VarTable(string name) => FindVar(name, false)?.Table ?? throw new SqlError(1087, $"Must declare the table variable \"{name}\".");

    void Assign(string name, AssignmentKind kind, object value)
    {
        var v = FindVar(name, true);
        if (kind != AssignmentKind.Equals)
            value = Values.Arith(kind switch { AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract, AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide, _ => BinaryExpressionType.Modulo }, v.Value, value);
        v.Value = Values.ConvertTo(value, v.Type);
    }

    // ---------- tables ----------
    static bool IsTemp(Table t) => t.Name.StartsWith('#') || t.Name.StartsWith('@');

    internal Table FindTable(SchemaObjectName n)
    {
        var name = n.BaseIdentifier.Value;
        if (name.StartsWith('#')) return mSession.TempTables.TryGetValue(name, out var tt) ? tt : throw Invalid(name);
        var schema = n.SchemaIdentifier?.Value;
        var db = n.DatabaseIdentifier == null ? mSession.Db : mSession.Engine.GetDatabase(n.DatabaseIdentifier.Value, Values.EqualsCI(n.DatabaseIdentifier.Value, "master"));
        if (Values.EqualsCI(schema ?? "", "sys") || (schema == null || Values.EqualsCI(schema, "dbo")) && name.ToLowerInvariant() is "syscolumns" or "sysobjects" or "sysdatabases")
            return SystemTable(db, name.ToLowerInvariant()) ?? throw Invalid(name);
        return db.Tables.TryGetValue(name, out var t) ? t : throw Invalid(name);
    }
    static SqlError Invalid(string name) => new(208, $"Invalid object name '{name}'.");

    Table SystemTable(Database db, string name)
    {
        Table T(params (string, SqlType)[] cols) => new() { Name = name, Columns = cols.Select(c => new Column { Name = c.Item1, Type = c.Item2 }).ToList() };
        var objects = db.Tables.Values.Select(t => (t.Id, t.Name, Type: "U")).Concat(db.Routines.Values.Select(r => (r.Id, r.Name, r.Type))).ToList();
        var nv = new SqlType(Kind.NVarChar, 128); var ch = new SqlType(Kind.Char, 2);
        // Creation and modification dates in every catalog view are this one fixed value, where
        // SQL Server reports when each object was created and last changed.
        var now = new DateTime(2020, 1, 1);
        switch (name)
        {
            case "sysobjects":
                { var t = T(("id", SqlType.Int), ("name", nv), ("xtype", ch), ("type", ch), ("uid", new SqlType(Kind.SmallInt)), ("parent_obj", SqlType.Int), ("crdate", SqlType.DateTime)); t.Rows = objects.Select(o => new object[] { o.Id, o.Name, o.Type.PadRight(2), o.Type.PadRight(2), (short)1, 0, now }).ToList(); return t; }
            case "objects": case "all_objects": case "tables": case "procedures":
                {
                    var t = T(("object_id", SqlType.Int), ("name", nv), ("type", ch), ("type_desc", nv), ("schema_id", SqlType.Int), ("parent_object_id", SqlType.Int), ("create_date", SqlType.DateTime), ("modify_date", SqlType.DateTime));
                    // The "procedures" view here keeps every non-table object, so it also lists
                    // scalar and table-valued functions. SQL Server's sys.procedures lists only
                    // procedures.
                    t.Rows = objects.Where(o => name is "objects" or "all_objects" || (name == "tables") == (o.Type == "U"))
                        .Select(o => new object[] { o.Id, o.Name, o.Type.PadRight(2), o.Type switch { "U" => "USER_TABLE", "P" => "SQL_STORED_PROCEDURE", "FN" => "SQL_SCALAR_FUNCTION", "IF" => "SQL_INLINE_TABLE_VALUED_FUNCTION", _ => "SQL_TABLE_VALUED_FUNCTION" }, 1, 0, now, now }).ToList();
                    return t;
                }
            case "syscolumns": case "columns": case "all_columns":
                {
                    var t = name == "syscolumns" ? T(("id", SqlType.Int), ("name", nv), ("colid", new SqlType(Kind.SmallInt)), ("length", new SqlType(Kind.SmallInt)), ("isnullable", SqlType.Int))
                        : T(("object_id", SqlType.Int), ("name", nv), ("column_id", SqlType.Int), ("max_length", new SqlType(Kind.SmallInt)), ("is_nullable", SqlType.Bit), ("is_identity", SqlType.Bit));
                    // Only table columns are listed, while SQL Server's syscolumns also holds a
                    // row for each stored procedure parameter.
                    foreach (var tab in db.Tables.Values)
                        for (var i = 0; i < tab.Columns.Count; i++)
                        {
                            var c = tab.Columns[i];
                            t.Rows.Add(name == "syscolumns" ? new object[] { tab.Id, c.Name, (short)(i + 1), (short)c.Type.Length, c.Nullable ? 1 : 0 } : new object[] { tab.Id, c.Name, i + 1, (short)c.Type.Length, c.Nullable, c.Identity });
                        }
                    return t;
                }
            case "sysdatabases": case "databases":
                { var t = T(("name", nv), ("dbid", new SqlType(Kind.SmallInt)), ("crdate", SqlType.DateTime)); t.Rows = mSession.Engine.DatabaseNames().Select((n, i) => new object[] { n, (short)(i + 1), now }).ToList(); return t; }
        }
        return null;
    }

    object ObjectId(string name)
    {
        var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToArray(); var last = parts[^1];
        if (last.StartsWith('#')) return mSession.TempTables.TryGetValue(last, out var tt) ? tt.Id : null;
        var db = parts.Length >= 3 && parts[0] != "" ? mSession.Engine.GetDatabase(parts[0], true) : mSession.Db;
        if (db.Tables.TryGetValue(last, out var t)) return t.Id;
        if (db.Routines.TryGetValue(last, out var r)) return r.Id;
        return null;
    }

    Table NewTable(string name, TableDefinition def)
    {
        var t = new Table { Name = name, Id = name.StartsWith('#') || name.StartsWith('@') ? -(mSession.Db.NextId++) : mSession.Db.NextId++ };
        foreach (var cd in def.ColumnDefinitions) t.Columns.Add(ColumnOf(cd));
        foreach (var k in def.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey))
            foreach (var c in k.Columns) t.Columns[Ordinal(t, c.Column.MultiPartIdentifier.Identifiers[^1].Value)].Key = true;
        foreach (var d in def.TableConstraints.OfType<DefaultConstraintDefinition>()) t.Columns[Ordinal(t, d.Column.Value)].Default = Script(d.Expression);
        if (t.Columns.Select(c => c.Name.ToLowerInvariant()).Distinct().Count() != t.Columns.Count) throw new SqlError(2705, "Column names in each table must be unique.");
        return t;
    }

    static int Ordinal(Table t, string col) { var i = t.Ordinal(col); return i >= 0 ? i : throw new SqlError(207, $"Invalid column name '{col}'."); }

    Column ColumnOf(ColumnDefinition cd)
    {
        var c = new Column { Name = cd.ColumnIdentifier.Value, Type = cd.DataType == null ? SqlType.Int : SqlType.From(cd.DataType) };
        if (cd.IdentityOptions != null)
        {
            c.Identity = true; c.Nullable = false;
            if (cd.IdentityOptions.IdentitySeed != null) c.Seed = Values.ToInteger(Eval(cd.IdentityOptions.IdentitySeed, null));
            if (cd.IdentityOptions.IdentityIncrement != null) c.Incr = Values.ToInteger(Eval(cd.IdentityOptions.IdentityIncrement, null));
        }
        foreach (var k in cd.Constraints)
        {
            if (k is NullableConstraintDefinition n) c.Nullable = n.Nullable;
            if (k is UniqueConstraintDefinition u && u.IsPrimaryKey) { c.Key = true; c.Nullable = false; }
            if (k is DefaultConstraintDefinition d) c.Default = Script(d.Expression);
        }
        if (cd.DefaultConstraint != null) c.Default = Script(cd.DefaultConstraint.Expression);
        return c;
    }

    static string Script(TSqlFragment f) { new Sql160ScriptGenerator().GenerateScript(f, out var s); return s; }

    object DefaultOf(Column c)
    {
        if (c.Default == null) return null;
        if (!sDefaults.TryGetValue(c.Default, out var e))
        {
            e = new TSql160Parser(true).ParseExpression(new StringReader(c.Default), out var errs);
            if (errs.Count > 0) throw new SqlError(102, "Bad default " + c.Default);
            sDefaults[c.Default] = e;
        }
        return Values.ConvertTo(Eval(e, new Ctx { Schema = new() }), c.Type);
    }

    void CreateTable(CreateTableStatement ct)
    {
        var name = ct.SchemaObjectName.BaseIdentifier.Value;
        if (name.StartsWith('#') ? mSession.TempTables.ContainsKey(name) : mSession.Db.Tables.ContainsKey(name) || mSession.Db.Routines.ContainsKey(name))
            throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var t = NewTable(name, ct.Definition);
        AddTable(t);
    }

    void AddTable(Table t)
    {
        if (IsTemp(t)) { mSession.TempTables[t.Name] = t; mFrame.TempTables.Add(t.Name); return; }
        mSession.Log(new Undo { Op = 'T', Db = mSession.Db, Name = t.Name }); mSession.Db.Tables[t.Name] = t; mSession.MarkDirty(false);
    }

    void Snapshot(Table t) { if (!IsTemp(t)) { mSession.Log(new Undo { Op = 'T', Db = mSession.Db, Name = t.Name, OldTable = t.Clone() }); mSession.MarkDirty(false); } }

    void AlterAdd(AlterTableAddTableElementStatement at)
    {
        var t = FindTable(at.SchemaObjectName); Snapshot(t);
        foreach (var cd in at.Definition.ColumnDefinitions)
        {
            if (t.Ordinal(cd.ColumnIdentifier.Value) >= 0) throw new SqlError(2705, $"Column names in each table must be unique. Column name '{cd.ColumnIdentifier.Value}' in table '{t.Name}' is specified more than once.");
            var c = ColumnOf(cd); t.Columns.Add(c);
            for (var i = 0; i < t.Rows.Count; i++)
            {
                var r = t.Rows[i]; Array.Resize(ref r, t.Columns.Count); t.Rows[i] = r;
                r[^1] = c.Identity ? Values.ConvertTo(t.NextIdentity(c), c.Type) : !c.Nullable || cd.DefaultConstraint?.WithValues == true ? DefaultOf(c) : null;
                if (r[^1] == null && !c.Nullable) throw new SqlError(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{c.Name}' cannot be added to non-empty table '{t.Name}' because it does not satisfy these conditions.");
            }
        }
        foreach (var k in at.Definition.TableConstraints)
        {
            if (k is UniqueConstraintDefinition u && u.IsPrimaryKey) foreach (var c in u.Columns) t.Columns[Ordinal(t, c.Column.MultiPartIdentifier.Identifiers[^1].Value)].Key = true;
            if (k is DefaultConstraintDefinition d) t.Columns[Ordinal(t, d.Column.Value)].Default = Script(d.Expression);
        }
    }

    void AlterColumn(AlterTableAlterColumnStatement ac)
    {
        var t = FindTable(ac.SchemaObjectName); var i = Ordinal(t, ac.ColumnIdentifier.Value); Snapshot(t);
        if (ac.DataType == null) return;
        var c = t.Columns[i]; var type = SqlType.From(ac.DataType);
        foreach (var r in t.Rows) r[i] = Values.ConvertTo(r[i], type);
        c.Type = type;
        if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull) c.Nullable = false;
        else if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.Null || ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined) c.Nullable = !c.Key;
    }

    void AlterDrop(AlterTableDropTableElementStatement ad)
    {
        var t = FindTable(ad.SchemaObjectName); Snapshot(t);
        foreach (var e in ad.AlterTableDropTableElements)
        {
            // DROP CONSTRAINT is skipped, so a dropped primary key stays enforced on later inserts
            // here, while SQL Server removes the constraint.
            if (e.TableElementType == TableElementType.Constraint) continue;
            var i = Ordinal(t, e.Name.Value); t.Columns.RemoveAt(i);
            for (var k = 0; k < t.Rows.Count; k++) t.Rows[k] = t.Rows[k].Where((_, j) => j != i).ToArray();
        }
    }

    // ---------- DML ----------
    void DoSelect(SelectStatement sel)
    {
        mCtes.Clear();
        if (sel.WithCtesAndXmlNamespaces != null)
            foreach (var cte in sel.WithCtesAndXmlNamespaces.CommonTableExpressions)
            {
                var r = Query(cte.QueryExpression, null);
                for (var i = 0; i < cte.Columns.Count; i++) r.Columns[i].Name = cte.Columns[i].Value;
                mCtes[cte.ExpressionName.Value] = r;
            }
        if (sel.Into != null)
        {
            var rs = Query(sel.QueryExpression, null);
            var name = sel.Into.BaseIdentifier.Value;
            if (name.StartsWith('#') ? mSession.TempTables.ContainsKey(name) : mSession.Db.Tables.ContainsKey(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            var t = new Table { Name = name, Id = name.StartsWith('#') ? -(mSession.Db.NextId++) : mSession.Db.NextId++ };
            foreach (var c in rs.Columns)
            {
                if (t.Ordinal(c.Name) >= 0 || c.Name == "") throw new SqlError(c.Name == "" ? 1038 : 2705, c.Name == "" ? "An object or column name is missing or empty." : $"Column names in each table must be unique. Column name '{c.Name}' in table '{name}' is specified more than once.");
                t.Columns.Add(new Column { Name = c.Name, Type = c.Type, Nullable = c.Nullable, Identity = c.Identity, Seed = c.IdentSeed, Incr = c.IdentIncr });
            }
            foreach (var r in rs.Rows) { for (var i = 0; i < r.Length; i++) if (t.Columns[i].Identity) r[i] = Values.ConvertTo(t.NextIdentity(t.Columns[i]), t.Columns[i].Type); t.Rows.Add(r); }
            AddTable(t);
            Done(rs.Rows.Count, 0xC1);
            return;
        }
        var res = Query(sel.QueryExpression, null, mSession.Browse);
        if (res == null) { mOut.Done(mSession.RowCount, false, mDepth > 0, 0xC1); return; }
        if (mSession.FmtOnly) res.Rows.Clear();
        mOut.Result(res);
        Done(res.Rows.Count, 0xC1);
    }

    (Table t, string alias) Target(TableReference tr) => tr switch
    {
        NamedTableReference n => (FindTableOrAlias(n), n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value),
        VariableTableReference v => (VarTable(v.Variable.Name), v.Alias?.Value ?? v.Variable.Name),
        _ => throw new SqlError(40000, "Unsupported DML target")
    };
    Table FindTableOrAlias(NamedTableReference n) { try { return FindTable(n.SchemaObject); } catch (SqlError) { return null; } }

    /// <summary>The rows of the target table that a WHERE/FROM selects, with the FROM context for each.</summary>
    List<(object[] row, Ctx ctx)> TargetRows(TableReference target, FromClause from, WhereClause where, out Table table)
    {
        var (t, name) = Target(target);
        List<Field> schema; List<object[][]> rows; int src = 0;
        if (from != null)
        {
            (schema, rows) = From(from, null);
            var f = schema.FirstOrDefault(x => Values.EqualsCI(x.Qualifier ?? "", name)) ?? (t == null ? null : schema.FirstOrDefault(x => x.Base == t));
            if (f == null)
            {
                if (t == null) throw Invalid(name);
                (schema, rows) = Join((Fields(t, name, 0), t.Rows.Select(r => new[] { r }).ToList()), (schema, rows), null, QualifiedJoinType.Inner, null);
            }
            else { src = f.Src; t = f.Base ?? t; }
            if (t == null) throw Invalid(name);
        }
        else
        {
            if (t == null) throw Invalid(name);
            schema = Fields(t, name, 0); rows = t.Rows.Select(r => new[] { r }).ToList();
        }
        table = t;
        var result = new List<(object[], Ctx)>(); var seen = new HashSet<object[]>(ReferenceEqualityComparer.Instance);
        foreach (var r in rows)
        {
            var ctx = new Ctx { Schema = schema, Row = r };
            if (where?.SearchCondition != null && Pred(where.SearchCondition, ctx) != true) continue;
            if (r[src] != null && seen.Add(r[src])) result.Add((r[src], ctx));
        }
        return result;
    }

    long Update(UpdateSpecification u)
    {
        var rows = TargetRows(u.Target, u.FromClause, u.WhereClause, out var t);
        if (mSession.FmtOnly) return 0;
        var temp = IsTemp(t);
        var changes = new List<(object[] row, object[] values)>();
        foreach (var (row, ctx) in rows)
        {
            var nv = (object[])row.Clone();
            foreach (var sc in u.SetClauses.Cast<AssignmentSetClause>())
            {
                var v = Eval(sc.NewValue, ctx);
                if (sc.Column != null)
                {
                    // UPDATE never checks primary keys, so it can leave two rows with the same
                    // key. SQL Server fails such an update with error 2627.
                    var i = Ordinal(t, sc.Column.MultiPartIdentifier.Identifiers[^1].Value); var c = t.Columns[i];
                    if (c.Identity) throw new SqlError(8102, $"Cannot update identity column '{c.Name}'.");
                    if (sc.AssignmentKind != AssignmentKind.Equals) v = Values.Arith(sc.AssignmentKind == AssignmentKind.AddEquals ? BinaryExpressionType.Add : BinaryExpressionType.Subtract, row[i], v);
                    v = Values.ConvertTo(v, c.Type);
                    if (v == null && !c.Nullable) throw new SqlError(515, $"Cannot insert the value NULL into column '{c.Name}', table '{mSession.Db.Name}.dbo.{t.Name}'; column does not allow nulls. UPDATE fails.");
                    nv[i] = v;
                }
                if (sc.Variable != null) Assign(sc.Variable.Name, AssignmentKind.Equals, sc.Column != null ? nv[Ordinal(t, sc.Column.MultiPartIdentifier.Identifiers[^1].Value)] : v);
            }
            changes.Add((row, nv));
        }
        foreach (var (row, nv) in changes) { mSession.Log(new Undo { Op = 'U', Table = t, Row = row, Old = (object[])row.Clone(), Temp = temp }); Array.Copy(nv, row, row.Length); }
        if (changes.Count > 0) mSession.MarkDirty(temp);
        return changes.Count;
    }

    long Delete(DeleteSpecification d)
    {
        var rows = TargetRows(d.Target, d.FromClause, d.WhereClause, out var t);
        if (mSession.FmtOnly) return 0;
        var set = new HashSet<object[]>(rows.Select(r => r.row), ReferenceEqualityComparer.Instance);
        foreach (var r in rows) mSession.Log(new Undo { Op = 'D', Table = t, Row = r.row, Temp = IsTemp(t) });
        t.Rows.RemoveAll(set.Contains);
        if (set.Count > 0) mSession.MarkDirty(IsTemp(t));
        return set.Count;
    }

    long Insert(InsertSpecification ins)
    {
        var (t, name) = Target(ins.Target);
        if (t == null) throw Invalid(name);
        var cols = ins.Columns.Count > 0 ? ins.Columns.Select(c => Ordinal(t, c.MultiPartIdentifier.Identifiers[^1].Value)).ToList()
            : Enumerable.Range(0, t.Columns.Count).Where(i => !t.Columns[i].Identity).ToList();
        List<object[]> input;
        var ctx = new Ctx { Schema = new() };
        switch (ins.InsertSource)
        {
            case ValuesInsertSource vs:
                input = vs.IsDefaultValues ? new() { Array.Empty<object>() } : vs.RowValues.Select(rv => rv.ColumnValues.Select(e => e is DefaultLiteral ? (object)DBNull.Value : Eval(e, ctx)).ToArray()).ToList();
                if (vs.IsDefaultValues) cols = new();
                break;
            case SelectInsertSource ss: input = Query(ss.Select, null).Rows; break;
            case ExecuteInsertSource es:
                {
                    var capture = new CaptureOutput(); var exec = new Executor(mSession, capture) { mFrame = mFrame, mDepth = mDepth + 1 };
                    exec.Execute(es.Execute); input = capture.Rows; break;
                }
            default: throw new SqlError(40000, "Unsupported INSERT source");
        }
        if (mSession.FmtOnly) return 0;
        var temp = IsTemp(t);
        foreach (var vals in input)
        {
            if (vals.Length != cols.Count) throw new SqlError(vals.Length > cols.Count ? 110 : 109, vals.Length > cols.Count ? "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement." : "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
            var row = new object[t.Columns.Count]; var given = new bool[row.Length];
            for (var k = 0; k < cols.Count; k++)
            {
                var c = t.Columns[cols[k]];
                if (vals[k] is DBNull) continue;
                if (c.Identity && mSession.IdentityInsert.Contains(t)) { var id = Values.ToInteger(vals[k]); if (!t.IdentUsed || id > t.IdentCurrent) { t.IdentCurrent = id; t.IdentUsed = true; } }
                else if (c.Identity) throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{t.Name}' when IDENTITY_INSERT is set to OFF.");
                row[cols[k]] = Values.ConvertTo(vals[k], c.Type); given[cols[k]] = true;
            }
            for (var i = 0; i < row.Length; i++)
            {
                var c = t.Columns[i];
                // With IDENTITY_INSERT on, an omitted identity column still gets the next
                // generated value here. SQL Server instead requires an explicit value and raises
                // error 545.
                if (c.Identity && !given[i]) { row[i] = Values.ConvertTo(t.NextIdentity(c), c.Type); mSession.LastIdentity = t.IdentCurrent; }
                else if (!given[i]) row[i] = DefaultOf(c);
                if (row[i] == null && !c.Nullable) throw new SqlError(515, $"Cannot insert the value NULL into column '{c.Name}', table '{mSession.Db.Name}.dbo.{t.Name}'; column does not allow nulls. INSERT fails.");
            }
            var keys = Enumerable.Range(0, row.Length).Where(i => t.Columns[i].Key).ToList();
            if (keys.Count > 0 && t.Rows.Any(r => keys.All(i => r[i] != null && Values.Compare(r[i], row[i]) == 0)))
                throw new SqlError(2627, $"Violation of PRIMARY KEY constraint 'PK_{t.Name}'. Cannot insert duplicate key in object 'dbo.{t.Name}'. The duplicate key value is ({string.Join(", ", keys.Select(i => Values.ToStr(row[i])))}).", 14);
            t.Rows.Add(row); mSession.Log(new Undo { Op = 'I', Table = t, Row = row, Temp = temp });
        }
        if (input.Count > 0) mSession.MarkDirty(temp);
        return input.Count;
    }

    sealed class CaptureOutput : IOutput
    {
        public List<object[]> Rows = new();
        public void Result(ResultSet rs) => Rows.AddRange(rs.Rows.Select(r => r.Take(rs.Columns.Count(c => !c.Hidden)).ToArray()));
        public void Done(long count, bool hasCount, bool inProc, int curCmd) { }
        public void Message(string text) { }
        public void ReturnStatus(int status) { }
        public void ReturnValue(string name, SqlType type, object value, int ordinal) { }
        public void Error(SqlError e) => throw e;
    }

    // ---------- routines ----------
    void DefineRoutine(SchemaObjectName n, string type, TSqlFragment body, bool alter)
    {
        var name = n.BaseIdentifier.Value; var db = mSession.Db;
        var exists = db.Routines.TryGetValue(name, out var old);
        if (alter && !exists && !mSession.Loading) throw new SqlError(208, $"Invalid object name '{name}'.");
        if (!alter && (exists || db.Tables.ContainsKey(name)) && !mSession.Loading) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var text = mText.Substring(body.StartOffset, body.FragmentLength);
        mSession.Log(new Undo { Op = 'R', Db = db, Name = name, OldRoutine = old });
        db.Routines[name] = new Routine { Name = name, Type = type, Body = body, Text = text, Id = old?.Id ?? db.NextId++ };
        mSession.MarkDirty(false);
    }

    void DropRoutines(IList<SchemaObjectName> names, bool ifExists)
    {
        foreach (var n in names)
        {
            var name = n.BaseIdentifier.Value;
            if (!mSession.Db.Routines.TryGetValue(name, out var r)) { if (ifExists) continue; throw new SqlError(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission."); }
            mSession.Log(new Undo { Op = 'R', Db = mSession.Db, Name = r.Name, OldRoutine = r }); mSession.Db.Routines.Remove(name); mSession.MarkDirty(false);
        }
    }

    Routine GetRoutine(string name) => mSession.Db.Routines.TryGetValue(name, out var r) ? r : throw new SqlError(2812, $"Could not find stored procedure '{name}'.");

    void Execute(ExecuteSpecification spec)
    {
        var ctx = new Ctx { Schema = new() };
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
                {
                    var sql = string.Concat(sl.Strings.Select(x => Values.ToStr(Eval(x, ctx))));
                    var frame = mFrame; mFrame = new Frame(); mDepth++;
                    try { RunText(sql); } finally { DropTemps(mFrame); mFrame = frame; mDepth--; }
                    break;
                }
            case ExecutableProcedureReference pr:
                {
                    var name = pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
                    if (Values.EqualsCI(name, "sp_executesql"))
                    {
                        var args = pr.Parameters.Select(p => Eval(p.ParameterValue, ctx)).ToList();
                        var ps = new Dictionary<string, (SqlType, object)>(StringComparer.OrdinalIgnoreCase);
                        var decls = args.Count > 1 ? DeclaredParams(Values.ToStr(args[1])) : new();
                        for (var i = 2; i < pr.Parameters.Count; i++)
                        {
                            var p = pr.Parameters[i]; var pn = p.Variable?.Name ?? decls[i - 2].name;
                            var d = decls.FirstOrDefault(x => Values.EqualsCI(x.name, pn)); ps[pn] = (d.type ?? SqlType.Of(args[i]), Values.ConvertTo(args[i], d.type));
                        }
                        var frame = mFrame; mFrame = new Frame(); mDepth++;
                        foreach (var p in ps) mFrame.Vars[p.Key] = new Var { Type = p.Value.Item1, Value = p.Value.Item2 };
                        try { RunText(Values.ToStr(args[0])); } finally { DropTemps(mFrame); mFrame = frame; mDepth--; }
                        break;
                    }
                    var r = GetRoutine(name);
                    var given = pr.Parameters.Select(p => (p.Variable?.Name, Eval(p.ParameterValue, ctx), p.IsOutput ? p.ParameterValue as VariableReference : null)).ToList();
                    var status = CallProcedure(r, given);
                    if (spec.Variable != null) Assign(spec.Variable.Name, AssignmentKind.Equals, status);
                    break;
                }
        }
    }

    static List<(string name, SqlType type)> DeclaredParams(string decl)
    {
        var list = new List<(string, SqlType)>();
        if (string.IsNullOrWhiteSpace(decl)) return list;
        // OUTPUT markers are removed, and nothing copies values back after the text runs. So
        // sp_executesql OUTPUT arguments keep their old values in the caller, unlike SQL Server.
        var frag = (TSqlScript)Parse("DECLARE " + Regex.Replace(decl, @"\b(OUTPUT|OUT)\b", "", RegexOptions.IgnoreCase));
        foreach (var d in ((DeclareVariableStatement)frag.Batches[0].Statements[0]).Declarations) list.Add((d.VariableName.Value, SqlType.From(d.DataType)));
        return list;
    }

    /// <summary>Runs a procedure with positional/named arguments; OUTPUT arguments are written back. Returns the return status.</summary>
    internal int CallProcedure(Routine r, List<(string name, object value, VariableReference output)> args)
    {
        var body = (ProcedureStatementBody)r.Body;
        var frame = new Frame();
        foreach (var p in body.Parameters)
            frame.Vars[p.VariableName.Value] = new Var { Type = SqlType.From(p.DataType), Value = p.Value == null ? null : Values.ConvertTo(Eval(p.Value, new Ctx { Schema = new() }), SqlType.From(p.DataType)) };
        var bound = new List<(string, VariableReference)>();
        for (var i = 0; i < args.Count; i++)
        {
            var pname = args[i].name ?? (i < body.Parameters.Count ? body.Parameters[i].VariableName.Value : throw new SqlError(8144, $"Procedure or function {r.Name} has too many arguments specified."));
            if (!frame.Vars.TryGetValue(pname, out var v)) throw new SqlError(8145, $"{pname} is not a parameter for procedure {r.Name}.");
            if (args[i].value is not DBNull) v.Value = Values.ConvertTo(args[i].value, v.Type);
            if (args[i].output != null) bound.Add((pname, args[i].output));
        }
        foreach (var p in body.Parameters)
            if (p.Value == null && !args.Where((a, i) => a.name != null ? Values.EqualsCI(a.name, p.VariableName.Value) : i == body.Parameters.IndexOf(p)).Any())
                throw new SqlError(201, $"Procedure or function '{r.Name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
        var old = mFrame; var oldText = mText; var oldNoCount = mSession.NoCount; mFrame = frame; mText = r.Text; mDepth++;
        try { Block(body.StatementList.Statements); }
        finally { DropTemps(frame); mFrame = old; mText = oldText; mDepth--; mSession.NoCount = oldNoCount; }
        foreach (var (pname, target) in bound) Assign(target.Name, AssignmentKind.Equals, frame.Vars[pname].Value);
        return frame.ReturnValue == null ? 0 : (int)Values.ToInteger(frame.ReturnValue);
    }

    void DropTemps(Frame f) { foreach (var t in f.TempTables) mSession.TempTables.Remove(t); }

    Frame FunctionFrame(FunctionStatementBody body, string name, List<object> args)
    {
        if (args.Count != body.Parameters.Count) throw new SqlError(313, $"An insufficient number of arguments were supplied for the procedure or function {name}.");
        var frame = new Frame();
        for (var i = 0; i < args.Count; i++) { var t = SqlType.From(body.Parameters[i].DataType); frame.Vars[body.Parameters[i].VariableName.Value] = new Var { Type = t, Value = Values.ConvertTo(args[i], t) }; }
        return frame;
    }

    object CallScalarFunction(string name, List<object> args)
    {
        var r = GetRoutine(name); if (r.Body is not FunctionStatementBody body || body.ReturnType is not ScalarFunctionReturnType st) throw new SqlError(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{name}\", or the name is ambiguous.");
        var frame = FunctionFrame(body, name, args);
        var old = mFrame; var oldText = mText; mFrame = frame; mText = r.Text; mDepth++;
        try { Block(body.StatementList.Statements); } finally { mFrame = old; mText = oldText; mDepth--; }
        return Values.ConvertTo(frame.ReturnValue, SqlType.From(st.DataType));
    }

    ResultSet CallTableFunction(SchemaObjectName n, List<object> args)
    {
        var name = n.BaseIdentifier.Value; var r = GetRoutine(name);
        if (r.Body is not FunctionStatementBody body) throw Invalid(name);
        var frame = FunctionFrame(body, name, args);
        var old = mFrame; var oldText = mText; mFrame = frame; mText = r.Text; mDepth++;
        try
        {
            if (body.ReturnType is SelectFunctionReturnType sf) return Query(sf.SelectStatement.QueryExpression, null);
            if (body.ReturnType is TableValuedFunctionReturnType tv)
            {
                var t = NewTable(tv.DeclareTableVariableBody.VariableName.Value, tv.DeclareTableVariableBody.Definition);
                frame.Vars[t.Name] = new Var { Table = t };
                Block(body.StatementList.Statements);
                return new ResultSet { Columns = t.Columns.Select(c => new OutCol { Name = c.Name, Type = c.Type, Nullable = c.Nullable }).ToList(), Rows = t.Rows };
            }
            throw Invalid(name);
        }
        finally { mFrame = old; mText = oldText; mDepth--; }
    }
}
