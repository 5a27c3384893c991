namespace lanvoza.NET.hishopadministrator {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.SqlClient;
	using System.Text.RegularExpressions;
	using System.Web.UI;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;
	/// <summary>
	/// Admin page that shrinks the transaction log and runs index maintenance.
	/// </summary>
	public class DB_Clearup : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label datagriderr;
		protected System.Web.UI.WebControls.Button Clearupnow;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid Datagrid1;
		protected System.Web.UI.WebControls.TextBox logsize;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.Label datagriderr2;
	
		private void Page_Load(object sender,System.EventArgs e) {
						
		}
		protected override void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {    
			this.Clearupnow.Click += new System.EventHandler(this.Clearupnow_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		private void Button1_Click(object sender, System.EventArgs e) {
			
			// Only digits are accepted, because the value goes unquoted into DBCC SHRINKFILE as
			// the target size in MB.
			if (!Regex.IsMatch(logsize.Text.Trim(), "^[0-9]+$")){
				datagriderr2.Visible=true;
				datagriderr2.Text="日志文件大小必须为一个整数";
				return;
			}
			string DSN=System.Configuration.ConfigurationSettings.AppSettings["DSN"];
			// Same DSN parsing as the backup page: the catalog must come before ";password=".
			Regex regex = new Regex("initial catalog=(?<ok>.*);password=");
			Match m = regex.Match(DSN);
			string DBName= m.Result("${ok}").Trim();
			
			shopfanction mysh = new shopfanction();
			// In sysfiles the log file has groupid 0, so this returns the logical log file name.
			string logname=mysh.fantionGetvalue("select name from sysfiles where groupid=0").Trim();
			string sqlstr="BACKUP LOG  [" + DBName + "] WITH NO_LOG  DBCC SHRINKFILE ('" + logname + "'," + logsize.Text.Trim() + ")";
			
			// DBCC SHRINKFILE returns a result set of file sizes, so it is run as a dataset query
			// and shown in Datagrid1.
			Datagrid1.DataSource=mysh.fanctiondataset(sqlstr);
			Datagrid1.DataBind();
			datagriderr2.Visible=true;
			datagriderr2.Text="清理日志成功!";

		}
		private void Clearupnow_Click(object sender, System.EventArgs e) {
						
			shopfanction mysh = new shopfanction();
			// The name is executed as command text, and "ok" means it ran without error.
			string fl=mysh.fanctiondatabase("Lanvoza_Clearup_BY_MS");
			if (fl=="ok"){
				datagriderr.Visible=true;
				datagriderr.Text="执行整理数据库索引碎片操作成功!";
			}else{
				datagriderr.Visible=true;
				datagriderr.Text="在执行整理数据库索引碎片操作时出现以下错误:<br>" + fl;
			}
		}
	}
}
