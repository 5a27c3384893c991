using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// Back office, part 2. The pages stay behind the maker's licence check (every one answers with the login
    /// redirect); the jobs behind it are run by a throwaway harness page written into the test shop's scratch web root:
    /// it sets the administrator session, builds the real admin page (BuildManager), its control tree and Init wiring,
    /// fills controls and calls the page's own handlers by reflection; the storefront then shows the result over HTTP.
    /// </summary>
    [Collection("backoffice")]
    public partial class BackOffice2Tests
    {
        readonly Shop shop;
        Site site => shop.Site;
        public BackOffice2Tests(Shop shop) { this.shop = shop; }

        const string Head = @"<%@ Page Language=""C#"" %><%@ Import Namespace=""System.Reflection"" %><%@ Import Namespace=""System.Threading"" %>
<script runat=""server"">
const BindingFlags F=BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Static;
Page Admin(string path){ Page p=(Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(path,typeof(Page)); Call(p,""SetContext"",Context); Call(p,""FrameworkInitialize""); Call(p,""InitRecursive"",new object[]{null}); return p; }
MemberInfo Find(Type t,string n){ for(;t!=null;t=t.BaseType){ MemberInfo[] m=t.GetMember(n,F|BindingFlags.DeclaredOnly); if(m.Length>0) return m[0]; } throw new Exception(""no member ""+n); }
object Call(object o,string n,params object[] a){ try { return ((MethodInfo)Find(o.GetType(),n)).Invoke(o,a); } catch(ThreadAbortException){ Thread.ResetAbort(); return null; } catch(TargetInvocationException ex){ if(ex.InnerException is ThreadAbortException){ Thread.ResetAbort(); return null; } throw new Exception(ex.InnerException.ToString()); } }
object Get(object o,string n){ MemberInfo m=Find(o.GetType(),n); return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o,null); }
void Set(object o,string n,object v){ MemberInfo m=Find(o.GetType(),n); if(m is FieldInfo) ((FieldInfo)m).SetValue(o,v); else ((PropertyInfo)m).SetValue(o,v,null); }
T C<T>(object p,string n) where T:class { return (T)Get(p,n); }
string Texts(Control c){ string r=c is ITextControl ? ((ITextControl)c).Text : c is Image ? ((Image)c).ImageUrl : c is HyperLink ? ((HyperLink)c).NavigateUrl : c is HtmlImage ? ((HtmlImage)c).Src : c is HtmlAnchor ? ((HtmlAnchor)c).HRef : """"; foreach(Control k in c.Controls) r+="" ""+Texts(k); return r; }
void Load(Page p){ Call(p,""Page_Load"",p,EventArgs.Empty); }
void Click(object p,string n){ Call(p,n,p,EventArgs.Empty); }
void Page_Load(object s,EventArgs e){ Session[""isadmin""]=1; Session[""userid""]=""admin""; Session[""Authorityid""]=0; string r=Run(); Response.Clear(); Response.Write(""RESULT[""+r+""]""); }
";

        /// <summary>Runs C# (the body of <c>string Run()</c>) in a harness page in <paramref name="folder"/> (beside the admin
        /// pages, so their relative paths hold); with <paramref name="file"/> the harness is posted a file as field File1.</summary>
        string Behind(string body, string query = "", string folder = "hishopadministrator", (string name, byte[] data)? file = null)
        {
            // a new application compiles the whole folder at its first request, which takes long:
            // a harness that does nothing takes that first, until it answers
            // (harness pages are written once and left in place: a change to a compiled page, even its removal, can deadlock Mono)
            if (!File.Exists(Path.Combine(site.WebRoot, folder, "t_warm.aspx"))) site.Write(folder + "/t_warm.aspx", Head + "string Run(){ return \"\"; }</script>");
            Eventually(() => Page(site.Client(), folder + "/t_warm.aspx"), "RESULT[");
            var name = "t_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".aspx";
            site.Write(folder + "/" + name, Head + "string Run(){\n" + body + "\n}\n</script>\n", System.Text.Encoding.GetEncoding("gb2312"));
            var url = site.Url(folder + "/" + name + query);
            var c = site.Client();
            string html;
            if (file == null) html = c.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
            else
            {
                // as a browser posts it, an empty field too (filename="")
                var part = new System.Net.Http.ByteArrayContent(file.Value.data);
                part.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data") { Name = "\"File1\"", FileName = "\"" + file.Value.name + "\"" };
                var form = new System.Net.Http.MultipartFormDataContent { part };
                html = c.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
            }
            // a handler that ends the response (an alert page, a redirect) leaves only what it wrote
            var m = Regex.Match(html, @"RESULT\[(.*)\]", RegexOptions.Singleline);
            Assert.True(m.Success || !html.Contains("Exception"), Regex.Replace(html, "<[^>]*>", " "));
            return m.Success ? m.Groups[1].Value : html;
        }

        static string Eventually(Func<string> get, string expected)
        {
            string last = "";
            for (int i = 0; i < 60 && !last.Contains(expected); i++)
            {
                try { last = get(); } catch (Exception e) when (!(e.GetBaseException() is ShopHungException)) { last = e.Message; }
                if (!last.Contains(expected)) System.Threading.Thread.Sleep(1000);
            }
            return last;
        }

        System.Net.Http.HttpResponseMessage Fetch(System.Net.Http.HttpClient c, string path) => c.GetAsync(site.Url(path)).Result;
        string Page(System.Net.Http.HttpClient c, string path) => Fetch(c, path).Content.ReadAsStringAsync().Result;

        int Id(string sql, params (string, object)[] ps) => Convert.ToInt32(site.Sql(sql, ps).Rows[0][0]);

        // ---- promotions (B6): saved through their admin pages, applied by the storefront's cart ----

        static string Uid() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A product at 15 in its own template-style category; answers (category, goods).</summary>
        (int type, int goods) Goods()
        {
            int type = Id("insert into lanvoza_type (goodstype,style) values (@n,'DefaultStyle:1') select @@identity", ("@n", "类" + Uid()));
            site.Sql("create table [" + type + "] (id int identity(1,1), goodsid int)");
            int goods = Id("insert into lanvoza_goods (goodsname,goodstypeid,themoney,goodsmoney,goodsmoney2,goodsimage,goodsbigimage,goodstext) values (@n,@t,10,20,15,'','','') select @@identity", ("@n", "茶" + Uid()), ("@t", type));
            site.Sql("insert into [" + type + "] (goodsid) values (@g)", ("@g", goods));
            return (type, goods);
        }

        /// <summary>Puts the goods in a new visitor's cart from its page; answers the cart page.</summary>
        string Cart(int goods, System.Net.Http.HttpClient c = null)
        {
            c = c ?? site.Client();
            var path = "DefaultStyle/viewgoods.aspx?goodsid=" + goods;
            return site.Post(c, path, site.Get(c, path), ("viewgoods_add2gwc$add2gwc.x", "1"), ("viewgoods_add2gwc$add2gwc.y", "1"));
        }

        /// <summary>A gift saved through the gift catalogue page (youhui_addgoods); answers its id.</summary>
        int Gift(string name)
        {
            Behind(@"Page p=Admin(""~/hishopadministrator/youhui_addgoods.aspx"");
 C<TextBox>(p,""goodsname"").Text=""" + name + @"""; C<TextBox>(p,""goodsmoney"").Text=""8""; C<CheckBox>(p,""visible"").Checked=true;
 Click(p,""Button1_Click""); return C<Label>(p,""Label1"").Text;");
            return Id("select id from lanvoza_gift where goodsname=@n", ("@n", name));
        }

        /// <summary>Saves a promotion through its add page: scope the category <paramref name="type"/> (0: everything), or the
        /// listed <paramref name="goods"/> of that category, through the scope picker, the gift (if any) at <paramref name="giftCost"/> (money or points) through the gift picker, every grade, a year from today; <paramref name="fill"/>
        /// sets the page's own fields. Answers the promotion's id.</summary>
        int Promo(string page, string name, int type, int gift, string fill, string goods = "", int giftCost = 0)
        {
            var err = Behind(@"Page p=Admin(""~/hishopadministrator/" + page + @"""); Load(p);
 object u=Get(p,""Adminclassgoods2db1""); Call(u,""Page_Load"",u,EventArgs.Empty); RadioButtonList l=C<RadioButtonList>(u,""RadioButtonList1"");
 if(""" + goods + @"""!=""""){ l.Items.FindByText(""商品"").Selected=true; object sg=Get(u,""Selectgoods1""); Call(sg,""Page_Load"",sg,EventArgs.Empty);
  DropDownList cl=C<DropDownList>(sg,""classlist""); cl.Items.FindByValue(""" + type + @""").Selected=true; Call(sg,""classlist_SelectedIndexChanged"",cl,EventArgs.Empty);
  foreach(DataListItem i in C<DataList>(sg,""goodslist"").Items){ CheckBox k=(CheckBox)i.FindControl(""goods2id""); k.Checked=("",""+""" + goods + @"""+"","").Contains("",""+k.Text+"",""); } }
 else if(" + type + @">0){ l.Items.FindByText(""主分类"").Selected=true; object sc=Get(u,""Selectclass1""); Call(sc,""Page_Load"",sc,EventArgs.Empty);
  foreach(DataListItem i in C<DataList>(sc,""classlist"").Items){ CheckBox k=(CheckBox)i.FindControl(""classid""); k.Checked=k.Text==""" + type + @"""; } }
 else l.Items.FindByText(""所有分类(商品)"").Selected=true;
 Click(u,""Addfanwei_Click"");
 if(" + gift + @">0){ object g=Get(p,""Youhui_selectgoods1""); Call(g,""Page_Load"",g,EventArgs.Empty);
  foreach(DataListItem i in C<DataList>(g,""selectgift"").Items){ CheckBox k=(CheckBox)i.Controls[1]; k.Checked=k.Text==""" + gift + @"""; } C<TextBox>(g,""money"").Text=""" + giftCost + @"""; Click(g,""addgift_Click""); }
 if(p.GetType().BaseType.GetField(""Selectgrade1"",F)!=null){ object s=Get(p,""Selectgrade1""); Call(s,""Page_Load"",s,EventArgs.Empty); C<CheckBox>(s,""all"").Checked=true; }
 object d=Get(p,""Select_datetime1""); Call(d,""Page_Load"",d,EventArgs.Empty); DropDownList y=C<DropDownList>(d,""year""); y.ClearSelection(); y.Items.FindByText((DateTime.Now.Year+1).ToString()).Selected=true;
 C<TextBox>(p,""youhuiname"").Text=""" + name + @"""; " + fill + @"
 p.Validate(); Click(p,""addyouhui_Click""); return C<Label>(p,""Err"").Text;");
            Assert.Equal("", err);
            return Id("select max(id) from lanvoza_youhui where youhuiname=@n", ("@n", name));
        }

        /// <summary>Changes a promotion through its edit page (<c>?youhuiid=</c>), its pickers loaded as the page leaves them.</summary>
        void Edit(string page, int id, string fill)
        {
            Assert.Equal("", Behind(@"Page p=Admin(""~/hishopadministrator/" + page + @"""); Load(p);
 foreach(string n in new string[]{""Adminclassgoods2db1"",""Youhui_selectgoods1"",""Selectgrade1"",""Select_datetime1""}) if(p.GetType().BaseType.GetField(n,F)!=null){ object o=Get(p,n); Call(o,""Page_Load"",o,EventArgs.Empty); }
 " + fill + @" p.Validate(); Click(p,""addyouhui_Click""); return C<Label>(p,""Err"").Text;", "?youhuiid=" + id));
        }

        void Off(int promo) => site.Sql("update lanvoza_youhui set visible=0 where id=@y", ("@y", promo));

        [Fact]
        public void SpendPromotionWithItsGiftIsOfferedByTheCartOnceItsAmountIsLowered()
        {
            var (type, goods) = Goods();
            var gift = Gift("杯" + Uid());
            var promo = Promo("youhui_mane.aspx", "满30送杯", type, gift, @"C<TextBox>(p,""youhuimoney"").Text=""30""; C<CheckBox>(p,""youhuimoney2MAX"").Checked=true; Click(p,""youhuimoney2MAX_CheckedChanged"");");
            try
            {
                var cart = Cart(goods);
                Assert.Contains("满30送杯", cart);
                Assert.Contains("再购买 ￥15.00即可享受此促销", cart);
                Edit("youhui_mane_edit1.aspx", promo, @"C<TextBox>(p,""youhuiname"").Text=""满10送杯""; C<TextBox>(p,""youhuimoney"").Text=""10"";");
                cart = Cart(goods);
                Assert.Contains("满10送杯", cart);
                Assert.Contains("Viewgwc1$DataList1$ctl00$ImageButton2", cart);
            }
            finally { Off(promo); }
        }

        [Fact]
        public void SpendDiscountTakesItsRateOffTheCart()
        {
            var (type, goods) = Goods();
            var promo = Promo("youhui_mane_adio.aspx", "满10打8折", type, 0, @"C<TextBox>(p,""youhuimoney"").Text=""10""; C<TextBox>(p,""adio"").Text=""8""; C<CheckBox>(p,""youhuimoney2MAX"").Checked=true; Click(p,""youhuimoney2MAX_CheckedChanged"");");
            try
            {
                // the discount line names the cart line it discounts
                Cart(goods);
                Assert.Equal(-3m, site.Sql("select d.totalmoney from lanvoza_gwc d join lanvoza_gwc l on d.goodsid=l.id where d.islipin=1 and l.islipin=0 and l.goodsid=@g", ("@g", goods)).Rows[0][0]);
                Edit("youhui_mane_adio_edit.aspx", promo, @"C<TextBox>(p,""adio"").Text=""5""; Click(p,""youhuimoney2MAX_CheckedChanged"");");
                Cart(goods);
                Assert.Contains(-7.5m, site.Sql("select d.totalmoney from lanvoza_gwc d join lanvoza_gwc l on d.goodsid=l.id where d.islipin=1 and l.islipin=0 and l.goodsid=@g", ("@g", goods)).Rows.Cast<DataRow>().Select(r => r[0]));
            }
            finally { Off(promo); }
        }

        [Fact]
        public void BuyOneGetAGiftIsOfferedForTheCategorysGoods()
        {
            var (type, goods) = Goods();
            var gift = Gift("碗" + Uid());
            var promo = Promo("youhui_onetonum.aspx", "买一送碗", type, gift, @"C<TextBox>(p,""youhuimoney"").Text=""10"";");
            try
            {
                var cart = Cart(goods);
                Assert.Contains("买一送碗", cart);
                Assert.Contains("Viewgwc1$DataList1$ctl00$ImageButton2", cart);
                Edit("youhui_onetonum_edit.aspx", promo, @"C<TextBox>(p,""youhuimoney"").Text=""50"";");
                Assert.Contains("再购买 ￥35.00即可享受此促销", Cart(goods));
            }
            finally { Off(promo); }
        }

        [Fact]
        public void TimeLimitedDiscountLowersTheCategorysPricesInTheCart()
        {
            var (type, goods) = Goods();
            var promo = Promo("youhui_timelimitadio.aspx", "限时5折", type, 0, @"C<TextBox>(p,""youhuiadio"").Text=""5"";");
            try
            {
                Assert.Contains("￥10.00", Cart(goods));
                Edit("youhui_timelimitadio_edit.aspx", promo, @"C<TextBox>(p,""youhuiadio"").Text=""4"";");
                Assert.Contains("￥8.00", Cart(goods));
            }
            finally { Off(promo); }
        }

        [Fact]
        public void BuyTheseGoodsGetAGiftNamesTheMissingGoodsUntilAllAreInTheCart()
        {
            var (type, goods) = Goods();
            int other = Id("insert into lanvoza_goods (goodsname,goodstypeid,themoney,goodsmoney,goodsmoney2,goodsimage,goodsbigimage,goodstext) values (@n,@t,10,20,15,'','','') select @@identity", ("@n", "壶" + Uid()), ("@t", type));
            site.Sql("insert into [" + type + "] (goodsid) values (@g)", ("@g", other));
            var gift = Gift("盘" + Uid());
            var promo = Promo("youhui_numtonum.aspx", "买茶壶送盘", type, gift, @"C<TextBox>(p,""youhuimoney"").Text=""10"";", goods + "," + other);
            try
            {
                var c = site.Client();
                Assert.Contains("再购买以下商品： <a href=viewgoods.aspx?goodsid=" + other + ">", Cart(goods, c));
                var cart = Cart(other, c);
                Assert.Contains("买茶壶送盘", cart);
                Assert.Contains("Viewgwc1$DataList1$ctl00$ImageButton2", cart);
                Edit("youhui_numtonum_edit.aspx", promo, @"C<TextBox>(p,""youhuimoney"").Text=""50"";");
                Assert.Contains("再购买￥5.00即可享受此促销", Cart(goods, c));
            }
            finally { Off(promo); }
        }

        [Fact]
        public void PointsGiftIsOfferedToAMemberWithThePointsOnceTheCartReachesItsAmount()
        {
            var (_, goods) = Goods();
            var gift = Gift("扇" + Uid());
            var promo = Promo("youhui_point.aspx", "积分换扇", 0, gift, @"C<TextBox>(p,""youhuimoney"").Text=""10"";", giftCost: 50);
            try
            {
                Assert.DoesNotContain("积分换扇", Cart(goods));
                var c = site.Client();
                site.Sql("update lanvoza_user set nowcountpoint=100 where userid=@u", ("@u", Member(c)));
                var cart = Cart(goods, c);
                Assert.Contains("积分换扇", cart);
                Assert.Contains("Viewgwc1$DataList1$ctl00$ImageButton2", cart);
                Edit("youhui_point_edit1.aspx", promo, @"C<TextBox>(p,""youhuimoney"").Text=""40"";");
                Assert.Contains("再购买 ￥10.00即可享受此促销", Cart(goods, c));
            }
            finally { Off(promo); }
        }

        // ---- payment, delivery and order options (B7): saved through their admin pages, offered by the storefront's checkout ----

        /// <summary>Logs a new member in through quick registration; answers the member's name.</summary>
        string Member(System.Net.Http.HttpClient c)
        {
            var user = "k" + Uid();
            site.Post(c, "DefaultStyle/speedlogin.aspx", site.Get(c, "DefaultStyle/speedlogin.aspx"), ("speedreguser_userid$userid", user),
                ("speedreguser_pass$pass", "pw1234"), ("speedreguser_repass$repass", "pw1234"), ("speedreguser_click$reguser", "x"));
            return user;
        }

        /// <summary>A member with a product in the cart, at the checkout page; answers the page.</summary>
        string AtCheckout(System.Net.Http.HttpClient c)
        {
            Member(c);
            Cart(Goods().goods, c);
            return site.Get(c, "DefaultStyle/add2order.aspx");
        }

        /// <summary>Runs a payment-mode page whose save reads its (empty) picture field as a browser posts it.</summary>
        string PayPage(string page, string fill, string query = "") => Behind(@"Page p=Admin(""~/hishopadministrator/" + page + @"""); Load(p);
 Set(p,""isPostBack"",true); HtmlInputFile f=C<HtmlInputFile>(p,""File1""); ((IPostBackDataHandler)f).LoadPostData(f.UniqueID,Request.Form);
 " + fill + @" Click(p,""addpaymentmode_Click""); return C<Label>(p,""adderr"").Text;", query, file: ("", new byte[0]));

        /// <summary>A payment area with a cash-on-delivery mode and a delivery mode in it, saved through their admin pages.</summary>
        (int area, int mode, int deliver) Modes()
        {
            var area = "区" + Uid();
            Assert.Contains("成功", Behind(@"Page p=Admin(""~/hishopadministrator/set_paymentmode.aspx"");
 C<TextBox>(p,""areaname"").Text=""" + area + @"""; p.Validate(); Click(p,""addarea_Click""); return C<Label>(p,""Err"").Text;"));
            var areaId = Id("select id from lanvoza_paymentarea where area=@a", ("@a", area));
            const string pick = @"C<CheckBoxList>(p,""areaid"").Items.FindByValue(""{0}"").Selected=true; Set(Get(p,""CreatHtmlnow1""),""settext"",""{1}"");";
            var r = PayPage("set_paymentmode2.aspx", string.Format(pick, areaId, "门口付现金") + @"C<RadioButtonList>(p,""Radioselectmode"").SelectedValue=""3"";
 C<TextBox>(p,""name"").Text=""上门收款""; C<CheckBox>(p,""paytype_0"").Checked=true; C<TextBox>(p,""paymoney"").Text=""0"";");
            Assert.Equal("", r);
            var mode = Id("select id from lanvoza_paymentmode where areaid=@a", ("@a", "," + areaId + ","));
            Behind(@"Page p=Admin(""~/hishopadministrator/set_delivergoodsmode.aspx""); Load(p); " + string.Format(pick, areaId, "送到家") + @"
 C<RadioButtonList>(p,""type"").SelectedValue=""1""; C<TextBox>(p,""name"").Text=""骑手""; C<TextBox>(p,""money"").Text=""5""; C<TextBox>(p,""times"").Text=""当天"";
 Click(p,""adddelivergoodsmode_Click""); return C<Label>(p,""adderr"").Text;");
            return (areaId, mode, Id("select id from lanvoza_delivergoods where areaid=@a", ("@a", "," + areaId + ",")));
        }

        /// <summary>The checkout's delivery choices for a member with goods in the cart, paying by the mode.</summary>
        string Delivery(int areaId, int mode, string payment)
        {
            var c = site.Client();
            var html = site.Post(c, "DefaultStyle/add2order_one.aspx", AtCheckout(c), ("add2order_paymentarea$paymentarea", areaId.ToString()), ("__EVENTTARGET", "add2order_paymentarea$paymentarea"));
            Assert.Contains(">" + payment + "<", html);
            return site.Post(c, "DefaultStyle/add2order_one.aspx", html, ("add2order_paymentarea$paymentarea", areaId.ToString()), ("add2order_paymentmode$paymentmode", mode.ToString()), ("__EVENTTARGET", "add2order_paymentmode$paymentmode"));
        }

        [Fact]
        public void PaymentAndDeliveryModesSavedInTheBackOfficeAreOfferedAtCheckout()
        {
            var (areaId, mode, deliver) = Modes();
            try
            {
                Assert.Equal("", PayPage("set_editpaymentmode2.aspx", @"C<TextBox>(p,""name"").Text=""上门收钱"";", "?id=" + mode));
                Assert.Equal("", Behind(@"Page p=Admin(""~/hishopadministrator/set_editdelivergoodsmode.aspx""); Load(p);
 C<TextBox>(p,""name"").Text=""骑手专送""; Click(p,""adddelivergoodsmode_Click""); return C<Label>(p,""adderr"").Text;", "?id=" + deliver));
                Assert.Contains("骑手专送", Delivery(areaId, mode, "上门收钱"));
            }
            finally { site.Sql("delete lanvoza_paymentmode where id=@m delete lanvoza_delivergoods where id=@d delete lanvoza_paymentarea where id=@a", ("@m", mode), ("@d", deliver), ("@a", areaId)); }
        }

        [Fact]
        public void FreeCarriageIsShownOnItsDeliveryModeAtCheckout()
        {
            var (areaId, mode, deliver) = Modes();
            var promo = Promo("youhui_carriagefree.aspx", "满10免运费", 0, 0, @"C<TextBox>(p,""youhuimoney"").Text=""10""; C<CheckBox>(p,""youhuimoney2MAX"").Checked=true; Click(p,""youhuimoney2MAX_CheckedChanged"");
 C<CheckBoxList>(p,""delivergoodsmode"").Items.FindByValue(""" + deliver + @""").Selected=true;");
            try
            {
                Assert.Contains("骑手<br>满10免运费", Delivery(areaId, mode, "上门收款"));
                Edit("youhui_carriagefree_edit.aspx", promo, @"C<TextBox>(p,""youhuimoney"").Text=""100"";");
                Assert.Equal(1, Id("select count(*) from lanvoza_youhuigoods where youhuiid=@y and goodsid=@d", ("@y", promo), ("@d", deliver)));
                Assert.DoesNotContain("满10免运费", Delivery(areaId, mode, "上门收款"));
            }
            finally { site.Sql("delete lanvoza_youhuigoods where youhuiid=@y delete lanvoza_paymentmode where id=@m delete lanvoza_delivergoods where id=@d delete lanvoza_paymentarea where id=@a", ("@y", promo), ("@m", mode), ("@d", deliver), ("@a", areaId)); }
        }

        [Fact]
        public void OrderOptionSavedInTheBackOfficeIsOfferedAtCheckout()
        {
            var title = "贺卡" + Uid();
            Behind(@"Page p=Admin(""~/hishopadministrator/set_customorder.aspx""); Load(p);
 C<TextBox>(p,""thevalue"").Text=""手写贺卡""; C<TextBox>(p,""themoney"").Text=""3""; p.Validate(); Click(p,""addnewselect_Click"");
 C<TextBox>(p,""biaoti"").Text=""" + title + @"""; C<RadioButtonList>(p,""selecttype"").SelectedValue=""0""; p.Validate(); Click(p,""Button1_Click""); return """";");
            var id = Id("select id from lanvoza_customorder where biaoti=@b", ("@b", title));
            // an option of another order option doesn't stop the same value here
            var other = Id("insert into lanvoza_customorderxx (customorderid,thevalue) values (@c,N'烫金贺卡') select @@identity", ("@c", id + 100000));
            try
            {
                Behind(@"Page p=Admin(""~/hishopadministrator/set_customorder_edit.aspx""); Load(p);
 C<TextBox>(p,""thevalue"").Text=""烫金贺卡""; C<TextBox>(p,""themoney"").Text=""8""; p.Validate(); Click(p,""addnewselect_Click"");
 C<TextBox>(p,""biaoti"").Text=""" + title + @"附言""; Click(p,""Button1_Click""); return """";", "?id=" + id);
                var html = AtCheckout(site.Client());
                Assert.Contains(title + "附言", html);
                Assert.Contains("手写贺卡", html);
                Assert.Contains("烫金贺卡", html);
            }
            finally { site.Sql("update lanvoza_customorder set visible=0 where id=@c delete lanvoza_customorderxx where id=@o", ("@c", id), ("@o", other)); }
        }

        [Fact]
        public void CurrencySavedInTheBackOfficeIsOfferedAtCheckout()
        {
            var name = "法郎" + Uid();
            Assert.Equal("", Behind(@"Page p=Admin(""~/hishopadministrator/set_culture.aspx""); Load(p);
 C<TextBox>(p,""culturename"").Text=""" + name + @"""; C<TextBox>(p,""cultureid"").Text=""fr-FR""; C<TextBox>(p,""exchange"").Text=""0.13"";
 Click(p,""Button1_Click""); return C<Label>(p,""err"").Text;"));
            try { Assert.Contains(name, AtCheckout(site.Client())); }
            finally { site.Sql("delete lanvoza_culture where culturename=@n", ("@n", name)); }
        }

        [Fact]
        public void EveryPageSendsAVisitorToTheLogin()
        {
            site.Sql("insert into lanvoza_help (helpclass,visible) values ('指南',1)");
            var help = Id("insert into lanvoza_helpxx (helpclassid,helpbiaoti,helptext,visible) values (@c,'购物','说明',1) select @@identity", ("@c", Id("select max(id) from lanvoza_help")));
            var role = Id("insert into lanvoza_Authority (name) values ('查看') select @@identity");
            var ad = Id("insert into lanvoza_adsxml (imageurl,selectads,impressions,navigateurl,alternatetext,xmlfile,imagewidth,imagehigh,visible) values ('a.gif',0,100,'','','leftads1',-1,-1,1) select @@identity");
            foreach (var page in new[] {
                "set_pagestyle.aspx", "set_pagecss.aspx?stylename=default", "set_pagecss_icon.aspx?stylename=default", "ViewClass.aspx", "viewclass.aspx", "viewclass2.aspx?goodstypeid=1",
                "adxmladd.aspx", "adxmladd_2.aspx?Adstype=x&xmlfile=leftads1", "edit_adxml.aspx?id=" + ad, "addlinks.aspx", "addvote.aspx", "addgonggao.aspx", "addhelp.aspx", "addhelp_edit.aspx?id=" + help,
                "addadminstrators.aspx", "set_Authority.aspx", "set_AuthorityXX.aspx?id=" + role, "getinclude.aspx", "LanvozaUpdate.aspx",
                "STONE_admin.aspx", "STONE_default.aspx", "STONE_viewgoods.aspx", "WebForm1.aspx",
                "youhui_mane.aspx", "youhui_mane_adio.aspx", "youhui_onetonum.aspx", "youhui_numtonum.aspx", "youhui_timelimitadio.aspx", "youhui_carriagefree.aspx",
                "youhui_point.aspx", "youhui_addgoods.aspx", "youhui_editgoods.aspx", "set_paymentmode.aspx", "set_paymentmode2.aspx", "set_editpaymentmode2.aspx",
                "set_delivergoodsmode.aspx", "set_editdelivergoodsmode.aspx", "set_culture.aspx", "set_customorder.aspx", "set_customorder_edit.aspx", "set_goodsmoremoney.aspx",
                "set_webset.aspx", "set_pageset.aspx", "set_leftclass.aspx", "set_leftclass_index.aspx", "set_databasetlink.aspx",
                "DB_Backup.aspx", "DB_Clearup.aspx", "PICmanage.aspx", "PICmanage_file.aspx", "manage/PICmanage_upfile.aspx" })
            {
                var r = Fetch(site.Client(false), "hishopadministrator/" + page);
                Assert.True(r.StatusCode == HttpStatusCode.Found, page + ": " + r.StatusCode + " " + Regex.Replace(r.Content.ReadAsStringAsync().Result, "<[^>]*>", " "));
                Assert.EndsWith("/administratorlogin.aspx", r.Headers.Location.ToString());
            }
        }

        [Fact]
        public void MobileLoginAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            var c = site.Client();
            var form = Page(c, "Mobileadmin/MobileWebForm1.aspx");
            Assert.Contains("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", form, ("loginuserid", "admin"), ("loginpassword", "admin888"), ("Command1", "登录")));
            c = site.Client();
            form = Page(c, "Mobileadmin/MobileWebForm1.aspx");
            Assert.DoesNotContain("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", form, ("loginuserid", "admin"), ("loginpassword", "wrong"), ("Command1", "登录")));
        }

        [Fact]
        public void TemplateStyleIsGeneratedAndServed()
        {
            var page = Path.Combine(site.WebRoot, "DefaultStyle", "faq.aspx");
            File.Delete(page); site.Settle();
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/set_pagestyle.aspx""); Load(p);
 DataGrid g=C<DataGrid>(p,""DataGrid1"");
 foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""DefaultStyle"") Call(p,""DataGrid1_ItemCommand"",g,new DataGridCommandEventArgs(it,g,new CommandEventArgs(""creatnewstyle"",null)));
 return C<Label>(p,""Err"").Text;");
            Assert.Contains("DefaultStyle", r);
            site.Settle(); // the generator rewrote the style's pages
            Assert.Contains("Register", File.ReadAllText(page, System.Text.Encoding.GetEncoding("gb2312")));
            Assert.Equal(HttpStatusCode.OK, Fetch(site.Client(), "DefaultStyle/faq.aspx").StatusCode);
        }

        [Fact]
        public void ShopNameSavedInSiteSettingsIsShownByTheStorefront()
        {
            Behind(@"Page p=Admin(""~/hishopadministrator/set_webset.aspx""); Load(p);
 C<TextBox>(p,""shopname"").Text=""好货小铺""; Click(p,""xiugai_Click""); return """";");
            Assert.Contains("好货小铺", File.ReadAllText(Path.Combine(site.WebRoot, "hishopwebset.config")));
            // the save also rewrites web.config's culture, which restarts the application: start the shop afresh instead of racing that restart
            site.Restart();
            Assert.Contains("好货小铺", Page(site.Client(), "DefaultStyle/default.aspx"));
        }

        [Fact]
        public void AdLinkVoteAndHelpSavedInTheBackOfficeAreShownOnTheStorefront()
        {
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/adxmladd_2.aspx""); Load(p);
 object u=Get(p,""Adminclassgoods2db1""); Call(u,""Page_Load"",u,EventArgs.Empty);
 C<RadioButtonList>(u,""RadioButtonList1"").Items.FindByText(""首页"").Selected=true; Click(u,""Addfanwei_Click"");
 C<TextBox>(p,""Adsimagesurl"").Text=""upimages/banner9.gif""; C<TextBox>(p,""impressions"").Text=""100""; C<TextBox>(p,""navigateurl"").Text=""http://ad.example/"";
 Click(p,""addxmlads_Click""); string r=C<Label>(p,""addfanweierr"").Text;
 p=Admin(""~/hishopadministrator/addlinks.aspx"");
 C<TextBox>(p,""_Present"").Text=""友情甲站""; C<TextBox>(p,""_uri"").Text=""http://friend.example/""; C<TextBox>(p,""_title"").Text=""甲"";
 Click(p,""addlink_Click""); r+=C<Label>(p,""adderr"").Text;
 p=Admin(""~/hishopadministrator/addvote.aspx"");
 foreach(string o in new string[]{""很满意"",""一般般""}){ C<TextBox>(p,""select"").Text=o; Click(p,""addselect_Click""); }
 C<TextBox>(p,""diaochaname"").Text=""您对服务满意吗""; Click(p,""Button1_Click""); r+=C<Label>(p,""fanweierr"").Text;
 p=Admin(""~/hishopadministrator/addhelp.aspx""); Load(p);
 C<TextBox>(p,""helpclassname"").Text=""配送说明""; Click(p,""addhelpclass_Click"");
 C<DropDownList>(p,""selecthelpclass"").Items.FindByText(""配送说明"").Selected=true; C<TextBox>(p,""biaoti"").Text=""几天送到"";
 Set(Get(p,""CreatHtmlnow1""),""settext"",""三天内送到""); Click(p,""addhelpxx_Click""); r+=C<Label>(p,""addhelpxxerr"").Text;
 p=Admin(""~/hishopadministrator/addhelp.aspx""); // not loaded: as on a first load that found no class
 C<TextBox>(p,""helpclassname"").Text=""退换说明""; Click(p,""addhelpclass_Click"");
 C<DataGrid>(p,""DataGrid1"").SelectedIndex=0; Click(p,""DataGrid1_SelectedIndexChanged""); return r+C<Label>(p,""datagrid2err"").Text;", "?Adstype=left&xmlfile=leftads1");
            Assert.Contains("添加新调查成功", r);
            Assert.EndsWith("当前退换说明分类没有项目存在", r);
            Assert.Equal(1, site.Sql("select count(*) from lanvoza_adsxmlxx t join lanvoza_adsxml a on a.id=t.adsid where a.xmlfile='leftads1' and t.thistemp=0").Rows[0][0]);
            Assert.Equal(1, site.Sql("select count(*) from lanvoza_links where linkspresent=@p", ("@p", "友情甲站")).Rows[0][0]);
            var home = Page(site.Client(), "DefaultStyle/default.aspx");
            Assert.Contains("banner9.gif", home);
            Assert.Contains("您对服务满意吗", home);
            Assert.Contains("很满意", home);
            Assert.Contains("配送说明", home);
            Assert.Contains("几天送到", home);
        }

        [Fact]
        public void AdministratorAccountAndPageRightsAreSaved()
        {
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/set_Authority.aspx"");
 C<TextBox>(p,""name"").Text=""商品编辑""; C<CheckBoxList>(p,""authoritylist"").Items.FindByValue(""viewgoods.aspx"").Selected=true;
 Click(p,""addnewauthority_Click"");
 p=Admin(""~/hishopadministrator/addadminstrators.aspx""); Load(p);
 C<TextBox>(p,""adminname"").Text=""editor1""; C<TextBox>(p,""pass"").Text=""pw123456"";
 C<DropDownList>(p,""admintype"").Items.FindByText(""商品编辑"").Selected=true; Click(p,""Button1_Click"");
 p=Admin(""~/hishopadministrator/addadminstrators.aspx""); Load(p); C<CheckBox>(p,""sha"").Checked=false;
 C<TextBox>(p,""adminname"").Text=""editor2""; C<TextBox>(p,""pass"").Text=""pw654321""; Click(p,""Button1_Click"");
 return C<Label>(p,""Label1"").Text;");
            Assert.Equal("", r);
            var role = Id("select id from lanvoza_Authority where name=@n", ("@n", "商品编辑"));
            Assert.Equal(role, Id("select Authorityid from lanvoza_adminuser where userid='editor1'"));
            Assert.Equal(1, Id("select count(*) from lanvoza_AuthorityXX where Authorityid=@r and pagename='viewgoods.aspx' and Authority=1", ("@r", role)));
            Assert.Equal(1, Id("select count(*) from lanvoza_AuthorityXX where Authorityid=@r and pagename='viewuser.aspx' and Authority=0", ("@r", role)));
            var c = site.Client();
            var form = Page(c, "Mobileadmin/MobileWebForm1.aspx");
            Assert.Contains("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", form, ("loginuserid", "editor1"), ("loginpassword", "pw123456"), ("Command1", "登录")));
            c = site.Client(); // the login hashes what is typed, with the hash box left unticked too
            Assert.Contains("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", Page(c, "Mobileadmin/MobileWebForm1.aspx"), ("loginuserid", "editor2"), ("loginpassword", "pw654321"), ("Command1", "登录")));
        }

        [Fact]
        public void BackupWritesTheDatabaseFile()
        {
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/DB_Backup.aspx"");
 C<TextBox>(p,""filename"").Text=""nightly""; Click(p,""addlink_Click""); return C<Label>(p,""adderr"").Text;");
            var files = Directory.GetFiles(Path.Combine(site.WebRoot, "db", "backupDB"), "nightly*.bak");
            Assert.True(files.Length == 1 && new FileInfo(files[0]).Length > 0, r);
            Assert.Equal(1, Id("select count(*) from lanvoza_backupdb where filename like '%nightly%'"));
        }

        [Fact]
        public void PictureUploadedIsListedByThePictureManager()
        {
            var gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
            Behind(@"Session[""upimagesurl""]=""upimages/""; Page p=Admin(""~/hishopadministrator/manage/PICmanage_upfile.aspx"");
 Set(p,""isPostBack"",true); HtmlInputFile f=C<HtmlInputFile>(p,""File1""); ((IPostBackDataHandler)f).LoadPostData(f.UniqueID,Request.Form); Click(p,""Button1_Click""); return """";",
                folder: "hishopadministrator/manage", file: ("dot.gif", gif));
            var url = (string)site.Sql("select fileurl from lanvoza_file where fileurl like '%.gif'").Rows[0][0];
            Assert.True(File.Exists(Path.Combine(site.WebRoot, url)), url);
            var listed = Behind(@"Page p=Admin(""~/hishopadministrator/PICmanage_file.aspx""); Load(p);
 return Texts(C<DataList>(p,""DataList1""));");
            Assert.Contains(Path.GetFileName(url), listed);
        }
    }
}
