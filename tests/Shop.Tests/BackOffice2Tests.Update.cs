using System;
using System.IO;
using Xunit;

namespace Shop.Tests
{
    public partial class BackOffice2Tests
    {
        // ---- online update (B14) ----

        [Fact]
        public void UpdatePackageInTheUpdateFolderIsListedAndInstalled()
        {
            // One id names the package folder, the target file and the help row, so repeated runs
            // never meet one another's leftovers.
            var u = Uid();
            var target = Path.Combine(site.WebRoot, "upd_" + u + ".htm");
            // The target exists with old content, so the installer has a file to back up before
            // replacing it.
            site.Write("upd_" + u + ".htm", "old " + u);
            // The update page lists every folder under update; the package is only found there.
            var pkg = Path.Combine(site.WebRoot, "hishopadministrator", "update", "pkg" + u);
            Directory.CreateDirectory(pkg);
            File.WriteAllText(Path.Combine(pkg, "upd.htm"), "new " + u);
            // the package's steps: the file (replacing the site's, backed up first) and an SQL statement; then its description
            File.WriteAllText(Path.Combine(pkg, "setup.xml"), $@"<setup>
<item><type>file</type><value>upd.htm</value><value2>upd_{u}.htm</value2><value3>true</value3></item>
<item><type>sql</type><value>insert into lanvoza_help (helpclass,visible) values ('upd{u}',0)</value></item>
<item><type>copytype</type><value>free</value></item><item><type>vertype</type><value>9.9</value></item>
<item><type>nowvertype</type><value>1.0</value></item><item><type>issetup</type><value>false</value></item>
<item><type>datetime</type><value>2030-01-01</value></item><item><type>readme</type><value>pkg{u}</value></item>
</setup>");
            // The row is picked by cell 6, which shows the readme value; cell 4 is read before and
            // after the install, giving "否|升级成功!|是".
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/LanvozaUpdate.aspx""); Load(p);
 DataGrid g=C<DataGrid>(p,""DataGrid1""); string r="""";
 foreach(DataGridItem it in g.Items) if(it.Cells[6].Text==""pkg" + u + @""") { r+=it.Cells[4].Text+""|""; g.SelectedIndex=it.ItemIndex; }
 Call(p,""DataGrid1_SelectedIndexChanged"",g,EventArgs.Empty); r+=C<Label>(p,""Err"").Text+""|"";
 p=Admin(""~/hishopadministrator/LanvozaUpdate.aspx""); Load(p);
 foreach(DataGridItem it in C<DataGrid>(p,""DataGrid1"").Items) if(it.Cells[6].Text==""pkg" + u + @""") r+=it.Cells[4].Text;
 return r;");
            Assert.Equal("否|升级成功!|是", r);
            site.Settle(); // the installer replaced a file of the site
            Assert.Equal("new " + u, File.ReadAllText(target));
            Assert.Contains("new " + u, Page(site.Client(), "upd_" + u + ".htm"));
            Assert.Contains(Directory.GetDirectories(Path.Combine(site.WebRoot, "hishopadministrator", "update", "BACKUP")),
                d => File.Exists(Path.Combine(d, "upd.htm")) && File.ReadAllText(Path.Combine(d, "upd.htm")) == "old " + u);
            Assert.Equal(1, Id("select count(*) from lanvoza_help where helpclass=@h", ("@h", "upd" + u)));
            // value3 is written as a value3 element, so a value element holding true can only be
            // issetup, rewritten once the install succeeds.
            Assert.Contains("<value>true</value>", File.ReadAllText(Path.Combine(pkg, "setup.xml")));
        }

        // ---- merchants (B14): their defaults, limits and goods ----

