// Stand-in for Microsoft SQL Server: the contract between the TDS front end (Tds*.cs) and the SQLite engine (Engine*.cs).
namespace SqlServerStub;

/// <summary>A parameter of an RPC / sp_executesql call; Name keeps its '@'. Value is a .NET value or DBNull.</summary>
public sealed class SqlParam { public string Name; public object Value; public string SqlType; }

/// <summary>A result column; SqlType is the SQL Server type name the schema declares (int, bigint, smallint, tinyint, bit, float, real, money, decimal, datetime, nvarchar, varchar, ntext, text, image ...).</summary>
public sealed class ResultColumn { public string Name; public string SqlType; public int Size; public byte Precision; public byte Scale; }

/// <summary>One outcome of a statement: a rowset (Columns != null) or a row count (RowsAffected >= 0), or both null/-1 for statements that return nothing.
/// Row values: int, long, short, byte, bool, double, float, decimal, DateTime, string, byte[] or DBNull.</summary>
public sealed class StatementResult { public List<ResultColumn> Columns; public List<object[]> Rows; public int RowsAffected = -1; }

/// <summary>A SQL error to send back as a TDS ERROR token.</summary>
public sealed class SqlStubException : Exception { public int Number; public SqlStubException(int number, string message) : base(message) { Number = number; } }

/// <summary>One client connection. All methods throw SqlStubException on SQL errors.</summary>
public interface ISession : IDisposable
{
    string Database { get; }
    /// <summary>USE / initial catalog; creates nothing.</summary>
    void ChangeDatabase(string name);
    /// <summary>Runs a T-SQL batch (several statements, no semicolons needed) with optional parameters.</summary>
    List<StatementResult> ExecuteBatch(string sql, IList<SqlParam> parameters);
    /// <summary>Runs a stored procedure by name (RPC with a proc name).</summary>
    List<StatementResult> ExecuteProcedure(string name, IList<SqlParam> parameters);
    void BeginTransaction();
    void CommitTransaction();
    void RollbackTransaction();
    bool InTransaction { get; }
}

// The engine (Engine*.cs) provides: public static partial class Engine { public static ISession Open(string dataDir, string database); }
// dataDir holds one SQLite file per database (<name>.db); "master" always exists; CREATE DATABASE makes a new file.
