using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Shop.Tests
{
    /// <summary>The member's centre: my orders, points, prepaid account, agents, digital cards, questions.</summary>
    [Collection("shop")]
    public class UserCentreTests
    {
        readonly Site site;
        public UserCentreTests(Shop shop) { site = shop.Site; }

        /// <summary>Registers a member through reguser/reguser2, which leaves the client logged in (the login page needs an image code).</summary>
        HttpClient Member(string user, HttpClient c = null)
        {
            c = c ?? site.Client();
            string html = "";
            for (int i = 0; i < 4 && !html.Contains("reguser_username"); i++) // the first visit compiles the style's pages, which may outlast the proxy's wait
                try { html = site.Get(c, "DefaultStyle/reguser.aspx"); } catch (AggregateException e) when (!(e.GetBaseException() is ShopHungException)) { }
            html = site.Post(c, "DefaultStyle/reguser.aspx", html, ("reguser_username$userID", user), ("reguser_clicknext$next", "下一步"));
            html = site.Post(c, "DefaultStyle/reguser2.aspx", html, ("reguser2_pass$pass", "pass123"), ("reguser2_repass$repass", "pass123"),
                ("reguser2_question$question", "q"), ("reguser2_answer$answer", "a"), ("reguser2_name$name", "名" + user), ("reguser2_sex$RadioButtonList1", "1"),
                ("reguser2_birthday$birthday", "1990-1-1"), ("reguser2_country$guojia", "中国"), ("reguser2_country$shengfen", "北京市"), ("reguser2_country$diqu", "东城区"),
                ("reguser2_address$dizhi", "街1号"), ("reguser2_postalcode$youbian", "100000"), ("reguser2_phone$phone", "123456"), ("reguser2_mail$mail", "m@x.cn"),
                ("reguser2_qq$qq", "12345"), ("reguser2_msn$msn", ""), ("reguser2_click$next2", "x"));
            Assert.Contains("欢迎您", html);
            return c;
        }
        static string Uid(string p) => p + Guid.NewGuid().ToString("N").Substring(0, 6);
        int UserId(string user) => Convert.ToInt32(site.Sql("select id from lanvoza_user where userid=@u", ("@u", user)).Rows[0][0]);

        /// <summary>An order row as Lanvoza_CreatOrder and add2order leave it (agent columns 0).</summary>
        int Order(string user, int state, decimal money, string biaoti = null, string message = null) => Convert.ToInt32(site.Sql(
            "insert into lanvoza_order (userid,type,state,countmoney,goodscountmoney,customordermoney,paymentmodemoney,delivergoodsmoney,culturecountmoney,cultureid,nowmoney,nowpaymentmode,paymentarea,paymentmode,delivergoods,fukuan,consignee,datetime,senddatetime,thetext,isnew,isreader,inowfukuan,stoneid,agentone,agenttwo,agentthree,biaoti,message)" +
            " values (@u,0,@s,@m,@m,0,0,0,@m,'',0,0,1,1,1,0,0,getdate(),'','',1,0,0,0,0,0,0,@b,@g) select @@identity",
            ("@u", user), ("@s", state), ("@m", money), ("@b", (object)biaoti ?? DBNull.Value), ("@g", (object)message ?? DBNull.Value)).Rows[0][0]);
        void Item(int order, string user, int goodsid, string name, decimal money, int point = 0) => site.Sql(
            "insert into lanvoza_orderitem (orderid,userid,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,themoney,agentonemoney,agenttwomoney,agentthreemoney,point,islipin,issend,gwctype,gwcyouhuiid,youhuiname,thetext,addtime)" +
            " values (@o,@u,@g,@n,@m,@m,1,@m,0,@m,@m,@m,@p,0,0,0,0,'','',getdate())", ("@o", order), ("@u", user), ("@g", goodsid), ("@n", name), ("@m", money), ("@p", point));
        int Goods(string name, int kind, string goodsno)
        {
            site.Sql("insert into lanvoza_type (goodstype,visible,sort) values (@t,1,1)", ("@t", "卡类" + name));
            return Convert.ToInt32(site.Sql("insert into lanvoza_goods (goodsname,goodsno,goodstypeid,goodsmoney,goodsmoney2,agentonemoney,agenttwomoney,agentthreemoney,visible,stocknum,goodskind)" +
                " values (@n,@no,(select max(id) from lanvoza_type),40,40,40,40,40,1,10,@k) select @@identity", ("@n", name), ("@no", goodsno), ("@k", kind)).Rows[0][0]);
        }
        double State(int order) => Convert.ToDouble(site.Sql("select state from lanvoza_order where id=@i", ("@i", order)).Rows[0][0]);
        static string Target(string html, string text) =>
            Regex.Match(html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + text + "</a>").Groups[1].Value;

        [Fact]
        public void MyOrdersListsAnOrderCancelsItAndRestoresIt()
        {
            var user = Uid("mo"); var c = Member(user);
            var id = Order(user, 0, 25m);
            var html = site.Get(c, "DefaultStyle/usermanage_order.aspx");
            Assert.Contains("vieworder.aspx?orderid=" + id + "\">" + id + "</a>", html);
            Assert.Contains("未确认", html);
            html = site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("__EVENTTARGET", Target(html, "取消")));
            Assert.Equal(-2, State(id));
            Assert.Contains("已取消", html);
            site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("__EVENTTARGET", Target(html, "恢复")));
            Assert.Equal(0, State(id));
        }

        [Fact]
        public void ConfirmingReceiptOfAShippedOrderCompletesIt()
        {
            var user = Uid("cr"); var c = Member(user);
            var id = Order(user, 3, 30m);
            var html = site.Get(c, "DefaultStyle/usermanage_order.aspx");
            html = site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("__EVENTTARGET", Regex.Match(html, "__doPostBack\\(&#39;([^&]+isok)&#39;").Groups[1].Value));
            Assert.Equal(4, State(id));
            Assert.Contains("已完成", html);
            Assert.NotEqual("", site.Sql("select enhash from lanvoza_order where id=@i", ("@i", id)).Rows[0][0].ToString());
        }

        [Fact]
        public void OrderSearchAndMessagesKeepToTheMembersOwnOrders()
        {
            var user = Uid("ms"); var c = Member(user);
            var mine = Order(user, 0, 10m, "发货通知", "已备货");
            var theirs = Order(Uid("other"), 0, 10m, "别人的", "不该看到");
            var html = site.Get(c, "DefaultStyle/usermanage_order.aspx");
            var found = site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("usermanage_order_search$searchtext", mine.ToString()), ("usermanage_order_search$search", "查询"));
            Assert.Contains("orderid=" + mine + "\"", found);
            var other = site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("usermanage_order_search$searchtext", theirs.ToString()), ("usermanage_order_search$search", "查询"));
            Assert.DoesNotContain("orderid=" + theirs + "\"", other);

            Assert.Contains("usermanage_order_viewMessage.aspx?type=order&id=" + mine, html);
            var message = site.Get(c, "usermanage_order_viewMessage.aspx?type=order&id=" + mine);
            Assert.Contains("发货通知", message); Assert.Contains("已备货", message);
            Assert.Equal("1", site.Sql("select isreader from lanvoza_order where id=@i", ("@i", mine)).Rows[0][0].ToString().Replace("True", "1"));
            var refused = site.Get(c, "usermanage_order_viewMessage.aspx?type=order&id=" + theirs);
            Assert.DoesNotContain("不该看到", refused);
            Assert.Contains("window.close()", refused);
        }

        [Fact]
        public void CancellingAnOrderPaidWithPointsShowsThemOnThePointsPage()
        {
            var user = Uid("pt"); var c = Member(user);
            var id = Order(user, 0, 0m);
            Item(id, user, 1, "礼品", 0m, point: 50);
            var html = site.Get(c, "DefaultStyle/usermanage_order.aspx");
            site.Post(c, "DefaultStyle/usermanage_order.aspx", html, ("__EVENTTARGET", Target(html, "取消")));
            Assert.Equal(50, Convert.ToInt32(site.Sql("select countpoint from lanvoza_user where userid=@u", ("@u", user)).Rows[0][0]));
            var points = site.Get(c, "DefaultStyle/usermanage_point.aspx");
            Assert.Matches("增加</font></td><td>50</td><td><a href=\"[^\"]*vieworder.aspx\\?orderid=" + id + "\">订单 " + id, points);
        }

        [Fact]
        public void PrepaidPageListsTheMembersRowsAndFiltersCommission()
        {
            var user = Uid("pa"); var c = Member(user); var id = UserId(user);
            foreach (var (money, who, type, text) in new[] { (100m, "A1", 1, "存入预付款"), (12.5m, "7", 1, "代理提成"), (-30m, "8", 0, "") })
                site.Sql("insert into lanvoza_advancexx (userid,money,who,type,text,datetime) values (@u,@m,@w,@t,@x,dateadd(day,-2,getdate()))", ("@u", id), ("@m", money), ("@w", who), ("@t", type), ("@x", text));
            var html = site.Get(c, "DefaultStyle/usermanage_advance.aspx");
            Assert.Contains("100.0000 元", html); Assert.Contains("-30.0000 元", html); Assert.Contains("订单 A1", html);
            var commission = site.Post(c, "DefaultStyle/usermanage_advance.aspx", html, ("usermanage_advance_selecttype$DropDownList1", "1"), ("usermanage_advance_click$Button1", "查询"));
            Assert.Contains("12.5000 元", commission);
            Assert.DoesNotContain("100.0000 元", commission);
        }

        [Fact]
        public void ATopUpRequestIsListedUntilTheShopCreditsIt()
        {
            var user = Uid("tu"); var c = Member(user);
            var html = site.Get(c, "DefaultStyle/usermanage_addadvance.aspx");
            html = site.Post(c, "DefaultStyle/usermanage_addadvance.aspx", html, ("add2order_paymentarea$paymentarea", "1"), ("add2order_paymentmode$paymentmode", "1"),
                ("usermanage_advance_addadvance_money$TextBox1", "100"), ("usermanage_advance_addadvance$Button1", "充值"));
            var order = site.Sql("select id,countmoney,state from lanvoza_order where type=1 and userid=@u", ("@u", user));
            Assert.Single(order.Rows);
            Assert.Equal(100m, Convert.ToDecimal(order.Rows[0]["countmoney"]));
            Assert.Contains("A" + order.Rows[0]["id"], html);
            Assert.Contains("未存入", html);
        }

        [Fact]
        public void ThePrepaidBalanceIsShownOnlyWhileItMatchesItsCheck()
        {
            var user = Uid("ba"); var c = Member(user); var id = UserId(user);
            Assert.Contains("预付款余额: .00", site.Get(c, "DefaultStyle/usermanage_advance.aspx")); // opens the account
            var dsn = Regex.Match(File.ReadAllText(Path.Combine(site.WebRoot, "web.config")), "key=\"DSN\" value=\"([^\"]*)\"").Groups[1].Value;
            var hash = BitConverter.ToString(new System.Security.Cryptography.HMACSHA1(System.Text.Encoding.UTF8.GetBytes(dsn))
                .ComputeHash(System.Text.Encoding.UTF8.GetBytes("advance|" + id + "|88.50"))).Replace("-", "");
            site.Sql("update lanvoza_advance set advance=88.5,enhash=@h where userid=@u", ("@h", hash), ("@u", id));
            Assert.Contains("预付款余额: 88.50", site.Get(c, "DefaultStyle/usermanage_advance.aspx"));
            site.Sql("update lanvoza_advance set advance=500 where userid=@u", ("@u", id));
            Assert.Contains("预付款余额: .00", site.Get(c, "DefaultStyle/usermanage_advance.aspx"));
        }

        [Fact]
        public void AnAgentsReferralLinkRecordsTheNewMembersAgent()
        {
            var agent = Uid("ag"); var a = Member(agent); var agentId = UserId(agent);
            site.Sql("update lanvoza_user set agent=1 where id=@i", ("@i", agentId));
            var link = Regex.Match(site.Get(a, "DefaultStyle/usermanage_agent.aspx"), "http://[^/]+/(welcome\\.aspx\\?id=\\d+)").Groups[1].Value;
            Assert.Equal("welcome.aspx?id=" + agentId, link);

            var kid = Uid("kid"); var k = site.Client();
            site.Get(k, link);
            Member(kid, k);
            var row = site.Sql("select agentone,agenttwo,agentnow from lanvoza_user where userid=@u", ("@u", kid)).Rows[0];
            Assert.Equal(agentId, Convert.ToInt32(row["agentone"]));
            Assert.Equal(0, Convert.ToInt32(row["agenttwo"]));
            Assert.Equal(agentId, Convert.ToInt32(row["agentnow"]));
            Assert.Contains(kid, site.Get(a, "DefaultStyle/usermanage_agent.aspx"));
        }

        [Fact]
        public void AnAgentRaisesAMemberOfTheDownline()
        {
            var agent = Uid("up"); var a = Member(agent); var agentId = UserId(agent);
            site.Sql("update lanvoza_user set agent=1 where id=@i", ("@i", agentId));
            var kid = Uid("kid"); var k = site.Client();
            site.Get(k, "welcome.aspx?id=" + agentId);
            Member(kid, k);
            var html = site.Get(a, "DefaultStyle/usermanage_agent.aspx");
            html = site.Post(a, "DefaultStyle/usermanage_agent.aspx", html, ("__EVENTTARGET", Target(html, "修改")));
            var select = Regex.Match(html, "<select name=\"([^\"]*agentlist)\"").Groups[1].Value;
            site.Post(a, "DefaultStyle/usermanage_agent.aspx", html, ("__EVENTTARGET", Target(html, "保存")), (select, "2"));
            Assert.Equal(2, Convert.ToInt32(site.Sql("select agent from lanvoza_user where userid=@u", ("@u", kid)).Rows[0][0]));
        }

        [Fact]
        public void TheCardGatewayIssuesNoCardForAPaidOrder()
        {
            // The gateway setting names the shop's own address (the back office sets it): this shop's port
            var config = Path.Combine(site.WebRoot, "hishopwebset.config");
            site.Write("hishopwebset.config", Regex.Replace(File.ReadAllText(config), "127\\.0\\.0\\.1(:\\d+)?/i800gateway", "127.0.0.1:" + site.Port + "/i800gateway"));
            var user = Uid("gc"); var c = Member(user);
            var goods = Goods("点卡" + user, 20, "C100");
            Item(Order(user, 2, 40m), user, goods, "点卡" + user, 40m);
            string html = "";
            for (int i = 0; i < 40 && !html.Contains("从骏网取数字卡失败"); i++) // until the shop has re-read its settings
                try { html = site.Get(c, "DefaultStyle/usermanage_getcard.aspx"); } catch (AggregateException e) when (!(e.GetBaseException() is ShopHungException)) { System.Threading.Thread.Sleep(500); }
            Assert.Contains("点卡" + user + "从骏网取数字卡失败:用户ID错误", html);
            Assert.Equal(0, Convert.ToInt32(site.Sql("select count(*) from lanvoza_card where goodsid=@g", ("@g", goods)).Rows[0][0]));
        }

        [Fact]
        public void StockCardsAreNotHandedOutForAnOrderThatFailsItsCheck()
        {
            var user = Uid("sc"); var c = Member(user);
            var goods = Goods("卡" + user, 1, "");
            site.Sql("insert into lanvoza_card (cardsn,cardpass,istemp,goodsid,state) values ('SN1','x',0,@g,0)", ("@g", goods));
            var order = Order(user, 2, 40m); // paid, but without the check the shop writes
            Item(order, user, goods, "卡" + user, 40m);
            Assert.Contains(order + " 订单领卡失败", site.Get(c, "DefaultStyle/usermanage_getcard.aspx"));
            Assert.Equal(0, Convert.ToInt32(site.Sql("select state from lanvoza_card where goodsid=@g", ("@g", goods)).Rows[0][0]));
        }

        [Fact]
        public void AQuestionAndAnOutOfStockRequestArePostedAndListed()
        {
            var user = Uid("qu"); var c = Member(user);
            var html = site.Post(c, "DefaultStyle/usermanage_question.aspx", site.Get(c, "DefaultStyle/usermanage_question.aspx"),
                ("usermanage_question_text$sendRuestion", "何时发货？"), ("usermanage_question_click$addRuestion", "提交"));
            Assert.Contains("提交成功", html);
            Assert.Contains("·何时发货？", site.Get(c, "DefaultStyle/usermanage_question.aspx"));
            site.Post(c, "DefaultStyle/usermanage_register.aspx", site.Get(c, "DefaultStyle/usermanage_register.aspx"),
                ("usermanage_register_text$sendRuestion", "钢笔缺货"), ("usermanage_register_click$addRuestion", "提交"));
            var rows = site.Sql("select question,type from lanvoza_question where userid=@u order by id", ("@u", user)).Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1]);
            Assert.Equal(new[] { "何时发货？|0", "钢笔缺货|1" }, rows);
        }

        [Fact]
        public void QuestionsBeyondTheShopsLimitAreRefused()
        {
            var user = Uid("ql"); var c = Member(user);
            for (int i = 0; i < 9; i++) site.Sql("insert into lanvoza_question (userid,question) values (@u,@q)", ("@u", user), ("@q", "问" + i)); // userquestionnum is 10
            site.Sql("insert into lanvoza_question (userid,question,type) values (@u,'缺货登记',1)", ("@u", user)); // a stock request is not a question
            site.Post(c, "DefaultStyle/usermanage_question.aspx", site.Get(c, "DefaultStyle/usermanage_question.aspx"),
                ("usermanage_question_text$sendRuestion", "第十个"), ("usermanage_question_click$addRuestion", "提交")); // taken; the list then shows the limit
            var html = site.Post(c, "DefaultStyle/usermanage_question.aspx", site.Get(c, "DefaultStyle/usermanage_question.aspx"),
                ("usermanage_question_text$sendRuestion", "第十一个"), ("usermanage_question_click$addRuestion", "提交"));
            Assert.DoesNotContain("提交成功", html);
            Assert.Equal(10, Convert.ToInt32(site.Sql("select count(*) from lanvoza_question where type=0 and userid=@u", ("@u", user)).Rows[0][0]));
            Assert.Equal(1, Convert.ToInt32(site.Sql("select count(*) from lanvoza_question where question='第十个' and userid=@u", ("@u", user)).Rows[0][0]));
        }
    }
}