        [Fact]
        public void MerchantSettingsSavedInTheBackOfficeAreReadBackAndTheTermsShownToApplicants()
        {
            // Merchant names are unique per run, so the row found below is this test's.
            var name = "店" + Uid();
            var stone = Id("insert into lanvoza_stoneuser (userid,stonename,goodsnum) values ('seller',@n,0) select @@identity", ("@n", name));
            // r collects, split by "|": the range add message, goodsnum, the terms, each range row
            // as low-high:default, then the merchant's name and limit.
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/STONE_default.aspx""); Load(p);
 C<TextBox>(p,""goodsnum"").Text=""12""; Click(p,""xiugaimoren_Click"");
 C<TextBox>(p,""regread"").Text=""入驻须知：货真价实""; Click(p,""xiugai_Click"");
 C<TextBox>(p,""money"").Text=""0""; C<TextBox>(p,""money2"").Text=""1000""; C<TextBox>(p,""adio"").Text=""0.1""; C<TextBox>(p,""adio2"").Text=""0.3""; C<TextBox>(p,""defaultadio"").Text=""0.2"";
 p.Validate(); Click(p,""addnewadio_Click""); string r=C<Label>(p,""err"").Text+""|"";
 p=Admin(""~/hishopadministrator/STONE_default.aspx""); Load(p);
 r+=C<TextBox>(p,""goodsnum"").Text+""|""+C<TextBox>(p,""regread"").Text+""|""; foreach(DataGridItem it in C<DataGrid>(p,""DataGrid1"").Items) r+=it.Cells[1].Text+""-""+it.Cells[2].Text+"":""+it.Cells[5].Text+"" ""; r+=""|"";
 p=Admin(""~/hishopadministrator/STONE_admin.aspx""); Load(p); DataGrid g=C<DataGrid>(p,""DataGrid1"");
 DataGridItem f=null; foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""" + stone + @""") f=it;
 Call(p,""DataGrid1_EditCommand"",g,new DataGridCommandEventArgs(f,g,new CommandEventArgs(""Edit"",null)));
 DataGridItem e=g.Items[g.EditItemIndex]; ((TextBox)e.Cells[4].Controls[0]).Text=""30"";
 Call(p,""DataGrid1_UpdateCommand"",g,new DataGridCommandEventArgs(e,g,new CommandEventArgs(""Update"",null)));
 p=Admin(""~/hishopadministrator/STONE_admin.aspx""); Load(p);
 foreach(DataGridItem it in C<DataGrid>(p,""DataGrid1"").Items) if(it.Cells[0].Text==""" + stone + @""") r+=it.Cells[2].Text+"":""+it.Cells[4].Text;
 return r;");
            var parts = r.Split('|');
            Assert.Equal("添加成功!", parts[0]);
            Assert.Equal("12", parts[1]);
            Assert.Equal("入驻须知：货真价实", parts[2]);
            // Contains, as ranges from earlier runs stay in the grid; money2 1000 comes back as
            // 1000.0000 beside its default 0.2.
            Assert.Contains("-1000.0000:0.2 ", parts[3]);
            Assert.Equal(name + ":30", parts[4]);
            // The merchant's limit must reach the database, not only the edited grid.
            Assert.Equal(30, Id("select goodsnum from lanvoza_stoneuser where id=@s", ("@s", stone)));
            // the terms page is a root page: under the template style it sends the visitor on to a page that style hasn't got, so ask with the old style
            var cfg = Path.Combine(site.WebRoot, "hishopwebset.config");
            var text = File.ReadAllText(cfg);
            // Key -1 switches the site from the template style to "default" for this request only;
            // the finally block always puts the text back.
            site.Write("hishopwebset.config", text.Replace("key=\"-1\" value=\"DefaultStyle:1\"", "key=\"-1\" value=\"default\""));
            // The config change takes a while to apply, hence Eventually; restoring waits until
            // FAQ.aspx redirects again, so later tests see the template style.
            try { Assert.Contains("入驻须知：货真价实", Eventually(() => Page(site.Client(), "stoneadd_read.aspx"), "入驻须知")); }
            finally { site.Write("hishopwebset.config", text); Eventually(() => Page(site.Client(), "FAQ.aspx"), "location.href"); }
        }

        [Fact]
        public void MerchantGoodsCommissionAndApprovalAreEditedThroughTheirPage()
        {
            var (_, goods) = Goods();
            var stone = Id("insert into lanvoza_stoneuser (userid,stonename) values ('seller2',@n) select @@identity", ("@n", "铺" + Uid()));
            // Stored at 5 and unapproved, so both the edit (12.5) and the approval show a change.
            var sg = Id("insert into lanvoza_stonegoods (goodsid,stoneid,adio,visible) values (@g,@s,5,0) select @@identity", ("@g", goods), ("@s", stone));
            // Selecting the row is what approves it; the assertion reads the approval text from
            // cell 6 after the select.
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/STONE_viewgoods.aspx""); Load(p); DataGrid g=C<DataGrid>(p,""DataGrid1"");
 DataGridItem f=null; foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""" + sg + @""") f=it;
 Call(p,""DataGrid1_EditCommand"",g,new DataGridCommandEventArgs(f,g,new CommandEventArgs(""Edit"",null)));
 DataGridItem e=g.Items[g.EditItemIndex]; ((TextBox)e.Cells[5].Controls[0]).Text=""12.5"";
 Call(p,""DataGrid1_UpdateCommand"",g,new DataGridCommandEventArgs(e,g,new CommandEventArgs(""Update"",null))); string r=C<Label>(p,""err"").Text+""|"";
 foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""" + sg + @""") g.SelectedIndex=it.ItemIndex;
 Call(p,""DataGrid1_SelectedIndexChanged"",g,EventArgs.Empty);
 foreach(DataGridItem it in g.Items) if(it.Cells[0].Text==""" + sg + @""") r+=it.Cells[2].Text+"":""+it.Cells[5].Text+"":""+it.Cells[6].Text;
 return r;");
            // Cells: 2 is the goods name, 5 the edited value, 6 the approval text.
            Assert.Equal("修改成功!|" + site.Sql("select goodsname from lanvoza_goods where goodsid=@g", ("@g", goods)).Rows[0][0] + ":12.5:己审核", r);
            var row = site.Sql("select adio,visible from lanvoza_stonegoods where id=@i", ("@i", sg)).Rows[0];
            // 12.5 survives exactly, so the column keeps fractions.
            Assert.Equal(12.5, Convert.ToDouble(row[0]));
            Assert.True(Convert.ToBoolean(row[1]));
        }
    }
}
