using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using RenvaZo.Link2Lanvoza;
using Xunit;

namespace Shop.Tests
{
    /// <summary>The desktop notifier's jobs, through its own proxy class against the shop's WebService/RenvaZo.asmx.</summary>
    [Collection("shop")]
    public class RenvaZoTests
    {
        readonly Shop shop;
        public RenvaZoTests(Shop shop) { this.shop = shop; }

        /// <summary>The proxy as Form_zhu.OpenWebService makes it: the administrator in the header, a machine id of its own per test.</summary>
        RenvaZoService Service(string password = "admin888") => new RenvaZoService
        {
            Url = shop.Site.Url("WebService/RenvaZo.asmx"),
            AuthenticationValue = new Authentication { User = "admin", Password = password, themacid = Guid.NewGuid().ToString("N") }
        };

        string Customer()
        {
            var u = "rz" + Guid.NewGuid().ToString("N").Substring(0, 8);
            shop.Site.Sql("insert into lanvoza_user (userid,name,shengfen,diqu,dizhi,mail,msn,qq,tel) values (@u,'张三','广东','深圳','南山路1号','zs@example.com','zs@msn.example','12345','0755-1234')", ("@u", u));
            return u;
        }

        /// <summary>An order as the storefront makes it (add2order_click calls Lanvoza_CreatOrder the same way).</summary>
        int Order(string user) => Convert.ToInt32(shop.Site.Sql("Lanvoza_CreatOrder @u,100,0,0,0,100,0,0,'0',1,0,1,1,0,0,@s,'','' ", ("@u", user), ("@s", Guid.NewGuid().ToString("N"))).Rows[0][0]);

        static DataRow Row(DataSet ds, int id) => ds.Tables[0].Rows.Cast<DataRow>().SingleOrDefault(r => Convert.ToInt32(r["id"]) == id);

        [Fact]
        public void LogInTakesTheAdministratorAndRefusesAWrongPassword()
        {
            var ws = Service();
            Assert.True(ws.virify("admin", "admin888", "m"));
            Assert.False(ws.virify("admin", "wrong", "m"));
            var e = Assert.Throws<SoapException>(() => Service("wrong").lanvoza_get_new_all());
            Assert.Contains("管理员帐号或密码错误!", e.Message);
        }

        [Fact]
        public void ANewOrderIsCountedOnceAndListedWithWhatTheClientReads()
        {
            var ws = Service();
            ws.lanvoza_get_new_all();
            var user = Customer();
            int id = Order(user);
            Assert.Equal(1, ws.lanvoza_get_new_all()[0]);
            Assert.Equal(0, ws.lanvoza_get_new_all()[0]);
            var r = Row(ws.lanvoza_get_neworder(), id);
            Assert.Equal(user, r["userid"]);
            Assert.Equal("张三", r["name"]);
            Assert.Equal(0.0, (double)r["state"]);
            Assert.False((bool)r["inowfukuan"]);
        }

        [Fact]
        public void MarkingOrdersDoneClearsTheirNewFlag()
        {
            var ws = Service();
            var user = Customer();
            int a = Order(user), b = Order(user);
            Func<int, bool> isnew = id => (bool)shop.Site.Sql("select isnew from lanvoza_order where id=@i", ("@i", id)).Rows[0][0];
            ws.lanvoza_set_orderisnew(a.ToString());
            Assert.False(isnew(a));
            Assert.True(isnew(b));
            Assert.Null(Row(ws.lanvoza_get_neworder(), a));
            ws.lanvoza_set_orderisnew("all");
            Assert.False(isnew(b));
        }

