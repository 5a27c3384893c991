// Stand-in for Microsoft SQL Server: sessions over one SQLite file per database, DDL with a type catalog, and the interpreter for batches and procedures.
using System.Collections.Concurrent;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;
namespace SqlServerStub;

public static partial class Engine
{
    public static ISession Open(string dataDir, string database)
    {
        var s = new Session(dataDir);
        try { s.Use(string.IsNullOrEmpty(database) ? "master" : database, 4060); return s; } catch { s.Dispose(); throw; }
    }
    internal static TSqlFragment Parse(string sql)
    {
        var f = new TSql160Parser(true).Parse(new StringReader(sql), out var errs);
        if (errs.Count == 0) return f;
        // SQL Server 2008 syntax the 2022 grammar dropped (BACKUP ... WITH PASSWORD, sent by DB_Backup)
        var f100 = new TSql100Parser(true).Parse(new StringReader(sql), out var errs100);
        if (errs100.Count > 0) throw Err(102, errs[0].Message);
        return f100;
    }
}

sealed class Var { public Col T; public object V = DBNull.Value; }
enum Flow { Next, Break, Continue, Return }
sealed class Ctx
{
    public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase); public List<StatementResult> Res; public string Src; public long RowCount; public int Depth; public SqlStubException Caught;
    public Var Var(string n) => Vars.TryGetValue(n, out var v) ? v : throw Engine.Err(137, $"Must declare the scalar variable \"{n}\".");
}

sealed class Session : ISession
{
    readonly string dir; SqliteConnection cn; int tran; bool nocount;
    object lastIdent = DBNull.Value;
    readonly HashSet<string> identIns = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Tbl> cache = new(StringComparer.OrdinalIgnoreCase);
    static readonly ConcurrentDictionary<string, ProcedureStatementBody> procs = new();
    public string Database { get; private set; }
    public bool InTransaction => tran > 0;
    public Session(string dataDir) { dir = dataDir; Directory.CreateDirectory(dir); }

