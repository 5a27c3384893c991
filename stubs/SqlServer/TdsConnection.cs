// Stand-in for Microsoft SQL Server: one TDS 7.x client connection (PRELOGIN, LOGIN7, SQL batch, RPC, transaction manager, attention).
using System.Net.Sockets;
using System.Text;
namespace SqlServerStub;

sealed class TdsConnection
{
    const string ServerName = "SQLSTUB";
    const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
    const int TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
    static long txSeq;
    static readonly bool Trace = Environment.GetEnvironmentVariable("TDS_TRACE") == "1";
    readonly TcpClient client; readonly Stream net; readonly TdsOut o; readonly string dataDir;
    ISession session; string loginDb; long txId;

    public TdsConnection(TcpClient c, string dataDir) { client = c; net = c.GetStream(); o = new TdsOut(net); this.dataDir = dataDir; }

    public void Run()
    {
        try
        {
            for (TdsMessage m; (m = TdsPackets.Read(net)) != null;)
            {
                if (Trace) Console.Error.WriteLine($"tds: message type {m.Type} status {m.Status} length {m.Data.Length}");
                if (m.Type == 0x12) { PreLogin(); continue; }
                if (m.Type == 0x10) { if (!Login(m.Data)) return; continue; }
                if (session == null) return;
                if ((m.Status & 0x18) != 0 && m.Type is 1 or 3 or 14) Reset((m.Status & 0x08) != 0);
                switch (m.Type)
                {
                    case 1: Batch(m.Data); break;
                    case 3: Rpc(m.Data); break;
                    case 14: Tm(m.Data); break;
                    case 6: Done(TokDone, DoneAttn, 0, 0); o.End(); break;
                    default: Console.Error.WriteLine($"tds: unsupported message type {m.Type}"); return;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("tds: " + e); }
        finally { try { session?.Dispose(); } catch (Exception e) { Console.Error.WriteLine("tds: " + e.Message); } client.Dispose(); }
    }

    /// <summary>
    /// Every PRELOGIN gets the same answer, whatever the client sent: encryption not supported and
    /// MARS off. SQL Server negotiates both.
    /// </summary>
    void PreLogin()
    {
        // VERSION(6) ENCRYPTION(1)=NOT_SUP INSTOPT(1)=0 MARS(1)=0
        byte[][] opts = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] ids = { 0, 1, 2, 4 };
        int off = ids.Length * 5 + 1;
        for (int i = 0; i < ids.Length; i++) { o.U8(ids[i]); o.U8(off >> 8); o.U8(off); o.U8(0); o.U8(opts[i].Length); off += opts[i].Length; }
        o.U8(0xFF);
        foreach (var b in opts) o.Bytes(b);
        o.End();
    }

    bool Login(byte[] d)
    {
        var r = new TdsIn(d);
        string F(int at) { r.P = at; int ib = r.U16(), cc = r.U16(); return ib + cc * 2 <= d.Length ? Encoding.Unicode.GetString(d, ib, cc * 2) : ""; }
        r.P = 4; uint ver = (uint)r.I32(); int pkt = r.I32();
        // The password is never checked, so any user gets in if the database opens. SQL Server
        // authenticates the login.
        string user = F(40), db = F(68);
        if (db == "") db = "master";
        pkt = pkt == 0 ? 4096 : Math.Clamp(pkt, 512, 32767);
        try { session = Engine.Open(dataDir, db); }
        catch (Exception e)
        {
            Console.Error.WriteLine($"tds: open database {db}: {e.Message}");
            Error(4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.", "");
            Error(18456, 14, $"Login failed for user '{user}'.", "");
            Done(TokDone, DoneError, 0, 0); o.End();
            return false;
        }
        loginDb = session.Database ?? db;
        EnvStr(1, loginDb, "master");
        EnvBytes(7, TdsColumn.Collation, null);
        EnvStr(2, "us_english", "");
        o.U8(0xAD); int mk = o.Mark(); o.U8(1);
        uint v = ver >= 0x74000004 ? 0x74000004u : ver >= 0x730B0003 ? 0x730B0003u : ver >= 0x730A0003 ? 0x730A0003u : 0x72090002u;
        o.U8((int)(v >> 24)); o.U8((int)(v >> 16)); o.U8((int)(v >> 8)); o.U8((int)v);
        o.BVarChar("Microsoft SQL Server"); o.U8(11); o.U8(0); o.U8(0x08); o.U8(0x34); o.Patch(mk);
        EnvStr(4, pkt.ToString(), "4096");
        Done(TokDone, 0, 0, 0); o.End();
        o.PacketSize = pkt;
        return true;
    }

    void Reset(bool tran)
    {
        if (tran && session.InTransaction) { try { session.RollbackTransaction(); } catch (Exception e) { Console.Error.WriteLine("tds: reset rollback: " + e.Message); } txId = 0; }
        EnvBytes(18, null, null);
        if (!string.Equals(session.Database, loginDb, StringComparison.OrdinalIgnoreCase))
        {
            string old = session.Database;
            try { session.ChangeDatabase(loginDb); EnvStr(1, loginDb, old); } catch (Exception e) { Console.Error.WriteLine("tds: reset database: " + e.Message); }
        }
    }

    void Batch(byte[] d)
    {
        var r = new TdsIn(d); r.SkipAllHeaders();
        string sql = r.Str((d.Length - r.P) / 2);
        Execute(() => session.ExecuteBatch(sql, null), false, "", true);
        o.End();
    }

    static readonly string[] ProcIds = { null, "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec", "sp_cursorunprepare",
        "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql", "sp_prepare", "sp_execute", "sp_prepexec", "sp_prepexecrpc", "sp_unprepare" };

    void Rpc(byte[] d)
    {
        var r = new TdsIn(d); r.SkipAllHeaders();
        while (r.More)
        {
            string name; var ps = new List<SqlParam>(); bool last;
            try
            {
                int nl = r.U16();
                if (nl == 0xFFFF) { int id = r.U16(); name = id < ProcIds.Length ? ProcIds[id] : "proc#" + id; } else name = r.Str(nl);
                r.U16(); // option flags
                while (r.More && r.D[r.P] is not (0x80 or 0xFF or 0xFE)) ps.Add(TdsParamReader.Read(r));
                if (r.More) r.P++;
                last = !r.More;
            }
            catch (Exception e)
            {
                Error(e, "");
                Done(TokDoneProc, DoneError, 0, 0); o.End(); return;
            }
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = ps.Count > 0 ? ps[0].Value as string : null;
                var args = ps.Skip(2).ToList();
                Execute(() => sql == null ? throw new SqlStubException(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.") : session.ExecuteBatch(sql, args), true, "sp_executesql", last);
            }
            else Execute(() => session.ExecuteProcedure(name, ps), true, name, last);
        }
        o.End();
    }

    /// <summary>Runs one batch or RPC and writes its results; the last DONE(PROC) has no MORE bit when last.</summary>
    void Execute(Func<List<StatementResult>> run, bool rpc, string proc, bool last)
    {
        bool wasTx = session.InTransaction; string db = session.Database; List<StatementResult> res;
        int pend = -1, pendCmd = 0; long pendCount = 0;
        void Flush() { if (pend >= 0) Done(rpc ? TokDoneInProc : TokDone, pend | DoneMore, pendCmd, pendCount); pend = -1; }
        void Fail(Exception e)
        {
            Flush(); TxChange(wasTx, true); DbChange(db); Error(e, proc);
            Done(rpc ? TokDoneProc : TokDone, DoneError | (last ? 0 : DoneMore), 0, 0);
        }
        try { res = run() ?? new List<StatementResult>(); }
        catch (Exception e) { Fail(e); return; }
        foreach (var st in res)
        {
            try
            {
                if (st.Columns is { Count: > 0 })
                {
                    var rows = st.Rows ?? new List<object[]>();
                    var cols = TdsColumn.Plan(st.Columns, ref rows);
                    Flush();
                    o.U8(0x81); o.U16(cols.Length);
                    foreach (var c in cols) c.WriteMeta(o);
                    foreach (var row in rows)
                    {
                        o.U8(0xD1);
                        for (int i = 0; i < cols.Length; i++) cols[i].WriteValue(o, i < row.Length ? row[i] : null);
                        o.Pump();
                    }
                    pend = DoneCount; pendCmd = 0xC1; pendCount = rows.Count;
                }
                else if (st.RowsAffected >= 0) { Flush(); pend = DoneCount; pendCmd = 0xC3; pendCount = st.RowsAffected; }
            }
            catch (Exception e) { Fail(e); return; }
        }
        TxChange(wasTx, false); DbChange(db);
        // The return status is always 0 and no output parameter values are sent. SQL Server sends
        // the procedure's return value and its output parameters.
        if (rpc) { Flush(); o.U8(0x79); o.I32(0); Done(TokDoneProc, last ? 0 : DoneMore, 0, 0); }
        else if (pend >= 0) Done(TokDone, pend | (last ? 0 : DoneMore), pendCmd, pendCount);
        else Done(TokDone, last ? 0 : DoneMore, 0, 0);
    }

    /// <summary>Tells the client when a batch began or ended a transaction itself.</summary>
    void TxChange(bool wasTx, bool failed)
    {
        bool now = session.InTransaction;
        if (!wasTx && now) { txId = Interlocked.Increment(ref txSeq); EnvBytes(8, BitConverter.GetBytes(txId), null); }
        else if (wasTx && !now) { EnvBytes(failed ? 10 : 9, null, BitConverter.GetBytes(txId)); txId = 0; }
    }

    void DbChange(string old) { if (session.Database != old) EnvStr(1, session.Database, old); }

    void Tm(byte[] d)
    {
        var r = new TdsIn(d); r.SkipAllHeaders();
        int req = r.U16();
        try
        {
            switch (req)
            {
                case 5: Begin(); break;
                case 7: case 8:
                    {
                        string name = r.More ? r.BVarChar() : ""; int flags = r.More ? r.U8() : 0;
                        if (name != "" && req == 8) throw new SqlStubException(50000, "ROLLBACK TRANSACTION to a savepoint is not supported by this server.");
                        if (req == 7) session.CommitTransaction(); else session.RollbackTransaction();
                        EnvBytes(req == 7 ? 9 : 10, null, BitConverter.GetBytes(txId)); txId = 0;
                        if ((flags & 1) != 0) Begin();
                        break;
                    }
                default: throw new SqlStubException(50000, $"Transaction manager request {req} is not supported by this server.");
            }
            Done(TokDone, 0, 0, 0);
        }
        catch (Exception e) { Error(e, ""); Done(TokDone, DoneError, 0, 0); }
        o.End();
    }
    void Begin() { session.BeginTransaction(); txId = Interlocked.Increment(ref txSeq); EnvBytes(8, BitConverter.GetBytes(txId), null); }

    void Done(int tok, int status, int cmd, long count) { o.U8(tok); o.U16(status); o.U16(cmd); o.I64(count); }
    void EnvStr(int type, string nv, string ov) { o.U8(0xE3); int mk = o.Mark(); o.U8(type); o.BVarChar(nv); o.BVarChar(ov); o.Patch(mk); }
    void EnvBytes(int type, byte[] nv, byte[] ov)
    {
        o.U8(0xE3); int mk = o.Mark(); o.U8(type);
        o.U8(nv?.Length ?? 0); if (nv != null) o.Bytes(nv);
        o.U8(ov?.Length ?? 0); if (ov != null) o.Bytes(ov);
        o.Patch(mk);
    }
    void Error(Exception e, string proc)
    {
        if (e is SqlStubException s) Error(s.Number, 16, s.Message, proc);
        else { Console.Error.WriteLine("tds: " + e); Error(50000, 16, e.Message, proc); }
    }
    void Error(int number, int cls, string msg, string proc)
    {
        msg ??= ""; if (msg.Length > 4000) msg = msg[..4000];
        o.U8(0xAA); int mk = o.Mark();
        // State and line number are always 1. SQL Server reports the real ones.
        o.I32(number); o.U8(1); o.U8(cls); o.USVarChar(msg); o.BVarChar(ServerName); o.BVarChar(proc); o.I32(1);
        o.Patch(mk);
    }
}
