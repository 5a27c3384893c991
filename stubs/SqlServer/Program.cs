// Stand-in for Microsoft SQL Server: entry point (placeholder until the TDS front end is written).
namespace SqlServerStub;
public static class Program { public static int Main(string[] args) => 0; }
