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
            File.WriteAllText(Path.Combine(site.WebRoot, "hishopadministrator", name), Harness.Replace("BODY", body));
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
            var goods = Id("insert into lanvoza_goods (goodsname,goodstypeid,goodstype2id,goodstype3id,stocknum,visible) values ('Probe',1,-1,-1,1,1)");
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
    }
}
