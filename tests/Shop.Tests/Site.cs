using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Shop.Tests
{
    /// <summary>The shop started by start.sh on a scratch copy of the web root, with its own ports and run folder.</summary>
    public sealed class Site : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string WebRoot, RunDir;
        public readonly int Port, SqlPort;
        public Site()
        {
            var scratch = Path.Combine(Path.GetTempPath(), "shoptest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            WebRoot = Path.Combine(scratch, "web"); RunDir = Path.Combine(scratch, "run");
            Directory.CreateDirectory(scratch);
            Run("cp", "-a " + Path.Combine(Root, "001_lanvozaNET/src") + " " + WebRoot);
            Port = FreePort(); SqlPort = FreePort();
            Run(Path.Combine(Root, "start.sh"), "", ("WEBROOT", WebRoot), ("RUN_DIR", RunDir), ("SHOP_PORT", Port.ToString()), ("SQL_PORT", SqlPort.ToString()), ("FCGI_PORT", FreePort().ToString()));
        }
        public string Url(string path) => "http://127.0.0.1:" + Port + "/" + path.TrimStart('/');
        public HttpClient Client(bool follow = true)
        {
            var c = new HttpClient(new HttpClientHandler { AllowAutoRedirect = follow, CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(120) };
            c.DefaultRequestHeaders.Add("Accept-Language", "zh-CN");
            return c;
        }
        public void Dispose() { Run(Path.Combine(Root, "stop.sh"), "", ("RUN_DIR", RunDir)); }

        static string FindRoot()
        {
            var d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d);
            return d;
        }
        static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0); l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop(); return p;
        }
        public static string Run(string file, string args, params (string, string)[] env)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var (k, v) in env) psi.EnvironmentVariables[k] = v;
            using (var p = Process.Start(psi))
            {
                string o = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(file + " failed: " + o);
                return o;
            }
        }
    }

    [CollectionDefinition("site")] public class SiteCollection : ICollectionFixture<Site> { }
}
