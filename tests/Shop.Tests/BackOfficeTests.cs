using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// Back office, part 1. Over HTTP every page sends to the login, whose licence check refuses (that stays).
    /// Behind the check the tests call what runs once it has passed: a throwaway harness page, written into the
    /// scratch copy of the web root only, runs inside the shop's ASP.NET runtime with the session an administrator
    /// has after login, builds the real admin page (or loads the real user control), fills its controls and calls
    /// its handler. Only the licence check (adminleft's Page_Load, the login's Page_Load) is not run.
    /// </summary>
    [Collection("backoffice")]
    public class BackOfficeTests
    {
        readonly Shop shop;
        Site site => shop.Site;
        public BackOfficeTests(Shop shop) { this.shop = shop; }

        const string Harness = @"<%@ Page Language=""C#"" %>
<%@ Import Namespace=""System.Reflection"" %>
<%@ Import Namespace=""lanvoza.NET.shop"" %>
<script runat=""server"">
const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
static T F<T>(object o, string n) { for (var t = o.GetType(); t != null; t = t.BaseType) { var f = t.GetField(n, All); if (f != null) return (T)f.GetValue(o); } throw new Exception(""no field "" + n); }
static object Run(object o, string n, params object[] a) {
  for (var t = o.GetType(); t != null; t = t.BaseType) { var m = t.GetMethod(n, All); if (m == null) continue;
    try { return m.Invoke(o, a); } catch (TargetInvocationException x) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x.InnerException).Throw(); throw; } }
  throw new Exception(""no method "" + n); }
