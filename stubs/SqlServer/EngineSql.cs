// Stand-in for Microsoft SQL Server: translates the ScriptDom T-SQL tree into SQLite SQL, giving every expression its SQL Server type.
using Microsoft.SqlServer.TransactSql.ScriptDom;
using static SqlServerStub.Engine;
namespace SqlServerStub;

/// <summary>A translated expression: SQLite text, SQL Server type, literal value (if a literal), whether it is a column.</summary>
sealed class X { public string S; public Col T; public object Lit; public bool IsCol; public X(string s, Col t) { S = s; T = t ?? Col.Of(""); } }
sealed class Src { public string Alias, Table; public List<Col> Cols; }
sealed class Scope { public Scope Up; public List<Src> Srcs = new(); }
sealed class Tbl { public string Name; public List<Col> Cols; }
/// <summary>A translated statement: SQLite text, result columns (SELECT), variables assigned (SELECT @v=...), identity table (INSERT).</summary>
sealed class Sel { public string Sql; public List<Col> Cols = new(); public List<string> Names = new(), Emitted = new(), Assign; public bool Wrap; public Tbl Insert; }

sealed class Tr
{
    readonly Session S; readonly Ctx C;
    public readonly Dictionary<string, string> Binds = new(StringComparer.OrdinalIgnoreCase);
    public Tr(Session s, Ctx c) { S = s; C = c; }
    internal static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    internal static string L(string s) => "'" + s.Replace("'", "''") + "'";
    static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    string Param(string v) { if (!Binds.TryGetValue(v, out var p)) Binds[v] = p = "@p" + Binds.Count; return p; }
    static SqlStubException NotSupported(TSqlFragment f) => Err(40000, $"The stand-in does not support {f.GetType().Name.Replace("Statement", " statements")}.");

    internal static Col TypeOf(DataTypeReference d) =>
        ParseType(d.Name.BaseIdentifier.Value, (d as ParameterizedDataTypeReference)?.Parameters.Select(l => l is MaxLiteral ? "max" : l.Value).ToList());

    static Col CastType(DataTypeReference d) { var t = TypeOf(d); if (Cat(t.Type) == "s" && (d as ParameterizedDataTypeReference)?.Parameters.Count is null or 0 && t.Size == 1) t.Size = 30; return t; }
    static (int p, int s) PS(Col t) => t.Type switch { "decimal" or "numeric" => (t.Prec, t.Scale), "money" => (19, 4), "smallmoney" => (10, 4), "bigint" => (19, 0), "smallint" => (5, 0), "tinyint" => (3, 0), "bit" => (1, 0), _ => (10, 0) };
    /// <summary>SQL Server's result precision and scale of decimal arithmetic.</summary>
    static Col DecResult(BinaryExpressionType op, Col a, Col b)
    {
        var (p1, s1) = PS(a); var (p2, s2) = PS(b); int p, sc;
        switch (op)
        {
            case BinaryExpressionType.Multiply: p = p1 + p2 + 1; sc = s1 + s2; break;
            case BinaryExpressionType.Divide: sc = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + sc; break;
            default: sc = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + sc + 1; break;
        }
        if (p > 38) { sc = Math.Max(Math.Min(sc, 6), sc - (p - 38)); p = 38; }
        return Col.Of("decimal", 17, (byte)p, (byte)sc);
    }
    Tbl Table(string name) => S.Table(name) ?? throw Err(208, $"Invalid object name '{name}'.");

    // ---------- expressions ----------
    static string Num(object v) => v switch { double d => d.ToString("R", Inv), decimal m => m.ToString(Inv) is var ms && ms.Contains('.') ? ms : ms + ".0", bool b => b ? "1" : "0", _ => Convert.ToString(v, Inv) };
    static X LitX(object v, Col t) => new X(v is string s ? L(s) : v is DBNull ? "NULL" : Num(v), t) { Lit = v };