    static string DbName(string n) => n.Trim().Trim('[', ']', '"');
    string DbPath(string n)
    {
        n = DbName(n);
        if (n.Length == 0 || n.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || n.Contains("..")) throw Engine.Err(4060, $"Cannot open database \"{n}\" requested by the login. The login failed.");
        return Path.Combine(dir, n.ToLowerInvariant() + ".db");
    }
    static SqliteConnection Connect(string path)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 30 }.ToString());
        c.Open(); Engine.RegisterFunctions(c);
        Exec(c, "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=30000;" +
            "CREATE TABLE IF NOT EXISTS __objs(id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL COLLATE NOCASE UNIQUE, type TEXT NOT NULL, body TEXT);" +
            "CREATE TABLE IF NOT EXISTS __cols(tbl TEXT NOT NULL COLLATE NOCASE, col TEXT NOT NULL COLLATE NOCASE, ord INT, sqltype TEXT, size INT, prec INT, scale INT, ident INT, seed INT, nn INT, dflt TEXT, PRIMARY KEY(tbl, col));");
        return c;
    }
    static void Exec(SqliteConnection c, string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
    void Exec(string sql, params object[] args)
    {
        using var cmd = cn.CreateCommand(); cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@a" + i, Engine.ToDb(args[i]));
        cmd.ExecuteNonQuery();
    }
    object Scalar(string sql, params object[] args)
    {
        using var cmd = cn.CreateCommand(); cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@a" + i, Engine.ToDb(args[i]));
        return cmd.ExecuteScalar() ?? DBNull.Value;
    }

    internal void Use(string name, int err)
    {
        var path = DbPath(name);
        if (!File.Exists(path))
        {
            if (DbName(name).Equals("master", StringComparison.OrdinalIgnoreCase)) Connect(path).Dispose();
            else throw err == 4060 ? Engine.Err(4060, $"Cannot open database \"{DbName(name)}\" requested by the login. The login failed.") : Engine.Err(911, $"Database '{DbName(name)}' does not exist. Make sure that the name is entered correctly.");
        }
        if (tran > 0) { Exec("ROLLBACK"); tran = 0; }
        cn?.Dispose(); cn = Connect(path); Database = DbName(name); cache.Clear(); identIns.Clear();
    }
    public void ChangeDatabase(string name) => Use(name, 4060);
    public void Dispose() { try { if (tran > 0) Exec("ROLLBACK"); } catch { } cn?.Dispose(); cn = null; }

    public void BeginTransaction() { if (tran++ == 0) Exec("BEGIN IMMEDIATE"); }
    public void CommitTransaction()
    {
        if (tran == 0) throw Engine.Err(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--tran == 0) Exec("COMMIT");
    }
    public void RollbackTransaction()
    {
        if (tran == 0) throw Engine.Err(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        tran = 0; Exec("ROLLBACK");
    }

    // ---------- catalog ----------
    internal Tbl Table(string name)
    {
        if (cache.TryGetValue(name, out var t)) return t;
        using var cmd = cn.CreateCommand();
        cmd.CommandText = "SELECT o.name, c.col, c.sqltype, c.size, c.prec, c.scale, c.ident, c.seed, c.nn, c.dflt FROM __objs o JOIN __cols c ON c.tbl = o.name WHERE o.name = @n AND o.type = 'U' ORDER BY c.ord";
        cmd.Parameters.AddWithValue("@n", name);
        using var r = cmd.ExecuteReader();
        while (r.Read())
        {
            t ??= new Tbl { Name = r.GetString(0), Cols = new() };
            t.Cols.Add(new Col { Name = r.GetString(1), Type = r.GetString(2), Size = r.GetInt32(3), Prec = (byte)r.GetInt32(4), Scale = (byte)r.GetInt32(5), Ident = r.GetInt32(6) != 0, Seed = r.GetInt64(7), NotNull = r.GetInt32(8) != 0, Default = r.IsDBNull(9) ? null : r.GetString(9) });
        }
        if (t != null) cache[name] = t;
        return t;
    }
    string ObjType(string name) => Scalar("SELECT type FROM __objs WHERE name = @a0", name) as string;
    void AddCol(string tbl, Col c, int ord) => Exec("INSERT INTO __cols VALUES(@a0,@a1,@a2,@a3,@a4,@a5,@a6,@a7,@a8,@a9,@a10)", tbl, c.Name, ord, c.Type, c.Size, (int)c.Prec, (int)c.Scale, c.Ident ? 1 : 0, c.Seed, c.NotNull ? 1 : 0, c.Default);
    static string Affinity(Col c) => Engine.Cat(c.Type) switch
    {
        "n" => Engine.IsInt(c.Type) || c.Type == "bit" ? "INT" : "REAL",
        "s" => "TEXT COLLATE NOCASE", "b" => "BLOB", _ => "TEXT"
    };
    void Atomic(Action a)
    {
        Exec("SAVEPOINT __stmt");
        try { a(); Exec("RELEASE __stmt"); }
        catch { try { Exec("ROLLBACK TO __stmt"); Exec("RELEASE __stmt"); } catch { } throw; }
        finally { cache.Clear(); }
    }

    // ---------- entry points ----------
    public List<StatementResult> ExecuteBatch(string sql, IList<SqlParam> parameters)
    {
        cache.Clear(); var c = new Ctx { Res = new() };
        foreach (var p in parameters ?? Array.Empty<SqlParam>())
        {
            var t = string.IsNullOrEmpty(p.SqlType) ? Engine.TypeOfValue(p.Value) : Engine.ParseTypeText(p.SqlType);
            if (t.Type is "decimal" or "numeric" && p.Value is decimal m && !p.SqlType.Contains('(')) t = Col.Of("decimal", 17, 38, (byte)((decimal.GetBits(m)[3] >> 16) & 0xFF));
            c.Vars[p.Name.StartsWith('@') ? p.Name : "@" + p.Name] = new Var { T = t, V = Engine.Coerce(p.Value, t) };
        }
        RunText(sql, c); return c.Res;
    }
    public List<StatementResult> ExecuteProcedure(string name, IList<SqlParam> parameters)
    {
        cache.Clear(); var c = new Ctx { Res = new() };
        Call(name, (parameters ?? Array.Empty<SqlParam>()).Select(p => (string.IsNullOrEmpty(p.Name) ? null : p.Name.StartsWith('@') ? p.Name : "@" + p.Name, p.Value)).ToList(), c);
        return c.Res;
    }

    void RunText(string sql, Ctx c)
    {
        var f = (TSqlScript)Engine.Parse(sql); c.Src = sql;
        foreach (var b in f.Batches) if (Run(b.Statements, c) == Flow.Return) break;
    }
    Flow Run(IList<TSqlStatement> list, Ctx c)
    {
        foreach (var st in list) { var f = Run1(st, c); if (f != Flow.Next) return f; }
        return Flow.Next;
    }
    string Text(TSqlFragment f, Ctx c) => c.Src.Substring(f.StartOffset, f.FragmentLength);

    Flow Run1(TSqlStatement st, Ctx c)
    {
        try { return Step(st, c); }
        catch (SqliteException e) { throw Map(e); }
        catch (InvalidOperationException e) when (e.Message.StartsWith('#')) { throw MapMsg(e.Message); }
    }
    SqlStubException MapMsg(string m)
    {
        var k = m.IndexOf('#', 1); return k > 0 && int.TryParse(m[1..k], out var n) ? Engine.Err(n, m[(k + 1)..]) : Engine.Err(50000, m);
    }
    SqlStubException Map(SqliteException e)
    {
        var m = e.Message; var q = m.IndexOf('\''); if (q >= 0 && m.EndsWith("'.")) m = m[(q + 1)..^2];
        if (m.StartsWith('#')) return MapMsg(m);
        string After(string p) => m[(m.IndexOf(p) + p.Length)..].Trim();
        if (m.Contains("UNIQUE constraint failed"))
        {
            var tc = After("failed:").Split(',')[0].Split('.'); var t = Table(tc[0]); var pk = t == null || t.Cols.Any(k => k.Ident && k.Name.Equals(tc[^1], StringComparison.OrdinalIgnoreCase)) || !t.Cols.Any(k => k.Ident);
            // Every duplicate key gives 2627, with a name made of PK_ or UQ_ and the table. SQL
            // Server gives 2601 for a unique index and names the real constraint.
            return Engine.Err(pk ? 2627 : 2627, $"Violation of {(pk ? "PRIMARY" : "UNIQUE")} KEY constraint '{(pk ? "PK" : "UQ")}_{tc[0]}'. Cannot insert duplicate key in object 'dbo.{tc[0]}'.");
        }
        if (m.Contains("NOT NULL constraint failed")) { var tc = After("failed:").Split('.'); return Engine.Err(515, $"Cannot insert the value NULL into column '{tc[^1]}', table '{Database}.dbo.{tc[0]}'; column does not allow nulls. INSERT fails."); }
        if (m.Contains("no such table")) return Engine.Err(208, $"Invalid object name '{After("table:")}'.");
        if (m.Contains("no such column")) return Engine.Err(207, $"Invalid column name '{After("column:")}'.");
        if (m.Contains("datatype mismatch")) return Engine.Err(245, "Conversion failed when converting the varchar value to data type int.");
        if (m.Contains("locked") || m.Contains("busy")) return Engine.Err(1222, "Lock request time out period exceeded.");
        if (m.Contains("syntax error")) return Engine.Err(102, "Incorrect syntax near '" + m + "'.");
        return Engine.Err(50000, m);
    }

    SqliteCommand Cmd(string sql, Tr tr, Ctx c)
    {
        var cmd = cn.CreateCommand(); cmd.CommandText = sql;
        foreach (var (v, p) in tr.Binds) cmd.Parameters.AddWithValue(p, Engine.ToDb(v.ToLowerInvariant() switch
        {
            "@@identity" => lastIdent, "@@rowcount" => c.RowCount, "@@trancount" => tran, "@@error" => 0,
            "@@error_message" => (object)c.Caught?.Message ?? DBNull.Value, "@@error_number" => (object)c.Caught?.Number ?? DBNull.Value, _ => c.Var(v).V
        }));
        return cmd;
    }
    List<object[]> Read(string sql, Tr tr, Ctx c)
    {
        using var cmd = Cmd(sql, tr, c); using var r = cmd.ExecuteReader(); var rows = new List<object[]>();
        while (r.Read()) { var a = new object[r.FieldCount]; for (int i = 0; i < a.Length; i++) a[i] = r.GetValue(i); rows.Add(a); }
        return rows;
    }
    object Eval(ScalarExpression e, Ctx c, out Col t)
    {
        var tr = new Tr(this, c); var x = tr.Expr(e, null); t = x.T;
        if (x.Lit != null) return x.Lit;
        var rows = Read("SELECT " + x.S, tr, c); return Engine.Coerce(rows[0][0], t);
    }
    bool Cond(BooleanExpression b, Ctx c)
    {
        var tr = new Tr(this, c); var s = tr.Bool(b, null);
        return Read("SELECT CASE WHEN " + s + " THEN 1 ELSE 0 END", tr, c)[0][0] is long l && l == 1;
    }
    static object Store(object v, Col t)
    {
        v = Engine.Coerce(v, t);
        return v is string s && t.Size > 0 && s.Length > t.Size && Engine.Cat(t.Type) == "s" ? s[..t.Size] : v;
    }

    static StatementResult Result(List<Col> cols, List<object[]> raw)
    {
        var res = new StatementResult { Columns = new(), Rows = new() };
        for (int i = 0; i < cols.Count; i++)
        {
            var t = cols[i];
            if (t.Type is "" or "null")
            {
                var vals = raw.Select(r => r[i]).Where(v => v is not DBNull).ToList();
                t = t.Named(t.Name); var ty = vals.Count == 0 ? "int" : vals.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? "int" : vals.All(v => v is long) ? "bigint" : vals.All(v => v is long or double) ? "float" : vals.All(v => v is byte[]) ? "varbinary" : "nvarchar";
                var nt = Engine.ParseType(ty, null); t.Type = nt.Type; t.Size = nt.Size;
            }
            cols[i] = t;
        }
        foreach (var r in raw) res.Rows.Add(r.Select((v, i) => Engine.Coerce(v, cols[i]) is string s && cols[i].Type is "char" or "nchar" && s.Length < cols[i].Size ? s.PadRight(cols[i].Size) : Engine.Coerce(v, cols[i])).ToArray());
        for (int i = 0; i < cols.Count; i++)
        {
            var t = cols[i]; int size = t.Size;
            // Results report the following types, not the declared types and sizes SQL Server
            // reports. uniqueidentifier appears as nvarchar(36); date, datetime2 and smalldatetime
            // as datetime; xml as ntext. String sizes are widened to the longest value.
            var nt = t.Type switch { "uniqueidentifier" => Col.Of("nvarchar", 36), "numeric" => Col.Of("decimal", t.Size, t.Prec, t.Scale), "smallmoney" => Col.Of("money", 8, 19, 4), "smalldatetime" or "date" or "datetime2" => Col.Of("datetime", 8, 23, 3), "xml" => Col.Of("ntext", int.MaxValue), "timestamp" or "binary" => Col.Of("varbinary", t.Size), _ => null };
            if (nt != null) { t = nt.Named(t.Name); cols[i] = t; size = t.Size; }
            if (Engine.Cat(t.Type) == "s" && t.Size >= 0 && t.Type is not ("text" or "ntext"))
                size = Math.Max(size <= 0 ? 1 : size, res.Rows.Select(r => r[i] is string s ? s.Length : 0).DefaultIfEmpty(0).Max());
            res.Columns.Add(new ResultColumn { Name = t.Name ?? "", SqlType = t.Type, Size = size, Precision = t.Prec, Scale = t.Scale });
        }
        return res;
    }

    // ---------- statements ----------
    Flow Step(TSqlStatement st, Ctx c)
    {
        switch (st)
        {
            case SelectStatement s:
                {
                    if (s.Into != null) throw Engine.Err(40000, "The stand-in does not support SELECT INTO.");
                    var tr = new Tr(this, c); var q = tr.Query(s.QueryExpression, null); var rows = Read(q.Sql, tr, c); c.RowCount = rows.Count;
                    if (q.Assign == null) { c.Res.Add(Result(q.Cols, rows)); return Flow.Next; }
                    if (rows.Count > 0) for (int i = 0; i < q.Assign.Count; i++) { var v = c.Var(q.Assign[i]); v.V = Store(Engine.Coerce(rows[^1][i], q.Cols[i]), v.T); }
                    return Flow.Next;
                }
            case InsertStatement ins: { var tr = new Tr(this, c); return Dml(tr.Insert(ins.InsertSpecification, t => identIns.Contains(t)), tr, c); }
            case UpdateStatement up: { var tr = new Tr(this, c); return Dml(tr.Update(up.UpdateSpecification), tr, c); }
            case DeleteStatement del: { var tr = new Tr(this, c); return Dml(tr.Delete(del.DeleteSpecification), tr, c); }
            case IfStatement i: return Cond(i.Predicate, c) ? Run1(i.ThenStatement, c) : i.ElseStatement != null ? Run1(i.ElseStatement, c) : Flow.Next;
            case WhileStatement w:
                while (Cond(w.Predicate, c)) { var f = Run1(w.Statement, c); if (f == Flow.Break) break; if (f == Flow.Return) return f; }
                return Flow.Next;
            case BeginEndBlockStatement b: return Run(b.StatementList.Statements, c);
            case BreakStatement: return Flow.Break;
            case ContinueStatement: return Flow.Continue;
            // RETURN's value is dropped and Call always returns 0, so EXEC @rc = proc gets 0 here
            // rather than the returned value.
            case ReturnStatement: return Flow.Return;
            case DeclareVariableStatement d:
                foreach (var v in d.Declarations)
                {
                                        var t = Tr.TypeOf(v.DataType); c.Vars[v.VariableName.Value] = new Var { T = t, V = v.Value == null ? DBNull.Value : Store(Eval(v.Value, c, out _), t) };
                }
                return Flow.Next;
            case SetVariableStatement sv:
                {
                    var v = c.Var(sv.Variable.Name);
                    var e = sv.AssignmentKind == AssignmentKind.Equals ? sv.Expression : Tr.Compound(sv.Variable, sv.AssignmentKind, sv.Expression);
                    v.V = Store(Eval(e, c, out _), v.T); return Flow.Next;
                }
            case ExecuteStatement ex: Execute(ex.ExecuteSpecification, c); return Flow.Next;
            case PredicateSetStatement p: if ((p.Options & SetOptions.NoCount) != 0) nocount = p.IsOn; return Flow.Next;
            // SET ROWCOUNT, PRINT, GOTO and labels do nothing here. Rows are not capped, no
            // message is sent, and a GOTO falls through to the next statement.
            case SetCommandStatement or SetTransactionIsolationLevelStatement or SetRowCountStatement or PrintStatement or GoToStatement or LabelStatement: return Flow.Next;
            case SetIdentityInsertStatement si:
                {
                    var t = Tbl(si.Table.BaseIdentifier.Value);
                    if (!t.Cols.Any(k => k.Ident)) throw Engine.Err(8106, $"Table '{t.Name}' does not have the identity property. Cannot perform SET operation.");
                    // Any number of tables may have IDENTITY_INSERT on at once here; SQL Server
                    // allows one per session and raises 8107.
                    if (si.IsOn) identIns.Add(t.Name); else identIns.Remove(t.Name); return Flow.Next;
                }
            case SetOnOffStatement: return Flow.Next;
            case BeginTransactionStatement: BeginTransaction(); return Flow.Next;
            case CommitTransactionStatement: CommitTransaction(); return Flow.Next;
            case RollbackTransactionStatement: RollbackTransaction(); return Flow.Next;
            case TryCatchStatement tc:
                {
                    try { return Run(tc.TryStatements.Statements, c); }
                    catch (SqlStubException e) { c.Caught = e; return Run(tc.CatchStatements.Statements, c); }
                }
            case RaiseErrorStatement re:
                {
                    var sev = Convert.ToInt32(Eval(re.SecondParameter, c, out _));
                    var msg = Eval(re.FirstParameter, c, out _); var args = re.OptionalParameters.Select(a => Eval(a, c, out _)).ToList(); var text = msg is string ms ? ms : "Error " + msg;
                    int k = 0; text = System.Text.RegularExpressions.Regex.Replace(text, "%[-+ #0]*\\d*[sdiuxX]", m => k < args.Count ? Convert.ToString(args[k++], Engine.Inv) : m.Value);
                    // Below severity 11 the message is dropped; SQL Server returns it as an
                    // informational message.
                    if (sev >= 11) throw Engine.Err(msg is string ? 50000 : Convert.ToInt32(msg), text); return Flow.Next;
                }
            case ThrowStatement th:
                if (th.ErrorNumber == null) throw c.Caught ?? Engine.Err(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                throw Engine.Err(Convert.ToInt32(Eval(th.ErrorNumber, c, out _)), Convert.ToString(Eval(th.Message, c, out _)));
            case UseStatement u: Use(u.DatabaseName.Value, 911); return Flow.Next;
            case CreateTableStatement ct: CreateTable(ct, c); return Flow.Next;
            case AlterTableAddTableElementStatement aa: AlterAdd(aa, c); return Flow.Next;
            case AlterTableDropTableElementStatement ad: AlterDrop(ad); return Flow.Next;
            case AlterTableAlterColumnStatement ac:
                {
                    var t = Tbl(ac.SchemaObjectName.BaseIdentifier.Value); var col = ac.ColumnIdentifier.Value;
                    if (!t.Cols.Any(k => k.Name.Equals(col, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(4924, $"ALTER TABLE ALTER COLUMN failed because column '{col}' does not exist in table '{t.Name}'.");
                    // Only the recorded type changes. Stored values are neither converted nor
                    // checked against the new type, unlike SQL Server.
                    if (ac.DataType != null) { var nt = Tr.TypeOf(ac.DataType); Atomic(() => Exec("UPDATE __cols SET sqltype=@a2, size=@a3, prec=@a4, scale=@a5 WHERE tbl=@a0 AND col=@a1", t.Name, col, nt.Type, nt.Size, (int)nt.Prec, (int)nt.Scale)); }
                    return Flow.Next;
                }
            // These ALTER TABLE forms change nothing here, including CHECK/NOCHECK CONSTRAINT and
            // ENABLE/DISABLE TRIGGER.
            case AlterTableConstraintModificationStatement or AlterTableSetStatement or AlterTableTriggerModificationStatement: return Flow.Next;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    var n = o.BaseIdentifier.Value; var t = Table(n);
                    if (t == null) { if (dt.IsIfExists) continue; throw Engine.Err(3701, $"Cannot drop the table '{n}', because it does not exist or you do not have permission."); }
                    Atomic(() => { Exec("DROP TABLE " + Tr.Q(t.Name)); Exec("DELETE FROM __cols WHERE tbl=@a0", t.Name); Exec("DELETE FROM __objs WHERE name=@a0", t.Name); });
                    identIns.Remove(t.Name);
                }
                return Flow.Next;
            case TruncateTableStatement tt:
                {
                    var t = Tbl(tt.TableName.BaseIdentifier.Value); var id = t.Cols.Find(k => k.Ident);
                    Atomic(() => { Exec("DELETE FROM " + Tr.Q(t.Name)); if (id != null) Exec("UPDATE sqlite_sequence SET seq=@a1 WHERE name=@a0", t.Name, id.Seed - 1); });
                    return Flow.Next;
                }
            case CreateIndexStatement ci:
                {
                    var t = Tbl(ci.OnName.BaseIdentifier.Value);
                    var cols = ci.Columns.Select(k => Tr.Q(k.Column.MultiPartIdentifier.Identifiers[^1].Value));
                    Atomic(() => Exec($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {Tr.Q(t.Name + "__" + ci.Name.Value)} ON {Tr.Q(t.Name)} ({string.Join(", ", cols)})"));
                    return Flow.Next;
                }
            // DROP INDEX leaves the index in place here, unlike SQL Server.
            case DropIndexStatement: return Flow.Next;
            case ProcedureStatementBody pb when st is CreateProcedureStatement or AlterProcedureStatement or CreateOrAlterProcedureStatement:
                {
                    var n = pb.ProcedureReference.Name.BaseIdentifier.Value; var old = ObjType(n);
                    if (st is CreateProcedureStatement && old != null) throw Engine.Err(2714, $"There is already an object named '{n}' in the database.");
                    if (st is AlterProcedureStatement && old != "P") throw Engine.Err(208, $"Invalid object name '{n}'.");
                    Atomic(() => { if (old != null) Exec("UPDATE __objs SET body=@a1 WHERE name=@a0", n, Text(st, c)); else Exec("INSERT INTO __objs(name, type, body) VALUES(@a0, 'P', @a1)", n, Text(st, c)); });
                    return Flow.Next;
                }
            case FunctionStatementBody fb when st is CreateFunctionStatement or AlterFunctionStatement or CreateOrAlterFunctionStatement:
                {
                    var n = fb.Name.BaseIdentifier.Value; var old = ObjType(n);
                    if (st is CreateFunctionStatement && old != null) throw Engine.Err(2714, $"There is already an object named '{n}' in the database.");
                    Atomic(() => { if (old != null) Exec("UPDATE __objs SET body=@a1 WHERE name=@a0", n, Text(st, c)); else Exec("INSERT INTO __objs(name, type, body) VALUES(@a0, 'FN', @a1)", n, Text(st, c)); });
                    return Flow.Next;
                }
            case DropProcedureStatement or DropFunctionStatement:
                foreach (var o in ((DropObjectsStatement)st).Objects)
                {
                    var n = o.BaseIdentifier.Value;
                    if (ObjType(n) is not ("P" or "FN")) { if (((DropObjectsStatement)st).IsIfExists) continue; throw Engine.Err(3701, $"Cannot drop the {(st is DropProcedureStatement ? "procedure" : "function")} '{n}', because it does not exist or you do not have permission."); }
                    Atomic(() => Exec("DELETE FROM __objs WHERE name=@a0", n));
                }
                return Flow.Next;
            case CreateDatabaseStatement cd:
                {
                    if (tran > 0) throw Engine.Err(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
                    var p = DbPath(cd.DatabaseName.Value);
                    if (File.Exists(p)) throw Engine.Err(1801, $"Database '{cd.DatabaseName.Value}' already exists. Choose a different database name.");
                    Connect(p).Dispose(); return Flow.Next;
                }
            case DropDatabaseStatement dd:
                foreach (var d in dd.Databases)
                {
                    var p = DbPath(d.Value);
                    if (!File.Exists(p)) { if (dd.IsIfExists) continue; throw Engine.Err(3701, $"Cannot drop the database '{d.Value}', because it does not exist or you do not have permission."); }
                    if (d.Value.Equals(Database, StringComparison.OrdinalIgnoreCase) || d.Value.Equals("master", StringComparison.OrdinalIgnoreCase)) throw Engine.Err(3702, $"Cannot drop database \"{d.Value}\" because it is currently in use.");
                    SqliteConnection.ClearAllPools(); foreach (var x in new[] { "", "-wal", "-shm" }) File.Delete(p + x);
                }
                return Flow.Next;
            case BackupDatabaseStatement bd: Backup(bd, c); return Flow.Next;
            // BACKUP LOG writes no file here.
            case BackupTransactionLogStatement: return Flow.Next;
            case DbccStatement db:
                // Shrinking only returns one fixed row; no file is shrunk.
                if (db.Command is DbccCommand.ShrinkFile or DbccCommand.ShrinkDatabase)
                    c.Res.Add(Result(new[] { "DbId", "FileId", "CurrentSize", "MinimumSize", "UsedPages", "EstimatedPages" }.Select((n, i) => Col.Of(i < 2 ? "smallint" : "int", i < 2 ? 2 : 4).Named(n)).ToList(), new() { new object[] { 5L, 2L, 128L, 128L, 128L, 128L } }));
                return Flow.Next;
            default: throw Engine.Err(40000, $"The stand-in does not support {st.GetType().Name.Replace("Statement", "")} statements.");
        }
    }
    Tbl Tbl(string n) => Table(n) ?? throw Engine.Err(208, $"Invalid object name '{n}'.");

    Flow Dml(Sel q, Tr tr, Ctx c)
    {
        int n; using (var cmd = Cmd(q.Sql, tr, c)) n = cmd.ExecuteNonQuery();
        if (q.Insert != null) lastIdent = q.Insert.Cols.Any(k => k.Ident) && n > 0 ? Scalar("SELECT last_insert_rowid()") : DBNull.Value;
        c.RowCount = n; if (!nocount) c.Res.Add(new StatementResult { RowsAffected = n });
        return Flow.Next;
    }

    // ---------- DDL ----------
    Col ColumnDef(ColumnDefinition cd, Ctx c, List<string> pk, List<List<string>> uniques)
    {
        var t = Tr.TypeOf(cd.DataType).Named(cd.ColumnIdentifier.Value);
        if (cd.ComputedColumnExpression != null) throw Engine.Err(40000, "The stand-in does not support computed columns.");
        // Only the seed is read. The identity increment is ignored, and values always step by 1.
        if (cd.IdentityOptions != null) { t.Ident = true; t.NotNull = true; t.Seed = cd.IdentityOptions.IdentitySeed is Literal l ? long.Parse(l.Value, Engine.Inv) : cd.IdentityOptions.IdentitySeed is UnaryExpression { Expression: Literal ul } ? -long.Parse(ul.Value, Engine.Inv) : 1; }
        if (cd.DefaultConstraint != null) t.Default = Text(cd.DefaultConstraint.Expression, c);
        foreach (var k in cd.Constraints)
            switch (k)
            {
                case NullableConstraintDefinition nn: t.NotNull = !nn.Nullable; break;
                case UniqueConstraintDefinition u when u.IsPrimaryKey: pk.Add(t.Name); t.NotNull = true; break;
                case UniqueConstraintDefinition: uniques.Add(new() { t.Name }); break;
                case DefaultConstraintDefinition d: t.Default = Text(d.Expression, c); break;
            }
        return t;
    }
    static List<string> ColNames(IEnumerable<ColumnWithSortOrder> cs) => cs.Select(k => k.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList();

    void CreateTable(CreateTableStatement ct, Ctx c)
    {
        var name = ct.SchemaObjectName.BaseIdentifier.Value;
        if (name.StartsWith('#')) throw Engine.Err(40000, "The stand-in does not support temporary tables.");
        if (ObjType(name) != null) throw Engine.Err(2714, $"There is already an object named '{name}' in the database.");
        var pk = new List<string>(); var uniques = new List<List<string>>();
        var cols = ct.Definition.ColumnDefinitions.Select(cd => ColumnDef(cd, c, pk, uniques)).ToList();
        foreach (var k in ct.Definition.TableConstraints)
            if (k is UniqueConstraintDefinition u) { if (u.IsPrimaryKey) pk.AddRange(ColNames(u.Columns)); else uniques.Add(ColNames(u.Columns)); }
            else if (k is DefaultConstraintDefinition d && cols.Find(x => x.Name.Equals(d.Column.Value, StringComparison.OrdinalIgnoreCase)) is Col dc) dc.Default = Text(d.Expression, c);
        var dup = cols.GroupBy(x => x.Name, StringComparer.OrdinalIgnoreCase).FirstOrDefault(g => g.Count() > 1);
        if (dup != null) throw Engine.Err(2705, $"Column names in each table must be unique. Column name '{dup.Key}' in table '{name}' is specified more than once.");
        if (cols.Count(x => x.Ident) > 1) throw Engine.Err(2744, $"Multiple identity columns specified for table '{name}'. Only one identity column per table is allowed.");
        var id = cols.Find(x => x.Ident);
        foreach (var p in pk) if (cols.Find(x => x.Name.Equals(p, StringComparison.OrdinalIgnoreCase)) is Col pc) pc.NotNull = true;
        var defs = cols.Select(x => Tr.Q(x.Name) + " " + (x.Ident ? "INTEGER PRIMARY KEY AUTOINCREMENT" : Affinity(x) + (x.NotNull ? " NOT NULL" : ""))).ToList();
        if (pk.Count > 0 && !(id != null && pk.Count == 1 && pk[0].Equals(id.Name, StringComparison.OrdinalIgnoreCase))) uniques.Insert(0, pk);
        defs.AddRange(uniques.Select(u => "UNIQUE (" + string.Join(", ", u.Select(Tr.Q)) + ")"));
        Atomic(() =>
        {
            Exec($"CREATE TABLE {Tr.Q(name)} ({string.Join(", ", defs)})");
            Exec("INSERT INTO __objs(name, type) VALUES(@a0, 'U')", name);
            for (int i = 0; i < cols.Count; i++) AddCol(name, cols[i], i + 1);
            if (id != null && id.Seed != 1) Exec("INSERT INTO sqlite_sequence(name, seq) VALUES(@a0, @a1)", name, id.Seed - 1);
        });
    }

    void AlterAdd(AlterTableAddTableElementStatement a, Ctx c)
    {
        var t = Tbl(a.SchemaObjectName.BaseIdentifier.Value); var pk = new List<string>(); var uniques = new List<List<string>>();
        var cols = a.Definition.ColumnDefinitions.Select(cd => ColumnDef(cd, c, pk, uniques)).ToList();
        var withValues = cols.Where((x, i) => a.Definition.ColumnDefinitions[i].DefaultConstraint?.WithValues == true).ToHashSet();
        Atomic(() =>
        {
            int ord = t.Cols.Count;
            foreach (var col in cols)
            {
                if (t.Cols.Any(k => k.Name.Equals(col.Name, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(2705, $"Column names in each table must be unique. Column name '{col.Name}' in table '{t.Name}' is specified more than once.");
                if (col.Ident) throw Engine.Err(40000, "The stand-in does not support adding an identity column.");
                if (col.NotNull && col.Default == null && Scalar($"SELECT count(*) FROM {Tr.Q(t.Name)}") is long n && n > 0)
                    throw Engine.Err(4901, $"ALTER TABLE only allows columns to be added that can contain nulls, or have a DEFAULT definition specified, or the column being added is an identity or timestamp column, or alternatively if none of the previous conditions are satisfied the table must be empty to allow addition of this column. Column '{col.Name}' cannot be added to non-empty table '{t.Name}' because it does not satisfy these conditions.");
                // The added column carries neither NOT NULL nor the UNIQUE or PRIMARY KEY given in
                // its own definition. SQLite therefore lets NULLs and duplicates into it, unlike
                // SQL Server.
                Exec($"ALTER TABLE {Tr.Q(t.Name)} ADD COLUMN {Tr.Q(col.Name)} {Affinity(col)}");
                AddCol(t.Name, col, ++ord);
                if (col.Default != null && (col.NotNull || withValues.Contains(col)))
                {
                    cache.Clear(); var tr = new Tr(this, c); var sql = $"UPDATE {Tr.Q(t.Name)} SET {Tr.Q(col.Name)} = {tr.DefaultOf(col)}";
                    using var cmd = Cmd(sql, tr, c); cmd.ExecuteNonQuery();
                }
            }
            foreach (var k in a.Definition.TableConstraints)
                if (k is UniqueConstraintDefinition u)
                {
                    var cs = ColNames(u.Columns); var id = t.Cols.Find(x => x.Ident);
                    if (u.IsPrimaryKey && id != null && cs.Count == 1 && cs[0].Equals(id.Name, StringComparison.OrdinalIgnoreCase)) continue;
                    Exec($"CREATE UNIQUE INDEX {Tr.Q(t.Name + "__" + (k.ConstraintIdentifier?.Value ?? string.Join("_", cs)))} ON {Tr.Q(t.Name)} ({string.Join(", ", cs.Select(Tr.Q))})");
                }
                else if (k is DefaultConstraintDefinition d)
                {
                    if (!t.Cols.Any(x => x.Name.Equals(d.Column.Value, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(1752, $"Column '{d.Column.Value}' in table '{t.Name}' is invalid for creating a default constraint.");
                    Exec("UPDATE __cols SET dflt=@a2 WHERE tbl=@a0 AND col=@a1", t.Name, d.Column.Value, Text(d.Expression, c));
                }
        });
    }

    void AlterDrop(AlterTableDropTableElementStatement a)
    {
        var t = Tbl(a.SchemaObjectName.BaseIdentifier.Value);
        Atomic(() =>
        {
            foreach (var e in a.AlterTableDropTableElements)
            {
                if (e.TableElementType != TableElementType.Column && !(e.TableElementType == TableElementType.NotSpecified && t.Cols.Any(k => k.Name.Equals(e.Name.Value, StringComparison.OrdinalIgnoreCase))))
                {
                    if (Scalar("SELECT name FROM sqlite_master WHERE type='index' AND name=@a0 COLLATE NOCASE", t.Name + "__" + e.Name.Value) is string ix) Exec("DROP INDEX " + Tr.Q(ix));
                    continue;
                }
                var col = t.Cols.Find(k => k.Name.Equals(e.Name.Value, StringComparison.OrdinalIgnoreCase)) ?? throw Engine.Err(4924, $"ALTER TABLE DROP COLUMN failed because column '{e.Name.Value}' does not exist in table '{t.Name}'.");
                Exec($"ALTER TABLE {Tr.Q(t.Name)} DROP COLUMN {Tr.Q(col.Name)}");
                Exec("DELETE FROM __cols WHERE tbl=@a0 AND col=@a1", t.Name, col.Name);
                Exec("UPDATE __cols SET ord = ord - 1 WHERE tbl=@a0 AND ord > @a1", t.Name, t.Cols.IndexOf(col) + 1);
                t.Cols.Remove(col);
            }
        });
    }

    void Rename(string obj, string newName, string type)
    {
        var parts = SplitName(obj);
        if (parts.Count >= 2 && (type == null || type.Equals("COLUMN", StringComparison.OrdinalIgnoreCase)) && Table(parts[^2]) is Tbl t)
        {
            var col = t.Cols.Find(k => k.Name.Equals(parts[^1], StringComparison.OrdinalIgnoreCase)) ?? throw Engine.Err(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
            if (t.Cols.Any(k => k != col && k.Name.Equals(newName, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(15335, $"Error: The new name '{newName}' is already in use as a COLUMN name and would cause a duplicate that is not permitted.");
            Atomic(() => { Exec($"ALTER TABLE {Tr.Q(t.Name)} RENAME COLUMN {Tr.Q(col.Name)} TO {Tr.Q(newName)}"); Exec("UPDATE __cols SET col=@a2 WHERE tbl=@a0 AND col=@a1", t.Name, col.Name, newName); });
            return;
        }
        var old = parts.Count > 0 ? parts[^1] : obj; var ty = ObjType(old);
        if (ty == null || type != null && !type.Equals("OBJECT", StringComparison.OrdinalIgnoreCase)) throw Engine.Err(15248, $"Either the parameter @objname is ambiguous or the claimed @objtype ({type ?? "OBJECT"}) is wrong.");
        if (ObjType(newName) != null) throw Engine.Err(15335, $"Error: The new name '{newName}' is already in use as a object name and would cause a duplicate that is not permitted.");
        Atomic(() =>
        {
            if (ty == "U") { Exec($"ALTER TABLE {Tr.Q(old)} RENAME TO {Tr.Q(newName)}"); Exec("UPDATE __cols SET tbl=@a1 WHERE tbl=@a0", old, newName); }
            Exec("UPDATE __objs SET name=@a1 WHERE name=@a0", old, newName);
        });
    }
    static List<string> SplitName(string s)
    {
        var parts = new List<string>(); var cur = new System.Text.StringBuilder(); bool br = false;
        foreach (var ch in s.Trim())
        {
            if (ch == '[' && !br) br = true; else if (ch == ']' && br) br = false;
            else if (ch == '.' && !br) { parts.Add(cur.ToString().Trim()); cur.Clear(); } else cur.Append(ch);
        }
        parts.Add(cur.ToString().Trim()); return parts;
    }

    void Backup(BackupDatabaseStatement b, Ctx c)
    {
        if (tran > 0) throw Engine.Err(3021, "Cannot perform a backup or restore operation within a transaction.");
        var db = b.DatabaseName.Value ?? Convert.ToString(Eval(b.DatabaseName.ValueExpression, c, out _));
        var dev = b.Devices.FirstOrDefault(d => d.DeviceType == DeviceType.Disk) ?? throw Engine.Err(3206, "Backup device does not exist.");
        var file = Convert.ToString(dev.PhysicalDevice != null ? Eval(dev.PhysicalDevice, c, out _) : dev.LogicalDevice?.Value);
        var path = DbPath(db);
        if (!File.Exists(path)) throw Engine.Err(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        var d = Path.GetDirectoryName(Path.GetFullPath(file));
        if (!Directory.Exists(d)) throw Engine.Err(3201, $"Cannot open backup device '{file}'. Operating system error 3(The system cannot find the path specified.).");
        if (File.Exists(file)) File.Delete(file);
        var src = db.Equals(Database, StringComparison.OrdinalIgnoreCase) ? cn : Connect(path);
        try { using var dst = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString()); dst.Open(); src.BackupDatabase(dst); }
        finally { if (src != cn) src.Dispose(); }
    }

    // ---------- procedures ----------
    object Arg(ScalarExpression e, Ctx c) => e switch
    {
        IdentifierLiteral il => il.Value, DefaultLiteral => Default, VariableReference v => c.Var(v.Name).V,
        ColumnReferenceExpression { MultiPartIdentifier.Count: 1 } cr => cr.MultiPartIdentifier.Identifiers[0].Value, _ => Eval(e, c, out _)
    };
    static readonly object Default = new();

    void Execute(ExecuteSpecification spec, Ctx c)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
                RunText(string.Concat(sl.Strings.Select(v => Convert.ToString(Arg(v, c), Engine.Inv))), new Ctx { Res = c.Res, Depth = c.Depth + 1 }); break;
            case ExecutableProcedureReference pr:
                {
                    var name = pr.ProcedureReference.ProcedureReference?.Name.BaseIdentifier.Value ?? Convert.ToString(c.Var(pr.ProcedureReference.ProcedureVariable.Name).V);
                    var args = pr.Parameters.Select(p => (p.Variable?.Name, Arg(p.ParameterValue, c))).ToList();
                    var rc = Call(name, args, c);
                    if (spec.Variable != null) c.Var(spec.Variable.Name).V = Store(rc, c.Var(spec.Variable.Name).T);
                    break;
                }
            default: throw Engine.Err(40000, "The stand-in does not support this EXECUTE form.");
        }
    }

    int Call(string name, List<(string n, object v)> args, Ctx c)
    {
        if (c.Depth >= 32) throw Engine.Err(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
        var key = name.Contains('.') ? SplitName(name)[^1] : name;
        switch (key.ToLowerInvariant())
        {
            case "sp_executesql":
                {
                    var nc = new Ctx { Res = c.Res, Depth = c.Depth + 1 };
                    var sql = args.Count > 0 ? Convert.ToString(args[0].v) : throw Engine.Err(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    var rest = args.Skip(1).ToList();
                    if (rest.Count > 0 && (rest[0].n == null || rest[0].n.Equals("@params", StringComparison.OrdinalIgnoreCase)))
                    {
                        var defs = Convert.ToString(rest[0].v); rest.RemoveAt(0);
                        if (!string.IsNullOrWhiteSpace(defs))
                        {
                            var decl = (DeclareVariableStatement)((TSqlScript)Engine.Parse("DECLARE " + defs)).Batches[0].Statements[0]; int pos = 0;
                            foreach (var d in decl.Declarations)
                            {
                                var t = Tr.TypeOf(d.DataType); var n = d.VariableName.Value;
                                var hit = rest.FindIndex(a => a.n != null && a.n.Equals(n, StringComparison.OrdinalIgnoreCase));
                                object v = hit >= 0 ? rest[hit].v : pos < rest.Count && rest[pos].n == null ? rest[pos++].v : throw Engine.Err(8178, $"The parameterized query '({defs})' expects the parameter '{n}', which was not supplied.");
                                nc.Vars[n] = new Var { T = t, V = Store(v, t) };
                            }
                        }
                    }
                    RunText(sql, nc); return 0;
                }
            case "sp_rename":
                {
                    string A(int i, string pn) => args.FirstOrDefault(a => pn.Equals(a.n, StringComparison.OrdinalIgnoreCase)).v is object o ? Convert.ToString(o) : i < args.Count && args[i].n == null ? Convert.ToString(args[i].v) : null;
                    Rename(A(0, "@objname") ?? throw Engine.Err(201, "Procedure or function 'sp_rename' expects parameter '@objname', which was not supplied."), A(1, "@newname") ?? throw Engine.Err(201, "Procedure or function 'sp_rename' expects parameter '@newname', which was not supplied."), A(2, "@objtype"));
                    return 0;
                }
        }
        var body = Scalar("SELECT body FROM __objs WHERE name=@a0 AND type='P'", key) as string ?? throw Engine.Err(2812, $"Could not find stored procedure '{name}'.");
        var proc = procs.GetOrAdd(body, b => ((TSqlScript)Engine.Parse(b)).Batches[0].Statements[0] as ProcedureStatementBody ?? throw Engine.Err(2812, $"Could not find stored procedure '{name}'."));
        var pc = new Ctx { Res = c.Res, Src = body, Depth = c.Depth + 1 };
        var positional = args.TakeWhile(a => a.n == null).Select(a => a.v).ToList();
        if (positional.Count > proc.Parameters.Count) throw Engine.Err(8144, $"Procedure or function {key} has too many arguments specified.");
        foreach (var a in args.Where(a => a.n != null))
            if (!proc.Parameters.Any(p => p.VariableName.Value.Equals(a.n, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(8145, $"{a.n} is not a parameter for procedure {key}.");
        for (int i = 0; i < proc.Parameters.Count; i++)
        {
            var p = proc.Parameters[i]; var t = Tr.TypeOf(p.DataType); var n = p.VariableName.Value;
            object v = i < positional.Count ? positional[i] : args.Where(a => n.Equals(a.n, StringComparison.OrdinalIgnoreCase)).Select(a => a.v).DefaultIfEmpty(Default).First();
            if (v == Default) v = p.Value != null ? Eval(p.Value, pc, out _) : throw Engine.Err(201, $"Procedure or function '{key}' expects parameter '{n}', which was not supplied.");
            object sv;
            try { sv = Store(v, t); } catch (SqlStubException) { throw Engine.Err(8114, $"Error converting data type {(v is string ? "varchar" : "numeric")} to {t.Type}."); }
            pc.Vars[n] = new Var { T = t, V = sv };
        }
        var saved = nocount;
        try { Run(proc.StatementList?.Statements ?? new List<TSqlStatement>(), pc); } finally { nocount = saved; }
        return 0;
    }
}
