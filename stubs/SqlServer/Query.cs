// SELECT evaluation and expressions of the SQL Server stand-in (see Program.cs).
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer;

/// <summary>One column of a FROM row: source index and column index, with its name and type.</summary>
sealed class Field
{
    public string Qualifier, TableName, Name; public SqlType Type; public int Src, Col;
    public Table Base; public bool Nullable = true, Identity, Key;
}

sealed class Ctx
{
    public List<Field> Schema; public object[][] Row; public Ctx Outer; public List<object[][]> Group;
    public object Get(Field f) => Row?[f.Src]?[f.Col];
}

sealed class OutCol
{
    public string Name; public SqlType Type; public bool Nullable = true, Identity, Key, Hidden;
    public Table Base; public string BaseColumn; public long IdentSeed = 1, IdentIncr = 1;
}

sealed class ResultSet { public List<OutCol> Columns = new(); public List<object[]> Rows = new(); }

sealed partial class Executor
{
    /// <summary>
    /// Only these six names count as aggregates. STDEV, VAR, STRING_AGG and the other aggregates
    /// SQL Server offers are not listed, so a call to one of them reaches the 195 "not a recognized
    /// built-in function name" error in Call.
    /// </summary>
    static readonly HashSet<string> Aggregates = new(StringComparer.OrdinalIgnoreCase) { "count", "sum", "max", "min", "avg", "count_big" };
    readonly Dictionary<FunctionCall, Dictionary<object[][], long>> mWindow = new();
    readonly Dictionary<string, ResultSet> mCtes = new(StringComparer.OrdinalIgnoreCase);

    // ---------- FROM ----------
    (List<Field> schema, List<object[][]> rows) From(FromClause from, Ctx outer)
    {
        if (from == null || from.TableReferences.Count == 0) return (new List<Field>(), new List<object[][]> { Array.Empty<object[]>() });
        var acc = Source(from.TableReferences[0], outer);
        foreach (var t in from.TableReferences.Skip(1)) acc = Join(acc, Source(t, outer), null, QualifiedJoinType.Inner, outer);
        return acc;
    }

    (List<Field>, List<object[][]>) Source(TableReference t, Ctx outer)
    {
        switch (t)
        {
            case NamedTableReference n:
                {
                    var name = n.SchemaObject.BaseIdentifier.Value; var alias = n.Alias?.Value;
                    if (n.SchemaObject.SchemaIdentifier == null && mCtes.TryGetValue(name, out var cte)) return FromResult(cte, alias ?? name);
                    var tab = FindTable(n.SchemaObject);
                    return (Fields(tab, alias ?? tab.Name, 0), tab.Rows.Select(r => new[] { r }).ToList());
                }
            case VariableTableReference v:
                {
                    var tab = VarTable(v.Variable.Name);
                    return (Fields(tab, v.Alias?.Value ?? v.Variable.Name, 0), tab.Rows.Select(r => new[] { r }).ToList());
                }
            case QueryDerivedTable d:
                {
                    var rs = Query(d.QueryExpression, outer);
                    for (var i = 0; i < d.Columns.Count; i++) rs.Columns[i].Name = d.Columns[i].Value;
                    return FromResult(rs, d.Alias?.Value);
                }
            case SchemaObjectFunctionTableReference f:
                return FromResult(CallTableFunction(f.SchemaObject, f.Parameters.Select(p => Eval(p, outer)).ToList()), f.Alias?.Value ?? f.SchemaObject.BaseIdentifier.Value);
            case QualifiedJoin j:
                return Join(Source(j.FirstTableReference, outer), Source(j.SecondTableReference, outer), j.SearchCondition, j.QualifiedJoinType, outer);
            // Among unqualified joins only CROSS JOIN is taken. CROSS APPLY and OUTER APPLY, which
            // SQL Server supports, fall through to the unsupported-table-source error.
            case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                return Join(Source(u.FirstTableReference, outer), Source(u.SecondTableReference, outer), null, QualifiedJoinType.Inner, outer);
            case JoinParenthesisTableReference p: return Source(p.Join, outer);
            default: throw new SqlError(40000, "Unsupported table source: " + t.GetType().Name);
        }
    }

    static (List<Field>, List<object[][]>) FromResult(ResultSet rs, string alias)
    {
        var f = rs.Columns.Select((c, i) => new Field { Qualifier = alias, TableName = alias, Name = c.Name, Type = c.Type, Src = 0, Col = i, Identity = c.Identity, Nullable = c.Nullable }).ToList();
        return (f, rs.Rows.Select(r => new[] { r }).ToList());
    }

    static List<Field> Fields(Table t, string alias, int src) =>
        t.Columns.Select((c, i) => new Field { Qualifier = alias, TableName = t.Name, Name = c.Name, Type = c.Type, Src = src, Col = i, Base = t, Nullable = c.Nullable, Identity = c.Identity, Key = c.Key }).ToList();

    (List<Field>, List<object[][]>) Join((List<Field> s, List<object[][]> r) a, (List<Field> s, List<object[][]> r) b, BooleanExpression on, QualifiedJoinType type, Ctx outer)
    {
        int na = a.r.Count > 0 ? a.r[0].Length : a.s.Select(f => f.Src + 1).DefaultIfEmpty(0).Max(), nb = b.r.Count > 0 ? b.r[0].Length : b.s.Select(f => f.Src + 1).DefaultIfEmpty(0).Max();
        na = Math.Max(na, a.s.Select(f => f.Src + 1).DefaultIfEmpty(0).Max()); nb = Math.Max(nb, b.s.Select(f => f.Src + 1).DefaultIfEmpty(0).Max());
        var schema = a.s.Concat(b.s.Select(f => new Field { Qualifier = f.Qualifier, TableName = f.TableName, Name = f.Name, Type = f.Type, Src = f.Src + na, Col = f.Col, Base = f.Base, Nullable = f.Nullable, Identity = f.Identity, Key = f.Key })).ToList();
        var rows = new List<object[][]>(); var matchedB = new bool[b.r.Count];
        var ctx = new Ctx { Schema = schema, Outer = outer };
        foreach (var ra in a.r)
        {
            var any = false;
            for (var i = 0; i < b.r.Count; i++)
            {
                var row = new object[na + nb][]; Array.Copy(ra, row, ra.Length); Array.Copy(b.r[i], 0, row, na, b.r[i].Length);
                ctx.Row = row;
                if (on == null || Pred(on, ctx) == true) { rows.Add(row); any = true; matchedB[i] = true; }
            }
            if (!any && type is QualifiedJoinType.LeftOuter or QualifiedJoinType.FullOuter) { var row = new object[na + nb][]; Array.Copy(ra, row, ra.Length); rows.Add(row); }
        }
        if (type is QualifiedJoinType.RightOuter or QualifiedJoinType.FullOuter)
            for (var i = 0; i < b.r.Count; i++) if (!matchedB[i]) { var row = new object[na + nb][]; Array.Copy(b.r[i], 0, row, na, b.r[i].Length); rows.Add(row); }
        return (schema, rows);
    }

