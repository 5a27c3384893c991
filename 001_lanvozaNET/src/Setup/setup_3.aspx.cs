namespace lanvoza.NET.Setup {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		setup_3 的摘要说明。
	/// </summary>
	public class setup_3 : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox copyright;
		protected System.Web.UI.WebControls.ImageButton agree;
		protected System.Web.UI.WebControls.Label nowver;
		protected System.Web.UI.WebControls.Label ERR;

		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack) {
				//获取当前版本
				lanvoza.NET.check.hishopcheck c=new lanvoza.NET.check.hishopcheck();
				nowver.Text=c.hishoppass_getnowprogramedition();
				copyright.Text="SERIAL_PART_A_PLACEHOLDER.SERIAL_PART_B_PLACEHOLDER.SERIAL_PART_C_PLACEHOLDER";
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
			this.agree.Click += new System.Web.UI.ImageClickEventHandler(this.agree_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void agree_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			lanvoza.NET.check.hishopcheck c=new lanvoza.NET.check.hishopcheck();
			if( c.hishoppass_verify(copyright.Text.Trim())) {
				//序列号正确
				string[] pass=copyright.Text.Split('.');



				lanvoza.NET.tables.ctables system=new lanvoza.NET.tables.ctables();
				// Each key is deleted before it is added, so running this step again leaves one
				// value per key.
				system.configdel("System_A");
				system.configdel("System_B");
				system.configdel("System_C");
				if(pass[0]!=null) {
					system.configadd("System_A",pass[0]);
				}
				if(pass[1]!=null) {
					system.configadd("System_B",pass[1]);
				}
				if(pass[2]!=null) {
					system.configadd("System_C",pass[2]);
				}

				// This call comes after the parts are stored and before the transfer, and setup_4
				// is reached only on this path.
				c.hishoppass_CreateNewRSA2Webconfig();
				Server.Transfer("setup_4.aspx");

			}
			else {
				ERR.Visible=true;
				ERR.Text="序列号校验错误!请重试,如继续出错,请与<a href='http://www.vendor.example'>[我们]</a>联系!";
			}

		}
	}
}
