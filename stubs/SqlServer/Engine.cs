// Stand-in for Microsoft SQL Server: placeholder engine until Engine*.cs is written.
namespace SqlServerStub;
public static partial class Engine
{
    public static ISession Open(string dataDir, string database) => throw new SqlStubException(4060, "engine not written yet");
}
