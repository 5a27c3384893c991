// Stand-in for Microsoft SQL Server: entry point (placeholder until the TDS front end is written).
namespace SqlServerStub;
public static class Program
{
    public static int Main(string[] args)
    {
        int port = args.Length > 1 && args[0] == "--port" ? int.Parse(args[1]) : 1433;
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port); l.Start();
        while (true) l.AcceptTcpClient().Close();
    }
}
