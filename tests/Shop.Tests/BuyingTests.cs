using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Shop.Tests
{
    /// <summary>Buying in the template pages: cart, favourites, checkout, the order page, online payment and its return.</summary>
    [Collection("shop")]
    public class BuyingTests
    {
        readonly Site site;
        public BuyingTests(Shop shop) { site = shop.Site; }

        /// <summary>
        /// Eight hex digits of a fresh Guid keep names unique, so runs against the shared database
        /// never collide on a name.
        /// </summary>
        static string Uid() => Guid.NewGuid().ToString("N").Substring(0, 8);
        int Id(string sql, params (string, object)[] ps) => Convert.ToInt32(site.Sql(sql + " select @@identity", ps).Rows[0][0]);
        object One(string sql, params (string, object)[] ps) => site.Sql(sql, ps).Rows[0][0];

        /// <summary>A product at 15 (market 20) in its own template-style category, with the option 颜色: 红 (+0) or 蓝 (+5),
        /// set up as the back office leaves them (the category's extension table holds the product's row).</summary>
        (int goods, int type, int field, int red, int blue) Product()
        {
            int type = Id("insert into lanvoza_type (goodstype,style) values (@n,'DefaultStyle:1')", ("@n", "类" + Uid()));
            // The category's extension table is named by the type id, which is why the name is
            // bracketed.
            site.Sql("create table [" + type + "] (id int identity(1,1), goodsid int, color nvarchar(50))");
            int goods = Id("insert into lanvoza_goods (goodsname,goodstypeid,themoney,goodsmoney,goodsmoney2,goodsimage,goodsbigimage,goodstext) values (@n,@t,10,20,15,'','','')", ("@n", "茶" + Uid()), ("@t", type));
            site.Sql("insert into [" + type + "] (goodsid,color) values (@g,'')", ("@g", goods));
            int field = Id("insert into lanvoza_goodstable (fieldname,fieldtype,fieldnamechina,goodstypeid,type,isuserselect,fieldsize,classtype) values ('color','nvarchar',N'颜色',@t,1,1,50,0)", ("@t", type));
            int Value(string v, decimal money)
            {
                int sel = Id("insert into lanvoza_goodstableselect (goodstableid,thevalue) values (@f,@v)", ("@f", field), ("@v", v));
                return Id("insert into lanvoza_goodsexpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,money) values (@t,@g,@f,@s,@v,@m)",
                    ("@t", type), ("@g", goods), ("@f", field), ("@s", sel), ("@v", v), ("@m", money));
            }
            // Buying price 15 plus the option money gives 15 for 红 and 20 for 蓝.
            return (goods, type, field, Value("红", 0), Value("蓝", 5));
        }

        /// <summary>Puts the product in the cart from its page with the given option; answers the cart page.</summary>
        string Add(HttpClient c, (int goods, int type, int field, int red, int blue) p, int option)
        {
            var path = "DefaultStyle/viewgoods.aspx?goodsid=" + p.goods;
            // The page just fetched is passed so the post is built from its form; the .x and .y
            // fields stand in for a click on the image button.
            return site.Post(c, path, site.Get(c, path), ("viewgoods_userselect$userselect$ctl01$controlid_" + p.field, option.ToString()),
                ("viewgoods_add2gwc$add2gwc.x", "1"), ("viewgoods_add2gwc$add2gwc.y", "1"));
        }
        /// <summary>Changes the quantity of the cart's first line through its edit and update links.</summary>
        string Quantity(HttpClient c, string cart, int n)
        {
            // The same target is the edit link first and, once the line is in edit mode, the
            // update link that takes the new quantity.
            cart = site.Post(c, "DefaultStyle/viewgwc.aspx", cart, ("__EVENTTARGET", "Viewgwc1$DataGrid1$ctl01$ctl00"));
            return site.Post(c, "DefaultStyle/viewgwc.aspx", cart, ("__EVENTTARGET", "Viewgwc1$DataGrid1$ctl01$ctl00"), ("Viewgwc1$DataGrid1$ctl01$UpDown1", n.ToString()));
        }
        /// <summary>
        /// islipin=0 leaves out gift lines, so only the bought product is counted.
        /// </summary>
        System.Data.DataTable Lines(int goods) => site.Sql("select goodsnum,totalmoney,thetext from lanvoza_gwc where goodsid=@g and islipin=0", ("@g", goods));

        /// <summary>A member, registered and logged in through the quick registration before checkout.</summary>
        HttpClient Member(out string user)
        {
            var c = site.Client();
            user = "b" + Uid();
            site.Post(c, "DefaultStyle/speedlogin.aspx", site.Get(c, "DefaultStyle/speedlogin.aspx"), ("speedreguser_userid$userid", user),
                ("speedreguser_pass$pass", "pw1234"), ("speedreguser_repass$repass", "pw1234"), ("speedreguser_click$reguser", "x"));
            return c;
        }

        /// <summary>Fills the checkout form (payer, consignee as payer, payment mode picked first as a browser posts it back) and submits it.</summary>
        string Checkout(HttpClient c, int paymode, params (string, string)[] fields)
        {
            var html = site.Get(c, "DefaultStyle/add2order.aspx");
            Assert.Contains("add2order_click$isok", html);
            // Picking the payment mode posts back first, as a browser does, because the form that
            // comes back depends on the mode.
            html = site.Post(c, "DefaultStyle/add2order_one.aspx", html, ("add2order_paymentmode$paymentmode", paymode.ToString()), ("__EVENTTARGET", "add2order_paymentmode$paymentmode"));
            var all = new System.Collections.Generic.List<(string, string)> { ("add2order_fukuan_name$name", "李四"), ("add2order_fukuan_address$address", "路2号"),
                ("add2order_fukuan_postalcode$youbian", "100001"), ("add2order_fukuan_tel$tel", "010-5555"), ("add2order_fukuan_mail$mail", "l@example.com"),
                ("add2order_consignee$consignee", "-1"), ("add2order_paymentmode$paymentmode", paymode.ToString()) };
            all.AddRange(fields);
            all.Add(("add2order_click$isok", "提交订单"));
            return site.Post(c, "DefaultStyle/add2order_one.aspx", html, all.ToArray());
        }

        [Fact]
        public void TheCartTakesAProductWithItsOptionFollowsTheQuantityAndLosesLines()
        {
            var p = Product();
            var c = site.Client();
            var cart = Add(c, p, p.blue);
            Assert.Contains("颜色:蓝", cart);
            // 蓝 costs 15 + 5, so one unit gives a line of 20.
            Assert.Equal(new object[] { 1, 20m }, new[] { Lines(p.goods).Rows[0][0], Lines(p.goods).Rows[0][1] });
            cart = Quantity(c, cart, 3);
            // Three units at 20 give 60.
            Assert.Equal(60m, Lines(p.goods).Rows[0][1]);
            Assert.Contains("￥60.00", cart);
            // This target is the delete link of the first line.
            cart = site.Post(c, "DefaultStyle/viewgwc.aspx", cart, ("__EVENTTARGET", "Viewgwc1$DataGrid1$ctl01$ctl01"));
            Assert.Empty(Lines(p.goods).Rows);
            Assert.Contains("您的购物车是空的", cart);
            cart = Add(c, p, p.red);
            Assert.Equal(15m, Lines(p.goods).Rows[0][1]);
            cart = site.Post(c, "DefaultStyle/viewgwc.aspx", cart, ("Viewgwc1$clean", "清空购物车"));
            Assert.Empty(Lines(p.goods).Rows);
        }

        [Fact]
        public void APromotionOffersItsGiftOnlyOnceTheCartReachesItsAmount()
        {
            var p = Product();
            int gift = Id("insert into lanvoza_gift (goodsname,goodsmoney) values (@n,8)", ("@n", "杯" + Uid()));
            // The promotion runs from yesterday to tomorrow so it is active whenever the test
            // runs, with 30 as the amount to reach.
            int promo = Id("insert into lanvoza_youhui (youhuiname,youhuitype,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype) values (N'满30送杯',0,dateadd(day,-1,getdate()),dateadd(day,1,getdate()),30,1)");
            try
            {
                site.Sql("insert into lanvoza_youhuitype (youhuiid,classid,classtype) values (@y,@t,'goodstype') insert into lanvoza_youhuigoods (youhuiid,goodsid,money) values (@y,@g,0)",
                    ("@y", promo), ("@t", p.type), ("@g", gift));
                var c = site.Client();
                var cart = Add(c, p, p.red);
                // One 红 at 15 leaves 30 − 15 = 15 to buy, and no gift button is shown yet.
                Assert.Contains("再购买 ￥15.00即可享受此促销", cart);
                Assert.DoesNotContain("Viewgwc1$DataList1$ctl00$ImageButton2", cart);
                // Two units make 30, which reaches the amount and shows the gift button.
                cart = Quantity(c, cart, 2);
                cart = site.Post(c, "DefaultStyle/viewgwc.aspx", cart, ("Viewgwc1$DataList1$ctl00$ImageButton2.x", "1"), ("Viewgwc1$DataList1$ctl00$ImageButton2.y", "1"));
                // The gift goes into the cart at the money set on the promotion's gift row, here
                // 0.
                Assert.Equal(0m, One("select totalmoney from lanvoza_gwc where islipin=1 and goodsid=@g and gwcyouhuiid in (select id from lanvoza_gwcyouhui where youhuiid=@y)", ("@g", gift), ("@y", promo)));
                Assert.Contains("赠品", cart);
            }
            finally { site.Sql("update lanvoza_youhui set visible=0 where id=@y", ("@y", promo)); }
        }

        [Fact]
        public void ATamperedCartLineIsRefusedWhenChangedAndAtCheckout()
        {
            var p = Product();
            var c = Member(out var user);
            var cart = Add(c, p, p.red);
            // The line's total is changed behind the site's back; the pages must notice it no
            // longer matches the price.
            site.Sql("update lanvoza_gwc set totalmoney=0.01 where goodsid=@g", ("@g", p.goods));
            Assert.Contains("购物车数据校验失败", Quantity(c, cart, 2));
            // The refused change leaves the quantity at 1.
            Assert.Equal(1, Lines(p.goods).Rows[0][0]);
            Assert.Contains("购物车数据校验失败，请重新选购", Checkout(c, 1));
            // Checkout with the tampered line makes no order.
            Assert.Equal(0, One("select count(*) from lanvoza_order where userid=@u", ("@u", user)));
        }

        [Fact]
        public void FavouritesKeepAProductAndGiveItBackToTheCart()
        {
            var p = Product();
            var c = Member(out var user);
            // Opening this page adds the product to favourites, kept as an order item with
            // gwctype=1.
            var list = site.Get(c, "DefaultStyle/add2ordertemp.aspx?goodsid=" + p.goods);
            Assert.Equal(1, One("select count(*) from lanvoza_orderitem where userid=@u and goodsid=@g and gwctype=1", ("@u", user), ("@g", p.goods)));
            Assert.Contains("usermanage_ordertemp$orderlist$ctl02$select", list);
            site.Post(c, "DefaultStyle/usermanage_ordertemp.aspx", list, ("usermanage_ordertemp$orderlist$ctl02$select", "on"), ("usermanage_ordertemp$additem2gwc", "放入购物车"));
            Assert.Single(Lines(p.goods).Rows);
            Assert.Contains(">" + One("select goodsname from lanvoza_goods where goodsid=@g", ("@g", p.goods)) + "<", site.Get(c, "DefaultStyle/usermanage_viewgwc.aspx"));
        }

        [Fact]
        public void AMemberPlacesAnOrderThatEmptiesTheCartAndItsPageShowsHowToPay()
        {
            var p = Product();
            int box = Id("insert into lanvoza_customorder (biaoti,selecttype) values (N'包装',0)");
            int deliver = Id("insert into lanvoza_delivergoods (areaid,type,name,themoney,times,text,delivertype,themoney2,gongshi) values (',1,',1,N'快递',10,N'次日','',0,0,'')");
            try
            {
                int boxed = Id("insert into lanvoza_customorderxx (customorderid,thevalue,themoney,thedefault) values (@c,N'礼盒',6,1)", ("@c", box));
                var c = Member(out var user);
                Add(c, p, p.blue);
                var date = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd");
                // The delivery choice is posted as id;price, with the price in four decimals.
                var html = Checkout(c, 1, ("add2order_delivergoods$delivergoods", deliver + ";10.0000"), ("add2order_senddate$selectdate", "特定的时间"),
                    ("add2order_senddate$System_Selectdate1$datetime", date), ("add2order_customorder$DataList1$ctl00$radio1", boxed.ToString()), ("add2order_text$text", "请包好"));
                var order = site.Sql("select id,countmoney,goodscountmoney,delivergoodsmoney,customordermoney,paymentmode,delivergoods,senddatetime,thetext,state from lanvoza_order where userid=@u", ("@u", user)).Rows[0];
                // Total 36 is goods 20 plus delivery 10 plus the gift box 6; state reads back as a
                // double.
                Assert.Equal(new object[] { 36m, 20m, 10m, 6m, 1, deliver, date, "请包好", 0d }, new[] { order[1], order[2], order[3], order[4], order[5], order[6], order[7], order[8], order[9] });
                Assert.Equal(new object[] { p.goods, 1, 20m }, site.Sql("select goodsid,goodsnum,totalmoney from lanvoza_orderitem where orderid=@o", ("@o", order[0])).Rows[0].ItemArray);
                Assert.Equal("礼盒", One("select thevalue from lanvoza_orderext where orderid=@o", ("@o", order[0])));
                Assert.Empty(Lines(p.goods).Rows);
                Assert.Contains("订单已提交", html);
                Assert.Contains("送货上门时以现金付款。", html);
                Assert.Contains("订单校验通过", html);
            }
            finally { site.Sql("update lanvoza_customorder set visible=0 where id=@b delete lanvoza_delivergoods where id=@d", ("@b", box), ("@d", deliver)); }
        }

        [Fact]
        public void AnOnlinePaymentGoesToTheGatewayAndItsReturnIsNotConfirmed()
        {
            var p = Product();
            // S1 is the shop id the return request must carry as shopid.
            int mode = Id("insert into lanvoza_paymentmode (name,type,areaid,paytype,text,dizhi,gatewayuri,returnuri) values (N'8848在线支付',10,',1,',',0,',N'在线付款','S1','http://gateway.invalid/pay','1')");
            int deliver = Id("insert into lanvoza_delivergoods (areaid,type,name,themoney,times,text,delivertype,themoney2,gongshi) values (',1,',0,N'邮寄',0,N'3天','',0,0,'')");
            try
            {
                var c = Member(out var user);
                Add(c, p, p.red);
                Assert.Contains("paysend.aspx?orderid=", Checkout(c, mode, ("add2order_delivergoods$delivergoods", deliver + ";0.0000")));
                var order = One("select id from lanvoza_order where userid=@u", ("@u", user)).ToString();
                var send = site.Get(c, "DefaultStyle/paysend.aspx?orderid=" + order);
                Assert.Contains("action='http://gateway.invalid/pay'", send);
                // the page is sent in gb2312 (what the gateways take), and says so to the browser
                var raw = System.Text.Encoding.GetEncoding("gb2312").GetString(c.GetByteArrayAsync(site.Url("DefaultStyle/paysend.aspx?orderid=" + order)).Result);
                Assert.Contains("charset=gb2312", raw);
                Assert.Contains("会员中心", raw);
                Assert.Contains("name='ORDERMONEY' value='15.00'", send);
                Assert.Contains("payreturn.aspx?paytype=8848", send);
                var mac = Regex.Match(send, "name='MAC' value='([0-9A-F]{32})'").Groups[1].Value;
                // The MAC from the outgoing form, sent back with these return fields, must not be
                // accepted.
                var back = site.Get(c, "DefaultStyle/payreturn.aspx?paytype=8848&username=x&shopid=S1&orderid=" + order + "&ordermoney=15.00&succeedflag=1&mac=" + mac);
                Assert.Contains("alert('校验失败')", back);
                Assert.Contains("alert('返回的参数不全')", site.Get(c, "DefaultStyle/payreturn.aspx?paytype=8848&orderid=" + order));
                // Neither refused return changes the order's state.
                Assert.Equal(0d, One("select state from lanvoza_order where id=@o", ("@o", int.Parse(order))));
                // a gateway that takes the order id's last six digits gets a shorter id padded
                site.Sql("update lanvoza_paymentmode set type=6 where id=@m", ("@m", mode));
                // Ids shorter than six digits are left-padded with zeros, e.g. 42 becomes 000042;
                // the two spaces match the page's markup.
                Assert.Contains("name=v_oid  value='" + order.PadLeft(6, '0') + "'", site.Get(c, "DefaultStyle/paysend.aspx?orderid=" + order));
            }
            finally { site.Sql("delete lanvoza_paymentmode where id=@m delete lanvoza_delivergoods where id=@d", ("@m", mode), ("@d", deliver)); }
        }
    }
}