    public X Expr(ScalarExpression e, Scope s)
    {
        switch (e)
        {
            // An integer literal outside the int range is typed bigint here, unlike SQL Server,
            // which types such a literal as decimal with scale 0.
            case IntegerLiteral i: { var v = long.Parse(i.Value, Inv); return LitX(v, v is >= int.MinValue and <= int.MaxValue ? Col.Of("int", 4) : Col.Of("bigint", 8)); }
            case NumericLiteral n: { var v = decimal.Parse(n.Value, Inv); var dot = n.Value.IndexOf('.'); byte sc = (byte)(dot < 0 ? 0 : n.Value.Length - dot - 1); return LitX(v, Col.Of("numeric", 17, (byte)Math.Max(sc + 1, n.Value.Count(char.IsDigit)), sc)); }
            case RealLiteral r: return LitX(double.Parse(r.Value, Inv), Col.Of("float", 8));
            case MoneyLiteral m: return LitX(decimal.Parse(new string(m.Value.Where(ch => char.IsDigit(ch) || ch is '.' or '-').ToArray()), Inv), Col.Of("money", 8, 19, 4));
            case StringLiteral l: return LitX(l.Value, Col.Of(l.IsNational ? "nvarchar" : "varchar", Math.Max(1, l.Value.Length)));
            case IdentifierLiteral il: return LitX(il.Value, Col.Of("nvarchar", Math.Max(1, il.Value.Length)));
            case NullLiteral: return new X("NULL", Col.Of("null")) { Lit = DBNull.Value };
            case BinaryLiteral b: return new X("X'" + (b.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? b.Value[2..] : b.Value) + "'", Col.Of("varbinary", b.Value.Length / 2));
            case ColumnReferenceExpression c: return ColRef(c, s);
            case VariableReference v: return new X(Param(v.Name), C?.Var(v.Name).T);
            case GlobalVariableExpression g:
                switch (g.Name.ToLowerInvariant())
                {
                    case "@@identity": return new X(Param("@@identity"), Col.Of("numeric", 17, 38, 0));
                    case "@@rowcount": case "@@trancount": case "@@error": return new X(Param(g.Name.ToLowerInvariant()), Col.Of("int", 4));
                    // @@VERSION is a fixed text here, unlike SQL Server, which reports its own
                    // product and build.
                    case "@@version": return LitX("Microsoft SQL Server stand-in (SQLite)", Col.Of("nvarchar", 64));
                    // @@SERVERNAME is always SQLSTUB in this stub, while SQL Server returns the
                    // name of the running server.
                    case "@@servername": return LitX("SQLSTUB", Col.Of("nvarchar", 128));
                    // @@SPID is always 51 here, whereas SQL Server returns the current session's
                    // own ID.
                    case "@@spid": return LitX(51L, Col.Of("smallint", 2));
                    default: throw Err(40000, $"The stand-in does not support {g.Name}.");
                }
            case ParenthesisExpression p: { var x = Expr(p.Expression, s); return new X("(" + x.S + ")", x.T) { Lit = x.Lit, IsCol = x.IsCol }; }
            case UnaryExpression u:
                {
                    var x = Expr(u.Expression, s);
                    if (u.UnaryExpressionType == UnaryExpressionType.Positive) return x;
                    if (u.UnaryExpressionType == UnaryExpressionType.BitwiseNot) return new X("(~" + x.S + ")", x.T);
                    if (x.Lit is long l) return LitX(-l, x.T); if (x.Lit is decimal m) return LitX(-m, x.T); if (x.Lit is double d) return LitX(-d, x.T);
                    return new X("(-" + x.S + ")", x.T);
                }
            case BinaryExpression b: return Binary(b, s);
            case FunctionCall f: return Func(f, s);
            case LeftFunctionCall lf: return Fn("__left", lf.Parameters, s, 2, Expr(lf.Parameters[0], s).T);
            case RightFunctionCall rf: return Fn("__right", rf.Parameters, s, 2, Expr(rf.Parameters[0], s).T);
            case CastCall cc: return Cvt(CastType(cc.DataType), Expr(cc.Parameter, s), null, s);
            case ConvertCall cv: return Cvt(CastType(cv.DataType), Expr(cv.Parameter, s), cv.Style, s);
            case TryCastCall tc: return Cvt(CastType(tc.DataType), Expr(tc.Parameter, s), null, s);
            case TryConvertCall tv: return Cvt(CastType(tv.DataType), Expr(tv.Parameter, s), tv.Style, s);
            case SearchedCaseExpression sc:
                return Case(null, sc.WhenClauses.Select(w => (Bool(w.WhenExpression, s), Expr(w.ThenExpression, s))).ToList(), sc.ElseExpression == null ? null : Expr(sc.ElseExpression, s));
            case SimpleCaseExpression sc:
                {
                    var inp = Expr(sc.InputExpression, s);
                    return Case(inp.S, sc.WhenClauses.Select(w => { var a = inp; var b = Expr(w.WhenExpression, s); Pair(ref a, ref b); return (b.S, Expr(w.ThenExpression, s)); }).ToList(), sc.ElseExpression == null ? null : Expr(sc.ElseExpression, s));
                }
            case CoalesceExpression ce: { var xs = ce.Expressions.Select(x => Expr(x, s)).ToList(); var t = xs.Select(x => x.T).Aggregate(Higher); return new X("coalesce(" + string.Join(", ", xs.Select(x => Lift(x, t).S)) + ")", t); }
            case NullIfExpression ni: { var a = Expr(ni.FirstExpression, s); var b = Expr(ni.SecondExpression, s); var a2 = a; Pair(ref a2, ref b); return new X("nullif(" + a2.S + ", " + b.S + ")", a.T); }
            case IIfCall ii: return Case(null, new() { (Bool(ii.Predicate, s), Expr(ii.ThenExpression, s)) }, Expr(ii.ElseExpression, s));
            case ScalarSubquery sq: { var r = Query(sq.QueryExpression, s); return new X("(" + r.Sql + ")", r.Cols.Count > 0 ? r.Cols[0].Named("") : null); }
            case ParameterlessCall pc:
                // Every parameterless call other than CURRENT_TIMESTAMP (CURRENT_USER,
                // SESSION_USER, SYSTEM_USER, USER) yields dbo here. SQL Server returns the name of
                // the current user or login.
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? new X("getdate()", Col.Of("datetime", 8)) : LitX("dbo", Col.Of("nvarchar", 128));
            case DefaultLiteral: throw Err(102, "Incorrect syntax near the keyword 'DEFAULT'.");
            default: throw NotSupported(e);
        }
    }

    X ColRef(ColumnReferenceExpression c, Scope s)
    {
        if (c.ColumnType == ColumnType.Wildcard) return new X("*", Col.Of(""));
        var ids = c.MultiPartIdentifier.Identifiers.Select(i => i.Value).ToList();
        string col = ids[^1], qual = ids.Count > 1 ? ids[^2] : null; bool qualSeen = false;
        for (var sc = s; sc != null; sc = sc.Up)
        {
            var srcs = qual == null ? sc.Srcs : sc.Srcs.Where(x => Eq(x.Alias, qual)).ToList();
            if (qual != null && srcs.Count == 0) srcs = sc.Srcs.Where(x => Eq(x.Table, qual)).ToList();
            qualSeen |= srcs.Count > 0;
            var hits = srcs.SelectMany(x => x.Cols.Where(k => Eq(k.Name, col)).Select(k => (x, k))).ToList();
            if (hits.Count > 1 && (qual == null || hits.Select(h => h.x).Distinct().Count() > 1)) throw Err(209, $"Ambiguous column name '{col}'.");
            if (hits.Count > 0) return new X(Q(hits[0].x.Alias) + "." + Q(hits[0].k.Name), hits[0].k) { IsCol = true };
        }
        if (qual != null && !qualSeen) throw Err(4104, $"The multi-part identifier \"{string.Join(".", ids)}\" could not be bound.");
        throw Err(207, $"Invalid column name '{col}'.");
    }

