/*
 * Database setup step. ImageButton1_Click passes the servername, serverkou, datebase, pass and
 * user fields, plus data and log file paths in the DB folder, to lanvozaRunCheck_DBlink, and uses
 * the returned string as the connection string. It then runs lanvoza_install.sql, loads provinces
 * from sf.xml and regions from dq.xml into lanvoza_shengfen and lanvoza_diqu, and, when the script
 * result is ok, stores the DSN and transfers to setup_5. Any exception on the way shows its
 * message in ERR.
 */
namespace lanvoza.NET.Setup {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.SqlClient;
	using System.Xml;

	/// <summary>
	///		setup_4 的摘要说明。
	/// </summary>
	public class setup_4 : System.Web.UI.Page {
		protected System.Web.UI.WebControls.ImageButton disaccord;
		protected System.Web.UI.WebControls.TextBox datebase;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox serverkou;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox servername;
		protected System.Web.UI.WebControls.TextBox user;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label ERR;
		protected System.Web.UI.WebControls.ValidationSummary Validationsummary2;
		protected System.Web.UI.HtmlControls.HtmlTable setup_1;
		protected System.Web.UI.HtmlControls.HtmlTable setup_2;
		protected System.Web.UI.WebControls.Label sqllink;


		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack) {

			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void agree_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			lanvoza.NET.check.hishopcheck check=new  lanvoza.NET.check.hishopcheck();
			//安装程序检查
			string check1="ok";
			check1=check.lanvozaRunCheck_FreamworkVersion();
			check1=check.lanvozaRunCheck_MDACversion();





		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			string err;
			ERR.Visible=true;
			//测试数据库设置是否正确
			lanvoza.NET.check.hishopcheck check=new  lanvoza.NET.check.hishopcheck();
			string mysqlpass=datebase.Text.Trim();
			// An empty database box falls back to a fixed default name, and that name also forms
			// the .MDF and .LDF file names below.
			if(mysqlpass=="") {
				mysqlpass="hishopv2";
			}


			try {
				// For example, a database name of shop maps ../DB\shop_Data.MDF and
				// ../DB\shop_Log.LDF from this page's folder. A throw here skips every later step
				// and goes to the catch.
				err=check.lanvozaRunCheck_DBlink(servername.Text.Trim(),serverkou.Text.Trim(),mysqlpass,pass.Text.Trim(),user.Text.Trim(),Server.MapPath("../DB\\"+mysqlpass+"_Data.MDF"),Server.MapPath("../DB\\"+mysqlpass+"_Log.LDF"));

				sqllink.Text=err;
				ERR.Text="测试成功";

				//创建初始数据库
				lanvoza.NET.tables.ctables config=new  lanvoza.NET.tables.ctables();

				lanvoza.NET.shop.shopfanction t=new lanvoza.NET.shop.shopfanction();
				// This result string decides how the click ends: only the exact value ok leads to
				// saving the DSN, while the province and region inserts below run whatever it
				// returns.
				ERR.Text=t.fantionExecutoSQLfile(Server.MapPath("lanvoza_install.sql"),err);




				//添加省份地区
				using(SqlConnection conn=new SqlConnection(err)) {
					conn.Open();
					SqlCommand Sqlmd=new SqlCommand();
					Sqlmd.Connection=conn;
					Sqlmd.CommandType=CommandType.Text;
					XmlTextReader xml;
					DataSet sf=new DataSet();
					xml=new XmlTextReader(Server.MapPath("sf.xml"));
					// With no resolver set, the reader fetches no external DTDs or entities named
					// in the file.
					xml.XmlResolver=null;
					sf.ReadXml(xml);
					if(sf!=null) {
						// If the file yields no table, Tables[0] throws and the catch shows the
						// message. Otherwise each row is inserted separately on the open
						// connection.
						for(int i=0; i<sf.Tables[0].Rows.Count; i++) {

							Sqlmd.CommandText="insert into lanvoza_shengfen (shengfen) values (@shengfen)";
							// One command object is reused for every row, so its parameters are
							// cleared before each new set is added.
							Sqlmd.Parameters.Clear();
							Sqlmd.Parameters.Add("@shengfen",SqlDbType.NVarChar).Value=sf.Tables[0].Rows[i]["shengfen"].ToString();
							Sqlmd.ExecuteNonQuery();
						}
					}
					xml.Close();



					sf.Clear();
					sf.Dispose();
					DataSet ff=new DataSet();



					xml=new XmlTextReader(Server.MapPath("dq.xml"));
					xml.XmlResolver=null;
					ff.ReadXml(xml);
					if(ff!=null) {
						for(int i=0; i<ff.Tables[0].Rows.Count; i++) {

							// Each region row stores its province name as text next to the region
							// name, both taken from the same XML row.
							Sqlmd.CommandText="insert into lanvoza_diqu (shengfen,diqu) values (@shengfen,@diqu)";
							Sqlmd.Parameters.Clear();
							Sqlmd.Parameters.Add("@shengfen",SqlDbType.NVarChar).Value=ff.Tables[0].Rows[i]["shengfen"].ToString();
							Sqlmd.Parameters.Add("@diqu",SqlDbType.NVarChar).Value=ff.Tables[0].Rows[i]["diqu"].ToString();
							Sqlmd.ExecuteNonQuery();
						}
					}
					xml.Close();
					ff.Dispose();



					conn.Close();

				}




				if(ERR.Text=="ok") {
					// Deleting and then adding keeps a single DSN entry, after which
					// Server.Transfer runs setup_5 within this request.
					config.configdel("DSN");
					config.configadd("DSN",err);
					Server.Transfer("setup_5.aspx");
				}



			}
			catch(Exception fg) {
				ERR.Text=fg.Message;
			}


		}

		/// <summary>
		/// Exposes the connection string that the last successful test put into sqllink.
		/// </summary>
		public string getsqllink {
			get {
				return sqllink.Text;
			}
		}
	}
}
