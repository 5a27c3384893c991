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
            var u = Uid();
            var target = Path.Combine(site.WebRoot, "upd_" + u + ".htm");
            File.WriteAllText(target, "old " + u);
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
            var r = Behind(@"Page p=Admin(""~/hishopadministrator/LanvozaUpdate.aspx""); Load(p);
 DataGrid g=C<DataGrid>(p,""DataGrid1""); string r="""";
 foreach(DataGridItem it in g.Items) if(it.Cells[6].Text==""pkg" + u + @""") { r+=it.Cells[4].Text+""|""; g.SelectedIndex=it.ItemIndex; }
 Call(p,""DataGrid1_SelectedIndexChanged"",g,EventArgs.Empty); r+=C<Label>(p,""Err"").Text+""|"";
 p=Admin(""~/hishopadministrator/LanvozaUpdate.aspx""); Load(p);
 foreach(DataGridItem it in C<DataGrid>(p,""DataGrid1"").Items) if(it.Cells[6].Text==""pkg" + u + @""") r+=it.Cells[4].Text;
 return r;");
            Assert.Equal("否|升级成功!|是", r);
            Assert.Equal("new " + u, File.ReadAllText(target));
            Assert.Contains("new " + u, Page(site.Client(), "upd_" + u + ".htm"));
            Assert.Contains(Directory.GetDirectories(Path.Combine(site.WebRoot, "hishopadministrator", "update", "BACKUP")),
                d => File.Exists(Path.Combine(d, "upd.htm")) && File.ReadAllText(Path.Combine(d, "upd.htm")) == "old " + u);
            Assert.Equal(1, Id("select count(*) from lanvoza_help where helpclass=@h", ("@h", "upd" + u)));
            Assert.Contains("<value>true</value>", File.ReadAllText(Path.Combine(pkg, "setup.xml")));
        }
    }
}
