using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Shop.Tests
{
    /// <summary>
    /// Back office, part 2 (issue 11). The pages stay behind the maker's licence check (every one answers with the login
    /// redirect); the jobs behind it are run by a throwaway harness page written into the test shop's scratch web root:
    /// it sets the administrator session, builds the real admin page (BuildManager), its control tree and Init wiring,
    /// fills controls and calls the page's own handlers by reflection; the storefront then shows the result over HTTP.
    /// </summary>
    [Collection("shop")]
    public class BackOffice2Tests
    {
        readonly Shop shop;
        Site site => shop.Site;
        public BackOffice2Tests(Shop shop) { this.shop = shop; }

        const string Head = @"<%@ Page Language=""C#"" %><%@ Import Namespace=""System.Reflection"" %><%@ Import Namespace=""System.Threading"" %>
<script runat=""server"">
const BindingFlags F=BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Static;
Page Admin(string path){ Page p=(Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(path,typeof(Page)); typeof(Page).GetField(""_context"",F).SetValue(p,Context); Call(p,""FrameworkInitialize""); Call(p,""InitRecursive"",new object[]{null}); return p; }
MemberInfo Find(Type t,string n){ for(;t!=null;t=t.BaseType){ MemberInfo[] m=t.GetMember(n,F|BindingFlags.DeclaredOnly); if(m.Length>0) return m[0]; } throw new Exception(""no member ""+n); }
object Call(object o,string n,params object[] a){ try { return ((MethodInfo)Find(o.GetType(),n)).Invoke(o,a); } catch(TargetInvocationException ex){ if(ex.InnerException is ThreadAbortException){ Thread.ResetAbort(); return null; } throw new Exception(ex.InnerException.ToString()); } }
object Get(object o,string n){ MemberInfo m=Find(o.GetType(),n); return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o,null); }
void Set(object o,string n,object v){ MemberInfo m=Find(o.GetType(),n); if(m is FieldInfo) ((FieldInfo)m).SetValue(o,v); else ((PropertyInfo)m).SetValue(o,v,null); }
T C<T>(object p,string n) where T:class { return (T)Get(p,n); }
void Load(Page p){ Call(p,""Page_Load"",p,EventArgs.Empty); }
void Click(object p,string n){ Call(p,n,p,EventArgs.Empty); }
void Page_Load(object s,EventArgs e){ Session[""isadmin""]=1; Session[""userid""]=""admin""; Session[""Authorityid""]=0; string r=Run(); Response.Clear(); Response.Write(""RESULT[""+r+""]""); }
";

        /// <summary>Runs C# (the body of <c>string Run()</c>) in a harness page beside the admin pages; returns what it returns.</summary>
        string Behind(string body, string query = "")
        {
            var name = "t_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".aspx";
            var path = Path.Combine(site.WebRoot, "hishopadministrator", name);
            File.WriteAllText(path, Head + "string Run(){\n" + body + "\n}\n</script>\n", System.Text.Encoding.GetEncoding("gb2312"));
            try
            {
                var html = site.Client().GetAsync(site.Url("hishopadministrator/" + name + query)).Result.Content.ReadAsStringAsync().Result;
                var m = Regex.Match(html, @"RESULT\[(.*)\]", RegexOptions.Singleline);
                Assert.True(m.Success, Regex.Replace(html, "<[^>]*>", " "));
                return m.Groups[1].Value;
            }
            finally { File.Delete(path); }
        }

        int Id(string sql, params (string, object)[] ps) => Convert.ToInt32(site.Sql(sql, ps).Rows[0][0]);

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
                "STONE_admin.aspx", "STONE_default.aspx", "STONE_viewgoods.aspx", "WebForm1.aspx" })
            {
                var r = site.Client(false).GetAsync(site.Url("hishopadministrator/" + page)).Result;
                Assert.True(r.StatusCode == HttpStatusCode.Found, page + ": " + r.StatusCode + " " + Regex.Replace(r.Content.ReadAsStringAsync().Result, "<[^>]*>", " "));
                Assert.EndsWith("hishopadministrator/administratorlogin.aspx", r.Headers.Location.ToString());
            }
        }

        [Fact]
        public void MobileLoginAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            var c = site.Client();
            var form = site.Get(c, "Mobileadmin/MobileWebForm1.aspx");
            Assert.Contains("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", form, ("loginuserid", "admin"), ("loginpassword", "admin888"), ("Command1", "登录")));
            c = site.Client();
            form = site.Get(c, "Mobileadmin/MobileWebForm1.aspx");
            Assert.DoesNotContain("登陆成功", site.Post(c, "Mobileadmin/MobileWebForm1.aspx", form, ("loginuserid", "admin"), ("loginpassword", "wrong"), ("Command1", "登录")));
        }

        [Fact]
        public void TemplateStyleIsGeneratedAndServed()
        {
            var page = Path.Combine(site.WebRoot, "DefaultStyle", "faq.aspx");
            File.Delete(page);
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/set_pagestyle.aspx""); Load(p);
 DataGrid g=C<DataGrid>(p,""DataGrid1"");
 foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""DefaultStyle"") Call(p,""DataGrid1_ItemCommand"",g,new DataGridCommandEventArgs(it,g,new CommandEventArgs(""creatnewstyle"",null)));
 return C<Label>(p,""Err"").Text;");
            Assert.Contains("DefaultStyle", r);
            Assert.Contains("Register", File.ReadAllText(page, System.Text.Encoding.GetEncoding("gb2312")));
            Assert.Equal(HttpStatusCode.OK, site.Client().GetAsync(site.Url("DefaultStyle/faq.aspx")).Result.StatusCode);
        }

        [Fact]
        public void ShopNameSavedInSiteSettingsIsShownByTheStorefront()
        {
            Behind(@"Page p=Admin(""~/hishopadministrator/set_webset.aspx""); Load(p);
 C<TextBox>(p,""shopname"").Text=""好货小铺""; Click(p,""xiugai_Click""); return """";");
            Assert.Contains("好货小铺", File.ReadAllText(Path.Combine(site.WebRoot, "hishopwebset.config")));
            Assert.Contains("好货小铺", site.Get(site.Client(), "DefaultStyle/default.aspx"));
        }
    }
}
