using System.IO;
using Xunit;

namespace Shop.Tests
{
    public partial class BackOffice2Tests
    {
        // ---- include generator (B13): scripts written from the site's own include pages, served as files ----

        /// <summary>Runs getinclude.aspx's <paramref name="handler"/> as the page's own request (its address is where it fetches from).</summary>
        string Include(string fill, string handler) => Behind(@"Context.RewritePath(""/hishopadministrator/getinclude.aspx"");
 Page p=Admin(""~/hishopadministrator/getinclude.aspx""); Load(p); " + fill + @" Click(p,""" + handler + @"""); return C<Label>(p,""ERR"").Text;");

        /// <summary>
        /// The category and product come first, because the generator lists the goods of the
        /// category chosen in classtype.
        /// </summary>
        [Fact]
        public void GoodsListScriptIsWrittenFromTheListPageRecordedAndServed()
        {
            var (type, goods) = Goods();
            var name = (string)site.Sql("select goodsname from lanvoza_goods where goodsid=@g", ("@g", goods)).Rows[0][0];
            var js = "list" + Uid();
            Include(@"C<TextBox>(p,""filename"").Text=""" + js + @"""; C<DropDownList>(p,""listtype"").SelectedValue=""new""; C<DropDownList>(p,""liststyle"").SelectedValue=""1"";
 C<DropDownList>(p,""classtype"").SelectedValue=""" + type + @"""; C<TextBox>(p,""listnum"").Text=""4"";", "Button2_Click");
            var script = Page(site.Client(), "myinclude/" + js + ".js");
            Assert.StartsWith("document.write('", script);
            Assert.Contains("<font class=\"goodsname\">" + name + "</font>", script);
            // js.xml records each generated script by its full served address.
            Assert.Contains("<filename>" + site.Url("myinclude/" + js + ".js") + "</filename>", File.ReadAllText(Path.Combine(site.WebRoot, "myinclude", "js.xml")));
        }

        [Fact]
        public void TopAndFootScriptsAreWrittenFromTheirIncludePages()
        {
            var (type, _) = Goods();
            // Button1 writes top.js and foo.js together; the category is created before this, so
            // its name must appear in top.js.
            Assert.Equal("写入成功", Include("", "Button1_Click"));
            var top = Page(site.Client(), "myinclude/top.js");
            Assert.StartsWith("document.write('", top);
            Assert.Contains((string)site.Sql("select goodstype from lanvoza_type where id=@t", ("@t", type)).Rows[0][0], top);
            // Links in the script are absolute, built on the site's own address.
            Assert.Contains("href=\"" + site.Url(""), top);
            Assert.True(File.Exists(Path.Combine(site.WebRoot, "myinclude", "foo.js")));
        }
    }
}