Page Admin(string path) {
  var p = (Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(""~/hishopadministrator/"" + path, typeof(Page));
  typeof(Page).GetMethod(""SetContext"", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, new object[] { Context });
  Run(p, ""FrameworkInitialize""); Run(p, ""InitializeComponent"");
  return p; }
Control Uc(string path) { var c = LoadControl(""~/hishopadministrator/"" + path); form1.Controls.Add(c); return c; }
string Sql(string sql) { return new shopfanction().fantionGetvalue(sql); }
// runs a whole admin page (request's query string) without its adminleft control, the licence check
string Render(string path) {
  var p = (Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(""~/hishopadministrator/"" + path, typeof(Page));
  p.PreInit += (s, a) => { var l = p.FindControl(""Adminleft1""); l.Parent.Controls.Remove(l); };
  var w = new System.IO.StringWriter(); Server.Execute(p, w, true); return w.ToString(); }
protected override void OnLoadComplete(EventArgs e) {
  Session[""isadmin""] = 1; Session[""userid""] = ""admin""; Session[""Authorityid""] = 0;
BODY
}
</script>
<form id=""form1"" runat=""server""></form>";

        /// <summary>Writes a harness page running <paramref name="body"/> into the scratch web root and requests it.</summary>
        HttpResponseMessage Behind(string body, string query = "")
        {
            var name = "zz_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".aspx";
            site.Write("hishopadministrator/" + name, Harness.Replace("BODY", body));
            return site.Client(false).GetAsync(site.Url("hishopadministrator/" + name + query)).Result;
        }
        string BehindText(string body, string query = "")
        {
            var r = Behind(body, query);
            var text = r.Content.ReadAsStringAsync().Result;
            Assert.True(r.StatusCode == HttpStatusCode.OK, text);
            return text;
        }
        string Id(string sql, params (string, object)[] ps) => site.Sql(sql + " select @@identity", ps).Rows[0][0].ToString();
        string One(string sql, params (string, object)[] ps) => site.Sql(sql, ps).Rows[0][0].ToString();

        [Fact]
        public void EveryPageOfTheseJobsSendsToTheLoginWhichShowsTheLicenceMessage()
        {
            // editgoods_kuo's own Page_Load runs before adminleft's and ends at once for goods without extension fields
            var probe = int.Parse(Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Probe','-1',getdate(),1,'DefaultStyle',1)"));
            site.Sql("insert into lanvoza_goodstable (goodstypeid,classtype,fieldname,type,isuserselect) values (@t,0,'probe',0,0)", ("@t", probe));
            var goods = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,stocknum,visible) values ('Probe',@t,-1,-1,1,1)", ("@t", probe));
            var pages = new[] { "administratorstart", "Err_noauthority", "Err_nonsupport", "addgoods2", "editgoods_ji", "editgoods_kuo?goodsid=" + goods,
                "viewgoods", "addgoodsinfo", "addgoodsinfo_edit?id=1", "PICmanage", "addclass", "addclass_step1", "viewfield", "viewfield_edit", "viewfield_howto",
                "ordermanage", "ordermanage_Open_SelectOtherPayment", "ordermanage_Open_SetNoConsignment", "vieworder_all", "vieworder_all_print",
                "Vieworder_fahuo", "Vieworder_caigou", "order_sender_messag", "viewuser", "viewuser_xx", "set_usergrade", "advance", "userquestion", "manage_card_stock" };
            var c = site.Client(false);
            var wrong = pages.Where(p =>
            {
                var r = c.GetAsync(site.Url("hishopadministrator/" + p.Replace("?", ".aspx?") + (p.Contains("?") ? "" : ".aspx"))).Result;
                return r.StatusCode != HttpStatusCode.Redirect || !r.Headers.Location.ToString().Contains("administratorlogin.aspx");
            }).ToList();
            Assert.Empty(wrong);
            Assert.Contains("administratorstart.aspx", c.GetAsync(site.Url("hishopadministrator/default.aspx")).Result.Headers.Location.ToString());
            var login = site.Get(site.Client(), "hishopadministrator/administratorlogin.aspx");
            Assert.Contains("网络故障或您己经过了试用期", login);
            Assert.DoesNotContain("loginpassword", login);
        }

        [Fact]
        public void LoginHandlerChecksTheSha1PasswordLogsAndIssuesTheFormsTicket()
        {
            const string login = @"Session[""nowimagestring""] = ""1234"";
  var p = Admin(""administratorlogin.aspx"");
  F<TextBox>(p, ""loginuserid"").Text = ""admin""; F<TextBox>(p, ""loginpassword"").Text = ""PASS""; F<TextBox>(p, ""vcode"").Text = ""1234"";
  Run(p, ""login_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(p, ""Err2"").Text + ""|"" + Session[""isadmin""]);";
            var bad = Behind(login.Replace("PASS", "wrong"));
            Assert.Contains("登陆失败:密码错误|", bad.Content.ReadAsStringAsync().Result);
            var ok = Behind(login.Replace("PASS", "admin888"));
            Assert.Equal(HttpStatusCode.Redirect, ok.StatusCode);
            var ticket = ok.Headers.GetValues("Set-Cookie").First(v => v.StartsWith(".MONOAUTH=") || v.StartsWith(".ASPXAUTH="));
            var value = ticket.Substring(ticket.IndexOf('=') + 1).Split(';')[0];
            // what adminleft reads once its licence check has passed: the ticket's UserData, the administrator's Authorityid
            Assert.Equal("0|admin", BehindText(@"var t = System.Web.Security.FormsAuthentication.Decrypt(""" + value + @""");
  Response.Write(t.UserData + ""|"" + t.Name);").Split('\n')[0].Trim());
            var log = site.Sql("select isok from lanvoza_adminlog where userid='admin' order by id");
            Assert.Equal(new[] { "False", "True" }, log.Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).Reverse().Take(2).Reverse());
        }

        [Fact]
        public void AddedGoodsGetTheirRowPicturesAndExtensionAttribute()
        {
            var t = Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Cameras','-1',getdate(),1,'DefaultStyle',1)");
            site.Sql("CREATE TABLE [" + t + "] ([goodsid] int NOT NULL PRIMARY KEY, [lens] varchar(50) NULL)");
            var f = Id("insert into lanvoza_goodstable (goodstypeid,classtype,fieldname,fieldnamechina,fieldtype,fieldtypechina,fieldsize,fieldtext,type,issearch,isuserselect,thedefault,isnull,sort) values (@t,0,'lens','Lens','varchar','text',50,'',0,0,0,'',1,1)", ("@t", int.Parse(t)));
            var temp = Path.Combine(site.WebRoot, "upimages/ProductPic/temp2");
            Directory.CreateDirectory(temp);
            File.WriteAllText(Path.Combine(temp, "big.jpg"), "x"); File.WriteAllText(Path.Combine(temp, "small.jpg"), "x");
            var answer = BehindText(@"var p = Admin(""addgoods2.aspx"");
  F<DropDownList>(p, ""goodstype"").Items.Add(new ListItem(""Cameras"", """ + t + @"""));
  F<RadioButtonList>(p, ""goodstextinputtype"").Items.Add(""text""); F<RadioButtonList>(p, ""goodstextinputtype"").SelectedIndex = 0;
  Run(p, ""bindextfield"");
  ((TextBox)F<DataGrid>(p, ""DataGrid1"").Items[0].Cells[2].FindControl(""" + f + @""")).Text = ""50mm"";
  F<TextBox>(p, ""goodsname"").Text = ""Camera X""; F<TextBox>(p, ""money"").Text = ""120""; F<TextBox>(p, ""goodsmoney"").Text = ""100"";
  F<TextBox>(p, ""stocknum2"").Text = ""7""; F<TextBox>(p, ""heft"").Text = ""1.5""; F<CheckBox>(p, ""visible"").Checked = true;
  F<TextBox>(p, ""goodsbigimage"").Text = ""upimages/ProductPic/temp2/big.jpg""; F<TextBox>(p, ""goodsimages"").Text = ""upimages/ProductPic/temp2/small.jpg"";
  Run(p, ""Button1_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(p, ""Label1"").Text);");
            Assert.Contains("添加新商品成功", answer);
            var g = site.Sql("select goodsid,goodsmoney,stocknum,goodsimage from lanvoza_goods where goodsname='Camera X'").Rows[0];
            Assert.Equal(100m, Convert.ToDecimal(g["goodsmoney"]));
            Assert.Equal(7, Convert.ToInt32(g["stocknum"]));
            Assert.Equal("upimages/ProductPic/" + t + "/" + g["goodsid"] + "/small.jpg", g["goodsimage"]);
            Assert.True(File.Exists(Path.Combine(site.WebRoot, g["goodsimage"].ToString())));
            Assert.Equal("50mm", One("select lens from [" + t + "] where goodsid=@g", ("@g", g["goodsid"])));
        }

        [Fact]
        public void CategoriesAreRefusedByTheQuotaAtEachLevelAndAnExtensionFieldIsAdded()
        {
            var t = Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Seeded','-1',getdate(),1,'DefaultStyle',1)");
            site.Sql("CREATE TABLE [" + t + "] ([goodsid] int NOT NULL PRIMARY KEY)");
            var answer = BehindText(@"var p = Admin(""addclass.aspx"");
  F<TextBox>(p, ""goodstypename"").Text = ""Books""; Run(p, ""Button1_Click"", this, EventArgs.Empty);
  F<Label>(p, ""goodstypeid"").Text = """ + t + @"""; F<TextBox>(p, ""goodstype2name"").Text = ""Novels""; Run(p, ""addtype2_Click"", this, EventArgs.Empty);
  F<TextBox>(p, ""goodstype3name"").Text = ""Short""; Run(p, ""addtype3_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(p, ""Label1"").Text + ""|"" + F<Label>(p, ""Label3"").Text + ""|"");
  var f = Uc(""ascx/fieldadd.ascx"");
  ((lanvoza.NET.hishopadministrator.ascx.fieldadd)f).lanvoza_set_tableid = """ + t + @""";
  F<TextBox>(f, ""fieldnamechina"").Text = ""Colour""; F<TextBox>(f, ""fieldsize"").Text = ""50"";
  Run(f, ""Button1_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(f, ""Err2"").Text);");
            Assert.Contains("商品分类数已达到版本限制", answer);
            Assert.Contains("二级分类数已达到版本限制", answer);
            Assert.Equal("0", One("select count(*) from lanvoza_type where goodstype='Books'"));
            Assert.Equal("0", One("select count(*) from lanvoza_type2 where goodstype2='Novels'"));
            Assert.Equal("0", One("select count(*) from lanvoza_type3")); // level 3 is not implemented: the handler is empty
            Assert.Contains("添加新扩展分类成功", answer);
            var field = site.Sql("select fieldname,fieldtype,fieldsize from lanvoza_goodstable where goodstypeid=@t and fieldnamechina='Colour'", ("@t", int.Parse(t))).Rows[0];
            Assert.Equal("varchar", field["fieldtype"]);
            site.Sql("insert into [" + t + "] (goodsid," + field["fieldname"] + ") values (1,'red')");
        }

        [Fact]
        public void OrderMovesThroughItsStatesTakingAndReturningStock()
        {
            var g = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,goodsmoney,stocknum,goodskind,visible) values ('Lamp',1,-1,-1,10,10,0,1)");
            site.Sql("insert into lanvoza_user (userid,pass,mail,visible) values ('bob','x','bob@example.com',1)");
            var o = Id("insert into lanvoza_order (orderid,userid,state,countmoney,paymentmode,delivergoods,consignee,type) values (7001,'bob',1,30,1,1,-1,0)");
            site.Sql("insert into lanvoza_orderitem (orderid,goodsid,goodsnum,islipin,point,goodsname) values (@o,@g,3,0,0,'Lamp')", ("@o", int.Parse(o)), ("@g", int.Parse(g)));
            string Step(string code) => BehindText(@"var u = Uc(""ordermanage1.ascx""); var grid = F<DataGrid>(u, ""orderlist"");
  Func<DataGridItem> item = () => { foreach (DataGridItem i in grid.Items) if (i.Cells[10].Text == """ + o + @""") return i; return null; };
  " + code + @"
  Response.Write(F<Label>(u, ""Err"").Text + ""|"");");
            string State() => One("select state from lanvoza_order where id=@o", ("@o", int.Parse(o))) + "/" + One("select stocknum from lanvoza_goods where goodsid=@g", ("@g", int.Parse(g)));
            Assert.Contains("更新成功", Step(@"Run(u, ""setmode_oncommand"", this, new CommandEventArgs(""2"", """ + o + @"""));"));
            Assert.Equal("2/10", State());
            Step(@"Run(u, ""setmode_oncommand"", this, new CommandEventArgs(""3"", """ + o + @"""));");
            Assert.Equal("3/7", State());
            Assert.Contains("更新成功", Step(@"Run(u, ""orderlist_EditCommand"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Edit"", null)));
  var dd = (DropDownList)item().Cells[4].Controls[1]; dd.ClearSelection(); dd.Items.FindByValue(""-1"").Selected = true;
  Run(u, ""orderlist_UpdateCommand"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Update"", null)));"));
            Assert.Equal("-1/10", State());
            // the print views host this control; it shows the order once the admin view is set
            var print = BehindText(@"var v = (lanvoza.NET.Newindex.vieworder_orderid)LoadControl(""~/Newindex/vieworder_orderid.ascx""); v.isadminview = true; form1.Controls.Add(v);", "?orderid=" + o);
            Assert.Matches("\\s" + o + "\\s*</form>", print);
        }

        [Fact]
        public void AdvancePageAddsToAUsersBalance()
        {
            var u = Id("insert into lanvoza_user (userid,pass,mail,visible,admin,grade) values ('carol','x','c@example.com',1,0,0)");
            site.Sql("insert into lanvoza_advance (userid,advance) values (@u,0)", ("@u", int.Parse(u)));
            BehindText(@"var p = Admin(""advance.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var list = F<DataGrid>(p, ""advancelist"");
  for (int i = 0; i < list.Items.Count; i++) if (list.Items[i].Cells[0].Text == """ + u + @""") list.SelectedIndex = i;
  F<TextBox>(p, ""advancenum"").Text = ""50""; F<TextBox>(p, ""advancetext"").Text = ""top-up"";
  Run(p, ""add_Click"", this, EventArgs.Empty);");
            Assert.Equal(50m, Convert.ToDecimal(One("select advance from lanvoza_advance where userid=@u", ("@u", int.Parse(u)))));
        }

        [Fact]
        public void ScopePickerItemsHoldTheCheckboxByIdAndTheNameAtPositionTwo()
        {
            Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Picked','-1',getdate(),1,'DefaultStyle',1)");
            var answer = BehindText(@"var uc = (lanvoza.NET.hishopadministrator.selectclass)Uc(""selectclass.ascx"");
  foreach (DataListItem i in uc.classlist.Items) Response.Write(((CheckBox)i.FindControl(""classid"")).Text + ""="" + ((DataBoundLiteralControl)i.Controls[2]).Text.Trim() + "";"");");
            var id = One("select id from lanvoza_type where goodstype='Picked'");
            Assert.Contains(id + "=Picked;", answer);
        }

        [Fact]
        public void ARoleAdministratorsTicketCarriesTheRoleWhoseRowsDecideEachPage()
        {
            var role = int.Parse(Id("insert into lanvoza_Authority (name) values ('Clerk')"));
            site.Sql("insert into lanvoza_AuthorityXX (Authorityid,pagename,Authority) values (@r,'viewgoods.aspx',1),(@r,'viewuser.aspx',0)", ("@r", role));
#pragma warning disable CS0618
            site.Sql("insert into lanvoza_adminuser (userid,pass,Authorityid,visible) values ('clerk',@p,@r,1)", ("@p", System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("clerk123", "sha1")), ("@r", role));
#pragma warning restore CS0618
            var ok = Behind(@"Session[""nowimagestring""] = ""1234""; var p = Admin(""administratorlogin.aspx"");
  F<TextBox>(p, ""loginuserid"").Text = ""clerk""; F<TextBox>(p, ""loginpassword"").Text = ""clerk123""; F<TextBox>(p, ""vcode"").Text = ""1234"";
  Run(p, ""login_Click"", this, EventArgs.Empty);");
            var ticket = ok.Headers.GetValues("Set-Cookie").First(v => v.StartsWith(".MONOAUTH=") || v.StartsWith(".ASPXAUTH="));
            var value = ticket.Substring(ticket.IndexOf('=') + 1).Split(';')[0];
            // adminleft, once its licence check has passed, takes the role from the ticket and, for a role above 0, looks the page up
            // with this statement: "False" sends to Err_noauthority.aspx, anything else ("True", or "err" for no row) opens the page
            var rule = BehindText(@"var role = System.Web.Security.FormsAuthentication.Decrypt(""" + value + @""").UserData;
  foreach (var page in new[] { ""viewgoods.aspx"", ""viewuser.aspx"", ""advance.aspx"" })
    Response.Write(new shopfanction().fantionGetvalue(""select Authority from  lanvoza_AuthorityXX where Authorityid="" + role + "" and pagename='"" + page + ""'"") + "";"");");
            Assert.StartsWith("True;False;err;", rule);
        }

        [Fact]
        public void GoodsBasicDataIsEditedOnThePageAndInItsControl()
        {
            var t = int.Parse(Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Lamps','-1',getdate(),1,'DefaultStyle',1)"));
            var g = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,themoney,goodsmoney,goodsmoney2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney,stocknum,heft,visible) values ('Desk lamp',@t,-1,-1,12,10,9,8,7,6,5,4,1,1)", ("@t", t));
            string Edit(string make, string name, string money) => BehindText(make + @"
  F<TextBox>(p, ""goodsname"").Text = """ + name + @"""; F<TextBox>(p, ""goodsmoney"").Text = """ + money + @""";
  Run(p, ""Button1_Click"", this, EventArgs.Empty);", "?goodsid=" + g);
            string Row() => string.Join("|", site.Sql("select goodsname,goodsmoney,goodsmoney2,goodsadio,stocknum from lanvoza_goods where goodsid=@g", ("@g", int.Parse(g))).Rows[0].ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
            Assert.Contains("修改商品Floor lamp的基本属性成功", Edit(@"var p = Admin(""editgoods_ji.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);", "Floor lamp", "20"));
            Assert.Equal("Floor lamp|20.0000|9.0000|4.5|4", Row()); // member price kept, its discount follows the new price
            Assert.Contains("修改商品Wall lamp的基本属性成功", Edit(@"var p = Uc(""editgoods_ji1.ascx"");", "Wall lamp", "30"));
            Assert.Equal("Wall lamp|30.0000|9.0000|3|4", Row());
        }

        [Fact]
        public void ExtensionAttributesAreEditedOnThePageAndInItsControl()
        {
            var t = Id("insert into lanvoza_type (goodstype,goodsadio,goodstime,sort,style,visible) values ('Bulbs','-1',getdate(),1,'DefaultStyle',1)");
            site.Sql("CREATE TABLE [" + t + "] ([goodsid] int NOT NULL PRIMARY KEY, [watt] varchar(50) NULL, [colour] varchar(50) NULL)");
            const string field = "insert into lanvoza_goodstable (goodstypeid,classtype,fieldname,fieldnamechina,fieldtype,fieldtypechina,fieldsize,fieldtext,type,issearch,isuserselect,thedefault,isnull,sort) values (@t,0,@n,@n,'varchar','text',50,'',@k,0,0,'',1,1)";
            var watt = Id(field, ("@t", int.Parse(t)), ("@n", "watt"), ("@k", 0));
            var colour = Id(field, ("@t", int.Parse(t)), ("@n", "colour"), ("@k", 1));
            foreach (var v in new[] { "warm", "cold" }) site.Sql("insert into lanvoza_goodstableSelect (goodstableid,thevalue) values (@f,@v)", ("@f", int.Parse(colour)), ("@v", v));
            var g = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,visible) values ('Bulb',@t,-1,-1,1)", ("@t", int.Parse(t)));
            string Edit(string make, string w, string c) => BehindText(make + @"
  var grid = F<DataGrid>(p, ""DataGrid1"");
  ((TextBox)grid.Items[0].Cells[2].FindControl(""" + watt + @""")).Text = """ + w + @""";
  var dd = (DropDownList)grid.Items[1].Cells[2].FindControl(""" + colour + @"""); dd.ClearSelection(); dd.Items.FindByText(""" + c + @""").Selected = true;
  Run(p, ""Button1_Click"", this, EventArgs.Empty);", "?goodsid=" + g);
            string Values() => One("select watt+'|'+colour from [" + t + "] where goodsid=@g", ("@g", int.Parse(g))) + "|"
                + One("select thevalue from lanvoza_goodsExpselect where goodsid=@g and goodstableid=@f", ("@g", int.Parse(g)), ("@f", int.Parse(colour)));
            Assert.Contains("修改扩展属性成功", Edit(@"var p = Admin(""editgoods_kuo.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);", "40W", "warm"));
            Assert.Equal("40W|in_lanvoza_goodsexpselect|warm", Values());
            Assert.Contains("修改扩展属性成功", Edit(@"var p = Uc(""editgoods_kuo1.ascx"");", "60W", "cold"));
            Assert.Equal("60W|in_lanvoza_goodsexpselect|cold", Values());
        }

        [Fact]
        public void GoodsListQuickEditSavesNameAndPriceAndTheMemberPriceFromTheDiscount()
        {
            var g = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,goodsmoney,goodsmoney2,goodsadio,goodskind,visible) values ('Lantern',1,-1,-1,10,10,10,0,1)");
            var answer = BehindText(@"var p = Admin(""viewgoods.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var grid = F<DataGrid>(p, ""DataGrid1"");
  Func<DataGridItem> item = () => { foreach (DataGridItem i in grid.Items) if (i.Cells[0].Text == """ + g + @""") return i; return null; };
  Run(p, ""DataGrid_edit"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Edit"", null)));
  ((TextBox)item().Cells[1].Controls[1]).Text = ""Storm lantern""; ((TextBox)item().Cells[3].Controls[1]).Text = ""40""; ((TextBox)item().Cells[5].Controls[1]).Text = ""5"";
  Run(p, ""DataGrid_update"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Update"", null)));
  Response.Write(F<Label>(p, ""errtext"").Text);");
            Assert.Contains("更新成功", answer);
            Assert.Equal("Storm lantern|40|20|5", string.Join("|", site.Sql("select goodsname,goodsmoney,goodsmoney2,goodsadio from lanvoza_goods where goodsid=@g", ("@g", int.Parse(g))).Rows[0].ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : v.ToString())));
        }

        [Fact]
        public void CustomGoodsListIsAddedForOneGoodsAndRepointedToALink()
        {
            var g = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,visible) values ('Topic lamp',1,-1,-1,1)");
            Assert.Contains("添加自定义商品列表成功", BehindText(@"var p = Admin(""addgoodsinfo.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  F<TextBox>(p, ""goodsnameinfo"").Text = ""Lamp week""; F<CheckBoxList>(p, ""fanwei"").Items.FindByValue(""0"").Selected = true;
  F<TextBox>(p, ""goodsname"").Text = ""Topic lamp""; Run(p, ""sousuo_Click"", this, EventArgs.Empty);
  Run(p, ""Button1_Click"", this, EventArgs.Empty);"));
            var z = site.Sql("select id,fanwei from lanvoza_zhuanti where name='Lamp week'").Rows[0];
            Assert.Equal("viewgoods.aspx?goodsid=" + g, z["fanwei"]);
            Assert.Equal("0", One("select fanwei from lanvoza_zhuantixx where zhuantiid=@z", ("@z", z["id"])));
            Assert.Contains("修改成功", BehindText(@"var p = Admin(""addgoodsinfo_edit.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var to = F<RadioButtonList>(p, ""RadioButtonList1""); to.ClearSelection(); to.Items.FindByValue(""5"").Selected = true;
  F<RadioButtonList>(p, ""adiooleornew"").SelectedIndex = 1; F<TextBox>(p, ""links"").Text = ""http://example.com/lamps"";
  Run(p, ""Button1_Click"", this, EventArgs.Empty);", "?id=" + z["id"]));
            Assert.Equal("http://example.com/lamps|5", One("select fanwei+'|'+convert(varchar(5),type) from lanvoza_zhuanti where id=@z", ("@z", z["id"])));
            Assert.Equal("0", One("select fanwei from lanvoza_zhuantixx where zhuantiid=@z", ("@z", z["id"]))); // the ticked area stays
        }

        [Fact]
        public void PrintViewsRenderTheOrdersCustomerConsigneeAndGoodsLines()
        {
            site.Sql("insert into lanvoza_user (userid,pass,mail,name,dizhi,visible) values ('erin','x','erin@example.com','Erin Ek','Harbour Road 5',1)");
            var o = Id("insert into lanvoza_order (orderid,userid,state,countmoney,goodscountmoney,paymentmode,delivergoods,consignee,type,datetime) values (7101,'erin',2,45,45,1,1,-1,0,getdate())");
            site.Sql("insert into lanvoza_orderitem (orderid,goodsid,goodsnum,islipin,goodsname,goodsmoney2,totalmoney) values (@o,1,3,0,'Paper lantern',15,45)", ("@o", int.Parse(o)));
            foreach (var page in new[] { "vieworder_all", "vieworder_all_print", "Vieworder_fahuo", "Vieworder_caigou" })
            {
                var html = BehindText(@"Response.Write(Render(""" + page + @".aspx""));", "?orderid=" + o);
                Assert.Contains(" - " + o + "</title>", html);
                Assert.Matches("<td>Paper lantern</td><td>3</td><td>45", html);
                if (page != "Vieworder_caigou") Assert.Contains("Erin Ek", html);
            }
        }

        [Fact]
        public void OrderMessageIsSavedAndMailedToTheCustomer()
        {
            site.Sql("insert into lanvoza_user (userid,pass,mail,visible) values ('fred','x','fred@example.com',1)");
            var o = Id("insert into lanvoza_order (orderid,userid,state,countmoney,type) values (7102,'fred',3,10,0)");
            var subject = "Parcel " + Guid.NewGuid().ToString("N");
            var answer = BehindText(@"var p = Admin(""order_sender_messag.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  Response.Write(F<CheckBox>(p, ""issendmail"").Checked + ""|"");
  F<TextBox>(p, ""biaoti"").Text = """ + subject + @""";
  ((lanvoza.NET.hishopadministrator.CreatHtmlnow)F<object>(p, ""CreatHtmlnow1"")).settext = ""Your <b>lamp</b> is on its way"";
  Run(p, ""sendmessage_Click"", this, EventArgs.Empty);", "?type=order&id=" + o);
            Assert.Contains("True|", answer); // issendmail=2 in the settings ticks the box
            Assert.Contains("发送成功", answer);
            var row = site.Sql("select message,biaoti,isreader from lanvoza_order where id=@o", ("@o", int.Parse(o))).Rows[0];
            Assert.Equal(subject + "|False", row["biaoti"] + "|" + row["isreader"]);
            Assert.Contains("<b>lamp</b>", row["message"].ToString());
            var mail = Directory.GetFiles("/tmp/lanvoza_mail", "*.eml").Select(File.ReadAllText).Single(m => m.Contains(subject));
            Assert.Contains("To: \"fred@example.com\"", mail);
        }

        [Fact]
        public void AGradeIsAddedGivenToAUserAndTickedInTheGradePicker()
        {
            var u = Id("insert into lanvoza_user (userid,pass,mail,visible,admin,grade,islock,nowcountpoint) values ('gina','x','g@example.com',1,0,0,0,5)");
            var answer = BehindText(@"var s = Admin(""set_usergrade.aspx""); Run(s, ""Page_Load"", this, EventArgs.Empty);
  F<TextBox>(s, ""themoney"").Text = ""500""; F<TextBox>(s, ""thevalue"").Text = ""Gold""; F<DropDownList>(s, ""usermoneytype"").SelectedValue = ""-3"";
  Run(s, ""Button1_Click"", this, EventArgs.Empty);
  var gold = Sql(""select id from lanvoza_usergrade where thevalue='Gold'"");
  var p = Admin(""viewuser.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var grid = F<DataGrid>(p, ""DataGrid1"");
  Func<DataGridItem> item = () => { foreach (DataGridItem i in grid.Items) if (i.Cells[0].Text == """ + u + @""") return i; return null; };
  Run(p, ""datagrid1_edit"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Edit"", null)));
  var dd = (DropDownList)item().Cells[11].Controls[1]; dd.ClearSelection(); dd.Items.FindByValue(gold).Selected = true;
  Run(p, ""datagrid1_update"", grid, new DataGridCommandEventArgs(item(), grid, new CommandEventArgs(""Update"", null)));
  Response.Write(((Label)item().Cells[11].Controls[1]).Text + ""|"");
  var g = (lanvoza.NET.hishopadministrator.ascx.selectgrade)LoadControl(""~/hishopadministrator/ascx/selectgrade.ascx"");
  g.lanvoza_set_isxiugai = true; g.lanvoza_grade = "","" + gold + "",""; form1.Controls.Add(g);
  Response.Write(F<CheckBoxList>(g, ""gradelist"").SelectedItem.Text + ""|"" + g.lanvoza_grade + ""|"");");
            var gold = One("select id from lanvoza_usergrade where thevalue='Gold' and themoney=500 and usermoneytype=-3");
            Assert.StartsWith("Gold|Gold|," + gold + ",|", answer);
            Assert.Equal(gold, One("select grade from lanvoza_user where id=@u", ("@u", int.Parse(u))));
        }

        [Fact]
        public void UserProfileIsEditedKeepingTheHiddenPassword()
        {
            var u = Id("insert into lanvoza_user (userid,pass,mail,name,visible,admin) values ('hank','secret','h@example.com','Hank',1,0)");
            Assert.Contains("更新成功", BehindText(@"var p = Admin(""viewuser_xx.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  F<TextBox>(p, ""name"").Text = ""Henry""; F<TextBox>(p, ""tel"").Text = ""555"";
  F<DropDownList>(p, ""shengfen"").SelectedIndex = 1; Run(p, ""shengfen_SelectedIndexChanged"", this, EventArgs.Empty);
  Run(p, ""button1_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(p, ""Label1"").Text);", "?userid=" + u));
            var row = site.Sql("select name,tel,pass,shengfen,diqu from lanvoza_user where id=@u", ("@u", int.Parse(u))).Rows[0];
            Assert.Equal("Henry|555|secret", row["name"] + "|" + row["tel"] + "|" + row["pass"]);
            Assert.Equal(row["shengfen"].ToString(), One("select shengfen from lanvoza_diqu where diqu=@d", ("@d", row["diqu"])));
        }

        [Fact]
        public void AUserPasswordSetInTheBackOfficeIsStoredTheWayTheLoginReadsIt()
        {
            // loggin_click compares the MD5 of what is typed when isshapass is set, else the text itself
            string Md5(string t) => BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(t))).Replace("-", "");
            var u = Id("insert into lanvoza_user (userid,pass,isshapass,mail,name,visible,admin) values ('ivan','plain',0,'i@example.com','Ivan',1,0)");
            BehindText(@"var p = Admin(""viewuser.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var grid = F<DataGrid>(p, ""DataGrid1"");
  foreach (DataGridItem i in grid.Items) if (i.Cells[0].Text == """ + u + @""") grid.SelectedIndex = i.ItemIndex;
  F<TextBox>(p, ""newpass"").Text = ""reset1""; Run(p, ""upnewpass_Click"", this, EventArgs.Empty);");
            Assert.Equal("True|" + Md5("reset1"), One("select isshapass from lanvoza_user where id=@u", ("@u", int.Parse(u))) + "|" + One("select pass from lanvoza_user where id=@u", ("@u", int.Parse(u))));
            site.Sql("update lanvoza_user set isshapass=0,pass='plain' where id=@u", ("@u", int.Parse(u)));
            Assert.Contains("更新成功", BehindText(@"var p = Admin(""viewuser_xx.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  F<DropDownList>(p, ""shengfen"").SelectedIndex = 1; Run(p, ""shengfen_SelectedIndexChanged"", this, EventArgs.Empty);
  F<TextBox>(p, ""pass"").Text = ""typed2""; Run(p, ""button1_Click"", this, EventArgs.Empty);
  Response.Write(F<Label>(p, ""Label1"").Text);", "?userid=" + u));
            Assert.Equal("True|" + Md5("typed2"), One("select isshapass from lanvoza_user where id=@u", ("@u", int.Parse(u))) + "|" + One("select pass from lanvoza_user where id=@u", ("@u", int.Parse(u))));
        }

        [Fact]
        public void UserQuestionsAreAnsweredByHandAndWithAFastAnswer()
        {
            var q1 = Id("insert into lanvoza_question (userid,question) values ('ivy','Is it red?')");
            var q2 = Id("insert into lanvoza_question (userid,question) values ('ivy','In stock?')");
            BehindText(@"var p = Admin(""userquestion.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  var list = F<DataGrid>(p, ""questionlist"");
  Func<string, string> at = id => { foreach (DataGridItem i in list.Items) if (i.Cells[0].Text == id) return i.ItemIndex.ToString(); return null; };
  Run(p, ""onaddfastanswer"", this, new CommandEventArgs(at(""" + q2 + @"""), null));
  ((TextBox)list.Items[int.Parse(at(""" + q1 + @"""))].FindControl(""answer"")).Text = ""Yes, red."";
  Run(p, ""onaddanswer"", this, new CommandEventArgs(at(""" + q1 + @"""), null));");
            string Answer(string q) => One("select answer+'|'+convert(varchar(1),isanswer)+convert(varchar(1),isnewquestion) from lanvoza_question where id=@q", ("@q", int.Parse(q)));
            Assert.Equal("Yes, red.|11", Answer(q1));
            Assert.Equal("感谢您的留言，我们会尽快处理。|11", Answer(q2)); // first entry of config/fastquestion.xml
        }

        [Fact]
        public void CardStockCountsCardsLeftAndTodaysSales()
        {
            var g = int.Parse(Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,goodsmoney,stocknum,goodskind,visible) values ('Game card',1,-1,-1,50,-1,1,1)"));
            site.Sql("insert into lanvoza_card (goodsid,cardsn,cardpass,state) values (@g,'A1','p',0),(@g,'A2','p',1)", ("@g", g));
            var o = Id("insert into lanvoza_order (orderid,userid,state,countmoney,type,datetime) values (7103,'jack',3,50,0,dateadd(second,-2,getdate()))");
            site.Sql("insert into lanvoza_orderitem (orderid,goodsid,goodsnum,islipin,goodsname,goodsmoney2,themoney) values (@o,@g,1,0,'Game card',50,40)", ("@o", int.Parse(o)), ("@g", g));
            var answer = BehindText(@"var p = Admin(""manage_card_stock.aspx""); Run(p, ""Page_Load"", this, EventArgs.Empty);
  foreach (DataGridItem i in F<DataGrid>(p, ""DataGrid2"").Items) if (i.Cells[0].Text == """ + g + @""") Response.Write(i.Cells[2].Text + ""|"" + i.Cells[3].Text + ""|"" + i.Cells[7].Text + ""|"");
  Response.Write(""total="" + F<Label>(p, ""nowallmoney"").Text + "";"");");
            Assert.Matches(@"^2\|1\|1\(<b>1</b>\| <font color='000099'>\D*50\.00</font>/<font color='ff0000'>\D*10\.00</font>\)\|", answer);
            Assert.Matches(@"\|total=\D*[1-9][\d,]*\.\d\d;", answer); // today's sales total, up to this moment
        }
    }
}
