using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Security;
using Xunit;

namespace Shop.Tests
{
    /// <summary>Customer accounts (register, log in and out, recover password, profile, password, question, addresses),
    /// in the template pages ("DefaultStyle/") and in the old-style root pages ("": setting -1 names style/default).</summary>
    [Collection("accounts")]
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// One site is shared by every test in the "accounts" collection, so each test registers
        /// its own fresh user instead of relying on existing rows.
        /// </summary>
        readonly Site site;
        public AccountTests(Shop shop) { site = shop.Site; }
        /// <summary>
        /// Puts the template pages back after each test, so a test that switched to the root pages
        /// never leaves that setting for the next one.
        /// </summary>
        public void Dispose() => UseStyle("DefaultStyle/");

        /// <summary>
        /// Points setting -1 at the root pages ("default") or the template pages
        /// ("DefaultStyle:1"). It then waits until findpass.aspx shows links of the chosen style,
        /// at most 100 × 200 ms = 20 s. When the file already holds the wanted value, nothing is
        /// written and there is no wait.
        /// </summary>
        void UseStyle(string p)
        {
            var file = Path.Combine(site.WebRoot, "hishopwebset.config");
            var text = File.ReadAllText(file);
            var now = Regex.Replace(text, "key=\"-1\" value=\"[^\"]*\"", "key=\"-1\" value=\"" + (p == "" ? "default" : "DefaultStyle:1") + "\"");
            if (now == text) return;
            site.Write("hishopwebset.config", now);
            var c = site.Client(false);
            for (int i = 0; i < 100 && !site.Get(c, "findpass.aspx").Contains(p == "" ? "style/default/" : "DefaultStyle/findpass.aspx"); i++)
                System.Threading.Thread.Sleep(200);
        }

        /// <summary>
        /// Gives "u" plus 10 hex digits, 11 characters, so every run and every test gets a user id
        /// no earlier row holds.
        /// </summary>
        static string NewName() => "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// The same upper-case hex MD5 the site stores for passwords and answers, so asserts can
        /// compare the stored column directly.
        /// </summary>
        static string Md5(string s) => FormsAuthentication.HashPasswordForStoringInConfigFile(s, "md5");
        string Page(HttpClient c, string path, out string url)
        {
            var r = c.GetAsync(site.Url(path)).Result;
            // The path of the last response, after any redirect the client followed, which is how
            // LoggedIn sees a bounce to the login page.
            url = r.RequestMessage.RequestUri.AbsolutePath;
            return r.Content.ReadAsStringAsync().Result;
        }
        /// <summary>The profile page answers (it sends visitors who are not logged in to the login page).</summary>
        bool LoggedIn(HttpClient c, string p) { Page(c, p + "usermanage_info.aspx", out var url); return url.EndsWith("/usermanage_info.aspx"); }

        /// <summary>
        /// Registration takes two posts. The second is posted against the page the first returned,
        /// and the site shows the new name only once the account exists and is logged in.
        /// </summary>
        HttpClient Register(string p, string user, string pass)
        {
            var c = site.Client();
            var html = site.Post(c, p + "reguser.aspx", site.Get(c, p + "reguser.aspx"), ("reguser_username$userID", user), ("reguser_clicknext$next", "x"));
            html = site.Post(c, p + "reguser2.aspx", html, ("reguser2_pass$pass", pass), ("reguser2_repass$repass", pass),
                ("reguser2_question$question", "pet"), ("reguser2_answer$answer", "cat"), ("reguser2_name$name", "N" + user),
                ("reguser2_sex$RadioButtonList1", "0"), ("reguser2_country$guojia", "中国"), ("reguser2_country$shengfen", "北京市"),
                ("reguser2_country$diqu", "东城区"), ("reguser2_address$dizhi", "Road 1"), ("reguser2_postalcode$youbian", "100000"),
                ("reguser2_phone$phone", "123"), ("reguser2_mail$mail", user + "@example.com"), ("reguser2_click$next2", "x"));
            Assert.Contains("N" + user, html);
            return c;
        }

