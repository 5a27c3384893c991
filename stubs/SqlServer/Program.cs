// Stand-in for Microsoft SQL Server: entry point; a TDS server on 127.0.0.1 (--port N, default 1433; --data DIR, default ./data).
using System.Net;
using System.Net.Sockets;
namespace SqlServerStub;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 1433; string data = "./data";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port)) i++;
            else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else { Console.Error.WriteLine("usage: SqlServerStub [--port N] [--data DIR]"); return 2; }
        }
        data = Path.GetFullPath(data); Directory.CreateDirectory(data);
        // Binds to loopback only, while SQL Server can listen on all interfaces.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
        while (true)
        {
            var c = listener.AcceptTcpClient(); c.NoDelay = true;
            new Thread(() => new TdsConnection(c, data).Run()) { IsBackground = true, Name = "tds" }.Start();
        }
    }
}