        [Fact]
        public void AQuestionIsListedAndTheAnswerIsSavedInTheShop()
        {
            var ws = Service();
            ws.lanvoza_get_new_all();
            var user = Customer();
            Func<int> ask = () => Convert.ToInt32(shop.Site.Sql("insert into lanvoza_question (userid,question,goodsid,type) values (@u,'什么时候发货?',0,0) select @@identity", ("@u", user)).Rows[0][0]);
            int q = ask(), q2 = ask();
            Assert.Equal(2, ws.lanvoza_get_new_all()[1]);
            var r = Row(ws.lanvoza_get_requestion(), q);
            Assert.Equal("张三", r["name"]);
            Assert.Equal("什么时候发货?", r["question"]);

            ws.lanvoza_set_answer(q.ToString(), "什么时候发货?", "今天\n发货", true);
            var saved = shop.Site.Sql("select answer,isanswer,auditing,isnew from lanvoza_question where id=@i", ("@i", q)).Rows[0];
            Assert.Equal("今天<br>发货", saved["answer"]);
            Assert.True((bool)saved["isanswer"]);
            Assert.True((bool)saved["auditing"]);
            Assert.False((bool)saved["isnew"]);

            ws.lanvoza_set_questionisnew(q2.ToString());
            Assert.Null(Row(ws.lanvoza_get_requestion(), q));
            Assert.Null(Row(ws.lanvoza_get_requestion(), q2));
        }

        [Fact]
        public void ACardTopUpIsListedAndMarkedDone()
        {
            var ws = Service();
            var user = Customer();
            var item = shop.Site.Sql("insert into lanvoza_orderitem (orderid,userid,goodsid,goodsname) values (@o,@u,0,'游戏点卡') select @@identity", ("@o", Order(user)), ("@u", user)).Rows[0][0];
            var card = Convert.ToInt32(shop.Site.Sql("insert into lanvoza_card_online (orderitemid,userid,state,gamequ,gameuserid,mono) select @i,id,1,'一区','player1','100' from lanvoza_user where userid=@u select @@identity", ("@i", item), ("@u", user)).Rows[0][0]);
            var r = Row(ws.lanvoza_get_onlinecard(), card);
            Assert.Equal(user, r["userid"]);
            Assert.Equal("游戏点卡", r["goodsname"]);
            Assert.Equal("player1", r["gameuserid"]);

            new RenvaZoService { Url = ws.Url }.Lanvoza_set_onlinecardstate(card.ToString(), "2");
            Assert.Equal(2, shop.Site.Sql("select state from lanvoza_card_online where id=@i", ("@i", card)).Rows[0][0]);
            Assert.Null(Row(ws.lanvoza_get_onlinecard(), card));
        }

        [Fact]
        public void CustomerDetailShowsTheCustomersContacts()
        {
            var r = Service().lanvoza_get_userxx(Customer()).Tables[0].Rows[0];
            Assert.Equal("张三", r["name"]);
            Assert.Equal("南山路1号", r["dizhi"]);
            Assert.Equal("zs@example.com", r["mail"]);
            Assert.Equal("zs@msn.example", r["msn"]);
            Assert.Equal("12345", r["qq"]);
            Assert.Equal("0755-1234", r["tel"]);
        }

        /// <summary>Runs tests/RenvaZoWindow/Check.cs on the built client under Xvfb, looking up the given customers through
        /// <paramref name="service"/> (none: the client's default address, where no shop answers).</summary>
        string[] Window(string service, params string[] users)
        {
            var dir = Path.Combine(Path.GetTempPath(), "rzwindow" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.Copy(Path.Combine(Site.Root, "002_RenvaZo/bin/RenvaZo.exe"), Path.Combine(dir, "RenvaZo.exe"));
                Site.Run("mcs", $"-nologo -r:{dir}/RenvaZo.exe -r:System.Windows.Forms -out:{dir}/check.exe {Site.Root}/tests/RenvaZoWindow/Check.cs");
                if (service != null) File.WriteAllText(Path.Combine(dir, "check.exe.config"), $"<configuration><appSettings><add key=\"RenvaZo.Link2Lanvoza.RenvaZoService\" value=\"{service}\"/></appSettings></configuration>");
                return Site.Run("xvfb-run", $"-a mono {dir}/check.exe " + string.Join(" ", users)).Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void TheWindowComesBackFromTheTrayAndOutlivesAnEmptyListAnUnknownCustomerAndNoService()
        {
            var shown = new[] { "closed False", "tray True", "menu True", "clean ok" }; // closing hides it; clearing the selected with no list
            Assert.Equal(shown.Concat(new[] { "lookup ok" }), Window(null, "nobody"));
            Assert.Equal(shown.Concat(new[] { "lookup ok", "lookup ok 张三", "answer ok" }), Window(shop.Site.Url("WebService/RenvaZo.asmx"), "nobody", Customer()));
        }
    }
}
