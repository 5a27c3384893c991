using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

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
            var ports = FreePorts(3);
            Port = ports[0]; SqlPort = ports[1]; fcgiPort = ports[2];
            Start();
        }
        readonly int fcgiPort;
        void Start() => Run(Path.Combine(Root, "start.sh"), "", ("WEBROOT", WebRoot), ("RUN_DIR", RunDir), ("SHOP_PORT", Port.ToString()), ("SQL_PORT", SqlPort.ToString()), ("FCGI_PORT", fcgiPort.ToString()));
        /// <summary>Stops and starts the shop again on the same copy and ports.</summary>
        // the SQL stand-in starts afresh too: pooled connections to the old one are dropped
        public void Restart() { Run(Path.Combine(Root, "stop.sh"), "", ("RUN_DIR", RunDir)); System.Data.SqlClient.SqlConnection.ClearAllPools(); Start(); }
        public string Url(string path) => "http://127.0.0.1:" + Port + "/" + path.TrimStart('/');
        public HttpClient Client(bool follow = true)
        {
            var c = new HttpClient(new HangCheck(this) { InnerHandler = new HttpClientHandler { AllowAutoRedirect = follow, CookieContainer = new CookieContainer() } }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
            c.DefaultRequestHeaders.Add("Accept-Language", "zh-CN");
            return c;
        }
        public string Get(HttpClient c, string path) => c.GetStringAsync(Url(path)).Result;

        /// <summary>Posts a WebForms form back: the hidden fields of the page's html plus the given fields.</summary>
        public string Post(HttpClient c, string path, string html, params (string, string)[] fields)
        {
            var form = new System.Collections.Generic.Dictionary<string, string>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = System.Text.RegularExpressions.Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                var value = System.Text.RegularExpressions.Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
                if (name != "") form[name] = WebUtility.HtmlDecode(value);
            }
            foreach (var (k, v) in fields) form[k] = v;
            return c.PostAsync(Url(path), new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Writes a file into the running shop's web root. Mono's System.Web deadlocks when its file watcher reports a
        /// change while a page compiles, so a new file is moved in whole (nothing watches it yet) and a changed one is given
        /// time to be reported before the next request.</summary>
        public void Write(string path, string text, System.Text.Encoding encoding = null)
        {
            var file = Path.Combine(WebRoot, path);
            bool existed = File.Exists(file);
            var temp = Path.Combine(Path.GetDirectoryName(WebRoot), Guid.NewGuid().ToString("N"));
            File.WriteAllText(temp, text, encoding ?? new System.Text.UTF8Encoding(false));
            if (existed) File.Delete(file);
            File.Move(temp, file);
            if (existed) Settle();
        }
        /// <summary>Waits until Mono's polling file watcher (every 750 ms) has reported the files the tests or the shop changed.</summary>
        public void Settle() => System.Threading.Thread.Sleep(2500);

        /// <summary>Fails a request to a shop that stopped answering, and restarts the shop for the next test.</summary>
        sealed class HangCheck : DelegatingHandler
        {
            readonly Site site;
            public HangCheck(Site site) { this.site = site; }
            protected override async System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken token)
            {
                var send = base.SendAsync(request, token);
                double cpu = site.Cpu();
                for (int waited = 10, idle = 0; ; waited += 10)
                {
                    string why = null;
                    if (await System.Threading.Tasks.Task.WhenAny(send, System.Threading.Tasks.Task.Delay(10000)).ConfigureAwait(false) == send)
                    {
                        var r = await send.ConfigureAwait(false);
                        if (r.StatusCode != HttpStatusCode.GatewayTimeout) return r;
                        why = "no answer before the gateway's timeout (300 s)";
                    }
                    else
                    {
                        // a compile or a page at work takes the CPU; a hung server only polls its files
                        double now = site.Cpu();
                        idle = now - cpu < 3 ? idle + 1 : 0;
                        cpu = now;
                        if (idle >= 2 && waited >= 30) why = "it works on nothing, " + site.Diagnosis();
                        else if (waited >= 300) why = "no answer in 300 s";
                    }
                    if (why == null) continue;
                    site.Restart();
                    throw new ShopHungException("The shop hung on " + request.RequestUri.PathAndQuery + ": " + why + "; it was restarted for the next test.");
                }
            }
        }
        /// <summary>Seconds of CPU used so far by the Mono server and what it started (the compiler), and by the SQL stand-in.</summary>
        double Cpu()
        {
            var procs = new System.Collections.Generic.Dictionary<string, (string parent, long ticks)>();
            foreach (var dir in Directory.GetDirectories("/proc"))
                try
                {
                    var stat = File.ReadAllText(Path.Combine(dir, "stat"));
                    var f = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                    procs[Path.GetFileName(dir)] = (f[1], long.Parse(f[11]) + long.Parse(f[12]) + long.Parse(f[13]) + long.Parse(f[14]));
                }
                catch (Exception) { } // not a process, or it has ended
            var ours = new System.Collections.Generic.HashSet<string> { File.ReadAllText(Path.Combine(RunDir, "fastcgi.pid")).Trim(), File.ReadAllText(Path.Combine(RunDir, "sql.pid")).Trim() };
            for (int n = 0; n != ours.Count;) { n = ours.Count; foreach (var p in procs) if (ours.Contains(p.Value.parent)) ours.Add(p.Key); }
            long sum = 0;
            foreach (var p in ours) if (procs.ContainsKey(p)) sum += procs[p].ticks;
            return sum / 100.0;
        }
        /// <summary>What a thread dump of the hung Mono server shows (a dump can break a request in progress, so only a hung one is asked).</summary>
        string Diagnosis()
        {
            var log = Path.Combine(RunDir, "logs", "fastcgi.log");
            long from = new FileInfo(log).Length;
            Run("kill", "-QUIT " + File.ReadAllText(Path.Combine(RunDir, "fastcgi.pid")).Trim());
            System.Threading.Thread.Sleep(2000);
            string dump;
            using (var f = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { f.Seek(from, SeekOrigin.Begin); dump = new StreamReader(f).ReadToEnd(); }
            // a thread waiting to drop a changed page from the build cache, while holding the cache and the file watcher
            if (dump.Contains("BuildManager.OnVirtualPathChanged")) return "Mono's System.Web deadlocked (a file watcher's change against a page compile; thread dump in fastcgi.log)";
            return dump.Contains("System.Web.") ? "its thread dump shows a request at a stop (fastcgi.log)" : "no thread of it is in a request: the Mono server dropped it (thread dump in fastcgi.log)";
        }

        /// <summary>Runs SQL against the shop's database (the DSN the install wizard wrote into the copy's web.config).</summary>
        public System.Data.DataTable Sql(string sql, params (string, object)[] ps)
        {
            var dsn = System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(WebRoot, "web.config")), "key=\"DSN\" value=\"([^\"]*)\"").Groups[1].Value;
            using (var conn = new System.Data.SqlClient.SqlConnection(dsn))
            {
                var t = new System.Data.DataTable();
                var cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                foreach (var (k, v) in ps) cmd.Parameters.AddWithValue(k, v);
                new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(t);
                return t;
            }
        }

        public void Dispose() { Run(Path.Combine(Root, "stop.sh"), "", ("RUN_DIR", RunDir)); Directory.Delete(Path.GetDirectoryName(WebRoot), true); }

        static string FindRoot()
        {
            var d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d);
            return d;
        }
        /// <summary>Ports the system has free, all different (the listeners are held until all are picked).</summary>
        static int[] FreePorts(int n)
        {
            var ls = new System.Net.Sockets.TcpListener[n];
            for (int i = 0; i < n; i++) { ls[i] = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0); ls[i].Start(); }
            var ps = Array.ConvertAll(ls, l => ((IPEndPoint)l.LocalEndpoint).Port);
            foreach (var l in ls) l.Stop();
            return ps;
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

    public sealed class ShopHungException : Exception { public ShopHungException(string message) : base(message) { } }

    /// <summary>The shop installed through its own wizard (step 4 with the stand-in's address, then step 5).</summary>
    public sealed class Shop : IDisposable
    {
        public readonly Site Site = new Site();
        public readonly string InstallPage;
        public Shop()
        {
            var c = Site.Client();
            var html = Site.Get(c, "Setup/setup_4.aspx");
            InstallPage = Site.Post(c, "Setup/setup_4.aspx", html, ("servername", "127.0.0.1"), ("serverkou", Site.SqlPort.ToString()),
                ("datebase", "shop"), ("user", "sa"), ("pass", "x"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            // the wizard's web.config write restarts the application when the polling watcher sees it; a fresh start doesn't wait on that
            Site.Restart();
        }
        public void Dispose() => Site.Dispose();
    }

    [CollectionDefinition("shop")] public class ShopCollection : ICollectionFixture<Shop> { }
    /// <summary>Tests that change the shop's settings, style or web.config get installed shops of their own.</summary>
    [CollectionDefinition("backoffice")] public class BackOfficeCollection : ICollectionFixture<Shop> { }
    [CollectionDefinition("accounts")] public class AccountCollection : ICollectionFixture<Shop> { }

    [CollectionDefinition("site")] public class SiteCollection : ICollectionFixture<Site> { }
}
