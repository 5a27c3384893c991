using System.Net;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// The "site" collection runs against a copy that has not been installed.
    /// </summary>
    [Collection("site")]
    public class SetupTests
    {
        readonly Site site;
        public SetupTests(Site site) { this.site = site; }

        [Fact]
        public void TheSerialStepRefusesThePlaceholderSerial()
        {
            var c = site.Client();
            var html = site.Get(c, "Setup/setup_3.aspx");
            // The page carries this serial, and posting it back must be refused.
            Assert.Contains("SERIAL_PART_A_PLACEHOLDER", html);
            // An image button posts name.x and name.y. Both are sent so WebForms raises its click.
            var answer = site.Post(c, "Setup/setup_3.aspx", html, ("agree.x", "1"), ("agree.y", "1"));
            Assert.Contains("序列号校验错误", answer);
        }

        [Fact]
        public void AnUnreachableDatabaseServerShowsTheWizardsError()
        {
            var c = site.Client();
            var html = site.Get(c, "Setup/setup_4.aspx");
            // Port 1 on loopback isn't the database's port, so the wizard's connection fails.
            var answer = site.Post(c, "Setup/setup_4.aspx", html, ("servername", "127.0.0.1"), ("serverkou", "1"),
                ("datebase", "shop"), ("user", "sa"), ("pass", "x"), ("ImageButton1.x", "1"), ("ImageButton1.y", "1"));
            Assert.DoesNotContain("安装完成", answer);
            // On failure the wizard fills its ERR element instead of showing the finished text.
            Assert.Contains("id=\"ERR\"", answer);
        }
    }

    /// <summary>
    /// The "shop" fixture has already run the wizard. This test checks what the wizard left behind.
    /// </summary>
    [Collection("shop")]
    public class InstallTests
    {
        readonly Shop shop;
        public InstallTests(Shop shop) { this.shop = shop; }

        [Fact]
        public void StepFourInstallsTheDatabaseAndStepFiveOpensTheShop()
        {
            Assert.Contains("安装完成", shop.InstallPage);
            Assert.Contains("DSN", System.IO.File.ReadAllText(System.IO.Path.Combine(shop.Site.WebRoot, "web.config")));
            Assert.True(shop.Site.Sql("select id from lanvoza_shengfen").Rows.Count > 0);
            // every table, procedure and function of the script, and the seed rows (administrator, payment and delivery modes)
            var script = System.IO.File.ReadAllText(System.IO.Path.Combine(shop.Site.WebRoot, "Setup/lanvoza_install.sql"));
            // Multiline lets ^ match at every line start. The capture skips an optional [dbo].
            // prefix and an opening bracket.
            var made = System.Text.RegularExpressions.Regex.Matches(script, @"^CREATE (?:TABLE|PROCEDURE|FUNCTION) (?:\[dbo\]\.)?\[?(\w+)", System.Text.RegularExpressions.RegexOptions.Multiline);
            // More than 70 names is required, so a pattern that matches next to nothing can't pass
            // the loop below.
            Assert.True(made.Count > 70);
            foreach (System.Text.RegularExpressions.Match m in made)
                Assert.Equal(1, shop.Site.Sql("select name from sysobjects where name=@n", ("@n", m.Groups[1].Value)).Rows.Count);
            Assert.Equal("admin", shop.Site.Sql("select userid from lanvoza_adminuser").Rows[0][0]);
            // This is a cross join, so it has rows only if all three tables have rows.
            Assert.True(shop.Site.Sql("select p.id from lanvoza_paymentmode p, lanvoza_delivergoods d, lanvoza_paymentarea a").Rows.Count > 0);
            var r = shop.Site.Client(false).GetAsync(shop.Site.Url("/")).Result;
            // Location is null when there is no redirect, hence ?.
            Assert.NotEqual("/setup/", r.Headers.Location?.ToString());
        }
    }
}