    X Binary(BinaryExpression b, Scope s)
    {
        var a = Expr(b.FirstExpression, s); var c = Expr(b.SecondExpression, s);
        if (b.BinaryExpressionType == BinaryExpressionType.Add && (Cat(a.T.Type) == "s" || Cat(c.T.Type) == "s"))
        {
            var nat = a.T.Type is "nvarchar" or "nchar" or "ntext" || c.T.Type is "nvarchar" or "nchar" or "ntext";
            return new X("(" + AsText(a) + " || " + AsText(c) + ")", Col.Of(nat ? "nvarchar" : "varchar", Math.Min(nat ? 4000 : 8000, Math.Max(1, a.T.Size) + Math.Max(1, c.T.Size))));
        }
        if (Cat(a.T.Type) == "d" && Cat(c.T.Type) == "n" && b.BinaryExpressionType is BinaryExpressionType.Add or BinaryExpressionType.Subtract)
            return new X($"dateadd('ms', CAST(round(({(b.BinaryExpressionType == BinaryExpressionType.Subtract ? "-" : "")}{c.S}) * 86400000) AS INTEGER), {a.S})", a.T);
        string op = b.BinaryExpressionType switch
        {
            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*", BinaryExpressionType.Divide => "/",
            BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&", BinaryExpressionType.BitwiseOr => "|", _ => null
        };
        var t = Higher(Cat(a.T.Type) == "n" ? a.T : null, Cat(c.T.Type) == "n" ? c.T : null) ?? Col.Of("");
        if (t.Type == "bit") t = Col.Of("int", 4);
        if (t.Type is "decimal" or "numeric" && Cat(a.T.Type) == "n" && Cat(c.T.Type) == "n" && op != null) t = DecResult(b.BinaryExpressionType, a.T, c.T);
        if (b.BinaryExpressionType == BinaryExpressionType.BitwiseXor) return new X($"(({a.S}) | ({c.S})) - (({a.S}) & ({c.S}))", t);
        if (op is "/" or "%") return new X((op == "/" ? "__div(" : "__mod(") + a.S + ", " + c.S + ")", Col.Of(t.Type, t.Size, t.Prec, t.Scale));
        return new X("(" + a.S + " " + op + " " + c.S + ")", Col.Of(t.Type, t.Size, t.Prec, t.Scale));
    }
    static string AsText(X x) => Cat(x.T.Type) switch { "n" when x.T.Type is "money" or "smallmoney" or "decimal" or "numeric" or "float" or "real" => $"__str({x.S}, '{x.T.Type}', 0, {x.T.Scale})", "d" => $"__str({x.S}, 'datetime', 0, 0)", _ => x.S };

    X Case(string input, List<(string when, X then)> ws, X els)
    {
        var t = ws.Select(w => w.then.T).Append(els?.T).Aggregate(Higher) ?? Col.Of("");
        return new X("CASE " + (input == null ? "" : input + " ") + string.Concat(ws.Select(w => "WHEN " + w.when + " THEN " + Lift(w.then, t).S + " ")) + (els == null ? "" : "ELSE " + Lift(els, t).S + " ") + "END", t.Named(""));
    }
    /// <summary>Converts a string literal to the numeric/date type t of a mixed expression.</summary>
    X Lift(X x, Col t) => x.Lit is string && Cat(t.Type) is "n" or "d" ? ConvTo(x, t, true) : x;

    X Fn(string name, IList<ScalarExpression> ps, Scope s, int n, Col t)
    {
        if (ps.Count != n) throw Err(174, $"The {name.TrimStart('_')} function requires {n} argument(s).");
        return new X(name + "(" + string.Join(", ", ps.Select(p => Expr(p, s).S)) + ")", t);
    }
    static string Part(ScalarExpression e) => e switch
    {
        ColumnReferenceExpression c => c.MultiPartIdentifier.Identifiers[^1].Value.ToLowerInvariant(), Literal l => l.Value.ToLowerInvariant(),
        _ => throw Err(1023, "Invalid parameter 1 specified for datepart.")
    };

