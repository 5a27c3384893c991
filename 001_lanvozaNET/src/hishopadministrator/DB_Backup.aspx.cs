namespace lanvoza.NET.hishopadministrator {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Configuration;
	using System.Data.SqlClient;
	using System.Text.RegularExpressions;
	using System.Web.UI;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;
	/// <summary>
	/// Admin page that lists backup records from lanvoza_backupdb and creates or deletes the
	/// matching .bak files under ../db/backupDB/.
	/// </summary>
	public class DB_Backup : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label datagriderr;
		protected System.Web.UI.WebControls.Label adderr;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.DataGrid dblist;
		protected System.Web.UI.WebControls.TextBox filename;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Button addlink;
		private void Page_Load(object sender,System.EventArgs e) {
			if(!this.Page.IsPostBack) {
				dblistbind();
			}
		}

		protected override void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {    
			this.dblist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dblist_PageIndexChanged);
			this.dblist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dblist_DeleteCommand);
			this.dblist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dblist_ItemDataBound);
			this.addlink.Click += new System.EventHandler(this.addlink_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		private void dblistbind() {
			shopfanction mysh = new shopfanction();
			// Newest first: ordering by id desc matches the id that is appended to each backup
			// file name.
			dblist.DataSource=mysh.fanctiondataset("select * from lanvoza_backupdb order by id desc ");
			dblist.DataBind();
		}
		private void addlink_Click(object sender, System.EventArgs e) {
			string sqlstr ="";
			string DSN=System.Configuration.ConfigurationSettings.AppSettings["DSN"];
			// The database name is the DSN text between "initial catalog=" and the last
			// ";password=", so the DSN must list the catalog before the password.
			Regex regex = new Regex("initial catalog=(?<ok>.*);password=");
			Match m = regex.Match(DSN);
			string DBName= m.Result("${ok}").Trim();
			sqlstr="";
			//--检查并创建db/backupdb目录
			if(!Directory.Exists(Server.MapPath("../db/backupDB/")))
			{
				Directory.CreateDirectory(Server.MapPath("../db/backupdb/"));
			}

			shopfanction mysh = new shopfanction();
			// A placeholder row is inserted first so that its identity can go into the file name.
			// For example, the name "shop" with id 12 gives shop12.bak.
			string maxid=mysh.fantionGetvalue("insert into lanvoza_backupdb (filename,filesize) values('','') select @@identity");
			// Quotes are doubled because the name ends up inside a T-SQL string literal.
			string backupname=filename.Text.Trim().Replace("'","''");
			if (password.Text.Trim()==""){

                // One batch writes the backup and then stores the relative path on the placeholder
                // row. The delete handler maps that path back with Server.MapPath.
                sqlstr="BACKUP DATABASE [" + DBName + "] TO DISK = '" + Server.MapPath("../db/backupDB/") + backupname + maxid + ".bak' update lanvoza_backupdb set filename='../db/backupdb/" + backupname + maxid + ".bak' where id=" + maxid;

			}else{
				string backuppassword=password.Text.Trim().Replace("'","''");

                sqlstr="BACKUP DATABASE [" + DBName + "] TO DISK = '" + Server.MapPath("../db/backupDB/") + backupname + maxid + ".bak' WITH password='" + backuppassword + "' update lanvoza_backupdb set filename='../db/backupdb/" + backupname + maxid + ".bak',password='" + backuppassword + "' where id=" + maxid;

			}
			// Any result other than "ok" is shown as the error text.
			string flag=mysh.fanctiondatabase(sqlstr);
			adderr.Visible=true;
			if(flag=="ok"){
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("创建数据库备份成功!","DB_Backup.aspx"));
				// Ending the response means only the script written above is sent.
				Response.End();
			}else{
				adderr.Text = "在备份数据库时出现以下错误:<br>" + flag;
			}
		}
		private void dblist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			//--绑定时修改 
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem)){
				DataRowView drv=(DataRowView) e.Item.DataItem;
				// A null password column means the backup was made without a password.
				if (drv["password"]==System.DBNull.Value){
					e.Item.Cells[2].Text="否";
				}else{
					e.Item.Cells[2].Text="是";
				}
				// Cell 5 must hold the delete LinkButton as its first control. The confirm returns
				// false to cancel the postback.
				LinkButton lb=(LinkButton) e.Item.Cells[5].Controls[0];
				lb.Attributes.Add("onclick","return confirm('这将永久删除此数据库备份文件,确实删除吗?')");
			}
		}
		private void dblist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) {
			dblist.CurrentPageIndex=e.NewPageIndex;
			dblistbind();
		}
		private void dblist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try{
				// Cell 1 holds the stored relative path. If the file is already gone, the row is
				// still deleted.
				if(File.Exists(Server.MapPath(e.Item.Cells[1].Text.Trim()))){
					File.Delete(Server.MapPath(e.Item.Cells[1].Text.Trim()));
				}
				shopfanction mysh = new shopfanction();
				mysh.fanctiondatabase("delete lanvoza_backupdb where id=" + e.Item.Cells[0].Text);
					
				dblistbind();
				datagriderr.Visible=true;
				datagriderr.Text="删除成功";
			}catch(Exception err){
				datagriderr.Visible=true;
				datagriderr.Text="在删除数据库备份时出现以下错误:<br>" + err.Message;
			}
		}
	}
}
