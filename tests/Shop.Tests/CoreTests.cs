using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Shop.Tests
{
    /// <summary>The SQL stand-in under shopfanction, the order hash and the order page's id check, and the stand-ins for mail, the delivery formula and the licence server, each through its caller.</summary>
    [Collection("shop")]
    public class CoreTests
    {
        /// <summary>
        /// This is the Shop shared by the "shop" collection. Rows written here stay for later
        /// tests, so names are made unique per run.
        /// </summary>
        readonly Shop shop;
        Site S => shop.Site;
        public CoreTests(Shop shop) { this.shop = shop; }

        // Runs inside the shop (a page in the scratch web root), so shopfanction reads DSN from the web.config
        // the wizard wrote, as every page does. ASCII only (markup is read as gb2312): the goods name is a C# escape.
        const string JobPage = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
protected void Page_Load(object o, EventArgs e)
{
    var f = new lanvoza.NET.shop.shopfanction();
    string sid = Session.SessionID, name = ""\u6838\u5fc3\u5546\u54c1"";
    // hishopadministrator/addgoods2.cs
    string goodsid = f.fantionGetvalue(""insert into lanvoza_goods (goodsno,goodsname,goodstypeid,goodstype2id,goodstype3id,goodsimage,goodsinc,goodssupplier,themoney,goodsmoney,goodsmoney2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney,goodsadio,goodstext,goodstext2,visible,goodstime,goodstop,goodsbigimage,goodstexttype,stocknum,heft,goodskind) values ('c1','"" + name + ""',0,0,0,'','','',50,120.00,99.50,95.00,90.00,85.00,80.00,8.3,'','','1',getdate(),'0','',0,10,0,1)  select @@identity"");
    // Newindex/viewgoods_basic.ascx.cs
    var dr = f.fanctiondatareader(""select * from lanvoza_goods where goodsid="" + goodsid);
    dr.Read();
    Response.Write(""goods="" + (bool)dr[""visible""] + "","" + (decimal)dr[""goodsmoney2""] + "","" + (dr[""goodsname""].ToString() == name) + ""\n"");
    dr.Close();
    // gwc/shopgwc.cs addgoodstogwc and upgoodstogwc
    string gwcid = f.fantionGetvalue(""insert into lanvoza_gwc (sessionid,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,addtime,gwctype,islipin,thetext) values ('"" + sid + ""','"" + goodsid + ""','"" + name + ""',120,99.5,1,99.5,getdate(),0,0,'')  select @@identity"");
    f.fanctiondatabase(""UPDATE lanvoza_gwc set goodsnum=2,totalmoney=199 where id="" + gwcid);
    // Newindex/add2order_click.ascx.cs
    string orderid = f.fantionGetvalue(""Lanvoza_CreatOrder 'coreuser',199,10,0,0,209,0,0,'',1,1,1,1,0,0,'"" + sid + ""','','0'"");
    // hishoporder.cs lanvoza_set_orderstat
    dr = f.fanctiondatareader(""select t1.state,t1.countmoney,t1.userid,t1.paymentmode,t2.type,t3.id,t1.type from lanvoza_order t1 left join lanvoza_paymentmode t2 on t2.id=t1.paymentmode left join lanvoza_user t3 on t3.userid=t1.userid  where t1.id="" + orderid);
    dr.Read();
    Response.Write(""order="" + (float)dr.GetDouble(0) + "","" + dr.GetDecimal(1) + "","" + dr.GetString(2) + ""\n"");
    dr.Close();
    foreach (System.Data.DataRow r in f.fanctiondataset(""select goodsid,goodsnum,totalmoney,agentonemoney from lanvoza_orderitem where orderid="" + orderid).Tables[0].Rows)
        Response.Write(""item="" + (r[""goodsid""].ToString() == goodsid) + "","" + r[""goodsnum""] + "","" + (decimal)r[""totalmoney""] + "","" + (decimal)r[""agentonemoney""] + ""\n"");
    // Global.asax.cs Session_End
    Response.Write(""clean="" + f.fanctiondatabase(""Lanvoza_CleanGwc '"" + sid + ""'"") + "","" + f.fantionGetvalue(""select count(*) from lanvoza_gwc where sessionid='"" + sid + ""'"") + ""\n"");
}
</script>";

        [Fact]
        public void TheBuyingJobsSqlRunsThroughShopfanction()
        {
            // CreateDirectory does nothing when the folder exists, so reruns work.
            Directory.CreateDirectory(Path.Combine(S.WebRoot, "coretest"));
            S.Write("coretest/job.aspx", JobPage);
            var lines = S.Get(S.Client(), "coretest/job.aspx").Split('\n');
            // Blank lines come from the final "\n" and are dropped. The order total is 209 = 199
            // for the two goods + 10 delivery, and decimals print with four places (99.5000).
            // After the clean-up no cart rows are left for the session.
            Assert.Equal(new[] { "goods=True,99.5000,True", "order=0,209.0000,coreuser", "item=True,2,199.0000,90.0000", "clean=ok,0" }, lines.Where(l => l != "").ToArray());
        }

        /// <summary>A logged-in client through the quick registration of speedlogin.aspx.</summary>
        (System.Net.Http.HttpClient, string) Member()
        {
            var c = S.Client(false);
            // Ten hex digits of a new Guid give a user name that no earlier run or call has taken.
            var u = "c" + Guid.NewGuid().ToString("N").Substring(0, 10);
            S.Post(c, "DefaultStyle/speedlogin.aspx", S.Get(c, "DefaultStyle/speedlogin.aspx"), ("speedreguser_userid$userid", u),
                ("speedreguser_pass$pass", "pw1234"), ("speedreguser_repass$repass", "pw1234"), ("speedreguser_click$reguser", "x"));
            return (c, u);
        }

        [Fact]
        public void AnOrderPassesItsCheckUntilItsTotalIsChanged()
        {
            var (c, u) = Member();
            var page = S.Get(c, "DefaultStyle/usermanage_addadvance.aspx");
            S.Post(c, "DefaultStyle/usermanage_addadvance.aspx", page, ("add2order_paymentarea$paymentarea", "1"), ("add2order_paymentmode$paymentmode", "1"),
                ("usermanage_advance_addadvance_money$TextBox1", "100"), ("usermanage_advance_addadvance$Button1", "x"));
            // The user is new, so the advance payment is the only order in its name.
            var id = S.Sql("select id from lanvoza_order where userid=@u", ("@u", u)).Rows[0][0].ToString();
            Assert.Contains("订单校验通过", S.Get(c, "DefaultStyle/vieworder.aspx?orderid=" + id));
            // Lowering the stored total by 99 after the check was made must make the check fail.
            S.Sql("update lanvoza_order set countmoney=countmoney-99 where id=@id", ("@id", int.Parse(id)));
            var tampered = S.Get(c, "DefaultStyle/vieworder.aspx?orderid=" + id);
            Assert.Contains("订单校验失败", tampered);
            Assert.DoesNotContain("订单校验通过", tampered);
        }

        [Fact]
        public void TheOrderPageSendsANegativeOrderIdHome()
        {
            var c = S.Client(false);
            // Location? yields null when there is no redirect, so the assertion fails instead of
            // throwing. A negative id goes home, and a positive id without a login goes to the
            // login page.
            Assert.Equal("/", c.GetAsync(S.Url("DefaultStyle/vieworder.aspx?orderid=-1")).Result.Headers.Location?.ToString());
            Assert.EndsWith("/loggin.aspx", c.GetAsync(S.Url("DefaultStyle/vieworder.aspx?orderid=1")).Result.Headers.Location?.ToString());
        }

        [Fact]
        public void RegistrationMailsTheNewMemberThroughJmail()
        {
            var c = S.Client();
            var u = "c" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var step2 = S.Post(c, "DefaultStyle/reguser.aspx", S.Get(c, "DefaultStyle/reguser.aspx"), ("reguser_username$userID", u), ("reguser_clicknext$next", "x"));
            S.Post(c, "DefaultStyle/reguser2.aspx", step2, ("reguser2_pass$pass", "pw1234"), ("reguser2_repass$repass", "pw1234"), ("reguser2_question$question", "q"),
                ("reguser2_answer$answer", "a"), ("reguser2_name$name", "n"), ("reguser2_sex$RadioButtonList1", "0"), ("reguser2_birthday$birthday", "1990-1-1"),
                ("reguser2_address$dizhi", "d"), ("reguser2_postalcode$youbian", "100000"), ("reguser2_phone$phone", "1"), ("reguser2_mail$mail", u + "@example.com"), ("reguser2_click$next2", "x"));
            // Single throws unless exactly one mail is addressed to this new member.
            var mail = Directory.GetFiles("/tmp/lanvoza_mail", "*.eml").Select(File.ReadAllText).Single(t => t.Contains("<" + u + "@example.com>"));
            // Soft line breaks are removed first, and then only the =XX escapes are taken as
            // bytes; plain ASCII between them is dropped. This is enough because the assertions
            // check only the Chinese text.
            var bytes = Regex.Replace(mail, "=\r?\n", "").Split('\n').SelectMany(l => Regex.Matches(l, "=([0-9A-F]{2})").Cast<Match>().Select(m => Convert.ToByte(m.Groups[1].Value, 16))).ToArray();
            var text = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
            Assert.Contains("From: shop@localhost", mail);
            Assert.Contains("注册成功", text);
            Assert.Contains("欢迎您成为本店会员", text);
        }

        [Fact]
        public void TheOrderFormComputesADeliveryFormulaOnTheCartsWeight()
        {
            // heft 1500 is the cart weight the delivery formula is applied to.
            var goodsid = S.Sql("insert into lanvoza_goods (goodsname,goodsmoney,goodsmoney2,visible,goodskind,heft,stocknum,goodstypeid,goodstype2id,goodstype3id) values (@n,10,10,1,0,1500,100,0,0,0) select @@identity", ("@n", "heavy")).Rows[0][0];
            // A unique mode name lets the pattern find this mode's entry among earlier ones.
            var mode = "formula" + Guid.NewGuid().ToString("N").Substring(0, 6);
            S.Sql("insert into lanvoza_delivergoods (areaid,type,name,themoney,times,text,datetime,delivertype,themoney2,gongshi,visible) values (',1,',1,@n,5,'2','',getdate(),1,0,@f,1)",
                ("@n", mode), ("@f", "countheft/1000*8"));
            var (c, _) = Member();
            c.GetAsync(S.Url("DefaultStyle/add2gwc.aspx?action=add&goodsid=" + goodsid)).Wait();
            var form = Regex.Replace(S.Get(c, "DefaultStyle/add2order_one.aspx"), "<[^>]+>", " ");
            // 1500 g * 8 per 1000 g by the formula, plus the base fee 5
            Assert.Matches(mode + "[^运]*共 1500 克;运费合计:\\D*17\\.00", form);
        }

        [Fact]
        public void TheBackOfficeLoginShowsTheLicenceRefusal()
        {
            var page = S.Get(S.Client(), "hishopadministrator/administratorlogin.aspx");
            // The page shows the refusal, and has no login field.
            Assert.Contains("您己经过了试用期", page);
            Assert.DoesNotContain("loginuserid", page);
        }
    }
}