    X Func(FunctionCall f, Scope s)
    {
        var n = f.FunctionName.Value.ToLowerInvariant(); var ps = f.Parameters;
        X A(int i) => i < ps.Count ? Expr(ps[i], s) : throw Err(174, $"The {n} function requires {i + 1} argument(s).");
        string dist = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        Col I = Col.Of("int", 4), D = Col.Of("datetime", 8, 23, 3), V = Col.Of("varchar", 8000), NV = Col.Of("nvarchar", 4000);
        if (f.CallTarget != null && n != "f_gethelpcode") throw Err(4121, $"Cannot find either column \"{(f.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers[^1].Value}\" or the user-defined function or aggregate \"{f.FunctionName.Value}\", or the name is ambiguous.");
        switch (n)
        {
            case "count": case "count_big":
                return new X(ps.Count == 1 && ps[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "count(*)" : "count(" + dist + A(0).S + ")", n == "count" ? I : Col.Of("bigint", 8));
            case "sum": case "avg":
                {
                    var x = A(0); var t = x.T.Type switch
                    {
                        "tinyint" or "smallint" or "int" => I, "bigint" => x.T, "money" or "smallmoney" => Col.Of("money", 8, 19, 4),
                        "decimal" or "numeric" => Col.Of("decimal", 17, 38, n == "avg" ? Math.Max((byte)6, x.T.Scale) : x.T.Scale), "bit" => throw Err(8117, $"Operand data type bit is invalid for {n} operator."), _ => Col.Of("float", 8)
                    };
                    var sql = n + "(" + dist + x.S + ")"; return new X(IsInt(t.Type) && n == "avg" ? $"CAST({sql} AS INTEGER)" : sql, t);
                }
            case "max": case "min": { var x = A(0); return new X(n + "(" + dist + x.S + ")", x.T.Named("")); }
            // SYSDATETIME is typed datetime here, unlike SQL Server, which returns datetime2(7)
            // with its finer precision.
            case "getdate": case "sysdatetime": case "current_timestamp": case "getutcdate": return new X(n == "getutcdate" ? "getutcdate()" : "getdate()", D);
            case "dateadd": return new X($"dateadd('{Part(ps[0])}', {A(1).S}, {A(2).S})", D);
            case "datediff": return new X($"datediff('{Part(ps[0])}', {A(1).S}, {A(2).S})", I);
            case "datepart": return new X($"datepart('{Part(ps[0])}', {A(1).S})", I);
            case "datename": return new X($"datename('{Part(ps[0])}', {A(1).S})", NV);
            case "year": case "month": case "day": return new X($"datepart('{n}', {A(0).S})", I);
            case "isnull": { var a = A(0); var b = A(1); var t = a.T.Type == "null" ? b.T : a.T; return new X($"coalesce({a.S}, {Lift(b, t).S})", t.Named("")); }
            case "len": case "charindex": case "datalength": case "isnumeric": case "isdate": case "ascii": case "unicode":
                return new X((n is "ascii" or "unicode" ? "unicode" : n) + "(" + string.Join(", ", ps.Select(p => Expr(p, s).S)) + ")", I);
            case "substring": return Fn("__substring", ps, s, 3, A(0).T.Named(""));
            case "left": case "right": return Fn("__" + n, ps, s, 2, A(0).T.Named(""));
            case "replace": return Fn("__replace", ps, s, 3, A(0).T.Type is "text" or "ntext" || Cat(A(0).T.Type) != "s" ? NV : A(0).T.Named(""));
            case "upper": case "lower": case "ltrim": case "rtrim": { var x = A(0); return new X(n + "(" + x.S + ")", Cat(x.T.Type) == "s" ? x.T.Named("") : V); }
            case "space": case "replicate": case "reverse": return new X(n + "(" + string.Join(", ", ps.Select(p => Expr(p, s).S)) + ")", V);
            case "char": case "nchar": return new X("char(" + A(0).S + ")", Col.Of(n == "char" ? "varchar" : "nvarchar", 1));
            case "str": return new X("__strfn(" + A(0).S + ", " + (ps.Count > 1 ? A(1).S : "NULL") + ", " + (ps.Count > 2 ? A(2).S : "NULL") + ")", Col.Of("varchar", 10));
            case "newid": return new X("newid()", Col.Of("uniqueidentifier", 16));
            case "rand": return new X("rand(" + (ps.Count > 0 ? A(0).S : "") + ")", Col.Of("float", 8));
            case "abs": case "sign": { var x = A(0); return new X(n == "abs" ? "abs(" + x.S + ")" : $"(CASE WHEN {x.S} > 0 THEN 1 WHEN {x.S} < 0 THEN -1 ELSE {x.S} END)", x.T.Named("")); }
            case "round": { var x = A(0); return new X("__round(" + x.S + ", " + A(1).S + ")", x.T.Named("")); }
            case "floor": case "ceiling": { var x = A(0); return new X("__" + n + "(" + x.S + ")", x.T.Named("")); }
            case "power": case "sqrt": case "square":
                // POWER is always typed float here. SQL Server gives POWER the type of its first
                // argument, so POWER(2, 3) is an int there.
                return new X(n == "square" ? $"({A(0).S} * {A(0).S})" : n + "(" + string.Join(", ", ps.Select(p => Expr(p, s).S)) + ")", Col.Of("float", 8));
            case "object_id": return new X($"(SELECT id FROM __objs WHERE name = __objname({A(0).S}))", I);
            case "objectproperty":
                {
                    var prop = (A(1).Lit as string ?? "").ToLowerInvariant();
                    var ty = prop switch { "isusertable" or "istable" => "'U'", "isprocedure" => "'P'", "isscalarfunction" => "'FN'", _ => "NULL" };
                    return new X($"(SELECT CASE WHEN type = {ty} THEN 1 ELSE 0 END FROM __objs WHERE id = {A(0).S})", I);
                }
            // DB_NAME ignores any argument and always gives the session's database. SQL Server
            // returns the name of the database whose ID is passed.
            case "db_name": return LitX(S.Database, Col.Of("nvarchar", 128));
            // These functions always give dbo here. SQL Server returns the actual user, login,
            // host or application name.
            case "user_name": case "suser_sname": case "suser_name": case "current_user": case "system_user": case "host_name": case "app_name": return LitX("dbo", Col.Of("nvarchar", 128));
            // SCOPE_IDENTITY reads the same value as @@IDENTITY here. SQL Server keeps the two
            // apart when a trigger or another scope inserts into an identity table.
            case "scope_identity": return new X(Param("@@identity"), Col.Of("numeric", 17, 38, 0));
            case "ident_current": return new X($"(SELECT seq FROM sqlite_sequence WHERE name = __objname({A(0).S}))", Col.Of("numeric", 17, 38, 0));
            case "error_message": return new X(Param("@@error_message"), NV);
            case "error_number": return new X(Param("@@error_number"), I);
            case "f_gethelpcode": return new X("F_GetHelpCode(" + A(0).S + ")", Col.Of("varchar", 8000));
            default: throw Err(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name.");
        }
    }

    X Cvt(Col t, X x, ScalarExpression style, Scope s)
    {
        var cx = Cat(x.T.Type); string st = style == null ? "0" : Expr(style, s).S;
        if (x.T.Type == "null") return new X("NULL", t);
        switch (Cat(t.Type))
        {
            case "s":
                {
                    int len = t.Size == -1 || t.Type is "text" or "ntext" ? 0 : t.Size;
                    string txt = cx == "s" || cx == "" ? x.S : cx == "n" && (IsInt(x.T.Type) ) ? $"CAST({x.S} AS TEXT)" : $"__str({x.S}, '{x.T.Type}', {st}, {x.T.Scale})";
                    if (x.Lit is string ls) return LitX(len > 0 && ls.Length > len ? ls[..len] : t.Type is "char" or "nchar" && len > 0 ? ls.PadRight(len) : ls, t);
                    if (t.Type is "char" or "nchar" && len > 0) txt = $"({txt} || '{new string(' ', len)}')";
                    return new X(len > 0 ? $"substr({txt}, 1, {len})" : txt, t);
                }
            case "n":
                if (x.Lit is string) return ConvTo(x, t, true);
                if (t.Type == "bit") return new X("__bit(" + x.S + ")", t);
                if (IsInt(t.Type)) return new X(cx == "d" ? $"datediff('day', '1900-01-01', {x.S})" : $"CAST({x.S} AS INTEGER)", t);
                if (t.Type is "decimal" or "numeric") return new X($"round(CAST({x.S} AS REAL), {t.Scale})", t);
                return new X($"CAST({x.S} AS REAL)", t);
            case "d": return cx == "d" ? new X(x.S, t) : ConvTo(x, t, true);
            default: return new X(x.S, t);
        }
    }

    /// <summary>Implicit conversion of x to type t (string literals are converted here, other strings by SQLite or at run time).</summary>
    X ConvTo(X x, Col t, bool otherIsCol)
    {
        var ct = Cat(t.Type); var cx = Cat(x.T.Type);
        if (ct == cx || x.T.Type == "null") return x;
        if (ct == "d")
        {
            var dt = Col.Of("datetime", 8, 23, 3);
            if (x.Lit is string ls) return LitX(DtText(ToDate(ls)), dt);
            return cx is "s" or "" or "n" ? new X("__dt(" + x.S + ")", dt) : x;
        }
        if (ct == "n")
        {
            if (x.Lit is string ls)
            {
                var target = IsInt(t.Type) || t.Type == "bit" ? t : Col.Of("float");
                var v = Coerce(ls, target); return LitX(v is bool b ? (b ? 1L : 0L) : v, t);
            }
            if (cx == "s" && !otherIsCol) return new X($"CAST({x.S} AS NUMERIC)", t);
        }
        return x;
    }
    void Pair(ref X a, ref X b)
    {
        string ca = Cat(a.T.Type), cb = Cat(b.T.Type);
        if (ca == "s" && cb is "n" or "d") a = ConvTo(a, b.T, b.IsCol);
        else if (cb == "s" && ca is "n" or "d") b = ConvTo(b, a.T, a.IsCol);
        else if (ca == "" && cb == "d" && !a.IsCol) a = ConvTo(a, b.T, true);
        else if (cb == "" && ca == "d" && !b.IsCol) b = ConvTo(b, a.T, true);
    }
    /// <summary>Conversion of a value stored into a column or variable of type t.</summary>
    public X Assign(X x, Col t)
    {
        var ct = Cat(t.Type); var cx = Cat(x.T.Type);
        if (x.T.Type == "null") return x;
        if (t.Type == "bit") return x.Lit != null ? LitX((bool)Coerce(x.Lit, t) ? 1L : 0L, t) : x.T.Type == "bit" ? x : new X("__bit(" + x.S + ")", t);
        if (ct == "d") return ConvTo(x, t, false);
        if (IsInt(t.Type)) return x.Lit is string ? ConvTo(x, t, true) : cx == "n" && !IsInt(x.T.Type) && x.T.Type != "bit" || cx == "d" ? Cvt(t, x, null, null) : x;
        if (ct == "n") return x.Lit is string ? ConvTo(x, t, true) : x;
        if (ct == "s" && cx is "n" or "d" && !IsInt(x.T.Type)) return new X(AsText(x), t);
        return x;
    }

    // ---------- predicates ----------
    public string Bool(BooleanExpression b, Scope s)
    {
        switch (b)
        {
            case BooleanComparisonExpression c:
                {
                    var x = Expr(c.FirstExpression, s); var y = Expr(c.SecondExpression, s); Pair(ref x, ref y);
                    var op = c.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<", BooleanComparisonType.GreaterThanOrEqualTo => ">=",
                        BooleanComparisonType.LessThanOrEqualTo => "<=", BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                        BooleanComparisonType.NotLessThan => ">=", BooleanComparisonType.NotGreaterThan => "<=", _ => throw NotSupported(c)
                    };
                    return x.S + " " + op + " " + y.S;
                }
            case BooleanBinaryExpression bb: return "(" + Bool(bb.FirstExpression, s) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression, s) + ")";
            case BooleanNotExpression n: return "NOT (" + Bool(n.Expression, s) + ")";
            case BooleanParenthesisExpression p: return "(" + Bool(p.Expression, s) + ")";
            case BooleanIsNullExpression n: return Expr(n.Expression, s).S + (n.IsNot ? " IS NOT NULL" : " IS NULL");
            case LikePredicate l:
                {
                    var x = Expr(l.FirstExpression, s); var y = Expr(l.SecondExpression, s);
                    return (Cat(x.T.Type) == "d" ? AsText(x) : x.S) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + y.S + (l.EscapeExpression != null ? " ESCAPE " + Expr(l.EscapeExpression, s).S : "");
                }
            case InPredicate i:
                {
                    var x = Expr(i.Expression, s);
                    var list = i.Subquery != null ? Query(i.Subquery.QueryExpression, s).Sql : string.Join(", ", i.Values.Select(v => { var a = x; var y = Expr(v, s); Pair(ref a, ref y); return y.S; }));
                    return x.S + (i.NotDefined ? " NOT IN (" : " IN (") + list + ")";
                }
            case ExistsPredicate e: return "EXISTS (" + Query(e.Subquery.QueryExpression, s).Sql + ")";
            case BooleanTernaryExpression t:
                {
                    var x = Expr(t.FirstExpression, s); var y = Expr(t.SecondExpression, s); var z = Expr(t.ThirdExpression, s); var x2 = x; Pair(ref x, ref y); Pair(ref x2, ref z);
                    return x.S + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + y.S + " AND " + z.S;
                }
            default: throw NotSupported(b);
        }
    }