        /// <summary>Logs in through the login page, typing the check text read off the page's check image (or the given one).</summary>
        string LogIn(HttpClient c, string p, string user, string pass, string code = null)
        {
            // The page is fetched first with the same client, so the check image belongs to this
            // session. Its src is HTML-decoded because the attribute encodes "&".
            var html = site.Get(c, p + "loggin.aspx");
            var src = Regex.Match(html, "id=\"loggin_verify_Image1\" src=\"([^\"]*)\"").Groups[1].Value;
            var gif = c.GetByteArrayAsync(new Uri(new Uri(site.Url(p + "loggin.aspx")), System.Net.WebUtility.HtmlDecode(src))).Result;
            return site.Post(c, p + "loggin.aspx", html, ("loggin_username$loginuserid", user), ("loggin_password$loginpassword", pass),
                ("loggin_verify$TextBox1", code ?? ReadCheckImage(gif)), ("loggin_click$loggin", "登录"));
        }

        /// <summary>Reads the digits of the check image as a person does: each character cell is compared with the
        /// digits drawn the way gif.aspx draws them (Arial 12, blue on white, from (1,1)).</summary>
        static string ReadCheckImage(byte[] gif)
        {
            using (var img = new Bitmap(new MemoryStream(gif)))
            {
                // The image is taken as 12 px per character, so a 48 px wide image reads as 4
                // digits. Only the top 20 rows are compared.
                int w = img.Width, n = w / 12;
                // A pixel counts as ink when its blue exceeds both red and green by more than 100.
                // This keeps the blue digits and drops the white background and any grey noise.
                Func<Bitmap, bool[,]> ink = b => { var m = new bool[w, 20]; for (int x = 0; x < w; x++) for (int y = 0; y < 20; y++) { var k = b.GetPixel(x, y); m[x, y] = k.B - k.R > 100 && k.B - k.G > 100; } return m; };
                var seen = ink(img);
                // Each digit is drawn n times, as a whole code made of that digit would be. Arial
                // digits share one advance width, so the cells line up for every digit.
                var drawn = Enumerable.Range(0, 10).Select(d =>
                {
                    using (var b = new Bitmap(w, 20)) using (var g = Graphics.FromImage(b))
                    { g.Clear(Color.White); g.DrawString(new string((char)('0' + d), n), new Font("Arial", 12), Brushes.Blue, 1, 1); return ink(b); }
                }).ToArray();
                // The columns holding ink in the row of eights; their runs mark where each
                // character cell begins.
                var cols = Enumerable.Range(0, w).Where(x => Enumerable.Range(0, 20).Any(y => drawn[8][x, y])).ToList();
                // The first column of each ink run, one per character. There must be n separate
                // runs, or starts[i + 1] fails.
                var starts = cols.Where((x, i) => i == 0 || cols[i - 1] != x - 1).ToList();
                var text = "";
                for (int i = 0; i < n; i++)
                {
                    // A cell starts one column left of its glyph and runs up to one column left of
                    // the next glyph. The first cell starts at 0 and the last ends at the image
                    // width, so no column is left out.
                    int x0 = i == 0 ? 0 : starts[i] - 1, x1 = i == n - 1 ? w : starts[i + 1] - 1;
                    // The digit whose drawing differs from the image in the fewest pixels of the
                    // cell wins; with equal counts the lower digit is taken.
                    text += Enumerable.Range(0, 10).OrderBy(d => Enumerable.Range(x0, x1 - x0).Sum(x => Enumerable.Range(0, 20).Count(y => seen[x, y] != drawn[d][x, y]))).First();
                }
                return text;
            }
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void RegisterInTwoStepsAndANameTakenIsRefused(string p)
        {
            UseStyle(p);
            var user = NewName();
            Register(p, user, "secret1");
            var row = site.Sql("select pass,question,answer,name from lanvoza_user where userid=@u", ("@u", user)).Rows[0];
            // The password and the answer are stored as MD5, while the question and the name are
            // stored as typed.
            Assert.Equal(new object[] { Md5("secret1"), "pet", Md5("cat"), "N" + user }, row.ItemArray);
            var c = site.Client();
            // Registering a taken name is refused at the first step, before any details are asked
            // for.
            var html = site.Post(c, p + "reguser.aspx", site.Get(c, p + "reguser.aspx"), ("reguser_username$userID", user), ("reguser_clicknext$next", "x"));
            Assert.Contains("该用户名已被注册", html);
        }

        [Fact]
        public void OverseasRegistrationAndProfile()
        {
            UseStyle("");
            var user = NewName();
            var c = site.Client();
            // This form exists only among the root pages, and its fields carry no control prefix.
            var html = site.Post(c, "reguser2_overseas.aspx", site.Get(c, "reguser2_overseas.aspx"), ("userID", user), ("pass", "pw1234"), ("repass", "pw1234"),
                ("name", "Ann"), ("guojia_2", "France"), ("shengfen_2", "IDF"), ("diqu_2", "Paris"), ("dizhi", "Rue 1"), ("youbian", "75001"),
                ("phone", "33"), ("mail", "ann@example.com"), ("sha", "on"), ("next2", "x"));
            Assert.Contains("会员中心", html);
            // This form stores the password as SHA1, unlike the MD5 stored by the other
            // registration pages.
            Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("pw1234", "sha1"), site.Sql("select pass from lanvoza_user where userid=@u", ("@u", user)).Rows[0][0]);
            html = site.Get(c, "usermanage_info_overseas.aspx");
            Assert.Contains("value=\"Paris\"", html);
            html = site.Post(c, "usermanage_info_overseas.aspx", html, ("name", "Ann B"), ("guojia_2", "Italy"), ("shengfen_2", "Lazio"), ("diqu_2", "Rome"),
                ("dizhi", "Via 1"), ("youbian", "00100"), ("phone", "39"), ("mail", "ann@example.it"), ("xiugai", "x"));
            Assert.Contains("修改个人信息成功", html);
            Assert.Equal(new object[] { "Ann B", "Italy", "Rome" }, site.Sql("select name,guojia,diqu from lanvoza_user where userid=@u", ("@u", user)).Rows[0].ItemArray);
            site.Get(c, "usermanage_exit.aspx");
            Assert.False(LoggedIn(c, ""));
            LogIn(c, "", user, "pw1234");
            Assert.True(LoggedIn(c, ""));
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void LogOutThenLogInRefusingWrongPasswordCheckTextAndEmptyName(string p)
        {
            UseStyle(p);
            var user = NewName();
            var c = Register(p, user, "secret1");
            site.Get(c, p + "usermanage_exit.aspx");
            Assert.False(LoggedIn(c, p));
            Assert.Contains("用户名或密码错误", LogIn(c, p, user, "wrong1"));
            // Right name and password with a wrong check text must still be refused.
            Assert.Contains("校验码尚未生成或输入错误", LogIn(c, p, user, "secret1", "x"));
            // The empty name is reported before the password is checked.
            Assert.Contains("请输入用户名和密码", LogIn(c, p, "", "secret1"));
            Assert.False(LoggedIn(c, p));
            LogIn(c, p, user, "secret1");
            Assert.True(LoggedIn(c, p));
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void QuickRegisterOrBuyWithoutRegisteringGoesOnToCheckout(string p)
        {
            UseStyle(p);
            var user = NewName();
            var c = site.Client();
            site.Post(c, p + "speedlogin.aspx", site.Get(c, p + "speedlogin.aspx"), ("speedreguser_userid$userid", user),
                ("speedreguser_pass$pass", "qpw123"), ("speedreguser_repass$repass", "qpw123"), ("speedreguser_click$reguser", "x"));
            Assert.Equal(Md5("qpw123"), site.Sql("select pass from lanvoza_user where userid=@u", ("@u", user)).Rows[0][0]);
            Assert.True(LoggedIn(c, p));
            // Buying without registering still adds one user row, which the count compares.
            var before = site.Sql("select count(*) from lanvoza_user").Rows[0][0];
            var guest = site.Client();
            // Posted by hand so the final URL after redirects can be checked. The form carries all
            // its hidden fields and only the "no registration" button.
            var r = guest.PostAsync(site.Url(p + "speedlogin.aspx"), new FormUrlEncodedContent(
                Hidden(site.Get(guest, p + "speedlogin.aspx")).Concat(new[] { new System.Collections.Generic.KeyValuePair<string, string>("speedreguser_noreg_click$click", "x") }))).Result;
            Assert.EndsWith("viewgwc.aspx", r.RequestMessage.RequestUri.AbsolutePath); // add2order.aspx with an empty cart
            Assert.Equal(Convert.ToInt32(before) + 1, Convert.ToInt32(site.Sql("select count(*) from lanvoza_user").Rows[0][0]));
            Assert.True(LoggedIn(guest, p));
        }
        static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> Hidden(string html) =>
            Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new System.Collections.Generic.KeyValuePair<string, string>(m.Groups[1].Value, System.Net.WebUtility.HtmlDecode(m.Groups[2].Value)));

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void RecoverAPasswordThroughQuestionAndAnswer(string p)
        {
            UseStyle(p);
            var user = NewName();
            Register(p, user, "secret1");
            var c = site.Client();
            var html = site.Post(c, p + "findpass.aspx", site.Get(c, p + "findpass.aspx"), ("findpass_username$userid", user), ("findpass_click$next", "x"));
            Assert.Contains(">pet<", html);
            html = site.Post(c, p + "findpass2.aspx", html, ("findpass2_answer$answer", "dog"), ("findpass2_click$next2", "x"));
            Assert.Contains("答案错误", html);
            // Posted by hand to see the final URL. The new password must be shown on the page,
            // never carried in the query string.
            var r = c.PostAsync(site.Url(p + "findpass2.aspx"), new FormUrlEncodedContent(Hidden(html).Concat(new[] {
                new System.Collections.Generic.KeyValuePair<string, string>("findpass2_answer$answer", "cat"),
                new System.Collections.Generic.KeyValuePair<string, string>("findpass2_click$next2", "x") }))).Result;
            Assert.DoesNotContain("newpass", r.RequestMessage.RequestUri.Query);
            // The new password is taken to be the six digits just before a tag, preceded by some
            // character that is not a digit.
            var newpass = Regex.Match(r.Content.ReadAsStringAsync().Result, "[^\\d](\\d{6})\\s*<").Groups[1].Value;
            LogIn(c, p, user, newpass);
            Assert.True(LoggedIn(c, p));
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void TheUserCentreShowsTheProfileAndAChangeIsSaved(string p)
        {
            UseStyle(p);
            var user = NewName();
            var c = Register(p, user, "secret1");
            Assert.Contains("N" + user, site.Get(c, p + "usermanage.aspx"));
            var html = site.Get(c, p + "usermanage_info.aspx");
            Assert.Contains("value=\"" + user + "@example.com\"", html);
            site.Post(c, p + "usermanage_info.aspx", html, ("reguser2_name$name", "M" + user), ("reguser2_sex$RadioButtonList1", "1"),
                ("reguser2_country$guojia", "中国"), ("reguser2_country$shengfen", "北京市"), ("reguser2_country$diqu", "东城区"),
                ("reguser2_address$dizhi", "Road 9"), ("reguser2_postalcode$youbian", "100001"), ("reguser2_phone$phone", "999"),
                ("reguser2_mail$mail", "m@example.com"), ("usermanage_info_click$xiugai", "x"));
            Assert.Equal(new object[] { "M" + user, "Road 9", "999", "m@example.com" }, site.Sql("select name,dizhi,tel,mail from lanvoza_user where userid=@u", ("@u", user)).Rows[0].ItemArray);
            Assert.Contains("M" + user, site.Get(c, p + "usermanage.aspx"));
            Assert.Contains("value=\"1\" checked=\"checked\"", site.Get(c, p + "usermanage_info.aspx")); // the sex kept, so a later change keeps it
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void ChangePasswordThenSecurityQuestion(string p)
        {
            UseStyle(p);
            var user = NewName();
            var c = Register(p, user, "secret1");
            string ChangePass(string old, string pass, string again) => site.Post(c, p + "usermanage_changepass.aspx", site.Get(c, p + "usermanage_changepass.aspx"),
                ("usermanage_changepass_oldpass$oldpass", old), ("usermanage_changepass_newpass$pass", pass), ("usermanage_changepass_renewpass$repass", again), ("usermanage_changepass_click$clickchangepass", "x"));
            Assert.Contains("原密码错误", ChangePass("wrong1", "newpw1", "newpw1"));
            Assert.Contains("两次输入的密码不一致", ChangePass("secret1", "newpw1", "newpw2"));
            Assert.Contains("密码修改成功", ChangePass("secret1", "newpw1", "newpw1"));
            site.Get(c, p + "usermanage_exit.aspx");
            // After the change the old password must fail, so the new one is the only one that
            // works.
            Assert.Contains("用户名或密码错误", LogIn(c, p, user, "secret1"));
            LogIn(c, p, user, "newpw1");
            Assert.True(LoggedIn(c, p));
            string ChangeQuest(string old) => site.Post(c, p + "usermanage_changequest.aspx", site.Get(c, p + "usermanage_changequest.aspx"),
                ("usermanage_changequest_oldanswer$oldanswer", old), ("usermanage_changequest_question$question", "city"), ("usermanage_changequest_newanswer$answer", "rome"), ("usermanage_changequest_click$clickchangerequest", "x"));
            Assert.Contains("原答案错误", ChangeQuest("dog"));
            Assert.Contains("密码提示问题修改成功", ChangeQuest("cat"));
            // The new answer is stored as MD5, while the question is stored as typed.
            Assert.Equal(new object[] { "city", Md5("rome") }, site.Sql("select question,answer from lanvoza_user where userid=@u", ("@u", user)).Rows[0].ItemArray);
        }

        [Theory, InlineData("DefaultStyle/"), InlineData("")]
        public void AConsigneeAddressIsAddedAndListed(string p)
        {
            UseStyle(p);
            var user = NewName();
            var c = Register(p, user, "secret1");
            var html = site.Post(c, p + "usermanage_moreconsignee.aspx", site.Get(c, p + "usermanage_moreconsignee.aspx"),
                ("usermanage_moreconsignee_name$name", "Mary"), ("usermanage_moreconsignee_postalcode$youbian", "200000"), ("usermanage_moreconsignee_tel$tel", "5551234"),
                ("usermanage_moreconsignee_mail$mail", "mary@example.com"), ("usermanage_moreconsignee_address$address", "No 5 Lane"), ("usermanage_moreconsignee_click$addconsignee", "x"));
            Assert.Contains("收货人添加成功", html);
            Assert.Equal("Mary", site.Sql("select name from lanvoza_usermore where userid=@u", ("@u", user)).Rows[0][0]);
            // Whitespace is collapsed so the listed fields can be matched in order across line
            // breaks.
            Assert.Matches("Mary.*200000.*5551234.*mary@example.com.*No 5 Lane", Regex.Replace(site.Get(c, p + "usermanage_moreconsignee.aspx"), "\\s+", " "));
        }
    }
}