    // ---------- SELECT ----------
    internal ResultSet Query(QueryExpression q, Ctx outer, bool browse = false)
    {
        switch (q)
        {
            case QueryParenthesisExpression p:
                { var rs = Query(p.QueryExpression, outer, browse); return Finish(rs, p.OrderByClause, outer); }
            case BinaryQueryExpression b:
                {
                    var l = Query(b.FirstQueryExpression, outer); var r = Query(b.SecondQueryExpression, outer);
                    if (l.Columns.Count != r.Columns.Count) throw new SqlError(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
                    var rs = new ResultSet { Columns = l.Columns.Select((c, i) => new OutCol { Name = c.Name, Type = SqlType.Wider(c.Type, r.Columns[i].Type) }).ToList() };
                    var rk = new HashSet<string>(r.Rows.Select(RowKey));
                    switch (b.BinaryQueryExpressionType)
                    {
                        case BinaryQueryExpressionType.Union: rs.Rows = l.Rows.Concat(r.Rows).ToList(); if (!b.All) rs.Rows = Distinct(rs.Rows); break;
                        case BinaryQueryExpressionType.Except: rs.Rows = Distinct(l.Rows.Where(x => !rk.Contains(RowKey(x))).ToList()); break;
                        default: rs.Rows = Distinct(l.Rows.Where(x => rk.Contains(RowKey(x))).ToList()); break;
                    }
                    foreach (var row in rs.Rows) for (var i = 0; i < row.Length; i++) row[i] = Values.ConvertTo(row[i], rs.Columns[i].Type);
                    return Finish(rs, b.OrderByClause, outer);
                }
            case QuerySpecification s: return Spec(s, outer, browse);
            default: throw new SqlError(40000, "Unsupported query " + q.GetType().Name);
        }
    }

    static string RowKey(object[] r) => string.Join("\u0001", r.Select(v => Values.Key(v).ToString()));
    static List<object[]> Distinct(List<object[]> rows) { var seen = new HashSet<string>(); return rows.Where(r => seen.Add(RowKey(r))).ToList(); }

    /// <summary>ORDER BY on an already-projected result (UNION and parenthesised queries).</summary>
    ResultSet Finish(ResultSet rs, OrderByClause order, Ctx outer)
    {
        if (order != null)
        {
            var schema = rs.Columns.Select((c, i) => new Field { Name = c.Name, Type = c.Type, Src = 0, Col = i }).ToList();
            var keyed = rs.Rows.Select(r => (r, k: order.OrderByElements.Select(o => OrderValue(o.Expression, new Ctx { Schema = schema, Row = new[] { r }, Outer = outer }, rs, r)).ToArray())).ToList();
            rs.Rows = Sort(keyed, order).Select(x => x.r).ToList();
        }
        return rs;
    }

    object OrderValue(ScalarExpression e, Ctx ctx, ResultSet rs, object[] outRow)
    {
        if (e is IntegerLiteral il) return outRow[int.Parse(il.Value) - 1];
        if (e is ColumnReferenceExpression c && c.MultiPartIdentifier.Identifiers.Count == 1)
        {
            var i = rs.Columns.FindIndex(x => !x.Hidden && Values.EqualsCI(x.Name, c.MultiPartIdentifier.Identifiers[0].Value));
            if (i >= 0) return outRow[i];
        }
        return Eval(e, ctx);
    }

    static IEnumerable<(T r, object[] k)> Sort<T>(List<(T r, object[] k)> rows, OrderByClause order)
    {
        var desc = order.OrderByElements.Select(o => o.SortOrder == SortOrder.Descending).ToArray();
        var idx = Enumerable.Range(0, rows.Count).ToList();
        idx.Sort((x, y) =>
        {
            for (var i = 0; i < desc.Length; i++)
            {
                object a = rows[x].k[i], b = rows[y].k[i];
                var c = a == null ? (b == null ? 0 : -1) : b == null ? 1 : Values.Compare(a, b);
                if (c != 0) return desc[i] ? -c : c;
            }
            // Rows with equal sort keys keep their input order, whereas SQL Server leaves the
            // order of ties undefined.
            return x.CompareTo(y);
        });
        return idx.Select(i => rows[i]);
    }

    ResultSet Spec(QuerySpecification s, Ctx outer, bool browse)
    {
        var (schema, rows) = From(s.FromClause, outer);
        if (s.WhereClause != null)
        {
            var ctx = new Ctx { Schema = schema, Outer = outer };
            rows = rows.Where(r => { ctx.Row = r; return Pred(s.WhereClause.SearchCondition, ctx) == true; }).ToList();
        }
        var grouped = s.GroupByClause != null || s.SelectElements.Any(HasAggregate) || s.HavingClause != null;
        List<Ctx> units;
        if (grouped)
        {
            var groups = new Dictionary<string, List<object[][]>>(); var order = new List<string>();
            var gctx = new Ctx { Schema = schema, Outer = outer };
            foreach (var r in rows)
            {
                gctx.Row = r;
                // The cast admits only plain grouping expressions. ROLLUP, CUBE and GROUPING SETS,
                // which SQL Server accepts, end in an InvalidCastException here rather than a
                // SqlError.
                var key = s.GroupByClause == null ? "" : string.Join("\u0001", s.GroupByClause.GroupingSpecifications.Select(g => Values.Key(Eval(((ExpressionGroupingSpecification)g).Expression, gctx)).ToString()));
                if (!groups.TryGetValue(key, out var list)) { groups[key] = list = new(); order.Add(key); }
                list.Add(r);
            }
            if (s.GroupByClause == null && groups.Count == 0) { groups[""] = new(); order.Add(""); }
            units = order.Select(k => new Ctx { Schema = schema, Outer = outer, Group = groups[k], Row = groups[k].FirstOrDefault() ?? new object[schema.Select(f => f.Src + 1).DefaultIfEmpty(0).Max()][] }).ToList();
            if (s.HavingClause != null) units = units.Where(u => Pred(s.HavingClause.SearchCondition, u) == true).ToList();
        }
        else units = rows.Select(r => new Ctx { Schema = schema, Outer = outer, Row = r }).ToList();

        // window functions (ROW_NUMBER() OVER (...))
        foreach (var fc in WindowCalls(s))
        {
            var map = mWindow[fc] = new(ReferenceEqualityComparer.Instance as IEqualityComparer<object[][]>);
            var parts = units.GroupBy(u => string.Join("\u0001", fc.OverClause.Partitions.Select(p => Values.Key(Eval(p, u)).ToString())));
            foreach (var part in parts)
            {
                var list = part.Select(u => (r: u, k: fc.OverClause.OrderByClause?.OrderByElements.Select(o => Eval(o.Expression, u)).ToArray() ?? Array.Empty<object>())).ToList();
                long n = 0;
                // When the OVER clause has no ORDER BY, rows are numbered in their current order,
                // whereas SQL Server rejects ROW_NUMBER without ORDER BY.
                foreach (var x in fc.OverClause.OrderByClause != null ? Sort(list, fc.OverClause.OrderByClause) : list) map[x.r.Row] = ++n;
            }
        }

        // projection
        var rs = new ResultSet(); var projections = new List<Func<Ctx, object>>(); var hasVarAssign = false;
        foreach (var el in s.SelectElements)
        {
            switch (el)
            {
                case SelectStarExpression star:
                    var q = star.Qualifier?.Identifiers.Last().Value;
                    var fields = schema.Where(f => q == null || Values.EqualsCI(f.Qualifier ?? "", q) || Values.EqualsCI(f.TableName ?? "", q)).ToList();
                    if (fields.Count == 0 && q != null) throw new SqlError(4104, $"The multi-part identifier \"{q}\" could not be bound.");
                    foreach (var f in fields) { rs.Columns.Add(OutOf(f, f.Name)); var ff = f; projections.Add(c => c.Get(ff)); }
                    break;
                case SelectScalarExpression se:
                    var name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                    var probe = new Ctx { Schema = schema, Outer = outer };
                    var field = se.Expression is ColumnReferenceExpression cr2 && cr2.ColumnType == ColumnType.Regular ? TryField(cr2, probe) : null;
                    if (field != null) rs.Columns.Add(OutOf(field, name));
                    else
                    {
                        var oc = new OutCol { Name = name, Type = StaticType(se.Expression, probe) };
                        if (se.Expression is IdentityFunctionCall idf) { oc.Identity = true; oc.Nullable = false; oc.IdentSeed = idf.Seed == null ? 1 : Values.ToInteger(Eval(idf.Seed, probe)); oc.IdentIncr = idf.Increment == null ? 1 : Values.ToInteger(Eval(idf.Increment, probe)); }
                        rs.Columns.Add(oc);
                    }
                    var expr = se.Expression; projections.Add(c => expr is IdentityFunctionCall ? null : Eval(expr, c));
                    break;
                case SelectSetVariable sv:
                    hasVarAssign = true; break;
            }
        }
        if (hasVarAssign)
        {
            if (s.OrderByClause != null) units = Sort(units.Select(u => (r: u, k: s.OrderByClause.OrderByElements.Select(o => Eval(o.Expression, u)).ToArray())).ToList(), s.OrderByClause).Select(x => x.r).ToList();
            if (s.TopRowFilter != null) units = units.Take((int)Values.ToInteger(Eval(s.TopRowFilter.Expression, new Ctx { Schema = new(), Outer = outer }))).ToList();
            foreach (var u in units)
                foreach (var sv in s.SelectElements.OfType<SelectSetVariable>()) Assign(sv.Variable.Name, sv.AssignmentKind, Eval(sv.Expression, u));
            mSession.RowCount = units.Count;
            return null;
        }
        // browse mode: add hidden key columns of base tables not already selected
        if (browse)
            foreach (var t in rs.Columns.Where(c => c.Base != null).Select(c => c.Base).Distinct().ToList())
                foreach (var k in t.Columns.Where(c => c.Key))
                    if (!rs.Columns.Any(c => c.Base == t && Values.EqualsCI(c.BaseColumn, k.Name)))
                    {
                        var f = schema.First(x => x.Base == t && Values.EqualsCI(x.Name, k.Name));
                        var oc = OutOf(f, f.Name); oc.Hidden = true; rs.Columns.Add(oc); projections.Add(c => c.Get(f));
                    }
        var outRows = units.Select(u => (u, row: projections.Select(p => p(u)).ToArray())).ToList();
        if (s.OrderByClause != null)
        {
            var keyed = outRows.Select(x => (r: x, k: s.OrderByClause.OrderByElements.Select(o => OrderValue(o.Expression, x.u, rs, x.row)).ToArray())).ToList();
            outRows = Sort(keyed, s.OrderByClause).Select(x => x.r).ToList();
        }
        rs.Rows = outRows.Select(x => x.row).ToList();
        if (s.UniqueRowFilter == UniqueRowFilter.Distinct) rs.Rows = Distinct(rs.Rows);
        if (s.TopRowFilter != null)
        {
            var n = Values.ToDecimal(Eval(s.TopRowFilter.Expression, new Ctx { Schema = new(), Outer = outer }));
            // WITH TIES is not looked at, so TOP n WITH TIES returns exactly n rows here, whereas
            // SQL Server also returns the rows that tie with the last one.
            var take = s.TopRowFilter.Percent ? (int)Math.Ceiling(rs.Rows.Count * n / 100) : (int)n;
            rs.Rows = rs.Rows.Take(take).ToList();
        }
        for (var i = 0; i < rs.Columns.Count; i++)
            if (rs.Columns[i].Type == null) rs.Columns[i].Type = rs.Rows.Select(r => SqlType.Of(r[i])).Aggregate((SqlType)null, SqlType.Wider) ?? SqlType.Int;
            else foreach (var r in rs.Rows) r[i] = Values.ConvertTo(r[i], rs.Columns[i].Type);
        return rs;
    }

    static OutCol OutOf(Field f, string name) => new() { Name = name, Type = f.Type, Nullable = f.Nullable, Identity = f.Identity, Key = f.Key, Base = f.Base, BaseColumn = f.Base != null ? f.Name : null };

    static IEnumerable<FunctionCall> WindowCalls(QuerySpecification s)
    {
        var v = new FindCalls(); foreach (var e in s.SelectElements) e.Accept(v);
        return v.Found.Where(f => f.OverClause != null);
    }
    sealed class FindCalls : TSqlFragmentVisitor
    {
        public List<FunctionCall> Found = new();
        public override void ExplicitVisit(ScalarSubquery node) { }
        public override void Visit(FunctionCall node) => Found.Add(node);
    }
    static bool HasAggregate(TSqlFragment e)
    {
        var v = new FindCalls(); e.Accept(v);
        return v.Found.Any(f => f.OverClause == null && f.CallTarget == null && Aggregates.Contains(f.FunctionName.Value));
    }

    // ---------- names ----------
    Field TryField(ColumnReferenceExpression c, Ctx ctx)
    {
        var ids = c.MultiPartIdentifier.Identifiers; var name = ids[^1].Value; var qual = ids.Count > 1 ? ids[^2].Value : null;
        var found = ctx.Schema.Where(f => Values.EqualsCI(f.Name, name) && (qual == null || Values.EqualsCI(f.Qualifier ?? "", qual) || (f.Qualifier == null || Values.EqualsCI(f.Qualifier, f.TableName ?? "")) && Values.EqualsCI(f.TableName ?? "", qual))).ToList();
        if (found.Count > 1 && qual == null && found.Select(f => (f.Src, f.Col)).Distinct().Count() > 1) throw new SqlError(209, $"Ambiguous column name '{name}'.");
        return found.FirstOrDefault();
    }

    object Column(ColumnReferenceExpression c, Ctx ctx)
    {
        // Only ordinary column names are handled. Pseudo-columns such as $IDENTITY and $ROWGUID,
        // which SQL Server resolves, give error 40000 here.
        if (c.ColumnType != ColumnType.Regular) throw new SqlError(40000, "Unsupported column reference " + c.ColumnType);
        for (var x = ctx; x != null; x = x.Outer)
        {
            if (x.Schema == null) continue;
            var f = TryField(c, x);
            if (f != null) return x.Get(f);
        }
        var ids = c.MultiPartIdentifier.Identifiers;
        if (ids.Count > 1) throw new SqlError(4104, $"The multi-part identifier \"{string.Join(".", ids.Select(i => i.Value))}\" could not be bound.");
        throw new SqlError(207, $"Invalid column name '{ids[^1].Value}'.");
    }

    SqlType StaticType(ScalarExpression e, Ctx ctx)
    {
        switch (e)
        {
            case ColumnReferenceExpression c: if (c.MultiPartIdentifier == null) return null; for (var x = ctx; x != null; x = x.Outer) { var f = x.Schema == null ? null : TryField(c, x); if (f != null) return f.Type; } return null;
            case CastCall cc: return SqlType.From(cc.DataType, true);
            case ConvertCall cv: return SqlType.From(cv.DataType, true);
            case StringLiteral sl: return new SqlType(sl.IsNational ? Kind.NVarChar : Kind.VarChar, Math.Max(1, sl.Value.Length));
            case IntegerLiteral il: return long.TryParse(il.Value, out var l) && l is > int.MaxValue or < int.MinValue ? new SqlType(Kind.Decimal, 0, 19, 0) : SqlType.Int;
            case VariableReference v: return FindVar(v.Name, false)?.Type;
            case ParenthesisExpression p: return StaticType(p.Expression, ctx);
            case UnaryExpression u: return StaticType(u.Expression, ctx);
            case BinaryExpression b:
                {
                    SqlType x = StaticType(b.FirstExpression, ctx), y = StaticType(b.SecondExpression, ctx);
                    if (x == null || y == null) return b.FirstExpression is NullLiteral || b.SecondExpression is NullLiteral ? x ?? y : null;
                    if (x.IsString && y.IsString) return new SqlType(SqlType.Wider(x, y).Kind, x.Length < 0 || y.Length < 0 ? -1 : Math.Min(8000, x.Length + y.Length));
                    var w = SqlType.Wider(x, y);
                    if (w.Kind is not (Kind.Decimal or Kind.Money)) return w.IsString ? null : w;
                    int sx = x.Kind is Kind.Decimal or Kind.Money ? x.Scale : 0, sy = y.Kind is Kind.Decimal or Kind.Money ? y.Scale : 0;
                    // Every result involving decimal or money is typed decimal with precision 38
                    // and scale capped at 20. A product takes s1+s2 and a quotient max(6, s1+6).
                    // SQL Server derives both precision and scale from the two operands' precision
                    // and scale, and keeps money arithmetic as money.
                    var scale = b.BinaryExpressionType switch { BinaryExpressionType.Multiply => sx + sy, BinaryExpressionType.Divide => Math.Max(6, sx + 6), _ => Math.Max(sx, sy) };
                    return new SqlType(Kind.Decimal, 0, 38, (byte)Math.Min(scale, 20));
                }
            case IdentityFunctionCall id: return SqlType.From(id.DataType);
            case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression, ctx)).Append(sc.ElseExpression == null ? null : StaticType(sc.ElseExpression, ctx)).Aggregate((SqlType)null, SqlType.Wider);
            case SimpleCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression, ctx)).Append(sc.ElseExpression == null ? null : StaticType(sc.ElseExpression, ctx)).Aggregate((SqlType)null, SqlType.Wider);
            // LEFT and RIGHT are always typed varchar here, whereas SQL Server types them nvarchar
            // for nvarchar input.
            case LeftFunctionCall or RightFunctionCall: return SqlType.VarChar;
            case FunctionCall f:
                var n = f.FunctionName.Value.ToLowerInvariant(); var a0 = f.Parameters.Count > 0 ? StaticType(f.Parameters[0], ctx) : null;
                return n switch
                {
                    "count" or "len" or "datediff" or "datepart" or "year" or "month" or "day" or "object_id" or "charindex" or "@@fetch_status" or "isnumeric" => SqlType.Int,
                    "row_number" or "count_big" => SqlType.BigInt,
                    "getdate" or "dateadd" => SqlType.DateTime,
                    "substring" or "ltrim" or "rtrim" or "upper" or "lower" or "replace" or "str" or "replicate" or "space" => SqlType.VarChar,
                    "sum" => a0 == null ? null : a0.Kind is Kind.Decimal ? new SqlType(Kind.Decimal, 0, 38, a0.Scale) : a0.Kind is Kind.TinyInt or Kind.SmallInt or Kind.Bit ? SqlType.Int : a0,
                    "avg" => a0 == null ? null : a0.Kind is Kind.Decimal ? new SqlType(Kind.Decimal, 0, 38, Math.Max((byte)6, a0.Scale)) : a0.Kind is Kind.TinyInt or Kind.SmallInt or Kind.Bit ? SqlType.Int : a0,
                    "max" or "min" or "isnull" or "abs" or "floor" or "ceiling" or "round" => a0,
                    _ => null
                };
            default: return null;
        }
    }

    // ---------- expressions ----------
    internal object Eval(ScalarExpression e, Ctx ctx)
    {
        switch (e)
        {
            case null: return null;
            case ColumnReferenceExpression c: return Column(c, ctx);
            case IntegerLiteral i: return long.TryParse(i.Value, out var l) && l is >= int.MinValue and <= int.MaxValue ? (object)(int)l : decimal.Parse(i.Value, CultureInfo.InvariantCulture);
            case NumericLiteral n: return n.Value.Contains('e', StringComparison.OrdinalIgnoreCase) ? double.Parse(n.Value, CultureInfo.InvariantCulture) : decimal.Parse(n.Value, CultureInfo.InvariantCulture);
            case RealLiteral r: return double.Parse(r.Value, CultureInfo.InvariantCulture);
            case MoneyLiteral m: return decimal.Parse(m.Value.TrimStart('$', '¥'), CultureInfo.InvariantCulture);
            case StringLiteral s: return s.Value;
            case NullLiteral: return null;
            case BinaryLiteral b: return Convert.FromHexString(b.Value[2..].Length % 2 == 1 ? "0" + b.Value[2..] : b.Value[2..]);
            case VariableReference v: return FindVar(v.Name, true).Value;
            case GlobalVariableExpression g:
                return g.Name.ToUpperInvariant() switch
                {
                    "@@FETCH_STATUS" => mSession.FetchStatus, "@@ROWCOUNT" => (int)mSession.RowCount, "@@ERROR" => mSession.LastError, "@@TRANCOUNT" => mSession.TranCount,
                    "@@IDENTITY" => mSession.LastIdentity.HasValue ? (decimal?)mSession.LastIdentity : null, "@@SPID" => 51, "@@VERSION" => "Microsoft SQL Server stand-in", "@@SERVERNAME" => Environment.MachineName, "@@DATEFIRST" => 7,
                    _ => throw new SqlError(137, $"Must declare the scalar variable \"{g.Name}\".")
                };
            case ParenthesisExpression p: return Eval(p.Expression, ctx);
            case UnaryExpression u:
                {
                    var x = Eval(u.Expression, ctx); if (x == null || u.UnaryExpressionType == UnaryExpressionType.Positive) return x;
                    if (u.UnaryExpressionType == UnaryExpressionType.BitwiseNot) return ~(int)Values.ToInteger(x);
                    return x switch { int i => -i, long i => -i, decimal d => -d, double d => -d, float f => -f, short s => -s, byte b => -b, _ => Values.Arith(BinaryExpressionType.Subtract, 0, x) };
                }
            case BinaryExpression b: return Values.Arith(b.BinaryExpressionType, Eval(b.FirstExpression, ctx), Eval(b.SecondExpression, ctx));
            case CastCall c: return Values.ConvertTo(Eval(c.Parameter, ctx), SqlType.From(c.DataType, true));
            case ConvertCall c:
                {
                    var t = SqlType.From(c.DataType, true); var style = c.Style == null ? -1 : (int)Values.ToInteger(Eval(c.Style, ctx));
                    var v = Eval(c.Parameter, ctx);
                    if (v is string && t.Kind is Kind.DateTime or Kind.Date or Kind.SmallDateTime && style == 112 && ((string)v).Trim().Length == 8) v = DateTime.ParseExact(((string)v).Trim(), "yyyyMMdd", CultureInfo.InvariantCulture);
                    return Values.ConvertTo(v, t, style);
                }
            case SearchedCaseExpression sc:
                foreach (var w in sc.WhenClauses) if (Pred(w.WhenExpression, ctx) == true) return Eval(w.ThenExpression, ctx);
                return Eval(sc.ElseExpression, ctx);
            case SimpleCaseExpression sc:
                {
                    var x = Eval(sc.InputExpression, ctx);
                    foreach (var w in sc.WhenClauses) { var y = Eval(w.WhenExpression, ctx); if (x != null && y != null && Values.Compare(x, y) == 0) return Eval(w.ThenExpression, ctx); }
                    return Eval(sc.ElseExpression, ctx);
                }
            case CoalesceExpression co: foreach (var x in co.Expressions) { var v = Eval(x, ctx); if (v != null) return v; } return null;
            case NullIfExpression ni: { var a = Eval(ni.FirstExpression, ctx); var b = Eval(ni.SecondExpression, ctx); return a != null && b != null && Values.Compare(a, b) == 0 ? null : a; }
            case IIfCall iif: return Pred(iif.Predicate, ctx) == true ? Eval(iif.ThenExpression, ctx) : Eval(iif.ElseExpression, ctx);
            case ScalarSubquery sq:
                {
                    var rs = Query(sq.QueryExpression, ctx);
                    if (rs.Rows.Count > 1) throw new SqlError(512, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.");
                    return rs.Rows.Count == 0 ? null : rs.Rows[0][0];
                }
            case LeftFunctionCall lf: { var s = Eval(lf.Parameters[0], ctx); var n = Eval(lf.Parameters[1], ctx); if (s == null || n == null) return null; var str = Values.ToStr(s); var k = (int)Values.ToInteger(n); return k < 0 ? throw new SqlError(536, "Invalid length parameter passed to the left function.") : str[..Math.Min(k, str.Length)]; }
            case RightFunctionCall rf: { var s = Eval(rf.Parameters[0], ctx); var n = Eval(rf.Parameters[1], ctx); if (s == null || n == null) return null; var str = Values.ToStr(s); var k = (int)Values.ToInteger(n); return k < 0 ? throw new SqlError(536, "Invalid length parameter passed to the right function.") : str[Math.Max(0, str.Length - k)..]; }
            // Every parameterless call except CURRENT_TIMESTAMP yields the text dbo here, whereas
            // SQL Server's SYSTEM_USER returns the login name.
            case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Values.RoundDateTime(DateTime.Now) : "dbo";
            case FunctionCall f: return Call(f, ctx);
            default: throw new SqlError(40000, "Unsupported expression: " + e.GetType().Name);
        }
    }

    internal bool? Pred(BooleanExpression b, Ctx ctx)
    {
        switch (b)
        {
            case BooleanParenthesisExpression p: return Pred(p.Expression, ctx);
            case BooleanNotExpression n: { var v = Pred(n.Expression, ctx); return v.HasValue ? !v : null; }
            case BooleanBinaryExpression bb:
                {
                    var a = Pred(bb.FirstExpression, ctx);
                    if (bb.BinaryExpressionType == BooleanBinaryExpressionType.And) { if (a == false) return false; var c = Pred(bb.SecondExpression, ctx); return c == false ? false : a == true && c == true ? true : null; }
                    if (a == true) return true; var d = Pred(bb.SecondExpression, ctx); return d == true ? true : a == false && d == false ? false : null;
                }
            case BooleanComparisonExpression c:
                {
                    var x = Eval(c.FirstExpression, ctx); var y = Eval(c.SecondExpression, ctx);
                    if (x == null || y == null) return null;
                    var r = Values.Compare(x, y);
                    return c.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => r == 0, BooleanComparisonType.GreaterThan => r > 0, BooleanComparisonType.LessThan => r < 0,
                        BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => r >= 0, BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => r <= 0,
                        _ => r != 0
                    };
                }
            case BooleanIsNullExpression n: { var v = Eval(n.Expression, ctx); return n.IsNot ? v != null : v == null; }
            case LikePredicate lk:
                {
                    var x = Eval(lk.FirstExpression, ctx); var y = Eval(lk.SecondExpression, ctx); if (x == null || y == null) return null;
                    var esc = lk.EscapeExpression == null ? null : Values.ToStr(Eval(lk.EscapeExpression, ctx));
                    var m = Values.Like(Values.ToStr(x), Values.ToStr(y), string.IsNullOrEmpty(esc) ? null : esc[0]); return lk.NotDefined ? !m : m;
                }
            case InPredicate ip:
                {
                    var x = Eval(ip.Expression, ctx); if (x == null) return null;
                    var list = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, ctx).Rows.Select(r => r[0]) : ip.Values.Select(v => Eval(v, ctx));
                    bool? res = false;
                    foreach (var y in list) { if (y == null) { res = null; continue; } if (Values.Compare(x, y) == 0) { res = true; break; } }
                    return ip.NotDefined ? (res.HasValue ? !res : null) : res;
                }
            case ExistsPredicate ep: return Query(ep.Subquery.QueryExpression, ctx).Rows.Count > 0;
            case BooleanTernaryExpression t:
                {
                    var x = Eval(t.FirstExpression, ctx); var lo = Eval(t.SecondExpression, ctx); var hi = Eval(t.ThirdExpression, ctx);
                    if (x == null || lo == null || hi == null) return null;
                    var inside = Values.Compare(x, lo) >= 0 && Values.Compare(x, hi) <= 0; return t.TernaryExpressionType == BooleanTernaryExpressionType.Between ? inside : !inside;
                }
            case SubqueryComparisonPredicate sp:
                {
                    var x = Eval(sp.Expression, ctx); var ys = Query(sp.Subquery.QueryExpression, ctx).Rows.Select(r => r[0]).ToList();
                    bool Cmp(object y) => x != null && y != null && Compare(sp.ComparisonType, Values.Compare(x, y));
                    return sp.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All ? ys.All(Cmp) : ys.Any(Cmp);
                }
            default: throw new SqlError(40000, "Unsupported condition: " + b.GetType().Name);
        }
    }
    static bool Compare(BooleanComparisonType t, int r) => t switch
    {
        BooleanComparisonType.Equals => r == 0, BooleanComparisonType.GreaterThan => r > 0, BooleanComparisonType.LessThan => r < 0,
        BooleanComparisonType.GreaterThanOrEqualTo => r >= 0, BooleanComparisonType.LessThanOrEqualTo => r <= 0, _ => r != 0
    };

    object Call(FunctionCall f, Ctx ctx)
    {
        var name = f.FunctionName.Value.ToLowerInvariant();
        if (f.CallTarget != null || mSession.Db.Routines.ContainsKey(f.FunctionName.Value)) return CallScalarFunction(f.FunctionName.Value, f.Parameters.Select(p => Eval(p, ctx)).ToList());
        if (f.OverClause != null)
        {
            // Any windowed function other than ROW_NUMBER is rejected here, whereas SQL Server
            // also offers RANK, DENSE_RANK, NTILE and aggregates with OVER.
            if (name != "row_number" || !mWindow.TryGetValue(f, out var map)) throw new SqlError(40000, "Unsupported window function " + name);
            return map[ctx.Row];
        }
        if (Aggregates.Contains(name)) return Aggregate(f, name, ctx);
        object A(int i) => Eval(f.Parameters[i], ctx);
        var p = f.Parameters;
        switch (name)
        {
            // SYSDATETIME gives the same value as GETDATE here, whereas SQL Server returns it as
            // datetime2(7) with finer precision than datetime.
            case "getdate": case "sysdatetime": return Values.RoundDateTime(DateTime.Now);
            case "isnull": { var v = A(0); if (v != null) return v; var t = StaticType(p[0], ctx); var d = A(1); return t == null ? d : Values.ConvertTo(d, t); }
            case "len": { var v = A(0); return v == null ? null : Values.ToStr(v).TrimEnd(' ').Length; }
            // Every string is counted in code page 936 bytes, so an nvarchar value is not counted
            // at two bytes per character as SQL Server counts it. Types other than int, bigint and
            // datetime all report 4 here, whereas SQL Server gives 1 for tinyint and bit and 2 for
            // smallint.
            case "datalength": { var v = A(0); return v switch { null => null, byte[] b => b.Length, string s => System.Text.Encoding.GetEncoding(936).GetByteCount(s), _ => SqlType.Of(v).Kind switch { Kind.Int => 4, Kind.BigInt => 8, Kind.DateTime => 8, _ => 4 } }; }
            // A negative length gives an empty string here, whereas SQL Server raises error 537. A
            // start below 1 is handled as SQL Server handles it. For example, SUBSTRING('abc', 0,
            // 2) gives st = -1 and end = min(3, 1) = 1; st then clamps to 0, giving "a".
            case "substring": { var v = A(0); var s = A(1); var n = A(2); if (v == null || s == null || n == null) return null; var str = Values.ToStr(v); var st = (int)Values.ToInteger(s) - 1; var len = (int)Values.ToInteger(n); var end = Math.Min(str.Length, st + len); st = Math.Max(0, st); return end <= st ? "" : str[st..end]; }
            case "ltrim": { var v = A(0); return v == null ? null : Values.ToStr(v).TrimStart(' '); }
            case "rtrim": { var v = A(0); return v == null ? null : Values.ToStr(v).TrimEnd(' '); }
            case "upper": { var v = A(0); return v == null ? null : Values.ToStr(v).ToUpperInvariant(); }
            case "lower": { var v = A(0); return v == null ? null : Values.ToStr(v).ToLowerInvariant(); }
            // Matching ignores case whatever the collation, whereas SQL Server follows the
            // collation of the input.
            case "replace": { var v = A(0); var a = A(1); var b = A(2); if (v == null || a == null || b == null) return null; return System.Text.RegularExpressions.Regex.Replace(Values.ToStr(v), System.Text.RegularExpressions.Regex.Escape(Values.ToStr(a)), Values.ToStr(b).Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase); }
            // As with REPLACE, the search ignores case regardless of collation.
            case "charindex": { var a = A(0); var v = A(1); if (a == null || v == null) return null; var start = p.Count > 2 ? Math.Max(0, (int)Values.ToInteger(A(2)) - 1) : 0; var s = Values.ToStr(v); return start > s.Length ? 0 : s.IndexOf(Values.ToStr(a), start, StringComparison.OrdinalIgnoreCase) + 1; }
            // A negative count gives an empty string here, whereas SQL Server's REPLICATE returns
            // NULL.
            case "replicate": { var v = A(0); var n = A(1); return v == null || n == null ? null : string.Concat(Enumerable.Repeat(Values.ToStr(v), (int)Math.Max(0, Values.ToInteger(n)))); }
            // A negative count makes the string constructor throw here, whereas SQL Server's SPACE
            // returns NULL.
            case "space": { var n = A(0); return n == null ? null : new string(' ', (int)Values.ToInteger(n)); }
            case "str":
                {
                    var v = A(0); if (v == null) return null; var len = p.Count > 1 ? (int)Values.ToInteger(A(1)) : 10; var dec = p.Count > 2 ? (int)Values.ToInteger(A(2)) : 0;
                    var s = Math.Round(Values.ToDecimal(v), Math.Min(dec, 16), MidpointRounding.AwayFromZero).ToString("F" + Math.Min(dec, 16), CultureInfo.InvariantCulture);
                    return s.Length > len ? new string('*', len) : s.PadLeft(len);
                }
            case "floor": case "ceiling":
                {
                    var v = A(0); if (v == null) return null;
                    if (v is double d) return name == "floor" ? Math.Floor(d) : Math.Ceiling(d);
                    if (v is decimal m) { var r = name == "floor" ? Math.Floor(m) : Math.Ceiling(m); return r; }
                    return v;
                }
            case "round":
                {
                    var v = A(0); var n = (int)Values.ToInteger(A(1)); if (v == null) return null; var trunc = p.Count > 2 && Values.ToInteger(A(2)) != 0;
                    if (v is double d) { var f10 = Math.Pow(10, n); return trunc ? Math.Truncate(d * f10) / f10 : Math.Round(d * f10, MidpointRounding.AwayFromZero) / f10; }
                    if (v is decimal m)
                    {
                        var scale = m.Scale;
                        var r = n >= 0 ? (trunc ? Math.Truncate(m * Pow(n)) / Pow(n) : Math.Round(m, n, MidpointRounding.AwayFromZero)) : (trunc ? Math.Truncate(m / Pow(-n)) * Pow(-n) : Math.Round(m / Pow(-n), MidpointRounding.AwayFromZero) * Pow(-n));
                        return Values.SetScale(r, scale);
                    }
                    var l2 = Values.ToInteger(v); if (n >= 0) return v; var pw = (long)Pow(-n); var rr = trunc ? l2 / pw * pw : (long)Math.Round((decimal)l2 / pw, MidpointRounding.AwayFromZero) * pw; return v is long ? rr : (object)(int)rr;
                }
            case "abs": { var v = A(0); return v switch { null => null, int i => Math.Abs(i), long i => Math.Abs(i), decimal d => Math.Abs(d), double d => Math.Abs(d), _ => Math.Abs(Values.ToDecimal(v)) }; }
            // The sign is always returned as int, whereas SQL Server returns it in the argument's
            // type, such as -1.0 for a decimal.
            case "sign": { var v = A(0); return v == null ? null : Math.Sign(Values.ToDecimal(v)); }
            // The result is always a double, whereas SQL Server returns the type of the first
            // argument, so POWER(2, 3) is the int 8 there.
            case "power": { var a = A(0); var b = A(1); return a == null || b == null ? null : Math.Pow(Convert.ToDouble(Values.ToDecimal(a)), Convert.ToDouble(Values.ToDecimal(b))); }
            case "year": case "month": case "day": { var v = A(0); if (v == null) return null; var d = Values.ToDateTime(v); return name == "year" ? d.Year : name == "month" ? d.Month : d.Day; }
            // DATENAME of a month yields the month number as text here, whereas SQL Server returns
            // the month name; only weekday gets a name.
            case "datepart": case "datename": { var v = A(1); if (v == null) return null; var part = DatePart(p[0]); var d = Values.ToDateTime(v); var r = DatePartOf(part, d); return name == "datename" ? (part == "weekday" ? d.DayOfWeek.ToString() : r.ToString()) : r; }
            case "datediff":
                {
                    var a = A(1); var b = A(2); if (a == null || b == null) return null; var part = DatePart(p[0]); DateTime x = Values.ToDateTime(a), y = Values.ToDateTime(b);
                    // Weekday is not among these cases, so DATEDIFF with dw counts milliseconds
                    // here, whereas SQL Server counts day boundaries for it just as for day.
                    long r = part switch
                    {
                        "year" => y.Year - x.Year, "quarter" => (y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3, "month" => (y.Year - x.Year) * 12 + y.Month - x.Month,
                        "day" or "dayofyear" => (long)(y.Date - x.Date).TotalDays, "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                        "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
                        "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
                        "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
                        _ => (long)(y - x).TotalMilliseconds
                    };
                    // An overflow raises a .NET OverflowException here instead of SQL Server's
                    // error 535.
                    return checked((int)r);
                }
            case "dateadd":
                {
                    var n = A(1); var v = A(2); if (n == null || v == null) return null; var part = DatePart(p[0]); var d = Values.ToDateTime(v); var k = (int)Values.ToInteger(n);
                    return part switch
                    {
                        "year" => d.AddYears(k), "quarter" => d.AddMonths(3 * k), "month" => d.AddMonths(k), "day" or "dayofyear" or "weekday" => d.AddDays(k), "week" => d.AddDays(7 * k),
                        "hour" => d.AddHours(k), "minute" => d.AddMinutes(k), "second" => d.AddSeconds(k), _ => d.AddMilliseconds(k)
                    };
                }
            // Only text that decimal.TryParse accepts counts as numeric, so strings such as "$" or
            // "1,000" give 0 here, whereas SQL Server's ISNUMERIC returns 1 for them.
            case "isnumeric": { var v = A(0); return v == null ? 0 : Values.IsNumeric(v) ? 1 : decimal.TryParse(Values.ToStr(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1 : 0; }
            case "object_id": { var v = A(0); return v == null ? null : ObjectId(Values.ToStr(v)); }
            case "object_name": { var v = A(0); if (v == null) return null; var id = (int)Values.ToInteger(v); return (object)mSession.Db.Tables.Values.FirstOrDefault(t => t.Id == id)?.Name ?? mSession.Db.Routines.Values.FirstOrDefault(r => r.Id == id)?.Name; }
            case "db_name": return mSession.Db.Name;
            case "newid": return Guid.NewGuid();
            // pwdcompare is reached only by the till's registration (licence) queries: the stand-in never
            // matches a stored hash, so no licence can be made here and pwdencrypt is not offered.
            case "pwdcompare": { var v = A(0); var h = A(1) as byte[]; return v == null || h == null ? null : 0; }
            // Property names other than these give NULL here, whereas SQL Server answers many
            // more, such as Edition and ProductLevel.
            case "serverproperty": return Values.ToStr(A(0)).ToLowerInvariant() switch { "machinename" or "servername" => Environment.MachineName, "productversion" => "11.0.0.0", _ => null };
            // Both functions return the session's last identity, so IDENT_CURRENT ignores its
            // table argument and SCOPE_IDENTITY ignores scope. SQL Server gives IDENT_CURRENT the
            // table's last identity from any session and limits SCOPE_IDENTITY to the current
            // scope.
            case "scope_identity": case "ident_current": return mSession.LastIdentity.HasValue ? (decimal?)mSession.LastIdentity : null;
            default: throw new SqlError(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name.");
        }
    }
    /// <summary>SQL Server 2012 password hash: 0x0200, 4-byte salt, SHA-512 of the UTF-16 password and the salt.</summary>
    static decimal Pow(int n) { decimal r = 1; for (var i = 0; i < n; i++) r *= 10; return r; }
    static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;
    static string DatePart(ScalarExpression e)
    {
        var s = (e is StringLiteral l ? l.Value : e.ScriptTokenStream[e.FirstTokenIndex].Text).Trim('[', ']').ToLowerInvariant();
        return s switch { "yy" or "yyyy" => "year", "qq" or "q" => "quarter", "mm" or "m" => "month", "dd" or "d" => "day", "dy" or "y" => "dayofyear", "wk" or "ww" => "week", "dw" or "w" => "weekday", "hh" => "hour", "mi" or "n" => "minute", "ss" or "s" => "second", "ms" => "millisecond", _ => s };
    }
    static int DatePartOf(string part, DateTime d) => part switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "day" => d.Day, "dayofyear" => d.DayOfYear, "weekday" => (int)d.DayOfWeek + 1,
        "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday), "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, _ => d.Millisecond
    };

    object Aggregate(FunctionCall f, string name, Ctx ctx)
    {
        if (ctx.Group == null) throw new SqlError(147, "An aggregate may not appear in the WHERE clause unless it is in a subquery contained in a HAVING clause or a select list, and the column being aggregated is an outer reference.");
        var star = f.Parameters.Count == 0 || f.Parameters[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard };
        if (star) return name == "count_big" ? (object)(long)ctx.Group.Count : ctx.Group.Count;
        var c = new Ctx { Schema = ctx.Schema, Outer = ctx.Outer };
        var vals = ctx.Group.Select(r => { c.Row = r; return Eval(f.Parameters[0], c); }).Where(v => v != null).ToList();
        if (f.UniqueRowFilter == UniqueRowFilter.Distinct) vals = vals.GroupBy(Values.Key).Select(g => g.First()).ToList();
        switch (name)
        {
            case "count": return vals.Count;
            case "count_big": return (long)vals.Count;
            case "max": return vals.Count == 0 ? null : vals.Aggregate((a, b) => Values.Compare(a, b) >= 0 ? a : b);
            case "min": return vals.Count == 0 ? null : vals.Aggregate((a, b) => Values.Compare(a, b) <= 0 ? a : b);
            case "sum": case "avg":
                if (vals.Count == 0) return null;
                object sum = vals.Aggregate((object)(vals[0] is int or short or byte or bool ? 0 : vals[0] is long ? 0L : vals[0] is double or float ? 0.0 : 0m), (a, b) => Values.Arith(BinaryExpressionType.Add, a, b is bool bb ? (bb ? 1 : 0) : b is byte or short ? Convert.ToInt32(b) : b));
                if (name == "sum") return sum;
                return sum switch { int i => i / vals.Count, long l => l / vals.Count, double d => d / vals.Count, decimal m => Values.SetScale(m / vals.Count, Math.Max(6, (int)vals.OfType<decimal>().Select(x => (int)x.Scale).DefaultIfEmpty(0).Max())), _ => sum };
        }
        return null;
    }
}