    // ---------- queries ----------
    public Sel Query(QueryExpression q, Scope up, bool force = false)
    {
        switch (q)
        {
            case QuerySpecification qs: return Spec(qs, up, force);
            case QueryParenthesisExpression p: return Query(p.QueryExpression, up, force);
            case BinaryQueryExpression b:
                {
                    var l = Query(b.FirstQueryExpression, up, force); var r = Query(b.SecondQueryExpression, up);
                    if (l.Cols.Count != r.Cols.Count) throw Err(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
                    string P(Sel x) => x.Wrap ? "SELECT * FROM (" + x.Sql + ")" : x.Sql;
                    var op = b.BinaryQueryExpressionType switch { BinaryQueryExpressionType.Union => b.All ? "UNION ALL" : "UNION", BinaryQueryExpressionType.Except => "EXCEPT", _ => "INTERSECT" };
                    var res = new Sel { Sql = P(l) + " " + op + " " + P(r), Cols = l.Cols.Zip(r.Cols, (a, c) => Higher(a, c).Named(a.Name)).ToList(), Names = l.Names, Emitted = l.Emitted };
                    if (b.OrderByClause != null) { res.Sql += Order(b.OrderByClause, null, res); res.Wrap = true; }
                    return res;
                }
            default: throw NotSupported(q);
        }
    }

    Sel Spec(QuerySpecification q, Scope up, bool force)
    {
        var s = new Scope { Up = up }; var r = new Sel(); var items = new List<string>();
        var from = q.FromClause == null ? "" : " FROM " + string.Join(", ", q.FromClause.TableReferences.Select(t => From(t, s)));
        void Add(string sql, Col c, string name)
        {
            var al = force ? "c" + items.Count : name;
            items.Add(al == "" ? sql : sql + " AS " + Q(al)); r.Cols.Add(c.Named(name)); r.Names.Add(name); r.Emitted.Add(al);
        }
        foreach (var el in q.SelectElements)
            switch (el)
            {
                case SelectStarExpression st:
                    {
                        var qn = st.Qualifier?.Identifiers[^1].Value;
                        var srcs = qn == null ? s.Srcs : s.Srcs.Where(x => Eq(x.Alias, qn)).ToList();
                        if (qn != null && srcs.Count == 0) srcs = s.Srcs.Where(x => Eq(x.Table, qn)).ToList();
                        if (srcs.Count == 0) throw qn == null ? Err(263, "Must specify table to select from.") : Err(4104, $"The multi-part identifier \"{qn}\" could not be bound.");
                        foreach (var src in srcs) foreach (var c in src.Cols) Add(Q(src.Alias) + "." + Q(c.Name), c, c.Name);
                        break;
                    }
                case SelectScalarExpression se:
                    {
                        var x = Expr(se.Expression, s);
                        var name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression { ColumnType: ColumnType.Regular } cr ? cr.MultiPartIdentifier.Identifiers[^1].Value : "");
                        Add(x.S, x.T, name); break;
                    }
                case SelectSetVariable sv:
                    {
                        var e = sv.AssignmentKind == AssignmentKind.Equals ? sv.Expression : Compound(sv.Variable, sv.AssignmentKind, sv.Expression);
                        var x = Assign(Expr(e, s), C.Var(sv.Variable.Name).T); (r.Assign ??= new()).Add(sv.Variable.Name); items.Add(x.S); r.Cols.Add(x.T); r.Names.Add(""); r.Emitted.Add("");
                        break;
                    }
                default: throw NotSupported(el);
            }
        if (r.Assign != null && r.Assign.Count != items.Count) throw Err(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
        var sql = "SELECT " + (q.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", items) + from;
        if (q.WhereClause != null) sql += " WHERE " + Bool(q.WhereClause.SearchCondition, s);
        if (q.GroupByClause != null) sql += " GROUP BY " + string.Join(", ", q.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? Expr(eg.Expression, s).S : throw NotSupported(g)));
        if (q.HavingClause != null) sql += " HAVING " + Bool(q.HavingClause.SearchCondition, s);
        if (q.OrderByClause != null) { sql += Order(q.OrderByClause, s, r); r.Wrap = true; }
        if (q.TopRowFilter != null)
        {
            var n = Expr(q.TopRowFilter.Expression, s).S;
            sql += " LIMIT " + (q.TopRowFilter.Percent ? $"(SELECT CAST(({n}) * count(*) / 100.0 + 0.999999 AS INTEGER) FROM ({sql}))" : n); r.Wrap = true;
        }
        else if (q.OffsetClause != null) { sql += " LIMIT " + (q.OffsetClause.FetchExpression != null ? Expr(q.OffsetClause.FetchExpression, s).S : "-1") + " OFFSET " + Expr(q.OffsetClause.OffsetExpression, s).S; r.Wrap = true; }
        r.Sql = sql; return r;
    }

    internal static ScalarExpression Compound(VariableReference v, AssignmentKind k, ScalarExpression e) => new BinaryExpression
    {
        FirstExpression = new VariableReference { Name = v.Name }, SecondExpression = new ParenthesisExpression { Expression = e },
        BinaryExpressionType = k switch
        {
            AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract, AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply,
            AssignmentKind.DivideEquals => BinaryExpressionType.Divide, AssignmentKind.ModEquals => BinaryExpressionType.Modulo, AssignmentKind.BitwiseAndEquals => BinaryExpressionType.BitwiseAnd, _ => BinaryExpressionType.BitwiseOr
        }
    };

    string Order(OrderByClause o, Scope s, Sel r) => " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e =>
    {
        string x; int i;
        if (e.Expression is ColumnReferenceExpression { MultiPartIdentifier.Count: 1 } cr && (i = r.Names.FindIndex(n => Eq(n, cr.MultiPartIdentifier.Identifiers[0].Value))) >= 0 && r.Emitted[i] != "")
            x = s == null ? (i + 1).ToString(Inv) : Q(r.Emitted[i]);
        else if (e.Expression is IntegerLiteral il) x = il.Value;
        else if (s == null) throw Err(104, "ORDER BY items must appear in the select list if the statement contains a UNION, INTERSECT or EXCEPT operator.");
        else x = Expr(e.Expression, s).S;
        return x + (e.SortOrder == SortOrder.Descending ? " DESC" : "");
    }));

    string From(TableReference t, Scope s)
    {
        switch (t)
        {
            case NamedTableReference n:
                {
                    var name = n.SchemaObject.BaseIdentifier.Value; var alias = n.Alias?.Value ?? name;
                    var v = Virtual(n.SchemaObject.SchemaIdentifier?.Value, name);
                    if (v != null) { s.Srcs.Add(new Src { Alias = alias, Cols = v.Value.cols }); return "(" + v.Value.sql + ") AS " + Q(alias); }
                    var ti = Table(name); s.Srcs.Add(new Src { Alias = alias, Table = ti.Name, Cols = ti.Cols });
                    return Q(ti.Name) + (n.Alias != null ? " AS " + Q(alias) : "");
                }
            case QualifiedJoin j:
                {
                    var a = From(j.FirstTableReference, s); var b = From(j.SecondTableReference, s);
                    var kw = j.QualifiedJoinType switch { QualifiedJoinType.Inner => "JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN", QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN" };
                    return a + " " + kw + " " + b + " ON " + Bool(j.SearchCondition, s);
                }
            case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin: return From(u.FirstTableReference, s) + " CROSS JOIN " + From(u.SecondTableReference, s);
            case JoinParenthesisTableReference p: return "(" + From(p.Join, s) + ")";
            case QueryDerivedTable d:
                {
                    var r = Query(d.QueryExpression, s.Up); var alias = d.Alias?.Value ?? throw Err(102, "Incorrect syntax near ')'.");
                    for (int i = 0; i < r.Cols.Count; i++) if (r.Emitted[i] == "") throw Err(8155, $"No column name was specified for column {i + 1} of '{alias}'.");
                    s.Srcs.Add(new Src { Alias = alias, Cols = r.Cols }); return "(" + r.Sql + ") AS " + Q(alias);
                }
            default: throw NotSupported(t);
        }
    }

    (string sql, List<Col> cols)? Virtual(string schema, string name)
    {
        var key = ((schema ?? "dbo") + "." + name).ToLowerInvariant();
        Col N = Col.Of("nvarchar", 128), I = Col.Of("int", 4), C2 = Col.Of("char", 2), SI = Col.Of("smallint", 2);
        List<Col> Cs(params (string n, Col t)[] a) => a.Select(x => x.t.Named(x.n)).ToList();
        var typeName = "CASE type WHEN 'U' THEN 'USER_TABLE' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' ELSE 'SQL_SCALAR_FUNCTION' END";
        return key switch
        {
            "dbo.sysobjects" or "sys.sysobjects" => ("SELECT name, id, type AS xtype, type, 1 AS uid, 0 AS parent_obj, 0 AS status FROM __objs", Cs(("name", N), ("id", I), ("xtype", C2), ("type", C2), ("uid", SI), ("parent_obj", I), ("status", I))),
            "dbo.syscolumns" or "sys.syscolumns" => ("SELECT c.col AS name, o.id AS id, c.ord AS colid, c.sqltype AS typename, c.size AS length, c.prec AS xprec, c.scale AS xscale, 1 - c.nn AS isnullable FROM __cols c JOIN __objs o ON o.name = c.tbl",
                Cs(("name", N), ("id", I), ("colid", SI), ("typename", N), ("length", SI), ("xprec", Col.Of("tinyint", 1)), ("xscale", Col.Of("tinyint", 1)), ("isnullable", I))),
            "dbo.sysfiles" or "sys.sysfiles" => ($"SELECT 1 AS fileid, 1 AS groupid, {L(S.Database)} AS name, {L(S.Database + ".db")} AS filename, 1024 AS size UNION ALL SELECT 2, 0, {L(S.Database + "_log")}, {L(S.Database + "_log.ldf")}, 128",
                Cs(("fileid", SI), ("groupid", SI), ("name", N), ("filename", Col.Of("nvarchar", 260)), ("size", I))),
            "sys.objects" or "sys.tables" or "sys.procedures" => ($"SELECT name, id AS object_id, type, {typeName} AS type_desc, 1 AS schema_id FROM __objs" + (key == "sys.tables" ? " WHERE type = 'U'" : key == "sys.procedures" ? " WHERE type = 'P'" : ""),
                Cs(("name", N), ("object_id", I), ("type", C2), ("type_desc", Col.Of("nvarchar", 60)), ("schema_id", I))),
            "sys.columns" => ("SELECT o.id AS object_id, c.col AS name, c.ord AS column_id, c.size AS max_length, c.prec AS precision, c.scale AS scale, 1 - c.nn AS is_nullable, c.ident AS is_identity FROM __cols c JOIN __objs o ON o.name = c.tbl",
                Cs(("object_id", I), ("name", N), ("column_id", I), ("max_length", SI), ("precision", Col.Of("tinyint", 1)), ("scale", Col.Of("tinyint", 1)), ("is_nullable", Col.Of("bit", 1)), ("is_identity", Col.Of("bit", 1)))),
            "information_schema.tables" => ($"SELECT {L(S.Database)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM __objs WHERE type = 'U'", Cs(("TABLE_CATALOG", N), ("TABLE_SCHEMA", N), ("TABLE_NAME", N), ("TABLE_TYPE", Col.Of("varchar", 10)))),
            "information_schema.columns" => ($"SELECT {L(S.Database)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, col AS COLUMN_NAME, ord AS ORDINAL_POSITION, dflt AS COLUMN_DEFAULT, CASE nn WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, sqltype AS DATA_TYPE, size AS CHARACTER_MAXIMUM_LENGTH FROM __cols",
                Cs(("TABLE_CATALOG", N), ("TABLE_SCHEMA", N), ("TABLE_NAME", N), ("COLUMN_NAME", N), ("ORDINAL_POSITION", I), ("COLUMN_DEFAULT", Col.Of("nvarchar", 4000)), ("IS_NULLABLE", Col.Of("varchar", 3)), ("DATA_TYPE", N), ("CHARACTER_MAXIMUM_LENGTH", I))),
            "information_schema.routines" => ("SELECT name AS ROUTINE_NAME, CASE type WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS ROUTINE_TYPE FROM __objs WHERE type <> 'U'", Cs(("ROUTINE_NAME", N), ("ROUTINE_TYPE", Col.Of("nvarchar", 20)))),
            _ => null
        };
    }

    // ---------- data modification ----------
    static string TargetName(TableReference t) => t is NamedTableReference n ? n.SchemaObject.BaseIdentifier.Value : throw NotSupported(t);

    public Sel Insert(InsertSpecification ins, Func<string, bool> identityInsert)
    {
        var ti = Table(TargetName(ins.Target)); bool idIns = identityInsert(ti.Name);
        var tcols = ins.Columns.Count > 0
            ? ins.Columns.Select(c => { var n = c.MultiPartIdentifier.Identifiers[^1].Value; return ti.Cols.Find(k => Eq(k.Name, n)) ?? throw Err(207, $"Invalid column name '{n}'."); }).ToList()
            : ti.Cols.Where(c => !c.Ident || idIns).ToList();
        var id = tcols.Find(c => c.Ident);
        if (id != null && !idIns) throw Err(544, $"Cannot insert explicit value for identity column in table '{ti.Name}' when IDENTITY_INSERT is set to OFF.");
        if (idIns && ti.Cols.Any(c => c.Ident) && ins.Columns.Count == 0) throw Err(8101, $"An explicit value for the identity column in table '{ti.Name}' can only be specified when a column list is used and IDENTITY_INSERT is ON.");
        var dcols = ti.Cols.Where(c => !c.Ident && c.Default != null && !tcols.Contains(c)).ToList();
        var names = string.Join(", ", tcols.Concat(dcols).Select(c => Q(c.Name)));
        string body;
        switch (ins.InsertSource)
        {
            case ValuesInsertSource v when v.IsDefaultValues:
                body = dcols.Count == 0 ? null : "VALUES (" + string.Join(", ", dcols.Select(DefaultOf)) + ")"; break;
            case ValuesInsertSource v:
                body = "VALUES " + string.Join(", ", v.RowValues.Select(rv =>
                {
                    if (rv.ColumnValues.Count != tcols.Count) throw rv.ColumnValues.Count < tcols.Count && ins.Columns.Count > 0 ? Err(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.")
                        : ins.Columns.Count > 0 ? Err(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.")
                        : Err(213, "Column name or number of supplied values does not match table definition.");
                    return "(" + string.Join(", ", rv.ColumnValues.Select((e, i) => e is DefaultLiteral ? DefaultOf(tcols[i]) : Assign(Expr(e, null), tcols[i]).S).Concat(dcols.Select(DefaultOf))) + ")";
                })); break;
            case SelectInsertSource si:
                {
                    var r = Query(si.Select, null, true);
                    if (r.Cols.Count != tcols.Count) throw ins.Columns.Count == 0 ? Err(213, "Column name or number of supplied values does not match table definition.")
                        : Err(r.Cols.Count < tcols.Count ? 120 : 121, $"The select list for the INSERT statement contains {(r.Cols.Count < tcols.Count ? "fewer" : "more")} items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                    body = "SELECT " + string.Join(", ", tcols.Select((c, i) => Assign(new X("\"__s\".\"c" + i + "\"", r.Cols[i]) { IsCol = true }, c).S).Concat(dcols.Select(DefaultOf))) + " FROM (" + r.Sql + ") AS \"__s\"";
                    break;
                }
            default: throw NotSupported(ins.InsertSource);
        }
        return new Sel { Sql = "INSERT INTO " + Q(ti.Name) + (body == null ? " DEFAULT VALUES" : " (" + names + ") " + body), Insert = ti };
    }
    internal string DefaultOf(Col c)
    {
        if (c.Default == null) return "NULL";
        var e = new TSql160Parser(true).ParseExpression(new StringReader(c.Default), out var errs);
        if (errs.Count > 0) throw Err(102, errs[0].Message);
        return Assign(Expr(e, null), c).S;
    }

    (Tbl ti, Src target, string from, Scope s) DmlFrom(TableReference target, FromClause fc)
    {
        var tn = TargetName(target); var s = new Scope();
        var from = string.Join(", ", fc.TableReferences.Select(t => From(t, s)));
        var src = s.Srcs.Find(x => Eq(x.Alias, tn) && x.Table != null);
        if (src == null) { var ti0 = Table(tn); src = s.Srcs.Find(x => Eq(x.Table, ti0.Name)); if (src == null) from += ", " + From(target, s); src ??= s.Srcs[^1]; }
        if (src.Table == null) throw Err(4421, $"Derived table '{tn}' is not updatable.");
        return (Table(src.Table), src, from, s);
    }

    public Sel Update(UpdateSpecification u)
    {
        Tbl ti; Scope s; string inner = null, rid = null;
        if (u.FromClause == null) { ti = Table(TargetName(u.Target)); s = new Scope(); s.Srcs.Add(new Src { Alias = TargetName(u.Target), Table = ti.Name, Cols = ti.Cols }); }
        else { var (t, src, from, sc) = DmlFrom(u.Target, u.FromClause); ti = t; s = sc; inner = from; rid = Q(src.Alias) + ".rowid"; }
        var sets = new List<(string col, string val)>();
        foreach (var sc in u.SetClauses)
        {
            if (sc is not AssignmentSetClause a || a.Column == null) throw NotSupported(sc);
            var n = a.Column.MultiPartIdentifier.Identifiers[^1].Value; var col = ti.Cols.Find(k => Eq(k.Name, n)) ?? throw Err(207, $"Invalid column name '{n}'.");
            if (col.Ident) throw Err(8102, $"Cannot update identity column '{col.Name}'.");
            var e = a.NewValue;
            if (a.AssignmentKind != AssignmentKind.Equals) e = new BinaryExpression { FirstExpression = a.Column, SecondExpression = new ParenthesisExpression { Expression = a.NewValue }, BinaryExpressionType = ((BinaryExpression)Compound(new VariableReference { Name = "@x" }, a.AssignmentKind, a.NewValue)).BinaryExpressionType };
            sets.Add((Q(col.Name), e is DefaultLiteral ? DefaultOf(col) : Assign(Expr(e, s), col).S));
        }
        var where = u.WhereClause != null ? " WHERE " + Bool(u.WhereClause.SearchCondition, s) : "";
        var top = u.TopRowFilter != null ? " LIMIT " + Expr(u.TopRowFilter.Expression, s).S : "";
        if (inner == null)
            return new Sel { Sql = "UPDATE " + Q(ti.Name) + " SET " + string.Join(", ", sets.Select(x => x.col + " = " + x.val)) + (top == "" ? where : $" WHERE rowid IN (SELECT rowid FROM {Q(ti.Name)}{where}{top})") };
        var sel = "SELECT " + rid + " AS \"__rid\"" + string.Concat(sets.Select((x, i) => ", " + x.val + " AS \"v" + i + "\"")) + " FROM " + inner + where + top;
        return new Sel { Sql = "UPDATE " + Q(ti.Name) + " SET " + string.Join(", ", sets.Select((x, i) => x.col + " = \"__f\".\"v" + i + "\"")) + " FROM (" + sel + ") AS \"__f\" WHERE " + Q(ti.Name) + ".rowid = \"__f\".\"__rid\"" };
    }

    public Sel Delete(DeleteSpecification d)
    {
        var top = d.TopRowFilter != null ? " LIMIT " + Expr(d.TopRowFilter.Expression, null).S : "";
        if (d.FromClause == null)
        {
            var ti = Table(TargetName(d.Target)); var s = new Scope(); s.Srcs.Add(new Src { Alias = TargetName(d.Target), Table = ti.Name, Cols = ti.Cols });
            var where = d.WhereClause != null ? " WHERE " + Bool(d.WhereClause.SearchCondition, s) : "";
            return new Sel { Sql = "DELETE FROM " + Q(ti.Name) + (top == "" ? where : $" WHERE rowid IN (SELECT rowid FROM {Q(ti.Name)}{where}{top})") };
        }
        var (t, src, from, sc) = DmlFrom(d.Target, d.FromClause);
        var w = d.WhereClause != null ? " WHERE " + Bool(d.WhereClause.SearchCondition, sc) : "";
        return new Sel { Sql = "DELETE FROM " + Q(t.Name) + " WHERE rowid IN (SELECT " + Q(src.Alias) + ".rowid FROM " + from + w + top + ")" };
    }
}
